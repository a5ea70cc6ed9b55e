/*
 * Abstract base for logging providers that implements ILogging with abstract members only, so a
 * subclass such as LoggingProvider must supply all three operations.
 */
using System;
using System.Data;

namespace Quavovik.Basic.Opration
{
    #region Logging 抽象类

    public abstract class Logging : ILogging
    {
        #region 获取单条日志信息

        public abstract aspnet_LogInfo GetLogByID(int logID);
        #endregion

        #region 获取多条日志信息

        public abstract DataSet GetLogs(int pageIndex, int pageSize, DateTime beginDate, DateTime endDate, int type, out int totalRecords);
        #endregion

        #region 添加日志信息

        public abstract bool AddLog(aspnet_LogInfo loginfo);
        #endregion
    }
    #endregion 
}

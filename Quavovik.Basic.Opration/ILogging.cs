/*
 * Declares the logging operations that LoggingFactory hands out. The CustomFactory attribute picks
 * LoggingProviderCustomFactory to build implementations, and the name mapper turns a null instance
 * name into the configured default.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    [CustomFactory(typeof(LoggingProviderCustomFactory))]
    [ConfigurationNameMapper(typeof(LoggingProviderDataRetriever))]
    public interface ILogging
    {
        #region 获取单条日志信息

        aspnet_LogInfo GetLogByID(int logID);
        #endregion

        #region 获取多条日志信息

        DataSet GetLogs(int pageIndex, int pageSize, DateTime beginDate, DateTime endDate, int type, out int totalRecords);
        #endregion

        #region 添加日志信息

        bool AddLog(aspnet_LogInfo loginfo);
        #endregion
    }
}

using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    /// <summary>
    /// The attribute ties this provider to LoggingProviderData, the configuration element that
    /// describes it.
    /// </summary>
    [ConfigurationElementType(typeof(LoggingProviderData))]
    public class LoggingProvider : Logging
    {

        public override aspnet_LogInfo GetLogByID(int logID)
        {
            // Every operation throws, so resolving this provider succeeds but any call on it fails
            // at run time.
            throw new Exception("The method or operation is not implemented.");
        }

        public override DataSet GetLogs(int pageIndex, int pageSize, DateTime beginDate, DateTime endDate, int type,
                                       out int totalRecords)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool AddLog(aspnet_LogInfo loginfo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}

/*
 * Implements the logging operations against the default Enterprise Library database through stored
 * procedures: a fetch by id, a paged query with a separate count, and an insert. Each method
 * creates its own Database object and command, so calls share no state. The
 * ConfigurationElementType attribute ties this class to LoggingProviderData, so a loggingProviders
 * entry whose type names this class is read as that element.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    [ConfigurationElementType(typeof(LoggingProviderData))]
    public class LoggingProvider : Logging
    {

        public override aspnet_LogInfo GetLogByID(int logID)
        {
            // With no name given, CreateDatabase uses the default database from the data
            // configuration.
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Log_GetLogByID";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "LogID", DbType.Int32, logID);
            aspnet_LogInfo loginfo = null;
            // Null when no log has that id.
            using (IDataReader reader = db.ExecuteReader(dbCommand))
            {
                // Only the first row is read; any further rows are ignored.
                if (reader.Read())
                {
                    loginfo = new aspnet_LogInfo();
                    // LogID, Type and LogDate must not be null in the row, because GetInt32 and
                    // GetDateTime throw on a database null; only Message gets an IsDBNull check.
                    loginfo.LogID = reader.GetInt32(reader.GetOrdinal("LogID"));
                    loginfo.Type = reader.GetInt32(reader.GetOrdinal("Type"));
                    int message = reader.GetOrdinal("Message");
                    loginfo.Message = reader.IsDBNull(message) ? null : reader.GetString(message);
                    loginfo.LogDate = reader.GetDateTime(reader.GetOrdinal("LogDate"));
                }
            }
            return loginfo;
        }

        public override DataSet GetLogs(int pageIndex, int pageSize, DateTime beginDate, DateTime endDate, int type,
                                       out int totalRecords)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // pageIndex counts from 0; totalRecords counts every matching log, not only the page's.
            DbCommand countCommand = db.GetStoredProcCommand("aspnet_Log_GetLogCount");
            db.AddInParameter(countCommand, "BeginDate", DbType.DateTime2, beginDate);
            db.AddInParameter(countCommand, "EndDate", DbType.DateTime2, endDate);
            db.AddInParameter(countCommand, "Type", DbType.Int32, type);
            // The count procedure must return a non-null int; the unboxing cast throws otherwise.
            totalRecords = (int)db.ExecuteScalar(countCommand);

            DbCommand dbCommand = db.GetStoredProcCommand("aspnet_Log_GetLogs");
            db.AddInParameter(dbCommand, "PageIndex", DbType.Int32, pageIndex);
            db.AddInParameter(dbCommand, "PageSize", DbType.Int32, pageSize);
            db.AddInParameter(dbCommand, "BeginDate", DbType.DateTime2, beginDate);
            db.AddInParameter(dbCommand, "EndDate", DbType.DateTime2, endDate);
            db.AddInParameter(dbCommand, "Type", DbType.Int32, type);
            return db.ExecuteDataSet(dbCommand);
        }

        public override bool AddLog(aspnet_LogInfo loginfo)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Log_AddLog";
            // The database stamps LogDate. True only when exactly one row was written.
            return 1 == db.ExecuteNonQuery(sqlCommand, loginfo.Type, loginfo.Message);
        }
    }
}

/*
 * Implements the rule store with stored procedures on the default Enterprise Library database:
 * lookup and existence check by name, a full listing, and insert, update and delete by name. Each
 * method opens its own Database and command, so calls share no state. The ConfigurationElementType
 * attribute binds this class to RuleManagerProviderData for entries in rulemanagerProviders.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    [ConfigurationElementType(typeof(RuleManagerProviderData))]
    public class RuleManagerProvider : RuleManager
    {
        public override aspnet_AuthorizationRulesInfo GetRule(string ruleName)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Rule_GetRuleByName";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // The procedure takes the rule name as parameter Name; RuleExists builds the same
            // command.
            db.AddInParameter(dbCommand, "Name", DbType.String, ruleName);
            aspnet_AuthorizationRulesInfo rule = null;
            // Null when no rule has that name.
            using (IDataReader reader = db.ExecuteReader(dbCommand))
            {
                // Only the first row is used, even if several match.
                if (reader.Read())
                {
                    rule = new aspnet_AuthorizationRulesInfo();
                    rule.RuleID = reader.GetInt32(reader.GetOrdinal("RuleID"));
                    // Name and Expression must be non-null in the row, since GetString throws on a
                    // database null; Describe alone may be null.
                    rule.RuleName = reader.GetString(reader.GetOrdinal("Name"));
                    rule.Expression = reader.GetString(reader.GetOrdinal("Expression"));
                    int describe = reader.GetOrdinal("Describe");
                    rule.Describe = reader.IsDBNull(describe) ? null : reader.GetString(describe);
                }
            }
            return rule;
        }

        public override DataSet GetAllRules()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Rule_GetAllRules";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // The data set holds whatever columns the procedure returns, not
            // aspnet_AuthorizationRulesInfo objects.
            return db.ExecuteDataSet(dbCommand);
        }

        public override bool InsertRule(string ruleName, string expression, string describe)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Rule_InsertRule";
            // Values are bound by position to the procedure's parameters, so the order ruleName,
            // expression, describe must match the procedure; any row count other than 1 gives
            // false.
            return 1 == db.ExecuteNonQuery(sqlCommand, ruleName, expression, describe);
        }

        public override bool UpdateRuleByName(string ruleName, string expression, string describe)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Rule_UpdateRuleByName";
            return 1 == db.ExecuteNonQuery(sqlCommand, ruleName, expression, describe);
        }

        public override bool DeleteRuleByName(string ruleName)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Rule_DeleteRuleByName";
            // A count of 0, such as when nothing was deleted, gives false.
            return 1 == db.ExecuteNonQuery(sqlCommand, ruleName);
        }

        public override bool RuleExists(string ruleName)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = "aspnet_Rule_GetRuleByName";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "Name", DbType.String, ruleName);
            // The procedure only selects, so the rule exists when it gives back a row.
            return null != db.ExecuteScalar(dbCommand);
        }
    }
}

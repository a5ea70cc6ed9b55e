/*
 * Declares the rule store operations that RuleManagerFactory returns. Its attributes make
 * RuleManagerProviderCustomFactory build implementations and RuleManagerProviderDataRetriever
 * resolve a null name to the configured default.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Quavovik.Basic.Opration
{
    [CustomFactory(typeof(RuleManagerProviderCustomFactory))]
    [ConfigurationNameMapper(typeof(RuleManagerProviderDataRetriever))]
    public interface IRuleManager
    {
        #region 根据RuleID或者规则名称得到某个规则

        aspnet_AuthorizationRulesInfo GetRule(string ruleName);
        #endregion

        #region 获得所有规则

        DataSet GetAllRules();
        #endregion

        #region 添加规则

        /// <summary>
        /// In RuleManagerProvider the three write methods return true only when exactly one row
        /// changes.
        /// </summary>
        bool InsertRule(string ruleName, string expression, string describe);
        #endregion

        #region 修改指定规则名称的规则

        bool UpdateRuleByName(string ruleName, string expression, string describe);
        #endregion

        #region 删除指定规则

        bool DeleteRuleByName(string ruleName);
        #endregion

        #region 检查指定规则名称是否存在

        bool RuleExists(string ruleName);
        #endregion
    }
}

/*
 * Abstract base for rule managers that implements IRuleManager with abstract members only. Every
 * subclass, RuleManagerProvider among them, must supply all six operations: lookup by name,
 * listing, insert, update, delete and an existence check.
 */
using System.Data;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    #region RuleManager 抽象类

    public abstract class RuleManager : IRuleManager
    {
        #region 根据RuleID或者规则名称得到某个规则

        public abstract aspnet_AuthorizationRulesInfo GetRule(string ruleName);
        #endregion

        #region 获得所有规则

        public abstract DataSet GetAllRules();
        #endregion

        #region 添加规则

        public abstract bool InsertRule(string ruleName, string expression, string describe);
        #endregion

        #region 修改指定规则名称的规则

        public abstract bool UpdateRuleByName(string ruleName, string expression, string describe);
        #endregion

        #region 删除指定规则

        public abstract bool DeleteRuleByName(string ruleName);
        #endregion

        #region 检查指定规则名称是否存在

        public abstract bool RuleExists(string ruleName);
        #endregion
    } 
    
    #endregion
}

/*
 * Runs RuleManagerProvider's insert, read, update, exists and delete calls against the store it
 * uses, always on the single rule named TestRule. Before every test, StoreTestRule deletes that
 * rule and inserts it again. Each test therefore sees it present with the expression "NOT I:?" and
 * the same description, whatever earlier tests deleted or changed. Most tests assert only a
 * boolean or non-null result. GetRuleReadsStoredFields checks the stored values field by field,
 * and also how a name that was never stored is handled.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Data;
using Quavovik.Basic.Opration;


namespace Quavovik.Basic.Opration.Tests
{
    /// <summary>
    ///这是 RuleManagerProviderTest 的测试类，旨在
    ///包含所有 RuleManagerProviderTest 单元测试
    ///</summary>
    [TestClass()]
    public class RuleManagerProviderTest
    {
        private TestContext testContextInstance;
        /// <summary>
        /// Each test method gets a new instance of this class, so each gets its own provider. The
        /// data it works on lives outside the instance; each test starts with TestRule stored.
        /// </summary>
        private RuleManagerProvider target = new RuleManagerProvider();
        /// <summary>
        /// Insert, get, update and delete all share this name.
        /// </summary>
        private string ruleName = "TestRule";
       
        /// <summary>
        ///获取或设置测试上下文，上下文提供
        ///有关当前测试运行及其功能的信息。
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        /// <summary>
        /// Deleting first means the insert is made on an absent name. Both return values are
        /// ignored, so a failed setup only shows up as a failing assertion in the test that
        /// follows.
        /// </summary>
        [TestInitialize()]
        public void StoreTestRule()
        {
            target.DeleteRuleByName(ruleName);
            target.InsertRule(ruleName, "NOT I:?", "测试用的数据");
        }

        /// <summary>
        ///DeleteRuleByName 的测试
        ///</summary>
        [TestMethod()]
        public void DeleteRuleByNameTest()
        {
            bool expected = true;
            bool actual;
            // Expects true because the setup has just stored the rule, and the next test's setup
            // puts it back.
            actual = target.DeleteRuleByName(ruleName);
            Assert.AreEqual(expected, actual, "Quavovik.Basic.Opration.RuleManagerProvider.DeleteRuleByName 未返回所需的值。");
           
        }

        /// <summary>
        ///GetAllRules 的测试
        ///</summary>
        [TestMethod()]
        public void GetAllRulesTest()
        {
            DataSet expected = null;
            DataSet actual;
            actual = target.GetAllRules();
            Assert.AreNotEqual(expected, actual, "Quavovik.Basic.Opration.RuleManagerProvider.GetAllRules 未返回所需的值。");
            
        }

        /// <summary>
        ///GetRule 的测试
        ///</summary>
        [TestMethod()]
        public void GetRuleTest()
        {
            aspnet_AuthorizationRulesInfo expected = null;
            aspnet_AuthorizationRulesInfo actual;
            actual = target.GetRule(ruleName);
            Assert.AreNotEqual(expected, actual, "Quavovik.Basic.Opration.RuleManagerProvider.GetRule 未返回所需的值。");
            
        }

        [TestMethod()]
        public void GetRuleReadsStoredFields()
        {
            // The three values must match exactly what StoreTestRule inserted.
            aspnet_AuthorizationRulesInfo actual = target.GetRule(ruleName);
            Assert.AreEqual(ruleName, actual.RuleName);
            Assert.AreEqual("NOT I:?", actual.Expression);
            Assert.AreEqual("测试用的数据", actual.Describe);
            // A name that was never inserted must give null from GetRule and false from RuleExists
            // rather than an exception.
            Assert.IsNull(target.GetRule("NeverStoredRule"));
            Assert.IsFalse(target.RuleExists("NeverStoredRule"));
        }

        /// <summary>
        ///InsertRule 的测试
        ///</summary>
        [TestMethod()]
        public void InsertRuleTest()
        {
            string expression = "NOT I:?";
            string describe = "测试用的数据";
            bool expected = true;
            bool actual;
            // Makes sure the name is absent so that the insert is not made on top of the rule the
            // setup stored.
            target.DeleteRuleByName(ruleName);
            actual = target.InsertRule(ruleName, expression, describe);
            Assert.AreEqual(expected, actual, "Quavovik.Basic.Opration.RuleManagerProvider.InsertRule 未返回所需的值。");
           
        }

        /// <summary>
        ///RuleExists 的测试
        ///</summary>
        [TestMethod()]
        public void RuleExistsTest()
        {
            bool expected = true;
            bool actual;
            actual = target.RuleExists(ruleName);
            Assert.AreEqual(expected, actual, "Quavovik.Basic.Opration.RuleManagerProvider.RuleExists 未返回所需的值。");
            
        }

        /// <summary>
        ///UpdateRuleByName 的测试
        ///</summary>
        [TestMethod()]
        public void UpdateRuleByNameTest()
        {
            string expression = "NOT I:?";
            string describe = "测试用的数据";
            bool expected = true;
            bool actual;
            // These values match what the setup stored, so a true result here does not depend on
            // the rule's content actually changing.
            actual = target.UpdateRuleByName(ruleName, expression, describe);
            Assert.AreEqual(expected, actual, "Quavovik.Basic.Opration.RuleManagerProvider.UpdateRuleByName 未返回所需的值。");

        }
    }
}

/*
 * Checks RuleManagerFactory the same way the logging factory tests do: the named "custom" provider
 * and the default provider both come back non-null. It also checks two more things. For both
 * factories, an unknown name raises ConfigurationErrorsException with that name in its message.
 * The custom entry's attributes also reach the provider built from it. The cast in
 * CustomProviderReceivesItsAttributes shows that the "custom" entry resolves to
 * MockCustomRuleManagerProvider. Every IRuleManager member of that mock throws, so only
 * construction and the stored attributes are exercised.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Quavovik.Basic.Opration;
using Microsoft.Practices.EnterpriseLibrary.Common.Tests;
using Microsoft.Practices.EnterpriseLibrary.Common.Tests.Configuration;
using System.Collections.Specialized;
using Quavovik.Basic.Opration.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
namespace Quavovik.Basic.Opration.Tests
{
    /// <summary>
    ///This is a test class for RuleManagerFactoryTest and is intended
    ///to contain all RuleManagerFactoryTest Unit Tests
    ///</summary>
    [TestClass()]
    public class RuleManagerFactoryTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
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
        ///A test for GetRuleManagerProvider
        ///</summary>
        [TestMethod()]
        public void GetRuleManagerProviderTestByCustom()
        {
            string providerName = "custom";
            IRuleManager expected = null;
            
            IRuleManager actual = RuleManagerFactory.GetRuleManagerProvider(providerName);
            Assert.AreNotEqual(expected, actual, "RuleManagerFactory.GetRuleManagerProvider 不正确。");
        }


        /// <summary>
        ///A test for GetRuleManagerProvider
        ///</summary>
        [TestMethod()]
        public void GetRuleManagerProviderTest()
        {
            IRuleManager expected = null;
            IRuleManager actual = RuleManagerFactory.GetRuleManagerProvider();
            Assert.AreNotEqual(expected, actual, "RuleManagerFactory.GetRuleManagerProvider 不正确。");
        }

        [TestMethod()]
        public void GetProviderByUnknownNameNamesIt()
        {
            // ThrowsExactly fails if nothing is thrown and also if a subclass of
            // ConfigurationErrorsException is thrown. The message check makes sure the name that
            // failed is reported back.
            var ruleError = Assert.ThrowsExactly<System.Configuration.ConfigurationErrorsException>(
                () => RuleManagerFactory.GetRuleManagerProvider("nosuchprovider"));
            StringAssert.Contains(ruleError.Message, "nosuchprovider");
            // The same rule is checked for LoggingFactory here, so this one test covers both
            // factories.
            var logError = Assert.ThrowsExactly<System.Configuration.ConfigurationErrorsException>(
                () => LoggingFactory.GetLoggingProvider("nosuchlogger"));
            StringAssert.Contains(logError.Message, "nosuchlogger");
        }

        [TestMethod()]
        public void CustomProviderReceivesItsAttributes()
        {
            // The cast throws InvalidCastException if "custom" resolves to any other type, so this
            // also checks which type the factory built. The attribute1 value of value1 must come
            // from the configuration entry.
            var actual = (MockCustomRuleManagerProvider)RuleManagerFactory.GetRuleManagerProvider("custom");
            Assert.AreEqual("value1", actual.Attributes["attribute1"]);
            // IsInstanceOfType also accepts subclasses, so the default provider only needs to be a
            // RuleManagerProvider or derive from it.
            Assert.IsInstanceOfType<RuleManagerProvider>(RuleManagerFactory.GetRuleManagerProvider());
        }
    }
    [ConfigurationElementType(typeof(CustomRuleManagerProviderData))]
    public class MockCustomRuleManagerProvider : MockCustomProviderBase, IRuleManager
    {
        /// <summary>
        /// Passes the configured attributes to MockCustomProviderBase, which exposes them as
        /// Attributes.
        /// </summary>
        public MockCustomRuleManagerProvider(NameValueCollection attributes) : base(attributes) { }
        #region IRuleManager 成员

        public aspnet_AuthorizationRulesInfo GetRule(string ruleName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataSet GetAllRules()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public bool InsertRule(string ruleName, string expression, string describe)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool UpdateRuleByName(string ruleName, string expression, string describe)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool DeleteRuleByName(string ruleName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool RuleExists(string ruleName)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}

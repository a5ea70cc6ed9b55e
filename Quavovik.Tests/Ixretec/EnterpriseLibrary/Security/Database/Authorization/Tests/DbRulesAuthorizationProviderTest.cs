/*
 * Tests the database rule authorization provider and its rule manager against rules stored in live
 * databases, reached through the connection strings Quavovik and QuavovikRules. Before each test
 * the rule ManagersAndAlice is stored fresh with the expression R:Manager OR I:alice, so every
 * test starts from that one row whatever an earlier test did to it. Providers are built three
 * ways: from a NameValueCollection, as a custom provider receives its attributes; through the
 * assembler named on the configuration data; and from XML read as a configuration file is.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Security;
using Microsoft.Practices.EnterpriseLibrary.Security.Configuration;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Ixretec.EnterpriseLibrary.Security.Database.Authorization.Tests
{
    [TestClass()]
    public class DbRulesAuthorizationProviderTest
    {
        private const string ruleName = "ManagersAndAlice";

        /// <summary>
        /// MSTest makes a new instance of the class for each test, so each test gets its own
        /// manager on the Quavovik connection string.
        /// </summary>
        private DbRulesManager manager = Manager("Quavovik");

        private static DbRulesManager Manager(string database)
        {
            return new DbRulesManager(DatabaseFactory.CreateDatabase(database),
                "dbo.aspnet_Rule_GetRuleByName", "dbo.aspnet_Rule_GetAllRules", "dbo.aspnet_Rule_InsertRule",
                "dbo.aspnet_Rule_UpdateRuleByName", "dbo.aspnet_Rule_DeleteRuleByName");
        }

        [TestInitialize()]
        public void StoreRule()
        {
            // Deleting first means the insert starts from no row, whether the previous test left
            // the rule in place, changed it by update or removed it.
            manager.DeleteRuleByName(ruleName);
            manager.InsertRule(ruleName, "R:Manager OR I:alice");
        }

        /// <summary>
        /// GenericIdentity counts a non-empty name as authenticated, which a rule part such as
        /// I:alice needs in order to match.
        /// </summary>
        private static IPrincipal User(string name, params string[] roles)
        {
            return new GenericPrincipal(new GenericIdentity(name), roles);
        }

        [TestMethod()]
        public void AuthorizesFromStoredRuleAndFiresEvents()
        {
            var provider = new DbRulesAuthorizationProvider(new NameValueCollection { { "DatabaseInstance", "Quavovik" } });
            var performed = new List<string>();
            var failed = new List<string>();
            // Each handler records only the identity of the check, so the lists below show which
            // users were checked and which were refused, in call order.
            provider.InstrumentationProvider.AuthorizationCheckPerformed += (identity, rule) => performed.Add(identity);
            provider.InstrumentationProvider.AuthorizationCheckFailed += (identity, rule) => failed.Add(identity);

            // alice matches through I:alice, bob through his Manager role, and carol matches
            // neither part, so only her check is expected to raise the failed event while all
            // three raise the performed one.
            Assert.IsTrue(provider.Authorize(User("alice"), ruleName));
            Assert.IsTrue(provider.Authorize(User("bob", "Manager"), ruleName));
            Assert.IsFalse(provider.Authorize(User("carol", "Clerk"), ruleName));
            CollectionAssert.AreEqual(new[] { "alice", "bob", "carol" }, performed);
            CollectionAssert.AreEqual(new[] { "carol" }, failed);
        }

        [TestMethod()]
        public void RejectsMissingRuleAndEmptyArguments()
        {
            var provider = new DbRulesAuthorizationProvider();
            // A rule name with no stored row is expected to be refused with a SecurityException
            // rather than answered false, and a null principal or an empty rule name with
            // ArgumentNullException.
            Assert.ThrowsExactly<SecurityException>(() => provider.Authorize(User("alice"), "NeverStoredRule"));
            Assert.ThrowsExactly<ArgumentNullException>(() => provider.Authorize(null, ruleName));
            Assert.ThrowsExactly<ArgumentNullException>(() => provider.Authorize(User("alice"), ""));
        }

        [TestMethod()]
        public void AssemblerRegisteredOnDataBuildsProviderOnDefaultDatabase()
        {
            var data = new DbRulesAuthorizationProviderData("dbRules");
            Assert.AreEqual("dbRules", data.Name);
            // Does by hand what an assembler-based factory does: read the Assembler attribute from
            // the data's own type and create the assembler it names.
            var attribute = (AssemblerAttribute)Attribute.GetCustomAttribute(data.GetType(), typeof(AssemblerAttribute));
            var assembler = (IAssembler<IAuthorizationProvider, AuthorizationProviderData>)Activator.CreateInstance(attribute.AssemblerType);

            IAuthorizationProvider provider = assembler.Assemble(null, data, ConfigurationSourceFactory.Create(), null);
            Assert.IsTrue(provider.Authorize(User("alice"), ruleName));
            // An empty name makes the identity unauthenticated and null roles give no role, so
            // neither R:Manager nor I:alice can match.
            Assert.IsFalse(provider.Authorize(new GenericPrincipal(new GenericIdentity(""), null), ruleName));
        }

        /// <summary>
        /// Read from XML the way the configuration system reads an application's configuration file.
        /// </summary>
        private class ConfiguredProviderData : DbRulesAuthorizationProviderData
        {
            public ConfiguredProviderData(string xml)
            {
                // DeserializeElement is protected on ConfigurationElement, which is why a subclass
                // is needed to feed it XML. Read moves the reader onto the add element first,
                // because deserialization starts from the element the reader is on.
                using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
                {
                    reader.Read();
                    DeserializeElement(reader, false);
                }
            }
        }

        [TestMethod()]
        public void AssemblerReadsRulesFromConfiguredDatabase()
        {
            // The rule is stored only in QuavovikRules, so the grant below is possible only if the
            // assembler opened the database named in the database attribute.
            DbRulesManager rulesDatabase = Manager("QuavovikRules");
            rulesDatabase.DeleteRuleByName("OnlyInRulesDatabase");
            rulesDatabase.InsertRule("OnlyInRulesDatabase", "I:alice");
            var data = new ConfiguredProviderData("<add name=\"dbRules\" database=\"QuavovikRules\" type=\"" +
                typeof(DbRulesAuthorizationProvider).AssemblyQualifiedName + "\" />");

            IAuthorizationProvider provider = new DbAuthorizationProviderAssembler().Assemble(null, data, ConfigurationSourceFactory.Create(), null);
            Assert.IsTrue(provider.Authorize(User("alice"), "OnlyInRulesDatabase"));
        }

        [TestMethod()]
        public void ManagerInsertsReadsUpdatesAndDeletes()
        {
            Assert.AreEqual("R:Manager OR I:alice", manager.GetRule(ruleName).Expression);
            // DataTable.Select filters the first table by name, and exactly one matching row is
            // expected.
            Assert.IsTrue(manager.GetAllRules().Tables[0].Select("Name = '" + ruleName + "'").Length == 1);
            Assert.IsTrue(manager.GetAllRulesAsCollection().Any(r => r.Name == ruleName));

            // I:* matches any authenticated identity, so the change shows in the expression read
            // back.
            manager.UpdateRuleByName(ruleName, "I:*");
            Assert.AreEqual("I:*", manager.GetRule(ruleName).Expression);

            manager.DeleteRuleByName(ruleName);
            Assert.IsNull(manager.GetRule(ruleName));
        }
    }
}

/*
 * Shows the rule and logging components end to end: it stores a rule through the rule manager,
 * checks two users against it with a provider built from a NameValueCollection and again with one
 * built through the Security block's assembler path, then writes a log and prints the first page
 * of logs of its type. Both providers are expected to give the same answers, since both read the
 * Quavovik database.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Security.Principal;
using Ixretec.EnterpriseLibrary.Security.Database.Authorization;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.Security;
using Microsoft.Practices.EnterpriseLibrary.Security.Configuration;
using Quavovik.Basic.Opration;

namespace Example
{
    /// <summary>
    /// Stores a rule, authorizes two users against it through both ways the Security block builds
    /// the provider, and writes and reads back a log.
    /// </summary>
    public static class Program
    {
        private const string RuleName = "ExampleRule";

        public static void Main()
        {
            IRuleManager rules = RuleManagerFactory.GetRuleManagerProvider();
            // Deleting before inserting lets the example run again without meeting the rule left
            // by an earlier run.
            rules.DeleteRuleByName(RuleName);
            rules.InsertRule(RuleName, "R:Manager OR I:alice", "Managers and alice");
            aspnet_AuthorizationRulesInfo rule = rules.GetRule(RuleName);
            Console.WriteLine("Stored rule {0}: {1} ({2})", rule.RuleName, rule.Expression, rule.Describe);

            // A custom provider gets its configuration attributes as a NameValueCollection.
            Authorize("custom provider", new DbRulesAuthorizationProvider(
                new NameValueCollection { { "DatabaseInstance", "Quavovik" } }));
            // The factory takes its element from GetConfiguration below, then lets the Assembler
            // attribute on that element's type choose the assembler that builds the provider; the
            // builder context and reflection cache are passed as null.
            Authorize("assembled provider", new AuthorizationProviderFactory()
                .Create(null, "dbRules", ConfigurationSourceFactory.Create(), null));

            ILogging logging = LoggingFactory.GetLoggingProvider();
            logging.AddLog(new aspnet_LogInfo { Type = 1, Message = "Example run at " + DateTime.Now });
            // The range ends a minute from now so that the log just written falls inside it; page
            // 0 shows at most five of the logs of type 1, and total counts all of them.
            DataSet page = logging.GetLogs(0, 5, DateTime.Now.AddDays(-1), DateTime.Now.AddMinutes(1), 1, out int total);
            Console.WriteLine("First log page: {0} of {1} logs", page.Tables[0].Rows.Count, total);
            foreach (DataRow row in page.Tables[0].Rows)
                Console.WriteLine("  #{0} {1:u} {2}", row["LogID"], row["LogDate"], row["Message"]);
        }

        private static void Authorize(string how, IAuthorizationProvider provider)
        {
            foreach (string user in new[] { "alice", "bob" })
            {
                // Both users get an empty role list, so against R:Manager OR I:alice only alice
                // can be granted; bob is denied because he has no Manager role.
                bool granted = provider.Authorize(new GenericPrincipal(new GenericIdentity(user), new string[0]), RuleName);
                Console.WriteLine("{0}: {1} is {2}", how, user, granted ? "granted" : "denied");
            }
        }

        /// <summary>
        /// The host's part: gives the configuration element, whose Assembler attribute names
        /// DbAuthorizationProviderAssembler.
        /// </summary>
        private class AuthorizationProviderFactory : AssemblerBasedCustomFactory<IAuthorizationProvider, AuthorizationProviderData>
        {
            protected override AuthorizationProviderData GetConfiguration(string name, IConfigurationSource configurationSource)
            {
                // The name given is kept, but the configuration source is not read; the element
                // always points at the Quavovik database.
                return new DbRulesAuthorizationProviderData(name, "Quavovik");
            }
        }
    }
}

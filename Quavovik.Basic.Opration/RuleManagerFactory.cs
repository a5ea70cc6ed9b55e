/*
 * Static entry point for getting an IRuleManager: each call creates a new configuration source and
 * RuleManagerProviderFactory and asks it for the default or the named provider. A
 * ConfigurationErrorsException, such as one for an unknown provider name, goes to
 * TryLogConfigurationError with the instance name and is then rethrown.
 */
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Quavovik.Basic.Opration
{
    public static class RuleManagerFactory
    {
        public static IRuleManager GetRuleManagerProvider()
        {
            try
            {
                RuleManagerProviderFactory factory = new RuleManagerProviderFactory(ConfigurationSourceFactory.Create());
                return factory.CreateDefault();
            }
            catch (ConfigurationErrorsException exception)
            {
                // No name was given, so "default" is passed as the instance name.
                TryLogConfigurationError(exception, "default");
                throw;
            }
        }


        public static IRuleManager GetRuleManagerProvider(string rulemanagerProviderName)
        {
            try
            {
                RuleManagerProviderFactory factory = new RuleManagerProviderFactory(ConfigurationSourceFactory.Create());
                return factory.Create(rulemanagerProviderName);
            }
            catch (ConfigurationErrorsException exception)
            {
                TryLogConfigurationError(exception, rulemanagerProviderName);
                // throw; keeps the original stack trace for the caller.
                throw;
            }
        }

        private static void TryLogConfigurationError(ConfigurationErrorsException configurationException,
                                                     string instanceName)
        {
        }
    }
}

/*
 * Static entry point for getting an ILogging: each call builds a fresh configuration source and
 * LoggingProviderFactory, then creates either the default or a named provider. A
 * ConfigurationErrorsException goes to TryLogConfigurationError with the instance name and is then
 * rethrown unchanged.
 */
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Quavovik.Basic.Opration
{
    public static class LoggingFactory
    {
        public static ILogging GetLoggingProvider()
        {
            try
            {
                LoggingProviderFactory factory = new LoggingProviderFactory(ConfigurationSourceFactory.Create());
                // CreateDefault resolves the instance name through LoggingProviderDataRetriever,
                // which reads defaultLoggingInstance.
                return factory.CreateDefault();
            }
            catch (ConfigurationErrorsException exception)
            {
                TryLogConfigurationError(exception, "default");
                // throw; rethrows with the original stack, and exceptions other than
                // ConfigurationErrorsException skip the catch entirely.
                throw;
            }
        }


        public static ILogging GetLoggingProvider(string loggingProviderName)
        {
            try
            {
                LoggingProviderFactory factory = new LoggingProviderFactory(ConfigurationSourceFactory.Create());
                return factory.Create(loggingProviderName);
            }
            catch (ConfigurationErrorsException exception)
            {
                TryLogConfigurationError(exception, loggingProviderName);
                throw;
            }
        }

        private static void TryLogConfigurationError(ConfigurationErrorsException configurationException,
                                                     string instanceName)
        {
        }
    }
}

/*
 * Supplies the configuration step for building an ILogging: given a resolved name, it returns the
 * loggingProviders entry through BasicOPConfigurationView, which throws
 * ConfigurationErrorsException if no entry matches.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    public class LoggingProviderCustomFactory : AssemblerBasedCustomFactory<ILogging, BasicOPProviderData>
    {
        protected override BasicOPProviderData GetConfiguration(string name, IConfigurationSource configurationSource)
        {
            return new BasicOPConfigurationView(configurationSource).GetLoggingProviderData(name);
        }
    }
}

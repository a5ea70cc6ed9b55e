/*
 * Resolves the logging instance name: a given name passes through, and null becomes the section's
 * defaultLoggingInstance value.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Quavovik.Basic.Opration
{
    internal class LoggingProviderDataRetriever : IConfigurationNameMapper
    {
        public string MapName(string name, IConfigurationSource configSource)
        {
            // An empty string is not null, so it is returned as it is.
            if (name != null)
                return name;
            else
                return new BasicOPConfigurationView(configSource).GetDefaultLoggingProviderName();
        }
    }
}

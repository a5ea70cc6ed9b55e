/*
 * Resolves the rule manager instance name: a non-null name is kept, and null is replaced by the
 * section's defaultRuleManagerInstance value.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Quavovik.Basic.Opration
{
    internal class RuleManagerProviderDataRetriever : IConfigurationNameMapper
    {
        public string MapName(string name, IConfigurationSource configSource)
        {
            // Only null falls back to the default; an empty name is returned unchanged.
            if (name != null)
                return name;
            else
                return new BasicOPConfigurationView(configSource).GetDefaultRuleManagerProviderName();
        }
    }
}

/*
 * Supplies configuration for building an IRuleManager: for a resolved name, it returns the
 * rulemanagerProviders entry via BasicOPConfigurationView, which raises
 * ConfigurationErrorsException when no entry has that name.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    public class RuleManagerProviderCustomFactory : AssemblerBasedCustomFactory<IRuleManager, BasicOPProviderData>
    {
        protected override BasicOPProviderData GetConfiguration(string name, IConfigurationSource configurationSource)
        {
            return new BasicOPConfigurationView(configurationSource).GetRuleManagerProviderData(name);
        }
    }
}

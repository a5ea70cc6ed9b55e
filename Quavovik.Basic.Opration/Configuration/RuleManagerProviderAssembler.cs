/*
 * Builds the IRuleManager object for a RuleManagerProviderData element, whose Assembler attribute
 * points here; each successful call returns a new RuleManagerProvider.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.ObjectBuilder;

namespace Quavovik.Basic.Opration.Configuration
{
    public class RuleManagerProviderAssembler : IAssembler<IRuleManager, BasicOPProviderData>
    {
        public IRuleManager Assemble(IBuilderContext context, BasicOPProviderData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
        {
            // Any element type other than RuleManagerProviderData throws InvalidCastException
            // here.
            RuleManagerProviderData config = (RuleManagerProviderData)objectConfiguration;
            return new RuleManagerProvider();
        }
    }
}

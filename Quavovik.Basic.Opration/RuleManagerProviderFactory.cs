/*
 * Name-and-type factory for IRuleManager; its inherited Create and CreateDefault build objects
 * through the factory and name mapper attributes on IRuleManager.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    public class RuleManagerProviderFactory : NameTypeFactoryBase<IRuleManager>
    {
        /// <summary>
        /// Protected, so outside callers must pass a configuration source.
        /// </summary>
        protected RuleManagerProviderFactory()
            : base()
        {
        }

        public RuleManagerProviderFactory(IConfigurationSource configurationSource)
            : base(configurationSource)
        {
        }
    }
}

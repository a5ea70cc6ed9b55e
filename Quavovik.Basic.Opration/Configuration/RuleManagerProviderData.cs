/*
 * Configuration element type for the built-in rule manager provider; its Assembler attribute
 * routes building to RuleManagerProviderAssembler.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Quavovik.Basic.Opration.Configuration
{
    [Assembler(typeof(RuleManagerProviderAssembler))]
    public class RuleManagerProviderData : BasicOPProviderData
    {
        private const string rulesProperty = "rules";

        public RuleManagerProviderData()
        {
        }

        /// <summary>
        /// Passing only a name sets the type to RuleManagerProvider.
        /// </summary>
        public RuleManagerProviderData(string name)
            : base(name, typeof(RuleManagerProvider))
        {
        }
    }
}

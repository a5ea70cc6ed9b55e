/*
 * Configuration element type for the built-in logging provider; its Assembler attribute sends
 * building to LoggingProviderAssembler.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Quavovik.Basic.Opration.Configuration
{
    [Assembler(typeof(LoggingProviderAssembler))]
    public class LoggingProviderData : BasicOPProviderData
    {
        private const string rulesProperty = "rules";

        public LoggingProviderData()
        {
        }

        /// <summary>
        /// The named constructor fixes the type to LoggingProvider.
        /// </summary>
        public LoggingProviderData(string name)
            : base(name, typeof(LoggingProvider))
        {
        }
    }
}

/*
 * Enterprise Library name-and-type factory for ILogging; Create and CreateDefault come from the
 * base class, which builds through the attributes on ILogging.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Quavovik.Basic.Opration.Configuration;

namespace Quavovik.Basic.Opration
{
    public class LoggingProviderFactory : NameTypeFactoryBase<ILogging>
    {
        /// <summary>
        /// Protected, so callers outside subclasses must pass a configuration source.
        /// </summary>
        protected LoggingProviderFactory()
            : base()
        {
        }

        public LoggingProviderFactory(IConfigurationSource configurationSource)
            : base(configurationSource)
        {
        }
    }
}

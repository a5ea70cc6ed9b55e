/*
 * Builds the ILogging object for an element of type LoggingProviderData, which is the assembler
 * that type's Assembler attribute names.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.ObjectBuilder;

namespace Quavovik.Basic.Opration.Configuration
{
    public class LoggingProviderAssembler : IAssembler<ILogging, BasicOPProviderData>
    {
        public ILogging Assemble(IBuilderContext context, BasicOPProviderData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
        {
            // The cast needs a LoggingProviderData; any other element type throws
            // InvalidCastException.
            LoggingProviderData config = (LoggingProviderData)objectConfiguration;
            // The result is a LoggingProvider on the default database.
            return new LoggingProvider();
        }
    }
}

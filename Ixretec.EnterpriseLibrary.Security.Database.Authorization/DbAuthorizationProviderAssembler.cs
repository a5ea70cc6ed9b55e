namespace Ixretec.EnterpriseLibrary.Security.Database.Authorization 
{
	// using statements
	using System.Collections.Specialized;
	using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
	using Microsoft.Practices.ObjectBuilder;
	using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
	using Microsoft.Practices.EnterpriseLibrary.Security;
	using Microsoft.Practices.EnterpriseLibrary.Security.Configuration;

	/// <summary>
	/// Represents a object that is capable of assembling an <see cref="AuthorizationProvider"/> object from configuration.
	/// </summary>
	public class DbAuthorizationProviderAssembler : IAssembler<IAuthorizationProvider, AuthorizationProviderData>	
	{
		/// <summary>
		/// Builds the provider on the configured database, or on the default Data Access database
		/// when the configuration names none.
		/// </summary>
		public IAuthorizationProvider Assemble(IBuilderContext context, AuthorizationProviderData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
		{
			// The cast throws InvalidCastException when the configuration is of another
			// AuthorizationProviderData type.
			DbRulesAuthorizationProviderData data = (DbRulesAuthorizationProviderData) objectConfiguration;
			return string.IsNullOrEmpty(data.Database)
				? new DbRulesAuthorizationProvider()
				: new DbRulesAuthorizationProvider(new NameValueCollection { { "DatabaseInstance", data.Database } });
		}
	}
}

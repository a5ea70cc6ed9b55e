namespace Ixretec.EnterpriseLibrary.Security.Database.Authorization 
{
	// using statements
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
		/// Builds the provider with its parameterless constructor, so the provider always uses the
		/// default Data Access database.
		/// </summary>
		public IAuthorizationProvider Assemble(IBuilderContext context, AuthorizationProviderData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
		{
			// The cast throws InvalidCastException when the configuration is of another
			// AuthorizationProviderData type.
			DbRulesAuthorizationProviderData data = (DbRulesAuthorizationProviderData) objectConfiguration;
			IAuthorizationProvider provider = new DbRulesAuthorizationProvider();

			return provider;
		}
	}
}

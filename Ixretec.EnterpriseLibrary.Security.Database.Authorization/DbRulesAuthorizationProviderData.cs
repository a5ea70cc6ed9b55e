using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.Security.Configuration;

namespace Ixretec.EnterpriseLibrary.Security.Database.Authorization
{
	/// <summary>
	/// Represents the configuration for a DbRulesAuthorizationProvider.
	/// </summary>
	[Assembler(typeof(DbAuthorizationProviderAssembler))]
	public class DbRulesAuthorizationProviderData : AuthorizationProviderData
	{
		/// <summary>
		/// Initializes a new instance of the DbRulesAuthorizationProviderData class.
		/// </summary>
		public DbRulesAuthorizationProviderData() { }
		
		/// <summary>
		/// Initializes a new instance of the DbRulesAuthorizationProviderData class with a name.
		/// </summary>
		/// <param name="name">The name of the provider.</param>
		public DbRulesAuthorizationProviderData(string name)
			: this(name, string.Empty) { }

		/// <summary>
		/// Initializes a new instance of the DbRulesAuthorizationProviderData class with a name and a instance name.
		/// </summary>
		/// <param name="database">The name of the database where the rules are stored.</param>
		/// <param name="name">The name of the provider.</param>
		public DbRulesAuthorizationProviderData(string name, string database)
			: base(name, typeof(DbRulesAuthorizationProvider))
		{
			this.Database = database;
		}

		/// <summary>
		/// Gets or sets the database name.
		/// </summary>
		[ConfigurationProperty("database")]
		public string Database
		{
			get { return (string)this["database"]; }
			set { this["database"] = value; }
		}
	}
}

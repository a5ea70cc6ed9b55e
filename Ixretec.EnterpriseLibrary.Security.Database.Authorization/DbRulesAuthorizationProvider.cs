/*
 * Authorizes a principal against a named rule stored in a database. Each Authorize call looks up
 * the rule by its context string through a DbRulesManager, parses the rule's expression into a
 * BooleanExpression and evaluates it against the principal. The constructors choose the database,
 * either the named instance or the Data Access default, and pass it with the stored procedure
 * names to the manager that every lookup reuses. Rules are fetched on each call rather than kept,
 * so a change to the table applies to the next check.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Security.Principal;
using System.Security;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Security;

namespace Ixretec.EnterpriseLibrary.Security.Database.Authorization 
{
	using Microsoft.Practices.EnterpriseLibrary.Security.Configuration;
	using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
	using Microsoft.Practices.ObjectBuilder;
	using Microsoft.Practices.EnterpriseLibrary.Data;

	[ConfigurationElementType(typeof(CustomAuthorizationProviderData))]
	public class DbRulesAuthorizationProvider : AuthorizationProvider
	{		
		private IDictionary<string, IAuthorizationRule> authorizationRules;
		private string databaseInstance = "";
		/// <summary>
		/// These names are handed to DbRulesManager, so changing one here redirects the matching
		/// query or update the manager runs.
		/// </summary>
		private string getRuleByNameStoredProcName = "dbo.aspnet_Rule_GetRuleByName";
		private string getAllRulesStoredProcName = "dbo.aspnet_Rule_GetAllRules";
		private string insertRuleNameStoredProcName = "dbo.aspnet_Rule_InsertRule";
		private string updateRuleByNameStoredProcName = "dbo.aspnet_Rule_UpdateRuleByName";
		private string deleteRuleByNameStoredProcName = "dbo.aspnet_Rule_DeleteRuleByName";
		private Database database = null;
		private DbRulesManager mgr = null;

		/// <summary>
		/// The "DatabaseInstance" key is the one DbAuthorizationProviderAssembler fills from the
		/// configured Database value.
		/// </summary>
		public DbRulesAuthorizationProvider(NameValueCollection configurationItems)
		{
			databaseInstance = configurationItems["DatabaseInstance"];
			database = DatabaseFactory.CreateDatabase(databaseInstance);
			if (mgr == null) 
			{
				mgr = new DbRulesManager(database, getRuleByNameStoredProcName, getAllRulesStoredProcName, insertRuleNameStoredProcName, updateRuleByNameStoredProcName, deleteRuleByNameStoredProcName);
			}
		}

		/// <summary>
		/// Used when no database is configured; CreateDatabase with no argument returns the default
		/// database from the Data Access configuration.
		/// </summary>
		public DbRulesAuthorizationProvider()
		{
			database = DatabaseFactory.CreateDatabase();
			if (mgr == null) 
			{
				mgr = new DbRulesManager(database, getRuleByNameStoredProcName, getAllRulesStoredProcName, insertRuleNameStoredProcName, updateRuleByNameStoredProcName, deleteRuleByNameStoredProcName);
			}
		}

		/// <summary>
		/// Verifies if the specified <see cref="IPrincipal"/> can access the 
		/// given context.
		/// </summary>
		/// <param name="principal"><see cref="IPrincipal"/> to verify.</param>
		/// <param name="context">Intended access context.</param>
		public override bool Authorize(IPrincipal principal, string context)
		{
			bool val;
			BooleanExpression parsedExpression;

			if (principal == null)
				throw new ArgumentNullException("principal");

			if ((context == null) || (context.Length == 0))
				throw new ArgumentNullException("context");

			// Fired before the lookup, so a check is reported even when the rule is missing and
			// the call throws.
			this.InstrumentationProvider.FireAuthorizationCheckPerformed(principal.Identity.Name, context);

			// Parse the single expression
			parsedExpression = this.GetParsedExpression(context, this.mgr);

			// A missing rule is an error, not a denial: the caller gets a SecurityException
			// instead of false, and no failure event fires.
			if (parsedExpression == null)
				throw new SecurityException(string.Format("Authorization Rule {0} not found in the database.", context));

			// Evaluate it
			val = parsedExpression.Evaluate(principal);
			// Only denials fire the failure event; a granted check reports just the earlier
			// performed event.
			if (val == false)
				this.InstrumentationProvider.FireAuthorizationCheckFailed(principal.Identity.Name, context);
			
			return val;
		}

		/// <summary>
		/// Queries the database on every call and returns null when no row matches, which Authorize
		/// turns into its exception.
		/// </summary>
		private BooleanExpression GetParsedExpression(string context, DbRulesManager mgr)
		{
			var rule = mgr.GetRule(context);
			if (rule == null)
				return null;
			var parser = new Parser();
			return parser.Parse(rule.Expression);
		}

		private BooleanExpression GetParsedExpression(string ruleName)
		{
			IAuthorizationRule matchingRule = null;
			authorizationRules.TryGetValue(ruleName, out matchingRule);
			if (matchingRule == null) return null;

			String exp = matchingRule.Expression;
			Parser parser = new Parser();

			return parser.Parse(exp);
		}
	}
}

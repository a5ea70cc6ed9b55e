/*
 * Wraps a rules table in a Data Access Block Database behind five stored procedures: lookup by
 * name, read all, insert, update and delete. Reads map each row's Name and Expression columns into
 * AuthorizationRuleData through GetRuleFromReader. Writes send the name and expression as ANSI
 * string parameters and run without reading results. Each method builds a fresh command, so the
 * class keeps no state but the Database and the procedure names.
 */
namespace Ixretec.EnterpriseLibrary.Security.Database.Authorization 
{
	using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
	using Microsoft.Practices.EnterpriseLibrary.Security.Configuration;
	using Microsoft.Practices.ObjectBuilder;
	using System.Data;
	using System.Data.Common;
	using Microsoft.Practices.EnterpriseLibrary.Data;

	public class DbRulesManager
	{
		private string getRuleByNameStoredProcName = "dbo.aspnet_Rule_GetRuleByName";
		private string getAllRulesStoredProcName = "dbo.aspnet_Rule_GetAllRules";
		private string insertRuleNameStoredProcName = "dbo.aspnet_Rule_InsertRule";
		private string updateRuleByNameStoredProcName = "dbo.aspnet_Rule_UpdateRuleByName";
		private string deleteRuleByNameStoredProcName = "dbo.aspnet_Rule_DeleteRuleByName";

		private Database dbRules = null;

		/// <summary>
		/// Every argument replaces the matching default above, so the names actually used are
		/// always those passed in here.
		/// </summary>
		public DbRulesManager(Database database, string getRuleByNameStoredProcName, string getAllRulesStoredProcName, string insertRuleNameStoredProcName, string updateRuleByNameStoredProcName, string deleteRuleByNameStoredProcName)
		{
			dbRules = database;
			this.getRuleByNameStoredProcName = getRuleByNameStoredProcName;
			this.getAllRulesStoredProcName = getAllRulesStoredProcName;
			this.insertRuleNameStoredProcName = insertRuleNameStoredProcName;
			this.updateRuleByNameStoredProcName = updateRuleByNameStoredProcName;
			this.deleteRuleByNameStoredProcName = deleteRuleByNameStoredProcName;

		}
		public AuthorizationRuleData GetRule(string name)
		{
			AuthorizationRuleData data = null;

			DbCommand dbCommand = dbRules.GetStoredProcCommand(getRuleByNameStoredProcName);

			// AnsiString sends the name as non-Unicode text to the procedure's Name parameter.
			dbRules.AddInParameter(dbCommand, "Name", DbType.AnsiString, name);

			using(IDataReader reader = dbRules.ExecuteReader(dbCommand))
			{
				// Only the first row is read; further rows for the same name are ignored, and with
				// no row the method returns null.
				if(reader.Read())
				{
					data = this.GetRuleFromReader(reader);
				}
			}
			return data;
		}

		private AuthorizationRuleData GetRuleFromReader(IDataReader reader)
		{
			AuthorizationRuleData ruleData = new AuthorizationRuleData();
			// Both columns must hold non-NULL strings, since GetString throws on a database NULL.
			ruleData.Name = reader.GetString(reader.GetOrdinal("Name"));
			ruleData.Expression = reader.GetString(reader.GetOrdinal("Expression"));
			return ruleData;
		}

		/// <summary>
		/// Returns all of the Authorization Rules from the database as a DataSet
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet GetAllRules()
		{
			// Returns the all-rules result as a DataSet without mapping rows to rule objects.
			DbCommand dbCommand = dbRules.GetStoredProcCommand(getAllRulesStoredProcName);

			using(DataSet data = dbRules.ExecuteDataSet(dbCommand))
			{
				return data;
			}
		}

		/// <summary>
		/// Runs the same procedure as GetAllRules but maps each row through GetRuleFromReader; an
		/// empty table gives an empty collection, not null.
		/// </summary>
		public NamedElementCollection<AuthorizationRuleData> GetAllRulesAsCollection() 
		{
			NamedElementCollection<AuthorizationRuleData> ruleDataCollection = new NamedElementCollection<AuthorizationRuleData>();
			DbCommand dbCommand = dbRules.GetStoredProcCommand(getAllRulesStoredProcName);

			using(IDataReader reader = dbRules.ExecuteReader(dbCommand))
			{
				while(reader.Read())
				{
					AuthorizationRuleData ruleData = this.GetRuleFromReader(reader);
					ruleDataCollection.Add(ruleData);
				}
			}

			return ruleDataCollection;

		}


		/// <summary>
		/// Insert and update send the same two parameters and differ only in the procedure; whether
		/// a duplicate or missing name is rejected is left to that procedure.
		/// </summary>
		public void InsertRule(string name, string expression)
		{
			DbCommand dbCommand = dbRules.GetStoredProcCommand(insertRuleNameStoredProcName);

			dbRules.AddInParameter(dbCommand, "Name", DbType.AnsiString, name);
			dbRules.AddInParameter(dbCommand, "Expression", DbType.AnsiString, expression);

			dbRules.ExecuteNonQuery(dbCommand);
	
		}

		public void UpdateRuleByName(string name, string expression)
		{

			DbCommand dbCommand = dbRules.GetStoredProcCommand(updateRuleByNameStoredProcName);

			dbRules.AddInParameter(dbCommand, "Name", DbType.AnsiString, name);
			dbRules.AddInParameter(dbCommand, "Expression", DbType.AnsiString, expression);

			dbRules.ExecuteNonQuery(dbCommand);

		}

		//Deletes a Rule
		public void DeleteRuleByName(string name)
		{

			// Only the name identifies the row; after deletion the provider's next check for that
			// name finds no rule and throws SecurityException.
			DbCommand dbCommand = dbRules.GetStoredProcCommand(deleteRuleByNameStoredProcName);

			dbRules.AddInParameter(dbCommand, "Name", DbType.AnsiString, name);

			dbRules.ExecuteNonQuery(dbCommand);

		}

	}
}

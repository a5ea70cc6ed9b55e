// Stand-in for the Enterprise Library Data Access block, on PostgreSQL through Npgsql. Stored
// procedures are PostgreSQL functions; Npgsql reports -1 rows for those, so each writing function
// returns the number of rows it wrote in a RowsAffected column, which ExecuteNonQuery gives back;
// any other call gives -1, as a query does.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// The dataConfiguration section: defaultDatabase names the connection string that
    /// DatabaseFactory.CreateDatabase() opens.
    /// </summary>
    public class DatabaseSettings : ConfigurationSection
    {
        public const string SectionName = "dataConfiguration";

        [ConfigurationProperty("defaultDatabase", IsRequired = true)]
        public string DefaultDatabase
        {
            get { return (string)this["defaultDatabase"]; }
        }
    }

    public static class DatabaseFactory
    {
        public static Database CreateDatabase()
        {
            DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection(DatabaseSettings.SectionName);
            return CreateDatabase(settings.DefaultDatabase);
        }

        public static Database CreateDatabase(string name)
        {
            return new Database(ConfigurationManager.ConnectionStrings[name].ConnectionString);
        }
    }

    public class Database
    {
        private readonly string connectionString;

        static Database()
        {
            // Makes Npgsql call a function with SELECT * FROM f(...) for CommandType.StoredProcedure.
            AppContext.SetSwitch("Npgsql.EnableStoredProcedureCompatMode", true);
        }

        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return new NpgsqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// The connection closes with the reader.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            command.Connection = Open();
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                command.Connection.Dispose();
                throw;
            }
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (IDataReader reader = ExecuteReader(command))
                dataSet.Load(reader, LoadOption.OverwriteChanges, "Table");
            return dataSet;
        }

        public object ExecuteScalar(DbCommand command)
        {
            using (command.Connection = Open())
                return command.ExecuteScalar();
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (IDataReader reader = ExecuteReader(command))
                return reader.Read() && reader.GetName(0) == "RowsAffected" ? reader.GetInt32(0) : -1;
        }

        /// <summary>
        /// Discovers the procedure's parameters and fills its inputs in order with the values.
        /// </summary>
        public int ExecuteNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            NpgsqlCommand command = (NpgsqlCommand)GetStoredProcCommand(storedProcedureName);
            using (command.Connection = Open())
                NpgsqlCommandBuilder.DeriveParameters(command);
            command.Connection = null;
            for (int i = command.Parameters.Count - 1; i >= 0; i--)
                if (command.Parameters[i].Direction != ParameterDirection.Input)
                    command.Parameters.RemoveAt(i);
            while (command.Parameters.Count > parameterValues.Length)
                command.Parameters.RemoveAt(command.Parameters.Count - 1);
            for (int i = 0; i < parameterValues.Length; i++)
                command.Parameters[i].Value = parameterValues[i] ?? DBNull.Value;
            return ExecuteNonQuery(command);
        }

        private NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            return connection;
        }
    }
}

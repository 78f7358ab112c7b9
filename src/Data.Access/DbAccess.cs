/*
 * Runs one SQL statement per call on a connection it opens and disposes itself, apart from
 * DatabaseBase's shared connection and transaction. The constructor fixes the provider and the
 * connection string. ExecuteToDictionary copies the parameters into provider parameters and reuses
 * DatabaseBase.ReadRows to turn the first result set into rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// Runs raw SQL on a connection of its own (provider "System.Data.SqlClient").
    /// </summary>
    public class DbAccess
    {
        #region variable

        private DbProviderFactory factory;
        /// <summary>
        /// Built once in the constructor and reused for each call's new connection.
        /// </summary>
        private String connectionString;

        #endregion

        public DbAccess(DatabaseType databaseType, String server, String database, String user, String password)
        {
            factory = DbProviderFactories.GetFactory("System.Data.SqlClient");
            connectionString = DatabaseFactory.ConnectionString(server, database, user, password);
        }

        #region function

        /// <summary>
        /// Rows of the first result set keyed by column alias (DB NULL gives ""). A failure goes to error and gives an
        /// empty list.
        /// </summary>
        public List<Dictionary<String, Object>> ExecuteToDictionary(DbParameter[] parameters, ref DbParameter[] outParameters, String sql, ref String error)
        {
            try
            {
                using (DbConnection connection = factory.CreateConnection())
                {
                    connection.ConnectionString = connectionString;
                    // The connection is disposed when the using block ends, including on failure,
                    // so nothing stays open between calls.
                    connection.Open();
                    using (DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        // A null parameter array counts as none. A null Value becomes
                        // DBNull.Value, because ADO.NET treats a parameter with a null Value as
                        // not supplied.
                        foreach (DbParameter parameter in parameters ?? new DbParameter[] { })
                        {
                            var dbParameter = factory.CreateParameter();
                            dbParameter.ParameterName = parameter.Name;
                            dbParameter.Value = parameter.Value ?? DBNull.Value;
                            command.Parameters.Add(dbParameter);
                        }
                        return DatabaseBase.ReadRows(command);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept, so callers tell a failure from an empty result by
                // checking error.
                error = ex.Message;
                return new List<Dictionary<String, Object>>();
            }
        }

        #endregion
    }
}

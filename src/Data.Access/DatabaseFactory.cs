using System;
using System.Configuration;
using System.Data.Common;

namespace SoldeVex.PriveBex.Data.Access
{
    public static class DatabaseFactory
    {
        #region function

        /// <summary>
        /// Opens the database named by the SolreraDataAccess section through the provider registered as
        /// "System.Data.SqlClient". The connection itself is opened on first use.
        /// </summary>
        public static IDatabase Create()
        {
            DataConfigSection config = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            return new DatabaseBase(DbProviderFactories.GetFactory("System.Data.SqlClient"),
                ConnectionString(config.Server, config.Database, config.User, config.Password));
        }

        internal static String ConnectionString(String server, String database, String user, String password)
        {
            return String.Format("Server={0};Database={1};User Id={2};Password={3}", server, database, user, password);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    /// <summary>
    /// The host's part: registers the SQL Server stand-in and builds a fresh database from db/ for each test class.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlServerFactory.Instance);
            SqlServerFactory.CloseAll();
            var config = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            // The file lies under the test output folder, in a subfolder named after the
            // configured Server, and is named after the configured Database.
            String file = Path.Combine(AppContext.BaseDirectory, config.Server, config.Database + ".db");
            if (File.Exists(file))
                File.Delete(file);
            using (DbConnection connection = SqlServerFactory.Instance.CreateConnection())
            {
                connection.ConnectionString = String.Format("Server={0};Database={1};User Id={2};Password={3}",
                    config.Server, config.Database, config.User, config.Password);
                connection.Open();
                // The schema script runs first, since the data script fills tables that the schema
                // creates.
                SqlCmd.RunScript(connection, Path.Combine(AppContext.BaseDirectory, "db", "schema.sql"));
                SqlCmd.RunScript(connection, Path.Combine(AppContext.BaseDirectory, "db", "data.sql"));
            }
        }

        public static void Insert(String table, Dictionary<String, Object> row)
        {
            // Each dictionary entry becomes one field, with the key as the field name and the
            // value as its data. No FieldDataType is set here.
            DatabaseFactory.Create().InsertData(table, row.Select(x => new SolreraDataField { FieldName = x.Key, DataValue = x.Value }).ToList());
        }

        public static String Login(String userName, String langId = "EN")
        {
            // The "N" format gives 32 hex digits with no hyphens. The new SUSER row is active and
            // holds this token, so the returned value identifies userName in later calls.
            String token = Guid.NewGuid().ToString("N");
            Insert("SUSER", new Dictionary<String, Object> { { "UserName", userName }, { "Token", token }, { "LangId", langId }, { "Active", "1" } });
            return token;
        }
    }
}

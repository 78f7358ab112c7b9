using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Element;
using SqlServerStandIn;

namespace Example
{
    public class Program
    {
        public static void Main()
        {
            // The host's part: register the SQL Server provider and create the database from db/ when it is new.
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlServerFactory.Instance);
            var config = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, config.Server, config.Database + ".db")))
            {
                using (DbConnection connection = SqlServerFactory.Instance.CreateConnection())
                {
                    connection.ConnectionString = String.Format("Server={0};Database={1};User Id={2};Password={3}",
                        config.Server, config.Database, config.User, config.Password);
                    connection.Open();
                    SqlCmd.RunScript(connection, Path.Combine(AppContext.BaseDirectory, "db", "schema.sql"));
                    SqlCmd.RunScript(connection, Path.Combine(AppContext.BaseDirectory, "db", "data.sql"));
                }
            }

            IDatabase db = DatabaseFactory.Create();
            var where = DictionaryData.Instance.GetWhereClauseByString("TableName[=]SDATATYPE");
            Console.WriteLine("Filter: {0} {1} {2}", where[0].FieldName, where[0].Operator, where[0].TargetValue);
            foreach (var row in db.GetData("SDATATABLEFIELD", where))
                Console.WriteLine("  SDATATYPE field {0}", row["FieldName"]);

            var keys = db.GetTableKey("SDATATYPE").ToList();
            var rows = new[] { new Dictionary<String, Object> { { "Id", "10" } } };
            Console.WriteLine("SDATATYPE rows with Id 10: {0}", CheckData.Instance.CheckCountExistRecord(db, "SDATATYPE", keys, rows));
        }
    }
}

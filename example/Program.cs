/*
 * Exercises the data-access layer from start to finish. It registers a SQL Server provider and
 * builds the database from scripts when the database file is missing. It then inserts a SUSER row
 * whose random Token is reused by the later calls that take a token. With that token it filters
 * SDATATABLEFIELD through a parsed where string, counts SDATATYPE rows by key, lists data types by
 * a like pattern, and inserts a PCMSTGRUP row before reading it back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using SoldeVex.PriveBex.Core.Application.Message;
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
            // The database counts as new when no file named after Database with a .db extension
            // sits in a folder named after Server under the base directory. For example, Server
            // "data" and Database "hr" check data/hr.db, so the scripts run only when that file is
            // absent.
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, config.Server, config.Database + ".db")))
            {
                using (DbConnection connection = SqlServerFactory.Instance.CreateConnection())
                {
                    connection.ConnectionString = String.Format("Server={0};Database={1};User Id={2};Password={3}",
                        config.Server, config.Database, config.User, config.Password);
                    connection.Open();
                    // schema.sql runs before data.sql on the same open connection.
                    SqlCmd.RunScript(connection, Path.Combine(AppContext.BaseDirectory, "db", "schema.sql"));
                    SqlCmd.RunScript(connection, Path.Combine(AppContext.BaseDirectory, "db", "data.sql"));
                }
            }

            // A login that is not part of this library issues the session; here its SUSER row is put in place.
            IDatabase db = DatabaseFactory.Create();
            // Format "N" gives 32 hex digits without hyphens; its first six characters also make
            // the user name and group code differ per run, e.g. EXAMPLE3f2a9c.
            String token = Guid.NewGuid().ToString("N");
            db.InsertData("SUSER", new List<SolreraDataField>
            {
                new SolreraDataField { FieldName = "UserName", DataValue = "EXAMPLE" + token.Substring(0, 6) },
                new SolreraDataField { FieldName = "Token", DataValue = token },
                new SolreraDataField { FieldName = "LangId", DataValue = "EN" }
            });

            // The string form is field, bracketed operator, value; where[0] is the clause parsed
            // from it, printed on the next line.
            var where = DictionaryData.Instance.GetWhereClauseByString("TableName[=]SDATATYPE");
            Console.WriteLine("Filter: {0} {1} {2}", where[0].FieldName, where[0].Operator, where[0].TargetValue);
            foreach (var row in db.GetData("SDATATABLEFIELD", where))
                Console.WriteLine("  SDATATYPE field {0}", row["FieldName"]);

            var keys = db.GetTableKey("SDATATYPE").ToList();
            // The row supplies only a value for Id; the key list and this row go to
            // CheckCountExistRecord, whose result is printed.
            var rows = new[] { new Dictionary<String, Object> { { "Id", "10" } } };
            Console.WriteLine("SDATATYPE rows with Id 10: {0}", CheckData.Instance.CheckCountExistRecord(db, "SDATATYPE", keys, rows));

            foreach (var row in LoadStoreData.Instance.GetDataType("Name[like]Number%"))
                Console.WriteLine("Data type {0} {1}", row["Id"], row["Name"]);

            SolreraMessage message = new SolreraMessage();
            var group = new Dictionary<String, Object> { { "StatisticGroup", "EX" + token.Substring(0, 6) }, { "Description", "Example group" } };
            // The outcome is read from message, passed by ref, and its type and text are printed
            // right after.
            InsertData.Instance.SaveTableData("PCMSTGRUP", new[] { group }, ActionSave.Insert, token, ref message);
            Console.WriteLine("Saved PCMSTGRUP: {0} {1}", message.type, message.text);
            // Reads back by Description only, so groups saved by earlier runs with the same
            // description are listed too.
            foreach (var row in GetData.Instance.GetStore("PCMSTGRUP", "Description[=]Example group", token))
                Console.WriteLine("  {0} {1}", row["StatisticGroup"], row["Description"]);
        }
    }
}

// Stand-in for SQL Server (the sqlcmd tool): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Runs a T-SQL script file the way sqlcmd does: batches split on lines that are just GO.</summary>
    public static class SqlCmd
    {
        public static void RunScript(DbConnection connection, String path)
        {
            Boolean opened = false;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                StringBuilder batch = new StringBuilder();
                Int32 line = 0;
                Int32 batchLine = 1;
                foreach (String text in File.ReadAllLines(path))
                {
                    line++;
                    // Only a line that is just GO splits batches here; sqlcmd also takes a repeat
                    // count, as in GO 5, which this stub keeps as batch text.
                    if (text.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                    {
                        Run(connection, batch.ToString(), path, batchLine);
                        batch.Clear();
                        batchLine = line + 1;
                        continue;
                    }
                    batch.AppendLine(text);
                }
                Run(connection, batch.ToString(), path, batchLine);
            }
            finally
            {
                if (opened) connection.Close();
            }
        }

        private static void Run(DbConnection connection, String batch, String path, Int32 line)
        {
            if (batch.Trim().Length == 0) return;
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = batch;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new SqlServerException(path + ", batch at line " + line + ": " + e.Message, e);
                }
            }
        }
    }
}

// Stand-in for SQL Server (the server's one database): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// The one physical SQLite connection of the process to one database file, kept open until CloseAll. Logical
    /// transactions are savepoints on it, managed with raw SQL (Microsoft.Data.Sqlite never sees an API transaction).
    /// </summary>
    internal sealed class PhysicalDatabase
    {
        private static readonly Dictionary<String, PhysicalDatabase> open = new Dictionary<String, PhysicalDatabase>();
        /// <summary>
        /// All logical connections to one file share these savepoints, so, unlike separate SQL
        /// Server sessions, each sees the changes the others have not yet committed.
        /// </summary>
        private readonly List<String> savepoints = new List<String>();
        private Int32 counter;

        public SqliteConnection Connection { get; }
        public Object LastIdentity { get; set; } = DBNull.Value;
        public Int64 LastRowCount { get; set; }
        public Int32 TransactionCount => savepoints.Count;
        public Boolean Closed { get; private set; }

        private PhysicalDatabase(String path)
        {
            Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            Connection.Open();
            TsqlFunctions.Register(Connection);
            Execute("CREATE TABLE IF NOT EXISTS __tsql_tables (tbl TEXT COLLATE NOCASE PRIMARY KEY, pkname TEXT, identcol TEXT, identtype TEXT, seed INTEGER, incr INTEGER, last INTEGER)");
            Execute("CREATE TABLE IF NOT EXISTS __tsql_procs (name TEXT COLLATE NOCASE PRIMARY KEY, body TEXT)");
        }

        public static PhysicalDatabase Get(String path)
        {
            lock (open)
            {
                if (!open.TryGetValue(path, out PhysicalDatabase database))
                {
                    database = new PhysicalDatabase(path);
                    open[path] = database;
                }
                return database;
            }
        }

        public static void CloseAll()
        {
            lock (open)
            {
                foreach (PhysicalDatabase database in open.Values)
                {
                    database.Closed = true;
                    database.Connection.Dispose();
                }
                open.Clear();
            }
        }

        public Int32 Execute(String sql, params Object[] args)
        {
            using (SqliteCommand command = Command(sql, args))
                return command.ExecuteNonQuery();
        }

        public Object Scalar(String sql, params Object[] args)
        {
            using (SqliteCommand command = Command(sql, args))
            {
                Object value = command.ExecuteScalar();
                return value ?? DBNull.Value;
            }
        }

        /// <summary>A SQLite command with positional arguments ?1, ?2 … bound from args.</summary>
        public SqliteCommand Command(String sql, params Object[] args)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            for (Int32 i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("?" + (i + 1), args[i] ?? DBNull.Value);
            return command;
        }

        public String BeginSavepoint()
        {
            lock (this)
            {
                String name = "s" + (++counter);
                Execute("SAVEPOINT " + name);
                savepoints.Add(name);
                return name;
            }
        }

        public void Release(String name)
        {
            lock (this)
                End(name, "RELEASE " + name);
        }

        public void RollbackTo(String name)
        {
            lock (this)
                End(name, "ROLLBACK TO " + name + "; RELEASE " + name);
        }

        private void End(String name, String sql)
        {
            Int32 index = savepoints.IndexOf(name);
            if (index < 0) return;
            // Ending a savepoint also ends every later one, as SQLite does, even one that another
            // logical connection began; unlike SQL Server, where each connection's transaction
            // stands alone, that connection's later Commit or Rollback then finds no savepoint and
            // does nothing, leaving its work as this ending left it.
            savepoints.RemoveRange(index, savepoints.Count - index);
            try
            {
                Execute(sql);
            }
            catch (SqliteException)
            {
                if (Connection.State == System.Data.ConnectionState.Open && SQLitePCL.raw.sqlite3_get_autocommit(Connection.Handle) == 0) throw;
                savepoints.Clear();
            }
        }
    }
}

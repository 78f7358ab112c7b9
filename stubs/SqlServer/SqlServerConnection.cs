// Stand-in for SQL Server (SqlConnection): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace SqlServerStandIn
{
    /// <summary>
    /// A logical connection. "Server=folder;Database=name" maps to the SQLite file folder/name.db; every logical
    /// connection to one file shares the one physical connection of the process.
    /// </summary>
    public sealed class SqlServerConnection : DbConnection
    {
        private String connectionString = String.Empty;
        private String server = String.Empty;
        private String database = String.Empty;
        private ConnectionState state = ConnectionState.Closed;

        private PhysicalDatabase physical;

        /// <summary>The shared physical connection (found again if CloseAll closed it while this one stayed open).</summary>
        internal PhysicalDatabase Physical => physical != null && physical.Closed ? (physical = PhysicalDatabase.Get(FilePath)) : physical;
        internal SqlServerTransaction ActiveTransaction { get; set; }

        public SqlServerConnection()
        {
        }

        public SqlServerConnection(String connectionString)
        {
            ConnectionString = connectionString;
        }

        public override String ConnectionString
        {
            get { return connectionString; }
            set
            {
                // Any keyword is accepted and user or password keys are ignored, unlike
                // SqlConnection, which rejects unknown keywords and logs in with the credentials.
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = value ?? String.Empty };
                server = Read(builder, "Server", "Data Source", "Address", "Addr") ?? String.Empty;
                database = Read(builder, "Database", "Initial Catalog") ?? String.Empty;
                connectionString = value ?? String.Empty;
            }
        }

        private static String Read(DbConnectionStringBuilder builder, params String[] keys)
        {
            foreach (String key in keys)
            {
                if (builder.TryGetValue(key, out Object value) && value != null) return value.ToString();
            }
            return null;
        }

        public override String Database => database;
        public override String DataSource => server;
        /// <summary>
        /// A fixed string, not read from any server.
        /// </summary>
        public override String ServerVersion => "16.00.0000 (SQLite stand-in)";
        public override ConnectionState State => state;

        /// <summary>The SQLite file this connection string names.</summary>
        public String FilePath
        {
            get
            {
                String folder = String.IsNullOrEmpty(server) ? "." : server;
                if (!Path.IsPathRooted(folder)) folder = Path.Combine(AppContext.BaseDirectory, folder);
                return Path.GetFullPath(Path.Combine(folder, (String.IsNullOrEmpty(database) ? "master" : database) + ".db"));
            }
        }

        public override void Open()
        {
            if (state == ConnectionState.Open)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            String path = FilePath;
            // A missing folder and database file are created here, where SqlConnection.Open fails
            // for a database that does not exist.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            physical = PhysicalDatabase.Get(path);
            state = ConnectionState.Open;
        }

        public override void Close()
        {
            if (state == ConnectionState.Closed) return;
            if (ActiveTransaction != null) ActiveTransaction.Rollback();
            state = ConnectionState.Closed;
            physical = null;
        }

        /// <summary>
        /// SqlConnection can switch databases; this stub always throws.
        /// </summary>
        public override void ChangeDatabase(String databaseName) => throw new NotSupportedException("The SQL Server stand-in has one database per connection string.");

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (state != ConnectionState.Open) throw new InvalidOperationException("BeginTransaction requires an open and available Connection.");
            if (ActiveTransaction != null) throw new InvalidOperationException("SqlConnection does not support parallel transactions.");
            ActiveTransaction = new SqlServerTransaction(this, isolationLevel, Physical.BeginSavepoint());
            return ActiveTransaction;
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}

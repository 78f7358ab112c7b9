// Stand-in for SQL Server (System.Data.SqlClient): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>The provider factory the host registers under "System.Data.SqlClient".</summary>
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        private SqlServerFactory()
        {
        }

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlServerCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqlServerParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new DbConnectionStringBuilder();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqlServerDataAdapter();
        }

        /// <summary>Closes every physical SQLite connection (a host may then delete or recreate the files).</summary>
        public static void CloseAll()
        {
            PhysicalDatabase.CloseAll();
        }
    }

    /// <summary>Stand-in for SqlDataAdapter: the generic adapter over the stand-in's commands.</summary>
    public sealed class SqlServerDataAdapter : DbDataAdapter
    {
    }
}

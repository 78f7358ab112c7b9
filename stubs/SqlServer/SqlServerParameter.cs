// Stand-in for SQL Server (SqlParameter): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Data;
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>A command parameter; the name may be given with or without '@'. The type follows the value.</summary>
    public sealed class SqlServerParameter : DbParameter
    {
        private DbType? dbType;

        public override DbType DbType
        {
            get { return dbType ?? (Value == null || Value is DBNull ? DbType.String : new Microsoft.Data.Sqlite.SqliteParameter("p", Value).DbType); }
            set { dbType = value; }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override Boolean IsNullable { get; set; }
        public override String ParameterName { get; set; } = String.Empty;
        public override Int32 Size { get; set; }
        public override String SourceColumn { get; set; } = String.Empty;
        public override Boolean SourceColumnNullMapping { get; set; }
        public override Object Value { get; set; }

        public override void ResetDbType()
        {
            dbType = null;
        }
    }
}

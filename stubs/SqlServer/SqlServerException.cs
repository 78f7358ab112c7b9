// Stand-in for SQL Server (SqlException): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>An error raised by the stand-in (parse errors, unsupported constructs, T-SQL runtime errors).</summary>
    public sealed class SqlServerException : DbException
    {
        public SqlServerException(String message) : base(message)
        {
        }

        public SqlServerException(String message, Exception inner) : base(message, inner)
        {
        }
    }
}

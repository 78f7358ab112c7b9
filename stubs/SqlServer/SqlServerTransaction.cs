// Stand-in for SQL Server (SqlTransaction): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Data;
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>A logical transaction: a SAVEPOINT on the shared physical connection (Commit = RELEASE, Rollback = ROLLBACK TO + RELEASE).</summary>
    public sealed class SqlServerTransaction : DbTransaction
    {
        private readonly SqlServerConnection connection;
        private readonly IsolationLevel isolationLevel;
        private readonly String savepoint;
        private Boolean completed;

        internal SqlServerTransaction(SqlServerConnection connection, IsolationLevel isolationLevel, String savepoint)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel;
            this.savepoint = savepoint;
        }

        protected override DbConnection DbConnection => completed ? null : connection;
        public override IsolationLevel IsolationLevel => isolationLevel;

        public override void Commit()
        {
            if (completed) throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            Complete();
            connection.Physical.Release(savepoint);
        }

        public override void Rollback()
        {
            if (completed) return;
            Complete();
            connection.Physical.RollbackTo(savepoint);
        }

        private void Complete()
        {
            completed = true;
            if (connection.ActiveTransaction == this) connection.ActiveTransaction = null;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && !completed && connection.Physical != null) Rollback();
            base.Dispose(disposing);
        }
    }
}

using System;
using System.Data;
using System.Data.Common;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// Holds the one connection of an IDatabase and its open transaction, if any.
    /// </summary>
    public class DbInstance
    {
        #region variable

        private DbConnection connection;

        public DbTransaction Transaction { get; private set; }

        /// <summary>
        /// The connection, opened on first use and again after CloseTransaction.
        /// </summary>
        public DbConnection Connection
        {
            get
            {
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                return connection;
            }
        }

        #endregion

        public DbInstance(DbProviderFactory factory, String connectionString)
        {
            connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
        }

        #region transaction

        public void BeginTransaction()
        {
            Transaction = Connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            if (Transaction == null)
                return;
            try
            {
                Transaction.Commit();
            }
            finally
            {
                Transaction.Dispose();
                Transaction = null;
            }
        }

        /// <summary>
        /// Does nothing when no transaction is open (after Commit, or when Begin failed).
        /// </summary>
        public void RollBackTransaction()
        {
            if (Transaction == null)
                return;
            try
            {
                Transaction.Rollback();
            }
            finally
            {
                Transaction.Dispose();
                Transaction = null;
            }
        }

        /// <summary>
        /// Ends an open transaction without committing it and closes the connection.
        /// </summary>
        public void CloseTransaction()
        {
            if (Transaction != null)
            {
                Transaction.Dispose();
                Transaction = null;
            }
            connection.Close();
        }

        #endregion
    }
}

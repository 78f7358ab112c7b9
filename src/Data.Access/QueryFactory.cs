using System;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// The query builder of the configured database; SQL Server (T-SQL) is the only one.
    /// </summary>
    public static class QueryFactory
    {
        #region factory

        public static IQueryString Get()
        {
            return new SqlServerQueryString();
        }

        #endregion
    }
}

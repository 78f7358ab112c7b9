// Stand-in for SQL Server (SqlCommand): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL command: parsed with ScriptDom, turned into SQLite SQL and run on the shared physical connection.</summary>
    public sealed class SqlServerCommand : DbCommand
    {
        private readonly SqlServerParameterCollection parameters = new SqlServerParameterCollection();

        public override String CommandText { get; set; } = String.Empty;
        public override Int32 CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override Boolean DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        /// <summary>
        /// Never read: SqlCommand throws when the command was not given its connection's pending
        /// transaction, but here the command just runs inside the open savepoints.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }

        public new SqlServerParameterCollection Parameters => parameters;

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlServerParameter();
        }

        private TsqlEngine Run()
        {
            SqlServerConnection connection = DbConnection as SqlServerConnection;
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            Dictionary<String, Object> values = new Dictionary<String, Object>(StringComparer.OrdinalIgnoreCase);
            foreach (DbParameter parameter in parameters.Items)
                values[TsqlEngine.VariableName(parameter.ParameterName)] = parameter.Value ?? DBNull.Value;
            TsqlEngine engine = new TsqlEngine(connection.Physical, values);
            lock (connection.Physical)
            {
                if (CommandType == CommandType.StoredProcedure)
                    engine.ExecuteProcedure(CommandText, new List<String>(values.Keys));
                else
                    engine.RunText(CommandText);
            }
            return engine;
        }

        public override Int32 ExecuteNonQuery()
        {
            return Run().RecordsAffected;
        }

        public override Object ExecuteScalar()
        {
            TsqlEngine engine = Run();
            DataTable table = engine.LastResult;
            return table != null && table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            TsqlEngine engine = Run();
            // Closes the connection at once, not when the reader closes as SqlCommand does; the
            // rows are already in memory.
            if ((behavior & CommandBehavior.CloseConnection) != 0) DbConnection.Close();
            return new DataTableReader(engine.LastResult ?? new DataTable());
        }
    }
}

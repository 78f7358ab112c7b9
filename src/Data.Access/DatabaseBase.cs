/*
 * Implements table reads, writes and schema changes by composing T-SQL text and passing values as
 * provider parameters. Public methods build SQL with Quote and BuildWhere, then hand it to Run,
 * which attaches the parameters and, when enabled, the shared transaction, and runs one delegate
 * such as ReadRows, ExecuteScalar or ExecuteNonQuery. Table metadata comes from the
 * SDATATABLEFIELD, SDATATABLE, SDATATABLERELATION and SDATAFIELDREFTXT tables through the same
 * GetData path, so GetDataPaging and GetTableKey each cost an extra query. Schema methods turn
 * TableStructure entries into column definitions through ColumnType and Nullable.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// IDatabase on SQL Server (T-SQL). Names that reach the SQL text are bracketed; values always go as parameters.
    /// </summary>
    public class DatabaseBase : IDatabase
    {
        #region variable

        // Indexed by WhereClauseOperator: Equal, NotEqual, LessThan, LessThanEqual, GreaterThan, GreaterThanEqual, Like.
        private static readonly String[] operators = new String[] { "=", "<>", "<", "<=", ">", ">=", "LIKE" };

        /// <summary>
        /// Kept so Run can create parameter objects of the same provider that made the connection.
        /// </summary>
        private DbProviderFactory factory;

        /// <summary>
        /// When true, every call runs in the transaction that Database has open.
        /// </summary>
        public Boolean EnableTransaction { get; set; }

        public DbInstance Database { get; private set; }

        #endregion

        public DatabaseBase(DbProviderFactory factory, String connectionString)
        {
            this.factory = factory;
            Database = new DbInstance(factory, connectionString);
        }

        #region read

        public IEnumerable<Dictionary<String, Object>> GetData(String tableName, List<WhereClause> whereClauses)
        {
            return GetData(tableName, new List<String> { "*" }, whereClauses);
        }

        public IEnumerable<Dictionary<String, Object>> GetData(String tableName, List<String> fields, List<WhereClause> whereClauses)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // Field names are joined as given, without Quote, so callers can pass "*", expressions
            // or aliases. Only the table name and the where fields are bracketed.
            String sql = "SELECT " + String.Join(", ", fields) + " FROM " + Quote(tableName) + BuildWhere(whereClauses, parameters);
            return Run(sql, parameters, ReadRows);
        }

        public IEnumerable<Dictionary<String, Object>> GetDataPaging(String tableName, List<WhereClause> whereClauses, Int32 page, Int32 start, Int32 limit)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // Ordering by the primary key gives stable pages. A table with no key rows in
            // SDATATABLEFIELD falls back to ORDER BY (SELECT NULL), because T-SQL requires an
            // ORDER BY before OFFSET even though that ordering is undefined.
            List<String> keys = GetTableKey(tableName).Select(x => Quote(x.Field)).ToList();
            String sql = "SELECT * FROM " + Quote(tableName) + BuildWhere(whereClauses, parameters)
                + " ORDER BY " + (keys.Count > 0 ? String.Join(", ", keys) : "(SELECT NULL)")
                + " OFFSET @start ROWS FETCH NEXT @limit ROWS ONLY";
            // start is a row offset, not a page number. Example: start 40 and limit 20 return rows
            // 41 to 60 in key order. The names @start and @limit cannot clash with the @p1, @p2
            // names that BuildWhere produces.
            parameters.Add(new DbParameter { Name = "@start", Value = start });
            parameters.Add(new DbParameter { Name = "@limit", Value = limit });
            return Run(sql, parameters, ReadRows);
        }

        public Int32 GetCountData(String tableName)
        {
            return Convert.ToInt32(Run("SELECT COUNT(*) FROM " + Quote(tableName), new List<DbParameter>(), x => x.ExecuteScalar()));
        }

        public Object GetDataCountExistRecord(String tableName, List<WhereClause> whereClauses)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // Returns the raw scalar boxed (an int for COUNT(*)) and leaves conversion to the
            // caller. Zero means no record matches.
            return Run("SELECT COUNT(*) FROM " + Quote(tableName) + BuildWhere(whereClauses, parameters), parameters, x => x.ExecuteScalar());
        }

        /// <summary>
        /// Runs raw SQL (also EXEC). A failure goes to error; no result set gives an empty list.
        /// </summary>
        public IEnumerable<Dictionary<String, Object>> GetDataDictionaryByQuery(String query, ref String error)
        {
            try
            {
                // The query text runs unchanged, with no parameters. ReadRows reads the whole
                // result before returning, so any reader error is raised inside this try.
                return Run(query, new List<DbParameter>(), ReadRows);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                // On success, error is left untouched, so a value set by an earlier call remains.
                return new List<Dictionary<String, Object>>();
            }
        }

        /// <summary>
        /// Gives " WHERE a = @p1 AND …" (or "" for no clauses) and replaces parameters with one parameter per clause.
        /// </summary>
        public String ConstructSQLQueryWhereClause(List<WhereClause> whereClauses, ref DbParameter[] parameters)
        {
            List<DbParameter> list = new List<DbParameter>();
            // Numbering starts at @p1 because the list is new. The caller must pass these
            // parameters together with the returned text.
            String where = BuildWhere(whereClauses, list);
            parameters = list.ToArray();
            return where;
        }

        #endregion

        #region dictionary

        /// <summary>
        /// The SDATATABLEFIELD rows of the table, in Sequence/ColumnNo order.
        /// </summary>
        public IEnumerable<TableStructure> GetTableStructure(String tableName)
        {
            // Number maps a missing or non-numeric Sequence or ColumnNo to 0, so such rows sort
            // first. A flag counts as true only when its text is exactly "1", so a DB NULL read as
            // "" is false. A row missing any of the named columns throws KeyNotFoundException. A
            // DataType code of 0 casts to a value outside the enum, which ColumnType's default
            // branch renders as VARCHAR.
            return GetData("SDATATABLEFIELD", Equal("TableName", tableName))
                .OrderBy(x => Number(x, "Sequence")).ThenBy(x => Number(x, "ColumnNo"))
                .Select(x => new TableStructure
                {
                    FieldName = x["FieldName"].ToString(),
                    FieldDataType = (DataType)Number(x, "DataType"),
                    Length = Number(x, "Length"),
                    Prec = Number(x, "Prec"),
                    Scale = Number(x, "Scale"),
                    AllowNull = x["AllowNull"].ToString() == "1",
                    IsPrimaryKey = x["IsPrimaryKey"].ToString() == "1",
                    IsIdentity = x["IsIdentity"].ToString() == "1",
                    IsIndexKey = x["IsIndexKey"].ToString() == "1",
                    IsDescendingIndexKey = x["IsDescIndexKey"].ToString() == "1",
                    IsRequired = x["IsRequired"].ToString() == "1",
                    FormatRef = x["FormatRef"].ToString(),
                    TableRef = x["TableRef"].ToString(),
                    SearchType = x["SearchType"].ToString(),
                    ValueField = x["ValueField"].ToString()
                }).ToList();
        }

        public IEnumerable<TableKey> GetTableKey(String tableName)
        {
            // Each call rereads SDATATABLEFIELD. Key order follows Sequence, then ColumnNo, and
            // that order also sets the ORDER BY column order in GetDataPaging.
            return GetTableStructure(tableName).Where(x => x.IsPrimaryKey).Select(x => new TableKey { Field = x.FieldName, IsPrimaryKey = true }).ToList();
        }

        public IEnumerable<TableIndentity> GetTableIndentity(String tableName)
        {
            return GetTableStructure(tableName).Where(x => x.IsIdentity).Select(x => new TableIndentity { Field = x.FieldName }).ToList();
        }

        public IEnumerable<TableCatalog> GetTableCatalog(String tableName)
        {
            return GetData("SDATATABLE", Equal("TableName", tableName)).Select(x => new TableCatalog
            {
                TableName = x["TableName"].ToString(),
                TableType = x["TableType"].ToString(),
                StoreTable = x["StoreTable"].ToString(),
                TimeConstraint = x["TimeConstraint"].ToString()
            }).ToList();
        }

        public IEnumerable<Dictionary<String, Object>> GetTableRelation(String tableName)
        {
            return GetData("SDATATABLERELATION", Equal("TableHeader", tableName));
        }

        public List<FieldRefTxt> GetFieldRefTxt(String fieldName, String langId)
        {
            // Two equality clauses joined with AND, so a row must match both the field and the
            // language. They become @p1 and @p2.
            List<WhereClause> where = Equal("FieldName", fieldName);
            where.AddRange(Equal("LangId", langId));
            return GetData("SDATAFIELDREFTXT", where).Select(x => new FieldRefTxt
            {
                FieldName = x["FieldName"].ToString(),
                LangId = x["LangId"].ToString(),
                ScreenCaption = x["ScreenCaption"].ToString(),
                ShortDescription = x["ShortDescription"].ToString(),
                HeaderTitle = x["HeaderTitle"].ToString()
            }).ToList();
        }

        /// <summary>
        /// Last identity value of the table; 0 when it has none.
        /// </summary>
        public Int64 GetLastIDValueKey(String tableName)
        {
            // The table name goes in as a parameter rather than bracketed, because IDENT_CURRENT
            // takes it as a string value. T-SQL returns NULL for a table that has no identity or
            // does not exist, and the next line maps that to 0.
            Object value = Run("SELECT IDENT_CURRENT(@table)", new List<DbParameter> { new DbParameter { Name = "@table", Value = tableName } }, x => x.ExecuteScalar());
            return value == null || value is DBNull ? 0 : Convert.ToInt64(value);
        }

        #endregion

        #region write

        public Int32 InsertData(String tableName, List<SolreraDataField> fields)
        {
            // Parameters are numbered in field order: three fields give @p1, @p2, @p3 and VALUES
            // (@p1, @p2, @p3). Value turns null, and "" in non-text fields, into DB NULL.
            List<DbParameter> parameters = fields.Select((x, i) => new DbParameter { Name = "@p" + (i + 1), Value = Value(x) }).ToList();
            String sql = "INSERT INTO " + Quote(tableName) + " (" + String.Join(", ", fields.Select(x => Quote(x.FieldName)))
                + ") VALUES (" + String.Join(", ", parameters.Select(x => x.Name)) + ")";
            return Run(sql, parameters, x => x.ExecuteNonQuery());
        }

        public Int32 UpdateData(String tableName, List<SolreraDataField> fields, List<WhereClause> whereClauses)
        {
            List<DbParameter> parameters = fields.Select((x, i) => new DbParameter { Name = "@p" + (i + 1), Value = Value(x) }).ToList();
            // The SET values take @p1..@pN first, and BuildWhere then numbers the where values on
            // from the same list. Example: two fields and one clause give SET [a] = @p1, [b] = @p2
            // WHERE [k] = @p3. With no clauses there is no WHERE, and every row is updated.
            String sql = "UPDATE " + Quote(tableName) + " SET " + String.Join(", ", fields.Select((x, i) => Quote(x.FieldName) + " = " + parameters[i].Name))
                + BuildWhere(whereClauses, parameters);
            return Run(sql, parameters, x => x.ExecuteNonQuery());
        }

        public Int32 DeleteData(String tableName, List<WhereClause> whereClauses)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // An empty or null clause list yields no WHERE, so every row of the table is deleted.
            return Run("DELETE FROM " + Quote(tableName) + BuildWhere(whereClauses, parameters), parameters, x => x.ExecuteNonQuery());
        }

        #endregion

        #region structure

        public void CreateTableWithStructure(String tableName, List<TableStructure> structures)
        {
            // Each column becomes, for example, [Amount] DECIMAL(18, 2) NULL. Identity columns get
            // IDENTITY(1,1) ahead of the nullability.
            List<String> lines = structures.Select(x => Quote(x.FieldName) + " " + ColumnType(x) + (x.IsIdentity ? " IDENTITY(1,1)" : "") + Nullable(x)).ToList();
            List<TableStructure> keys = structures.Where(x => x.IsPrimaryKey).ToList();
            // The key constraint is named PK_<table>, the name that ChangePrimaryKeyTableStructure
            // drops and recreates. Key columns keep their order from structures.
            if (keys.Count > 0)
                lines.Add("CONSTRAINT " + Quote("PK_" + tableName) + " PRIMARY KEY (" + String.Join(", ", keys.Select(x => Quote(x.FieldName))) + ")");
            Execute("CREATE TABLE " + Quote(tableName) + " (" + String.Join(", ", lines) + ")");
        }

        /// <summary>
        /// Per entry: FlagDelete drops the column, FlagModify alters it, otherwise it is added.
        /// </summary>
        public void EditTableStructure(String tableName, List<TableStructure> structures)
        {
            foreach (TableStructure structure in structures)
            {
                // FlagDelete wins when both flags are set. Each entry runs as a separate
                // statement, so a failure leaves the earlier changes applied unless
                // EnableTransaction is on.
                if (structure.FlagDelete)
                    Execute("ALTER TABLE " + Quote(tableName) + " DROP COLUMN " + Quote(structure.FieldName));
                else if (structure.FlagModify)
                    Execute("ALTER TABLE " + Quote(tableName) + " ALTER COLUMN " + Quote(structure.FieldName) + " " + ColumnType(structure) + Nullable(structure));
                else
                    Execute("ALTER TABLE " + Quote(tableName) + " ADD " + Quote(structure.FieldName) + " " + ColumnType(structure)
                        + (structure.IsIdentity ? " IDENTITY(1,1)" : "") + Nullable(structure));
            }
        }

        /// <summary>
        /// Drops PK_table (when there is one) and creates it again on the listed fields, in order.
        /// </summary>
        public void ChangePrimaryKeyTableStructure(String tableName, List<TableStructure> keys)
        {
            // An empty list returns before anything is dropped, so the table keeps its current key
            // instead of being left with none.
            if (keys.Count == 0)
                return;
            // The drop must come first, because a table may have only one primary key. The drop
            // and the add run as two separate commands.
            Execute("ALTER TABLE " + Quote(tableName) + " DROP CONSTRAINT IF EXISTS " + Quote("PK_" + tableName));
            Execute("ALTER TABLE " + Quote(tableName) + " ADD CONSTRAINT " + Quote("PK_" + tableName) + " PRIMARY KEY ("
                + String.Join(", ", keys.Select(x => Quote(x.FieldName))) + ")");
        }

        public void AddIndexOnTable(String tableName, List<TableStructure> structures)
        {
            // Index names follow IX_<table>_<field>, the same pattern RemoveIndexOnTable drops.
            // Each index covers one column, descending when IsDescendingIndexKey is set.
            foreach (TableStructure structure in structures)
                Execute("CREATE INDEX " + Quote("IX_" + tableName + "_" + structure.FieldName) + " ON " + Quote(tableName)
                    + " (" + Quote(structure.FieldName) + (structure.IsDescendingIndexKey ? " DESC" : "") + ")");
        }

        /// <summary>
        /// Drops the index IX_table_field of every listed field that has one.
        /// </summary>
        public void RemoveIndexOnTable(String tableName, List<TableStructure> structures)
        {
            foreach (TableStructure structure in structures)
                Execute("DROP INDEX IF EXISTS " + Quote("IX_" + tableName + "_" + structure.FieldName) + " ON " + Quote(tableName));
        }

        public void DeleteTable(String tableName)
        {
            // Only the table itself is dropped; its SDATATABLEFIELD and SDATATABLE rows are not
            // touched by this call.
            Execute("DROP TABLE " + Quote(tableName));
        }

        #endregion

        #region helper

        /// <summary>
        /// Runs one command on the connection, in the open transaction when EnableTransaction is set. Outside a
        /// transaction the connection is closed again afterwards.
        /// </summary>
        private T Run<T>(String sql, List<DbParameter> parameters, Func<DbCommand, T> action)
        {
            try
            {
                using (DbCommand command = Database.Connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // The command is enlisted only when EnableTransaction is set. Otherwise it
                    // runs on its own, even while Database has a transaction open.
                    command.Transaction = EnableTransaction ? Database.Transaction : null;
                    foreach (DbParameter parameter in parameters)
                    {
                        // Each DbParameter is copied into a provider parameter. A null value must
                        // become DBNull.Value, because ADO.NET treats a parameter with a null
                        // Value as not supplied.
                        var dbParameter = factory.CreateParameter();
                        dbParameter.ParameterName = parameter.Name;
                        dbParameter.Value = parameter.Value ?? DBNull.Value;
                        command.Parameters.Add(dbParameter);
                    }
                    // The delegate runs while the command is still alive, so it must fully consume
                    // any reader. ReadRows does, which is why rows are materialised rather than
                    // streamed.
                    return action(command);
                }
            }
            finally
            {
                // Runs on success and failure alike. CloseTransaction is called only when Database
                // holds no transaction, which leaves an open transaction and its connection to the
                // caller.
                if (Database.Transaction == null)
                    Database.CloseTransaction();
            }
        }

        private void Execute(String sql)
        {
            Run(sql, new List<DbParameter>(), x => x.ExecuteNonQuery());
        }

        /// <summary>
        /// Materialised, mutable rows keyed by column name; DB NULL becomes "".
        /// </summary>
        internal static List<Dictionary<String, Object>> ReadRows(DbCommand command)
        {
            List<Dictionary<String, Object>> rows = new List<Dictionary<String, Object>>();
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Dictionary<String, Object> row = new Dictionary<String, Object>();
                    // Column names key each row, so two columns with the same name or alias keep
                    // only the last value. NULL becomes "" whatever the column type.
                    for (Int32 i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? "" : reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// " WHERE a = @p1 AND …" numbered on from the parameters already in the list, which it extends.
        /// </summary>
        private static String BuildWhere(List<WhereClause> whereClauses, List<DbParameter> parameters)
        {
            List<String> conditions = new List<String>();
            // A null list counts as empty and gives an empty string.
            foreach (WhereClause clause in whereClauses ?? new List<WhereClause>())
            {
                // Example: with @p1 and @p2 already in the list, the next clause gets @p3, so SET
                // and WHERE parameters never collide.
                DbParameter parameter = new DbParameter { Name = "@p" + (parameters.Count + 1), Value = clause.TargetValue };
                parameters.Add(parameter);
                // The operator's integer value indexes the operators array, so the enum order must
                // match the array. A value outside 0-6 throws IndexOutOfRangeException. LIKE
                // patterns come whole from TargetValue, wildcards included.
                conditions.Add(Quote(clause.FieldName) + " " + operators[(Int32)clause.Operator] + " " + parameter.Name);
            }
            return conditions.Count == 0 ? "" : " WHERE " + String.Join(" AND ", conditions);
        }

        /// <summary>
        /// Brackets each part of a (possibly dotted) name: md1.StartDate gives [md1].[StartDate].
        /// </summary>
        private static String Quote(String name)
        {
            // Whitespace around each part is trimmed. A ']' inside a part is doubled so it cannot
            // close the bracket, and a part that already starts with '[' is left as it is.
            // Example: "dbo.My]Tab" gives [dbo].[My]]Tab].
            return String.Join(".", name.Split('.').Select(x => x.Trim()).Select(x => x.StartsWith("[") ? x : "[" + x.Replace("]", "]]") + "]"));
        }

        private static List<WhereClause> Equal(String fieldName, Object value)
        {
            return new List<WhereClause> { new WhereClause { FieldName = fieldName, Operator = WhereClauseOperator.Equal, TargetValue = value } };
        }

        private static Int32 Number(Dictionary<String, Object> row, String key)
        {
            Object value;
            Int32 number;
            // A missing key, the "" of a DB NULL, and non-integer text such as "3.5" all give 0.
            return row.TryGetValue(key, out value) && Int32.TryParse(value.ToString(), out number) ? number : 0;
        }

        /// <summary>
        /// A value read back as "" (DB NULL) goes in as NULL again for a non-text column.
        /// </summary>
        private static Object Value(SolreraDataField field)
        {
            // Example: "" for an Int, Decimal, DateTime or Binary field becomes DB NULL, while ""
            // for a String field stays an empty string. The check relies on String being the
            // lowest DataType code, 10.
            if (field.DataValue == null || ((field.DataValue as String) == "" && field.FieldDataType > DataType.String))
                return DBNull.Value;
            return field.DataValue;
        }

        private static String ColumnType(TableStructure structure)
        {
            switch (structure.FieldDataType)
            {
                case DataType.NumberInt:
                    return "INT";
                case DataType.NumberDecimal:
                    // Prec 0 defaults to 18 digits, while Scale is used as given: Prec 0 and Scale
                    // 2 give DECIMAL(18, 2).
                    return "DECIMAL(" + (structure.Prec > 0 ? structure.Prec : 18) + ", " + structure.Scale + ")";
                case DataType.DateTime:
                    return "DATETIME";
                case DataType.Binary:
                    return "VARBINARY(MAX)";
                default:
                    // String and any unlisted code land here. A Length of 0 or less gives
                    // VARCHAR(MAX); a Length of 50 gives VARCHAR(50).
                    return "VARCHAR(" + (structure.Length > 0 ? structure.Length.ToString() : "MAX") + ")";
            }
        }

        private static String Nullable(TableStructure structure)
        {
            // Primary key columns are forced to NOT NULL even when AllowNull is set, because SQL
            // Server rejects nullable key columns.
            return structure.AllowNull && !structure.IsPrimaryKey ? " NULL" : " NOT NULL";
        }

        #endregion
    }
}

// Stand-in for SQL Server (its query processor): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>
    /// Runs T-SQL statement by statement on the physical SQLite connection: queries and data changes through the
    /// translator, DDL through TableModel, and the procedural part (variables, IF/ELSE, blocks, procedures, EXEC) here.
    /// Variables and command parameters are SQLite parameters named "@lowercase".
    /// </summary>
    internal sealed class TsqlEngine
    {
        private static readonly Dictionary<String, IList<TSqlStatement>> parsed = new Dictionary<String, IList<TSqlStatement>>();
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly PhysicalDatabase db;
        private readonly Dictionary<String, Object> vars;
        private readonly Dictionary<String, DataTypeReference> types = new Dictionary<String, DataTypeReference>();
        private readonly List<DataTable> results;
        private readonly SqlTranslator translator;
        private readonly Int32 depth;

        public Int32 RecordsAffected { get; private set; } = -1;
        public DataTable LastResult => results.Count > 0 ? results[results.Count - 1] : null;

        public TsqlEngine(PhysicalDatabase db, Dictionary<String, Object> vars)
        {
            this.db = db;
            this.vars = vars;
            results = new List<DataTable>();
            translator = new SqlTranslator(this);
        }

        private TsqlEngine(TsqlEngine parent, Dictionary<String, Object> vars) : this(parent.db, vars)
        {
            results = parent.results;
            depth = parent.depth + 1;
            if (depth > 32) throw new SqlServerException("Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
        }

        private sealed class ReturnSignal : Exception
        {
        }

        private static String Q(String name) => SqlTranslator.Q(name);

        public static String VariableName(String name) => "@" + (name ?? String.Empty).TrimStart('@').ToLowerInvariant();

        public static IList<TSqlStatement> Parse(String sql)
        {
            lock (parsed)
            {
                if (parsed.TryGetValue(sql, out IList<TSqlStatement> cached)) return cached;
            }
            TSqlFragment fragment = new TSql160Parser(true).Parse(new StringReader(sql), out IList<ParseError> errors);
            if (errors.Count > 0)
                throw new SqlServerException(String.Join(Environment.NewLine, errors.Select(e => e.Message + " (line " + e.Line + ", column " + e.Column + ")")));
            // Statements of every batch are merged into one list and run with one set of
            // variables. SQL Server itself rejects GO, and a client that splits on it starts each
            // batch with no variables declared.
            IList<TSqlStatement> statements = ((TSqlScript)fragment).Batches.SelectMany(b => b.Statements).ToList();
            lock (parsed)
            {
                if (parsed.Count > 5000) parsed.Clear();
                parsed[sql] = statements;
            }
            return statements;
        }

        public void RunText(String sql)
        {
            try
            {
                foreach (TSqlStatement statement in Parse(sql))
                    Run(statement);
            }
            catch (ReturnSignal)
            {
            }
        }

        private void Run(TSqlStatement statement)
        {
            switch (statement)
            {
                case SelectStatement select:
                    Select(select);
                    break;
                case InsertStatement insert:
                    Modify(translator.Insert(insert), SqlTranslator.TargetName(insert.InsertSpecification.Target),
                        insert.InsertSpecification.Columns.Select(c => SqlTranslator.Last(c.MultiPartIdentifier)).ToList());
                    break;
                // No IDENTITY_INSERT setting is kept, so nothing here rejects an explicit identity
                // value. SQL Server rejects such a value unless IDENTITY_INSERT is ON for that
                // table.
                case SetIdentityInsertStatement _:
                    break;
                case UpdateStatement update:
                    Modify(translator.Update(update), null, null);
                    break;
                case DeleteStatement delete:
                    Modify(translator.Delete(delete), null, null);
                    break;
                case TruncateTableStatement truncate:
                    // TRUNCATE TABLE becomes a plain DELETE. Nothing here restarts the table's
                    // identity, whereas SQL Server restarts it at the seed. RecordsAffected and
                    // @@ROWCOUNT are also left unchanged.
                    db.Execute("DELETE FROM " + Q(truncate.TableName.BaseIdentifier.Value));
                    break;
                case DeclareVariableStatement declare:
                    foreach (DeclareVariableElement element in declare.Declarations)
                        Assign(element.VariableName.Value, element.DataType, element.Value != null ? Evaluate(element.Value) : DBNull.Value);
                    break;
                // Only plain "SET @v = expression" is handled here. Compound forms such as += fall
                // through to Schema and throw as not supported, while SQL Server accepts them.
                case SetVariableStatement set when set.Expression != null && set.AssignmentKind == AssignmentKind.Equals:
                    Reference(set.Variable);
                    types.TryGetValue(VariableName(set.Variable.Name), out DataTypeReference type);
                    Assign(set.Variable.Name, type, Evaluate(set.Expression));
                    break;
                case IfStatement ifStatement:
                    if (Test(ifStatement.Predicate))
                        Run(ifStatement.ThenStatement);
                    else if (ifStatement.ElseStatement != null) Run(ifStatement.ElseStatement);
                    break;
                case BeginEndBlockStatement block:
                    foreach (TSqlStatement inner in block.StatementList.Statements)
                        Run(inner);
                    break;
                // RETURN ends the batch or procedure but drops any value given. SQL Server hands
                // an integer return status to the caller, which is 0 when none is given.
                case ReturnStatement _: throw new ReturnSignal();
                // SET options such as NOCOUNT or ANSI_NULLS do nothing here, and neither does
                // PRINT. SQL Server applies the option to the session and sends PRINT text to the
                // client as an informational message.
                case PredicateSetStatement _:
                case PrintStatement _:
                    break;
                case ProcedureStatementBody procedure:
                    StoreProcedure(procedure);
                    break;
                case DropProcedureStatement drop:
                    foreach (SchemaObjectName name in drop.Objects)
                    {
                        if (db.Execute("DELETE FROM __tsql_procs WHERE name = ?1", name.BaseIdentifier.Value) == 0 && !drop.IsIfExists)
                            throw new SqlServerException("Cannot drop the procedure '" + name.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                    }
                    break;
                case ExecuteStatement execute:
                    Execute(execute);
                    break;
                default:
                    Schema(statement);
                    break;
            }
        }

        private void Select(SelectStatement select)
        {
            String sql = translator.Select(select);
            DataTable table = Query(sql);
            if (select.QueryExpression is QuerySpecification spec && spec.SelectElements.All(e => e is SelectSetVariable))
            {
                if (table.Rows.Count > 0)
                {
                    DataRow row = table.Rows[table.Rows.Count - 1];
                    foreach (SelectSetVariable set in spec.SelectElements.Cast<SelectSetVariable>())
                    {
                        types.TryGetValue(VariableName(set.Variable.Name), out DataTypeReference type);
                        Assign(set.Variable.Name, type, row[spec.SelectElements.IndexOf(set)]);
                    }
                }
                return;
            }
            results.Add(table);
        }

        /// <summary>Runs INSERT/UPDATE/DELETE; after an INSERT into a table with identity, keeps the last identity value
        /// (and, where the identity value was given explicitly as under IDENTITY_INSERT, moves the table's identity up to it).</summary>
        private void Modify(String sql, String insertTable, List<String> insertColumns)
        {
            Int32 count;
            using (SqliteCommand command = Command(sql))
                count = command.ExecuteNonQuery();
            RecordsAffected = Math.Max(RecordsAffected, 0) + count;
            db.LastRowCount = count;
            if (insertTable != null && count > 0 && db.Scalar("SELECT identcol FROM __tsql_tables WHERE tbl = ?1", insertTable) is String column)
            {
                db.LastIdentity = db.Scalar("SELECT " + Q(column) + " FROM " + Q(insertTable) + " WHERE rowid = last_insert_rowid()");
                if (insertColumns.Contains(column, StringComparer.OrdinalIgnoreCase))
                    db.Execute("UPDATE __tsql_tables SET last = MAX(COALESCE(last, seed - incr), (SELECT MAX(" + Q(column) + ") FROM " + Q(insertTable) + ")) WHERE tbl = ?1", insertTable);
            }
        }

        private SqliteCommand Command(String sql)
        {
            SqliteCommand command = db.Connection.CreateCommand();
            command.CommandText = sql;
            foreach (KeyValuePair<String, Object> variable in vars)
            {
                if (sql.IndexOf(variable.Key, StringComparison.Ordinal) >= 0) command.Parameters.AddWithValue(variable.Key, ToSqlite(variable.Value));
            }
            return command;
        }

        private static Object ToSqlite(Object value)
        {
            switch (value)
            {
                case null: return DBNull.Value;
                case Boolean b: return b ? 1L : 0L;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                case Decimal m: return (Double)m;
                case Guid g: return g.ToString();
                case Char c: return c.ToString();
                case Enum e: return Convert.ToInt64(e, Inv);
                case DateTimeOffset o: return o.ToString("yyyy-MM-dd HH:mm:ss.fffzzz", Inv);
                case TimeSpan t: return t.ToString();
                default: return value;
            }
        }

        private Object Evaluate(ScalarExpression expression)
        {
            switch (expression)
            {
                case StringLiteral text: return text.Value;
                case NullLiteral _: return DBNull.Value;
                case IdentifierLiteral identifier: return identifier.Value;
                case VariableReference variable: Reference(variable); return vars[VariableName(variable.Name)];
            }
            using (SqliteCommand command = Command("SELECT " + translator.Expr(expression)))
                return command.ExecuteScalar() ?? DBNull.Value;
        }

        private Boolean Test(BooleanExpression condition)
        {
            using (SqliteCommand command = Command("SELECT CASE WHEN " + translator.Bool(condition) + " THEN 1 ELSE 0 END"))
                return Convert.ToInt64(command.ExecuteScalar(), Inv) == 1;
        }

        public String Reference(VariableReference variable)
        {
            String name = VariableName(variable.Name);
            if (!vars.ContainsKey(name)) throw new SqlServerException("Must declare the scalar variable \"" + variable.Name + "\".");
            return name;
        }

        public Object Value(String name) => vars.TryGetValue(VariableName(name), out Object value) ? value : null;

        /// <summary>The column names of a table or view (none when there is no such object).</summary>
        public List<String> Columns(String table)
        {
            List<String> names = new List<String>();
            using (SqliteCommand command = db.Command("SELECT name FROM pragma_table_info(?1)", table))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    names.Add(reader.GetString(0));
            }
            return names;
        }

        /// <summary>Sets a variable, converting the value to its declared type as SQL Server does.</summary>
        private void Assign(String name, DataTypeReference type, Object value)
        {
            name = VariableName(name);
            if (type != null) types[name] = type;
            if (value == null || value is DBNull || type == null)
            {
                vars[name] = value ?? DBNull.Value;
                return;
            }
            String typeName = type.Name.BaseIdentifier.Value.ToLowerInvariant();
            IList<Literal> p = (type as ParameterizedDataTypeReference)?.Parameters;
            try
            {
                switch (typeName)
                {
                    case "int": case "bigint": case "smallint": case "tinyint":
                        // No range check is made, so 300 assigned to a tinyint stays 300 where SQL
                        // Server raises an arithmetic overflow. Convert.ToInt64 also rounds
                        // fractions (2.7 gives 3, 2.5 gives 2), while SQL Server truncates both to
                        // 2.
                        value = value is String s ? Int64.Parse(s.Trim(), Inv) : Convert.ToInt64(value, Inv);
                        break;
                    case "bit":
                        value = value is String b ? (b.Trim() == "1" || b.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L) : (Convert.ToDouble(value, Inv) != 0 ? 1L : 0L);
                        break;
                    case "decimal": case "numeric": case "money": case "float": case "real":
                        // These types are held as Double, ignoring precision and scale. For
                        // example, 1.005 assigned to a decimal(5,2) stays 1.005, while SQL Server
                        // rounds it to 1.01 and keeps decimal values exact.
                        value = Convert.ToDouble(value, Inv);
                        break;
                    case "datetime": case "datetime2": case "smalldatetime": case "date":
                        value = value is DateTime ? value : TsqlFunctions.ParseDate(value).Value;
                        break;
                    case "varchar": case "nvarchar": case "char": case "nchar": case "sysname":
                        String text = value is Double d ? d.ToString("0.############", Inv) : value is DateTime t ? t.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) : Convert.ToString(value, Inv);
                        Int32 length = p == null || p.Count == 0 ? (typeName == "sysname" ? 128 : 1) : p[0] is MaxLiteral ? Int32.MaxValue : Int32.Parse(p[0].Value, Inv);
                        value = text.Length > length ? text.Substring(0, length) : text;
                        break;
                }
            }
            catch (FormatException)
            {
                throw new SqlServerException("Conversion failed when converting the value '" + value + "' to data type " + typeName + ".");
            }
            vars[name] = value;
        }

        public String Global(GlobalVariableExpression global)
        {
            switch (global.Name.ToUpperInvariant())
            {
                case "@@IDENTITY": return LastIdentity();
                case "@@ROWCOUNT": return db.LastRowCount.ToString(Inv);
                case "@@TRANCOUNT": return db.TransactionCount.ToString(Inv);
                // Only @@IDENTITY, @@ROWCOUNT and @@TRANCOUNT are answered. Any other, such as
                // @@ERROR or @@VERSION, throws here, while SQL Server supplies it.
                default: throw SqlTranslator.NotSupported(global, global.Name);
            }
        }

        public String LastIdentity() => db.LastIdentity is DBNull ? "NULL" : Convert.ToString(db.LastIdentity, Inv);

        /// <summary>IDENT_CURRENT('table'): the last identity value handed out for the table (its seed if none yet).</summary>
        public String IdentCurrent(ScalarExpression argument)
        {
            String name = Convert.ToString(Evaluate(argument), Inv);
            name = name.Split('.').Last().Trim('[', ']', '"');
            if (!(db.Scalar("SELECT name FROM sqlite_master WHERE type = 'table' AND name = ?1 COLLATE NOCASE", name) is String table)) return "NULL";
            TableModel model = TableModel.Load(db, table);
            if (model.IdentCol == null) return "NULL";
            Object value = model.IdentityValue(db, table);
            return value is DBNull ? model.Seed.ToString(Inv) : Convert.ToString(value, Inv);
        }

        private void StoreProcedure(ProcedureStatementBody procedure)
        {
            String name = procedure.ProcedureReference.Name.BaseIdentifier.Value;
            if (procedure is CreateProcedureStatement && db.Scalar("SELECT COUNT(*) FROM __tsql_procs WHERE name = ?1", name) is Int64 count && count > 0)
                throw new SqlServerException("There is already an object named '" + name + "' in the database.");
            // INSERT OR REPLACE also lets ALTER PROCEDURE create a procedure that is not stored
            // yet. SQL Server fails ALTER PROCEDURE on a procedure that does not exist.
            db.Execute("INSERT OR REPLACE INTO __tsql_procs (name, body) VALUES (?1, ?2)", name, SqlTranslator.Text(procedure));
        }

        private void Execute(ExecuteStatement execute)
        {
            ExecuteSpecification spec = execute.ExecuteSpecification;
            if (spec.Variable != null || spec.LinkedServer != null || spec.ExecuteContext != null)
                throw SqlTranslator.NotSupported(execute, "this EXEC form");
            if (spec.ExecutableEntity is ExecutableStringList list)
            {
                Dynamic(String.Concat(list.Strings.Select(s => Convert.ToString(Evaluate(s), Inv))), new Dictionary<String, Object>(StringComparer.OrdinalIgnoreCase));
                return;
            }
            ExecutableProcedureReference reference = (ExecutableProcedureReference)spec.ExecutableEntity;
            // OUTPUT arguments and EXEC of a procedure held in a variable throw here. SQL Server
            // supports both.
            if (reference.ProcedureReference.ProcedureVariable != null || reference.Parameters.Any(p => p.IsOutput))
                throw SqlTranslator.NotSupported(execute, "this EXEC form");
            String name = reference.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value;
            List<KeyValuePair<String, Object>> args = reference.Parameters
                .Select(p => new KeyValuePair<String, Object>(p.Variable == null ? null : VariableName(p.Variable.Name), p.ParameterValue is DefaultLiteral ? null : Evaluate(p.ParameterValue)))
                .ToList();
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                List<String> names = args.Count > 1 ? Regex.Matches(Convert.ToString(args[1].Value, Inv), @"@\w+").Select(m => VariableName(m.Value)).ToList() : new List<String>();
                Dictionary<String, Object> values = new Dictionary<String, Object>(StringComparer.OrdinalIgnoreCase);
                for (Int32 i = 2; i < args.Count; i++)
                    values[args[i].Key ?? (i - 2 < names.Count ? names[i - 2] : throw new SqlServerException("sp_executesql: too many arguments."))] = args[i].Value ?? DBNull.Value;
                Dynamic(Convert.ToString(args[0].Value, Inv), values);
                return;
            }
            CallProcedure(name, args);
        }

        private void Dynamic(String sql, Dictionary<String, Object> values)
        {
            TsqlEngine child = new TsqlEngine(this, values);
            child.RunText(sql);
            Merge(child);
        }

        private void Merge(TsqlEngine child)
        {
            if (child.RecordsAffected >= 0) RecordsAffected = Math.Max(RecordsAffected, 0) + child.RecordsAffected;
        }

        /// <summary>CommandType.StoredProcedure: the command's parameters are the named arguments.</summary>
        public void ExecuteProcedure(String name, List<String> argumentNames)
        {
            CallProcedure(name.Split('.').Last().Trim('[', ']'), argumentNames.Select(n => new KeyValuePair<String, Object>(n, vars[n])).ToList());
        }

        private void CallProcedure(String name, List<KeyValuePair<String, Object>> args)
        {
            if (!(db.Scalar("SELECT body FROM __tsql_procs WHERE name = ?1", name) is String body))
                throw new SqlServerException("Could not find stored procedure '" + name + "'.");
            ProcedureStatementBody procedure = Parse(body).OfType<ProcedureStatementBody>().Single();
            TsqlEngine child = new TsqlEngine(this, new Dictionary<String, Object>(StringComparer.OrdinalIgnoreCase));
            // Only the leading unnamed arguments count as positional. An unnamed argument after a
            // named one is dropped without error, where SQL Server rejects the call.
            Int32 positional = args.TakeWhile(a => a.Key == null).Count();
            for (Int32 i = 0; i < procedure.Parameters.Count; i++)
            {
                ProcedureParameter parameter = procedure.Parameters[i];
                String parameterName = VariableName(parameter.VariableName.Value);
                Int32 named = args.FindIndex(a => a.Key == parameterName);
                Object value;
                if (i < positional)
                    value = args[i].Value;
                else if (named >= 0 && args[named].Value != null)
                    value = args[named].Value;
                else if (parameter.Value != null)
                    value = child.Evaluate(parameter.Value);
                else
                    throw new SqlServerException("Procedure or function '" + name + "' expects parameter '" + parameter.VariableName.Value + "', which was not supplied.");
                child.Assign(parameterName, parameter.DataType, value);
            }
            if (positional > procedure.Parameters.Count)
                throw new SqlServerException("Procedure or function " + name + " has too many arguments specified.");
            foreach (KeyValuePair<String, Object> arg in args.Where(a => a.Key != null && !child.vars.ContainsKey(a.Key)))
                throw new SqlServerException(arg.Key + " is not a parameter for procedure " + name + ".");
            try
            {
                foreach (TSqlStatement statement in procedure.StatementList.Statements)
                    child.Run(statement);
            }
            catch (ReturnSignal)
            {
            }
            Merge(child);
        }

        private void Schema(TSqlStatement statement)
        {
            switch (statement)
            {
                case CreateTableStatement create:
                    if (create.SelectStatement != null || create.AsNode || create.AsEdge || create.AsFileTable)
                        throw SqlTranslator.NotSupported(create, "this CREATE TABLE form");
                    TableModel model = new TableModel { Name = create.SchemaObjectName.BaseIdentifier.Value };
                    if (db.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = ?1 COLLATE NOCASE AND type IN ('table', 'view')", model.Name) is Int64 n && n > 0)
                        throw new SqlServerException("There is already an object named '" + model.Name + "' in the database.");
                    List<String> indexes = model.Add(create.Definition, translator);
                    model.Create(db, model.Name, DBNull.Value);
                    if (model.AutoIncrement && model.Seed != 1)
                        db.Execute("INSERT INTO sqlite_sequence (name, seq) VALUES (?1, ?2)", model.Name, model.Seed - 1);
                    indexes.ForEach(sql => db.Execute(sql));
                    break;
                case AlterTableAddTableElementStatement add:
                    Alter(add.SchemaObjectName, table => table.Add(add.Definition, translator));
                    break;
                case AlterTableDropTableElementStatement drop:
                    Alter(drop.SchemaObjectName, table => DropElements(table, drop));
                    break;
                case AlterTableAlterColumnStatement alter:
                    if (alter.DataType == null || (alter.AlterTableAlterColumnOption != AlterTableAlterColumnOption.NoOptionDefined
                        && alter.AlterTableAlterColumnOption != AlterTableAlterColumnOption.Null && alter.AlterTableAlterColumnOption != AlterTableAlterColumnOption.NotNull))
                    {
                        throw SqlTranslator.NotSupported(alter, "this ALTER COLUMN form");
                    }
                    Alter(alter.SchemaObjectName, table =>
                    {
                        TableModel.Column column = table.Find(alter.ColumnIdentifier.Value)
                            ?? throw new SqlServerException("Cannot find the column '" + alter.ColumnIdentifier.Value + "' in table '" + table.Name + "'.");
                        column.Type = TableModel.TypeText(alter.DataType);
                        table.IdentType = String.Equals(table.IdentCol, column.Name, StringComparison.OrdinalIgnoreCase) ? column.Type : table.IdentType;
                        column.NotNull = alter.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull || table.Pk.Contains(column.Name, StringComparer.OrdinalIgnoreCase);
                        return new List<String>();
                    });
                    break;
                case CreateIndexStatement index:
                    if (index.FilterPredicate != null) throw SqlTranslator.NotSupported(index, "filtered indexes");
                    db.Execute(TableModel.IndexSql(index.OnName.BaseIdentifier.Value, index.Name.Value, index.Unique, index.Columns.Select(c =>
                        Q(SqlTranslator.Last(c.Column.MultiPartIdentifier)) + (c.SortOrder == SortOrder.Descending ? " DESC" : c.SortOrder == SortOrder.Ascending ? " ASC" : String.Empty))));
                    break;
                case DropIndexStatement dropIndex:
                    foreach (DropIndexClauseBase clause in dropIndex.DropIndexClauses)
                    {
                        String name = clause is DropIndexClause plain ? TableModel.IndexName(plain.Object.BaseIdentifier.Value, plain.Index.Value)
                            : TableModel.IndexName(((BackwardsCompatibleDropIndexClause)clause).Index.BaseIdentifier.Value, ((BackwardsCompatibleDropIndexClause)clause).Index.ChildIdentifier.Value);
                        db.Execute("DROP INDEX " + (dropIndex.IsIfExists ? "IF EXISTS " : String.Empty) + name);
                    }
                    break;
                case DropTableStatement dropTable:
                    foreach (SchemaObjectName name in dropTable.Objects)
                    {
                        db.Execute("DROP TABLE " + (dropTable.IsIfExists ? "IF EXISTS " : String.Empty) + Q(name.BaseIdentifier.Value));
                        db.Execute("DELETE FROM __tsql_tables WHERE tbl = ?1", name.BaseIdentifier.Value);
                    }
                    break;
                case ViewStatementBody view:
                    String viewName = view.SchemaObjectName.BaseIdentifier.Value;
                    // ALTER VIEW drops any existing view and creates it again, so it also succeeds
                    // on a missing view. SQL Server refuses to alter a view that does not exist.
                    if (!(view is CreateViewStatement)) db.Execute("DROP VIEW IF EXISTS " + Q(viewName));
                    db.Execute("CREATE VIEW " + Q(viewName) + (view.Columns.Count > 0 ? " (" + String.Join(", ", view.Columns.Select(c => Q(c.Value))) + ")" : String.Empty)
                        + " AS " + translator.Select(view.SelectStatement));
                    break;
                case DropViewStatement dropView:
                    foreach (SchemaObjectName name in dropView.Objects)
                        db.Execute("DROP VIEW " + (dropView.IsIfExists ? "IF EXISTS " : String.Empty) + Q(name.BaseIdentifier.Value));
                    break;
                default: throw SqlTranslator.NotSupported(statement, "the statement " + statement.GetType().Name.Replace("Statement", String.Empty));
            }
        }

        /// <summary>Changes a table: the change edits a copy of its definition, the table is rebuilt, then unique indexes follow.</summary>
        private void Alter(SchemaObjectName table, Func<TableModel, List<String>> change)
        {
            TableModel old = TableModel.Load(db, table.BaseIdentifier.Value);
            TableModel model = TableModel.Load(db, old.Name);
            List<String> indexes = change(model);
            model.Rebuild(db, old);
            indexes.ForEach(sql => db.Execute(sql));
        }

        private List<String> DropElements(TableModel model, AlterTableDropTableElementStatement drop)
        {
            foreach (AlterTableDropTableElement element in drop.AlterTableDropTableElements)
            {
                String name = element.Name.Value;
                if (element.TableElementType == TableElementType.Column)
                {
                    TableModel.Column column = model.Find(name);
                    if (column == null)
                    {
                        if (element.IsIfExists) continue;
                        throw new SqlServerException("ALTER TABLE DROP COLUMN failed because column '" + name + "' does not exist in table '" + model.Name + "'.");
                    }
                    if (model.Pk.Contains(column.Name, StringComparer.OrdinalIgnoreCase))
                        throw new SqlServerException("The object '" + model.PkName + "' is dependent on column '" + column.Name + "'. ALTER TABLE DROP COLUMN " + column.Name + " failed because one or more objects access this column.");
                    model.Columns.Remove(column);
                    if (String.Equals(model.IdentCol, column.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        model.IdentCol = null;
                        model.IdentType = null;
                    }
                }
                else if (element.TableElementType == TableElementType.Constraint || element.TableElementType == TableElementType.NotSpecified)
                {
                    if (model.Pk.Count > 0 && String.Equals(model.PkName, name, StringComparison.OrdinalIgnoreCase))
                    {
                        model.Pk.Clear();
                        model.PkName = null;
                    }
                    else if (db.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND name = ?1 COLLATE NOCASE", model.Name + "." + name) is Int64 n && n > 0)
                        db.Execute("DROP INDEX " + TableModel.IndexName(model.Name, name));
                    else if (!element.IsIfExists) throw new SqlServerException("'" + name + "' is not a constraint. Could not drop constraint.");
                }
                else
                    throw SqlTranslator.NotSupported(element, "dropping this table element");
            }
            return new List<String>();
        }

        /// <summary>Runs a query and reads it whole, typing each column by its declared T-SQL type or else by its values.</summary>
        private DataTable Query(String sql)
        {
            using (SqliteCommand command = Command(sql))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                Int32 count = reader.FieldCount;
                List<Object[]> rows = new List<Object[]>();
                Type[] declared = null;
                while (reader.Read())
                {
                    declared = declared ?? Enumerable.Range(0, count).Select(i => DeclaredType(reader, i)).ToArray();
                    Object[] row = new Object[count];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                declared = declared ?? Enumerable.Range(0, count).Select(i => DeclaredType(reader, i) ?? typeof(String)).ToArray();
                DataTable table = new DataTable();
                for (Int32 i = 0; i < count; i++)
                {
                    String name = reader.GetName(i);
                    String unique = name;
                    for (Int32 k = 1; name.Length > 0 && table.Columns.Contains(unique); k++)
                        unique = name + k;
                    Type type = declared[i] ?? Infer(rows, i);
                    try
                    {
                        Object[] values = rows.Select(row => To(type, row[i])).ToArray();
                        for (Int32 r = 0; r < rows.Count; r++)
                            rows[r][i] = values[r];
                    }
                    catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is SqlServerException)
                    {
                        type = typeof(Object);
                    }
                    table.Columns.Add(unique, type);
                }
                table.BeginLoadData();
                foreach (Object[] row in rows)
                    table.LoadDataRow(row, true);
                table.EndLoadData();
                return table;
            }
        }

        private static Type DeclaredType(SqliteDataReader reader, Int32 i)
        {
            String name;
            try
            {
                name = reader.GetDataTypeName(i).ToLowerInvariant();
            }
            catch (Exception)
            {
                return null;
            }
            if (name == "integer" || name == "real" || name == "text" || name == "blob" || name.Length == 0) return null;
            if (name.Contains("char") || name.Contains("text") || name.StartsWith("sysname") || name.StartsWith("uniqueidentifier") || name.StartsWith("xml") || name.StartsWith("time"))
                return typeof(String);
            if (name.StartsWith("bigint")) return typeof(Int64);
            if (name.StartsWith("smallint")) return typeof(Int16);
            if (name.StartsWith("tinyint")) return typeof(Byte);
            if (name.StartsWith("int")) return typeof(Int32);
            if (name.StartsWith("bit")) return typeof(Boolean);
            if (name.StartsWith("decimal") || name.StartsWith("numeric") || name.Contains("money")) return typeof(Decimal);
            if (name.StartsWith("float") || name.StartsWith("real")) return typeof(Double);
            if (name.StartsWith("date") || name.StartsWith("smalldatetime")) return typeof(DateTime);
            if (name.Contains("binary") || name.StartsWith("image")) return typeof(Byte[]);
            return null;
        }

        private static Type Infer(List<Object[]> rows, Int32 i)
        {
            List<Object> values = rows.Select(r => r[i]).Where(v => !(v is DBNull)).ToList();
            if (values.Count == 0 || values.All(v => v is String)) return typeof(String);
            if (values.All(v => v is Int64)) return values.All(v => (Int64)v >= Int32.MinValue && (Int64)v <= Int32.MaxValue) ? typeof(Int32) : typeof(Int64);
            if (values.All(v => v is Int64 || v is Double)) return typeof(Double);
            if (values.All(v => v is Byte[])) return typeof(Byte[]);
            return typeof(Object);
        }

        private static Object To(Type type, Object value)
        {
            if (value is DBNull || type == typeof(Object) || value.GetType() == type) return value;
            if (type == typeof(String)) return value is Double d ? d.ToString("R", Inv) : value is Byte[] ? throw new InvalidCastException() : Convert.ToString(value, Inv);
            if (type == typeof(Boolean)) return value is String s ? s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToDouble(value, Inv) != 0;
            if (type == typeof(DateTime)) return TsqlFunctions.ParseDate(value).Value;
            if (type == typeof(Byte[])) throw new InvalidCastException();
            return Convert.ChangeType(value, type, Inv);
        }
    }
}

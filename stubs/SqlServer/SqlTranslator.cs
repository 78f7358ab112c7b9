// Stand-in for SQL Server (its T-SQL dialect): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>
    /// Writes SQLite SQL from a ScriptDom syntax tree of T-SQL: schema prefixes and table hints drop, TOP/OFFSET-FETCH
    /// become LIMIT, '+' becomes tsql_add, a varchar compared with a number compares as a number, text compares
    /// case-insensitively. Anything else it meets fails with a message naming the construct.
    /// </summary>
    internal sealed class SqlTranslator
    {
        /// <summary>
        /// GETDATE, SYSDATETIME and CURRENT_TIMESTAMP all become this text holding local time to
        /// the millisecond, where SQL Server returns a datetime value, or for SYSDATETIME a
        /// datetime2 with finer precision.
        /// </summary>
        private const String Now = "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";
        private readonly TsqlEngine engine;
        // While a join condition is written: its unqualified columns and the table each belongs to (null: in several).
        private Dictionary<String, String> joinColumns;
        // The columns of this query's derived tables that hold a number (a DATEDIFF or COUNT, say), compared as one.
        private HashSet<String> numberColumns = new HashSet<String>(StringComparer.OrdinalIgnoreCase);

        public SqlTranslator(TsqlEngine engine)
        {
            this.engine = engine;
        }

        public static String Q(String name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        public static String Lit(String text) => "'" + text.Replace("'", "''") + "'";

        public static String Text(TSqlFragment fragment)
        {
            StringBuilder text = new StringBuilder();
            for (Int32 i = fragment.FirstTokenIndex; i <= fragment.LastTokenIndex && i >= 0; i++)
                text.Append(fragment.ScriptTokenStream[i].Text);
            return text.ToString();
        }

        public static SqlServerException NotSupported(TSqlFragment fragment, String what)
        {
            String text = Text(fragment);
            return new SqlServerException("The SQL Server stand-in does not support " + what + " (line " + fragment.StartLine + "): "
                + (text.Length > 200 ? text.Substring(0, 200) + "…" : text));
        }

        private static String Join<T>(IEnumerable<T> items, Func<T, String> write) => String.Join(", ", items.Select(write));

        /// <summary>The last part of a multi-part name (schema and database parts drop).</summary>
        public static String Last(MultiPartIdentifier name) => name.Identifiers[name.Identifiers.Count - 1].Value;

        private static String ColumnName(MultiPartIdentifier name)
        {
            IList<Identifier> parts = name.Identifiers;
            Int32 start = Math.Max(0, parts.Count - 2);
            return String.Join(".", parts.Skip(start).Select(p => Q(p.Value)));
        }

        private static String Alias(Identifier alias) => alias == null ? String.Empty : " AS " + Q(alias.Value);

        public String Select(SelectStatement statement)
        {
            if (statement.Into != null) throw NotSupported(statement, "SELECT … INTO");
            return With(statement.WithCtesAndXmlNamespaces) + Query(statement.QueryExpression);
        }

        public String With(WithCtesAndXmlNamespaces with)
        {
            if (with == null) return String.Empty;
            return "WITH " + Join(with.CommonTableExpressions, c => Q(c.ExpressionName.Value)
                + (c.Columns.Count > 0 ? " (" + Join(c.Columns, i => Q(i.Value)) + ")" : String.Empty)
                + " AS (" + Query(c.QueryExpression) + ")") + " ";
        }

        public String Query(QueryExpression query)
        {
            switch (query)
            {
                case QuerySpecification spec: return Spec(spec);
                case QueryParenthesisExpression parenthesis:
                    if (parenthesis.OrderByClause == null && parenthesis.OffsetClause == null) return Query(parenthesis.QueryExpression);
                    return "SELECT * FROM (" + Query(parenthesis.QueryExpression) + ")" + OrderLimit(parenthesis, null);
                case BinaryQueryExpression binary:
                    String op = binary.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? (binary.All ? " UNION ALL " : " UNION ")
                        : binary.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? " EXCEPT " : " INTERSECT ";
                    return Operand(binary.FirstQueryExpression, true) + op + Operand(binary.SecondQueryExpression, false) + OrderLimit(binary, null);
                default: throw NotSupported(query, "this query form");
            }
        }

        /// <summary>An operand of UNION/EXCEPT/INTERSECT; SQLite wants one with ORDER BY/LIMIT, or nested on the right, as a subquery.</summary>
        private String Operand(QueryExpression query, Boolean left)
        {
            while (query is QueryParenthesisExpression p && p.OrderByClause == null && p.OffsetClause == null)
                query = p.QueryExpression;
            Boolean plain = query.OrderByClause == null && query.OffsetClause == null
                && !(query is QuerySpecification spec && spec.TopRowFilter != null)
                && !(query is QueryParenthesisExpression) && (left || !(query is BinaryQueryExpression));
            return plain ? Query(query) : "SELECT * FROM (" + Query(query) + ")";
        }

        private String Spec(QuerySpecification spec)
        {
            Dictionary<String, String> outer = joinColumns;
            HashSet<String> outerNumbers = numberColumns;
            joinColumns = null;
            numberColumns = new HashSet<String>(StringComparer.OrdinalIgnoreCase);
            try
            {
                return SpecText(spec);
            }
            finally
            {
                joinColumns = outer;
                numberColumns = outerNumbers;
            }
        }

        private String SpecText(QuerySpecification spec)
        {
            StringBuilder sql = new StringBuilder("SELECT ");
            if (spec.UniqueRowFilter == UniqueRowFilter.Distinct) sql.Append("DISTINCT ");
            sql.Append(Join(spec.SelectElements, SelectElement));
            if (spec.FromClause != null) sql.Append(" FROM ").Append(Join(spec.FromClause.TableReferences, Table));
            if (spec.WhereClause != null) sql.Append(" WHERE ").Append(Bool(spec.WhereClause.SearchCondition));
            if (spec.GroupByClause != null)
            {
                sql.Append(" GROUP BY ").Append(Join(spec.GroupByClause.GroupingSpecifications, g => g is ExpressionGroupingSpecification e
                    ? Expr(e.Expression) : throw NotSupported(g, "this GROUP BY form")));
            }
            if (spec.HavingClause != null) sql.Append(" HAVING ").Append(Bool(spec.HavingClause.SearchCondition));
            return sql.Append(OrderLimit(spec, spec.TopRowFilter)).ToString();
        }

        private String OrderLimit(QueryExpression query, TopRowFilter top)
        {
            String sql = String.Empty;
            if (query.OrderByClause != null)
                sql += " ORDER BY " + Join(query.OrderByClause.OrderByElements, o => Expr(o.Expression) + (o.SortOrder == SortOrder.Descending ? " DESC" : String.Empty));
            if (top != null)
            {
                if (top.Percent || top.WithTies) throw NotSupported(top, "TOP … PERCENT / WITH TIES");
                sql += " LIMIT " + Expr(top.Expression);
            }
            if (query.OffsetClause != null)
            {
                sql += " LIMIT " + (query.OffsetClause.FetchExpression == null ? "-1" : Expr(query.OffsetClause.FetchExpression))
                    + " OFFSET " + Expr(query.OffsetClause.OffsetExpression);
            }
            return sql;
        }

        private String SelectElement(SelectElement element)
        {
            switch (element)
            {
                case SelectStarExpression star: return star.Qualifier == null ? "*" : Q(Last(star.Qualifier)) + ".*";
                case SelectScalarExpression scalar:
                    if (scalar.ColumnName != null) return Expr(scalar.Expression) + " AS " + Q(scalar.ColumnName.Value);
                    return Expr(scalar.Expression) + (scalar.Expression is ColumnReferenceExpression ? String.Empty : " AS \"\"");
                case SelectSetVariable set: return Expr(set.Expression) + " AS " + Q(engine.Reference(set.Variable));
                default: throw NotSupported(element, "this select element");
            }
        }

        private String Table(TableReference table)
        {
            switch (table)
            {
                case NamedTableReference named: return Q(named.SchemaObject.BaseIdentifier.Value) + Alias(named.Alias);
                case QueryDerivedTable derived:
                    if (derived.Columns != null && derived.Columns.Count > 0) throw NotSupported(derived, "column names on a derived table");
                    if (derived.QueryExpression is QuerySpecification inner)
                        numberColumns.UnionWith(inner.SelectElements.OfType<SelectScalarExpression>().Where(s => s.ColumnName != null && IsNumeric(s.Expression)).Select(s => s.ColumnName.Value));
                    return "(" + Query(derived.QueryExpression) + ")" + Alias(derived.Alias);
                case QualifiedJoin join:
                    String kind = join.QualifiedJoinType == QualifiedJoinType.Inner ? " INNER JOIN "
                        : join.QualifiedJoinType == QualifiedJoinType.LeftOuter ? " LEFT JOIN "
                        : join.QualifiedJoinType == QualifiedJoinType.RightOuter ? " RIGHT JOIN " : " FULL JOIN ";
                    return Table(join.FirstTableReference) + kind + JoinRight(join.SecondTableReference) + " ON " + On(join);
                case UnqualifiedJoin cross when cross.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    return Table(cross.FirstTableReference) + " CROSS JOIN " + JoinRight(cross.SecondTableReference);
                case JoinParenthesisTableReference parenthesis: return "(" + Table(parenthesis.Join) + ")";
                default: throw NotSupported(table, "this table reference");
            }
        }

        /// <summary>
        /// A join condition bound as SQL Server binds it: an unqualified column is looked up in the tables of this join
        /// only (SQLite looks in the whole FROM clause, where a table joined later can make it ambiguous).
        /// </summary>
        private String On(QualifiedJoin join)
        {
            Dictionary<String, String> outer = joinColumns;
            List<(String Qualifier, String Table)> tables = new List<(String, String)>();
            Dictionary<String, String> columns = JoinTables(join, tables) ? new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) : null;
            foreach (var table in tables)
            {
                List<String> names = columns == null ? null : engine.Columns(table.Table);
                if (names == null || names.Count == 0)
                {
                    columns = null;
                    break;
                }
                foreach (String name in names)
                    columns[name] = columns.ContainsKey(name) ? null : table.Qualifier;
            }
            joinColumns = columns;
            try
            {
                return Bool(join.SearchCondition);
            }
            finally
            {
                joinColumns = outer;
            }
        }

        /// <summary>Collects the named tables of a join; false when it holds another kind of table source.</summary>
        private static Boolean JoinTables(TableReference table, List<(String, String)> tables)
        {
            switch (table)
            {
                case NamedTableReference named:
                    tables.Add((named.Alias?.Value ?? named.SchemaObject.BaseIdentifier.Value, named.SchemaObject.BaseIdentifier.Value));
                    return true;
                case JoinTableReference join: return JoinTables(join.FirstTableReference, tables) & JoinTables(join.SecondTableReference, tables);
                case JoinParenthesisTableReference parenthesis: return JoinTables(parenthesis.Join, tables);
                default: return false;
            }
        }

        private String JoinRight(TableReference table) => table is JoinTableReference ? "(" + Table(table) + ")" : Table(table);

        private static String Target(TableReference target)
        {
            if (target is NamedTableReference named) return Q(named.SchemaObject.BaseIdentifier.Value);
            throw NotSupported(target, "this target table");
        }

        public static String TargetName(TableReference target) => ((NamedTableReference)target).SchemaObject.BaseIdentifier.Value;

        public String Insert(InsertStatement statement)
        {
            InsertSpecification spec = statement.InsertSpecification;
            if (spec.TopRowFilter != null || spec.OutputClause != null || spec.OutputIntoClause != null)
                throw NotSupported(statement, "TOP/OUTPUT in INSERT");
            String sql = With(statement.WithCtesAndXmlNamespaces) + "INSERT INTO " + Target(spec.Target);
            if (spec.Columns.Count > 0) sql += " (" + Join(spec.Columns, c => Q(Last(c.MultiPartIdentifier))) + ")";
            switch (spec.InsertSource)
            {
                case ValuesInsertSource values when values.IsDefaultValues: return sql + " DEFAULT VALUES";
                case ValuesInsertSource values: return sql + " VALUES " + Join(values.RowValues, r => "(" + Join(r.ColumnValues, Expr) + ")");
                case SelectInsertSource select: return sql + " " + Query(select.Select);
                default: throw NotSupported(spec.InsertSource, "this INSERT source");
            }
        }

        public String Update(UpdateStatement statement)
        {
            UpdateSpecification spec = statement.UpdateSpecification;
            if (spec.FromClause != null || spec.TopRowFilter != null || spec.OutputClause != null || spec.OutputIntoClause != null)
                throw NotSupported(statement, "FROM/TOP/OUTPUT in UPDATE");
            return With(statement.WithCtesAndXmlNamespaces) + "UPDATE " + Target(spec.Target) + " SET " + Join(spec.SetClauses, c =>
                c is AssignmentSetClause a && a.Column != null && a.Variable == null && a.AssignmentKind == AssignmentKind.Equals
                    ? Q(Last(a.Column.MultiPartIdentifier)) + " = " + Expr(a.NewValue)
                    : throw NotSupported(c, "this SET clause"))
                + (spec.WhereClause != null ? " WHERE " + Bool(spec.WhereClause.SearchCondition) : String.Empty);
        }

        public String Delete(DeleteStatement statement)
        {
            DeleteSpecification spec = statement.DeleteSpecification;
            if (spec.FromClause != null || spec.TopRowFilter != null || spec.OutputClause != null || spec.OutputIntoClause != null)
                throw NotSupported(statement, "FROM/TOP/OUTPUT in DELETE");
            return With(statement.WithCtesAndXmlNamespaces) + "DELETE FROM " + Target(spec.Target)
                + (spec.WhereClause != null ? " WHERE " + Bool(spec.WhereClause.SearchCondition) : String.Empty);
        }

        public String Expr(ScalarExpression expression)
        {
            switch (expression)
            {
                case null:
                case NullLiteral _: return "NULL";
                case ColumnReferenceExpression column:
                    if (column.ColumnType == ColumnType.Wildcard) return "*";
                    if (joinColumns != null && column.MultiPartIdentifier.Count == 1 && joinColumns.TryGetValue(Last(column.MultiPartIdentifier), out String qualifier) && qualifier != null)
                        return Q(qualifier) + "." + ColumnName(column.MultiPartIdentifier);
                    return ColumnName(column.MultiPartIdentifier);
                case IntegerLiteral integer: return Int64.TryParse(integer.Value, out Int64 number) ? number.ToString() : integer.Value;
                case NumericLiteral _:
                case RealLiteral _: return ((Literal)expression).Value;
                case MoneyLiteral money: return money.Value.TrimStart('$');
                case StringLiteral text: return Lit(text.Value);
                case BinaryLiteral binary: return "X'" + binary.Value.Substring(2) + "'";
                case VariableReference variable: return engine.Reference(variable);
                case GlobalVariableExpression global: return engine.Global(global);
                case ParenthesisExpression parenthesis: return "(" + Expr(parenthesis.Expression) + ")";
                case UnaryExpression unary:
                    return unary.UnaryExpressionType == UnaryExpressionType.Negative ? "-" + Expr(unary.Expression)
                        : unary.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "~" + Expr(unary.Expression) : Expr(unary.Expression);
                case BinaryExpression binary: return Binary(binary);
                case FunctionCall call: return Function(call);
                case LeftFunctionCall left: return "SUBSTR(" + Expr(left.Parameters[0]) + ", 1, " + Expr(left.Parameters[1]) + ")";
                case RightFunctionCall right: return "tsql_right(" + Expr(right.Parameters[0]) + ", " + Expr(right.Parameters[1]) + ")";
                case CastCall cast: return Convert(cast.DataType, cast.Parameter, null);
                case ConvertCall convert: return Convert(convert.DataType, convert.Parameter, convert.Style);
                case SearchedCaseExpression searched:
                    return "CASE" + String.Concat(searched.WhenClauses.Select(w => " WHEN " + Bool(w.WhenExpression) + " THEN " + Expr(w.ThenExpression)))
                        + (searched.ElseExpression != null ? " ELSE " + Expr(searched.ElseExpression) : String.Empty) + " END";
                case SimpleCaseExpression simple:
                    return "CASE" + String.Concat(simple.WhenClauses.Select(w => " WHEN " + Compare(simple.InputExpression, BooleanComparisonType.Equals, w.WhenExpression)
                        + " THEN " + Expr(w.ThenExpression)))
                        + (simple.ElseExpression != null ? " ELSE " + Expr(simple.ElseExpression) : String.Empty) + " END";
                case CoalesceExpression coalesce: return "COALESCE(" + Join(coalesce.Expressions, Expr) + ")";
                case NullIfExpression nullIf: return "NULLIF(" + Expr(nullIf.FirstExpression) + ", " + Expr(nullIf.SecondExpression) + ")";
                case ScalarSubquery subquery: return "(" + Query(subquery.QueryExpression) + ")";
                case ParameterlessCall parameterless:
                    // Every other parameterless call, such as CURRENT_USER, SESSION_USER or
                    // SYSTEM_USER, gives the fixed text 'dbo' here, where SQL Server returns the
                    // name of the current user or login.
                    return parameterless.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? Now : Lit("dbo");
                default: throw NotSupported(expression, "the expression " + expression.GetType().Name);
            }
        }

        private String Binary(BinaryExpression binary)
        {
            String a = Expr(binary.FirstExpression);
            String b = Expr(binary.SecondExpression);
            switch (binary.BinaryExpressionType)
            {
                case BinaryExpressionType.Add: return "tsql_add(" + a + ", " + b + ")";
                case BinaryExpressionType.Subtract: return "(" + a + " - " + b + ")";
                case BinaryExpressionType.Multiply: return "(" + a + " * " + b + ")";
                case BinaryExpressionType.Divide: return "(" + a + " / " + b + ")";
                case BinaryExpressionType.Modulo: return "(" + a + " % " + b + ")";
                case BinaryExpressionType.Concat: return "(" + a + " || " + b + ")";
                default: throw NotSupported(binary, "the operator " + binary.BinaryExpressionType);
            }
        }

        private String Function(FunctionCall call)
        {
            if (call.CallTarget != null || call.WithinGroupClause != null || call.OverClause != null) throw NotSupported(call, "this function call form");
            IList<ScalarExpression> p = call.Parameters;
            String name = call.FunctionName.Value.ToUpperInvariant();
            String sql;
            switch (name)
            {
                case "ISNULL":
                    // IFNULL keeps the replacement whole, where SQL Server's ISNULL takes the type
                    // of its first argument: ISNULL(CAST(NULL AS varchar(2)), 'abc') gives 'ab'
                    // there but 'abc' here.
                    sql = "IFNULL(" + Join(p, Expr) + ")";
                    break;
                case "GETDATE":
                case "SYSDATETIME":
                    sql = Now;
                    break;
                case "LEN":
                    sql = "LENGTH(RTRIM(" + Expr(p[0]) + "))";
                    break;
                case "SUBSTRING":
                    sql = "SUBSTR(" + Join(p, Expr) + ")";
                    break;
                case "CHARINDEX":
                    sql = "tsql_charindex(" + Expr(p[0]) + ", " + Expr(p[1]) + ", " + (p.Count > 2 ? Expr(p[2]) : "NULL") + ")";
                    break;
                case "DATEDIFF":
                    sql = "tsql_datediff(" + Lit(p[0] is Literal part ? part.Value : Text(p[0])) + ", " + Expr(p[1]) + ", " + Expr(p[2]) + ")";
                    break;
                case "CONCAT":
                    sql = "(" + String.Join(" || ", p.Select(x => "IFNULL(tsql_varchar(" + Expr(x) + ", -1, NULL), '')")) + ")";
                    break;
                case "IDENT_CURRENT":
                    sql = engine.IdentCurrent(p[0]);
                    break;
                case "SCOPE_IDENTITY":
                    sql = engine.LastIdentity();
                    break;
                case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "REPLACE": case "ABS": case "ROUND":
                case "COUNT": case "COUNT_BIG": case "MAX": case "MIN": case "SUM": case "AVG": case "COALESCE": case "NULLIF":
                    // AVG goes to SQLite's AVG, which always gives a floating-point result: AVG
                    // over the integers 1 and 2 is 1 in SQL Server but 1.5 here.
                    sql = (name == "COUNT_BIG" ? "COUNT" : name) + "(" + (call.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : String.Empty) + Join(p, Expr) + ")";
                    break;
                default: throw NotSupported(call, "the function " + name);
            }
            return sql;
        }

        private String Convert(DataTypeReference type, ScalarExpression value, ScalarExpression style)
        {
            String name = type.Name.BaseIdentifier.Value.ToLowerInvariant();
            IList<Literal> p = (type as ParameterizedDataTypeReference)?.Parameters ?? new List<Literal>();
            String x = Expr(value);
            switch (name)
            {
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname":
                    String length = p.Count > 0 ? (p[0] is MaxLiteral ? "-1" : p[0].Value) : name.EndsWith("text") ? "-1" : name == "sysname" ? "128" : "30";
                    return "tsql_varchar(" + x + ", " + length + ", " + (style != null ? Expr(style) : "NULL") + ")";
                // SQLite's CAST never fails: 'abc' gives 0 and '12abc' gives 12, where SQL Server
                // raises a conversion error, and no range is checked, so CAST(300 AS tinyint)
                // gives 300 instead of an overflow error.
                case "int": case "bigint": case "smallint": case "tinyint": return "CAST(" + x + " AS INTEGER)";
                // A string such as 'TRUE' casts to 0 in SQLite, so it becomes 0 here, where SQL
                // Server converts 'TRUE' to 1 and 'FALSE' to 0; numbers agree, any non-zero value
                // giving 1.
                case "bit": return "(CAST(" + x + " AS INTEGER) <> 0)";
                // Decimal, numeric and money values are SQLite floating-point numbers rounded to
                // the scale, about 15 significant digits, with the precision never checked, where
                // SQL Server keeps exact digits and fails when the precision overflows.
                case "decimal": case "numeric": return "ROUND(CAST(" + x + " AS REAL), " + (p.Count > 1 ? p[1].Value : "0") + ")";
                case "money": case "smallmoney": return "ROUND(CAST(" + x + " AS REAL), 4)";
                case "float": case "real": return "CAST(" + x + " AS REAL)";
                case "datetime": case "datetime2": case "smalldatetime": return "tsql_datetime(" + x + ", 'datetime')";
                case "date": return "tsql_datetime(" + x + ", 'date')";
                case "varbinary": case "binary": case "image": return "CAST(" + x + " AS BLOB)";
                default: throw NotSupported(type, "conversion to " + name);
            }
        }

        public String Bool(BooleanExpression condition)
        {
            switch (condition)
            {
                case BooleanComparisonExpression comparison:
                    return Compare(comparison.FirstExpression, comparison.ComparisonType, comparison.SecondExpression);
                case BooleanBinaryExpression binary:
                    return "(" + Bool(binary.FirstExpression) + (binary.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(binary.SecondExpression) + ")";
                case BooleanNotExpression not: return "NOT (" + Bool(not.Expression) + ")";
                case BooleanParenthesisExpression parenthesis: return "(" + Bool(parenthesis.Expression) + ")";
                case BooleanIsNullExpression isNull: return Expr(isNull.Expression) + (isNull.IsNot ? " IS NOT NULL" : " IS NULL");
                case LikePredicate like:
                    // SQLite's LIKE reads '[' as a plain character, so a pattern with a SQL Server
                    // set such as [a-c] or [^0-9] matches those brackets literally here; it also
                    // folds case for ASCII letters only, whatever the column's collation.
                    return Expr(like.FirstExpression) + (like.NotDefined ? " NOT LIKE " : " LIKE ") + Expr(like.SecondExpression)
                        + (like.EscapeExpression != null ? " ESCAPE " + Expr(like.EscapeExpression) : String.Empty);
                case InPredicate inList:
                    String left = Side(inList.Expression, inList.Subquery == null && inList.Values.Any(IsNumeric));
                    return left + (inList.NotDefined ? " NOT IN (" : " IN (")
                        + (inList.Subquery != null ? Query(inList.Subquery.QueryExpression) : Join(inList.Values, Expr)) + ")";
                case ExistsPredicate exists: return "EXISTS (" + Query(exists.Subquery.QueryExpression) + ")";
                case BooleanTernaryExpression between:
                    return Side(between.FirstExpression, IsNumeric(between.SecondExpression) || IsNumeric(between.ThirdExpression))
                        + (between.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                        + Expr(between.SecondExpression) + " AND " + Expr(between.ThirdExpression);
                default: throw NotSupported(condition, "the condition " + condition.GetType().Name);
            }
        }

        /// <summary>A comparison as SQL Server makes it: varchar against a number converts to the number; text compares case-insensitively.</summary>
        private String Compare(ScalarExpression first, BooleanComparisonType type, ScalarExpression second)
        {
            String op;
            switch (type)
            {
                case BooleanComparisonType.Equals: op = " = "; break;
                case BooleanComparisonType.GreaterThan: op = " > "; break;
                case BooleanComparisonType.LessThan: op = " < "; break;
                case BooleanComparisonType.GreaterThanOrEqualTo: case BooleanComparisonType.NotLessThan: op = " >= "; break;
                case BooleanComparisonType.LessThanOrEqualTo: case BooleanComparisonType.NotGreaterThan: op = " <= "; break;
                case BooleanComparisonType.NotEqualToBrackets: case BooleanComparisonType.NotEqualToExclamation: op = " <> "; break;
                case BooleanComparisonType.IsDistinctFrom: op = " IS NOT "; break;
                case BooleanComparisonType.IsNotDistinctFrom: op = " IS "; break;
                default: throw new SqlServerException("The SQL Server stand-in does not support the comparison " + type + ".");
            }
            Boolean a = IsNumeric(first);
            Boolean b = IsNumeric(second);
            if (a != b)
                return (a ? Expr(first) : "CAST(" + Expr(first) + " AS NUMERIC)") + op + (b ? Expr(second) : "CAST(" + Expr(second) + " AS NUMERIC)");
            return Side(first, a) + op + Expr(second);
        }

        /// <summary>The left side of a comparison: cast to a number when the other side is a number, else compared without case.</summary>
        private String Side(ScalarExpression expression, Boolean otherIsNumeric)
        {
            if (IsNumeric(expression)) return Expr(expression);
            // NOCASE folds ASCII letters only and counts trailing spaces, whereas SQL Server's
            // usual case-insensitive collations fold all letters and pad the shorter string with
            // spaces, so 'a' = 'a ' holds there but not here.
            return otherIsNumeric ? "CAST(" + Expr(expression) + " AS NUMERIC)" : "(" + Expr(expression) + ") COLLATE NOCASE";
        }

        /// <summary>A number literal, a variable/parameter whose value is a number, a DATEDIFF or COUNT, or a derived table's column holding one.</summary>
        private Boolean IsNumeric(ScalarExpression expression)
        {
            switch (expression)
            {
                case IntegerLiteral _: case NumericLiteral _: case RealLiteral _: case MoneyLiteral _: return true;
                case UnaryExpression unary: return IsNumeric(unary.Expression);
                case ParenthesisExpression parenthesis: return IsNumeric(parenthesis.Expression);
                case FunctionCall call: return call.FunctionName.Value.ToUpperInvariant() is "DATEDIFF" or "COUNT" or "COUNT_BIG";
                case ColumnReferenceExpression column: return column.ColumnType == ColumnType.Regular && numberColumns.Contains(Last(column.MultiPartIdentifier));
                case VariableReference variable:
                    Object value = engine.Value(variable.Name);
                    return value is Int16 || value is Int32 || value is Int64 || value is Byte || value is Decimal || value is Double || value is Single;
                default: return false;
            }
        }
    }
}

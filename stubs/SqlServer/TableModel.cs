// Stand-in for SQL Server (table definitions and their changes): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>
    /// A table as SQL Server defines it: columns with their T-SQL types, primary key and identity. Kept in SQLite's own
    /// schema (declared types are the T-SQL types) plus the row of __tsql_tables (key name, identity). SQLite cannot
    /// change a column or a key in place, so such a change rebuilds the table (new, copy, drop, rename, indexes back)
    /// inside the current transaction.
    /// </summary>
    internal sealed class TableModel
    {
        internal sealed class Column
        {
            public String Name;
            public String Type;
            public Boolean NotNull;
            public String Default;
        }

        public String Name;
        public List<Column> Columns = new List<Column>();
        public String PkName;
        public List<String> Pk = new List<String>();
        public String IdentCol;
        public String IdentType;
        public Int64 Seed = 1;
        public Int64 Incr = 1;

        private static String Q(String name) => SqlTranslator.Q(name);

        private static Boolean Same(String a, String b) => String.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public Column Find(String name) => Columns.Find(c => Same(c.Name, name));

        /// <summary>Identity that is the only key column stays SQLite's INTEGER PRIMARY KEY AUTOINCREMENT; any other identity is kept by a trigger.</summary>
        public Boolean AutoIncrement => IdentCol != null && Incr == 1 && Pk.Count == 1 && Same(Pk[0], IdentCol)
            && new[] { "int", "bigint", "smallint", "tinyint" }.Contains(IdentType.ToLowerInvariant());

        public static Boolean IsText(String type)
        {
            String t = type.ToLowerInvariant();
            return t.Contains("char") || t.Contains("text") || t.StartsWith("sysname") || t.StartsWith("uniqueidentifier") || t.StartsWith("xml");
        }

        /// <summary>The T-SQL type as SQLite keeps it as declared type; (max) is kept as (-1), as SQL Server's catalog shows it.</summary>
        public static String TypeText(DataTypeReference type)
        {
            String name = type.Name.BaseIdentifier.Value.ToLowerInvariant();
            IList<Literal> p = (type as ParameterizedDataTypeReference)?.Parameters;
            return p != null && p.Count > 0 ? name + "(" + String.Join(",", p.Select(l => l is MaxLiteral ? "-1" : l.Value)) + ")" : name;
        }

        public String CreateSql(String table)
        {
            List<String> parts = new List<String>();
            foreach (Column c in Columns)
            {
                if (AutoIncrement && Same(c.Name, IdentCol))
                {
                    parts.Add(Q(c.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
                    continue;
                }
                parts.Add(Q(c.Name) + " " + c.Type + (IsText(c.Type) ? " COLLATE NOCASE" : String.Empty)
                    + (c.NotNull && !Same(c.Name, IdentCol) ? " NOT NULL" : String.Empty)
                    + (c.Default != null ? " DEFAULT (" + c.Default + ")" : String.Empty));
            }
            if (Pk.Count > 0 && !AutoIncrement)
                parts.Add((PkName != null ? "CONSTRAINT " + Q(PkName) + " " : String.Empty) + "PRIMARY KEY (" + String.Join(", ", Pk.Select(Q)) + ")");
            return "CREATE TABLE " + Q(table) + " (" + String.Join(", ", parts) + ")";
        }

        /// <summary>The trigger that gives a row inserted without its identity column the next value (null where none is needed).</summary>
        public String TriggerSql(String table)
        {
            if (IdentCol == null || AutoIncrement) return null;
            String key = SqlTranslator.Lit(table);
            return "CREATE TRIGGER " + Q("__ident_" + table) + " AFTER INSERT ON " + Q(table) + " FOR EACH ROW WHEN NEW." + Q(IdentCol) + " IS NULL BEGIN "
                + "UPDATE __tsql_tables SET last = COALESCE(last, seed - incr) + incr WHERE tbl = " + key + "; "
                + "UPDATE " + Q(table) + " SET " + Q(IdentCol) + " = (SELECT last FROM __tsql_tables WHERE tbl = " + key + ") WHERE rowid = NEW.rowid; END";
        }

        /// <summary>Creates the table, its identity trigger and its metadata row; last is the identity value reached so far.</summary>
        public void Create(PhysicalDatabase db, String table, Object last)
        {
            db.Execute("INSERT OR REPLACE INTO __tsql_tables (tbl, pkname, identcol, identtype, seed, incr, last) VALUES (?1, ?2, ?3, ?4, ?5, ?6, ?7)",
                table, PkName, IdentCol, IdentType, Seed, Incr, IdentCol != null && !AutoIncrement ? last : DBNull.Value);
            db.Execute(CreateSql(table));
            String trigger = TriggerSql(table);
            if (trigger != null) db.Execute(trigger);
            if (AutoIncrement && !(last is DBNull)) db.Execute("INSERT INTO sqlite_sequence (name, seq) VALUES (?1, ?2)", table, last);
        }

        /// <summary>The last identity value handed out (DBNull if none yet).</summary>
        public Object IdentityValue(PhysicalDatabase db, String table)
        {
            if (IdentCol == null) return DBNull.Value;
            return AutoIncrement ? db.Scalar("SELECT seq FROM sqlite_sequence WHERE name = ?1", table)
                : db.Scalar("SELECT last FROM __tsql_tables WHERE tbl = ?1", table);
        }

        public static TableModel Load(PhysicalDatabase db, String name)
        {
            TableModel model = new TableModel();
            model.Name = db.Scalar("SELECT name FROM sqlite_master WHERE type = 'table' AND name = ?1 COLLATE NOCASE", name) as String;
            if (model.Name == null)
                throw new SqlServerException("Cannot find the object \"" + name + "\" because it does not exist or you do not have permissions.");
            SortedList<Int64, String> pk = new SortedList<Int64, String>();
            using (var command = db.Command("SELECT name, type, \"notnull\", dflt_value, pk FROM pragma_table_info(?1)", model.Name))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    model.Columns.Add(new Column { Name = reader.GetString(0), Type = reader.GetString(1), NotNull = reader.GetInt64(2) != 0, Default = reader.IsDBNull(3) ? null : reader.GetString(3) });
                    if (reader.GetInt64(4) > 0) pk.Add(reader.GetInt64(4), reader.GetString(0));
                }
            }
            model.Pk = pk.Values.ToList();
            using (var command = db.Command("SELECT pkname, identcol, identtype, seed, incr FROM __tsql_tables WHERE tbl = ?1", model.Name))
            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    model.PkName = reader.IsDBNull(0) ? null : reader.GetString(0);
                    model.IdentCol = reader.IsDBNull(1) ? null : reader.GetString(1);
                    model.IdentType = reader.IsDBNull(2) ? null : reader.GetString(2);
                    model.Seed = reader.IsDBNull(3) ? 1 : reader.GetInt64(3);
                    model.Incr = reader.IsDBNull(4) ? 1 : reader.GetInt64(4);
                }
            }
            if (model.IdentCol != null && model.Find(model.IdentCol) is Column identity)
            {
                identity.Type = model.IdentType;
                identity.NotNull = true;
            }
            return model;
        }

        /// <summary>Replaces the table old by this definition, keeping rows (columns of the same name), indexes and the identity value.</summary>
        public void Rebuild(PhysicalDatabase db, TableModel old)
        {
            String name = old.Name;
            String tmp = "__tsql_rebuild_" + name;
            db.Execute("SAVEPOINT __tsql_rebuild");
            try
            {
                List<String> indexes = new List<String>();
                using (var command = db.Command("SELECT sql FROM sqlite_master WHERE type = 'index' AND tbl_name = ?1 AND sql IS NOT NULL", name))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        indexes.Add(reader.GetString(0));
                }
                Create(db, tmp, old.IdentityValue(db, name));
                String columns = String.Join(", ", Columns.Where(c => old.Find(c.Name) != null).Select(c => Q(c.Name)));
                if (columns.Length > 0) db.Execute("INSERT INTO " + Q(tmp) + " (" + columns + ") SELECT " + columns + " FROM " + Q(name));
                Object last = IdentityValue(db, tmp);
                db.Execute("DROP TRIGGER IF EXISTS " + Q("__ident_" + tmp));
                db.Execute("DROP TABLE " + Q(name));
                db.Execute("DELETE FROM __tsql_tables WHERE tbl IN (?1, ?2)", name, tmp);
                db.Execute("PRAGMA legacy_alter_table = ON");
                try
                {
                    db.Execute("ALTER TABLE " + Q(tmp) + " RENAME TO " + Q(name));
                }
                finally
                {
                    db.Execute("PRAGMA legacy_alter_table = OFF");
                }
                if (AutoIncrement) db.Execute("DELETE FROM sqlite_sequence WHERE name IN (?1, ?2)", name, tmp);
                db.Execute("INSERT OR REPLACE INTO __tsql_tables (tbl, pkname, identcol, identtype, seed, incr, last) VALUES (?1, ?2, ?3, ?4, ?5, ?6, ?7)",
                    name, PkName, IdentCol, IdentType, Seed, Incr, IdentCol != null && !AutoIncrement ? last : DBNull.Value);
                if (AutoIncrement && !(last is DBNull)) db.Execute("INSERT INTO sqlite_sequence (name, seq) VALUES (?1, ?2)", name, last);
                if (TriggerSql(name) is String trigger) db.Execute(trigger);
                foreach (String index in indexes)
                    db.Execute(index);
                db.Execute("RELEASE __tsql_rebuild");
            }
            catch
            {
                db.Execute("ROLLBACK TO __tsql_rebuild; RELEASE __tsql_rebuild");
                throw;
            }
        }

        /// <summary>Adds the columns and constraints of a CREATE TABLE or ALTER TABLE … ADD; unique constraints come back as index statements.</summary>
        public List<String> Add(TableDefinition definition, SqlTranslator translator)
        {
            List<String> indexes = new List<String>();
            foreach (ColumnDefinition definitionColumn in definition.ColumnDefinitions)
            {
                // Computed columns throw here, while SQL Server accepts them in CREATE TABLE and
                // in ALTER TABLE … ADD.
                if (definitionColumn.ComputedColumnExpression != null) throw SqlTranslator.NotSupported(definitionColumn, "computed columns");
                if (Find(definitionColumn.ColumnIdentifier.Value) != null)
                    throw new SqlServerException("Column names in each table must be unique. Column name '" + definitionColumn.ColumnIdentifier.Value + "' in table '" + Name + "' is specified more than once.");
                Column column = new Column { Name = definitionColumn.ColumnIdentifier.Value, Type = TypeText(definitionColumn.DataType) };
                Columns.Add(column);
                if (definitionColumn.IdentityOptions != null)
                {
                    IdentCol = column.Name;
                    IdentType = column.Type;
                    Seed = definitionColumn.IdentityOptions.IdentitySeed is ScalarExpression seed ? Int64.Parse(translator.Expr(seed)) : 1;
                    Incr = definitionColumn.IdentityOptions.IdentityIncrement is ScalarExpression incr ? Int64.Parse(translator.Expr(incr)) : 1;
                    column.NotNull = true;
                }
                if (definitionColumn.DefaultConstraint != null) column.Default = translator.Expr(definitionColumn.DefaultConstraint.Expression);
                foreach (ConstraintDefinition constraint in definitionColumn.Constraints)
                {
                    switch (constraint)
                    {
                        case NullableConstraintDefinition nullable:
                            // An identity column declared NULL is quietly kept NOT NULL here,
                            // whereas SQL Server refuses to create an identity on a nullable
                            // column.
                            column.NotNull = !nullable.Nullable || IdentCol == column.Name;
                            break;
                        case UniqueConstraintDefinition unique when unique.IsPrimaryKey:
                            SetKey(unique.ConstraintIdentifier?.Value, new List<String> { column.Name });
                            break;
                        case UniqueConstraintDefinition unique:
                            // An unnamed unique constraint gets the fixed name UQ_table_column
                            // here, whereas SQL Server generates a name with a system-made suffix.
                            indexes.Add(IndexSql(Name, unique.ConstraintIdentifier?.Value ?? "UQ_" + Name + "_" + column.Name, true, new[] { Q(column.Name) }));
                            break;
                        // Only NULL/NOT NULL, PRIMARY KEY and UNIQUE column constraints are taken
                        // here; CHECK and FOREIGN KEY column constraints, which SQL Server
                        // accepts, throw.
                        default: throw SqlTranslator.NotSupported(constraint, "this column constraint");
                    }
                }
            }
            foreach (ConstraintDefinition constraint in definition.TableConstraints)
            {
                // Table-level CHECK and FOREIGN KEY constraints throw here, though SQL Server
                // accepts them.
                if (!(constraint is UniqueConstraintDefinition unique)) throw SqlTranslator.NotSupported(constraint, "this table constraint");
                List<String> columns = unique.Columns.Select(c => SqlTranslator.Last(c.Column.MultiPartIdentifier)).ToList();
                if (unique.IsPrimaryKey)
                    SetKey(unique.ConstraintIdentifier?.Value, columns);
                else
                    indexes.Add(IndexSql(Name, unique.ConstraintIdentifier?.Value ?? "UQ_" + Name + "_" + String.Join("_", columns), true, columns.Select(Q)));
            }
            // Inline INDEX clauses, which SQL Server accepts inside CREATE TABLE, throw here.
            if (definition.Indexes.Count > 0) throw SqlTranslator.NotSupported(definition.Indexes[0], "inline index definitions");
            return indexes;
        }

        private void SetKey(String name, List<String> columns)
        {
            if (Pk.Count > 0) throw new SqlServerException("Table '" + Name + "' already has a primary key defined on it.");
            foreach (String key in columns)
            {
                Column column = Find(key) ?? throw new SqlServerException("Column name '" + key + "' does not exist in the target table or view.");
                column.NotNull = true;
                Pk.Add(column.Name);
            }
            // An unnamed primary key is called PK__table here, whereas SQL Server appends a
            // generated suffix to such names.
            PkName = name ?? "PK__" + Name;
        }

        /// <summary>SQLite index names are per database, SQL Server's per table: the stand-in names an index "table.index".</summary>
        public static String IndexSql(String table, String index, Boolean unique, IEnumerable<String> columns)
        {
            return "CREATE " + (unique ? "UNIQUE " : String.Empty) + "INDEX " + Q(table + "." + index) + " ON " + Q(table) + " (" + String.Join(", ", columns) + ")";
        }

        public static String IndexName(String table, String index) => Q(table + "." + index);
    }
}

/*
 * Integration tests that run InsertData against a live database shared through DatabaseFixture,
 * covering table creation and alteration, row saves with stamps and document numbers,
 * header/detail saves, time-dependent master data under the rule codes N1, N2, N3 and A0, and
 * plug-in hooks. The static helpers build the string-valued dictionaries that the catalog and save
 * calls take, and read results back through DatabaseFactory with simple equality filters. A test
 * first creates its table, then inserts its setup rows (PCMEPMDCON, PCMBSENTERPRISENUMBERDOC,
 * SDATATABLERELATION, SDATAACTIONMETHOD) through the fixture, and only then saves.
 * MasterDataPlugIn is loaded from its SDATAACTIONMETHOD registration and writes its calls to a
 * static list that the plug-in test reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SoldeVex.PriveBex.Business.Core;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    /// <summary>
    /// xUnit builds one DatabaseFixture for the whole class but a new instance for every test, so
    /// every test logs in afresh and gets its own token. Each test uses its own table names, so the
    /// tests do not depend on one another's rows.
    /// </summary>
    public class InsertDataTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Guid format "N" gives 32 hex digits and the first 8 are kept, so each instance logs in
        /// under a different name such as "admin" followed by 8 hex digits.
        /// </summary>
        private readonly String token = DatabaseFixture.Login("admin" + Guid.NewGuid().ToString("N").Substring(0, 8));

        #region helper

        /// <summary>
        /// Every value is a string, as the field catalog takes it: the DataType enum is cast to its
        /// integer and then formatted. A key field is made non-nullable. For example, Field("T",
        /// "Id", NumberInt, 0, true, true) yields IsPrimaryKey "1", AllowNull "0" and IsIdentity
        /// "1".
        /// </summary>
        private static Dictionary<String, Object> Field(String table, String name, DataType type, Int32 length, Boolean key = false, Boolean identity = false, Boolean index = false)
        {
            return new Dictionary<String, Object>
            {
                { "TableName", table }, { "FieldName", name }, { "DataType", ((Int32)type).ToString() }, { "Length", length.ToString() },
                { "Prec", "0" }, { "Scale", "0" }, { "AllowNull", key ? "0" : "1" }, { "IsPrimaryKey", key ? "1" : "0" },
                { "IsIdentity", identity ? "1" : "0" }, { "IsIndexKey", index ? "1" : "0" }, { "IsDescIndexKey", "0" },
                { "CreateBy", "" }, { "CreateDate", "" }, { "ChangeBy", "" }, { "ChangeDate", "" }
            };
        }

        /// <summary>
        /// Returns a one-element array because the create and alter calls take the table header as
        /// a set of rows. TableType is fixed at "01", and a blank timeConstraint marks an ordinary
        /// table, while the master-data tables pass "Y".
        /// </summary>
        private static Dictionary<String, Object>[] Form(String table, String description, String timeConstraint = "")
        {
            return new[] { new Dictionary<String, Object> { { "TableName", table }, { "TableDescription", description }, { "TableType", "01" },
                { "TimeConstraint", timeConstraint }, { "CreateBy", "" }, { "CreateDate", "" }, { "ChangeBy", "" }, { "ChangeDate", "" } } };
        }

        /// <summary>
        /// The four stamp columns are nullable 50-character strings. The save tests expect
        /// SaveTableData to fill them with the user name and a 14-character date.
        /// </summary>
        private static Dictionary<String, Object>[] Stamps(String table)
        {
            return new[] { "CreateBy", "CreateDate", "ChangeBy", "ChangeDate" }.Select(x => Field(table, x, DataType.String, 50)).ToArray();
        }

        /// <summary>
        /// The message goes in by ref and comes back with null text on success, which is what the
        /// callers assert.
        /// </summary>
        private SolreraMessage CreateTable(String table, String timeConstraint, params Dictionary<String, Object>[] fields)
        {
            SolreraMessage message = new SolreraMessage();
            // The table name doubles as its description. AlterTableRefusesToRemoveKeyField relies
            // on this when it checks that the description has not changed.
            InsertData.Instance.CreateNewTable(table, Form(table, table, timeConstraint), fields, token, ref message);
            return message;
        }

        /// <summary>A time-dependent table EmployeeID, StartDate, EndDate (+ Sequence), Value with stamps, kept by the rule.</summary>
        private void CreateMasterDataTable(String table, String rule, Boolean sequence = false)
        {
            // The three leading keys are the employee and an 8-character date pair written as
            // yyyyMMdd strings, for example "20240301", so string order is also date order.
            var fields = new List<Dictionary<String, Object>> { Field(table, "EmployeeID", DataType.String, 10, true),
                Field(table, "StartDate", DataType.String, 8, true), Field(table, "EndDate", DataType.String, 8, true) };
            // Only N3 tables get the Sequence key, which separates rows that share an employee and
            // both dates.
            if (sequence)
                fields.Add(Field(table, "Sequence", DataType.NumberInt, 0, true));
            fields.Add(Field(table, "Value", DataType.String, 20));
            fields.AddRange(Stamps(table));
            // The table has to exist before its rule row goes into PCMEPMDCON, so creation is
            // asserted first.
            Assert.Null(CreateTable(table, "Y", fields.ToArray()).text);
            DatabaseFixture.Insert("PCMEPMDCON", new Dictionary<String, Object> { { "TableName", table }, { "TimeConstraint", rule } });
        }

        /// <summary>
        /// The stamps are sent empty, and Sequence is added only when given, so a row never carries
        /// a column that its table lacks.
        /// </summary>
        private static Dictionary<String, Object> Period(String employee, String start, String end, String value, Object sequence = null)
        {
            var row = new Dictionary<String, Object> { { "EmployeeID", employee }, { "StartDate", start }, { "EndDate", end }, { "Value", value },
                { "CreateBy", "" }, { "CreateDate", "" }, { "ChangeBy", "" }, { "ChangeDate", "" } };
            if (sequence != null)
                row.Add("Sequence", sequence);
            return row;
        }

        /// <summary>
        /// The keys that SaveTableData returns are dropped here. The numbering test calls
        /// SaveTableData directly to read them.
        /// </summary>
        private SolreraMessage Save(String table, ActionSave action, params Dictionary<String, Object>[] rows)
        {
            SolreraMessage message = new SolreraMessage();
            InsertData.Instance.SaveTableData(table, rows, action, token, ref message);
            return message;
        }

        /// <summary>
        /// With no field the where list stays empty and every row of the table comes back.
        /// Otherwise a single equality clause filters on that field.
        /// </summary>
        private static List<Dictionary<String, Object>> Rows(String table, String field = null, Object value = null)
        {
            var where = new List<WhereClause>();
            if (field != null)
                where.Add(new WhereClause { FieldName = field, Operator = WhereClauseOperator.Equal, TargetValue = value });
            return DatabaseFactory.Create().GetData(table, where).ToList();
        }

        /// <summary>The periods of an employee as "Start-End:Value", in start order.</summary>
        private static String[] Periods(String table, String employee)
        {
            // Start dates sort correctly as strings because they are yyyyMMdd. The Sequence
            // tiebreak keeps N3 rows with the same start in order. A row reads like
            // "20200101-20240229:A".
            return Rows(table, "EmployeeID", employee).OrderBy(x => x["StartDate"].ToString()).ThenBy(x => x.ContainsKey("Sequence") ? Convert.ToInt32(x["Sequence"]) : 0)
                .Select(x => x["StartDate"] + "-" + x["EndDate"] + ":" + x["Value"]).ToArray();
        }

        private static Boolean TableExists(String table)
        {
            String error = "";
            // Any error from the query, not only a missing table, makes this return false.
            DatabaseFactory.Create().GetDataDictionaryByQuery("SELECT * FROM " + table, ref error);
            return String.IsNullOrEmpty(error);
        }

        /// <summary>Drops the index that AddIndexOnTable made on the field; true when it was there.</summary>
        private static Boolean DropIndex(String table, String field)
        {
            String error = "";
            // The index name is built as IX_ + table + _ + field, for example IX_TESTCREATE_Code.
            // The result is true only if the statement ran without error, so asserting it also
            // shows that setting the index flag created the index.
            DatabaseFactory.Create().GetDataDictionaryByQuery("DROP INDEX IX_" + table + "_" + field + " ON " + table, ref error);
            return String.IsNullOrEmpty(error);
        }

        #endregion

        #region create table

        /// <summary>
        /// Checks both the catalog (one SDATATABLE row and three SDATATABLEFIELD rows) and the real
        /// table: its key, its identity column and its index on Code.
        /// </summary>
        [Fact]
        public void CreateNewTableMakesTableAndDictionary()
        {
            SolreraMessage message = CreateTable("TESTCREATE", "", Field("TESTCREATE", "Id", DataType.NumberInt, 0, true, true),
                Field("TESTCREATE", "Code", DataType.String, 10, index: true), Field("TESTCREATE", "Name", DataType.String, 40));

            IDatabase db = DatabaseFactory.Create();
            Assert.Null(message.text);
            Assert.Single(Rows("SDATATABLE", "TableName", "TESTCREATE"));
            // Both sides are sorted by name, so the comparison does not depend on the order in
            // which the catalog returns fields.
            Assert.Equal(new[] { "Code", "Id", "Name" }, Rows("SDATATABLEFIELD", "TableName", "TESTCREATE").Select(x => x["FieldName"].ToString()).OrderBy(x => x));
            Assert.Equal("Id", db.GetTableKey("TESTCREATE").Single().Field);
            Assert.Equal("Id", db.GetTableIndentity("TESTCREATE").Single().Field);
            db.InsertData("TESTCREATE", new List<SolreraDataField> { new SolreraDataField { FieldName = "Code", DataValue = "A" } });
            db.InsertData("TESTCREATE", new List<SolreraDataField> { new SolreraDataField { FieldName = "Code", DataValue = "B" } });
            // Only Code is supplied, so Id comes from the identity column: on the empty table, A
            // gets 1 and B gets 2.
            Assert.Equal(2L, Convert.ToInt64(Rows("TESTCREATE", "Code", "B").Single()["Id"]));
            Assert.True(DropIndex("TESTCREATE", "Code"));
        }

        /// <summary>
        /// The SDATATABLE row is planted beforehand so that creation fails partway through.
        /// </summary>
        [Fact]
        public void CreateNewTableFailureRollsBackTableAndDictionary()
        {
            // The catalog row exists already, so the dictionary insert fails after the table was made.
            DatabaseFixture.Insert("SDATATABLE", new Dictionary<String, Object> { { "TableName", "TESTORPHAN" } });

            // The test expects an Error, no TESTORPHAN table and no field rows, so the physical
            // table must be undone along with the catalog.
            SolreraMessage message = CreateTable("TESTORPHAN", "", Field("TESTORPHAN", "Id", DataType.String, 10, true));

            Assert.Equal(MessageType.Error, message.type);
            Assert.False(TableExists("TESTORPHAN"));
            Assert.Empty(Rows("SDATATABLEFIELD", "TableName", "TESTORPHAN"));
        }

        #endregion

        #region alter table

        /// <summary>
        /// The alteration drops Note, adds Line as a second key, widens Name from 20 to 50 with an
        /// index, keeps Extra, and changes the description to "Altered".
        /// </summary>
        [Fact]
        public void AlterTableChangesColumnsKeyAndDictionary()
        {
            CreateTable("TESTALTER", "", Field("TESTALTER", "Code", DataType.String, 10, true), Field("TESTALTER", "Name", DataType.String, 20),
                Field("TESTALTER", "Note", DataType.String, 10), Field("TESTALTER", "Extra", DataType.String, 10));
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.AlterTable("TESTALTER", Form("TESTALTER", "Altered"), new[] { Field("TESTALTER", "Code", DataType.String, 10, true),
                Field("TESTALTER", "Line", DataType.NumberInt, 0, true), Field("TESTALTER", "Name", DataType.String, 50, index: true), Field("TESTALTER", "Extra", DataType.String, 10) }, token, ref message);

            IDatabase db = DatabaseFactory.Create();
            Assert.Null(message.text);
            Assert.Equal("Altered", Rows("SDATATABLE", "TableName", "TESTALTER").Single()["TableDescription"]);
            Assert.Equal(new[] { "Code", "Line" }, db.GetTableKey("TESTALTER").Select(x => x.Field).OrderBy(x => x));
            Assert.Equal(new[] { "Code", "Extra", "Line", "Name" }, db.GetTableStructure("TESTALTER").Select(x => x.FieldName).OrderBy(x => x));
            Assert.Equal(50, db.GetTableStructure("TESTALTER").Single(x => x.FieldName == "Name").Length);
            // Two rows share Code "A" and differ only in Line, so both inserts succeed only if the
            // key is now (Code, Line). The second row leaves out Name, which is nullable.
            db.InsertData("TESTALTER", new List<SolreraDataField> { new SolreraDataField { FieldName = "Code", DataValue = "A" },
                new SolreraDataField { FieldName = "Line", DataValue = 1 }, new SolreraDataField { FieldName = "Name", DataValue = "x" } });
            db.InsertData("TESTALTER", new List<SolreraDataField> { new SolreraDataField { FieldName = "Code", DataValue = "A" },
                new SolreraDataField { FieldName = "Line", DataValue = 2 } });
            Assert.Equal(2, Rows("TESTALTER", "Code", "A").Count);
            // Checks the physical table, not just the catalog: the Note column must be gone.
            Assert.DoesNotContain("Note", Rows("TESTALTER").First().Keys);
            Assert.True(DropIndex("TESTALTER", "Name"));
        }

        /// <summary>
        /// The new field list leaves out the key field Code. The expected result is DB0002 with
        /// nothing changed: still two field rows and the original description.
        /// </summary>
        [Fact]
        public void AlterTableRefusesToRemoveKeyField()
        {
            CreateTable("TESTALTERKEY", "", Field("TESTALTERKEY", "Code", DataType.String, 10, true), Field("TESTALTERKEY", "Name", DataType.String, 20));
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.AlterTable("TESTALTERKEY", Form("TESTALTERKEY", "Altered"), new[] { Field("TESTALTERKEY", "Name", DataType.String, 20), Field("TESTALTERKEY", "Note", DataType.String, 20) }, token, ref message);

            Assert.Equal("DB0002", message.id);
            Assert.Equal(MessageType.Error, message.type);
            Assert.Equal(2, Rows("SDATATABLEFIELD", "TableName", "TESTALTERKEY").Count);
            Assert.Equal("TESTALTERKEY", Rows("SDATATABLE", "TableName", "TESTALTERKEY").Single()["TableDescription"]);
        }

        #endregion

        #region save table data

        /// <summary>
        /// Covers the number counter, the stamps, and update and delete through one table.
        /// </summary>
        [Fact]
        public void SaveTableDataInsertsUpdatesAndDeletesWithStampsAndNumbers()
        {
            CreateTable("TESTDOC", "", new[] { Field("TESTDOC", "DocNo", DataType.String, 10, true), Field("TESTDOC", "Name", DataType.String, 20) }.Concat(Stamps("TESTDOC")).ToArray());
            // Inserts that send an empty DocNo take numbers from this counter. Starting at
            // "00041", two rows get "00042" and "00043", the width of 5 is kept, and the counter
            // is left at "00043".
            DatabaseFixture.Insert("PCMBSENTERPRISENUMBERDOC", new Dictionary<String, Object> { { "TableName", "TESTDOC" }, { "FieldName", "DocNo" }, { "CurrentID", "00041" } });
            Func<String, Dictionary<String, Object>> row = name => new Dictionary<String, Object> { { "DocNo", "" }, { "Name", name }, { "CreateBy", "" }, { "CreateDate", "" }, { "ChangeBy", "" }, { "ChangeDate", "" } };
            String user = UserData.GetByToken(token).UserName;
            SolreraMessage message = new SolreraMessage();

            var keys = InsertData.Instance.SaveTableData("TESTDOC", new[] { row("a"), row("b") }, ActionSave.Insert, token, ref message).ToList();
            // The row is read back whole, stamps included, so the update sends every column with
            // only Name changed.
            var updated = Rows("TESTDOC", "DocNo", "00042").Single();
            updated["Name"] = "a2";
            Save("TESTDOC", ActionSave.Update, updated);
            // After deleting "00043", the single remaining row is "00042" with Name "a2" and both
            // stamps set to the logged-in user.
            Save("TESTDOC", ActionSave.Delete, Rows("TESTDOC", "DocNo", "00043").Single());

            Assert.Equal(new[] { "00042", "00043" }, keys.Select(x => x["DocNo"].ToString()));
            Assert.Equal("00043", Rows("PCMBSENTERPRISENUMBERDOC", "TableName", "TESTDOC").Single()["CurrentID"]);
            var saved = Rows("TESTDOC").Single();
            Assert.Equal("a2", saved["Name"]);
            Assert.Equal(user, saved["CreateBy"]);
            Assert.Equal(user, saved["ChangeBy"]);
            Assert.Equal(14, saved["CreateDate"].ToString().Length);

            // A counter at the largest number of its width grows a digit.
            CreateTable("TESTDOC99", "", Field("TESTDOC99", "DocNo", DataType.String, 10, true), Field("TESTDOC99", "Name", DataType.String, 20));
            DatabaseFixture.Insert("PCMBSENTERPRISENUMBERDOC", new Dictionary<String, Object> { { "TableName", "TESTDOC99" }, { "FieldName", "DocNo" }, { "CurrentID", "99" } });
            // TESTDOC99 has no stamp fields, and the save still succeeds, so stamping is skipped
            // when the columns are absent. Here "99" becomes "100".
            Assert.Null(Save("TESTDOC99", ActionSave.Insert, new Dictionary<String, Object> { { "DocNo", "" }, { "Name", "c" } }).text);
            Assert.Equal("c", Rows("TESTDOC99", "DocNo", "100").Single()["Name"]);
        }

        /// <summary>
        /// Uses the SUSER table, where the save treats the Password column and the licence fields
        /// specially.
        /// </summary>
        [Fact]
        public void SaveTableDataHashesPasswordAndEndsInLicenceRefusal()
        {
            Save("SUSER", ActionSave.Insert, new Dictionary<String, Object> { { "UserName", "hashme" }, { "Password", "secret" } });
            SolreraMessage message = Save("SUSER", ActionSave.Insert, new Dictionary<String, Object> { { "UserName", "licensed" }, { "ClientID", "C1" }, { "UserLicenseCode", "" } });

            // The stored password must equal SecurityFactory's hash of the plain text, not the
            // plain text itself.
            Assert.Equal(SecurityFactory.Instance.Hash("secret"), Rows("SUSER", "UserName", "hashme").Single()["Password"]);
            Assert.Equal(MessageType.Error, message.type);
            // A row with a ClientID and an empty UserLicenseCode is expected to be refused with a
            // message containing "licence", and no row is written.
            Assert.Contains("licence", message.text);
            Assert.Empty(Rows("SUSER", "UserName", "licensed"));
        }

        [Fact]
        public void SaveTableDataRefusesUncataloguedAndKeylessTables()
        {
            // TESTNOKEY is catalogued but has no field rows, so it has no key. TESTNOTABLE is not
            // catalogued at all. These give DB0004 and DB0003 respectively.
            DatabaseFixture.Insert("SDATATABLE", new Dictionary<String, Object> { { "TableName", "TESTNOKEY" }, { "TableType", "01" } });

            SolreraMessage uncatalogued = Save("TESTNOTABLE", ActionSave.Insert, new Dictionary<String, Object> { { "Id", "1" } });
            SolreraMessage keyless = Save("TESTNOKEY", ActionSave.Insert, new Dictionary<String, Object> { { "Id", "1" } });

            Assert.Equal("DB0004", uncatalogued.id);
            Assert.Equal("DB0003", keyless.id);
            Assert.Equal(MessageType.Error, keyless.type);
        }

        #endregion

        #region header and detail

        /// <summary>
        /// Tests the header and detail save path: number assignment, copying the key, and undoing
        /// failed saves.
        /// </summary>
        [Fact]
        public void SaveTableDataHeaderDetailCopiesHeaderKeyAndHandsBackNumber()
        {
            CreateTable("TESTHDR", "", Field("TESTHDR", "DocNo", DataType.String, 10, true), Field("TESTHDR", "Title", DataType.String, 20));
            CreateTable("TESTDTL", "", Field("TESTDTL", "LineNo", DataType.NumberInt, 0, true), Field("TESTDTL", "Item", DataType.String, 20),
                Field("TESTDTL", "DocNo", DataType.String, 10, true));
            // This relation row links TESTDTL to TESTHDR, so SaveTableDataHeaderDetail knows to
            // copy the header key into the detail rows. RelationIdentity is left blank.
            DatabaseFixture.Insert("SDATATABLERELATION", new Dictionary<String, Object> { { "TableHeader", "TESTHDR" }, { "TableDetail", "TESTDTL" }, { "RelationIdentity", "" } });
            // Counter "0100" gives the header DocNo "0101", which is copied into both detail rows
            // and returned through the ref docNo.
            DatabaseFixture.Insert("PCMBSENTERPRISENUMBERDOC", new Dictionary<String, Object> { { "TableName", "TESTHDR" }, { "FieldName", "DocNo" }, { "CurrentID", "0100" } });
            String docNo = "";
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.SaveTableDataHeaderDetail("TESTHDR", new[] { new Dictionary<String, Object> { { "DocNo", "" }, { "Title", "order" } } },
                new[] { new Dictionary<String, Object> { { "LineNo", 1 }, { "Item", "a" }, { "DocNo", "" } }, new Dictionary<String, Object> { { "LineNo", 2 }, { "Item", "b" }, { "DocNo", "" } } },
                token, ref docNo, ref message);

            Assert.Null(message.text);
            Assert.Equal("0101", docNo);
            Assert.Equal("order", Rows("TESTHDR", "DocNo", "0101").Single()["Title"]);
            Assert.Equal(2, Rows("TESTDTL", "DocNo", "0101").Count);

            // Two detail lines with the same LineNo: the detail save fails and the header is not kept.
            message = new SolreraMessage();
            // Both detail lines carry LineNo 1 under the same header number, which breaks the
            // (LineNo, DocNo) key. The header "second" must not be kept, and the counter must stay
            // at "0101", so the number taken is undone as well.
            InsertData.Instance.SaveTableDataHeaderDetail("TESTHDR", new[] { new Dictionary<String, Object> { { "DocNo", "" }, { "Title", "second" } } },
                new[] { new Dictionary<String, Object> { { "LineNo", 1 }, { "Item", "a" }, { "DocNo", "" } }, new Dictionary<String, Object> { { "LineNo", 1 }, { "Item", "b" }, { "DocNo", "" } } },
                token, ref docNo, ref message);

            Assert.Equal(MessageType.Error, message.type);
            Assert.Empty(Rows("TESTHDR", "Title", "second"));
            Assert.Empty(Rows("TESTDTL", "DocNo", "0102"));
            Assert.Equal("0101", Rows("PCMBSENTERPRISENUMBERDOC", "TableName", "TESTHDR").Single()["CurrentID"]);

            // A delete whose header row lacks its key fails after the details: the details are kept.
            message = new SolreraMessage();
            // This overload takes an explicit action. The header row has only Title, while the
            // details are full rows read back from the database.
            InsertData.Instance.SaveTableDataHeaderDetail("TESTHDR", new[] { new Dictionary<String, Object> { { "Title", "order" } } },
                Rows("TESTDTL", "DocNo", "0101"), ActionSave.Delete, token, ref docNo, ref message);

            Assert.Equal(MessageType.Error, message.type);
            // Both detail rows still exist, so the detail deletes were undone when the header step
            // failed.
            Assert.Equal(2, Rows("TESTDTL", "DocNo", "0101").Count);
        }

        #endregion

        #region time-dependent master data

        /// <summary>
        /// Trace under N1: A opens from 20200101. Inserting B from 20240301 ends A on 20240229, the
        /// day before B starts, which is the 29th because 2024 is a leap year. Deleting B stretches
        /// A back to 99991231.
        /// </summary>
        [Fact]
        public void SaveMasterDataN1CutsOldPeriodAndStretchesOnDelete()
        {
            CreateMasterDataTable("TESTMDN1", "N1");
            IDatabase db = DatabaseFactory.Create();
            SolreraMessage message = new SolreraMessage();
            // Calls SaveMasterData directly, bypassing SaveTableData. The same message is passed
            // by ref to every call, so each assertion reads whatever the latest call left in it.
            Action<ActionSave, Dictionary<String, Object>> saveMasterData = (action, row) =>
            {
                // A fresh SolreraDataTable is built for each call, and its FieldStructure is
                // loaded from the table before it is passed in.
                SolreraDataTable table = new SolreraDataTable(db, "TESTMDN1");
                List<TableStructure> structure = table.FieldStructure = db.GetTableStructure("TESTMDN1").ToList();
                InsertData.Instance.SaveMasterData(db, table, "TESTMDN1", db.GetTableKey("TESTMDN1").ToList(), structure, new[] { row }, action,
                    UserData.GetByToken(token), token, false, false, ref message);
            };

            saveMasterData(ActionSave.Insert, Period("E1", "20200101", "99991231", "A"));
            saveMasterData(ActionSave.Insert, Period("E1", "20240301", "99991231", "B"));
            Assert.Equal(new[] { "20200101-20240229:A", "20240301-99991231:B" }, Periods("TESTMDN1", "E1"));

            // An update with the same key changes only Value and leaves both periods' dates as
            // they are.
            saveMasterData(ActionSave.Update, Period("E1", "20240301", "99991231", "C"));
            Assert.Equal(new[] { "20200101-20240229:A", "20240301-99991231:C" }, Periods("TESTMDN1", "E1"));

            saveMasterData(ActionSave.Delete, Period("E1", "20240301", "99991231", "C"));
            Assert.Null(message.text);
            Assert.Equal(new[] { "20200101-99991231:A" }, Periods("TESTMDN1", "E1"));

            // Delimiting the only remaining period is expected to give CM0006.
            saveMasterData(ActionSave.Delimit, Period("E1", "20200101", "99991231", "A"));
            Assert.Equal("CM0006", message.id);

            // The last period cannot be deleted: the delete is rolled back.
            saveMasterData(ActionSave.Delete, Period("E1", "20200101", "99991231", "A"));
            // Unlike A0, N1 keeps at least one period: deleting the last one gives CM0005 and the
            // period remains.
            Assert.Equal("CM0005", message.id);
            Assert.Equal(new[] { "20200101-99991231:A" }, Periods("TESTMDN1", "E1"));
        }

        /// <summary>
        /// Trace under N2: B (20240301 to 20241231) is inserted inside the open A, which splits A
        /// into the stretch before B (ending 20240229) and the stretch after it (starting 20250101,
        /// the day after B ends).
        /// </summary>
        [Fact]
        public void SaveTableDataN2SplitsAroundNewPeriodDelimitsAndLeavesGaps()
        {
            CreateMasterDataTable("TESTMDN2", "N2");

            Save("TESTMDN2", ActionSave.Insert, Period("E1", "20200101", "99991231", "A"));
            Save("TESTMDN2", ActionSave.Insert, Period("E1", "20240301", "20241231", "B"));
            Assert.Equal(new[] { "20200101-20240229:A", "20240301-20241231:B", "20250101-99991231:A" }, Periods("TESTMDN2", "E1"));

            // The delimit row's StartDate becomes the EndDate of the period that contains it, so
            // the A tail from 20250101 ends on 20250601.
            Save("TESTMDN2", ActionSave.Delimit, Period("E1", "20250601", "99991231", "A"));
            Assert.Equal(new[] { "20200101-20240229:A", "20240301-20241231:B", "20250101-20250601:A" }, Periods("TESTMDN2", "E1"));

            // Unlike N1, deleting B leaves the gap from 20240301 to 20241231 instead of stretching
            // a neighbour over it.
            SolreraMessage message = Save("TESTMDN2", ActionSave.Delete, Period("E1", "20240301", "20241231", "B"));
            Assert.Null(message.text);
            Assert.Equal(new[] { "20200101-20240229:A", "20250101-20250601:A" }, Periods("TESTMDN2", "E1"));
        }

        [Fact]
        public void SaveTableDataN3NumbersRecordsBySequence()
        {
            CreateMasterDataTable("TESTMDN3", "N3", true);

            // Two inserts with the same dates are told apart by Sequence. The later update with 2
            // and delete with 1 show that they were numbered 1 and 2 in insert order.
            Save("TESTMDN3", ActionSave.Insert, Period("E1", "20240101", "99991231", "A"));
            Save("TESTMDN3", ActionSave.Insert, Period("E1", "20240101", "99991231", "B"));
            Save("TESTMDN3", ActionSave.Update, Period("E1", "20240101", "99991231", "B2", 2));
            Save("TESTMDN3", ActionSave.Delete, Period("E1", "20240101", "99991231", "A", 1));

            // Only the second record is left, with Sequence 2 and its updated Value B2.
            var row = Rows("TESTMDN3", "EmployeeID", "E1").Single();
            Assert.Equal("2", row["Sequence"].ToString());
            Assert.Equal("B2", row["Value"]);
        }

        /// <summary>
        /// Under A0 an employee has a single row for these key dates. The test checks the end
        /// state, not whether the second insert replaced the row or was refused.
        /// </summary>
        [Fact]
        public void SaveTableDataA0KeepsOneRowPerKey()
        {
            CreateMasterDataTable("TESTMDA0", "A0");

            SolreraMessage first = Save("TESTMDA0", ActionSave.Insert, Period("E1", "20240101", "99991231", "A"));
            Assert.Equal(new[] { "20240101-99991231:A" }, Periods("TESTMDA0", "E1"));
            Save("TESTMDA0", ActionSave.Insert, Period("E1", "20240101", "99991231", "B"));
            Save("TESTMDA0", ActionSave.Update, Period("E1", "20240101", "99991231", "C"));
            Assert.Equal(new[] { "20240101-99991231:C" }, Periods("TESTMDA0", "E1"));
            // Unlike N1, the last period can be deleted, which leaves no rows.
            Save("TESTMDA0", ActionSave.Delete, Period("E1", "20240101", "99991231", "C"));

            Assert.Null(first.text);
            Assert.Empty(Periods("TESTMDA0", "E1"));
        }

        [Fact]
        public void SaveMasterDataCallsPlugInsBeforeAndAfter()
        {
            CreateMasterDataTable("TESTMDPLUG", "N1");
            // The registration names the DLL file of this test assembly together with
            // MasterDataPlugIn's namespace, class and method, so the save loads the plug-in below.
            String dll = Path.GetFileName(typeof(MasterDataPlugIn).Assembly.Location);
            // PRE_MD_VALIDATION is mapped to Validate and POST_MD_ACTION to After, each at
            // Sequence 1.
            foreach (var action in new[] { "PRE_MD_VALIDATION", "POST_MD_ACTION" })
                DatabaseFixture.Insert("SDATAACTIONMETHOD", new Dictionary<String, Object> { { "ActionCode", action }, { "Sequence", 1 }, { "DllName", dll },
                    { "Namespace", typeof(MasterDataPlugIn).Namespace }, { "ClassName", nameof(MasterDataPlugIn) }, { "MethodName", action == "PRE_MD_VALIDATION" ? "Validate" : "After" }, { "MethodDesc", "" } });

            Save("TESTMDPLUG", ActionSave.Insert, Period("E1", "20240101", "99991231", "A"));
            // A Confirmation response from the plug-in comes back as the save result. E2 is not
            // stored, and After is not called for it.
            SolreraMessage message = Save("TESTMDPLUG", ActionSave.Insert, Period("E2", "20240101", "99991231", "ASK"));
            SolreraMessage refused = Save("TESTMDPLUG", ActionSave.Insert, Period("E3", "20240101", "99991231", "FAIL"));

            // Calls is static and never cleared, so it is filtered to E1 and E2. This leaves out
            // E3's entry and any entries left from earlier runs in the same process.
            Assert.Equal(new[] { "Validate:E1", "After:E1", "Validate:E2" }, MasterDataPlugIn.Calls.Where(x => x.EndsWith("E1") || x.EndsWith("E2")));
            Assert.Equal(MessageType.Confirmation, message.type);
            Assert.Single(Periods("TESTMDPLUG", "E1"));
            Assert.Empty(Periods("TESTMDPLUG", "E2"));
            // A validation that throws stops the save and reports its error.
            Assert.Equal(MessageType.Error, refused.type);
            Assert.Contains("Value refused", refused.text);
            Assert.Empty(Periods("TESTMDPLUG", "E3"));
        }

        #endregion
    }

    /// <summary>
    /// A master-data plug-in as registered in SDATAACTIONMETHOD: records its calls on TESTMDPLUG and asks for
    /// confirmation of the value "ASK", and refuses the value "FAIL".
    /// </summary>
    public class MasterDataPlugIn
    {
        /// <summary>
        /// Shared by every instance, because the save creates its own plug-in object.
        /// </summary>
        public static readonly List<String> Calls = new List<String>();

        /// <summary>
        /// Reads the table name and the row from the keys tableName and dataEntity. It answers by
        /// writing a message to response, or by throwing.
        /// </summary>
        public void Validate(Dictionary<String, Object> dataInput)
        {
            // The registration rows carry no table name, so the plug-in runs for every master-data
            // save, and this check keeps other tables' saves out of Calls.
            if (dataInput["tableName"].ToString() != "TESTMDPLUG")
                return;
            var data = (Dictionary<String, Object>)dataInput["dataEntity"];
            Calls.Add("Validate:" + data["EmployeeID"]);
            if (data["Value"].ToString() == "ASK")
                dataInput["response"] = new SolreraMessage { type = MessageType.Confirmation, text = "Save anyway?" };
            if (data["Value"].ToString() == "FAIL")
                throw new InvalidOperationException("Value refused");
        }

        /// <summary>
        /// Records only the after-save hook for TESTMDPLUG. The test expects it only for rows that
        /// passed validation and were stored.
        /// </summary>
        public void After(Dictionary<String, Object> dataInput)
        {
            if (dataInput["tableName"].ToString() == "TESTMDPLUG")
                Calls.Add("After:" + ((Dictionary<String, Object>)dataInput["dataEntity"])["EmployeeID"]);
        }
    }
}

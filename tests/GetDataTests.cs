/*
 * Tests the GetData service, plus one ORM search, against the database DatabaseFixture builds once
 * for this class, so every test here shares its rows. Each test inserts its own rows through Row,
 * Grant, AuthField and Param, and uses its own codes (G32A, G33AUTH, g33many and so on) in keys
 * and filters, which keeps other tests' rows out of its results. Users come from
 * DatabaseFixture.Login, whose token the authorized reads use to find the user's granted values.
 * Excel tests write workbooks with NPOI into the output folder and read them back through GetData,
 * and export tests read their written file the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SoldeVex.PriveBex.Business.ORM;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Data.Access;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    public class GetDataTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Export tests expect their files under upload, so the folder must exist before any of
        /// them runs.
        /// </summary>
        public GetDataTests()
        {
            // UploadFolder is "upload/", relative to the current directory: the test output folder.
            Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "upload"));
        }

        /// <summary>
        /// Each tuple is field name and value. A repeated field name makes ToDictionary throw.
        /// </summary>
        private static void Row(String table, params (String, Object)[] values)
        {
            DatabaseFixture.Insert(table, values.ToDictionary(x => x.Item1, x => x.Item2));
        }

        /// <summary>
        /// Role role grants value on field of authObject and is given to userName.
        /// </summary>
        private static void Grant(String userName, String role, String authObject, String field, String value)
        {
            // The role's value list is stored as given, so "A,C" grants two values in one row.
            Row("PCUSTPROFILE", ("RoleId", role), ("AuthorizationObjectId", authObject), ("FieldName", field), ("FieldValue", value));
            Row("SUSERPROFILE", ("UserName", userName), ("RoleId", role));
        }

        private static void AuthField(String authObject, String field)
        {
            // Marks field as the one checked for authObject. The authorized reads below pair this
            // with Grant.
            Row("PCUSTAUTHORIZATIONOBJECT", ("AuthorizationObjectId", authObject), ("FieldName", field));
        }

        private static void Param(String parameter, String module, String endDate)
        {
            // Every parameter row starts on 20000101 and shares Value1 "V"; only Module and
            // EndDate vary between calls.
            Row("PCMEPGENPARAM", ("Parameter", parameter), ("Module", module), ("Value1", "V"), ("StartDate", "20000101"), ("EndDate", endDate));
        }

        /// <summary>
        /// Both sheets get the same layout: a header row, then " G35A " with spaces and a numeric
        /// 12.5, then "G35B" with no description cell. These are the cases the Excel tests check:
        /// trimming, a number read as text, and a missing cell.
        /// </summary>
        private static String WriteWorkbook(IWorkbook workbook, String name)
        {
            foreach (String sheetName in new[] { "PCUSTROLE", "SECOND" })
            {
                ISheet sheet = workbook.CreateSheet(sheetName);
                sheet.CreateRow(0).CreateCell(0).SetCellValue("RoleId");
                sheet.GetRow(0).CreateCell(1).SetCellValue("RoleDescription");
                sheet.CreateRow(1).CreateCell(0).SetCellValue(" G35A ");
                sheet.GetRow(1).CreateCell(1).SetCellValue(12.5);
                sheet.CreateRow(2).CreateCell(0).SetCellValue("G35B");
            }
            String path = Path.Combine(AppContext.BaseDirectory, name);
            // File.Create overwrites an earlier file of the same name, so repeated runs start from
            // a new workbook.
            using (FileStream stream = File.Create(path))
                workbook.Write(stream);
            return path;
        }

        #region table rows, paging, file catalog

        [Fact]
        public void GetDataTableAndGetTableDataReadFilteredRows()
        {
            Row("PCUSTROLE", ("RoleId", "G32A"), ("RoleDescription", "Payroll"));
            Row("PCUSTROLE", ("RoleId", "G32B"));

            // GetDataTable filters by a dictionary of field values, and GetTableData filters by
            // WhereClause objects. G32B was inserted without a description and is expected to come
            // back with "" rather than null.
            var rows = GetData.Instance.GetDataTable("PCUSTROLE", new[] { new Dictionary<String, Object> { { "RoleId", "G32A" } } }).ToList();
            var raw = GetData.Instance.GetTableData("PCUSTROLE", new List<WhereClause> { new WhereClause { FieldName = "RoleId", Operator = WhereClauseOperator.Equal, TargetValue = "G32B" } }).ToList();

            Assert.Equal("Payroll", Assert.Single(rows)["RoleDescription"]);
            Assert.Equal("", Assert.Single(raw)["RoleDescription"]);
        }

        [Fact]
        public void GetDataTablePagingGivesPageAndCountOfFilteredRows()
        {
            Row("PCMEPGROUPPICREMINDER", ("GroupID", "G32"), ("UserName", "u1"));
            Row("PCMEPGROUPPICREMINDER", ("GroupID", "G32"), ("UserName", "u2"));
            Row("PCMEPGROUPPICREMINDER", ("GroupID", "OTHER"), ("UserName", "u3"));
            Int32 total = 0;

            // Only two of the three rows match GroupID G32. With these arguments the page is
            // expected to hold just u2, while total reports both matching rows, not the page size.
            var page = GetData.Instance.GetDataTablePaging("PCMEPGROUPPICREMINDER", "GroupID[=]G32", 2, 1, 1, ref total).ToList();

            Assert.Equal("u2", Assert.Single(page)["UserName"]);
            Assert.Equal(2, total);
        }

        [Fact]
        public void GetDataFileReadsFileByName()
        {
            Row("SFILECATALOG", ("Id", 32), ("FileName", "g32.png"), ("FileData", new Byte[] { 1, 2, 3 }), ("ContentType", "image/png"));

            // The byte array is expected to round-trip unchanged through the FileData field.
            var file = Assert.Single(GetData.Instance.GetDataFile("g32.png"));

            Assert.Equal(new Byte[] { 1, 2, 3 }, file["FileData"]);
        }

        #endregion

        #region stores with authorization

        [Fact]
        public void GetStoreReadsTableNewestPeriodFirst()
        {
            Param("G33STORE", "OLD", "20101231");
            Param("G33STORE", "NEW", "99991231");

            // Only the parameter filter applies here. NEW ends 99991231 and OLD ends 20101231, and
            // NEW is expected first.
            var rows = GetData.Instance.GetStore("PCMEPGENPARAM", "Parameter[=]G33STORE", DatabaseFixture.Login("g33store")).ToList();

            Assert.Equal(new[] { "NEW", "OLD" }, rows.Select(x => x["Module"]));
        }

        [Fact]
        public void GetStoreAuthLeavesOutRowsOutsideUserValues()
        {
            foreach (String module in new[] { "A", "B", "C" })
                Param("G33AUTH", module, "99991231");
            AuthField("G33OBJ", "Module");
            // g33many is granted A and C, g33one only B, and g33none nothing at all.
            Grant("g33many", "G33ROLE1", "G33OBJ", "Module", "A,C");
            Grant("g33one", "G33ROLE2", "G33OBJ", "Module", "B");

            var many = GetData.Instance.GetStoreAuth("PCMEPGENPARAM", "Parameter[=]G33AUTH", "G33OBJ", DatabaseFixture.Login("g33many")).ToList();
            var one = GetData.Instance.GetStoreAuth("PCMEPGENPARAM", "Parameter[=]G33AUTH", "G33OBJ", DatabaseFixture.Login("g33one")).ToList();
            // A user with no grant on G33OBJ is expected to see no rows, not every row.
            var none = GetData.Instance.GetStoreAuth("PCMEPGENPARAM", "Parameter[=]G33AUTH", "G33OBJ", DatabaseFixture.Login("g33none")).ToList();

            Assert.Equal(new[] { "A", "C" }, many.Select(x => x["Module"]).OrderBy(x => x));
            Assert.Equal("B", Assert.Single(one)["Module"]);
            Assert.Empty(none);
        }

        [Fact]
        public void GetStorePagingAuthCountsAuthorizedRows()
        {
            foreach (String module in new[] { "X", "Y", "Z" })
                Param("G33PAGE", module, "99991231");
            AuthField("G33POBJ", "Module");
            Grant("g33page", "G33PROLE", "G33POBJ", "Module", "X,Z");
            Int32 total = 0;

            // Three parameters match the filter, but only X and Z are granted, so total is
            // expected to be 2 while the page holds one row.
            var page = GetData.Instance.GetStorePagingAuth("PCMEPGENPARAM", "Parameter[=]G33PAGE", "G33POBJ", DatabaseFixture.Login("g33page"), 2, 1, 1, ref total).ToList();

            Assert.Single(page);
            Assert.Equal(2, total);
        }

        [Fact]
        public void GetStoreAndGetStorePagingRunDataSource()
        {
            foreach (String role in new[] { "G33P1", "G33P2", "G33P3" })
                Row("PCUSTROLE", ("RoleId", role), ("RoleDescription", "paged"));
            String token = DatabaseFixture.Login("g33source");
            Int32 total = 0;

            // The first argument names a data source rather than a table. It is expected to give
            // the PCUSTROLE rows filtered by RoleDescription, sorted below because their order is
            // not checked.
            var all = GetData.Instance.GetStore("GetRoleId", "RoleDescription[=]paged", token).ToList();
            var page = GetData.Instance.GetStorePaging("GetRoleId", "RoleDescription[=]paged", token, 2, 1, 1, ref total).ToList();

            Assert.Equal(new[] { "G33P1", "G33P2", "G33P3" }, all.Select(x => x["RoleId"]).OrderBy(x => x));
            Assert.Equal("paged", Assert.Single(page)["RoleDescription"]);
            Assert.Equal(3, total);
        }

        #endregion

        #region structure and captions

        [Fact]
        public void GetTableStructureAndFieldRefTxt()
        {
            Row("SDATAFIELDREFTXT", ("FieldName", "G34FIELD"), ("LangId", "EN"), ("ScreenCaption", "Caption"));
            // The same field has captions in two languages, so the lookup must pick the row by
            // LangId.
            Row("SDATAFIELDREFTXT", ("FieldName", "G34FIELD"), ("LangId", "ID"), ("ScreenCaption", "Judul"));

            var structure = GetData.Instance.GetTableStructure("PCUSTROLE").ToList();
            var caption = Assert.Single(GetData.Instance.GetFieldRefTxt("G34FIELD", "ID"));

            // Columns are expected in table order, with RoleId as the primary key.
            Assert.Equal(new[] { "RoleId", "RoleDescription" }, structure.Select(x => x.FieldName));
            Assert.True(structure[0].IsPrimaryKey);
            Assert.Equal("Judul", caption.ScreenCaption);
        }

        #endregion

        #region Excel files

        [Fact]
        public void GetDataFromExcelReadsFirstSheetOfXlsx()
        {
            String path = WriteWorkbook(new XSSFWorkbook(), "g35.xlsx");
            String error = "";

            // Only the first sheet is read, and the table takes the sheet's name. The header row
            // gives the column names, leaving two data rows.
            DataTable table = GetData.Instance.GetDataFromExcel(path, ref error);

            Assert.Equal("", error);
            Assert.Equal("PCUSTROLE", table.TableName);
            Assert.Equal(2, table.Rows.Count);
            // The numeric cell 12.5 is read as the text "12.5", and the missing cell in the next
            // row as "".
            Assert.Equal("12.5", table.Rows[0]["RoleDescription"]);
            Assert.Equal("", table.Rows[1]["RoleDescription"]);
        }

        [Fact]
        public void GetAllDataFromExcelReadsEverySheetOfXls()
        {
            String path = WriteWorkbook(new HSSFWorkbook(), "g35.xls");
            String error = "";

            // Every sheet becomes one table, in sheet order, named after the sheet.
            DataTable[] tables = GetData.Instance.GetAllDataFromExcel(path, ref error);

            Assert.Equal(new[] { "PCUSTROLE", "SECOND" }, tables.Select(x => x.TableName));
            Assert.All(tables, x => Assert.Equal("G35B", x.Rows[1]["RoleId"]));
        }

        [Fact]
        public void ReadingNoWorkbookGivesError()
        {
            String path = Path.Combine(AppContext.BaseDirectory, "g35.txt");
            // Plain text is not a workbook, so both readers are expected to fill their error
            // argument.
            File.WriteAllText(path, "not a workbook");
            String error = "";
            String allError = "";

            DataTable table = GetData.Instance.GetDataFromExcel(path, ref error);
            DataTable[] tables = GetData.Instance.GetAllDataFromExcel(path, ref allError);

            Assert.NotEqual("", error);
            // On failure, the single-sheet reader still returns an empty table, while the
            // all-sheets reader returns null.
            Assert.Equal(0, table.Rows.Count);
            Assert.NotEqual("", allError);
            Assert.Null(tables);
        }

        [Fact]
        public void ExtractMDDataFromDataRowTakesTableColumnsTrimmed()
        {
            String error = "";
            DataTable table = GetData.Instance.GetDataFromExcel(WriteWorkbook(new XSSFWorkbook(), "g35x.xlsx"), ref error);
            // Extra is not a column of PCUSTROLE, so the extraction below is expected to leave it
            // out.
            table.Columns.Add("Extra");

            var keys = new Dictionary<String, Object> { { "Old", "x" } };

            // The keys dictionary is passed in holding an unrelated entry, and afterwards is
            // expected to hold only the table's key RoleId with the trimmed value "G35A".
            var row = Assert.Single(GetData.Instance.ExtractMDDataFromDataRow("PCUSTROLE", table.Rows[0], keys, new Dictionary<String, Object>()));

            Assert.Equal(new[] { "RoleId", "RoleDescription" }, row.Keys);
            Assert.Equal("G35A", row["RoleId"]);
            Assert.Equal(new Dictionary<String, Object> { { "RoleId", "G35A" } }, keys);
        }

        #endregion

        #region exports

        private static DataTable ReadBack(SolreraResult result)
        {
            String error = "";
            // result.data holds the path of the written file, which is then read back as a
            // workbook.
            Assert.True(result.success, result.message?.text);
            DataTable table = GetData.Instance.GetDataFromExcel(result.data.ToString(), ref error);
            Assert.Equal("", error);
            return table;
        }

        [Fact]
        public void ExportMDNewWritesTemplate()
        {
            SolreraMessage message = new SolreraMessage();
            String token = DatabaseFixture.Login("g36template");

            // With false and no filter values, the export is expected to write an empty template
            // named after the table into upload.
            SolreraResult template = GetData.Instance.ExportMDNew("PHRPA0004", "", "", "", "", "", "", "", "", "", "", false, ref message, token);
            SolreraResult hiring = GetData.Instance.ExportMDNew("PHRPA0015", "", "", "", "", "", "", "", "", "", "", false, ref message, token);

            Assert.Equal(Path.Combine("upload", "PHRPA0004.xls"), Path.GetRelativePath(AppContext.BaseDirectory, Path.GetFullPath(template.data.ToString())));
            Assert.Equal(new[] { "EmployeeID", "StartDate", "EndDate", "WageType" }, ReadBack(template).Columns.Cast<DataColumn>().Select(x => x.ColumnName).Take(4));
            var hiringColumns = ReadBack(hiring).Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToList();
            Assert.Equal(new[] { "HiringDate", "EmployeeID", "FullName" }, hiringColumns.Take(3));
            // Each table's template follows its own columns: PHRPA0015 starts with HiringDate and
            // has no StartDate.
            Assert.DoesNotContain("StartDate", hiringColumns);
        }

        [Fact]
        public void ExportMDNewWritesAuthorizedRowsWithDecryptedAmount()
        {
            // The stored Amount is what SQLUtil.SEN gives for "1500.00", and the export is
            // expected to show "1500.00" again.
            String amount = SQLUtil.SEN("1500.00", "DECRYPTION_KEY_PLACEHOLDER");
            foreach (String employee in new[] { "G36E1", "G36E2", "G36E3" })
                Row("PHRPA0004", ("EmployeeID", employee), ("StartDate", "20240101"), ("EndDate", "99991231"), ("WageType", "1000"), ("Amount", amount));
            AuthField("PA_EXPORT", "EmployeeID");
            Grant("g36export", "G36ROLE", "PA_EXPORT", "EmployeeID", "G36E1,G36E3");
            SolreraMessage message = new SolreraMessage();

            // The EmployeeID range G36E1 to G36E2 admits E1 and E2, and the grant admits E1 and
            // E3. Only G36E1 passes both, so exactly one row is expected.
            SolreraResult result = GetData.Instance.ExportMDNew("PHRPA0004", "20240101", "99991231", "G36E1", "G36E2", "", "", "", "", "", "", true,
                ref message, DatabaseFixture.Login("g36export"));

            DataRow row = Assert.Single(ReadBack(result).Rows.Cast<DataRow>());
            Assert.Equal("G36E1", row["EmployeeID"]);
            Assert.Equal("1500.00", row["Amount"]);
        }

        [Fact]
        public void ExportMDDataExecuteGivesRowsWithoutExportModuleOrEmployeeID()
        {
            // PCUSTROLE is listed under module G36, and PCMEPGROUPPICREMINDER under PA but has no
            // EmployeeID column. Both exports are still expected to contain the inserted rows.
            Row("PCMEPMDLIST", ("TableName", "PCUSTROLE"), ("ModuleType", "G36"));
            Row("PCMEPMDLIST", ("TableName", "PCMEPGROUPPICREMINDER"), ("ModuleType", "PA"));
            Row("PCUSTROLE", ("RoleId", "G36ROLEX"), ("RoleDescription", "exported"));
            Row("PCMEPGROUPPICREMINDER", ("GroupID", "G36"), ("UserName", "g36pic"));
            SolreraMessage message = new SolreraMessage();
            String token = DatabaseFixture.Login("g36nomodule");

            DataTable roles = GetData.Instance.ExportMDDataExecute("PCUSTROLE", "", "", "", "", "", "", "", "", "", "", true, ref message, token);
            DataTable groups = GetData.Instance.ExportMDDataExecute("PCMEPGROUPPICREMINDER", "", "", "", "", "", "", "", "", "", "", true, ref message, token);

            Assert.Contains(roles.Rows.Cast<DataRow>(), x => x["RoleId"].ToString() == "G36ROLEX" && x["RoleDescription"].ToString() == "exported");
            Assert.Contains(groups.Rows.Cast<DataRow>(), x => x["UserName"].ToString() == "g36pic");
        }

        [Fact]
        public void ExportMDNewRefusesTableNameLeavingUploadFolder()
        {
            SolreraMessage message = new SolreraMessage();

            // The table name would climb out of upload. The export is expected to fail with this
            // message and write no file in the folder above.
            SolreraResult result = GetData.Instance.ExportMDNew("../PHRPA0004", "", "", "", "", "", "", "", "", "", "", false, ref message, DatabaseFixture.Login("g36refused"));

            Assert.False(result.success);
            Assert.Equal("Invalid table name.", result.message.text);
            Assert.False(File.Exists(Path.Combine(AppContext.BaseDirectory, "PHRPA0004.xls")));
        }

        [Fact]
        public void ExportORMMDTypeDataExecuteGivesObjectRows()
        {
            Row("PHROM0006", ("ObjectClass", "P"), ("ObjectID", "G3601"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("Job", "J1"));
            Row("PHROM0006", ("ObjectClass", "P"), ("ObjectID", "G3699"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("Job", "J2"));
            SolreraMessage message = new SolreraMessage();

            // The ObjectID range G3600 to G3650 admits G3601 but not G3699, so only the J1 row is
            // expected.
            DataTable table = GetData.Instance.ExportORMMDTypeDataExecute("PHROM0006", "20240101", "99991231", "G3600", "G3650", "", "", "", "", "", "", true,
                ref message, DatabaseFixture.Login("g36orm"));

            DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
            Assert.Equal("J1", row["Job"]);
        }

        [Fact]
        public void OrmSearchReachesObjectsBelowAuthorizedObject()
        {
            // Builds the chain of organisational units G36O1, then G36O2, then position G36P3
            // through PHROM0002 links. G36O9 has no link.
            foreach (var item in new[] { ("O", "G36O1"), ("O", "G36O2"), ("O", "G36O9"), ("P", "G36P3") })
                Row("PHROM0001", ("ObjectClass", item.Item1), ("ObjectID", item.Item2), ("StartDate", "20240101"), ("EndDate", "99991231"));
            foreach (var link in new[] { ("O", "G36O1", "O", "G36O2"), ("O", "G36O2", "P", "G36P3") })
                Row("PHROM0002", ("ObjectClass", link.Item1), ("ObjectID", link.Item2), ("RelationshipDirectory", "A"), ("RelationshipType", "001"),
                    ("StartDate", "20240101"), ("EndDate", "99991231"), ("Sequence", 1), ("RelationshipClass", link.Item3), ("RelationshipObject", link.Item4));
            AuthField("G36ORMOBJ", "ObjectID");
            Grant("g36orm1", "G36ORMROLE", "G36ORMOBJ", "ObjectID", "G36O1");
            String token = DatabaseFixture.Login("g36orm1");
            var units = new List<Dictionary<String, Object>>();
            var positions = new List<Dictionary<String, Object>>();
            var denied = new List<Dictionary<String, Object>>();
            String total = "";

            // g36orm1 is granted only G36O1, yet G36O2 below it is expected too, and G36O9 is not.
            // G36P3 is reached through G36O2, and g36orm2 has no grant and gets nothing.
            new ORM().SearchByObjectValidation("20240601", "99991231", "", "O", "O", "", "", "G36ORMOBJ", "ORGSTRUCT", "1", "0", "100000", token, ref units, ref total);
            new ORM().SearchByObjectValidation("20240601", "99991231", "G36P3", "P", "P", "", "", "G36ORMOBJ", "ORGSTRUCT", "1", "0", "100", token, ref positions, ref total);
            new ORM().SearchByObjectValidation("20240601", "99991231", "", "O", "O", "", "", "G36ORMOBJ", "ORGSTRUCT", "1", "0", "100", DatabaseFixture.Login("g36orm2"), ref denied, ref total);

            Assert.Equal(new[] { "G36O1", "G36O2" }, units.Select(x => x["ObjectID"].ToString()).OrderBy(x => x));
            Assert.Single(positions);
            Assert.Empty(denied);
            Assert.Equal("*", Assert.Single(new ORM().GetORMAutorization("O", "", token))["ObjectID"]);
        }

        [Fact]
        public void ExportMassUserResultGivesJsonRowsInTableColumns()
        {
            String error = "";

            // The JSON carries Status, which PCUSTROLE lacks, so only the table's two columns are
            // expected in the result.
            DataTable table = GetData.Instance.ExportMassUserResult("PCUSTROLE", "[{\"RoleId\":\"G36R\",\"RoleDescription\":\"x\",\"Status\":\"ok\"}]", "", ref error);

            Assert.Equal("", error);
            Assert.Equal(2, table.Columns.Count);
            Assert.Equal("G36R", Assert.Single(table.Rows.Cast<DataRow>())["RoleId"]);
        }

        [Fact]
        public void DecryptDataReturnsPlainTextOrError()
        {
            String error = "";
            String badError = "";

            String plain = GetData.Instance.DecryptData(SQLUtil.SEN("42", "DECRYPTION_KEY_PLACEHOLDER"), ref error);
            // Input that is not encrypted is expected to give an empty result and fill the error
            // argument instead of throwing.
            String bad = GetData.Instance.DecryptData("not encrypted", ref badError);

            Assert.Equal("42", plain);
            Assert.Equal("", error);
            Assert.Equal("", bad);
            Assert.NotEqual("", badError);
        }

        #endregion

        #region IDs and pay-slip password

        [Fact]
        public void GetLastObjIDGivesSuccessiveIDs()
        {
            // The counter starts at 00000041. Each call is expected to store and return the next
            // value, zero-padded to eight digits, so the calls give 00000042 and then 00000043.
            Row("PCMEPORMOBJ", ("ObjectClass", "G7"), ("LastID", "00000041"));

            String first = GetData.Instance.GetLastObjID("G7", "g37");
            String second = GetData.Instance.GetLastObjID("G7", "g37");

            Assert.Equal("00000042", first);
            Assert.Equal("00000043", second);
        }

        [Fact]
        public void GetMaxIdFileCatalogGivesHighestId()
        {
            Row("SFILECATALOG", ("Id", 370), ("FileName", "g37a"));
            Row("SFILECATALOG", ("Id", 371), ("FileName", "g37b"));
            Int32 id = 0;
            String error = "";

            // The maximum is taken over every SFILECATALOG row, including those from other tests,
            // so 371 is expected only while no test inserts a higher Id.
            GetData.Instance.GetMaxIdFileCatalog(ref id, ref error);

            Assert.Equal(371, id);
        }

        [Fact]
        public void GetPaySlipPasswordOfEmployeeAndCodeOnToday()
        {
            SolreraMessage message = new SolreraMessage();
            // The password contains an apostrophe, which must survive the insert. A null
            // message.text afterwards means the save reported no error.
            InsertData.Instance.SaveTableData("PHRPYSLIPPASS", new[] { new Dictionary<String, Object> { { "EmployeeID", "G37E" }, { "Kode", "SLIP" },
                { "StartDate", "20000101" }, { "EndDate", "99991231" }, { "Pass", "it's" } } }, ActionSave.Insert, DatabaseFixture.Login("g37pass"), ref message);
            Assert.Null(message.text);
            // This OLD row ended in 2000, so it is not valid today and its password is expected to
            // be "".
            Row("PHRPYSLIPPASS", ("EmployeeID", "G37E"), ("Kode", "OLD"), ("StartDate", "20000101"), ("EndDate", "20001231"), ("Pass", "old"));

            Assert.Equal("it's", GetData.Instance.GetPaySlipPassword("G37E", "SLIP"));
            Assert.Equal("", GetData.Instance.GetPaySlipPassword("G37E", "OLD"));
            // An employee ID carrying quotes and an OR condition is expected to match no row and
            // give "".
            Assert.Equal("", GetData.Instance.GetPaySlipPassword("G37E' OR '1'='1", "SLIP"));
        }

        #endregion
    }
}

/*
 * Drives the UploadData imports end to end: each fact writes an .xlsx workbook with NPOI, uploads
 * it under a session built here, then checks the per-row statuses returned and the rows stored,
 * read back through DatabaseFactory. Most facts run the same upload twice, first with simulate
 * true, where every row must report as it will but nothing may be stored, then for real. The
 * constructor makes sure the PA_IMPORT and OM_IMPORT authorization objects exist and logs in a
 * user granted all of both; facts that test authorization make their own narrower Session. Line
 * and the two Workbook overloads lay values out under a header, filling absent columns with empty
 * strings, and Results flattens whatever objects the upload returns into dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Service.Data.Contract;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    public class UploadDataTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Session of the all-granting user made by the constructor, used by the facts that do not
        /// test authorization.
        /// </summary>
        private readonly String token;

        public UploadDataTests()
        {
            // PA_IMPORT limits the employees and OM_IMPORT the org objects a user may upload; this user may upload all.
            if (!Rows("PCUSTAUTHORIZATIONOBJECT", "AuthorizationObjectId", "PA_IMPORT").Any())
            {
                // The check above keeps the constructor, which runs once per fact, from inserting
                // these objects twice; FieldName names the column each object limits.
                Row("PCUSTAUTHORIZATIONOBJECT", ("AuthorizationObjectId", "PA_IMPORT"), ("FieldName", "EmployeeID"));
                Row("PCUSTAUTHORIZATIONOBJECT", ("AuthorizationObjectId", "OM_IMPORT"), ("FieldName", "ObjectID"));
            }
            // "*" grants every employee and every org object.
            token = Session("*", "*");
        }

        #region helper

        /// <summary>
        /// A column named twice makes ToDictionary throw before anything is inserted.
        /// </summary>
        private static void Row(String table, params (String, Object)[] values)
        {
            DatabaseFixture.Insert(table, values.ToDictionary(x => x.Item1, x => x.Item2));
        }

        /// <summary>
        /// Reads every row of table whose field equals value, through a new DatabaseFactory
        /// instance; used to check what an upload stored.
        /// </summary>
        private static List<Dictionary<String, Object>> Rows(String table, String field, Object value)
        {
            var where = new List<WhereClause> { new WhereClause { FieldName = field, Operator = WhereClauseOperator.Equal, TargetValue = value } };
            return DatabaseFactory.Create().GetData(table, where).ToList();
        }

        /// <summary>A new user whose role grants these employees (PA_IMPORT) and org objects (OM_IMPORT).</summary>
        private static String Session(String employees, String objects)
        {
            // A random eight-character suffix keeps each session's user and role new, so no grants
            // from earlier facts apply; the role shares the user's name.
            String user = "up" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Row("SUSERPROFILE", ("UserName", user), ("RoleId", user));
            // employees and objects are stored as given, as "*", a comma list such as "MP1,MP2", a
            // single ID, or an empty string.
            Row("PCUSTPROFILE", ("RoleId", user), ("AuthorizationObjectId", "PA_IMPORT"), ("FieldName", "EmployeeID"), ("FieldValue", employees));
            Row("PCUSTPROFILE", ("RoleId", user), ("AuthorizationObjectId", "OM_IMPORT"), ("FieldName", "ObjectID"), ("FieldValue", objects));
            // Login returns the token that the uploads take.
            return DatabaseFixture.Login(user);
        }

        /// <summary>A hired employee, current in every table the employee list (PDSEMP0002) joins.</summary>
        private static void Employee(String id)
        {
            // Without these rows an upload for the ID is refused, as MS9 is with MD0008 in the
            // multi-sheet fact.
            foreach (String table in new[] { "PHRPA0001", "PHRPA0002", "PHRPA0003" })
                Row(table, ("EmployeeID", id), ("StartDate", "20000101"), ("EndDate", "99991231"));
            Row("PHRPA0015", ("EmployeeID", id), ("HiringDate", "20000101"));
        }

        private static String[] Fields(String table)
        {
            // Column names in the order of the stored table structure; used as the default header.
            return DatabaseFactory.Create().GetTableStructure(table).Select(x => x.FieldName).ToArray();
        }

        /// <summary>The cells of one line under header: the given values, "" elsewhere.</summary>
        private static String[] Line(String[] header, params (String Field, String Value)[] values)
        {
            // For each header name takes the first value given for it, else an empty string:
            // header {A, B, C} with (C, "x") gives {"", "", "x"}, and a value whose field is not
            // in the header is dropped.
            return header.Select(h => values.Where(v => v.Field == h).Select(v => v.Value).FirstOrDefault() ?? "").ToArray();
        }

        /// <summary>A workbook file with one sheet per (name, lines); the first line is the header.</summary>
        private static String Workbook(params (String Name, String[][] Lines)[] sheets)
        {
            // Every cell is written as a string, so numbers and dates reach the upload as text.
            IWorkbook workbook = new XSSFWorkbook();
            foreach (var item in sheets)
            {
                ISheet sheet = workbook.CreateSheet(item.Name);
                for (Int32 r = 0; r < item.Lines.Length; r++)
                {
                    IRow row = sheet.CreateRow(r);
                    for (Int32 c = 0; c < item.Lines[r].Length; c++)
                        row.CreateCell(c).SetCellValue(item.Lines[r][c]);
                }
            }
            // A new GUID name gives each call its own file in the output directory.
            String path = Path.Combine(AppContext.BaseDirectory, Guid.NewGuid().ToString("N") + ".xlsx");
            using (FileStream stream = File.Create(path))
                workbook.Write(stream);
            return path;
        }

        /// <summary>A workbook of the table's own columns (all of them unless header is given) and these lines.</summary>
        private static String Workbook(String table, String[] header, params (String, String)[][] lines)
        {
            // A null header means every column of the table structure.
            header = header ?? Fields(table);
            // One sheet named after the table: the header, then one line per value set.
            return Workbook((table, new[] { header }.Concat(lines.Select(x => Line(header, x))).ToArray()));
        }

        private UploadResult UploadMD(String table, Boolean simulate, String[] header, params (String, String)[][] lines)
        {
            SolreraMessage message = new SolreraMessage();
            // The fourth argument is false in every call here; simulate decides whether rows are
            // stored, and errors are read from the result rather than the message.
            return UploadData.Instance.UploadMDDataExecute(table, Workbook(table, header, lines), token, false, simulate, ref message);
        }

        /// <summary>The per-row results as dictionaries (the uploads return anonymous objects).</summary>
        private static List<Dictionary<String, Object>> Results(UploadResult result)
        {
            // Entries that are already dictionaries are kept, others are read property by property
            // through reflection, so both result shapes compare alike.
            return ((IEnumerable)result.data).Cast<Object>()
                .Select(x => x as Dictionary<String, Object> ?? x.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(x))).ToList();
        }

        /// <summary>"Status MessageID" of every row.</summary>
        private static String[] Statuses(UploadResult result)
        {
            // Trimmed so that a row with no MessageID reads as its bare status, as "Success".
            return Results(result).Select(x => (x["Status"] + " " + x["MessageID"]).Trim()).ToArray();
        }

        #endregion

        #region org structure

        [Fact]
        public void UploadORMDataExecuteSavesOrgUnitsAndPositions()
        {
            Row("PHROM0001", ("ObjectClass", "O"), ("ObjectID", "19000001"), ("StartDate", "20000101"), ("EndDate", "99991231"), ("Abbreviation", "HO"));
            // This session grants only org object 19000001; row 3 names no parent at all and is
            // the one refused with ORMUPLOADAUTH.
            String session = Session("", "19000001");
            String[] header = { "RecordNo", "ParentRecordNo", "StartDate", "EndDate", "ObjectID", "ObjectClass", "ParentObjectID", "ParentObjectClass", "Abbreviation", "Description", "PositionHead" };
            // RecordNo numbers the rows inside the sheet; row 2 finds its parent through
            // ParentRecordNo 1 rather than an ID, and the lines are not in RecordNo order.
            String[][] lines = {
                new[] { "4", "", "20240101", "20251231", "", "P", "19000001", "O", "HOCLERK", "Head office clerk", "" },
                new[] { "1", "", "20240101", "20251231", "", "O", "19000001", "O", "SALES", "Sales", "" },
                new[] { "2", "1", "20240101", "20251231", "", "P", "", "O", "SMGR", "Sales manager", "1" },
                new[] { "3", "", "20240101", "20251231", "", "O", "", "", "ROOT", "Other root", "" } };
            // The lines are filled in under the columns of the template that GetData exports for the upload.
            Directory.CreateDirectory("upload");
            SolreraMessage exportMessage = new SolreraMessage();
            String error = "";
            // ExportMDNew builds the upload template for PDSORMUPLOAD and GetDataFromExcel reads
            // it back; only its column names are used.
            String[] template = GetData.Instance.GetDataFromExcel(GetData.Instance.ExportMDNew("PDSORMUPLOAD", "", "", "", "", "", "", "", "", "", "", false,
                ref exportMessage, session).data.ToString(), ref error).Columns.Cast<System.Data.DataColumn>().Select(x => x.ColumnName).ToArray();
            // Each line is zipped with header into (name, value) pairs and laid out under the
            // template's columns, so the template's column order and any extra columns do not
            // matter.
            String path = Workbook(("ORM", new[] { template }.Concat(lines.Select(x => Line(template, header.Zip(x, (h, v) => (h, v)).ToArray()))).ToArray()));

            List<Dictionary<String, Object>> saved = null;
            foreach (Boolean simulate in new[] { true, false })
            {
                SolreraMessage message = new SolreraMessage();
                // The sheet name ORM must match the one given to Workbook.
                UploadResult result = UploadData.Instance.UploadORMDataExecute("PDSORMUPLOAD", "ORM", path, session, false, simulate, ref message);

                // Statuses follow the sheet order, not the RecordNo order.
                Assert.Equal(new[] { "Success", "Success", "Success", "Error ORMUPLOADAUTH" }, Statuses(result));
                // The simulated pass stores nothing; the real pass stores the SALES unit once.
                Assert.Equal(simulate ? 0 : 1, Rows("PHROM0001", "Abbreviation", "SALES").Count);
                // Only the real pass's results survive the loop, and their ID column holds the new
                // object IDs.
                saved = Results(result);
            }
            // The clerk and the unit hang under the parent given by ID (found by the period that holds theirs), the position under the unit of row 1.
            String clerk = saved[0]["ID"].ToString(), unit = saved[1]["ID"].ToString(), position = saved[2]["ID"].ToString();
            // Relations are stored from each parent to its child, and for the position also back
            // from the position to its unit.
            Assert.Contains(Rows("PHROM0002", "ObjectID", "19000001"), x => x["RelationshipObject"].ToString() == clerk);
            Assert.Contains(Rows("PHROM0002", "ObjectID", "19000001"), x => x["RelationshipObject"].ToString() == unit);
            Assert.Contains(Rows("PHROM0002", "ObjectID", unit), x => x["RelationshipObject"].ToString() == position);
            Assert.Contains(Rows("PHROM0002", "ObjectID", position), x => x["RelationshipObject"].ToString() == unit);
            // The PositionHead 1 of row 2 is kept on the position's PHROM0001 row.
            Assert.Equal("1", Rows("PHROM0001", "ObjectID", position).Single()["PositionHead"]);
        }

        #endregion

        #region pictures and documents

        [Fact]
        public void UploadMassPictureSavesPicturesAndDocuments()
        {
            // Three hired employees, of which the session below grants only MP1 and MP2.
            foreach (String id in new[] { "MP1", "MP2", "MP3" })
                Employee(id);
            String session = Session("MP1,MP2", "");
            String pictures = Path.Combine(AppContext.BaseDirectory, "mp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pictures);
            // The folder holds one file per case: a valid picture, one of 1000001 bytes, an .exe,
            // one for an employee outside the grant, and one with no extension at all.
            File.WriteAllBytes(Path.Combine(pictures, "MP1.jpg"), new Byte[] { 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(pictures, "MP2.png"), new Byte[1000001]);
            File.WriteAllBytes(Path.Combine(pictures, "MP2.exe"), new Byte[] { 4 });
            File.WriteAllBytes(Path.Combine(pictures, "MP3.jpg"), new Byte[] { 5 });
            File.WriteAllBytes(Path.Combine(pictures, "MP1"), new Byte[] { 7 });
            // Documents go in a separate folder next to it.
            String documents = pictures + "doc";
            Directory.CreateDirectory(documents);
            File.WriteAllBytes(Path.Combine(documents, "MP1.pdf"), new Byte[] { 6 });

            foreach (Boolean simulate in new[] { true, false })
            {
                // File type 01 stores pictures; the results are sorted because their order is not
                // checked.
                String[] result = Results(UploadData.Instance.UploadMassPicture(pictures, "01", session, false, simulate))
                    .Select(x => x["EmployeeID"] + " " + x["Status"] + " " + x["Notes"]).OrderBy(x => x).ToArray();

                // The Notes are empty on success, the BSMAXFILE text for the large file, "System
                // not supported" followed by the extension (empty for the bare MP1, which gets its
                // own result), and the authorization message naming MP3.
                Assert.Equal(new[] { "MP1 success ", "MP1 failed System not supported ", "MP2 failed " + GetMessage.Get("BSMAXFILE", "EN").text, "MP2 failed System not supported .exe",
                    "MP3 failed " + GetMessage.GetMessageWithParam("MDCKAUTHORIZATION", "EN", "EmployeeID $MP3").text }.OrderBy(x => x), result);
                // Nothing is written while simulating; afterwards MP1.jpg is catalogued once and
                // named as the employee's Picture.
                Assert.Equal(simulate ? 0 : 1, Rows("SFILECATALOG", "FileName", "MP1.jpg").Count);
                Assert.Equal(simulate ? "" : "MP1.jpg", Rows("PHRPA0001", "EmployeeID", "MP1").Single()["Picture"]);
            }
            Dictionary<String, Object> picture = Rows("SFILECATALOG", "FileName", "MP1.jpg").Single();
            // A .jpg is catalogued as image/jpg with the file's own bytes.
            Assert.Equal("image/jpg", picture["ContentType"]);
            Assert.Equal(new Byte[] { 1, 2, 3 }, picture["FileData"]);
            // PHRPA0001.FileID points at the catalogue row's Id.
            Assert.Equal(picture["Id"].ToString(), Rows("PHRPA0001", "EmployeeID", "MP1").Single()["FileID"].ToString());

            // File type 02 stores documents instead: a PHRPA0037 row with the type, the file name
            // and an open end date, linked to its own catalogue row.
            Assert.Equal("success", Results(UploadData.Instance.UploadMassPicture(documents, "02", session, false, false)).Single()["Status"]);
            Dictionary<String, Object> document = Rows("PHRPA0037", "EmployeeID", "MP1").Single();
            Assert.Equal(new Object[] { "02", "MP1.pdf", "99991231" }, new[] { document["FileType"], document["FileName"], document["EndDate"] });
            Assert.Equal(Rows("SFILECATALOG", "FileName", "MP1.pdf").Single()["Id"].ToString(), document["FileID"].ToString());
        }

        #endregion

        #region org master-data types

        [Fact]
        public void UploadORMMDTypeSavesTableOfObjects()
        {
            // Object 29000001 exists in PHROM0001, while 29000009 does not.
            Row("PHROM0001", ("ObjectClass", "P"), ("ObjectID", "29000001"), ("StartDate", "20000101"), ("EndDate", "99991231"), ("Abbreviation", "POS1"));
            String path = Workbook("PHROM0006", null,
                new[] { ("ObjectClass", "P"), ("ObjectID", "29000001"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("Job", "J1"), ("VacancyStatus", "V") },
                new[] { ("ObjectClass", "P"), ("ObjectID", "29000009"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("Job", "J1"), ("VacancyStatus", "V") });

            foreach (Boolean simulate in new[] { true, false })
            {
                SolreraMessage message = new SolreraMessage();
                UploadResult result = UploadData.Instance.UploadORMMDType("PHROM0006", path, token, false, simulate, ref message);

                // Even under the all-granting token, the row for the object with no PHROM0001 row
                // fails with ORMUPLOADAUTH.
                Assert.Equal(new[] { "Success", "Error ORMUPLOADAUTH" }, Statuses(result));
                Assert.Equal(simulate ? 0 : 1, Rows("PHROM0006", "ObjectID", "29000001").Count);
            }
            // The stored row keeps the uploaded Job.
            Assert.Equal("J1", Rows("PHROM0006", "ObjectID", "29000001").Single()["Job"]);
        }

        #endregion

        #region master data

        /// <summary>
        /// Columns of the hiring sheet; EmployeeID is left empty for a new employee.
        /// </summary>
        private static readonly String[] Hiring = { "EmployeeID", "HiringDate", "FullName", "Gender", "BirthDate" };

        [Fact]
        public void UploadMDDataExecuteSavesEveryKindOfMasterData()
        {
            // MD1 gives the PHRPA0002 upload a period to split, and company C1 uses chart COA1 for
            // the GL account below.
            Employee("MD1");
            Row("PCMFICOMPCOA", ("CompanyID", "C1"), ("COAID", "COA1"));
            // Each entry holds the table, a header (null for all columns), the one line to upload,
            // and a count of the rows it should leave.
            var uploads = new (String Table, String[] Header, (String, String)[] Line, Func<Int32> Saved)[]
            {
                ("PHRPA0015", Hiring, new[] { ("HiringDate", "20240101"), ("FullName", "Ann Lee"), ("Gender", "02"), ("BirthDate", "19900101") },
                    () => Rows("PHRPA0001", "FullName", "Ann Lee").Count),
                ("PCMFILOCOAGL", null, new[] { ("GlAccount", "610000"), ("COAID", "COA1"), ("Description", "Salaries") },
                    () => Rows("PCMFILOCOAGL", "GlAccount", "610000").Count),
                ("PHRPYCU0300", null, new[] { ("WageTypeDefinition", "1000"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("Valuation", "I1") },
                    () => Rows("PHRPYCU0300", "WageTypeDefinition", "1000").Count),
                ("PTRFICOMPACCBALANCE", null, new[] { ("FiscalYear", "2024"), ("FiscalPeriod", "01"), ("CompanyID", "C1"), ("GlAccount", "610000"),
                    ("BusinessUnit", "BU1"), ("CostCenter", "CC1"), ("SLType", "S"), ("SLID", "SL1"), ("Debit", "100") },
                    () => Rows("PTRFICOMPACCBALANCE", "SLID", "SL1").Count),
                ("PMDSL0001", null, new[] { ("Description", "Vendor A") }, () => Rows("PMDSL0001", "Description", "Vendor A").Count),
                ("PHRPA0002", null, new[] { ("EmployeeID", "MD1"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("CompanyID", "C1") },
                    () => Rows("PHRPA0002", "CompanyID", "C1").Count)
            };
            // All six uploads run simulated first, storing nothing, then for real, storing one row
            // each.
            foreach (Boolean simulate in new[] { true, false })
            {
                foreach (var upload in uploads)
                {
                    Assert.Equal("Success", Statuses(UploadMD(upload.Table, simulate, upload.Header, upload.Line)).Single());
                    Assert.Equal(simulate ? 0 : 1, upload.Saved());
                }
            }
            // Hiring numbers the employee and starts the personal data on the hiring date; hiring again replaces the row.
            String hired = Rows("PHRPA0001", "FullName", "Ann Lee").Single()["EmployeeID"].ToString();
            // The hiring date stored under the generated ID is the uploaded one.
            Assert.Equal("20240101", Rows("PHRPA0015", "EmployeeID", hired).Single()["HiringDate"]);
            // Passing the generated ID back makes a second upload replace the hiring row: Single
            // still holds and the date moves.
            Assert.Equal("Success", Statuses(UploadMD("PHRPA0015", false, Hiring, new[] { ("EmployeeID", hired), ("HiringDate", "20240201"), ("FullName", "Ann Lee") })).Single());
            Assert.Equal("20240201", Rows("PHRPA0015", "EmployeeID", hired).Single()["HiringDate"]);
            // The GL account reaches the companies of its chart; uploading it or a balance again replaces the stored row.
            Assert.Equal("Salaries", Rows("PCMFICOMPGL", "GlAccount", "610000").Single()["Description"]);
            // Uploading the same GL account with a new description rewrites the company copy as
            // well.
            Assert.Equal("Success", Statuses(UploadMD("PCMFILOCOAGL", false, null, new[] { ("GlAccount", "610000"), ("COAID", "COA1"), ("Description", "Wages") })).Single());
            Assert.Equal("Wages", Rows("PCMFICOMPGL", "GlAccount", "610000").Single()["Description"]);
            // The balance is sent again from uploads[3] with Debit changed from 100 to 250; a
            // single row remains, holding 250.
            Assert.Equal("Success", Statuses(UploadMD("PTRFICOMPACCBALANCE", false, null, uploads[3].Line.Select(x => x.Item1 == "Debit" ? (x.Item1, "250") : x).ToArray())).Single());
            Assert.Equal(250m, Convert.ToDecimal(Rows("PTRFICOMPACCBALANCE", "SLID", "SL1").Single()["Debit"]));
            // The sub-ledger gets the next number of its range; the assignment is split at the uploaded start.
            Assert.Equal("0000000001", Rows("PMDSL0001", "Description", "Vendor A").Single()["SubLedgerID"]);
            // MD1's open period is cut to end the day before the uploaded start, and the uploaded
            // period follows it.
            Assert.Equal(new[] { "20000101-20231231", "20240101-99991231" },
                Rows("PHRPA0002", "EmployeeID", "MD1").Select(x => x["StartDate"] + "-" + x["EndDate"]).OrderBy(x => x));

            // Project engagements: an open row (no request) is replaced, one under a request is kept.
            Row("PROJECTENGAGEMENT", ("Assignment_Code", "A1"), ("AP", "01"), ("Description", "Old"));
            // A2 carries a RequestID, which keeps it from being replaced.
            Row("PROJECTENGAGEMENT", ("Assignment_Code", "A2"), ("AP", "01"), ("Description", "Old"), ("RequestID", "R1"));
            UploadResult projects = UploadMD("PROJECTENGAGEMENT", false, null, new[] { ("Assignment_Code", "A1"), ("AP", "01"), ("Description", "New") },
                new[] { ("Assignment_Code", "A2"), ("AP", "01"), ("Description", "New") }, new[] { ("Assignment_Code", "A3"), ("AP", "01"), ("Description", "New") });
            // A2 is refused while A1 is replaced and A3 added.
            Assert.Equal(new[] { "Success", "Error / Already Axist", "Success" }, Statuses(projects));
            Assert.Equal(new[] { "New", "Old", "New" }, new[] { "A1", "A2", "A3" }.Select(x => Rows("PROJECTENGAGEMENT", "Assignment_Code", x).Single()["Description"]));
        }

        [Fact]
        public void UploadMDDataExecuteReportsEachRowsErrors()
        {
            // A template column missing stops the upload before any row.
            UploadResult missing = UploadMD("PHRPYCU0300", false, Fields("PHRPYCU0300").Where(x => x != "Valuation").ToArray(), new[] { ("WageTypeDefinition", "2000") });
            // A missing column fails the whole upload with message 000005 and no per-row results.
            Assert.Empty(Results(missing));
            Assert.Equal("000005", missing.message.id);
            Assert.Empty(Rows("PHRPYCU0300", "WageTypeDefinition", "2000"));

            // Every row is checked on its own: a bad date and a value outside the fixed list do not stop the good row.
            UploadResult rows = UploadMD("PHRPYCU0300", false, null,
                new[] { ("WageTypeDefinition", "2001"), ("StartDate", "20241301"), ("EndDate", "99991231"), ("Valuation", "I1") },
                new[] { ("WageTypeDefinition", "2002"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("Valuation", "X9") },
                new[] { ("WageTypeDefinition", "2003"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("Valuation", "I2") });
            // No is the row's number in the sheet; month 13 fails MDDATE and X9 fails MDCKCOMBO,
            // while row 3 is still saved.
            Assert.Equal(new[] { "1 Error MDDATE", "2 Error MDCKCOMBO", "3 Success" }, Results(rows).Select(x => (x["No"] + " " + x["Status"] + " " + x["MessageID"]).Trim()));
            Assert.Equal(new[] { 0, 0, 1 }, new[] { "2001", "2002", "2003" }.Select(x => Rows("PHRPYCU0300", "WageTypeDefinition", x).Count));

            // A sub-ledger row that fails its check leaves the stored row alone.
            Row("PMDSL0001", ("SubLedgerID", "SL0099"), ("Description", "Kept"));
            // A 256-character description fails MDCKLENGTH, and the existing row keeps its
            // description.
            Assert.Equal("Error MDCKLENGTH", Statuses(UploadMD("PMDSL0001", false, null, new[] { ("SubLedgerID", "SL0099"), ("Description", new String('x', 256)) })).Single());
            Assert.Equal("Kept", Rows("PMDSL0001", "SubLedgerID", "SL0099").Single()["Description"]);

            // A hiring row that fails while the employee is written is reported, not dropped (here the sheet also carries StartDate).
            Assert.Equal("Error", Statuses(UploadMD("PHRPA0015", false, Hiring.Concat(new[] { "StartDate" }).ToArray(),
                new[] { ("EmployeeID", "HX1"), ("HiringDate", "20240101"), ("FullName", "Cy Dee"), ("StartDate", "20240101") })).Single());

            // The employee authorization compares whole IDs: E10 does not let E1 through.
            SolreraMessage message = new SolreraMessage();
            // A grant of E10 must not cover E1, so the row fails MDCKAUTHORIZATION and nothing is
            // stored.
            String path = Workbook("PHRPA0015", Hiring, new[] { ("EmployeeID", "E1"), ("HiringDate", "20240101"), ("FullName", "Bo Kim") });
            Assert.Equal("Error MDCKAUTHORIZATION", Statuses(UploadData.Instance.UploadMDDataExecute("PHRPA0015", path, Session("E10", ""), false, false, ref message)).Single());
            Assert.Empty(Rows("PHRPA0015", "EmployeeID", "E1"));
        }

        #endregion

        #region header and detail sheets

        /// <summary>Creates a table as a caller of InsertData does: the keys first, HeaderSequence and Line as numbers.</summary>
        private void CreateTable(String table, String[] keys, params String[] fields)
        {
            // Keys come first and are primary and not null; HeaderSequence and Line get type 11
            // and every other column type 10, all of length 20.
            var structure = keys.Select(x => (Name: x, Key: true)).Concat(fields.Select(x => (Name: x, Key: false))).Select(x => new Dictionary<String, Object>
            {
                { "TableName", table }, { "FieldName", x.Name }, { "DataType", x.Name == "HeaderSequence" || x.Name == "Line" ? "11" : "10" }, { "Length", "20" },
                { "Prec", "0" }, { "Scale", "0" }, { "AllowNull", x.Key ? "0" : "1" }, { "IsPrimaryKey", x.Key ? "1" : "0" }, { "IsIdentity", "0" },
                { "IsIndexKey", "0" }, { "IsDescIndexKey", "0" }
            });
            // The table's form row: description equal to its name, type 01, no time constraint.
            var form = new[] { new Dictionary<String, Object> { { "TableName", table }, { "TableDescription", table }, { "TableType", "01" }, { "TimeConstraint", "" } } };
            SolreraMessage message = new SolreraMessage();
            InsertData.Instance.CreateNewTable(table, form, structure, token, ref message);
            // A null message text means the table was created.
            Assert.Null(message.text);
        }

        [Fact]
        public void UploadMultiSheetMDDataExecuteLinksDetailsToHeadersByUID()
        {
            Employee("MS1");
            // The header table is keyed by employee and HeaderSequence and the detail adds Line;
            // UID is a plain column that links details to headers.
            CreateTable("ZUPHEADER", new[] { "EmployeeID", "HeaderSequence" }, "UID", "Title");
            CreateTable("ZUPDETAIL", new[] { "EmployeeID", "HeaderSequence", "Line" }, "UID", "Amount");
            // HeaderSequence is left blank on every line for the upload to fill; MS9 is not hired
            // and U7 names no header.
            String path = Workbook(
                ("ZUPHEADER", new[] { new[] { "EmployeeID", "HeaderSequence", "UID", "Title" },
                    new[] { "MS1", "", "U1", "First" }, new[] { "MS1", "", "U2", "Second" }, new[] { "MS9", "", "U3", "Not hired" } }),
                ("ZUPDETAIL", new[] { new[] { "EmployeeID", "HeaderSequence", "Line", "UID", "Amount" },
                    new[] { "MS1", "", "1", "U1", "10" }, new[] { "MS1", "", "2", "U1", "20" }, new[] { "MS1", "", "1", "U2", "30" }, new[] { "MS1", "", "1", "U7", "40" } }));

            foreach (Boolean simulate in new[] { true, false })
            {
                SolreraMessage message = new SolreraMessage();
                UploadResult result = UploadData.Instance.UploadMultiSheetMDDataExecute(path, token, false, simulate, ref message);

                // Header rows report first, then details: MS9 fails MD0008 and the U7 detail fails
                // UP0002.
                Assert.Equal(new[] { "Success", "Success", "Error MD0008", "Success", "Success", "Success", "Error UP0002" }, Statuses(result));
                Assert.Equal(simulate ? 0 : 2, Rows("ZUPHEADER", "EmployeeID", "MS1").Count);
            }
            // The headers are numbered per employee from 1; each detail takes the number of the header with its UID.
            Assert.Equal(new[] { "1 U1", "2 U2" }, Rows("ZUPHEADER", "EmployeeID", "MS1").Select(x => x["HeaderSequence"] + " " + x["UID"]).OrderBy(x => x));
            // Both details of U1 take HeaderSequence 1 and the one of U2 takes 2, the numbers
            // their headers got.
            Assert.Equal(new[] { "1 U1 10", "1 U1 20", "2 U2 30" },
                Rows("ZUPDETAIL", "EmployeeID", "MS1").Select(x => x["HeaderSequence"] + " " + x["UID"] + " " + x["Amount"]).OrderBy(x => x));
        }

        #endregion

        #region initial payroll cumulatives

        [Fact]
        public void UploadInitPayCummSavesFourEncryptedRowsPerEmployee()
        {
            // One employee's cumulative amounts up to period 202312.
            var cumulative = new[] { ("EmployeeID", "IC1"), ("LastPeriod", "202312"), ("TotReg", "1000"), ("TotIrreg", "200"), ("RegNonTax", "100"),
                ("PreTaxDed", "50"), ("IrregNonTax", "20"), ("FuncCostReg", "30"), ("FuncCostIrreg", "10"), ("TaxReg", "40"), ("TaxIrreg", "5") };
            // The second row repeats the employee, so its rows exist already; the third lacks the amounts.
            String path = Workbook("INITPAYCUM", null, cumulative, cumulative, new[] { ("EmployeeID", "IC2"), ("LastPeriod", "202312") });

            foreach (Boolean simulate in new[] { true, false })
            {
                SolreraMessage message = new SolreraMessage();
                // The rows land in PHRPYTR0301CUM.
                UploadResult result = UploadData.Instance.UploadInitPayCumm("PHRPYTR0301CUM", path, token, false, simulate, ref message);

                // Row 2 repeats IC1: while simulating nothing is stored, so it passes, but for
                // real it meets IC1's rows and fails; row 3 lacks the amounts and fails in both
                // passes.
                Assert.Equal(new[] { "Success", simulate ? "Success" : "Error", "Error" }, Results(result).Select(x => x["Status"]));
                // Four rows per employee, stored only in the real pass.
                Assert.Equal(simulate ? 0 : 4, Rows("PHRPYTR0301CUM", "EmployeeID", "IC1").Count);
            }
            // Taxable income = total - non-taxable - deductions - function costs; the taxes as given; all encrypted.
            Assert.Equal(new[] { "9101 820", "9102 170", "9201 40", "9202 5" }, Rows("PHRPYTR0301CUM", "EmployeeID", "IC1")
                .Select(x => x["WageType"] + " " + SQLUtil.SDE(x["Amount"].ToString(), "ENCRYPTION_KEY_PLACEHOLDER")).OrderBy(x => x));
            // Worked through: 9101 is 1000 - 100 - 50 - 30 = 820 from the regular columns, 9102 is
            // 200 - 20 - 10 = 170 from the irregular ones, and 9201 and 9202 are TaxReg 40 and
            // TaxIrreg 5; SQLUtil.SDE with the key reads each Amount back. Every row also takes
            // year 2023 and month 12 from LastPeriod, and currency IDR.
            Assert.All(Rows("PHRPYTR0301CUM", "EmployeeID", "IC1"), x => Assert.Equal("2023 12 IDR", x["PayPeriodYear"] + " " + x["PayPeriodMonth"] + " " + x["Currency"]));
        }

        #endregion
    }
}

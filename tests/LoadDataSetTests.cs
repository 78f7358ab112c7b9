/*
 * Integration tests for the LoadDataSet queries. Each test seeds rows into the shared fixture
 * database through Row and then calls LoadDataSet methods, most of them with a comma-separated
 * Field[op]Value filter string. It asserts on the returned rows, which are read as dictionaries
 * keyed by column name. Person, Flow, Task, Pic and Approver wrap Row for tables that recur.
 * Values turns one result column into a sorted list, so the comparisons do not depend on row
 * order. Tests seed their own distinct IDs, and some checks read rows no test inserts, such as the
 * fixed first label and the configured user role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    /// <summary>
    /// xUnit hands every test in this class the same DatabaseFixture instance through
    /// IClassFixture.
    /// </summary>
    public class LoadDataSetTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Today's date as the DB8 string from DateConverter, compared with StartDate in the travel
        /// filters; being static readonly, it is computed once when the class is first used, not
        /// once per test.
        /// </summary>
        private static readonly String Today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

        // Inserts one row given as name, value, name, value, …
        private static void Row(String table, params Object[] pairs)
        {
            // Names become keys and values keep their CLR type, such as Int32 for Sequence and
            // String for the dates, so the fixture's Insert receives each column with the type
            // given here.
            var row = new Dictionary<String, Object>();
            // Pairs are consumed two at a time. An odd count throws IndexOutOfRangeException on
            // pairs[i + 1], a non-string name throws InvalidCastException, and a repeated name
            // throws ArgumentException from Dictionary.Add.
            for (Int32 i = 0; i < pairs.Length; i += 2)
                row.Add((String)pairs[i], pairs[i + 1]);
            DatabaseFixture.Insert(table, row);
        }

        /// <summary>
        /// Seeds a PHRPA0001 personal-data row with fixed start and birth dates; endDate defaults
        /// to the same 99991231 end date the other seeded rows use, and the birth date feeds the
        /// Password check.
        /// </summary>
        private static void Person(String employeeId, String fullName, String endDate = "99991231")
        {
            Row("PHRPA0001", "EmployeeID", employeeId, "StartDate", "20000101", "EndDate", endDate, "FullName", fullName, "BirthDate", "19900101");
        }

        /// <summary>
        /// Reads one column from every row with ToString and sorts the strings, so a test compares
        /// the set of values whatever order the query returns; a row without the column throws
        /// KeyNotFoundException.
        /// </summary>
        private static List<String> Values(IEnumerable<Dictionary<String, Object>> rows, String column)
        {
            return rows.Select(x => x[column].ToString()).OrderBy(x => x).ToList();
        }

        /// <summary>
        /// DS4's period has already ended and it is expected in neither data set; DS5 is removed
        /// from the first query by its [&lt;&gt;] condition but still counts in the birth-place
        /// totals.
        /// </summary>
        [Fact]
        public void DemographicDataSetsCountCurrentEmployees()
        {
            Row("PHRPA0001", "EmployeeID", "DS1", "StartDate", "20000101", "EndDate", "99991231", "BirthDate", "19900101", "BirthPlace", "Bandung");
            Row("PHRPA0001", "EmployeeID", "DS2", "StartDate", "20000101", "EndDate", "99991231", "BirthDate", "19850601", "BirthPlace", "Bandung");
            Row("PHRPA0001", "EmployeeID", "DS3", "StartDate", "20000101", "EndDate", "99991231", "BirthDate", "19850601", "BirthPlace", "Jakarta");
            Row("PHRPA0001", "EmployeeID", "DS4", "StartDate", "20000101", "EndDate", "20001231", "BirthDate", "19850601", "BirthPlace", "Bandung");
            // DS5's name and birth place contain apostrophes, and the exact-match filters further
            // down must still find this row.
            Row("PHRPA0001", "EmployeeID", "DS5", "StartDate", "20000101", "EndDate", "99991231", "FullName", "O'Brien", "BirthDate", "19850601", "BirthPlace", "Cote d'Ivoire");

            // the filter is the caller's Field[op]Value list, its values bound as parameters
            var people = LoadDataSet.Instance.DataSet1("EmployeeID[like]DS%,EmployeeID[<>]DS5");
            // No seeded row is from Surabaya, so this condition removes nothing and the counts
            // come from DS1 to DS5 alone.
            var places = LoadDataSet.Instance.DataSetBirthPlace("BirthPlace[<>]Surabaya");

            // DS4 drops out as no longer current and DS5 by EmployeeID[<>]DS5, leaving three of
            // the five IDs.
            Assert.Equal(new List<String> { "DS1", "DS2", "DS3" }, Values(people, "EmployeeID"));
            // DS1 was born on the first day of a year, so its age equals the current year minus
            // 1990 at any point in the year.
            Assert.Equal((DateTime.Now.Year - 1990).ToString(), people.Single(x => x["EmployeeID"].ToString() == "DS1")["Age"].ToString());
            // Bandung totals 2 from DS1 and DS2; DS4 is also from Bandung, but its ended period
            // keeps it out of the count.
            Assert.Equal("2", places.Single(x => x["BirthPlace"].ToString() == "Bandung")["Value"].ToString());
            Assert.Equal("1", places.Single(x => x["BirthPlace"].ToString() == "Jakarta")["Value"].ToString());
            // The apostrophe in O'Brien must reach the comparison unchanged and match DS5 alone.
            Assert.Equal("DS5", LoadDataSet.Instance.DataSet1("FullName[=]O'Brien").Single()["EmployeeID"]);
            Assert.Equal("1", LoadDataSet.Instance.DataSetBirthPlace("BirthPlace[=]Cote d'Ivoire").Single()["Value"].ToString());
            // Age and Value are numbers computed in the query: the filter's text value compares with them as a number
            Assert.Equal(new List<String> { "DS2", "DS3", "DS5" }, Values(LoadDataSet.Instance.DataSet1("EmployeeID[like]DS%,Age[>=]" + (DateTime.Now.Year - 1987)), "EmployeeID"));
            // Only Bandung reaches 2, while Jakarta and Cote d'Ivoire count 1 each, so exactly one
            // row remains.
            Assert.Equal("Bandung", LoadDataSet.Instance.DataSetBirthPlace("Value[>=]2").Single()["BirthPlace"]);
        }

        [Fact]
        public void MasterDataScreenAndWizardConfiguration()
        {
            // The module type row supplies the MenuID expected on the header row.
            Row("PCMEPMODULETYPE", "ModuleType", "TQ", "MenuID", "M_TQ", "Description", "Test module");
            // Amount and Notes share FieldReference TESTAMOUNT, but Notes is inactive, and the
            // header query is expected to return only the active Amount field.
            Row("PCMEPMDHEADER", "ModuleType", "TQ", "TableName", "PTESTMD", "Field", "Amount", "FieldReference", "TESTAMOUNT", "Column", "1", "Sequence", 1, "Active", "1");
            Row("PCMEPMDHEADER", "ModuleType", "TQ", "TableName", "PTESTMD", "Field", "Notes", "FieldReference", "TESTAMOUNT", "Column", "1", "Sequence", 2, "Active", "0");
            // Supplies TableRef PTESTREF for Amount, matched on TableName and FieldName.
            Row("SDATATABLEFIELD", "TableName", "PTESTMD", "FieldName", "Amount", "TableRef", "PTESTREF", "SearchType", "0");
            // The EN caption is keyed by the FieldReference TESTAMOUNT, not by the field name, and
            // LangId[=]EN in the filter selects it.
            Row("SDATAFIELDREFTXT", "FieldName", "TESTAMOUNT", "LangId", "EN", "ScreenCaption", "Amount paid");
            // Wizard defaults name PCMFUNC entries: StartDate points to the active TESTTODAY and
            // Amount to the inactive TESTOFF.
            Row("PHRPAWIZFIELD", "Wizard", "WZ1", "TableReference", "PTESTMD", "Field", "StartDate", "DefaultValue", "TESTTODAY");
            Row("PHRPAWIZFIELD", "Wizard", "WZ1", "TableReference", "PTESTMD", "Field", "Amount", "DefaultValue", "TESTOFF");
            Row("PCMFUNC", "FuncName", "TESTTODAY", "FunctionCode", "today()", "ACTIVE", "1");
            Row("PCMFUNC", "FuncName", "TESTOFF", "FunctionCode", "zero()", "ACTIVE", "0");
            // Inserted in reverse Sequence order, so insertion order alone would put PTESTMD2
            // first.
            Row("PCMEPMDLIST", "TableName", "PTESTMD2", "ModuleType", "TQ", "Sequence", 2, "LabelName", "Second");
            Row("PCMEPMDLIST", "TableName", "PTESTMD", "ModuleType", "TQ", "Sequence", 1, "LabelName", "First");

            // Single() fails the test if the inactive Notes field comes back as well.
            var header = LoadDataSet.Instance.GetHeaderMD("ModuleType[=]TQ,LangId[=]EN").Single();
            // The wizard rows are keyed by FieldName; a repeated FieldName would make ToDictionary
            // throw.
            var wizard = LoadDataSet.Instance.GetWizardParam("Wizard[=]WZ1").ToDictionary(x => x["FieldName"].ToString(), x => x["FunctionCode"].ToString());
            var tables = LoadDataSet.Instance.PDSPA0013("ModuleType[=]TQ");
            var labels = LoadDataSet.Instance.PDSCM0003("ModuleType[=]TQ");

            Assert.Equal("Amount", header["FieldName"]);
            Assert.Equal("Amount paid", header["ScreenCaption"]);
            Assert.Equal("PTESTREF", header["TableRef"]);
            Assert.Equal("M_TQ", header["MenuID"]);
            Assert.Equal("today()", wizard["StartDate"]);
            // The inactive TESTOFF function yields an empty FunctionCode rather than zero().
            Assert.Equal("", wizard["Amount"]);
            // PDSPA0013 is expected to list the module's tables by Sequence: PTESTMD (1) before
            // PTESTMD2 (2), the reverse of insertion order.
            Assert.Equal(new[] { "PTESTMD", "PTESTMD2" }, tables.Select(x => x["TableName"].ToString()));
            // The first label is a fixed Hiring entry for PHRPA0015 that this test never inserts;
            // the seeded labels follow it.
            Assert.Equal("Hiring", labels[0]["LabelName"]);
            Assert.Equal("PHRPA0015", labels[0]["TableName"]);
            // Values sorts, so only the set of remaining labels is checked, not their Sequence
            // order.
            Assert.Equal(new List<String> { "First", "Second" }, Values(labels.Skip(1), "LabelName"));
        }

        [Fact]
        public void PublishedVacanciesWithJobTitleAndRequirements()
        {
            // RP1 and RP2 hold the same job RJ1 and are both published but differ in
            // VacancyStatus; the title query is expected to return RP1 alone.
            Row("PHROM0006", "ObjectClass", "P", "ObjectID", "RP1", "StartDate", "20000101", "EndDate", "99991231", "Job", "RJ1", "VacancyStatus", "V", "RecPublish", "1");
            Row("PHROM0006", "ObjectClass", "P", "ObjectID", "RP2", "StartDate", "20000101", "EndDate", "99991231", "Job", "RJ1", "VacancyStatus", "O", "RecPublish", "1");
            Row("PHROM0001", "ObjectClass", "P", "ObjectID", "RP1", "StartDate", "20000101", "EndDate", "99991231", "ObjectDescription", "Engineer");
            // Links job RJ1 to level RL1 and function RF1, whose descriptions come from
            // PHROMJOBLVL and PHROMJOBFUNCT.
            Row("PHROM0018", "ObjectID", "RJ1", "StartDate", "20000101", "EndDate", "99991231", "JobLevel", "RL1", "JobFunction", "RF1");
            Row("PHROMJOBLVL", "JobLevel", "RL1", "StartDate", "20000101", "EndDate", "99991231", "JobLevelDescription", "Senior");
            Row("PHROMJOBFUNCT", "JobFunction", "RF1", "StartDate", "20000101", "EndDate", "99991231", "JobFunctionDesc", "Engineering");
            // A relationship from job RJ1 to object RQ1; RQ1's PHROM0001 description is the
            // expected requirement text.
            Row("PHROM0008", "ObjectClass", "J", "ObjectID", "RJ1", "StartDate", "20000101", "EndDate", "99991231", "Sequence", 1, "QualType", "0001", "RelationshipClass", "Q", "RelationshipObject", "RQ1");
            Row("PHROM0001", "ObjectClass", "Q", "ObjectID", "RQ1", "StartDate", "20000101", "EndDate", "99991231", "ObjectDescription", "Driving licence");

            var title = LoadDataSet.Instance.GetAllJobTitle("JobID[=]RJ1").Single();
            // GetAllJobReq takes the bare job ID rather than a Field[op]Value filter.
            var requirement = LoadDataSet.Instance.GetAllJobReq("RJ1").Single();

            Assert.Equal("RP1", title["PositionID"]);
            Assert.Equal("Engineer", title["Position"]);
            Assert.Equal("Senior", title["JobLevel"]);
            // JobDescription carries the job function's description, Engineering, not the position
            // text.
            Assert.Equal("Engineering", title["JobDescription"]);
            Assert.Equal("RP1", requirement["PositionID"]);
            Assert.Equal("Driving licence", requirement["ObjectDescription"]);
        }

        [Fact]
        public void PayrollResultWithTextsAndCumulation()
        {
            // Key columns shared by the header, line and cumulation rows; each Row call appends
            // its own columns through Concat, so all three agree on employee, pay period and run
            // period.
            Object[] period = { "EmployeeID", "PY1", "PayPeriodMonth", "01", "PayPeriodYear", "2024", "RunPeriodMonth", "01", "RunPeriodYear", "2024" };
            Row("PHRPYTR0300", period.Concat(new Object[] { "CompanyID", "PC1", "PayrollCurrency", "IDR" }).ToArray());
            Row("PHRPYTR0301", period.Concat(new Object[] { "WageType", "P100", "Number", 1, "Rate", 0, "Amount", 5000, "Currency", "IDR" }).ToArray());
            // The cumulative amount is seeded as the string 15000, and the assertion compares its
            // ToString output.
            Row("PHRPYTR0301CUM", period.Concat(new Object[] { "WageType", "P100", "Amount", "15000" }).ToArray());
            Person("PY1", "Dewi");
            Row("PCMEPCOMPID", "CompanyID", "PC1", "StartDate", "20000101", "EndDate", "99991231", "CompanyDescription", "Company One");
            Row("PHRPYCU0300", "WageTypeDefinition", "P100", "StartDate", "20000101", "EndDate", "99991231", "WTDefinitionDesc", "Basic salary");

            var line = LoadDataSet.Instance.DataSetPayrollResult("EmployeeID[=]PY1").Single();

            Assert.Equal("Dewi", line["FullName"]);
            Assert.Equal("Company One", line["CompanyDescription"]);
            Assert.Equal("Basic salary", line["WTDefinitionDesc"]);
            // Convert.ToDecimal lets the check hold whatever numeric type the Amount column comes
            // back as.
            Assert.Equal(5000m, Convert.ToDecimal(line["Amount"]));
            // CummulativeAmount is the column name as the query returns it.
            Assert.Equal("15000", line["CummulativeAmount"].ToString());
        }

        [Fact]
        public void WorkflowFormDefinitions()
        {
            // Only Amount is configured for process BPS and task TS1; Notes exists in
            // SDATATABLEFIELD without a workflow row and is expected not to appear.
            Row("PCMWFDEFBIZDATA", "BizProcessID", "BPS", "TaskID", "TS1", "TableReference", "PTESTWF", "FieldID", "Amount", "IsReadOnly", "0", "IsRequired", "1", "IsVisible", "1", "Active", "1");
            Row("PCMWFDEFTABLEBODY", "BizProcessID", "BPS", "BizFlowID", "FS", "TableName", "PTESTWF", "Type", "H", "Title", "Claim", "Sequence", 1);
            Row("SDATATABLEFIELD", "TableName", "PTESTWF", "FieldName", "Amount", "DataRef", "TESTWFAMT", "DataType", "12", "Sequence", 1);
            Row("SDATATABLEFIELD", "TableName", "PTESTWF", "FieldName", "Notes", "DataRef", "TESTWFNOTE", "DataType", "10", "Sequence", 2);
            // Only Amount's DataRef TESTWFAMT has an EN text, so Notes has no caption.
            Row("SDATAFIELDREFTXT", "FieldName", "TESTWFAMT", "LangId", "EN", "ScreenCaption", "Claim amount", "HeaderTitle", "Amount");

            var field = LoadDataSet.Instance.DataSetStructureWF("ref.LangId[=]EN,BizProcessID[=]BPS,TaskID[=]TS1").Single();
            // Flow FS and task TS1 match the body row's BizFlowID and the bizdata row's TaskID.
            var task = LoadDataSet.Instance.PDSWFTABLETASK("BizFlowID[=]FS,TaskID[=]TS1").Single();
            var body = LoadDataSet.Instance.PDSWFDEFTABLEBODY("BizProcessID[=]BPS").Single();

            Assert.Equal("Amount", field["FieldName"]);
            Assert.Equal("Claim amount", field["ScreenCaption"]);
            Assert.Equal("1", field["IsRequired"]);
            // TableName joins the table name with the body row's Title as "( Title : Claim)",
            // while TableTxt keeps the bare name.
            Assert.Equal("PTESTWF ( Title : Claim)", task["TableName"]);
            Assert.Equal("PTESTWF", task["TableTxt"]);
            Assert.Equal("Claim", body["Title"]);
            // Without process and task conditions, fields of other tables may come back too, so
            // the row is picked out by TableName.
            Assert.Equal("Claim amount", LoadDataSet.Instance.DataSetStructureWF("ref.LangId[=]EN").Single(x => x["TableName"].ToString() == "PTESTWF")["ScreenCaption"]);
        }

        [Fact]
        public void TrainingHistoryAndUserGenerationCandidates()
        {
            // Employee TR1 attended event TDE1; the event's type TDT1 is reached through a
            // PHROM0002 relationship, and both descriptions come from PHROM0001.
            Row("PHROM0036", "EmployeeID", "TR1", "ObjectID", "TDE1", "StartDate", "20000101", "EndDate", "99991231", "Notes", "passed");
            Row("PHROM0035", "ObjectID", "TDE1", "StartDate", "20000101", "EndDate", "99991231", "Status", "S");
            Row("PHROM0002", "ObjectClass", "DE", "ObjectID", "TDE1", "RelationshipDirectory", "B", "RelationshipType", "020", "StartDate", "20000101", "EndDate", "99991231", "Sequence", 1, "RelationshipClass", "DT", "RelationshipObject", "TDT1");
            Row("PHROM0001", "ObjectClass", "DE", "ObjectID", "TDE1", "StartDate", "20000101", "EndDate", "99991231", "ObjectDescription", "Excel course 2024");
            Row("PHROM0001", "ObjectClass", "DT", "ObjectID", "TDT1", "StartDate", "20000101", "EndDate", "99991231", "ObjectDescription", "Excel");
            // Three employees each with a PHRPA0015 row, personal data and an EmployeeStatus; GU3
            // alone has a different status.
            foreach (String id in new[] { "GU1", "GU2", "GU3" })
            {
                Row("PHRPA0015", "EmployeeID", id);
                Person(id, "Name " + id);
                Row("PHRPA0002", "EmployeeID", id, "StartDate", "20000101", "EndDate", "99991231", "EmployeeStatus", id == "GU3" ? "03" : "01");
            }
            // GU1 already has a SUSERGENERALDATA row under another user name, and the candidate
            // takes its ClientID from it.
            Row("SUSERGENERALDATA", "UserName", "former", "EmployeeID", "GU1", "ClientID", "CL1");
            // The fixture logs in as GU2; with GU3's status, this leaves GU1 as the only GU
            // candidate the test expects.
            DatabaseFixture.Login("GU2");
            // The expected role is read from PCMEPAPPCONFIG rather than seeded, so the test
            // follows whatever SYSGUSERROLE holds.
            String role = DatabaseFactory.Create().GetData("PCMEPAPPCONFIG", new List<WhereClause> { new WhereClause { FieldName = "ConfigName", TargetValue = "SYSGUSERROLE" } }).Single()["Value"].ToString();

            var training = LoadDataSet.Instance.PDSTR0001("EmployeeID[=]TR1").Single();
            // SGENERATEUSER receives column names without [op] parts; the GU prefix removes
            // candidates seeded elsewhere.
            var candidates = LoadDataSet.Instance.SGENERATEUSER("md15.EmployeeID,md1.BirthDate").Where(x => x["EmployeeID"].ToString().StartsWith("GU")).ToList();

            Assert.Equal("Excel", training["TrainingType"]);
            Assert.Equal("Excel course 2024", training["TrainingEvent"]);
            Assert.Equal("passed", training["Notes"]);
            var candidate = candidates.Single();
            // The user name is the employee ID, not the existing name former.
            Assert.Equal("GU1", candidate["UserName"]);
            Assert.Equal(role, candidate["Roles"]);
            Assert.Equal("CL1", candidate["ClientID"]);
            // Password is the employee ID followed by the BirthDate string: GU1 + 19900101.
            Assert.Equal("GU119900101", candidate["Password"]);
        }

        [Fact]
        public void TravelEntitlementOfTheEmployeesClassAndGrade()
        {
            // TV1's entitlement is travel class C1, grade G1.
            Row("PHRPA0060", "EmployeeID", "TV1", "StartDate", "20000101", "EndDate", "99991231", "TravelClass", "C1", "TravelGrade", "G1");
            Row("PHRTVTOROUTE", "TravelClass", "C1", "TravelGrade", "G1", "TransportType", "PLANE", "TransportClass", "ECO", "TransportProvider", "GA", "StartDate", "20000101", "EndDate", "99991231");
            Row("PHRTVTOROUTE", "TravelClass", "C1", "TravelGrade", "G1", "TransportType", "TRAIN", "TransportClass", "EXE", "TransportProvider", "KAI", "StartDate", "20000101", "EndDate", "99991231");
            // SHIP starts far in the future and is expected to be missing from every result.
            Row("PHRTVTOROUTE", "TravelClass", "C1", "TravelGrade", "G1", "TransportType", "SHIP", "TransportClass", "FIRST", "TransportProvider", "PELNI", "StartDate", "29990101", "EndDate", "99991231");
            // BUS belongs to grade G2, so it does not apply to TV1.
            Row("PHRTVTOROUTE", "TravelClass", "C1", "TravelGrade", "G2", "TransportType", "BUS", "TransportClass", "FIRST", "TransportProvider", "DAMRI", "StartDate", "20000101", "EndDate", "99991231");
            Row("PHRTVTOACCOM", "TravelClass", "C1", "TravelGrade", "G1", "AccommodationType", "HOTEL", "AccommodationClass", "STAR4", "StartDate", "20000101", "EndDate", "99991231");
            // Each tuple gives a code table, its key column and its codes, and every code gets a
            // row, so the code tables hold more values than TV1 may use; the accommodation type
            // table's column is spelled AccomodationType.
            foreach (var code in new[] { ("PHRTVTPTYP", "TransportType", "PLANE,TRAIN,SHIP,BUS"), ("PHRTVTPCLASS", "TransportClass", "ECO,EXE,FIRST"),
                ("PHRTVTPPROVID", "TransportProvider", "GA,KAI,PELNI,DAMRI"), ("PHRTVACCOMTYP", "AccomodationType", "HOTEL,MESS"), ("PHRTVACCOMCLASS", "AccommodationClass", "STAR4,STAR5") })
                foreach (String value in code.Item3.Split(','))
                    Row(code.Item1, code.Item2, value, "StartDate", "20000101", "EndDate", "99991231");
            String filter = "EmployeeID[=]TV1,StartDate[<=]" + Today;

            Assert.Equal(new List<String> { "PLANE", "TRAIN" }, Values(LoadDataSet.Instance.GetEmployeeTVRoute(filter), "TransportType"));
            // The code-table queries are expected to return only codes in TV1's entitlement, here
            // PLANE and TRAIN out of four transport types.
            Assert.Equal(new List<String> { "PLANE", "TRAIN" }, Values(LoadDataSet.Instance.PDSTVTPTYP(filter), "TransportType"));
            Assert.Equal(new List<String> { "ECO", "EXE" }, Values(LoadDataSet.Instance.PDSTVTPCLASS(filter), "TransportClass"));
            Assert.Equal(new List<String> { "GA", "KAI" }, Values(LoadDataSet.Instance.PDSTVTPPROVID(filter), "TransportProvider"));
            Assert.Equal(new List<String> { "HOTEL" }, Values(LoadDataSet.Instance.GetEmployeeTVAccom(filter), "AccommodationType"));
            // Read under the code table's own column name, AccomodationType.
            Assert.Equal(new List<String> { "HOTEL" }, Values(LoadDataSet.Instance.PDSTVACCOMTYP(filter), "AccomodationType"));
            Assert.Equal(new List<String> { "STAR4" }, Values(LoadDataSet.Instance.PDSTVACCOMCLASS(filter), "AccommodationClass"));
            // An employee without a PHRPA0060 row gets no routes.
            Assert.Empty(LoadDataSet.Instance.GetEmployeeTVRoute("EmployeeID[=]TV9,StartDate[<=]" + Today));
        }

        #region workflow

        /// <summary>
        /// Seeds one request: its main row, its business-data row and a first task T1. W1's user
        /// name is wfuser, matching the login, and other employees use their ID as user name.
        /// Drafts (flow type 900) give T1 flow type 900, and all others give it 200.
        /// </summary>
        private static void Flow(Int32 regId, String creator, String onBehalf, String status, String flowType = "100")
        {
            Row("PCMWFRUNMAIN", "RegID", regId, "CreateDate", "20240105100000", "ChangeDate", "20240105100000", "BizProcID", "BPW", "EmpIDCreate", creator, "EmpIDAs", onBehalf,
                "UserCreate", creator == "W1" ? "wfuser" : creator, "UserAs", onBehalf == "W1" ? "wfuser" : onBehalf, "Subject", "Request " + regId, "FlowType", flowType,
                "WorkflowStatus", status, "TaskIDLast", "T2", "BizflowIDLast", "FW");
            Row("PCMWFRUNBIZDATA", "RegID", regId, "BizProcessID", "BPW");
            Task(regId, 1, "T1", flowType == "900" ? "900" : "200");
        }

        /// <summary>
        /// Adds one run task at the given sequence; every task has the same InboundDate, which the
        /// inbox reports as LastActionDate.
        /// </summary>
        private static void Task(Int32 regId, Int32 sequence, String taskId, String flowType)
        {
            Row("PCMWFRUNTASK", "RegID", regId, "Sequence", sequence, "TaskIDRun", taskId, "BizFlowIDRun", "FW", "TaskID", taskId, "BizFlowID", "FW", "FlowType", flowType,
                "ExecuteUser", "someone", "ExecuteDate", "", "InboundDate", "20240105");
        }

        /// <summary>
        /// Records the employee in charge of a request's task sequence, with the user, position and
        /// group columns empty.
        /// </summary>
        private static void Pic(Int32 regId, Int32 sequence, String employeeId)
        {
            Row("PCMWFRUNPIC", "RegID", regId, "Sequence", sequence, "PICEmpID", employeeId, "PICUser", "", "PICPosition", "", "PICGroup", "", "IsExecute", "0", "PICStatus", "1");
        }

        /// <summary>
        /// Adds a sequence 1 approver, named by employee ID or, with employeeId empty, by position
        /// only.
        /// </summary>
        private static void Approver(Int32 regId, String employeeId, String position)
        {
            Row("PCMWFRUNAPPR", "RegID", regId, "Sequence", 1, "EmployeeID", employeeId, "Position", position, "Groups", "");
        }

        [Fact]
        public void WorkflowInboxDraftsArchiveAndOutboxOfTheTokenUser()
        {
            // Every box query below is filtered by this session token alone.
            String token = DatabaseFixture.Login("wfuser");
            // Maps user wfuser to employee W1, whose boxes are checked.
            Row("SUSERGENERALDATA", "UserName", "wfuser", "EmployeeID", "W1");
            Person("W1", "Alice");
            // An older W1 record with another name has ended; the expected display names use the
            // current Alice.
            Row("PHRPA0001", "EmployeeID", "W1", "StartDate", "19900101", "EndDate", "19991231", "FullName", "Alice Young", "BirthDate", "19900101");
            Person("W2", "Bob");
            Person("W3", "Carol");
            // Relates position WP1 to W1, so approvals assigned to WP1 count as W1's.
            Row("PHROM0002", "ObjectClass", "P", "ObjectID", "WP1", "RelationshipDirectory", "A", "RelationshipType", "003", "StartDate", "20000101", "EndDate", "99991231",
                "Sequence", 1, "RelationshipClass", "E", "RelationshipObject", "W1");
            Row("PCMWFDEFBIZPROC", "BizProcessID", "BPW", "BizProcessName", "Leave", "Active", "1");
            Row("PCMWFDEFBIZFLOW", "BizFlowID", "FW", "BizFlowName", "Leave flow", "Active", "1");
            // The task names Request and Approve come back as the inbox's LastAction and TaskName.
            Row("PCMWFDEFTASK", "BizFlowID", "FW", "TaskID", "T1", "TaskName", "Request", "Active", "1");
            Row("PCMWFDEFTASK", "BizFlowID", "FW", "TaskID", "T2", "TaskName", "Approve", "Active", "1");
            Row("PCMWFDEFBIZDATA", "BizProcessID", "BPW", "TaskID", "T1", "TableReference", "PHRPA0018", "FieldID", "StartDate", "Active", "1");
            // inbox: pending for W1 (101), for W3 (102)
            Flow(101, "W2", "W2", "U"); Task(101, 2, "T2", "100"); Pic(101, 2, "W1");
            // 102 differs from 101 only in its person in charge, W3, so it stays out of W1's
            // inbox.
            Flow(102, "W2", "W2", "U"); Task(102, 2, "T2", "100"); Pic(102, 2, "W3");
            // drafts of W1 (103) and W3 (104)
            Flow(103, "W1", "W1", "", "900");
            // The same as 103 but created by W3, so it is not among W1's drafts.
            Flow(104, "W3", "W3", "", "900");
            // archive: finished on behalf of W1 (105), of W3 (106)
            Flow(105, "W2", "W1", "F"); Task(105, 2, "T2", "200");
            // Created by and on behalf of W3, so it is not in W1's archive.
            Flow(106, "W3", "W3", "F"); Task(106, 2, "T2", "200");
            // outbox: created by W1 (107), for W1 (108), approved by W1 (109) or its position (110); not: finished (111), another approver (112)
            Flow(107, "W1", "W1", "U"); Task(107, 2, "T2", "100"); Pic(107, 2, "W2");
            // Created by W2 on behalf of W1, with W2 as approver.
            Flow(108, "W2", "W1", "U"); Approver(108, "W2", "");
            Flow(109, "W3", "W3", "U"); Approver(109, "W1", "");
            // Names no approving employee, only position WP1.
            Flow(110, "W3", "W3", "U"); Approver(110, "", "WP1");
            Flow(111, "W3", "W3", "F"); Approver(111, "", "WP1");
            Flow(112, "W3", "W3", "U"); Approver(112, "W3", "");

            var inbox = LoadDataSet.Instance.PDSWFINBOX0002("Token[=]" + token);
            var drafts = LoadDataSet.Instance.PDSWFDRAFT0002("Token[=]" + token);
            var archive = LoadDataSet.Instance.PDSWFARCHIVE0002("Token[=]" + token);
            var outbox = LoadDataSet.Instance.PDSWFOUTBOX0002("Token[=]" + token);

            // Only the request whose person in charge is W1 appears.
            Assert.Equal(new List<String> { "101" }, Values(inbox, "RegID"));
            Assert.Equal("Approve", inbox[0]["TaskName"]);
            // The requester column joins the ID and current full name as W2 - Bob.
            Assert.Equal("W2 - Bob", inbox[0]["RequesterIDName"]);
            // LastAction is T1's TaskName, and both tasks share the InboundDate shown as
            // LastActionDate.
            Assert.Equal("Request", inbox[0]["LastAction"]);
            Assert.Equal("20240105", inbox[0]["LastActionDate"]);
            Assert.Equal(new List<String> { "103" }, Values(drafts, "RegID"));
            Assert.Equal(new List<String> { "105" }, Values(archive, "RegID"));
            // The onbehalf column shows EmpIDAs with W1's current name, not Alice Young.
            Assert.Equal("W1 - Alice", archive[0]["onbehalf"]);
            Assert.Equal(new List<String> { "107", "108", "109", "110" }, Values(outbox, "RegID"));
            // For 107, PIC names W2, the person in charge seeded by Pic, with ID and name.
            Assert.Equal("W2 - Bob", outbox.Single(x => x["RegID"].ToString() == "107")["PIC"]);
            // A token with no session behind it yields an empty inbox.
            Assert.Empty(LoadDataSet.Instance.PDSWFINBOX0002("Token[=]unknown"));
            // a user who has created or processed nothing has an empty outbox
            Row("SUSERGENERALDATA", "UserName", "wfidle", "EmployeeID", "W4");
            Assert.Empty(LoadDataSet.Instance.PDSWFOUTBOX0002("Token[=]" + DatabaseFixture.Login("wfidle")));
            // The List helpers take an employee ID directly instead of a token; their results
            // together give 107 to 110, the outbox above.
            Assert.Equal(new List<String> { "107" }, Values(LoadDataSet.Instance.ListRegIDOutboxCreatedByMe("W1"), "RegID"));
            Assert.Equal(new List<String> { "108" }, Values(LoadDataSet.Instance.ListRegIDOutboxCreatedOnMyBehalf("W1"), "RegID"));
            // Besides W1 the call passes position WP1 and two empty strings; 109 matches by
            // approving employee, 110 by position, and finished 111 is left out.
            Assert.Equal(new List<String> { "109", "110" }, Values(LoadDataSet.Instance.ListRegIDOutboxProcessedByMe("W1", "WP1", "", ""), "RegID"));
            // 108 is approved by W2 on a request whose on-behalf employee is W1.
            Assert.Equal(new List<String> { "108" }, Values(LoadDataSet.Instance.ListRegIDOutboxProcessedOnMyBehalf("W1", "WP1", "", ""), "RegID"));
        }

        #endregion
    }
}

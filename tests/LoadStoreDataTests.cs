/*
 * Exercises the LoadStoreData lookups against rows inserted through DatabaseFixture, one fact per
 * area: data dictionary, screens and menus, users and roles, employee and applicant search,
 * payroll, org management, dashboards and workflow. Each fact first inserts rows keyed by codes
 * that no other fact uses, so the facts can share one database. It then calls Store methods with
 * filter strings of the form Field[=]Value or Field[like]Value, joined by commas and sometimes
 * prefixed by a table alias, and checks the returned dictionaries. Put, PutPeriod, PutObject and
 * PutRequest only build rows, and Text reads a result column as a string so that values of any
 * type compare as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    public class LoadStoreDataTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Store is the shared LoadStoreData.Instance, so every fact reads through the same object;
        /// the facts keep apart only by their distinct keys.
        /// </summary>
        private static readonly LoadStoreData Store = LoadStoreData.Instance;

        /// <summary>
        /// Turns the name-value pairs into a dictionary for DatabaseFixture.Insert; a column named
        /// twice makes ToDictionary throw before anything is inserted.
        /// </summary>
        private static void Put(String table, params (String, Object)[] values)
        {
            DatabaseFixture.Insert(table, values.ToDictionary(x => x.Item1, x => x.Item2));
        }

        /// <summary>
        /// Prefixes EmployeeID and a fixed open period (the StartDate and EndDate below) to the
        /// given columns; passing any of those three again in values makes Put throw on the
        /// duplicate key.
        /// </summary>
        private static void PutPeriod(String table, String id, params (String, Object)[] values)
        {
            Put(table, new[] { ("EmployeeID", (Object)id), ("StartDate", "20000101"), ("EndDate", "99991231") }.Concat(values).ToArray());
        }

        /// <summary>
        /// Writes a PHROM0001 object row over the same fixed period that PutPeriod uses; the
        /// lookups that print "ID - description" read this description.
        /// </summary>
        private static void PutObject(String objectClass, String id, String description)
        {
            Put("PHROM0001", ("ObjectClass", objectClass), ("ObjectID", id), ("StartDate", "20000101"), ("EndDate", "99991231"), ("ObjectDescription", description));
        }

        /// <summary>
        /// Calls ToString on the column, so a missing key throws KeyNotFoundException and a null
        /// value throws; decimals and integers compare in their string form.
        /// </summary>
        private static String Text(Dictionary<String, Object> row, String key)
        {
            return row[key].ToString();
        }

        [Fact]
        public void DataDictionaryLookups()
        {
            // Field reference LSDF3 has data type code 10, which the lookups below report as
            // String, and a Length of 20 that comes back as text.
            Put("SDATAFIELDREF", ("FieldName", "LSDF3"), ("DataType", "10"), ("Length", 20));
            Put("SDATAFIELDREFTXT", ("FieldName", "LSDF3"), ("LangId", "EN"), ("ScreenCaption", "Caption"), ("ShortDescription", "Employee's name"), ("HeaderTitle", "Header"));
            Put("SDATATABLE", ("TableName", "LSDT3"), ("TableDescription", "Test table"), ("TableType", "01"), ("TableClass", "MD"));
            // Field A refers to LSDF3 and names function LSDFN3 as its default, while field B
            // points to a reference with no rows at all, which brings out the fall-backs checked
            // below.
            Put("SDATATABLEFIELD", ("TableName", "LSDT3"), ("FieldName", "A"), ("DataType", "10"), ("DataRef", "LSDF3"), ("DefaultValue", "LSDFN3"), ("Sequence", 1));
            Put("SDATATABLEFIELD", ("TableName", "LSDT3"), ("FieldName", "B"), ("DataType", "11"), ("DataRef", "LSDF3X"), ("Sequence", 2));
            Put("PCMFUNC", ("FuncName", "LSDFN3"), ("FunctionCode", "Today()"), ("ACTIVE", "1"));
            Put("PHRPACVHEADER", ("CVType", "LSD3"), ("CVDetailType", "LSDD3"), ("CVHeaderTitle", "Personal"), ("Active", "1"));
            Put("PHRPACVDETAIL", ("CVDetailType", "LSDD3"), ("Sequence", 1), ("TableName", "LSDT3"), ("Field", "A"), ("FieldReference", "LSDF3"), ("Column", "2"), ("Active", "1"));

            // GetDataType maps code 10 to the name String, and GetDataFieldReference carries that
            // same name as DataTypeDesc.
            Assert.Equal("String", Text(Store.GetDataType("Id[=]10").Single(), "Name"));
            Assert.Equal("String", Text(Store.GetDataFieldReference("FieldName[=]LSDF3").Single(), "DataTypeDesc"));
            // Both comma-joined conditions apply, so the field and the language together pick the
            // one text row.
            var reference = Store.GetDataFieldReference1("FieldName[=]LSDF3,LangId[=]EN").Single();
            // Keys is compared as a sequence, so the order of the projected columns is part of
            // what GetDataFieldReference1 returns.
            Assert.Equal(new[] { "FieldName", "ScreenCaption", "LangId", "DataType", "Length" }, reference.Keys);
            Assert.Equal(new[] { "Caption", "String", "20" }, new[] { Text(reference, "ScreenCaption"), Text(reference, "DataType"), Text(reference, "Length") });
            Assert.Equal("Header", Text(Store.GetDataFieldReferenceTxt("FieldName[=]LSDF3").Single(), "HeaderTitle"));
            // Only these three columns are projected; TableClass, though stored, is not among
            // them.
            Assert.Equal(new[] { "TableName", "TableDescription", "TableType" }, Store.GetTableDataTable("TableName[=]LSDT3").Single().Keys);
            // Both fields of LSDT3 come back, whether or not their DataRef has a reference row.
            Assert.Equal(2, Store.GetTableDataTableField("TableName[=]LSDT3").Count());
            // The DataType filter picks field B, the only field with code 11.
            Assert.Equal("B", Text(Store.GetCutStructure("TableName[=]LSDT3,DataType[=]11").Single(), "FieldName"));
            // The ref. and tbl. prefixes name the joined tables the conditions apply to; the rows
            // come back as A then B.
            var fields = Store.GetAllField("ref.LangId[=]EN,tbl.TableName[=]LSDT3").ToList();
            Assert.Equal(new[] { "A", "B" }, fields.Select(x => Text(x, "FieldName")));
            // FunctionCode is found in PCMFUNC through field A's DefaultValue, and FieldDataType
            // stays the raw code 10, unlike the mapped DataType of the lookups above.
            Assert.Equal(new[] { "Caption", "Today()", "10" }, new[] { Text(fields[0], "ScreenCaption"), Text(fields[0], "FunctionCode"), Text(fields[0], "FieldDataType") });
            // Field B has no reference text, so ScreenCaption and HeaderTitle fall back to the
            // field name, and FunctionCode is an empty string rather than null, since Text would
            // throw on null.
            Assert.Equal(new[] { "B", "B", "" }, new[] { Text(fields[1], "ScreenCaption"), Text(fields[1], "HeaderTitle"), Text(fields[1], "FunctionCode") });
            // A condition on ShortDescription, given under the tbl. prefix, still narrows the list
            // to field A, whose reference carries that description.
            Assert.Equal("A", Text(Store.GetAllField("ref.LangId[=]EN,tbl.TableName[=]LSDT3,tbl.ShortDescription[=]Employee's name").Single(), "FieldName"));
            // The hd. and rt. prefixes address the CV header and the reference text; the match
            // runs from header LSD3 through detail type LSDD3 to field A of LSDT3.
            var cv = Store.GetCVAllField("hd.CVType[=]LSD3,rt.LangId[=]EN,rt.ShortDescription[=]Employee's name").Single();
            // HeaderActive is the header's Active, Column the detail's Column, FieldSequence the
            // detail's Sequence, and HeaderTitle the reference text's title.
            Assert.Equal(new[] { "Personal", "1", "2", "1", "Header" }, new[] { Text(cv, "CVHeaderTitle"), Text(cv, "HeaderActive"), Text(cv, "Column"), Text(cv, "FieldSequence"), Text(cv, "HeaderTitle") });
        }

        [Fact]
        public void ScreenReportWizardAndMenuLookups()
        {
            Put("SDATAFIELDREFTXT", ("FieldName", "LSDF4"), ("LangId", "EN"), ("ScreenCaption", "Employee"));
            // Two selection rows for report LSDR4; only the first is active and required, and both
            // point to the same field reference text.
            Put("PCMEPRPTSELECTION", ("ReportID", "LSDR4"), ("FieldName", "EmployeeID"), ("Sequence", 1), ("Required", "1"), ("IsActive", "1"), ("FieldRef", "LSDF4"));
            Put("PCMEPRPTSELECTION", ("ReportID", "LSDR4"), ("FieldName", "Area"), ("Sequence", 2), ("IsActive", "0"), ("FieldRef", "LSDF4"));
            Put("PHRPAWIZMAIN", ("Wizard", "LSDW4"), ("WizardDescription", "Hiring"), ("WizardFunction", "hire"));
            Put("SDATATABLE", ("TableName", "LSDT4A"), ("TableDescription", "Personal"), ("TableType", "01"));
            Put("SDATATABLE", ("TableName", "LSDT4B"), ("TableDescription", "Assignment"), ("TableType", "01"));
            // Wizard steps are inserted as 2, 1, 3, and step 3 is inactive.
            Put("PHRPAWIZDETAIL", ("Wizard", "LSDW4"), ("Sequence", 2), ("TableReference", "LSDT4B"), ("Mandatory", "0"), ("Active", "1"));
            Put("PHRPAWIZDETAIL", ("Wizard", "LSDW4"), ("Sequence", 1), ("TableReference", "LSDT4A"), ("Mandatory", "1"), ("Active", "1"));
            Put("PHRPAWIZDETAIL", ("Wizard", "LSDW4"), ("Sequence", 3), ("TableReference", "LSDT4A"), ("Mandatory", "1"), ("Active", "0"));
            Put("SMENU", ("MenuId", "LSDM4"), ("ParentMenuId", "ROOT"), ("Active", "1"), ("Sequence", 1), ("IsMenuGroup", "0"), ("TargetUrl", "/emp"));
            Put("SMENUTXT", ("MenuId", "LSDM4"), ("LangId", "EN"), ("MenuText", "Employees"));
            Put("SMENUTXT", ("MenuId", "LSDM4"), ("LangId", "ID"), ("MenuText", "Karyawan"));
            Put("SDATATABLE", ("TableName", "LSDBI4"), ("TableDescription", "Facts"), ("TableType", "01"), ("TableClass", "MD"));
            Put("PCMSTGRUP", ("StatisticGroup", "LSDSG4"), ("Description", "Headcount"));

            // IsActive[=]1 drops the Area row; IsRequired carries the Required value, and
            // ScreenCaption comes from the EN text of the row's FieldRef.
            var selection = Store.GetRptFieldSelections("ps.ReportID[=]LSDR4,ps.IsActive[=]1,ft.LangId[=]EN").Single();
            Assert.Equal(new[] { "EmployeeID", "1", "Employee" }, new[] { Text(selection, "FieldName"), Text(selection, "IsRequired"), Text(selection, "ScreenCaption") });
            // The steps come back as step 1 then step 2, although inserted the other way round,
            // and the inactive step 3 is left out; each step carries the description of its
            // TableReference.
            var steps = Store.GetAllWizardInfo("Wizard[=]LSDW4").ToList();
            Assert.Equal(new[] { "Personal", "Assignment" }, steps.Select(x => Text(x, "TableDescription")));
            // Mandatory values 1 and 0 are shown as Yes and No.
            Assert.Equal(new[] { "Yes", "No" }, steps.Select(x => Text(x, "WizardMandatory")));
            // The LangId filter picks the EN text out of the two SMENUTXT rows for the menu.
            var menu = Store.LookupMenuManagement("MenuId[=]LSDM4,LangId[=]EN").Single();
            Assert.Equal(new[] { "Employees", "ROOT", "/emp" }, new[] { Text(menu, "MenuText"), Text(menu, "ParentMenuId"), Text(menu, "TargetUrl") });
            // [like] matches by the LSDBI prefix; TableNameDescription joins name and description
            // with no separator, and codes 01 and MD are shown as Table and Master data.
            var table = Store.LookupTableNameBI("TableName[like]LSDBI").Single();
            Assert.Equal(new[] { "LSDBI4Facts", "Table", "Master data" }, new[] { Text(table, "TableNameDescription"), Text(table, "TableTypeName"), Text(table, "TableClassDescription") });
            // StatisticDescription likewise joins the group code and its description with no
            // separator.
            Assert.Equal("LSDSG4Headcount", Text(Store.LookupStatisticGroup("StatisticGroup[like]LSDSG").Single(), "StatisticDescription"));
        }

        [Fact]
        public void UsersRolesAuthorizationAndProfiles()
        {
            Put("PCUSTROLE", ("RoleId", "LSDR5"), ("RoleDescription", "HR admin"));
            Put("PCUSTFEATURE", ("RoleId", "LSDR5"), ("MenuId", "LSDM5"), ("Active", "1"));
            Put("SUSERPERSONALIZATION", ("UserName", "lsd5"), ("Parameter", "Theme"), ("Value", "dark"));
            Put("PCUSTAUTHORIZATIONOBJECT", ("AuthorizationObjectId", "LSDA5"), ("FieldName", "Org"), ("Description", "Org unit"));
            Put("PCUSTAUTHORIZATIONOBJECT", ("AuthorizationObjectId", "LSDA5"), ("FieldName", "Area"), ("Description", "Area"));
            Put("SUSERPROFILE", ("UserName", "lsd5"), ("RoleId", "LSDR5"));
            DatabaseFixture.Login("lsd5");
            Put("SUSERGENERALDATA", ("UserName", "lsd5"), ("Name", "Lia"), ("FormatName", "Lia S."), ("EmployeeID", "LSD5"));
            Put("PCUSTPROFILE", ("RoleId", "LSDR5"), ("AuthorizationObjectId", "LSDA5"), ("FieldName", "Org"), ("FieldValue", "*"));
            // Id is set explicitly, and FileData is a byte array that the assertion below reads
            // back as Byte[].
            Put("SFILECATALOG", ("Id", 9005), ("FileName", "lsd5.txt"), ("FileData", new Byte[] { 1, 2 }), ("ContentType", "text/plain"));
            Put("PCUSTEMPAREA", ("EmployeeArea", "LSDA5"), ("CompanyCode", "C5"), ("Description", "Jakarta"));
            Put("PCUSTEMPOFFICE", ("EmployeeArea", "LSDA5"), ("EmployeeOffice", "O5"), ("StartDate", "20000101"), ("EndDate", "99991231"), ("Description", "Head office"));

            Assert.Equal("HR admin", Text(Store.GetRoleId("RoleId[=]LSDR5").Single(), "RoleDescription"));
            // GetFeature returns the menus granted to the role.
            Assert.Equal("LSDM5", Text(Store.GetFeature("RoleId[=]LSDR5").Single(), "MenuId"));
            var role = Store.GetUserRole("RoleId[=]LSDR5").Single();
            // GetUserRole renames RoleDescription to RoleName and returns just these two keys, in
            // this order.
            Assert.Equal(new[] { "RoleId", "RoleName" }, role.Keys);
            Assert.Equal("HR admin", Text(role, "RoleName"));
            Assert.Equal("dark", Text(Store.GetUserPersonalization("UserName[=]lsd5").Single(), "Value"));
            Assert.Equal("LSDA5", Text(Store.GetCustAutorizationObject("AuthorizationObjectId[=]LSDA5").Single(), "AuthorizationObjectId"));
            Assert.Equal("LSDR5", Text(Store.GetUserProfile("UserName[=]lsd5").Single(), "RoleId"));
            var user = Store.GetAllUserData("UserName[=]lsd5").Single();
            // Active is expected as 1 although the inserted general data sets no Active column.
            Assert.Equal(new[] { "Lia", "LSD5", "1" }, new[] { Text(user, "Name"), Text(user, "EmployeeID"), Text(user, "Active") });
            Assert.Equal("*", Text(Store.GetCustProfile("RoleId[=]LSDR5").Single(), "FieldValue"));
            // FileData comes back as the same two bytes, compared element by element.
            Assert.Equal(new Byte[] { 1, 2 }, (Byte[])Store.GetFileCatalog("FileName[=]lsd5.txt").Single()["FileData"]);
            var office = Store.GetAreaOffice("EmployeeArea[=]LSDA5").Single();
            // GetAreaOffice joins area and office: EmpAreaDesc is the area's Description and
            // EmpOfficeDesc the office's.
            Assert.Equal(new[] { "C5", "Jakarta", "Head office" }, new[] { Text(office, "CompanyCode"), Text(office, "EmpAreaDesc"), Text(office, "EmpOfficeDesc") });
        }

        [Fact]
        public void EmployeeAndApplicantSearch()
        {
            PutPeriod("PHRPA0001", "LSD6", ("FullName", "Budi"), ("ExternalID", "X6"), ("NickName", "Bud"));
            PutPeriod("PHRPA0002", "LSD6", ("CompanyID", "C6"), ("EmployeeStatus", "01"), ("PayrollGroup", "PG"), ("Notes", "assignment"));
            // An older, closed PHRPA0002 period with another company; the lookups below must skip
            // it for Single to succeed.
            Put("PHRPA0002", ("EmployeeID", "LSD6"), ("StartDate", "19900101"), ("EndDate", "19991231"), ("CompanyID", "OLD"));
            PutPeriod("PHRPA0003", "LSD6", ("BankAccount", "123"), ("PayrollClass", "PC"), ("Notes", "bank"));
            Put("PHRPA0015", ("EmployeeID", "LSD6"), ("HiringDate", "20000101"));
            PutPeriod("PHRRC0001", "ALSD6", ("ExternalID", "AX6"), ("FullName", "Citra"));
            PutPeriod("PHRRC0002", "ALSD6", ("ApplicantAction", "01"), ("ApplicantStatus", "02"));

            // Single proves the closed assignment period is not joined; CompanyID and PayrollGroup
            // come from the open one.
            var employee = Store.GetEmpLookUp("EmployeeID[=]LSD6").Single();
            Assert.Equal(new[] { "Budi", "C6", "PG" }, new[] { Text(employee, "FullName"), Text(employee, "CompanyID"), Text(employee, "PayrollGroup") });
            // The applicant lookup reads PHRRC0001 and PHRRC0002 under the same EmployeeID key.
            var applicant = Store.GetAppLookUp("EmployeeID[=]ALSD6").Single();
            Assert.Equal(new[] { "Citra", "01", "02" }, new[] { Text(applicant, "FullName"), Text(applicant, "ApplicantAction"), Text(applicant, "ApplicantStatus") });
            // EmpIDExternalIDFullName concatenates EmployeeID, ExternalID and FullName with no
            // separator.
            Assert.Equal("LSD6X6Budi", Text(Store.FilterAppLookup("EmployeeID[=]LSD6").Single(), "EmpIDExternalIDFullName"));
            // AppIDExternalIDFullName follows the same pattern for applicants.
            Assert.Equal("ALSD6AX6Citra", Text(Store.GetAppLookUpQuickSearch("EmployeeID[=]ALSD6").Single(), "AppIDExternalIDFullName"));
            // The md1. prefix addresses the first joined table; DatasetTest1 joins PHRPA0001,
            // PHRPA0002 and PHRPA0003, and StartDateMd1 is md1's start, suffixed to keep it apart
            // from the other tables' starts.
            var full = Store.DatasetTest1("md1.EmployeeID[=]LSD6").Single();
            Assert.Equal(new[] { "20000101", "C6", "123" }, new[] { Text(full, "StartDateMd1"), Text(full, "CompanyID"), Text(full, "BankAccount") });
            var personal = Store.DatasetTest2("md1.EmployeeID[=]LSD6").Single();
            // Notes exists in more than one joined table, so each copy is suffixed with its alias,
            // as NotesMd2 here and NotesMd3 below.
            Assert.Equal(new[] { "Bud", "assignment" }, new[] { Text(personal, "NickName"), Text(personal, "NotesMd2") });
            var bank = Store.DatasetTest3("md1.EmployeeID[=]LSD6").Single();
            Assert.Equal(new[] { "X6", "PC", "bank" }, new[] { Text(bank, "ExternalID"), Text(bank, "PayrollClass"), Text(bank, "NotesMd3") });
        }

        [Fact]
        public void PayrollAndWageTypeDataSources()
        {
            // PCMEPMDCONSUB links table LSDT7 to two wage types; the second is inactive, has an
            // empty Valuation and no amount row, and GetWtDesc below returns only the first.
            Put("PCMEPMDCONSUB", ("TableName", "LSDT7"), ("MdSub", "LSDW7A"));
            Put("PCMEPMDCONSUB", ("TableName", "LSDT7"), ("MdSub", "LSDW7B"));
            Put("PHRPYCU0300", ("WageTypeDefinition", "LSDW7A"), ("StartDate", "20000101"), ("EndDate", "99991231"), ("WTDefinitionDesc", "Basic"), ("Valuation", "I2"), ("IsActive", "1"));
            Put("PHRPYCU0300", ("WageTypeDefinition", "LSDW7B"), ("WTDefinitionDesc", "Bonus"), ("Valuation", ""), ("IsActive", "0"));
            // The amount of the I2-valued wage type is kept in PHRPYCU0304.
            Put("PHRPYCU0304", ("WageType", "LSDW7A"), ("Amount", 1500.5m), ("Currency", "IDR"));
            PutPeriod("PHRPA0001", "LSD7", ("FullName", "Eko"));
            PutPeriod("PHRPA0002", "LSD7", ("PayrollGroup", "PG"));
            PutPeriod("PHRPA0003", "LSD7", ("PayrollClass", "PC"));
            // Recurring wage type 1000 runs from the start of 2024, while PHRPA0005 holds a
            // one-time 2000 dated in month 02.
            Put("PHRPA0004", ("EmployeeID", "LSD7"), ("StartDate", "20240101"), ("EndDate", "99991231"), ("WageType", "1000"), ("Amount", "100"));
            Put("PHRPA0005", ("EmployeeID", "LSD7"), ("StartDate", "20240215"), ("EndDate", "20240215"), ("WageType", "2000"), ("Amount", "50"));
            // Two payroll runs; the second pays period 02 in run 03.
            Put("PHRPYTR0300", ("EmployeeID", "LSD7"), ("PayPeriodMonth", "01"), ("PayPeriodYear", "2024"), ("RunPeriodMonth", "01"), ("RunPeriodYear", "2024"));
            Put("PHRPYTR0300", ("EmployeeID", "LSD7"), ("PayPeriodMonth", "02"), ("PayPeriodYear", "2024"), ("RunPeriodMonth", "03"), ("RunPeriodYear", "2024"));

            var wageType = Store.GetWtDesc("TableName[=]LSDT7").Single();
            // Flag carries the Valuation code, and Currency and Amount come from the amount row.
            Assert.Equal(new[] { "LSDW7A", "Basic", "I2", "IDR" }, new[] { Text(wageType, "WageType"), Text(wageType, "WageTypeDesc"), Text(wageType, "Flag"), Text(wageType, "Currency") });
            // Parsed with the invariant culture so the check does not depend on the machine's
            // decimal separator.
            Assert.Equal(1500.5m, Decimal.Parse(Text(wageType, "Amount"), System.Globalization.CultureInfo.InvariantCulture));
            // PDSPA0012 adds the wage type's validity period to the same values.
            var dated = Store.PDSPA0012("TableName[=]LSDT7").Single();
            Assert.Equal(new[] { "20000101", "99991231", "IDR" }, new[] { Text(dated, "StartDate"), Text(dated, "EndDate"), Text(dated, "Currency") });
            // Under Source 01 the lines come from the employee's wage type rows inserted above;
            // for run period 2024/01 only the recurring 1000 appears and the one-time 2000 of
            // month 02 does not, and Periode is the year followed by the month.
            var report = Store.DataSetWTReport("Source[=]01,RunPeriodYear[=]2024,RunPeriodMonth[=]01,EmployeeID[=]LSD7").OrderBy(x => Text(x, "WageType")).ToList();
            Assert.Equal(new[] { "1000" }, report.Select(x => Text(x, "WageType")));
            Assert.Equal(new[] { "202401" }, report.Select(x => Text(x, "Periode")));
            // Name, payroll group and payroll class are joined in from the three employee tables.
            Assert.Equal(new[] { "Eko", "PG", "PC" }, new[] { Text(report[0], "FullName"), Text(report[0], "PayrollGroup"), Text(report[0], "PayrollClass") });
            // Results come newest run first, and both periods are written month then year: run
            // 032024 precedes 012024, with pay periods 022024 and 012024.
            var results = Store.GetLookupPayResult("EmployeeID[=]LSD7").ToList();
            Assert.Equal(new[] { "032024", "012024" }, results.Select(x => Text(x, "RunPeriod")));
            Assert.Equal(new[] { "022024", "012024" }, results.Select(x => Text(x, "PayPeriod")));
        }

        [Fact]
        public void WageTypeReportFromPayrollResults()
        {
            PutPeriod("PHRPA0001", "LSD7R", ("FullName", "Fajar"));
            Put("PHRPYTR0300", ("EmployeeID", "LSD7R"), ("PayPeriodMonth", "05"), ("PayPeriodYear", "2024"), ("RunPeriodMonth", "05"), ("RunPeriodYear", "2024"), ("PayrollGroup", "PG"));
            Put("PHRPYTR0301", ("EmployeeID", "LSD7R"), ("PayPeriodMonth", "05"), ("PayPeriodYear", "2024"), ("RunPeriodMonth", "05"), ("RunPeriodYear", "2024"), ("WageType", "1000"), ("Amount", 250m));

            // Source 02 reads PHRPYTR0301 with its PHRPYTR0300 header; no PHRPA0002 row exists
            // here, so the PG expected below comes from the header.
            var line = Store.DataSetWTReport("Source[=]02,EmployeeID[=]LSD7R").Single();

            Assert.Equal(new[] { "Fajar", "1000", "05", "PG" }, new[] { Text(line, "FullName"), Text(line, "WageType"), Text(line, "RunPeriodMonth"), Text(line, "PayrollGroup") });
        }

        [Fact]
        public void ValuedWageTypesAreLookedUpUnderTheCallersFilter()
        {
            Put("PCMEPMDCONSUB", ("TableName", "LSDT7S"), ("MdSub", "LSDW7C"));
            Put("PCMEPMDCONSUB", ("TableName", "LSDT7S"), ("MdSub", "LSDW7D"));
            // Valuation I1 keeps its amount in PHRPYCU0303 and I2 in PHRPYCU0304; there is one
            // wage type of each.
            Put("PHRPYCU0300", ("WageTypeDefinition", "LSDW7C"), ("Valuation", "I1"), ("IsActive", "1"));
            Put("PHRPYCU0300", ("WageTypeDefinition", "LSDW7D"), ("Valuation", "I2"), ("IsActive", "1"));
            Put("PHRPYCU0303", ("WageType", "LSDW7C"), ("Amount", 10m), ("Currency", "USD"));
            Put("PHRPYCU0304", ("WageType", "LSDW7D"), ("Amount", 20m), ("Currency", "IDR"));

            // The caller's IsActive[=]1 is applied to the wage type lookup, and both rows still
            // return, each with the currency of its own amount table.
            var rows = Store.PDSPA0012("TableName[=]LSDT7S,IsActive[=]1").OrderBy(x => Text(x, "WageType")).ToList();

            Assert.Equal(new[] { "USD", "IDR" }, rows.Select(x => Text(x, "Currency")));
            // GetWtDesc, asked without IsActive, reads the same amounts: 10 from PHRPYCU0303 and
            // 20 from PHRPYCU0304.
            foreach (var set in new[] { rows, Store.GetWtDesc("TableName[=]LSDT7S").OrderBy(x => Text(x, "WageType")).ToList() })
                Assert.Equal(new[] { 10m, 20m }, set.Select(x => Decimal.Parse(Text(x, "Amount"), System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void OrgManagementDataSources()
        {
            PutObject("O", "LSDO8", "Finance");
            PutObject("P", "LSDP8", "Accountant");
            PutObject("P", "LSDP8V", "Clerk");
            PutObject("J", "LSDJ8", "Accounting");
            // LSDP8 is a position with VacancyStatus O and LSDP8V one with V; both have job LSDJ8.
            Put("PHROM0006", ("ObjectClass", "P"), ("ObjectID", "LSDP8"), ("StartDate", "20000101"), ("EndDate", "99991231"), ("Job", "LSDJ8"), ("CostCenter", "CC8"), ("VacancyStatus", "O"));
            Put("PHROM0006", ("ObjectClass", "P"), ("ObjectID", "LSDP8V"), ("StartDate", "20000101"), ("EndDate", "99991231"), ("Job", "LSDJ8"), ("VacancyStatus", "V"));
            // Type A/001 relations run from unit LSDO8 to each position, numbered by Sequence 0
            // and 1.
            foreach (var (position, sequence) in new[] { ("LSDP8", 0), ("LSDP8V", 1) })
                Put("PHROM0002", ("ObjectClass", "O"), ("ObjectID", "LSDO8"), ("RelationshipDirectory", "A"), ("RelationshipType", "001"), ("StartDate", "20000101"),
                    ("EndDate", "99991231"), ("Sequence", sequence), ("RelationshipClass", "P"), ("RelationshipObject", position));

            // GetObjORM joins the PHROM0001 description with the PHROM0006 columns of the same
            // object.
            var position8 = Store.GetObjORM("ObjectID[=]LSDP8").Single();
            Assert.Equal(new[] { "Accountant", "LSDJ8", "CC8", "O" }, new[] { Text(position8, "ObjectDescription"), Text(position8, "Job"), Text(position8, "CostCenter"), Text(position8, "VacancyStatus") });
            var history = Store.GetObjectOMHistory("ObjectID[=]LSDO8").Single();
            // Class shows the class code with its name, and Object the ID with its description,
            // each joined by " - ".
            Assert.Equal(new[] { "O - Organizational Unit", "LSDO8 - Finance" }, new[] { Text(history, "Class"), Text(history, "Object") });
            // The Sequence filter picks the relation to LSDP8; Dari and Ke print class, class
            // name, ID and description of each end, and RelationDirection prints direction, type
            // and the type's text.
            var relation = Store.PDSOM0007("ObjectID[=]LSDO8,Sequence[=]0").Single();
            Assert.Equal(new[] { "O - Organizational Unit LSDO8 - Finance", "P - Position LSDP8 - Accountant", "A - 001 - Belongs to" },
                new[] { Text(relation, "Dari"), Text(relation, "Ke"), Text(relation, "RelationDirection") });
            // GetVacantMPP returns the unit's status-O position, with PositionName from the
            // position object and JobName from the J object named in PHROM0006.
            var vacant = Store.GetVacantMPP("ObjectID[=]LSDO8").Single();
            Assert.Equal(new[] { "LSDP8", "Accountant", "Accounting" }, new[] { Text(vacant, "RelationshipObject"), Text(vacant, "PositionName"), Text(vacant, "JobName") });
            // GetHeadCountMPP returns the status-V position instead.
            Assert.Equal("LSDP8V", Text(Store.GetHeadCountMPP("ObjectID[=]LSDO8").Single(), "RelationshipObject"));
        }

        [Fact]
        public void DashboardDataSources()
        {
            PutObject("O", "LSDO9", "IT");
            PutObject("P", "LSDP9", "Analyst");
            PutPeriod("PHRPA0001", "LSD9", ("FullName", "Dewi"), ("BirthDate", "19900515"));
            PutPeriod("PHRPA0002", "LSD9", ("Position", "LSDP9"), ("Organization", "LSDO9"));
            // An open task of type LSDTT9 in month 03, with user lsd9 as PIC1.
            PutPeriod("PHRPA0052", "LSD9", ("DateOfTask", "20240310"), ("TaskType", "LSDTT9"), ("TaskStatus", "O"), ("PIC1", "lsd9"));
            Put("PHRPATASKTYP", ("TaskType", "LSDTT9"), ("TaskTypeDescription", "Contract end"));
            Put("PHRPA0029", ("EmployeeID", "LSD9"), ("Period", "2016"), ("FinalScore", 88.5m), ("IndexScore", "A"));
            // Three statistic rows in unit LSDO9: two with Gender 01 and one with 02.
            foreach (var (id, gender) in new[] { ("LSD9A", "01"), ("LSD9B", "01"), ("LSD9C", "02") })
                Put("PHRSTEMP0001", ("EmployeeID", id), ("Gender", gender), ("OrganizationLevel2", "LSDO9"), ("EmployeeType", "01"));
            Put("PHRTMWSTYP", ("WorkScheduleType", "LSDWS9"), ("WorkScheduleTypeDesc", "Office"));
            // SequenceDay 1 and 7 come back below as Monday and Sunday.
            Put("PHRTMWSGEN", ("WorkScheduleType", "LSDWS9"), ("SequenceDay", "1"), ("DayType", "WD"));
            Put("PHRTMWSGEN", ("WorkScheduleType", "LSDWS9"), ("SequenceDay", "7"), ("DayType", "OFF"));
            Put("DEMOPDSTL0012", ("Id", "LSD9"), ("Description", "Demo 12"));
            Put("DEMOPDSTL0007", ("Id", "LSD9"), ("Description", "Demo 7"));

            // The Employee filter matches the ID and full name joined by " - ".
            var birthday = Store.GetEmployeeBirthDays("Employee[=]LSD9 - Dewi").Single();
            // Bulan and Tanggal are the month and day parts of BirthDate, Picture falls back to
            // nophoto.gif when none is stored, Position is the description of the PHRPA0002
            // position, and Umur is the current year minus the birth year, whatever the day.
            Assert.Equal(new[] { "05", "15", "nophoto.gif", "Analyst", (DateTime.Now.Year - 1990).ToString() },
                new[] { Text(birthday, "Bulan"), Text(birthday, "Tanggal"), Text(birthday, "Picture"), Text(birthday, "Position"), Text(birthday, "Umur") });
            // GetEmployeeReminder takes a user name rather than a filter string and finds the task
            // whose PIC1 is that user; Bulan is the month of DateOfTask.
            var reminder = Store.GetEmployeeReminder("lsd9").Single();
            Assert.Equal(new[] { "LSD9 - Dewi", "IT", "Analyst", "Contract end", "03" },
                new[] { Text(reminder, "Employee"), Text(reminder, "Organization"), Text(reminder, "Position"), Text(reminder, "TaskTypeDescription"), Text(reminder, "Bulan") });
            // IndexScore comes from the PHRPA0029 row, and Position as in the birthday lookup.
            var top = Store.GetEmployeeTopPerformance("Employee[=]LSD9 - Dewi").Single();
            Assert.Equal(new[] { "Analyst", "A" }, new[] { Text(top, "Position"), Text(top, "IndexScore") });
            // With the pria. prefix the filter selects the unit; Pria counts the two rows with
            // Gender 01 and Wanita the one with 02, and ObjectDescription is the unit's
            // description.
            var gender9 = Store.GetEmployeeGender("pria.OrganizationLevel2[=]LSDO9").Single();
            Assert.Equal(new[] { "IT", "2", "1" }, new[] { Text(gender9, "ObjectDescription"), Text(gender9, "Pria"), Text(gender9, "Wanita") });
            // Sorted here because the method's own order is not relied on; Day is the weekday name
            // for each SequenceDay.
            var days = Store.GetWorkScheduleDetail("WorkScheduleType[=]LSDWS9").OrderBy(x => Text(x, "SequenceDay")).ToList();
            Assert.Equal(new[] { "Monday", "Sunday" }, days.Select(x => Text(x, "Day")));
            Assert.Equal("Office", Text(days[0], "WorkScheduleTypeDesc"));
            // DEMOPDSTL0012 and DEMOPDSTL0007 each read the table of the same name.
            Assert.Equal("Demo 12", Text(Store.DEMOPDSTL0012("Id[=]LSD9").Single(), "Description"));
            Assert.Equal("Demo 7", Text(Store.DEMOPDSTL0007("Id[=]LSD9").Single(), "Description"));
        }

        /// <summary>
        /// Builds workflow request regId: one PCMWFRUNMAIN row, then a task row and a PIC row per
        /// user, numbered from 1. Every step but the last is executed, with FlowType 200 and an
        /// ExecuteDt; the last is pending, with FlowType 100 and a null ExecuteDt. For regId 9101
        /// and users a, b: step 1 is TaskID T9101.1, run T1, done by a; step 2 is T9101.2, run T2,
        /// open for b. BizProcID is LSDBP plus the employee ID, which the facts match in
        /// PCMWFDEFBIZPROC.
        /// </summary>
        private static void PutRequest(Int32 regId, String employeeId, params String[] picUsers)
        {
            Put("PCMWFRUNMAIN", ("RegID", regId), ("CreateDate", "20240101120000"), ("BizProcID", "LSDBP" + employeeId), ("EmpIDCreate", employeeId), ("EmpIDAs", employeeId),
                ("Description", "Leave request"), ("Subject", "Leave " + regId));
            for (Int32 sequence = 1; sequence <= picUsers.Length; sequence++)
            {
                // Only the final step stays unexecuted.
                Boolean last = sequence == picUsers.Length;
                Put("PCMWFRUNTASK", ("RegID", regId), ("Sequence", sequence), ("TaskID", "T" + regId + "." + sequence), ("TaskIDRun", "T" + sequence), ("BizFlowIDRun", "LSDF10"), ("FlowType", last ? "100" : "200"));
                Put("PCMWFRUNPIC", ("RegID", regId), ("Sequence", sequence), ("PICUser", picUsers[sequence - 1]), ("PICEmpID", "E" + sequence), ("PICGroup", ""),
                    ("IsExecute", last ? "0" : "1"), ("ExecuteDt", last ? null : "2024010" + sequence));
            }
        }

        [Fact]
        public void WorkflowInboxDataSources()
        {
            PutPeriod("PHRPA0001", "LSD10", ("FullName", "Gita"));
            // The process name Leave is found through BizProcID LSDBPLSD10.
            Put("PCMWFDEFBIZPROC", ("BizProcessID", "LSDBPLSD10"), ("BizProcessName", "Leave"), ("Active", "1"));
            // The task name Approve matches BizFlowIDRun LSDF10 and TaskIDRun T2 of step 2.
            Put("PCMWFDEFTASK", ("BizFlowID", "LSDF10"), ("TaskID", "T2"), ("TaskName", "Approve"), ("Active", "1"));
            PutRequest(9101, "LSD10", "lsd10a", "lsd10b");

            // lsd10b holds the open last step, so the request appears once in that user's inbox.
            var inbox = Store.GetInboxWF("PICUser[=]lsd10b").Single();
            // RequestNo is the RegID, RequestName and OnBehalfName print ID and name for
            // EmpIDCreate and EmpIDAs, and StartDate is the first eight characters of CreateDate.
            Assert.Equal(new[] { "9101", "lsd10b", "Leave", "LSD10 - Gita", "LSD10 - Gita", "Approve", "20240101" },
                new[] { Text(inbox, "RequestNo"), Text(inbox, "PIC"), Text(inbox, "WorkflowName"), Text(inbox, "RequestName"), Text(inbox, "OnBehalfName"), Text(inbox, "TaskName"), Text(inbox, "StartDate") });
            // The forward result prints TaskName as the raw TaskID of the last step, PICType as
            // Employee for this row with an empty PICGroup, and PICEmployee as its PICEmpID.
            var forwarded = Store.PDSWFFORWARDTASKRESULT("RegID[=]9101").Single();
            Assert.Equal(new[] { "20240101", "LSD10 - Gita", "T9101.2", "Employee", "E2", "Leave 9101" },
                new[] { Text(forwarded, "StartDate"), Text(forwarded, "EmpIDCreate"), Text(forwarded, "TaskName"), Text(forwarded, "PICType"), Text(forwarded, "PICEmployee"), Text(forwarded, "Subject") });
        }

        [Fact]
        public void InboxLastActionIsTheRequestsLastStep()
        {
            PutPeriod("PHRPA0001", "LSD10L", ("FullName", "Hadi"));
            Put("PCMWFDEFBIZPROC", ("BizProcessID", "LSDBPLSD10L"), ("BizProcessName", "Leave"), ("Active", "1"));
            PutRequest(9201, "LSD10L", "lsd10x", "lsd10y");
            // Request 9202 has five steps with lsd10x on the first four, so the last action cannot
            // be found by user or by a fixed step number.
            PutRequest(9202, "LSD10L", "lsd10x", "lsd10x", "lsd10x", "lsd10x", "lsd10y");

            // Ordered by RequestNo so the two requests compare in a fixed order.
            var inbox = Store.GetInboxWF("PICUser[=]lsd10y").OrderBy(x => Text(x, "RequestNo")).ToList();

            // LastAction is the TaskID of each request's final step: T9201.2 out of two steps and
            // T9202.5 out of five.
            Assert.Equal(new[] { "T9201.2", "T9202.5" }, inbox.Select(x => Text(x, "LastAction")));
            Assert.Equal(new[] { "lsd10y", "lsd10y" }, inbox.Select(x => Text(x, "LastActionPIC")));
        }
    }
}

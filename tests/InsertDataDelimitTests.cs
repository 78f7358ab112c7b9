/*
 * Exercises InsertData's organisational maintenance against the fixture database: moving an object
 * to a new parent, ending objects and their links, deleting or ending whole subtrees, and saving
 * rows under time-constraint rules. Each test seeds PHROM0001, PHROM0002, PHRPA0002 or quota rows
 * directly through DatabaseFixture.Insert. It then calls one InsertData operation with a fresh
 * SolreraMessage passed by ref, reads the tables back and compares sorted string renderings of the
 * rows. A null message text is treated as success, and failures are checked through the message
 * type and text. Object and employee IDs differ between tests, so rows left by one test do not
 * match another test's filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    /// <summary>
    /// Org objects moved, ended and deleted, and absence quotas saved. Objects are set up with
    /// PHROM0001 rows and PHROM0002 links stored both ways: A from the parent, B from the child.
    /// </summary>
    public class InsertDataDelimitTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Open end date used for every seeded period and for the expected open periods.
        /// </summary>
        private const String Always = "99991231";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test logs in as a new user named "om"
        /// plus eight hex characters of a GUID.
        /// </summary>
        private readonly String token = DatabaseFixture.Login("om" + Guid.NewGuid().ToString("N").Substring(0, 8));

        #region helper

        /// <summary>
        /// Seeds an object header valid from 20200101 with an open end, using the ID as its
        /// description.
        /// </summary>
        private static void Object(String objectClass, String objectId)
        {
            DatabaseFixture.Insert("PHROM0001", new Dictionary<String, Object> { { "ObjectClass", objectClass }, { "ObjectID", objectId },
                { "StartDate", "20200101" }, { "EndDate", Always }, { "ObjectDescription", objectId } });
        }

        /// <summary>
        /// Seeds one PHROM0002 row with sequence 1, valid from 20200101 with an open end.
        /// </summary>
        private static void Relation(String objectClass, String objectId, String direction, String type, String relationClass, String relationObject)
        {
            DatabaseFixture.Insert("PHROM0002", new Dictionary<String, Object> { { "ObjectClass", objectClass }, { "ObjectID", objectId },
                { "RelationshipDirectory", direction }, { "RelationshipType", type }, { "StartDate", "20200101" }, { "EndDate", Always },
                { "Sequence", 1 }, { "RelationshipClass", relationClass }, { "RelationshipObject", relationObject } });
        }

        /// <summary>
        /// Writes both halves of a relation with the same type: the parent's row has direction A
        /// and points at the child, and the child's row has direction B and points back at the
        /// parent. The tests check that operations keep both halves in step.
        /// </summary>
        private static void Link(String parentClass, String parent, String childClass, String child, String type = "001")
        {
            Relation(parentClass, parent, "A", type, childClass, child);
            Relation(childClass, child, "B", type, parentClass, parent);
        }

        /// <summary>
        /// Seeds an employee assignment with status 01 from 20200101, giving its organisation and
        /// personnel area.
        /// </summary>
        private static void Assignment(String employee, String organization, String personnelArea)
        {
            DatabaseFixture.Insert("PHRPA0002", new Dictionary<String, Object> { { "EmployeeID", employee }, { "StartDate", "20200101" },
                { "EndDate", Always }, { "Organization", organization }, { "PersonnelArea", personnelArea }, { "EmployeeStatus", "01" } });
        }

        private static List<Dictionary<String, Object>> Rows(String table, String field, Object value)
        {
            // A single equality filter, read through a new database instance from DatabaseFactory
            // and materialised so later asserts can enumerate the result more than once.
            var where = new List<WhereClause> { new WhereClause { FieldName = field, Operator = WhereClauseOperator.Equal, TargetValue = value } };
            return DatabaseFactory.Create().GetData(table, where).ToList();
        }

        /// <summary>The periods of an object in PHROM0001 (or another table keyed by ObjectID) as "Start-End".</summary>
        private static String[] Periods(String table, String objectId)
        {
            // Sorted so the expected arrays do not depend on the order in which the database
            // returns rows.
            return Rows(table, "ObjectID", objectId).Select(x => x["StartDate"] + "-" + x["EndDate"]).OrderBy(x => x).ToArray();
        }

        /// <summary>The PHROM0002 rows of an object as "Direction Type RelatedClass RelatedObject Start-End Sequence".</summary>
        private static String[] Links(String objectId)
        {
            // Direction comes first in each string, so after sorting the A rows come before the B
            // rows.
            return Rows("PHROM0002", "ObjectID", objectId).Select(x => x["RelationshipDirectory"] + " " + x["RelationshipType"] + " "
                + x["RelationshipClass"] + " " + x["RelationshipObject"] + " " + x["StartDate"] + "-" + x["EndDate"] + " " + x["Sequence"])
                .OrderBy(x => x).ToArray();
        }

        #endregion

        #region assign to another object

        /// <summary>
        /// F103 is moved from F101 to F102 from 20240301. The old pair of links is expected to end
        /// on 20240229, the day before the move date (2024 is a leap year), and the new pair to
        /// open on 20240301.
        /// </summary>
        [Fact]
        public void AssignToAnotherObjectLinksObjectToNewParent()
        {
            Object("O", "F101");
            Object("O", "F102");
            Object("O", "F103");
            Link("O", "F101", "O", "F103");
            // F100 has no header row. Only this link pair exists, and the test checks that F102's
            // B row to F100 is left untouched by the move.
            Link("O", "F100", "O", "F102");
            SolreraMessage message = new SolreraMessage();

            // The asserts show the argument order: the moved object, then the new parent, then the
            // old parent, each followed by its class.
            InsertData.Instance.AssignToAnotherObject("F103", "O", "F102", "O", "F101", "O", "20240301", Always, token, false, ref message);

            Assert.Null(message.text);
            // F101 keeps its A row to F103, closed the day before the move rather than deleted.
            Assert.Equal(new[] { "A 001 O F103 20200101-20240229 1" }, Links("F101"));
            Assert.Equal(new[] { "A 001 O F103 20240301-99991231 1", "B 001 O F100 20200101-99991231 1" }, Links("F102"));
            Assert.Equal(new[] { "B 001 O F101 20200101-20240229 1", "B 001 O F102 20240301-99991231 1" }, Links("F103"));
        }

        /// <summary>
        /// The new parent is a position, F112, held by EF1 through a type 003 link, and the last
        /// flag is true. The move is expected to split EF1's assignment as well as the links.
        /// </summary>
        [Fact]
        public void AssignToAnotherObjectUnderPositionMovesHoldersAssignment()
        {
            Object("O", "F111");
            Object("P", "F112");
            Object("O", "F113");
            Link("O", "F111", "O", "F113");
            Link("P", "F112", "E", "EF1", "003");
            Assignment("EF1", "F111", "PA01");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.AssignToAnotherObject("F113", "O", "F112", "P", "F111", "O", "20240301", Always, token, true, ref message);

            Assert.Null(message.text);
            // Only the A row pointing at F113 is checked, because F112 also carries its A 003 row
            // to EF1.
            Assert.Contains(Links("F112"), x => x.StartsWith("A ") && x.EndsWith(" O F113 20240301-99991231 1"));
            // MovementType and MovementReason are joined with no separator. On the old row both
            // are empty, which is why "F111  PA01" below has two spaces.
            var periods = Rows("PHRPA0002", "EmployeeID", "EF1").OrderBy(x => x["StartDate"].ToString())
                .Select(x => x["StartDate"] + "-" + x["EndDate"] + " " + x["Organization"] + " " + x["MovementType"] + x["MovementReason"] + " " + x["PersonnelArea"]);
            // The old assignment ends on 20240229. The new one starts on 20240301 with
            // organisation F113, movement 14 plus reason 09 (rendered 1409), and the personnel
            // area carried over.
            Assert.Equal(new[] { "20200101-20240229 F111  PA01", "20240301-99991231 F113 1409 PA01" }, periods);
        }

        /// <summary>
        /// EF2's personnel area is F122, and F122 is also the object passed in. The test expects no
        /// message and the single assignment row left with organisation F121.
        /// </summary>
        [Fact]
        public void AssignMDEmployeeWritesNothingWhenPersonnelAreaIsTheNewObject()
        {
            Assignment("EF2", "F121", "F122");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.AssignMDEmployee(DatabaseFactory.Create(), "EF2", "20240301", Always, "F122", UserData.GetByToken(token), ref message);

            Assert.Null(message.text);
            Assert.Equal("F121", Rows("PHRPA0002", "EmployeeID", "EF2").Single()["Organization"]);
        }

        #endregion

        #region delimit

        /// <summary>
        /// Unlike the move, a delimit closes the header and both link halves on the delimit date
        /// itself, 20240630, and not on the day before.
        /// </summary>
        [Fact]
        public void DelimitObjectEndsHeaderAndLinksOnDelimitDate()
        {
            Object("O", "F201");
            Object("O", "F202");
            Link("O", "F201", "O", "F202");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.DelimitObject("20240630", "F202", "O", "20200101", Always, token, ref message);

            Assert.Null(message.text);
            Assert.Equal(new[] { "20200101-20240630" }, Periods("PHROM0001", "F202"));
            Assert.Equal(new[] { "B 001 O F201 20200101-20240630 1" }, Links("F202"));
            Assert.Equal(new[] { "A 001 O F202 20200101-20240630 1" }, Links("F201"));
        }

        /// <summary>
        /// F211 sits between parent F210 and an active child F212, so a plain delimit is expected
        /// to be refused.
        /// </summary>
        [Fact]
        public void DelimitObjectRefusesActiveChildLinksUnlessForced()
        {
            Object("O", "F210");
            Object("O", "F211");
            Object("O", "F212");
            Link("O", "F210", "O", "F211");
            Link("O", "F211", "O", "F212");
            SolreraMessage refused = new SolreraMessage();
            SolreraMessage forced = new SolreraMessage();

            InsertData.Instance.DelimitObject("20240630", "F211", "O", "20200101", Always, token, ref refused);

            Assert.Equal(MessageType.Error, refused.type);
            Assert.Equal(GetMessage.Get("OM0001", "EN").text, refused.text);
            // The refused call leaves F211's header open.
            Assert.Equal(new[] { "20200101-99991231" }, Periods("PHROM0001", "F211"));

            // This overload takes an extra leading argument (null here) and the flag "1", and the
            // call goes through despite the child.
            InsertData.Instance.DelimitObject(null, "20240630", "F211", "O", "20200101", Always, "1", token, ref forced);

            Assert.Null(forced.text);
            Assert.Equal(new[] { "20200101-20240630" }, Periods("PHROM0001", "F211"));
            // After the forced delimit, the link up to parent F210 ends on 20240630, but the A
            // link down to child F212 stays open.
            Assert.Equal(new[] { "A 001 O F212 20200101-99991231 1", "B 001 O F210 20200101-20240630 1" }, Links("F211"));
            Assert.Equal(new[] { "A 001 O F211 20200101-20240630 1" }, Links("F210"));
        }

        /// <summary>
        /// Called with a leaving date of 20240701, both halves of the position–employee link are
        /// expected to end on 20240630, the day before.
        /// </summary>
        [Fact]
        public void DelimitRelationEmployeeTerminationEndsBothLinksBeforeLeavingDate()
        {
            Object("P", "F221");
            Link("P", "F221", "E", "EF3", "003");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.DelimitRelationEmployeeTermination("F221", "EF3", "P", "20240701", Always, token, ref message);

            Assert.Null(message.text);
            Assert.Equal(new[] { "A 003 E EF3 20200101-20240630 1" }, Links("F221"));
            Assert.Equal(new[] { "B 003 P F221 20200101-20240630 1" }, Links("EF3"));
        }

        #endregion

        #region delete with children

        /// <summary>
        /// The subtree below F300 is F301, then F302, then position F303, and F303 also has a
        /// PHROM0006 row. An empty delimit date with flag "0" is expected to delete rather than
        /// end.
        /// </summary>
        [Fact]
        public void DeleteObjectWithChildDeletesSubtree()
        {
            Object("O", "F300");
            Object("O", "F301");
            Object("O", "F302");
            Object("P", "F303");
            DatabaseFixture.Insert("PHROM0006", new Dictionary<String, Object> { { "ObjectClass", "P" }, { "ObjectID", "F303" },
                { "StartDate", "20200101" }, { "EndDate", Always }, { "VacancyStatus", "V" } });
            Link("O", "F300", "O", "F301");
            Link("O", "F301", "O", "F302");
            Link("O", "F302", "P", "F303");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.DeleteObjectWithChild("F301", "O", "20200101", Always, "", "0", token, ref message);

            Assert.Equal(MessageType.Succeed, message.type);
            // Every object from F301 down loses its header and all of its link rows.
            foreach (String id in new[] { "F301", "F302", "F303" })
            {
                Assert.Empty(Periods("PHROM0001", id));
                Assert.Empty(Links(id));
            }
            // The position's PHROM0006 row is removed too, not just its PHROM0001 header.
            Assert.Empty(Periods("PHROM0006", "F303"));
            // F300 had links only to F301, so it is left with no links, but its own header stays.
            Assert.Empty(Links("F300"));
            Assert.Single(Periods("PHROM0001", "F300"));
        }

        /// <summary>
        /// The same call with delimit date 20240630 and flag "1" ends the subtree instead. Headers
        /// and both link halves close on that date, and all rows are kept.
        /// </summary>
        [Fact]
        public void DeleteObjectWithChildEndsSubtreeOnDelimitDate()
        {
            Object("O", "F311");
            Object("P", "F312");
            Link("O", "F311", "P", "F312");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.DeleteObjectWithChild("F311", "O", "20200101", Always, "20240630", "1", token, ref message);

            Assert.Equal(MessageType.Succeed, message.type);
            Assert.Equal(new[] { "20200101-20240630" }, Periods("PHROM0001", "F311"));
            Assert.Equal(new[] { "20200101-20240630" }, Periods("PHROM0001", "F312"));
            Assert.Equal(new[] { "A 001 P F312 20200101-20240630 1" }, Links("F311"));
            Assert.Equal(new[] { "B 001 O F311 20200101-20240630 1" }, Links("F312"));
        }

        /// <summary>
        /// Position F321 below F320 holds employee EF4, so deleting F320 is expected to fail with
        /// OM0003.
        /// </summary>
        [Fact]
        public void DeleteObjectWithChildRefusesSubtreeHoldingEmployee()
        {
            Object("O", "F320");
            Object("P", "F321");
            Link("O", "F320", "P", "F321");
            Link("P", "F321", "E", "EF4", "003");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.DeleteObjectWithChild("F320", "O", "20200101", Always, "", "0", token, ref message);

            Assert.Equal(MessageType.Error, message.type);
            Assert.Equal(GetMessage.Get("OM0003", "EN").text, message.text);
            // Nothing is removed: F321 keeps its header and both of its link rows, the B row to
            // F320 and the A row to EF4.
            Assert.Single(Periods("PHROM0001", "F321"));
            Assert.Equal(2, Links("F321").Length);
        }

        /// <summary>
        /// PCMEPORMMDLIST lists the tables deleted for an object class. Class K is given PHROM0001
        /// and a table name, PHROMMISSING, that has no table in the database.
        /// </summary>
        [Fact]
        public void DeleteObjectWithChildReportsRolledBackFailure()
        {
            DatabaseFixture.Insert("PCMEPORMMDLIST", new Dictionary<String, Object> { { "ObjectClass", "K" }, { "Language", "EN" }, { "TableName", "PHROM0001" } });
            DatabaseFixture.Insert("PCMEPORMMDLIST", new Dictionary<String, Object> { { "ObjectClass", "K" }, { "Language", "EN" }, { "TableName", "PHROMMISSING" } });
            Object("K", "F330");
            SolreraMessage message = new SolreraMessage();

            InsertData.Instance.DeleteObjectWithChild("F330", "K", "20200101", Always, "", "0", token, ref message);

            Assert.Equal(MessageType.Error, message.type);
            // The error text names the missing table.
            Assert.Contains("PHROMMISSING", message.text);
            // F330's PHROM0001 row is still there, so the test name treats the whole delete as
            // rolled back.
            Assert.Single(Periods("PHROM0001", "F330"));
        }

        #endregion

        #region time constraints

        [Fact]
        public void InsertOverTwoEqualPeriodsCutsBothUnderN1AndN2()
        {
            // Both tables get the same two adjoining periods for EF6: 20200101–20231231 and
            // 20240101 with an open end.
            foreach (var dates in new[] { new[] { "20200101", "20231231" }, new[] { "20240101", Always } })
            {
                DatabaseFixture.Insert("PHRTMABSQUOTA", new Dictionary<String, Object> { { "EmployeeID", "EF6" }, { "QuotaType", "01" }, { "StartDate", dates[0] }, { "EndDate", dates[1] }, { "Quota", 12 } });
                DatabaseFixture.Insert("PHRPA0025", new Dictionary<String, Object> { { "EmployeeID", "EF6" }, { "StartDate", dates[0] }, { "EndDate", dates[1] }, { "WorkScheduleType", "WS1" } });
            }
            SolreraMessage n1 = new SolreraMessage();
            SolreraMessage n2 = new SolreraMessage();

            // A new period from 20230601 to 20240630 overlaps the end of the first seeded period
            // and the start of the second.
            InsertData.Instance.SaveAbsenQuota("PHRTMABSQUOTA", "[{\"EmployeeID\":\"EF6\",\"QuotaType\":\"01\",\"StartDate\":\"20230601\",\"EndDate\":\"20240630\",\"Quota\":6}]", token, ref n1);
            // The four audit fields are sent empty. The quota table is saved through
            // SaveAbsenQuota, and this table through SaveTableData with Insert.
            InsertData.Instance.SaveTableData("PHRPA0025", new[] { new Dictionary<String, Object> { { "EmployeeID", "EF6" }, { "StartDate", "20230601" }, { "EndDate", "20240630" },
                { "WorkScheduleType", "WS2" }, { "CreateBy", "" }, { "CreateDate", "" }, { "ChangeBy", "" }, { "ChangeDate", "" } } }, ActionSave.Insert, token, ref n2);

            Assert.Null(n1.text);
            Assert.Null(n2.text);
            // The first period is trimmed to 20230531 and the second is made to start on 20240701,
            // leaving the new period alone in between.
            Assert.Equal(new[] { "20200101-20230531 12", "20230601-20240630 6", "20240701-99991231 12" },
                Rows("PHRTMABSQUOTA", "EmployeeID", "EF6").Select(x => x["StartDate"] + "-" + x["EndDate"] + " " + Convert.ToDecimal(x["Quota"])).OrderBy(x => x));
            Assert.Equal(new[] { "20200101-20230531 WS1", "20230601-20240630 WS2", "20240701-99991231 WS1" },
                Rows("PHRPA0025", "EmployeeID", "EF6").Select(x => x["StartDate"] + "-" + x["EndDate"] + " " + x["WorkScheduleType"]).OrderBy(x => x));
        }

        /// <summary>
        /// Calls UpdateUsingTimeconstraint directly with rule N3 and action Delimit. The key names
        /// the stored row, and the incoming row carries the delimit date 20240630 in its StartDate.
        /// </summary>
        [Fact]
        public void DelimitN3RecordEndsItOnDelimitDateInPlace()
        {
            DatabaseFixture.Insert("PHRPA0037", new Dictionary<String, Object> { { "EmployeeID", "EF7" }, { "StartDate", "20240101" }, { "EndDate", Always }, { "Sequence", 1 }, { "Notes", "Doc" } });
            IDatabase db = DatabaseFactory.Create();
            SolreraDataTable table = new SolreraDataTable(db, "PHRPA0037");
            var key = new Dictionary<String, Object> { { "EmployeeID", "EF7" }, { "StartDate", "20240101" }, { "EndDate", Always }, { "Sequence", 1 } };
            var row = new Dictionary<String, Object> { { "EmployeeID", "EF7" }, { "StartDate", "20240630" }, { "EndDate", Always }, { "Sequence", 1 }, { "Notes", "Doc" } };
            SolreraMessage message = new SolreraMessage();

            // The key fields come from the table's key definition, and the field structure comes
            // from the SolreraDataTable built on the same database instance.
            InsertData.UpdateUsingTimeconstraint(db, table, "PHRPA0037", "N3", "StartDate", "EndDate", db.GetTableKey("PHRPA0037").ToList(), table.FieldStructure,
                key, new[] { row }, ActionSave.Delimit, UserData.GetByToken(token), token, false, false, ref message);

            Assert.Null(message.text);
            // One row remains. It keeps its start, sequence and notes, and only its end moves to
            // 20240630.
            Assert.Equal(new[] { "20240101-20240630 1 Doc" }, Rows("PHRPA0037", "EmployeeID", "EF7").Select(x => x["StartDate"] + "-" + x["EndDate"] + " " + x["Sequence"] + " " + x["Notes"]));
        }

        #endregion

        #region absence quota

        [Fact]
        public void SaveAbsenQuotaSavesRowsUnderTableTimeRule()
        {
            SolreraMessage message = new SolreraMessage();

            // The same message is passed to both saves, so the null check below covers both calls.
            InsertData.Instance.SaveAbsenQuota("PHRTMABSQUOTA", "[{\"EmployeeID\":\"EF5\",\"QuotaType\":\"01\",\"StartDate\":\"20240101\",\"EndDate\":\"20241231\",\"Quota\":12},"
                + "{\"EmployeeID\":\"EF5\",\"QuotaType\":\"02\",\"StartDate\":\"20240101\",\"EndDate\":\"20241231\",\"Quota\":3}]", token, ref message);
            // A second type 01 quota starting 20240701 is saved inside the existing
            // 20240101–20241231 type 01 period.
            InsertData.Instance.SaveAbsenQuota("PHRTMABSQUOTA", "[{\"EmployeeID\":\"EF5\",\"QuotaType\":\"01\",\"StartDate\":\"20240701\",\"EndDate\":\"20241231\",\"Quota\":6}]", token, ref message);

            Assert.Null(message.text);
            var quotas = Rows("PHRTMABSQUOTA", "EmployeeID", "EF5").Select(x => x["QuotaType"] + " " + x["StartDate"] + "-" + x["EndDate"] + " " + Convert.ToDecimal(x["Quota"]))
                .OrderBy(x => x);
            // The type 01 period is cut at 20240630/20240701 and each part keeps its own quota.
            // The type 02 row, with a different QuotaType, is left whole.
            Assert.Equal(new[] { "01 20240101-20240630 12", "01 20240701-20241231 6", "02 20240101-20241231 3" }, quotas);
        }

        #endregion
    }
}

/*
 * Exercises InsertData's org-management saves: SaveMaintainORM for object headers, infotype rows
 * and cost links, and the calls that keep employee and applicant relations to positions in step
 * with assignments. It also covers SaveDbContentTable for catalogue tables and the travel request
 * save and delete. Objects are created through SaveMaintainORM itself, so their IDs come from the
 * PCMEPORMOBJ counter. Assertions therefore compare against the returned IDs rather than fixed
 * ones. Each check reads rows back through equality filters and renders them as sorted strings or
 * single fields.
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
    /// Org objects, their relations and the employee links that follow them; direct table saves; travel requests.
    /// </summary>
    public class InsertDataOrgTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test runs under its own newly
        /// logged-in user.
        /// </summary>
        private readonly String token = DatabaseFixture.Login("om" + Guid.NewGuid().ToString("N").Substring(0, 8));

        #region helper

        /// <summary>
        /// Adds the four audit fields with empty values. The dictionary passed in is changed and
        /// returned, not copied.
        /// </summary>
        private static Dictionary<String, Object> Stamped(Dictionary<String, Object> row)
        {
            foreach (String field in new[] { "CreateBy", "CreateDate", "ChangeBy", "ChangeDate" })
                row[field] = "";
            return row;
        }

        /// <summary>A PHROM0001 row as the org screen sends it; initStart/initEnd give the stored period of an edit.</summary>
        private static Dictionary<String, Object> Header(String objectClass, String objectId, String abbreviation, String parent, String head = "0", String initStart = "")
        {
            // An empty initStart marks a new row and also leaves InitEndDate empty. Any other
            // value is paired with 99991231 as the stored period being edited. The parent class is
            // always O, and every header runs from 20240101 with an open end.
            return Stamped(new Dictionary<String, Object> { { "ObjectClass", objectClass }, { "ObjectID", objectId }, { "StartDate", "20240101" },
                { "EndDate", "99991231" }, { "ObjectDescription", abbreviation + " object" }, { "Abbreviation", abbreviation }, { "PositionHead", head },
                { "InitStartDate", initStart }, { "InitEndDate", initStart == "" ? "" : "99991231" }, { "InitParentObject", parent }, { "InitParentClass", "O" } });
        }

        /// <summary>
        /// Parent class O is sent only when a parent ID is given. The generated object ID comes
        /// back through the ref argument, and the message is always a new instance.
        /// </summary>
        private String Maintain(String table, Dictionary<String, Object> row, ActionSave action, out SolreraMessage message, String parent = "",
            Boolean head = false, Boolean inDeleteProcess = false, Boolean simulate = false)
        {
            // Stays empty unless the save generates an ID, as it does for an insert with an empty
            // ObjectID.
            String newObjectId = "";
            message = new SolreraMessage();
            InsertData.Instance.SaveMaintainORM(DatabaseFactory.Create(), parent, parent == "" ? "" : "O", head, inDeleteProcess, table, new[] { row },
                false, action, UserData.GetByToken(token), token, false, simulate, ref newObjectId, ref message);
            return newObjectId;
        }

        /// <summary>
        /// Sends an empty ObjectID so the save assigns one. A head of "1" also sets the head flag,
        /// and any failure message fails the calling test at once.
        /// </summary>
        private String Insert(String objectClass, String abbreviation, String parent = "", String head = "0")
        {
            SolreraMessage message;
            String id = Maintain("PHROM0001", Header(objectClass, "", abbreviation, parent, head), ActionSave.Insert, out message, parent, head == "1");
            Assert.Null(message.text);
            return id;
        }

        private static List<Dictionary<String, Object>> Rows(String table, params (String Field, Object Value)[] filter)
        {
            // Each tuple becomes one equality WhereClause on its field.
            return DatabaseFactory.Create().GetData(table, filter.Select(x => new WhereClause { FieldName = x.Field, Operator = WhereClauseOperator.Equal, TargetValue = x.Value }).ToList()).ToList();
        }

        /// <summary>"RelationshipObject StartDate-EndDate" of the object's PHROM0002 rows in one direction and type.</summary>
        private static List<String> Links(String objectId, String direction, String type)
        {
            // Returns the objects at the other end of the object's links, each with its period.
            return Rows("PHROM0002", ("ObjectID", objectId), ("RelationshipDirectory", direction), ("RelationshipType", type))
                .Select(x => x["RelationshipObject"] + " " + x["StartDate"] + "-" + x["EndDate"]).OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Writes only one half of a relation, from 20230101, before the 20240101 start used by
        /// Header. Tests that need both halves call it twice.
        /// </summary>
        private static void Link(String objectClass, String objectId, String direction, String type, String relationClass, String relationObject)
        {
            DatabaseFixture.Insert("PHROM0002", new Dictionary<String, Object> { { "ObjectClass", objectClass }, { "ObjectID", objectId },
                { "RelationshipDirectory", direction }, { "RelationshipType", type }, { "StartDate", "20230101" }, { "EndDate", "99991231" },
                { "Sequence", 1 }, { "RelationshipClass", relationClass }, { "RelationshipObject", relationObject } });
        }

        private static String LastId(String objectClass)
        {
            // Single requires exactly one counter row per object class. LastID is the most
            // recently issued ID for that class.
            return Rows("PCMEPORMOBJ", ("ObjectClass", objectClass)).Single()["LastID"].ToString();
        }

        #endregion

        #region SaveMaintainORM

        [Fact]
        public void SaveMaintainORM_InsertsUnitPositionsAndJobNumberedAndLinkedBothWays()
        {
            String root = Insert("O", "J24ROOT");
            String unit = Insert("O", "J24UNIT", root);
            String head = Insert("P", "J24HEAD", unit, "1");
            String clerk = Insert("P", "J24CLERK", unit);
            String job = Insert("J", "J24JOB");

            // IDs within a class are consecutive: if the root gets n, the unit gets n+1, and the
            // counter then holds n+1.
            Assert.Equal(Int64.Parse(root) + 1, Int64.Parse(unit));
            Assert.Equal(unit, LastId("O"));
            Assert.Equal(Int64.Parse(head) + 1, Int64.Parse(clerk));
            Assert.Equal(clerk, LastId("P"));
            // The job has its own counter, separate from O and P.
            Assert.Equal(job, LastId("J"));
            Assert.Equal("J24CLERK", Rows("PHROM0001", ("ObjectClass", "P"), ("ObjectID", clerk)).Single()["Abbreviation"]);

            // A parent link is stored both ways with type 001 and the header's period.
            Assert.Equal(new[] { unit + " 20240101-99991231" }, Links(root, "A", "001"));
            Assert.Equal(new[] { root + " 20240101-99991231" }, Links(unit, "B", "001"));
            // The unit's A 001 rows cover both positions. Links returns them sorted, so the
            // expected array is sorted the same way.
            Assert.Equal(new[] { clerk + " 20240101-99991231", head + " 20240101-99991231" }.OrderBy(x => x), Links(unit, "A", "001"));
            // Only the head position gets the extra 002 pair, and the clerk has none.
            Assert.Equal(new[] { head + " 20240101-99991231" }, Links(unit, "A", "002"));
            Assert.Equal(new[] { unit + " 20240101-99991231" }, Links(head, "B", "002"));
            Assert.Empty(Links(clerk, "B", "002"));
        }

        [Fact]
        public void SaveMaintainORM_UpdatesThenDeletesAPositionBesideASibling()
        {
            String unit = Insert("O", "UDUNIT");
            String sibling = Insert("P", "UDHEAD", unit, "1");
            String position = Insert("P", "UDPOS", unit);
            SolreraMessage message;

            // initStart 20240101 makes this an edit of the stored period, not a new row.
            Dictionary<String, Object> row = Header("P", position, "UDPOS", unit, initStart: "20240101");
            row["ObjectDescription"] = "Renamed";
            Maintain("PHROM0001", row, ActionSave.Update, out message, unit);
            Assert.Null(message.text);
            Assert.Equal("Renamed", Rows("PHROM0001", ("ObjectClass", "P"), ("ObjectID", position)).Single()["ObjectDescription"]);
            // The unit's 001 rows stay numbered 1 for the sibling, which was inserted first, and 2
            // for this position.
            Assert.Equal(new[] { "1 " + sibling, "2 " + position }, Rows("PHROM0002", ("ObjectID", unit), ("RelationshipType", "001"))
                .Select(x => x["Sequence"] + " " + x["RelationshipObject"]).OrderBy(x => x));
            // The update does not add a second parent link to either position.
            Assert.Single(Links(position, "B", "001"));
            Assert.Single(Links(sibling, "B", "001"));

            Maintain("PHROM0001", Header("P", position, "UDPOS", unit, initStart: "20240101"), ActionSave.Delete, out message, unit);
            Assert.Null(message.text);
            // Deleting the position removes its header and every PHROM0002 row of its own, and
            // also the unit's A row pointing at it.
            Assert.Empty(Rows("PHROM0001", ("ObjectClass", "P"), ("ObjectID", position)));
            Assert.Empty(Rows("PHROM0002", ("ObjectID", position)));
            Assert.Equal(new[] { sibling + " 20240101-99991231" }, Links(unit, "A", "001"));
        }

        /// <summary>
        /// The unit already has a head and the abbreviation DUPUNIT is already used, so both
        /// inserts below are expected to be refused.
        /// </summary>
        [Fact]
        public void SaveMaintainORM_RefusesUsedAbbreviationAndSecondHeadOfAUnit()
        {
            String unit = Insert("O", "DUPUNIT");
            Insert("P", "DUPHEAD1", unit, "1");
            String lastId = LastId("P");
            SolreraMessage message;

            Maintain("PHROM0001", Header("P", "", "DUPHEAD2", unit, "1"), ActionSave.Insert, out message, unit, true);
            // A second head in the same unit is refused with this literal text, not with a message
            // code.
            Assert.Equal("Duplicate Head position", message.text);

            Maintain("PHROM0001", Header("O", "", "DUPUNIT", ""), ActionSave.Insert, out message);
            Assert.Equal(GetMessage.Get("OMDUABBR", "EN").text, message.text);
            // A reused abbreviation returns OMDUABBR as a warning-type message.
            Assert.Equal(MessageType.W, message.type);

            // Neither refused insert uses up an ID, and no DUPHEAD2 row is written.
            Assert.Equal(lastId, LastId("P"));
            Assert.Empty(Rows("PHROM0001", ("Abbreviation", "DUPHEAD2")));
        }

        [Fact]
        public void SaveMaintainORM_RefusesToDeleteObjectsThatOthersDependOn()
        {
            String unit = Insert("O", "DELUNIT");
            String position = Insert("P", "DELPOS", unit);
            // The position gets a PHROM0006 row, and the delete checks below are run against that
            // data.
            DatabaseFixture.Insert("PHROM0006", new Dictionary<String, Object> { { "ObjectClass", "P" }, { "ObjectID", position },
                { "StartDate", "20240101" }, { "EndDate", "99991231" }, { "Job", "" } });
            SolreraMessage message;

            Maintain("PHROM0001", Header("O", unit, "DELUNIT", "", initStart: "20240101"), ActionSave.Delete, out message);
            // The unit still has a child position, so the delete is refused with OM0001.
            Assert.Equal(GetMessage.Get("OM0001", "EN").text, message.text);

            // With inDeleteProcess set, the same delete is refused with OM0002 instead.
            Maintain("PHROM0001", Header("O", unit, "DELUNIT", "", initStart: "20240101"), ActionSave.Delete, out message, inDeleteProcess: true);
            Assert.Equal(GetMessage.Get("OM0002", "EN").text, message.text);

            Maintain("PHROM0001", Header("P", position, "DELPOS", unit, initStart: "20240101"), ActionSave.Delete, out message, unit);
            // Deleting the position itself, which has a PHROM0006 row, is refused with OMDEL1.
            Assert.Equal(GetMessage.Get("OMDEL1", "EN").text, message.text);

            Assert.Single(Rows("PHROM0001", ("ObjectID", unit)));
            Assert.Single(Rows("PHROM0001", ("ObjectID", position)));
        }

        /// <summary>
        /// A simulated insert returns the next ID, one above the counter, but writes nothing: the
        /// counter is unchanged and there is no header row with that ID.
        /// </summary>
        [Fact]
        public void SaveMaintainORM_SimulateRollsBack()
        {
            String lastId = LastId("O");
            SolreraMessage message;

            String id = Maintain("PHROM0001", Header("O", "", "SIMUNIT", ""), ActionSave.Insert, out message, simulate: true);

            Assert.Null(message.text);
            Assert.Equal(Int64.Parse(lastId) + 1, Int64.Parse(id));
            Assert.Equal(lastId, LastId("O"));
            Assert.Empty(Rows("PHROM0001", ("ObjectID", id)));
        }

        [Fact]
        public void SaveMaintainORM_JobCostAssignmentLinksTheCostObjectOnce()
        {
            String job = Insert("J", "COSTJOB");
            Dictionary<String, Object> cost = new Dictionary<String, Object> { { "ObjectClass", "J" }, { "ObjectID", job }, { "StartDate", "20240101" },
                { "EndDate", "99991231" }, { "RelationshipClass", "K" }, { "RelationshipObject", "50000077" } };
            DatabaseFixture.Insert("PHROM0007", cost);
            SolreraMessage message;

            for (Int32 i = 0; i < 2; i++)
            {
                // The seed dictionary is copied, so Stamped and the Notes change do not alter it.
                Dictionary<String, Object> row = Stamped(new Dictionary<String, Object>(cost));
                row["Notes"] = "save " + i;
                row["InitStartDate"] = "20240101";
                row["InitEndDate"] = "99991231";
                Maintain("PHROM0007", row, ActionSave.Update, out message);
                Assert.Null(message.text);
            }

            // Both saves hit the same row, and the second save's notes win.
            Assert.Equal("save 1", Rows("PHROM0007", ("ObjectID", job)).Single()["Notes"]);
            // After two saves there is still exactly one link pair between the job and the K
            // object.
            Assert.Equal(new[] { "50000077 20240101-99991231" }, Links(job, "A", "001"));
            Assert.Equal(new[] { job + " 20240101-99991231" }, Links("50000077", "B", "001"));
        }

        #endregion

        #region employee and applicant links

        [Fact]
        public void AutoSplitRecOMDataForPositionMD_PositionDataSplitsTheHoldersAssignment()
        {
            String unit = Insert("O", "SPLITUNIT");
            String position = Insert("P", "SPLITPOS", unit);
            String job = Insert("J", "SPLITJOB");
            Link("P", position, "A", "003", "E", "E100");
            DatabaseFixture.Insert("PHRPA0002", Stamped(new Dictionary<String, Object> { { "EmployeeID", "E100" }, { "StartDate", "20230101" },
                { "EndDate", "99991231" }, { "Position", position }, { "Job", "" }, { "CostCenter", "CC1" }, { "Organization", unit }, { "EmployeeStatus", "01" } }));
            // New position data from 20240301 brings a job and cost centre CC2. Empty Init dates
            // mark it as a new row.
            Dictionary<String, Object> row = Stamped(new Dictionary<String, Object> { { "ObjectClass", "P" }, { "ObjectID", position }, { "StartDate", "20240301" },
                { "EndDate", "99991231" }, { "Job", job }, { "CostCenter", "CC2" }, { "InitStartDate", "" }, { "InitEndDate", "" } });
            SolreraMessage message;

            Maintain("PHROM0006", row, ActionSave.Insert, out message, unit);

            Assert.Null(message.text);
            Assert.Equal("CC2", Rows("PHROM0006", ("ObjectID", position)).Single()["CostCenter"]);
            // The job gets an A 007 link to the position from the new row's start date.
            Assert.Equal(new[] { position + " 20240301-99991231" }, Links(job, "A", "007"));
            List<Dictionary<String, Object>> assignments = Rows("PHRPA0002", ("EmployeeID", "E100")).OrderBy(x => x["StartDate"].ToString()).ToList();
            // The holder's assignment is cut on 20240229 and a new row opens on 20240301 with CC2.
            Assert.Equal(new[] { "20230101-20240229 CC1", "20240301-99991231 CC2" }, assignments.Select(x => x["StartDate"] + "-" + x["EndDate"] + " " + x["CostCenter"]));
            // The new assignment carries the job and the unit as organisation, with movement type
            // 14 and reason 09.
            Assert.Equal(new Object[] { job, unit, "14", "09" }, new[] { "Job", "Organization", "MovementType", "MovementReason" }.Select(x => assignments[1][x]));
        }

        [Fact]
        public void AutoSplitRecOMDataForPositionMD_UnitDataGivesHoldersTheirPositionsOrInheritedCostCentre()
        {
            String root = Insert("O", "CCROOT");
            String unit = Insert("O", "CCUNIT", root);
            String own = Insert("P", "CCOWN", unit);
            String plain = Insert("P", "CCPLAIN", unit);
            DatabaseFixture.Insert("PHROM0006", new Dictionary<String, Object> { { "ObjectClass", "O" }, { "ObjectID", root }, { "StartDate", "20230101" }, { "EndDate", "99991231" }, { "CostCenter", "CC5" } });
            DatabaseFixture.Insert("PHROM0006", new Dictionary<String, Object> { { "ObjectClass", "P" }, { "ObjectID", own }, { "StartDate", "20230101" }, { "EndDate", "99991231" }, { "CostCenter", "CC7" } });
            foreach (var holder in new[] { ("E601", own), ("E602", plain) })
            {
                Link("P", holder.Item2, "A", "003", "E", holder.Item1);
                DatabaseFixture.Insert("PHRPA0002", Stamped(new Dictionary<String, Object> { { "EmployeeID", holder.Item1 }, { "StartDate", "20230101" },
                    { "EndDate", "99991231" }, { "Position", holder.Item2 }, { "Job", "" }, { "CostCenter", "CC1" }, { "Organization", unit } }));
            }
            // Unit data from 20240301 with an empty cost centre is saved with root as the parent.
            Dictionary<String, Object> row = Stamped(new Dictionary<String, Object> { { "ObjectClass", "O" }, { "ObjectID", unit }, { "StartDate", "20240301" },
                { "EndDate", "99991231" }, { "CostCenter", "" }, { "InitStartDate", "" }, { "InitEndDate", "" } });
            SolreraMessage message;

            Maintain("PHROM0006", row, ActionSave.Insert, out message, root);

            Assert.Null(message.text);
            // Each holder's assignment is split. The old row keeps CC1, and the new row takes the
            // position's own CC7 where it has one. For "plain" it takes CC5 from the root.
            Assert.Equal(new[] { "CC1", "CC7" }, Rows("PHRPA0002", ("EmployeeID", "E601")).OrderBy(x => x["StartDate"].ToString()).Select(x => x["CostCenter"]));
            Assert.Equal(new[] { "CC1", "CC5" }, Rows("PHRPA0002", ("EmployeeID", "E602")).OrderBy(x => x["StartDate"].ToString()).Select(x => x["CostCenter"]));
        }

        [Fact]
        public void UpdateRelationEmpToObject_LinksAnEmployeeAndMovesTheLink()
        {
            // P-901 and P-902 have no headers. Only the link rows exist, so this checks the link
            // handling alone.
            IDatabase db = DatabaseFactory.Create();
            UserData user = UserData.GetByToken(token);
            SolreraMessage message = new SolreraMessage();

            // The insert writes both halves of a 003 relation between E200 and P-901 over the
            // given period.
            InsertData.UpdateRelationEmpToObject(db, "E200", "20240101", "99991231", ActionSave.Insert, user, token, "003", "P", "P-901", "", "E", false, ref message);
            Assert.Equal(new[] { "E200 20240101-99991231" }, Links("P-901", "A", "003"));
            Assert.Equal(new[] { "P-901 20240101-99991231" }, Links("E200", "B", "003"));

            // Delete with a second target moves the link: the pair with P-901 is removed and a
            // pair with P-902 is written with the same period. The shared message is checked only
            // after this call.
            InsertData.UpdateRelationEmpToObject(db, "E200", "20240101", "99991231", ActionSave.Delete, user, token, "003", "P", "P-901", "P-902", "E", false, ref message);
            Assert.Null(message.text);
            Assert.Empty(Links("P-901", "A", "003"));
            Assert.Equal(new[] { "E200 20240101-99991231" }, Links("P-902", "A", "003"));
            Assert.Equal(new[] { "P-902 20240101-99991231" }, Links("E200", "B", "003"));
        }

        private void RelateToMD(String table, String person, String position, String status, ActionSave action = ActionSave.Insert)
        {
            // Assignment data for a person from 20240301 with an open end, naming the position and
            // the status.
            Dictionary<String, Object> data = new Dictionary<String, Object> { { "EmployeeID", person }, { "StartDate", "20240301" }, { "EndDate", "99991231" },
                { "Position", position }, { "EmployeeStatus", status } };
            SolreraMessage message = new SolreraMessage();
            // Two separate dictionaries with the same values are passed: a copy first and the
            // original second.
            InsertData.UpdateRelationORMRelateToMD(DatabaseFactory.Create(), person, "20240301", "99991231", table, action, UserData.GetByToken(token), token,
                new Dictionary<String, Object>(data), data, false, false, ref message);
            Assert.Null(message.text);
        }

        [Fact]
        public void UpdateRelationORMRelateToMD_NewPositionEndsTheOldLinkAndOpensTheNew()
        {
            Link("P", "P-911", "A", "003", "E", "E300");
            Link("E", "E300", "B", "003", "P", "P-911");

            // Moving E300 to P-912 from 20240301 is expected to close the old pair on 20240229 and
            // open a new pair from 20240301.
            RelateToMD("PHRPA0002", "E300", "P-912", "01");

            Assert.Equal(new[] { "E300 20230101-20240229" }, Links("P-911", "A", "003"));
            Assert.Equal(new[] { "E300 20240301-99991231" }, Links("P-912", "A", "003"));
            Assert.Equal(new[] { "P-911 20230101-20240229", "P-912 20240301-99991231" }, Links("E300", "B", "003"));

            // Deleting the new assignment moves the link back to the position held before it.
            DatabaseFixture.Insert("PHRPA0002", new Dictionary<String, Object> { { "EmployeeID", "E300" }, { "StartDate", "20230101" },
                { "EndDate", "20240229" }, { "Position", "P-911" }, { "EmployeeStatus", "01" } });
            RelateToMD("PHRPA0002", "E300", "P-912", "01", ActionSave.Delete);

            Assert.Empty(Links("P-912", "A", "003"));
            // The link is reopened as a second row beside the closed one, not by extending the old
            // row, so P-911 shows two periods.
            Assert.Equal(new[] { "E300 20230101-20240229", "E300 20240301-99991231" }, Links("P-911", "A", "003"));
            Assert.Equal(new[] { "P-911 20230101-20240229", "P-911 20240301-99991231" }, Links("E300", "B", "003"));
        }

        [Fact]
        public void UpdateRelationORMRelateToMD_SecondHolderLeavesTheFirstHoldersLinks()
        {
            Link("P", "P-915", "A", "003", "E", "E350");
            Link("E", "E350", "B", "003", "P", "P-915");

            RelateToMD("PHRPA0002", "E351", "P-915", "01");

            // The position gains E351 alongside E350, and E350's own link stays open.
            Assert.Equal(new[] { "E350 20230101-99991231", "E351 20240301-99991231" }, Links("P-915", "A", "003"));
            Assert.Equal(new[] { "P-915 20230101-99991231" }, Links("E350", "B", "003"));
        }

        [Fact]
        public void UpdateRelationORMRelateToMD_TerminationOnlyEndsTheLinkAndAnApplicantIsLinked()
        {
            Link("P", "P-921", "A", "003", "E", "E400");
            Link("E", "E400", "B", "003", "P", "P-921");

            RelateToMD("PHRPA0002", "E400", "P-921", "02");
            // A PHRRC0002 row with an empty status links applicant A500 with type 004, not 003.
            RelateToMD("PHRRC0002", "A500", "P-931", "");

            Assert.Equal(new[] { "E400 20230101-20240229" }, Links("P-921", "A", "003"));
            Assert.Equal(new[] { "P-921 20230101-20240229" }, Links("E400", "B", "003"));
            Assert.Equal(new[] { "A500 20240301-99991231" }, Links("P-931", "A", "004"));
            Assert.Equal(new[] { "P-931 20240301-99991231" }, Links("A500", "B", "004"));
        }

        #endregion

        #region SaveDbContentTable

        [Fact]
        public void SaveDbContentTable_InsertsUpdatesAndDeletesRows()
        {
            SolreraMessage message = new SolreraMessage();
            // The audit fields are sent empty, and the insert below is expected to fill CreateBy
            // itself.
            Dictionary<String, Object> row = Stamped(new Dictionary<String, Object> { { "GlAccount", "610001" }, { "COAID", "COA1" }, { "Description", "Travel" } });

            // The insert returns the key values of the saved rows.
            var keys = InsertData.Instance.SaveDbContentTable("PCMFILOCOAGL", new[] { row }, ActionSave.Insert, token, ref message);
            Assert.Null(message.text);
            Assert.Equal("610001", keys.Single()["GlAccount"]);
            // CreateBy holds the name of the user behind the token.
            Assert.Equal(UserData.GetByToken(token).UserName, Rows("PCMFILOCOAGL", ("GlAccount", "610001")).Single()["CreateBy"]);

            // The same row object is edited and saved again as an update, then deleted. The shared
            // message is checked after the delete.
            row["Description"] = "Travel expenses";
            InsertData.Instance.SaveDbContentTable("PCMFILOCOAGL", new[] { row }, ActionSave.Update, token, ref message);
            Assert.Equal("Travel expenses", Rows("PCMFILOCOAGL", ("GlAccount", "610001")).Single()["Description"]);

            InsertData.Instance.SaveDbContentTable("PCMFILOCOAGL", new[] { row }, ActionSave.Delete, token, ref message);
            Assert.Null(message.text);
            Assert.Empty(Rows("PCMFILOCOAGL", ("GlAccount", "610001")));
        }

        [Fact]
        public void SaveDbContentTable_RefusesATableNotInTheCatalog()
        {
            SolreraMessage message = new SolreraMessage();

            // A table name missing from the catalogue is refused with DB0004 as an error.
            InsertData.Instance.SaveDbContentTable("NOSUCHTABLE", new[] { new Dictionary<String, Object> { { "Id", "1" } } }, ActionSave.Insert, token, ref message);

            Assert.Equal(GetMessage.Get("DB0004", "EN").text, message.text);
            Assert.Equal(MessageType.Error, message.type);
        }

        #endregion

        #region travel

        [Fact]
        public void SaveTravelMaintenance_SavesAndDeleteTravelMaintenance_RemovesARequest()
        {
            SolreraMessage message = new SolreraMessage();
            // One travel request with two routes, one accommodation and one cost line.
            var header = new[] { new Dictionary<String, Object> { { "TravelID", "TV-1" }, { "EmployeeID", "E100" }, { "StartDate", "20240401" },
                { "EndDate", "20240403" }, { "Purpose", "Audit" } } };
            var routes = new[] { new Dictionary<String, Object> { { "Origin", "Jakarta" }, { "Destination", "Surabaya" }, { "TransportType", "AIR" } },
                new Dictionary<String, Object> { { "Origin", "Surabaya" }, { "Destination", "Jakarta" }, { "TransportType", "AIR" } } };
            var accomodations = new[] { new Dictionary<String, Object> { { "Location", "Surabaya" }, { "AccommodationType", "HTL" } } };
            var costs = new[] { new Dictionary<String, Object> { { "CostType", "MEAL" }, { "Amount", 150000m }, { "Currency", "IDR" } } };

            // With the second flag set to true, the save is expected to leave no header row.
            InsertData.Instance.SaveTravelMaintenance(header, routes, accomodations, costs, false, true, token, ref message);
            Assert.Empty(Rows("PHRTV0001", ("TravelID", "TV-1")));

            InsertData.Instance.SaveTravelMaintenance(header, routes, accomodations, costs, false, false, token, ref message);
            Assert.Null(message.text);
            Assert.Equal("Audit", Rows("PHRTV0001", ("TravelID", "TV-1")).Single()["Purpose"]);
            // Routes are numbered 1 and 2 in the order they were passed.
            Assert.Equal(new[] { "1 Surabaya", "2 Jakarta" }, Rows("PHRTV0002", ("TravelID", "TV-1")).Select(x => x["Sequence"] + " " + x["Destination"]).OrderBy(x => x));
            Assert.Single(Rows("PHRTV0003", ("TravelID", "TV-1")));
            Assert.Equal(150000m, Convert.ToDecimal(Rows("PHRTV0004", ("TravelID", "TV-1")).Single()["Amount"]));

            header[0]["Purpose"] = "Audit and training";
            // Saving again with only the first route leaves one route row, so the route rows are
            // replaced rather than merged.
            InsertData.Instance.SaveTravelMaintenance(header, routes.Take(1), accomodations, costs, false, false, token, ref message);
            Assert.Equal("Audit and training", Rows("PHRTV0001", ("TravelID", "TV-1")).Single()["Purpose"]);
            Assert.Single(Rows("PHRTV0002", ("TravelID", "TV-1")));

            // The delete is driven by the header alone and clears all four travel tables for the
            // TravelID.
            InsertData.Instance.DeleteTravelMaintenance(header, false, false, token, ref message);
            Assert.Null(message.text);
            foreach (String table in new[] { "PHRTV0001", "PHRTV0002", "PHRTV0003", "PHRTV0004" })
                Assert.Empty(Rows(table, ("TravelID", "TV-1")));
        }

        #endregion
    }
}

/*
 * Answers questions about organisational objects through one IDatabase created per instance. It
 * reads objects from PHROM0001, links between objects from PHROM0002 and cost centres from
 * PHROM0006. Authorization comes from AuthObject: GetORMAutorization turns the granted ObjectID
 * values into rows. SearchByObjectValidation keeps objects that are granted directly or reached
 * from a granted one by a breadth-first walk of direction A links. GetCostCenter climbs direction
 * B links of type 001 until it finds an object with a cost centre. Its period filters take a row
 * as valid when its StartDate..EndDate range overlaps the requested dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Business.AuthorizationObject;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Business.ORM
{
    /// <summary>
    /// Organisational objects (PHROM0001) and their structure (PHROM0002).
    /// </summary>
    public class ORM
    {
        #region variable

        /// <summary>
        /// The shared instance is created on the first read of Instance; the constructor is public
        /// as well, and each instance gets its own database object.
        /// </summary>
        private static ORM instance = null;

        private IDatabase db;

        public static ORM Instance
        {
            get
            {
                if (instance == null)
                    instance = new ORM();
                return instance;
            }
        }

        public ORM()
        {
            db = DatabaseFactory.Create();
        }

        #endregion

        #region authorization

        /// <summary>
        /// The objects the user is authorized for under authParam: one row (ObjectClass, ObjectID) per value of the
        /// authorization object's field ObjectID; ObjectID "*" means all (also when the object has no such field).
        /// </summary>
        public List<Dictionary<String, Object>> GetORMAutorization(String objectClass, String authParam, String token)
        {
            List<Dictionary<String, Object>> result = new List<Dictionary<String, Object>>();
            // Only the authorization object's ObjectID field is used; any other field it has is
            // ignored.
            Dictionary<String, Object> auth = new AuthObject().ListObjectAuth(authParam, token).FirstOrDefault(x => x["FieldName"].ToString() == "ObjectID");
            // No ObjectID field means no restriction, so "*" is used. A granted value of "" gives
            // no rows at all, because the empty piece is filtered out; "A,B" gives two rows.
            String value = auth == null ? "*" : auth["Value"].ToString();
            foreach (String objectId in value.Split(',').Where(x => x != String.Empty))
            {
                Dictionary<String, Object> row = new Dictionary<String, Object>();
                row.Add("ObjectClass", objectClass);
                row.Add("ObjectID", objectId);
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// The PHROM0001 rows of objectClass (and objectId when given) valid in startDate..endDate that the user's
        /// authorization reaches: an authorized object and every object below it (PHROM0002 direction A links in the
        /// period). Rows start..start+limit go to result, the total count to totalRecords.
        /// objectClass2, the two filters, relationStructureCode and page are not used.
        /// </summary>
        public SolreraResult SearchByObjectValidation(String startDate, String endDate, String objectId, String objectClass, String objectClass2,
            String filter1, String filter2, String authParam, String relationStructureCode, String page, String start, String limit, String token,
            ref List<Dictionary<String, Object>> result, ref String totalRecords)
        {
            SolreraResult objResult = new SolreraResult();
            objResult.success = true;
            try
            {
                List<WhereClause> where = new List<WhereClause>();
                where.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = objectClass });
                where.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessThanEqual, TargetValue = endDate });
                where.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterThanEqual, TargetValue = startDate });
                // Without objectId, every object of the class valid in the period is taken.
                if (!String.IsNullOrEmpty(objectId))
                    where.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = objectId });
                List<Dictionary<String, Object>> objects = db.GetData("PHROM0001", where).ToList();

                List<String> granted = GetORMAutorization(objectClass, authParam, token).Select(x => x["ObjectID"].ToString()).ToList();
                // A "*" among the grants skips filtering. Otherwise the direct check compares
                // ObjectID alone, while entries in reached carry both class and ID.
                if (!granted.Contains("*"))
                {
                    HashSet<String> reached = Reach(granted, startDate, endDate);
                    objects = objects.Where(x => granted.Contains(x["ObjectID"].ToString())
                        || reached.Contains(x["ObjectClass"] + "|" + x["ObjectID"])).ToList();
                }

                // The count is taken before paging, so it is the full match count. For example, 45
                // objects with start 20 and limit 10 return the 21st to 30th object and
                // totalRecords "45".
                totalRecords = objects.Count.ToString();
                // Int32.Parse throws on a null or non-numeric start or limit; the catch turns that
                // into success false with the exception text.
                result = objects.Skip(Int32.Parse(start)).Take(Int32.Parse(limit)).ToList();
            }
            catch (Exception ex)
            {
                objResult.success = false;
                objResult.message = new SolreraMessage { type = MessageType.Error, text = ex.Message };
            }
            return objResult;
        }

        /// <summary>
        /// "Class|ID" of every object below the given objects, following direction A links valid in the period.
        /// </summary>
        private HashSet<String> Reach(List<String> objectIds, String startDate, String endDate)
        {
            HashSet<String> reached = new HashSet<String>();
            // Seeds carry a null class, so their first lookup matches the granted ID in any class;
            // later items carry the class read from the link.
            Queue<KeyValuePair<String, String>> open = new Queue<KeyValuePair<String, String>>(objectIds.Select(x => new KeyValuePair<String, String>(null, x)));
            while (open.Count > 0)
            {
                KeyValuePair<String, String> item = open.Dequeue();
                List<WhereClause> where = new List<WhereClause>();
                if (item.Key != null)
                    where.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = item.Key });
                where.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                where.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
                where.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessThanEqual, TargetValue = endDate });
                where.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterThanEqual, TargetValue = startDate });
                foreach (Dictionary<String, Object> link in db.GetData("PHROM0002", where))
                {
                    // The key form Class|ID matches the reached check in SearchByObjectValidation.
                    String child = link["RelationshipClass"] + "|" + link["RelationshipObject"];
                    // HashSet.Add returns false for an object already reached, so each one is
                    // queued once and a cycle of links cannot loop forever. For example, granted
                    // O1 with links O1→O2→O3 yields the class|ID keys of O2 and O3.
                    if (reached.Add(child))
                        open.Enqueue(new KeyValuePair<String, String>(link["RelationshipClass"].ToString(), link["RelationshipObject"].ToString()));
                }
            }
            return reached;
        }

        #endregion

        #region structure

        /// <summary>
        /// The PHROM0002 rows that match the clauses.
        /// </summary>
        public List<OrmRelationship> GetOrmRelationship(List<WhereClause> whereClauses)
        {
            // Only Sequence and EndDate are copied into each OrmRelationship; the other columns
            // are dropped.
            return db.GetData("PHROM0002", whereClauses)
                .Select(x => new OrmRelationship { Sequence = Convert.ToInt32(x["Sequence"]), EndDate = x["EndDate"].ToString() }).ToList();
        }

        public String GetCostCenter(String objectId, String objectClass, String date)
        {
            // Passes ownOnly false, so the search may climb to parent objects.
            return GetCostCenter(objectId, objectClass, date, false);
        }

        /// <summary>
        /// The cost centre of the object on the date: its own (PHROM0006.CostCenter), else, unless ownOnly, that of
        /// the object it belongs to (PHROM0002 direction B, type 001), upwards. "" when there is none.
        /// </summary>
        public String GetCostCenter(String objectId, String objectClass, String date, Boolean ownOnly)
        {
            // Each pass examines one object on the date; a null or empty objectId ends the search
            // with "".
            while (!String.IsNullOrEmpty(objectId))
            {
                List<WhereClause> where = ObjectOn(objectId, objectClass, date);
                Dictionary<String, Object> own = db.GetData("PHROM0006", where).FirstOrDefault();
                // An empty CostCenter counts as none, so the search goes on to the parent.
                if (own != null && own["CostCenter"].ToString() != String.Empty)
                    return own["CostCenter"].ToString();
                if (ownOnly)
                    break;

                where = ObjectOn(objectId, objectClass, date);
                where.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "B" });
                where.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = "001" });
                // When several parent links match, only the first returned is followed.
                Dictionary<String, Object> parent = db.GetData("PHROM0002", where).FirstOrDefault();
                if (parent == null)
                    break;
                // The parent becomes the current object. For example, X/50 without a centre,
                // linked B/001 to Y/10 with centre 4711, returns 4711 on the second pass.
                objectId = parent["RelationshipObject"].ToString();
                objectClass = parent["RelationshipClass"].ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns a new list on every call because GetCostCenter adds clauses to it; the object is
        /// valid when StartDate &lt;= date &lt;= EndDate.
        /// </summary>
        private static List<WhereClause> ObjectOn(String objectId, String objectClass, String date)
        {
            List<WhereClause> where = new List<WhereClause>();
            where.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = objectClass });
            where.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = objectId });
            where.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessThanEqual, TargetValue = date });
            where.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterThanEqual, TargetValue = date });
            return where;
        }

        #endregion
    }
}

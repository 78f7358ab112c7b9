/*
 * Writes two-way relationship records between objects into a relationship table, choosing a
 * sequence and a time-constraint mode for each direction before handing the rows to
 * UpdateUsingTimeconstraint. SaveRelationORM builds a direction "A" row from the object to the
 * related object and a mirrored direction "B" row. It reads the time constraints for the pair of
 * classes from PCMEPORMOBJREL, then either reuses the sequence of a matching existing relationship
 * or computes the next free sequence. UpdateRelationEmpToObject drives SaveRelationORM for an
 * employee against PHROM0002, calling it for each affected object with Insert, Delete or both,
 * depending on the requested action. Every call shares the same errorMessage through ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.HR.SysData;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Business.ORM;

namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        #region RelationWithORM
        /// <summary>
        /// Both rows start at Sequence 1 with empty audit fields. The A and B sides are finished
        /// separately and passed, A first, to two UpdateUsingTimeconstraint calls, and both calls
        /// write into the same errorMessage.
        /// </summary>
        public static void SaveRelationORM(IDatabase db, SolreraDataTable sysData, string tableName, string rel_type, string @object, string @class, string rel_object, string rel_class, string start_date, string end_date, ActionSave action, UserData user, string Token, ref SolreraMessage errorMessage)
        {
            // The table keys are read once and shared by both UpdateUsingTimeconstraint calls.
            List<TableKey> tk = db.GetTableKey(tableName).ToList();
            // The table structure is also stored on sysData.FieldStructure, replacing whatever it
            // held before.
            List<TableStructure> ts = sysData.FieldStructure = db.GetTableStructure(tableName).ToList();
            Dictionary<string, object> row_new_relate = new Dictionary<string, object>();
            Dictionary<string, object> dicOldValue_Relate = new Dictionary<string, object>();
            Dictionary<string, object> entity_relate = new Dictionary<string, object>();
            Dictionary<string, object> entity_old_relate = new Dictionary<string, object>();

            // Direction A row: the object is the owner and the related object is the target.
            entity_relate["StartDate"] = start_date;
            entity_relate["EndDate"] = end_date;
            entity_relate["ObjectID"] = @object;
            entity_relate["ObjectClass"] = @class;
            entity_relate["RelationshipDirectory"] = "A";
            entity_relate["RelationshipType"] = rel_type;
            entity_relate["Sequence"] = 1;
            entity_relate["RelationshipClass"] = rel_class;
            entity_relate["RelationshipObject"] = rel_object;
            entity_relate["CreateBy"] = "";
            entity_relate["CreateDate"] = "";
            entity_relate["ChangeBy"] = "";
            entity_relate["ChangeDate"] = "";

            // The row is wrapped in a one-element list, the form passed to
            // UpdateUsingTimeconstraint at the end.
            List<Dictionary<string, object>> dt = new List<Dictionary<string, object>>();
            dt.Add(entity_relate);

            // Direction B mirrors row A with the object and related-object values swapped, so the
            // relation is stored from both ends.
            entity_old_relate["StartDate"] = start_date;
            entity_old_relate["EndDate"] = end_date;
            entity_old_relate["ObjectID"] = rel_object;
            entity_old_relate["ObjectClass"] = rel_class;
            entity_old_relate["RelationshipDirectory"] = "B";
            entity_old_relate["RelationshipType"] = rel_type;
            entity_old_relate["Sequence"] = 1;
            entity_old_relate["RelationshipClass"] = @class;
            entity_old_relate["RelationshipObject"] = @object;
            entity_old_relate["CreateBy"] = "";
            entity_old_relate["CreateDate"] = "";
            entity_old_relate["ChangeBy"] = "";
            entity_old_relate["ChangeDate"] = "";

            List<Dictionary<string, object>> dt_old = new List<Dictionary<string, object>>();
            dt_old.Add(entity_old_relate);

            string timeConstraint = string.Empty;
            string timeConstraint_old = string.Empty;

            // row_new_relate and dicOldValue_Relate are the dictionaries returned by
            // SetKeyEntityTable for each row. These dictionaries, not the entity rows, are what
            // the sequence checks below query and modify. Any Sequence change is copied back into
            // the entity row by hand.
            row_new_relate = SystData.Instance.SetKeyEntityTable(tableName, dt);
            dicOldValue_Relate = SystData.Instance.SetKeyEntityTable(tableName, dt_old);

            List<WhereClause> lstWhereClause = new List<WhereClause>();
            lstWhereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = @class });
            lstWhereClause.Add(new WhereClause { FieldName = "RelationType", Operator = WhereClauseOperator.Equal, TargetValue = rel_type });
            lstWhereClause.Add(new WhereClause { FieldName = "RelationObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_class });
            // The configuration row for this class pair supplies ATimeConstraint for the A side
            // and BTimeConstraint for the B side. An empty value falls back to N3 for A and N2 for
            // B.
            Dictionary<string, object> rowOrm = db.GetData("PCMEPORMOBJREL", lstWhereClause).FirstOrDefault();
            timeConstraint = rowOrm["ATimeConstraint"].ToString();
            timeConstraint = string.IsNullOrEmpty(timeConstraint) ? "N3" : timeConstraint;
            timeConstraint_old = rowOrm["BTimeConstraint"].ToString();
            timeConstraint_old = string.IsNullOrEmpty(timeConstraint_old) ? "N2" : timeConstraint_old;

            #region check seq for Time Constraint = N3
            // If a direction A relationship with the same object, type, related class and related
            // object already exists, its sequence is reused in both the key dictionary and the
            // entity row. The related class and object are then added to the key. The mode drops
            // to N2, which skips the next-sequence block below for this side.
            if (timeConstraint == "N3")
            {
                lstWhereClause.Clear();
                lstWhereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = @class });
                lstWhereClause.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = @object });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = rel_type });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_class });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = rel_object });
                List<Business.ORM.OrmRelationship> rel_data = ORM.Instance.GetOrmRelationship(lstWhereClause);
                if (rel_data.Count() > 0)
                {
                    Business.ORM.OrmRelationship data = rel_data.FirstOrDefault();
                    row_new_relate["Sequence"] = data.Sequence;
                    entity_relate["Sequence"] = data.Sequence;
                    row_new_relate.Add("RelationshipClass", rel_class);
                    row_new_relate.Add("RelationshipObject", rel_object);
                    timeConstraint = "N2";
                }
            }
            // Same existing-relationship check for the B side, with the object and related object
            // swapped and direction B.
            if (timeConstraint_old == "N3")
            {
                lstWhereClause.Clear();
                lstWhereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_class });
                lstWhereClause.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = rel_object });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "B" });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = rel_type });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = @class });
                lstWhereClause.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = @object });
                List<Business.ORM.OrmRelationship> rel_data = ORM.Instance.GetOrmRelationship(lstWhereClause);
                if (rel_data.Count() > 0)
                {
                    Business.ORM.OrmRelationship data = rel_data.FirstOrDefault();
                    dicOldValue_Relate["Sequence"] = data.Sequence;
                    entity_old_relate["Sequence"] = data.Sequence;
                    dicOldValue_Relate.Add("RelationshipClass", @class);
                    dicOldValue_Relate.Add("RelationshipObject", @object);
                    timeConstraint_old = "N2";
                }
            }
            #endregion

            #region next seq for Time Constraint = N3
            // A mode still at N3 here means no matching relationship was found above. The full key
            // dictionary is first counted as an exact match, and a new sequence is computed only
            // when that count is non-zero.
            if (timeConstraint == "N3")
            {
                List<WhereClause> lWhereClause = new List<WhereClause>();
                foreach (KeyValuePair<string, object> data in row_new_relate)
                {
                    lWhereClause.Add(new WhereClause { FieldName = data.Key, Operator = WhereClauseOperator.Equal, TargetValue = data.Value });
                }
                // The count comes back as an object and is parsed from its string form.
                object results = db.GetDataCountExistRecord(tableName, lWhereClause);

                int rs_count = int.Parse(results.ToString());

                if (rs_count != 0)
                {
                    // StartDate, EndDate and Sequence are taken out so that the MAX query matches
                    // on all the other key fields. They are put back afterwards. For example,
                    // existing sequences 1 and 2 for the same key give maxSequence 2 and seqNext
                    // 3. An empty MAX result leaves maxSequence at 0 and gives seqNext 1.
                    string dateStar = row_new_relate["StartDate"].ToString();
                    string dateEnd = row_new_relate["EndDate"].ToString();
                    row_new_relate.Remove("StartDate");
                    row_new_relate.Remove("EndDate");
                    row_new_relate.Remove("Sequence");

                    lWhereClause.Clear();
                    foreach (KeyValuePair<string, object> data in row_new_relate)
                    {
                        lWhereClause.Add(new WhereClause { FieldName = data.Key, Operator = WhereClauseOperator.Equal, TargetValue = data.Value });
                    }
                    List<string> temp = new List<string>();
                    temp.Add("MAX(Sequence) AS Sequence");
                    Dictionary<string, object> row = db.GetData(tableName, temp, lWhereClause).FirstOrDefault();
                    string rs_seq = row["Sequence"].ToString();
                    int maxSequence = 0;
                    if (rs_seq != "" && rs_seq != null)
                    {
                        maxSequence = int.Parse(rs_seq.ToString());
                    }
                    int seqNext = maxSequence + 1;

                    // The dates are written back with their original values. The new sequence goes
                    // into both the key dictionary and the entity row, so the two agree when they
                    // are passed on.
                    row_new_relate["StartDate"] = dateStar;
                    row_new_relate["EndDate"] = dateEnd;
                    row_new_relate["Sequence"] = seqNext;
                    entity_relate["Sequence"] = seqNext;
                }
            }
            // Same next-sequence computation for the B side, using dicOldValue_Relate and
            // entity_old_relate.
            if (timeConstraint_old == "N3")
            {
                List<WhereClause> lWhereClause = new List<WhereClause>();
                foreach (KeyValuePair<string, object> data in dicOldValue_Relate)
                {
                    lWhereClause.Add(new WhereClause { FieldName = data.Key, Operator = WhereClauseOperator.Equal, TargetValue = data.Value });
                }
                object results = db.GetDataCountExistRecord(tableName, lWhereClause);

                int rs_count = int.Parse(results.ToString());

                if (rs_count != 0)
                {
                    // As on the A side, the dates are saved so they can be restored after the MAX
                    // query runs without them.
                    string dateStar = dicOldValue_Relate["StartDate"].ToString();
                    string dateEnd = dicOldValue_Relate["EndDate"].ToString();
                    dicOldValue_Relate.Remove("StartDate");
                    dicOldValue_Relate.Remove("EndDate");
                    dicOldValue_Relate.Remove("Sequence");

                    lWhereClause.Clear();
                    foreach (KeyValuePair<string, object> data in dicOldValue_Relate)
                    {
                        lWhereClause.Add(new WhereClause { FieldName = data.Key, Operator = WhereClauseOperator.Equal, TargetValue = data.Value });
                    }
                    List<string> temp = new List<string>();
                    temp.Add("MAX(Sequence) AS Sequence");
                    Dictionary<string, object> row = db.GetData(tableName, temp, lWhereClause).FirstOrDefault();
                    string rs_seq = row["Sequence"].ToString();
                    int maxSequence = 0;
                    if (rs_seq != "" && rs_seq != null)
                    {
                        maxSequence = int.Parse(rs_seq.ToString());
                    }
                    int seqNext = maxSequence + 1;

                    dicOldValue_Relate["StartDate"] = dateStar;
                    dicOldValue_Relate["EndDate"] = dateEnd;
                    dicOldValue_Relate["Sequence"] = seqNext;
                    entity_old_relate["Sequence"] = seqNext;
                }
            }
            #endregion
            // The A side is written first, then the B side. Each has its own mode, key dictionary
            // and row list, but both share the action, table keys and structure.
            UpdateUsingTimeconstraint(db, sysData, tableName, timeConstraint, "StartDate", "EndDate", tk, ts, row_new_relate, dt, action, user, Token, false, false, ref errorMessage);
            UpdateUsingTimeconstraint(db, sysData, tableName, timeConstraint_old, "StartDate", "EndDate", tk, ts, dicOldValue_Relate, dt_old, action, user, Token, false, false, ref errorMessage);
        }
        #endregion

        /// <summary>
        /// Rewrites an employee's relationships to objects in PHROM0002. In every call here the
        /// employee is the related object (emp_id with rel_object_type), and the object ID is the
        /// owner side with object_type. The same rel_type, s_date and e_date are used for every
        /// call.
        /// </summary>
        public static void UpdateRelationEmpToObject(IDatabase db, string emp_id, string s_date, string e_date, ActionSave action, UserData user, string Token, string rel_type,
            string object_type, string object_id, string object_id_after, string rel_object_type, bool isMDImpactDeleteORM, ref SolreraMessage errorMessage, bool forceAction = false)
        {
            // Rows are selected with direction A, the not-equal conditions below, and both date
            // conditions compared against s_date. Only the ObjectID of each selected row is used.
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
            whereClauses.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.NotEqual, TargetValue = rel_type });
            whereClauses.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.NotEqual, TargetValue = object_type });
            whereClauses.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.NotEqual, TargetValue = "E" });
            whereClauses.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.NotEqual, TargetValue = emp_id });
            whereClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.GreaterThanEqual, TargetValue = s_date });
            whereClauses.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.LesserThanEqual, TargetValue = s_date });
            IEnumerable<Dictionary<string, object>> data = db.GetData("PHROM0002", whereClauses);
            SolreraDataTable sysData;

            //upt table PHROM0002
            if (!string.IsNullOrEmpty(object_id))
            {
                // Each selected row gets an Insert call and then a Delete call for the same
                // relationship. This loop runs only when object_id is non-empty, whatever the
                // action.
                foreach (var row in data)
                {
                    // A fresh SolreraDataTable is used per object because SaveRelationORM
                    // overwrites its FieldStructure.
                    sysData = new SolreraDataTable(db, "PHROM0002");
                    SaveRelationORM(db, sysData, "PHROM0002", rel_type, row["ObjectID"].ToString(), object_type, emp_id, rel_object_type, s_date, e_date, ActionSave.Insert, user, Token, ref errorMessage);
                    SaveRelationORM(db, sysData, "PHROM0002", rel_type, row["ObjectID"].ToString(), object_type, emp_id, rel_object_type, s_date, e_date, ActionSave.Delete, user, Token, ref errorMessage);
                }
            }
            // Insert and Update are handled the same way. The given object gets an Insert call,
            // and also a Delete call only when isMDImpactDeleteORM is set. One sysData serves both
            // calls, since each SaveRelationORM call reassigns its FieldStructure.
            if (action == ActionSave.Insert || action == ActionSave.Update)
            {
                if (!string.IsNullOrEmpty(object_id))
                {
                    sysData = new SolreraDataTable(db, "PHROM0002");
                    SaveRelationORM(db, sysData, "PHROM0002", rel_type, object_id, object_type, emp_id, rel_object_type, s_date, e_date, ActionSave.Insert, user, Token, ref errorMessage);
                    if (isMDImpactDeleteORM)
                    {
                        SaveRelationORM(db, sysData, "PHROM0002", rel_type, object_id, object_type, emp_id, rel_object_type, s_date, e_date, ActionSave.Delete, user, Token, ref errorMessage);
                    }
                }
            }
            else if (action == ActionSave.Delete)
            {
                // The Delete branch tests with IsNullOrWhiteSpace, so a whitespace-only object_id
                // is processed by the loop above but skipped here.
                if (!string.IsNullOrWhiteSpace(object_id))
                {
                    sysData = new SolreraDataTable(db, "PHROM0002");
                    SaveRelationORM(db, sysData, "PHROM0002", rel_type, object_id, object_type, emp_id, rel_object_type, s_date, e_date, ActionSave.Insert, user, Token, ref errorMessage);
                    SaveRelationORM(db, sysData, "PHROM0002", rel_type, object_id, object_type, emp_id, rel_object_type, s_date, e_date, ActionSave.Delete, user, Token, ref errorMessage);
                }
                // object_id_after gets only an Insert call, and only under the Delete action.
                if (!string.IsNullOrWhiteSpace(object_id_after))
                {
                    sysData = new SolreraDataTable(db, "PHROM0002");
                    SaveRelationORM(db, sysData, "PHROM0002", rel_type, object_id_after, object_type, emp_id, rel_object_type, s_date, e_date, ActionSave.Insert, user, Token, ref errorMessage);
                }
            }
        }
    }
}

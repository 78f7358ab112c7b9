/*
 * Keeps the paired position relationship rows in table PHROM0002 in step with a person's position
 * assignment. UpdateRelationORMRelateToMD is the entry point: for saves to PHRPA0002 (employees)
 * or PHRRC0002 (applicants) it finds the position to link, a fallback position on delete and, for
 * employees, whether the status is a terminating one, then calls UpdateRelationEmpToObject2. That
 * method works in two mirrored halves: direction A has the position as ObjectID and direction B
 * has the person as ObjectID. For each half it first cuts back the person's record that is open on
 * s_date, then, unless the link is only to end, writes a new record from s_date to e_date. All
 * writes go through UpdateUsingTimeconstraint with one shared SolreraDataTable and reused working
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.HR.SysData;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Core.Application.Message;


namespace SoldeVex.PriveBex.Data.Element
{
        public partial class InsertData
    {
            /// <summary>
            /// Moves or ends the relationship of type rel_type between one person (emp_id, class
            /// rel_object_type) and one object (object_id, class object_type) as of s_date. When
            /// isMDImpactDeleteORM is true on insert or update, only the records open on s_date are
            /// cut back and no new record is written. On delete the flag is recomputed from
            /// object_id_after, so the caller's value is ignored. Any action other than Delete
            /// takes the same path as Insert.
            /// </summary>
            public static void UpdateRelationEmpToObject2(IDatabase db, string emp_id, string s_date, string e_date,
            ActionSave action, UserData user, string Token,
            string rel_type, string object_type, string object_id, string object_id_after,
            string rel_object_type, bool isMDImpactDeleteORM, ref SolreraMessage errorMessage, bool forceAction)
        {
            // An empty object_id turns the whole call into a no-op, on delete as well, so a caller
            // with no position leaves existing links untouched.
            if (!String.IsNullOrEmpty(object_id))
            {
                // msgMsg is passed by ref to every UpdateUsingTimeconstraint call below.
                // dataSubmit, dataEntity, keyEntity and whereClause are working buffers that are
                // cleared and refilled before each step.
                SolreraMessage msgMsg = new SolreraMessage();
                List<Dictionary<string, object>> dataSubmit = new List<Dictionary<string, object>>();

                Dictionary<string, object> dataEntity = new Dictionary<string, object>();
                Dictionary<string, object> keyEntity = new Dictionary<string, object>();

                IEnumerable<TableKey> tableKey = new List<TableKey>();
                List<TableStructure> tableStruct = new List<TableStructure>();
                // One SolreraDataTable for PHROM0002 serves every write, and its FieldStructure is
                // reloaded before each one.
                SolreraDataTable tableSave = new SolreraDataTable(db, "PHROM0002");

                List<WhereClause> whereClause = new List<WhereClause> { };
                // The timestamp is taken once, so both direction rows written in one call carry
                // the same CreateDate and ChangeDate.
                string strDatetime = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);

                // Set from the ObjectID of the person's direction A record that is open on s_date,
                // if such a record exists; otherwise it stays empty.
                string old_object_id = string.Empty;

                // On delete the person's link moves from the deleted record's position to
                // object_id_after; with no such position the open link only ends.
                if (action == ActionSave.Delete)
                {
                    // Example: deleting an assignment while a later one exists makes
                    // object_id_after non-empty, so the flag becomes false and the link is
                    // rewritten to that position. With no other assignment the flag becomes true
                    // and the else branch runs.
                    isMDImpactDeleteORM = String.IsNullOrEmpty(object_id_after);
                    if (!isMDImpactDeleteORM) object_id = object_id_after;
                }

                // On insert or update this branch writes the link. On delete it runs only when
                // object_id_after is set, and by then object_id has already been replaced by it.
                if (!isMDImpactDeleteORM)
                {
                    #region "Organization Manager"

                    // Finds direction A rows of this relationship type whose RelationshipObject is
                    // this person and whose period covers s_date (StartDate <= s_date <= EndDate).
                    // ObjectID is not filtered, so the record is found whichever position it
                    // names.
                    whereClause.Clear();
                    whereClause.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = rel_type });
                    whereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                    whereClause.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessthanOrEqual, TargetValue = s_date });
                    whereClause.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterthanOrEqual, TargetValue = s_date });

                    IEnumerable<Dictionary<string, object>> dupDataRel1 = db.GetData("PHROM0002", whereClause);
                    if (dupDataRel1.Count() > 0)
                    {
                        Dictionary<string, object> R1;
                        // If several rows match, the one with the smallest StartDate, compared as
                        // text, is taken. Its StartDate is overwritten with s_date in memory, so
                        // both the N1 insert and the N2 delete steps receive a row that begins on
                        // s_date.
                        R1 = dupDataRel1.OrderBy(a => a["StartDate"].ToString()).FirstOrDefault();
                        old_object_id = R1["ObjectID"].ToString();
                        R1["StartDate"] = s_date; //UPDATE ONE TIME CONSTRAINT

                        dataSubmit.Clear();
                        dataSubmit.Add(R1);
                        tableKey = db.GetTableKey("PHROM0002").ToList();
                        tableSave.FieldStructure = tableStruct = db.GetTableStructure("PHROM0002").ToList();

                        keyEntity.Clear();
                        // SetKeyEntity returns a new dictionary built from the table key and the
                        // submitted row, and it replaces the one cleared above.
                        keyEntity = SystData.Instance.SetKeyEntity(tableKey, dataSubmit);

                        // Dictionary.Add throws on an existing key, so this needs SetKeyEntity not
                        // to return RelationshipClass or RelationshipObject already. The direction
                        // B steps add neither entry.
                        keyEntity.Add("RelationshipClass", rel_object_type);
                        keyEntity.Add("RelationshipObject", emp_id);

                        //CREATE RECORD WITH START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N1", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Insert, user, Token, false, false, ref msgMsg);

                        //DELETE RECORD WHICH END PER <= GIVEN START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N2", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Delete, user, Token, false, false, ref msgMsg);
                    }

                    // This is the new direction A row. For an employee call from
                    // UpdateRelationORMRelateToMD it holds ObjectClass "P" with the position id,
                    // RelationshipType "003", RelationshipClass "E" and RelationshipObject emp_id.
                    // Sequence is always 1.
                    dataEntity.Clear();
                    dataEntity.Add("StartDate", s_date);
                    dataEntity.Add("EndDate", e_date);
                    dataEntity.Add("ObjectID", object_id);
                    dataEntity.Add("ObjectClass", object_type);
                    dataEntity.Add("Sequence", 1);
                    dataEntity.Add("RelationshipDirectory", "A");
                    dataEntity.Add("RelationshipType", rel_type);
                    dataEntity.Add("RelationshipClass", rel_object_type);
                    dataEntity.Add("RelationshipObject", emp_id);
                    dataEntity.Add("CreateBy", user.UserName);
                    dataEntity.Add("CreateDate", strDatetime);
                    dataEntity.Add("ChangeBy", user.UserName);
                    dataEntity.Add("ChangeDate", strDatetime);

                    dataSubmit.Clear();
                    dataSubmit.Add(dataEntity);
                    // Key and structure are read from the database again before each write,
                    // although the table stays the same.
                    tableKey = db.GetTableKey("PHROM0002").ToList();
                    tableSave.FieldStructure = tableStruct = db.GetTableStructure("PHROM0002").ToList();

                    keyEntity.Clear();
                    keyEntity = SystData.Instance.SetKeyEntity(tableKey, dataSubmit);
                    keyEntity.Add("RelationshipClass", rel_object_type);
                    keyEntity.Add("RelationshipObject", emp_id);

                    // Writes the new position-to-person link for s_date to e_date. It is written
                    // only after this person's overlapping record has been cut back, so the two
                    // periods do not clash; other persons' links stay as they are.
                    UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N1", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Insert, user, Token, false, false, ref msgMsg);

                    #endregion

                    #region "REL TO"

                    // This is the mirror lookup for direction B rows owned by the person (ObjectID
                    // emp_id, ObjectClass rel_object_type) that point at the object class and are
                    // open on s_date. RelationshipObject is not filtered, so the person's link to
                    // any position is cut back.
                    whereClause.Clear();
                    whereClause.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                    whereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = rel_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "B" });
                    whereClause.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessthanOrEqual, TargetValue = s_date });
                    whereClause.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterthanOrEqual, TargetValue = s_date });

                    IEnumerable<Dictionary<string, object>> dupDataRel2 = db.GetData("PHROM0002", whereClause);
                    if (dupDataRel2.Count() > 0)
                    {
                        Dictionary<string, object> R;
                        // Uses the same earliest-StartDate pick and the same in-memory StartDate
                        // change as direction A. old_object_id is not taken from this side.
                        R = dupDataRel2.OrderBy(a => a["StartDate"].ToString()).FirstOrDefault();
                        R["StartDate"] = s_date; //UPDATE ONE TIME CONSTRAINT

                        dataSubmit.Clear();
                        dataSubmit.Add(R);
                        tableKey = db.GetTableKey("PHROM0002").ToList();
                        tableSave.FieldStructure = tableStruct = db.GetTableStructure("PHROM0002").ToList();

                        keyEntity.Clear();
                        // Unlike direction A, no RelationshipClass or RelationshipObject entries
                        // are added to the key here or before the new B row.
                        keyEntity = SystData.Instance.SetKeyEntity(tableKey, dataSubmit);

                        //CREATE RECORD WITH START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N1", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Insert, user, Token, false, false, ref msgMsg);

                        //DELETE RECORD WHICH END PER <= GIVEN START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N2", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Delete, user, Token, false, false, ref msgMsg);
                    }
                    // The direction B row has the same fields as the A row, with
                    // ObjectID/ObjectClass and RelationshipClass/RelationshipObject swapped, so
                    // the link can be read from the person's side.
                    dataEntity.Clear();
                    dataEntity.Add("StartDate", s_date);
                    dataEntity.Add("EndDate", e_date);
                    dataEntity.Add("ObjectID", emp_id);
                    dataEntity.Add("ObjectClass", rel_object_type);
                    dataEntity.Add("Sequence", 1);
                    dataEntity.Add("RelationshipDirectory", "B");
                    dataEntity.Add("RelationshipType", rel_type);
                    dataEntity.Add("RelationshipClass", object_type);
                    dataEntity.Add("RelationshipObject", object_id);
                    dataEntity.Add("CreateBy", user.UserName);
                    dataEntity.Add("CreateDate", strDatetime);
                    dataEntity.Add("ChangeBy", user.UserName);
                    dataEntity.Add("ChangeDate", strDatetime);

                    dataSubmit.Clear();
                    dataSubmit.Add(dataEntity);
                    tableKey = db.GetTableKey("PHROM0002").ToList();
                    tableSave.FieldStructure = tableStruct = db.GetTableStructure("PHROM0002").ToList();

                    keyEntity.Clear();
                    keyEntity = SystData.Instance.SetKeyEntity(tableKey, dataSubmit);

                    // Written only after the person's open B record has gone through the cut-back
                    // above, in the same order as direction A.
                    UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N1", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Insert, user, Token, false, false, ref msgMsg);

                    #endregion

                }
                else // (isMDImpactDeleteORM)
                {
                    #region "Organization Manager"

                    // This ending-only path is reached on delete with no object_id_after, or on
                    // insert or update when the caller passes isMDImpactDeleteORM as true. The
                    // same cut-back steps run for both directions, but no new rows follow them.
                    whereClause.Clear();
                    whereClause.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = rel_type });
                    whereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                    whereClause.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessthanOrEqual, TargetValue = s_date });
                    whereClause.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterthanOrEqual, TargetValue = s_date });

                    IEnumerable<Dictionary<string, object>> dupDataRel1 = db.GetData("PHROM0002", whereClause);
                    if (dupDataRel1.Count() > 0)
                    {
                        Dictionary<string, object> R1;
                        R1 = dupDataRel1.OrderBy(a => a["StartDate"].ToString()).FirstOrDefault();
                        // old_object_id is filled here as in the linking branch, from the record
                        // being cut back.
                        old_object_id = R1["ObjectID"].ToString();
                        R1["StartDate"] = s_date; //UPDATE ONE TIME CONSTRAINT

                        dataSubmit.Clear();
                        dataSubmit.Add(R1);
                        tableKey = db.GetTableKey("PHROM0002").ToList();
                        tableSave.FieldStructure = tableStruct = db.GetTableStructure("PHROM0002").ToList();

                        keyEntity.Clear();
                        keyEntity = SystData.Instance.SetKeyEntity(tableKey, dataSubmit);

                        keyEntity.Add("RelationshipClass", rel_object_type);
                        keyEntity.Add("RelationshipObject", emp_id);

                        //CREATE RECORD WITH START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N1", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Insert, user, Token, false, false, ref msgMsg);

                        //DELETE RECORD WHICH END PER <= GIVEN START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N2", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Delete, user, Token, false, false, ref msgMsg);
                    }

                    #endregion

                    #region "REL TO"

                    // Direction B cut-back, identical to the one in the linking branch.
                    whereClause.Clear();
                    whereClause.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                    whereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = object_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = rel_type });
                    whereClause.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "B" });
                    whereClause.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessthanOrEqual, TargetValue = s_date });
                    whereClause.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterthanOrEqual, TargetValue = s_date });

                    IEnumerable<Dictionary<string, object>> dupDataRel2 = db.GetData("PHROM0002", whereClause);
                    if (dupDataRel2.Count() > 0)
                    {
                        Dictionary<string, object> R;
                        R = dupDataRel2.OrderBy(a => a["StartDate"].ToString()).FirstOrDefault();
                        R["StartDate"] = s_date; //UPDATE ONE TIME CONSTRAINT

                        dataSubmit.Clear();
                        dataSubmit.Add(R);
                        tableKey = db.GetTableKey("PHROM0002").ToList();
                        tableSave.FieldStructure = tableStruct = db.GetTableStructure("PHROM0002").ToList();

                        keyEntity.Clear();
                        keyEntity = SystData.Instance.SetKeyEntity(tableKey, dataSubmit);

                        //CREATE RECORD WITH START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N1", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Insert, user, Token, false, false, ref msgMsg);

                        //DELETE RECORD WHICH END PER <= GIVEN START DATE
                        UpdateUsingTimeconstraint(db, tableSave, "PHROM0002", "N2", "StartDate", "EndDate", tableKey, tableStruct, keyEntity, dataSubmit, ActionSave.Delete, user, Token, false, false, ref msgMsg);
                    }

                    #endregion
                }

                if (!String.IsNullOrEmpty(old_object_id))
                {
                    whereClause.Clear();
                    whereClause.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = old_object_id });
                    whereClause.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = rel_object_type });
                }
            }
        }
            /// <summary>
            /// Runs after a save to an assignment table. PHRPA0002 maps to relationship type "003"
            /// with person class "E", and PHRRC0002 maps to "004" with class "A", both against
            /// position class "P". Any other tableName, or simulate set to true, does nothing.
            /// dataEntity must hold a Position entry with a non-null value, or the lookup or
            /// ToString throws.
            /// </summary>
            public static void UpdateRelationORMRelateToMD(IDatabase db, string emp_id, string s_date, string e_date, string tableName, ActionSave action, UserData user, string Token,
           Dictionary<string, object> keyEntity, Dictionary<string, object> dataEntity, bool forceAction, bool simulate, ref SolreraMessage errorMessage)
        {
            string Today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today);

            if (!simulate)
            {
                // Employee assignments: position_data is the saved row's Position, and
                // position_old stays empty except on delete.
                if (tableName == "PHRPA0002") //EmployeeVsPosition
                {
                    string position_data = dataEntity["Position"].ToString();
                    string position_old = "";
                    bool isEmpStatTerminated = false;
                    if (action == ActionSave.Insert || action == ActionSave.Update)
                    {
                        // With an empty position the status check is skipped, and the callee does
                        // nothing because its object_id is empty.
                        if (!String.IsNullOrEmpty(position_data))
                        {
                            #region "Check position status and employee status is terminated"

                            // Reads the EMPSTATTERMINATECODE general parameter that is valid on
                            // s_date. If no row matches, dupPG is null and the Value1 lookup
                            // throws.
                            List<WhereClause> whereClauses = new List<WhereClause>();
                            whereClauses.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "EMPSTATTERMINATECODE" });
                            whereClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessthanOrEqual, TargetValue = s_date });
                            whereClauses.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterthanOrEqual, TargetValue = s_date });

                            Dictionary<string, object> dupPG = db.GetData("PCMEPGENPARAM", whereClauses).FirstOrDefault();
                            string valueOfEmpStatTerminate = dupPG["Value1"].ToString();
                            // Value1 holds a comma-separated list of status codes. Split does not
                            // trim, so a code written after a space never matches.
                            string[] singleValueOfEmpStatTerminate = valueOfEmpStatTerminate.Split(',');

                            if (dataEntity["EmployeeStatus"].ToString() != null)
                            {
                                // EmployeeStatus must exist in dataEntity with a non-null value,
                                // or this lookup throws.
                                string emp_stat_code = dataEntity["EmployeeStatus"].ToString();

                                // Example: Value1 "T1,T2" with EmployeeStatus "T2" gives an exact
                                // match, so isEmpStatTerminated is true. It is passed as
                                // isMDImpactDeleteORM, and the callee only ends the open links
                                // instead of linking the new position.
                                if (singleValueOfEmpStatTerminate.Where(a => a == emp_stat_code).Count() > 0)
                                    isEmpStatTerminated = true;
                            }

                            #endregion
                        }
                    }
                    else if (action == ActionSave.Delete)
                    {
                        // On delete, the position from the next later assignment is taken first.
                        // Only if there is none is the assignment just before used.
                        List<WhereClause> whereClauses = new List<WhereClause>();
                        // Example: with assignments starting d1 < d2 < d3, deleting d2 finds d3
                        // here, and d3's position becomes object_id_after. Deleting d3 finds
                        // nothing later, so the query below returns d2's position.
                        whereClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                        whereClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.Greaterthan, TargetValue = s_date });
                        Dictionary<string, object> EmpResPlus = db.GetData("PHRPA0002", whereClauses).OrderBy(x => x["StartDate"].ToString()).FirstOrDefault();

                        // A returned row with no columns counts as not found.
                        if (EmpResPlus != null && EmpResPlus.Count() > 0)
                        {
                            position_old = EmpResPlus["Position"].ToString();
                        }
                        else
                        {
                            whereClauses.Clear();
                            whereClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                            whereClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.Lessthan, TargetValue = s_date });

                            // Descending order with FirstOrDefault takes the latest of the
                            // earlier assignments, the one just before s_date.
                            Dictionary<string, object> EmpResMinus = db.GetData("PHRPA0002", whereClauses).OrderByDescending(x => x["StartDate"].ToString()).FirstOrDefault();

                            if (EmpResMinus != null && EmpResMinus.Count() > 0)
                            {
                                position_old = EmpResMinus["Position"].ToString();
                            }
                        }
                    }
                    // The deleted record's Position is passed with position_old; on delete the
                    // callee links position_old instead, or only ends the link when it is empty.
                    UpdateRelationEmpToObject2(db, emp_id, s_date, e_date, action, user, Token, "003", "P", position_data, position_old, "E", isEmpStatTerminated, ref errorMessage, forceAction);
                }
                // Applicant assignments follow the same steps keyed by ApplicantID, but with no
                // status check. isEmpStatTerminated stays false, so insert and update always write
                // a link when a position is given.
                if (tableName == "PHRRC0002")
                {
                    string position_data = dataEntity["Position"].ToString();
                    string position_old = "";
                    bool isEmpStatTerminated = false;
                    // On insert or update position_old stays empty, and the callee ignores it for
                    // any action other than Delete.
                    if (action == ActionSave.Delete)
                    {
                        List<WhereClause> whereClauses = new List<WhereClause>();
                        whereClauses.Add(new WhereClause { FieldName = "ApplicantID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                        whereClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.Greaterthan, TargetValue = s_date });
                        // Takes the position of the next later applicant assignment first, falling
                        // back to the one just before s_date, as the employee branch does.
                        Dictionary<string, object> EmpResPlus = db.GetData("PHRRC0002", whereClauses).OrderBy(x => x["StartDate"].ToString()).FirstOrDefault();

                        if (EmpResPlus != null && EmpResPlus.Count() > 0)
                        {
                            position_old = EmpResPlus["Position"].ToString();
                        }
                        else
                        {
                            whereClauses.Clear();
                            whereClauses.Add(new WhereClause { FieldName = "ApplicantID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
                            whereClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.Lessthan, TargetValue = s_date });

                            Dictionary<string, object> EmpResMinus = db.GetData("PHRRC0002", whereClauses).OrderByDescending(x => x["StartDate"].ToString()).FirstOrDefault();

                            if (EmpResMinus != null && EmpResMinus.Count() > 0)
                            {
                                position_old = EmpResMinus["Position"].ToString();
                            }
                        }
                    }
                    // Called for every action on this table. The callee's delete handling uses
                    // position_old, and any other action links position_data from s_date.
                    UpdateRelationEmpToObject2(db, emp_id, s_date, e_date, action, user, Token, "004", "P", position_data, position_old, "A", isEmpStatTerminated, ref errorMessage, forceAction);
                }
            }
        }
    }
}

/*
 * Applies one insert, update or delete of an object's rows in the table tableName and keeps the
 * relationship rows in PHROM0002, and for some classes PHROM0007 and PHROM0008, in step, all
 * inside one transaction on db. The first row of Idata fixes the object ID, class and period that
 * the checks and relation writes are keyed on, while the final write passes all of Idata.
 * Validations run first and throw on conflict: duplicate head position, duplicate abbreviation,
 * and relations or detail rows that block a delete. Then a new PHROM0001 object gets an ID from
 * the counter in PCMEPORMOBJ, relations are written through SaveRelationORM, classes P, O and J
 * get their follow-up writes, and the rows themselves go through UpdateUsingTimeconstraint or
 * DeleteData. Any exception becomes a warning in message and rolls the whole transaction back, and
 * simulate rolls back a run that succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Business.ORM;
using SoldeVex.PriveBex.HR.SysData;

namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        /// <summary>
        /// par_obj and par_class name the parent object that gets a relation to the saved object,
        /// and no parent relation is written when either is empty. o_p_isHead adds a second link of
        /// type cRelationType on insert or update, and delObjectInDelProcess picks which
        /// precondition a PHROM0001 delete must pass. newObjectID is assigned only on an Insert
        /// into PHROM0001, with either the generated ID or the ID the row already had. message
        /// returns the outcome, and any failure leaves a warning in it.
        /// </summary>
        public void SaveMaintainORM(IDatabase db, string par_obj, string par_class, bool o_p_isHead, bool delObjectInDelProcess, string tableName, IEnumerable<Dictionary<string, object>> Idata, bool justChangeStartDateRelAndObject, ActionSave action, UserData user, string Token, bool forceAction, bool simulate, ref string newObjectID, ref SolreraMessage message)
        {
            (db as DatabaseBase).EnableTransaction = true;
            string messageErrorDbString = string.Empty;
            // These relation-type codes are passed unchanged to SaveRelationORM. cRelationType is
            // used for the extra head link and for the old-object link, and pRelationType is only
            // the default for the parent link, which the PCMEPORMOBJREL lookup further down can
            // replace.
            string oRelationType = "N2";
            string cRelationType = "002";
            string pRelationType = "001";
            // langID selects the language rows of PCMEPORMMDLIST, so it decides which table list
            // the delete checks and the delete cascade walk through.
            string langID = user.LangId;
            string date_now = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today);

            Dictionary<string, object> dataDate = new Dictionary<string, object>();

            V_PCMMDCONF mdconf = SystData.Instance.GetMDConfig( tableName);

            Dictionary<string, object> dr = new Dictionary<string, object>();
            //get first data for next process object/class recheck in p data
            dr = Idata.FirstOrDefault();

            // dataDate holds the period the object had before this change. When InitStartDate is
            // empty, the current StartDate and EndDate are taken. Otherwise the Init dates are
            // taken. For example, with InitStartDate A, InitEndDate B, StartDate C and EndDate D,
            // dataDate keeps A and B, while dr still carries C and D as the new period.
            if (dr["InitStartDate"].ToString() == "")
            {
                dataDate.Add("StartDate", dr["StartDate"].ToString());
                dataDate.Add("EndDate", dr["EndDate"].ToString());
            }
            else
            {
                dataDate.Add("StartDate", dr["InitStartDate"].ToString());
                dataDate.Add("EndDate", dr["InitEndDate"].ToString());
            }
            // ObjectID and ObjectClass are copied too, so dataDate identifies both the object and
            // its old period for the delete checks and the old-row lookups below.
            dataDate.Add("ObjectID", dr["ObjectID"].ToString());
            dataDate.Add("ObjectClass", dr["ObjectClass"].ToString());


            List<string> vKeys = new List<string>();
            if (dr.Count() > 0)
            {
                // vKeys ends up holding the single string "ObjectID" when the first row has that
                // key, and it is empty otherwise. The ID-generation branch tests it.
                vKeys = dr.Keys.Where(a => a == "ObjectID").ToList();
            }

            //table for position
            string tableNamePos = "PHROM0002";

            // vobject is the object class and o_objectid the object ID, and both are used in most
            // of the WHERE clauses below. o_objectid is taken before any ID is generated, so for a
            // new PHROM0001 object it stays as the row had it, possibly empty. It is only refilled
            // from newObjectID in the class-P job branch.
            string vobject = "";
            string o_objectid = "";
            if (dataDate.Count() == 0)//statement for insert
            {
                if (vKeys != null && vKeys.Count() > 0)
                {
                    o_objectid = dr["ObjectID"].ToString();
                }

                vobject = dr["ObjectClass"].ToString();
            }
            else//statement for update 
            {
                // Both values come from the first row's ObjectID and ObjectClass through dataDate.
                o_objectid = dataDate["ObjectID"].ToString();
                vobject = dataDate["ObjectClass"].ToString();
            }

            try
            {
                (db as DatabaseBase).Database.BeginTransaction();
                // isValid is only set false immediately before a throw, so control reaches the
                // write section below only with it true.
                bool isValid = true;
                List<WhereClause> SWhere = new List<WhereClause>();

                // The validations run only for the object master table. This comparison ignores
                // case, so the checks below run for any casing of the name.
                if (tableName.ToLower() == "phrom0001")
                {
                    // The head flag defaults to "0". IsHeadPosition turns it to "1" unless its
                    // text is "false" in any case, and PositionHead, when present, overrides both
                    // as its raw text. For example, IsHeadPosition "True" with no PositionHead
                    // gives "1", but PositionHead "0" would reset it to "0".
                    string vHeadPosition = "0";
                    if (dr.ContainsKey("IsHeadPosition"))
                    {
                        if (dr["IsHeadPosition"].ToString().ToLower() != "false")
                        {
                            vHeadPosition = "1";
                        }
                    }
                    if (dr.ContainsKey("PositionHead"))
                    {
                        vHeadPosition = dr["PositionHead"].ToString();
                    }
                    // The duplicate-head check runs only for a class-P row flagged as head, and
                    // only when it is not being deleted.
                    if (dr["ObjectClass"].ToString() == "P" && vHeadPosition == "1" && action != ActionSave.Delete)
                    {

                        // These six clauses find the PHROM0002 links of class-O object
                        // InitParentObject to class-P objects with direction A that are valid on
                        // the new StartDate. Validity is StartDate <= date <= EndDate, built from
                        // the Lte and Gte clauses.
                        SWhere.Add(new WhereClause()
                        {
                            FieldName = "ObjectID",
                            Operator = WhereClauseOperator.Equal,
                            TargetValue = dr["InitParentObject"].ToString()
                        });

                        SWhere.Add(new WhereClause()
                        {
                            FieldName = "ObjectClass",
                            Operator = WhereClauseOperator.Equal,
                            TargetValue = "O"
                        });
                        SWhere.Add(new WhereClause()
                        {
                            FieldName = "RelationshipClass",
                            Operator = WhereClauseOperator.Equal,
                            TargetValue = "P"
                        });

                        SWhere.Add(new WhereClause()
                        {
                            FieldName = "RelationshipDirectory",
                            Operator = WhereClauseOperator.Equal,
                            TargetValue = "A"
                        });

                        SWhere.Add(new WhereClause()
                        {
                            FieldName = "StartDate",
                            Operator = WhereClauseOperator.Lte,
                            TargetValue = dr["StartDate"].ToString()
                        });
                        SWhere.Add(new WhereClause()
                        {
                            FieldName = "EndDate",
                            Operator = WhereClauseOperator.Gte,
                            TargetValue = dr["StartDate"].ToString()
                        });

                        var data_pos1 = db.GetData("PHROM0002", SWhere);
                        if (data_pos1.Count() > 0)
                        {
                            // Each position linked to that parent is checked for a head flag on
                            // the same date. The first conflict throws, which ends the loop.
                            foreach (var item_pos in data_pos1)
                            {
                                if (isValid)
                                {

                                    // SWhere is one shared list reused for every query in this
                                    // method. Clearing it before each new set of clauses is
                                    // required, or earlier conditions would stack onto the next
                                    // query and narrow it wrongly.
                                    SWhere.Clear();
                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "ObjectID",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = item_pos["RelationshipObject"].ToString()
                                    });

                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "ObjectClass",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = "P"
                                    });

                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "PositionHead",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = "1"
                                    });


                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "StartDate",
                                        Operator = WhereClauseOperator.Lte,
                                        TargetValue = dr["StartDate"].ToString()
                                    });

                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "EndDate",
                                        Operator = WhereClauseOperator.Gte,
                                        TargetValue = dr["StartDate"].ToString()
                                    });

                                    // This asks whether the linked position is itself stored as a
                                    // head position in PHROM0001 on the new StartDate.
                                    var data_p1 = db.GetData("PHROM0001", SWhere);

                                    if (data_p1.Count() > 0)
                                    {
                                        // On Insert, any existing head under the parent is a
                                        // conflict. On Update, the conflict is only raised when
                                        // the head found is a different position from the one
                                        // being saved. Example: updating position 10 while
                                        // position 10 is already the head passes, but updating 10
                                        // while 12 is the head throws.
                                        if (action == ActionSave.Insert)
                                        {
                                            isValid = false;
                                            message.type = MessageType.W;
                                            message.text = "Duplicate Head position";

                                            // The thrown text becomes message.text in the catch
                                            // block, which also rolls the transaction back.
                                            throw new Exception(message.text.ToString());
                                        }
                                        else if (action == ActionSave.Update)
                                        {
                                            if (item_pos["RelationshipObject"].ToString() != dr["ObjectID"].ToString())
                                            {
                                                isValid = false;
                                                message.type = MessageType.W;
                                                message.text = "Duplicate Head position";

                                                throw new Exception(message.text.ToString());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    // The abbreviation check looks for another object of the same class with the
                    // same Abbreviation valid on the new StartDate. It is built for every action
                    // on PHROM0001, but the result only counts when the action is not Delete.
                    SWhere.Clear();
                    SWhere.Add(new WhereClause()
                    {
                        FieldName = "ObjectID",
                        Operator = WhereClauseOperator.NotEqual,
                        TargetValue = dr["ObjectID"].ToString()
                    });
                    SWhere.Add(new WhereClause()
                    {
                        FieldName = "ObjectClass",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = dr["ObjectClass"].ToString()
                    });
                    SWhere.Add(new WhereClause()
                    {
                        FieldName = "Abbreviation",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = dr["Abbreviation"].ToString()
                    });

                    SWhere.Add(new WhereClause()
                    {
                        FieldName = "StartDate",
                        Operator = WhereClauseOperator.Lte,
                        TargetValue = dr["StartDate"].ToString()
                    });

                    SWhere.Add(new WhereClause()
                    {
                        FieldName = "EndDate",
                        Operator = WhereClauseOperator.Gte,
                        TargetValue = dr["StartDate"].ToString()
                    });

                    // tableName is used as given here, so the query goes to whichever casing of
                    // PHROM0001 the caller passed.
                    var data_abbr = db.GetData(tableName, SWhere);

                    if (data_abbr.Count() > 0 && action != ActionSave.Delete)
                    {
                        // The query already excludes the object's own ID and filters on its class.
                        // This test re-checks both on the first row returned before the OMDUABBR
                        // message is raised.
                        if (data_abbr.FirstOrDefault()["ObjectID"].ToString() != dr["ObjectID"].ToString() &&
                            data_abbr.FirstOrDefault()["ObjectClass"].ToString() == dr["ObjectClass"].ToString())
                        {
                            isValid = false;
                            message.type = MessageType.W;
                            // The text comes from GetMessage in the user's language. The catch
                            // block later overwrites message.type with W.
                            message.text = GetMessage.Get("OMDUABBR", user.LangId).text;
                            throw new Exception(message.text.ToString());
                        }

                    }
                }

                if (action == ActionSave.Delete)
                {
                    // Delete is always let through the validation stage, since the delete-specific
                    // checks come later in the ACTION DELETE region.
                    isValid = true;
                }
                if (isValid)
                {
                    #region Insert&Update
                    if (action == ActionSave.Insert)
                    {
                        // IDs are generated only for an Insert into PHROM0001 whose first row has
                        // an empty ObjectID. A row that already has an ID keeps it, and the else
                        // branch reports that ID through newObjectID.
                        if (tableName == "PHROM0001")
                        {
                            if (vKeys != null && vKeys.Count() > 0 && dr["ObjectID"].ToString() == "")
                            {
                                //get id dr master
                                string zeroMask = "";
                                string nextObjectId = "";
                                List<WhereClause> SWhere2 = new List<WhereClause>();
                                SWhere2.Add(new WhereClause()
                                {
                                    FieldName = "ObjectClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                });

                                // PCMEPORMOBJ holds one counter row per object class, keyed by
                                // ObjectClass. If no row exists for vobject, datafull is null and
                                // the next line throws, which rolls back the save.
                                var datafull = db.GetData("PCMEPORMOBJ", SWhere2).FirstOrDefault();

                                String last_data = datafull["LastID"].ToString();
                                // zeroMask becomes a string of zeros as long as the stored LastID, so
                                // new numbers keep the same width.
                                for (int cntInt = 0; cntInt < last_data.Length; cntInt++)
                                {
                                    zeroMask += "0";
                                }

                                // The counter must be numeric text. long.Parse throws a
                                // FormatException for anything else, and that exception ends in
                                // the catch block.
                                nextObjectId = ((long.Parse(last_data) + 1)).ToString();

                                // The incremented number is left-padded with zeros to the stored
                                // width. Example: LastID "000123" gives mask "000000", the value
                                // 124 becomes "124", and Substring(0, 3) adds "000", so the result
                                // is "000124". If the number outgrows the width, as "999" becoming
                                // "1000", the Substring length is negative and an
                                // ArgumentOutOfRangeException aborts the save.
                                nextObjectId = zeroMask.Substring(0, zeroMask.Length - nextObjectId.Length) + nextObjectId;

                                last_data = nextObjectId;
                                // The ID is written into dr, the dictionary FirstOrDefault
                                // returned from Idata. The final write passes Idata again, so it
                                // carries the new ID only if enumerating Idata yields that same
                                // dictionary object.
                                dr["ObjectID"] = nextObjectId;
                                newObjectID = nextObjectId;


                                //update $master - last id
                                List<SolreraDataField> SData = new List<SolreraDataField>();

                                // The counter row gets the new value, the user and a timestamp.
                                // Because this runs inside the transaction, any later failure or a
                                // simulate run also undoes the counter change, so no ID is
                                // consumed.
                                SData.Add(new SolreraDataField
                                {
                                    FieldName = "LastID",
                                    FieldDataType = DataType.String,
                                    DataValue = newObjectID
                                });
                                SData.Add(new SolreraDataField
                                {
                                    FieldName = "ChangeBy",
                                    FieldDataType = DataType.String,
                                    DataValue = user.UserName
                                });
                                SData.Add(new SolreraDataField
                                {
                                    FieldName = "ChangeDate",
                                    FieldDataType = DataType.String,
                                    DataValue = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now)
                                });

                                SWhere.Clear();
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                }
                                );

                                // The update targets the row by ObjectClass alone, which is the
                                // same row the counter was read from.
                                db.UpdateData("PCMEPORMOBJ", SData, SWhere);

                            }
                            else if (dr["ObjectID"].ToString() == "")
                            {
                                //get id dr master
                                string zeroMask = "";
                                string nextObjectId = "";
                                List<WhereClause> SWhere2 = new List<WhereClause>();
                                SWhere2.Add(new WhereClause()
                                {
                                    FieldName = "ObjectClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                });

                                var datafull = db.GetData("PCMEPORMOBJ", SWhere2).FirstOrDefault();

                                String last_data = datafull["LastID"].ToString();
                                for (int cntInt = 0; cntInt < last_data.Length; cntInt++)
                                {
                                    zeroMask += "0";
                                }

                                nextObjectId = ((long.Parse(last_data) + 1)).ToString();

                                nextObjectId = zeroMask.Substring(0, zeroMask.Length - nextObjectId.Length) + nextObjectId;

                                last_data = nextObjectId;
                                dr["ObjectID"] = nextObjectId;
                                newObjectID = nextObjectId;

                                //update $master - last id
                                List<SolreraDataField> SData = new List<SolreraDataField>();

                                SData.Add(new SolreraDataField
                                {
                                    FieldName = "LastID",
                                    FieldDataType = DataType.String,
                                    DataValue = newObjectID
                                });
                                SData.Add(new SolreraDataField
                                {
                                    FieldName = "ChangeBy",
                                    FieldDataType = DataType.String,
                                    DataValue = user.UserName
                                });
                                SData.Add(new SolreraDataField
                                {
                                    FieldName = "ChangeDate",
                                    FieldDataType = DataType.String,
                                    DataValue = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now)
                                });

                                SWhere.Clear();
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                }
                                );

                                db.UpdateData("PCMEPORMOBJ", SData, SWhere);
                            }
                            else
                            {
                                // An existing ID is reported back unchanged, and no counter is
                                // touched.
                                newObjectID = dr["ObjectID"].ToString();
                            }
                        }
                    }

                    // PCMEPORMOBJREL gives the relation type to use from the parent class
                    // par_class to this object's class. Only the RelationType column is fetched.
                    List<string> MyFields2 = new List<string>();
                    MyFields2.Add("RelationType");
                    //load th relation for fast action        
                    List<WhereClause> SWhereRelFast = new List<WhereClause>();
                    SWhereRelFast.Add(new WhereClause()
                    {
                        FieldName = "ObjectClass",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = par_class
                    });
                    SWhereRelFast.Add(new WhereClause()
                    {
                        FieldName = "RelationObjectClass",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = vobject
                    });


                    Dictionary<string, object> relTypeDataFast = db.GetData("PCMEPORMOBJREL", MyFields2, SWhereRelFast).FirstOrDefault();

                    // When no configured row exists, pRelationType keeps its default from the top
                    // of the method.
                    if (relTypeDataFast != null)
                        pRelationType = relTypeDataFast["RelationType"].ToString();

                    if (tableName == "PHROM0001")
                    {
                        if (action != ActionSave.Delete)
                        {
                            // The parent link is written for insert and update of PHROM0001 only,
                            // and only when both parent fields are non-empty. It spans the new
                            // period from dr. For a generated object, dr["ObjectID"] already holds
                            // the new ID here, while o_objectid may still be empty.
                            if (par_class != "" && par_obj != "")
                            {
                                SolreraDataTable rel = new SolreraDataTable(db, tableNamePos);
                                SaveRelationORM(db, rel, tableNamePos, pRelationType, par_obj, par_class, dr["ObjectID"].ToString(), dr["ObjectClass"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), ActionSave.Insert, user, Token, ref message);

                                // A head object additionally gets a second link to the same parent
                                // of type cRelationType over the same period.
                                if (o_p_isHead && dr != null)
                                {
                                    SaveRelationORM(db, rel, tableNamePos, cRelationType, par_obj, par_class, dr["ObjectID"].ToString(), dr["ObjectClass"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), ActionSave.Insert, user, Token, ref message);
                                }

                                if (!o_p_isHead && dr != null)
                                {
                                    // For a non-head object, the code searches for an earlier
                                    // direction-B link of type "002" on the object. One is taken
                                    // if its EndDate falls inside the new period.
                                    string rel_start_date = dr["StartDate"].ToString();
                                    string rel_end_date = dr["EndDate"].ToString();
                                    List<WhereClause> SWhere1 = new List<WhereClause>();
                                    //find old object
                                    SWhere1.Add(new WhereClause()
                                    {
                                        FieldName = "ObjectClass",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = vobject
                                    });

                                    SWhere1.Add(new WhereClause()
                                    {
                                        FieldName = "ObjectID",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = o_objectid
                                    });

                                    SWhere1.Add(new WhereClause()
                                    {
                                        FieldName = "RelationshipDirectory",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = "B"
                                    });

                                    SWhere1.Add(new WhereClause()
                                    {
                                        FieldName = "RelationshipType",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = "002"
                                    });

                                    var Data_Rel = ORM.Instance.GetOrmRelationship(SWhere1);

                                    // The dates are compared as strings with CompareTo, which
                                    // orders them correctly only when all of them share one
                                    // fixed-width, most-significant-first format. FirstOrDefault
                                    // takes the first match in the order GetOrmRelationship
                                    // returns.
                                    var rel_data = Data_Rel.Where(p => p.EndDate.CompareTo(rel_start_date) >= 0 && p.EndDate.CompareTo(rel_end_date) <= 0).FirstOrDefault();

                                    // When such a link exists, SaveRelationORM is called twice
                                    // with the same arguments, first with Insert and then with
                                    // Delete. What each call does to the stored rows is decided
                                    // inside SaveRelationORM.
                                    if (rel_data != null)
                                    {
                                        //opening data O to P (new data)
                                        SaveRelationORM(db, rel, tableNamePos, cRelationType, par_obj, par_class, dr["ObjectID"].ToString(), dr["ObjectClass"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), ActionSave.Insert, user, Token, ref message);

                                        //closing old data
                                        SaveRelationORM(db, rel, tableNamePos, cRelationType, par_obj, par_class, dr["ObjectID"].ToString(), dr["ObjectClass"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), ActionSave.Delete, user, Token, ref message);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region ACTION DELETE
                    if (tableName == "PHROM0001")
                    {
                        if (action == ActionSave.Delete)
                        {
                            // The caller chooses the delete precondition. Without
                            // delObjectInDelProcess, the object must not be the target of
                            // direction-B links ending inside its old period. With it, the object
                            // must have no direction-A links of its own.
                            if (!delObjectInDelProcess)
                            {
                                // The old period from dataDate is used, because a delete refers to
                                // the row as it is stored, not as it was edited.
                                string ss_start_date = dataDate["StartDate"].ToString();
                                string ss_end_date = dataDate["EndDate"].ToString();
                                //cek apakah detail relation B ke P atau O ada pada tanggal tersebut
                                SWhere.Clear();
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "RelationshipObject",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = o_objectid
                                });
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "RelationshipClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                });
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "RelationshipDirectory",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = "B"
                                });

                                // The EndDate range filter runs in memory after the query, using
                                // the same string comparison as the links above. Example: with the
                                // old period from A to B, a link ending at a date between A and B
                                // blocks the delete.
                                var data_pos = db.GetData("PHROM0002", SWhere).Where(p => p["EndDate"].ToString().CompareTo(ss_start_date) >= 0 && p["EndDate"].ToString().CompareTo(ss_end_date) <= 0);
                                if (data_pos.Count() > 0)
                                {
                                    // message is replaced whole by the OM0001 entry. The catch
                                    // block then forces its type to W and sets its text to the
                                    // same string.
                                    message = GetMessage.Get("OM0001", user.LangId);

                                    throw new Exception(message.text.ToString());
                                }
                            }
                            else
                            {
                                //cek child ato tidak
                                SWhere.Clear();
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectID",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = o_objectid
                                });
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                });
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "RelationshipDirectory",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = "A"
                                });

                                // Any direction-A row owned by the object blocks the delete with
                                // OM0002, whatever its dates.
                                var data_pos2 = db.GetData("PHROM0002", SWhere);
                                if (data_pos2.Count() > 0)
                                {
                                    message = GetMessage.Get("OM0002", user.LangId);
                                    throw new Exception(message.text.ToString());
                                }
                            }


                            if (tableName == "PHROM0001")
                            {
                                // Every master-data table listed for this class and language,
                                // other than PHROM0001 and PHROM0002, is checked for rows of the
                                // object that run past the old StartDate. The first table with
                                // such rows stops the delete with OMDEL1.
                                string ss_start_date = dataDate["StartDate"].ToString();
                                string ss_end_date = dataDate["EndDate"].ToString();
                                SWhere.Clear();
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                });
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "Language",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = langID
                                });

                                IEnumerable<Dictionary<string, object>> dataTable = db.GetData("PCMEPORMMDLIST", SWhere);

                                dataTable = dataTable.Where(p => p["TableName"].ToString() != "PHROM0001" && p["TableName"].ToString() != "PHROM0002");
                                foreach (var item in dataTable)
                                {
                                    Dictionary<string, object> drTable = item;
                                    string table = drTable["TableName"].ToString();
                                    SWhere.Clear();
                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "ObjectID",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = o_objectid
                                    });
                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "ObjectClass",
                                        Operator = WhereClauseOperator.Equal,
                                        TargetValue = vobject
                                    });
                                    // EndDate > old StartDate means the detail row is still in
                                    // force at some point after the old period began. A row that
                                    // ended on or before that date does not block the delete.
                                    SWhere.Add(new WhereClause()
                                    {
                                        FieldName = "EndDate",
                                        Operator = WhereClauseOperator.Gt,
                                        TargetValue = ss_start_date
                                    });

                                    var data_table = db.GetData(table, SWhere);
                                    if (data_table.Count() > 0)
                                    {
                                        message = GetMessage.Get("OMDEL1", langID);
                                        throw new Exception(message.text);
                                    }

                                }
                            }

                            // This looks for the object's own direction-B link of type "002" whose
                            // dates exactly equal the old period.
                            string start_date = dataDate["StartDate"].ToString();
                            string end_date = dataDate["EndDate"].ToString();
                            //find old object
                            SWhere.Clear();
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectID",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = o_objectid
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = vobject
                            });

                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipDirectory",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "B"
                            });

                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipType",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "002"
                            });

                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "StartDate",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = start_date
                            });

                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "EndDate",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = end_date
                            });

                            var data = db.GetData(tableNamePos, SWhere).FirstOrDefault();

                            if (data != null)
                            {
                                //closing old data
                                SolreraDataTable rel = new SolreraDataTable(db, tableNamePos);
                                // When the link exists, SaveRelationORM is asked to delete the
                                // cRelationType link to the parent. It receives the dates from dr,
                                // not the old dates used to find the link.
                                SaveRelationORM(db, rel, tableNamePos, cRelationType, par_obj, par_class, dr["ObjectID"].ToString(), dr["ObjectClass"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), ActionSave.Delete, user, Token, ref message);

                            }

                        }
                    }
                    #endregion

                    #region "satu rel & satu obj"
                    // Two periods are kept: the *_loc2 pair is the old period from dataDate, used
                    // to find existing rows, and the *_loc pair is the new period from dr, used
                    // for rows being written. Without Init dates in the row, both pairs are equal.
                    string start_date_loc2 = dataDate["StartDate"].ToString();
                    string end_date_loc2 = dataDate["EndDate"].ToString();

                    string start_date_loc = dr == null ? dataDate["StartDate"].ToString() : dr["StartDate"].ToString();
                    string end_date_loc = dr == null ? dataDate["EndDate"].ToString() : dr["EndDate"].ToString();

                    // Class P, a position, gets its job relation and the cost-center split kept in
                    // step with detail-table saves.
                    if (vobject == "P")
                    {
                        List<string> MyFields = new List<string>();
                        MyFields.Add("RelationType");
                        //load th relation for fast action        
                        List<WhereClause> SWhereJobRel = new List<WhereClause>();
                        SWhereJobRel.Add(new WhereClause()
                        {
                            FieldName = "ObjectClass",
                            Operator = WhereClauseOperator.Equal,
                            TargetValue = "J"
                        });
                        SWhereJobRel.Add(new WhereClause()
                        {
                            FieldName = "RelationObjectClass",
                            Operator = WhereClauseOperator.Equal,
                            TargetValue = "P"
                        });

                        // RelationType for class J to class P comes from PCMEPORMOBJREL. When
                        // nothing is configured, rJobr stays empty and every job-relation write in
                        // this branch is skipped.
                        Dictionary<string, object> relTypeData = db.GetData("PCMEPORMOBJREL", MyFields, SWhereJobRel).FirstOrDefault();
                        string rJobr = string.Empty;
                        if (relTypeData != null)
                            rJobr = relTypeData["RelationType"].ToString();

                        if (action == ActionSave.Update || action == ActionSave.Delete)
                        {
                            // The job relation is touched only when a detail table other than
                            // PHROM0001 is saved and the row carries a Job field.
                            if (tableName != "PHROM0001" && dr.ContainsKey("Job"))
                            {
                                SWhere.Clear();
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectID",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = o_objectid
                                });
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "StartDate",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = start_date_loc2
                                });

                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "EndDate",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = end_date_loc2
                                });


                                // The PHROM0006 row of the position with exactly the old period
                                // holds the job that was linked before this change.
                                Dictionary<string, object> dataPhrom06 = db.GetData("PHROM0006", SWhere).FirstOrDefault();

                                if (dataPhrom06 != null)
                                {
                                    if (!string.IsNullOrEmpty(rJobr))
                                    {
                                        SolreraDataTable rel = new SolreraDataTable(db, tableNamePos);
                                        // The previous job's link is sent to SaveRelationORM first
                                        // as an Insert and then as a Delete over the new period,
                                        // in that order.
                                        SaveRelationORM(db, rel, tableNamePos, rJobr, dataPhrom06["Job"].ToString(), "J", dr["ObjectID"].ToString(), "P", start_date_loc, end_date_loc, ActionSave.Insert, user, Token, ref message);

                                        //closing old data
                                        SaveRelationORM(db, rel, tableNamePos, rJobr, dataPhrom06["Job"].ToString(), "J", dr["ObjectID"].ToString(), "P", start_date_loc, end_date_loc, ActionSave.Delete, user, Token, ref message);
                                    }
                                }
                            }
                        }

                        if (action == ActionSave.Insert || action == ActionSave.Update)
                        {
                            if (tableName != "PHROM0001" && dr.ContainsKey("Job"))
                            {
                                string start_date_job = dr["StartDate"].ToString();
                                string end_date_job = dr["EndDate"].ToString();
                                string vpjob = dr["Job"].ToString();
                                // On insert or update, the job in the row gets a link over the new
                                // period. An empty Job or no configured relation type skips it.
                                if (!string.IsNullOrEmpty(rJobr) && !string.IsNullOrEmpty(vpjob))
                                {
                                    // A position generated by this call has an empty o_objectid up
                                    // to here. Filling it from newObjectID lets the cost-center
                                    // split below target the new ID.
                                    if (string.IsNullOrEmpty(o_objectid))
                                    {
                                        o_objectid = newObjectID;
                                    }
                                    SolreraDataTable rel = new SolreraDataTable(db, tableNamePos);
                                    SaveRelationORM(db, rel, tableNamePos, rJobr, vpjob, "J", dr["ObjectID"].ToString(), "P", start_date_job, end_date_job, ActionSave.Insert, user, Token, ref message);
                                }
                            }
                        }

                        if (action == ActionSave.Insert)
                        {
                            // Only an Insert into a detail table that carries both CostCenter and
                            // Job triggers the split.
                            if (tableName != "PHROM0001" && dr.ContainsKey("CostCenter") && dr.ContainsKey("Job"))
                            {
                                string p_job = (dr["Job"] == null ? "" : dr["Job"].ToString());
                                // A null CostCenter value, as opposed to a missing key, falls back
                                // to the cost center ORM reports for the position at the old
                                // EndDate. A null Job becomes an empty string.
                                string vcostCenter = (dr["CostCenter"] == null ? ORM.Instance.GetCostCenter(o_objectid, "P", end_date_loc2) : dr["CostCenter"].ToString());
                                // The parent is passed on only when it is an organisational object
                                // of class O. Otherwise an empty ID goes to the split.
                                string vobjectid = (par_class == "O" ? par_obj : "");

                                // AutoSplitRecOMDataForPositionMD receives both the old and the
                                // new period, so it can line the position's records up with the
                                // change.
                                AutoSplitRecOMDataForPositionMD(db, user, Token, o_objectid, start_date_loc2, end_date_loc2, start_date_loc, end_date_loc, p_job, vcostCenter, vobjectid, ref message);
                            }
                        }
                    }

                    // For an Insert of class-O detail data with a CostCenter, each position linked
                    // to the object is split as well.
                    if (vobject == "O" && action == ActionSave.Insert)
                    {
                        if (tableName != "PHROM0001" && dr.ContainsKey("CostCenter"))
                        {
                            SWhere.Clear();
                            // These clauses select the object's direction-A links of type "001" to
                            // class-P objects that are valid on the old EndDate.
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectID",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = o_objectid
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "O"
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipDirectory",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "A"
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipType",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "001"
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "P"
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "StartDate",
                                Operator = WhereClauseOperator.Lte,
                                TargetValue = end_date_loc2
                            });

                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "EndDate",
                                Operator = WhereClauseOperator.Gte,
                                TargetValue = end_date_loc2
                            });

                            var tableOldOut = db.GetData(tableNamePos, SWhere);
                            foreach (var row in tableOldOut)
                            {
                                string obj_pos = row["RelationshipObject"].ToString();
                                // The cost center is chosen in three steps: the position's own
                                // value from ORM with the extra true flag, then the row's
                                // CostCenter, then the organisation's cost center. Example: a
                                // position with no cost center of its own, saved with CostCenter
                                // null, falls through to the organisation's value.
                                string cost_code = ORM.Instance.GetCostCenter(obj_pos, "P", end_date_loc2, true);
                                if (string.IsNullOrWhiteSpace(cost_code)) cost_code = dr["CostCenter"] == null ? "" : dr["CostCenter"].ToString();
                                if (string.IsNullOrWhiteSpace(cost_code)) cost_code = ORM.Instance.GetCostCenter(o_objectid, "O", end_date_loc2);
                                // No job is passed, so the split for each linked position changes
                                // only the cost-center side.
                                AutoSplitRecOMDataForPositionMD(db, user, Token, obj_pos, start_date_loc2, end_date_loc2, start_date_loc, end_date_loc, "", cost_code, "", ref message);
                            }
                        }
                    }

                    // Class J gets its rows in PHROM0007 and PHROM0008 moved to the new period,
                    // together with their links in PHROM0002.
                    if (vobject == "J")
                    {
                        if (tableName != "PHROM0001")
                        {
                            // PHROM0007 rows with RelationshipClass K that exactly match the old
                            // period are the ones carried over.
                            string tableR = "PHROM0007";
                            //closing old data
                            SWhere.Clear();
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "StartDate",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = start_date_loc2
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "EndDate",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = end_date_loc2
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = vobject
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectID",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = o_objectid
                            });

                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "K"
                            });

                            var data_data = db.GetData(tableR, SWhere);

                            foreach (var dSiru in data_data)////JOB TO Data Atas ORG mulainya dr sini
                            {
                                Dictionary<string, object> dSiruObj = dSiru;

                                // The dictionaries returned by GetData are edited in place, so
                                // dSiru, used in the relation calls below, carries the new dates
                                // as well.
                                dSiruObj["StartDate"] = start_date_loc;
                                dSiruObj["EndDate"] = end_date_loc;


                                List<Dictionary<string, object>> Idata2 = new List<Dictionary<string, object>>();
                                Idata2.Add(dSiruObj);
                                SolreraDataTable postingDataTable = new SolreraDataTable(db, tableR);
                                List<TableKey> pkList = new List<TableKey>();
                                // The table's key list and structure are loaded for each row,
                                // because UpdateUsingTimeconstraint needs them to locate and write
                                // the row.
                                pkList = db.GetTableKey(tableR).ToList();
                                List<TableStructure> fieldStructure;
                                postingDataTable.FieldStructure = fieldStructure = db.GetTableStructure(tableR).ToList();
                                List<TableStructure> fieldInfo = fieldStructure;

                                Dictionary<string, object> listOfKey = new Dictionary<string, object>();
                                // listOfKey is built from the full key list, including StartDate
                                // and EndDate, before those two are taken out of pkList.
                                listOfKey = SystData.Instance.SetKeyEntity(pkList, Idata2);
                                V_PCMMDCONF mdconfTab = SystData.Instance.GetMDConfig(tableR);
                                // The loop walks a copy made by ToList(), so removing keys from
                                // pkList inside it does not invalidate the enumeration.
                                foreach (TableKey keyx in pkList.ToList())
                                {
                                    TableKey key = keyx;
                                    if (key.Field == "StartDate" || key.Field == "EndDate")
                                    {
                                        pkList.Remove(key);
                                    }
                                }

                                // The row is written with Insert over the new period, and the time
                                // constraint configured for PHROM0007 decides how it fits around
                                // rows already stored.
                                UpdateUsingTimeconstraint(db, postingDataTable, tableR, mdconfTab.TimeConstraint, "StartDate", "EndDate", pkList, fieldInfo, listOfKey, Idata2, ActionSave.Insert, user, Token, false, false, ref message);

                                //opening new data relationshipdirectory B to O
                                SaveRelationORM(db, new SolreraDataTable(db, tableNamePos), tableNamePos, "001"
                                , o_objectid, vobject, dSiru["RelationshipObject"].ToString(), dSiru["RelationshipClass"].ToString()
                                , start_date_loc, end_date_loc, ActionSave.Insert, user, Token, ref message);

                                // On Delete, the same row is then sent again with Delete, followed
                                // by a Delete of the "001" link from the job to the related object
                                // that was just inserted.
                                if (action == ActionSave.Delete)
                                {
                                    UpdateUsingTimeconstraint(db, postingDataTable, tableR, mdconfTab.TimeConstraint, "StartDate", "EndDate", pkList, fieldInfo, listOfKey, Idata2, ActionSave.Delete, user, Token, false, false, ref message);

                                    //closing old data relationshipdirectory B to O
                                    SaveRelationORM(db, new SolreraDataTable(db, tableNamePos), tableNamePos, "001"
                                    , o_objectid, vobject
                                    , dSiru["RelationshipObject"].ToString(), dSiru["RelationshipClass"].ToString()
                                    , start_date_loc, end_date_loc, ActionSave.Delete, user, Token, ref message);

                                }
                            }

                        }


                        if (tableName != "PHROM0001")
                        {
                            // PHROM0008 rows with RelationshipClass Q get the same carry-over as
                            // the PHROM0007 rows above: new dates, time-constrained insert, a
                            // "001" link, and on Delete the reverse of both.
                            string tableR = "PHROM0008";
                            //closing old data
                            SWhere.Clear();
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "StartDate",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = start_date_loc2
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "EndDate",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = end_date_loc2
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = vobject
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectID",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = o_objectid
                            });

                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "Q"
                            });

                            var data_data = db.GetData(tableR, SWhere);

                            foreach (var dSiru in data_data)////JOB TO Data Atas ORG mulainya dr sini
                            {
                                Dictionary<string, object> dSiruObj = dSiru;

                                // As above, the row returned by GetData is changed in place to the
                                // new period.
                                dSiruObj["StartDate"] = start_date_loc;
                                dSiruObj["EndDate"] = end_date_loc;


                                List<Dictionary<string, object>> Idata2 = new List<Dictionary<string, object>>();
                                Idata2.Add(dSiruObj);
                                SolreraDataTable postingDataTable = new SolreraDataTable(db, tableR);
                                List<TableKey> pkList = new List<TableKey>();
                                pkList = db.GetTableKey(tableR).ToList();
                                List<TableStructure> fieldStructure;
                                postingDataTable.FieldStructure = fieldStructure = db.GetTableStructure(tableR).ToList();
                                List<TableStructure> fieldInfo = fieldStructure;
                                Dictionary<string, object> listOfKey = new Dictionary<string, object>();
                                listOfKey = SystData.Instance.SetKeyEntity(pkList, Idata2);
                                V_PCMMDCONF mdconfTab = SystData.Instance.GetMDConfig( tableR);
                                foreach (TableKey keyx in pkList.ToList())
                                {
                                    TableKey key = keyx;
                                    // As for PHROM0007, StartDate and EndDate are removed from the
                                    // key list.
                                    if (key.Field == "StartDate" || key.Field == "EndDate")
                                    {
                                        pkList.Remove(key);
                                    }
                                }

                                // Same Insert call as for PHROM0007, using the PHROM0008 key list
                                // without its date fields.
                                UpdateUsingTimeconstraint(db, postingDataTable, tableR, mdconfTab.TimeConstraint, "StartDate", "EndDate", pkList, fieldInfo, listOfKey, Idata2, ActionSave.Insert, user, Token, false, false, ref message);

                                //opening new data relationshipdirectory B to O
                                SaveRelationORM(db, new SolreraDataTable(db, tableNamePos), tableNamePos, "001"
                                , o_objectid, vobject
                                , dSiru["RelationshipObject"].ToString(), dSiru["RelationshipClass"].ToString()
                                , start_date_loc, end_date_loc, ActionSave.Insert, user, Token, ref message);

                                // The delete path runs the Insert first and then the Delete on the
                                // same row and relation, as in the PHROM0007 loop.
                                if (action == ActionSave.Delete)
                                {
                                    UpdateUsingTimeconstraint(db, postingDataTable, tableR, mdconfTab.TimeConstraint, "StartDate", "EndDate", pkList, fieldInfo, listOfKey, Idata2, ActionSave.Delete, user, Token, false, false, ref message);

                                    //closing old data relationshipdirectory B to O
                                    SaveRelationORM(db, new SolreraDataTable(db, tableNamePos), tableNamePos, "001"
                                    , o_objectid, vobject
                                    , dSiru["RelationshipObject"].ToString(), dSiru["RelationshipClass"].ToString()
                                    , start_date_loc, end_date_loc, ActionSave.Delete, user, Token, ref message);

                                }
                            }
                        }

                    }



                    // The saved rows themselves are written last, after all checks and relation
                    // changes. All of Idata is passed, not only the first row, with the full key
                    // list of tableName.
                    if (action == ActionSave.Insert)
                    {
                        SolreraDataTable postingDataTable = new SolreraDataTable(db, tableName);
                        List<TableKey> pkList = new List<TableKey>();
                        pkList = db.GetTableKey(tableName).ToList();

                        List<TableStructure> fieldStructure;

                        postingDataTable.FieldStructure = fieldStructure = db.GetTableStructure(tableName).ToList();
                        List<TableStructure> fieldInfo = fieldStructure;
                        Dictionary<string, object> listOfKey = new Dictionary<string, object>();
                        // SetKeyEntity reads the key values from Idata, so on an ID-generating
                        // insert the keys reflect whatever ObjectID the enumerated rows hold at
                        // this point.
                        listOfKey = SystData.Instance.SetKeyEntity(pkList, Idata);
                        V_PCMMDCONF mdconfTab = SystData.Instance.GetMDConfig( tableName);

                        UpdateUsingTimeconstraint(db, postingDataTable, tableName, mdconfTab.TimeConstraint, "StartDate", "EndDate", pkList, fieldInfo, listOfKey, Idata, ActionSave.Insert, user, Token, false, false, ref message);
                    }

                    // Update uses the same setup as Insert. How stored periods are split or closed
                    // is decided by UpdateUsingTimeconstraint and the TimeConstraint of tableName.
                    if (action == ActionSave.Update)
                    {
                        SolreraDataTable postingDataTable = new SolreraDataTable(db, tableName);
                        List<TableKey> pkList = new List<TableKey>();
                        pkList = db.GetTableKey(tableName).ToList();

                        List<TableStructure> fieldStructure;

                        postingDataTable.FieldStructure = fieldStructure = db.GetTableStructure(tableName).ToList();
                        List<TableStructure> fieldInfo = fieldStructure;

                        Dictionary<string, object> listOfKey = new Dictionary<string, object>();
                        listOfKey = SystData.Instance.SetKeyEntity(pkList, Idata);
                        V_PCMMDCONF mdconfTab = SystData.Instance.GetMDConfig( tableName);

                        UpdateUsingTimeconstraint(db, postingDataTable, tableName, mdconfTab.TimeConstraint, "StartDate", "EndDate", pkList, fieldInfo, listOfKey, Idata, ActionSave.Update, user, Token, false, false, ref message);
                    }
                    // Deleting from PHROM0001 removes the object outright, while other tables use
                    // a time-constrained delete of the given rows.
                    if (action == ActionSave.Delete)
                    {
                        if (tableName == "PHROM0001")
                        {
                            if (par_class != "" && par_obj != "")
                            {
                                SolreraDataTable rel = new SolreraDataTable(db, tableNamePos);
                                // The parent link is removed first, for the new period in dr, and
                                // only when both parent fields are set.
                                SaveRelationORM(db, rel, tableNamePos, pRelationType, par_obj, par_class, dr["ObjectID"].ToString(), dr["ObjectClass"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), ActionSave.Delete, user, Token, ref message);
                            }

                            //delete port
                            SWhere.Clear();
                            // All links pointing at the object, rows where it is the
                            // RelationshipObject with direction A, are deleted for every period,
                            // since no date clause is added.
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipObject",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = o_objectid
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = vobject
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipDirectory",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "A"
                            });
                            db.DeleteData(tableNamePos, SWhere);

                            SWhere.Clear();
                            // Then all of the object's own direction-B rows in PHROM0002 are
                            // deleted, again for every period.
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectID",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = o_objectid
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = vobject
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "RelationshipDirectory",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = "B"
                            });
                            db.DeleteData(tableNamePos, SWhere);

                            //delete mdtable
                            string start_date = dataDate["StartDate"].ToString();
                            string end_date = dataDate["EndDate"].ToString();


                            SWhere.Clear();
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "ObjectClass",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = vobject
                            });
                            SWhere.Add(new WhereClause()
                            {
                                FieldName = "Language",
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = langID
                            });


                            // Every master-data table listed for the class and language is cleared
                            // of the object's rows.
                            IEnumerable<Dictionary<string, object>> dataTable = db.GetData("PCMEPORMMDLIST", SWhere);

                            // Only PHROM0002 is filtered out, so PHROM0001 itself, if listed, is
                            // cleared here as well. The delete matches only ObjectID and
                            // ObjectClass, so rows of every period go.
                            dataTable = dataTable.Where(p => p["TableName"].ToString() != "PHROM0002");
                            foreach (var item in dataTable)
                            {
                                Dictionary<string, object> drTable = item;
                                string table = drTable["TableName"].ToString();
                                SWhere.Clear();
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectID",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = o_objectid
                                });
                                SWhere.Add(new WhereClause()
                                {
                                    FieldName = "ObjectClass",
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = vobject
                                });

                                db.DeleteData(table, SWhere);

                            }



                        }

                        else
                        {
                            // A detail-table delete goes through the time-constraint logic, so
                            // only the rows in Idata are affected, as UpdateUsingTimeconstraint
                            // applies them.
                            SolreraDataTable postingDataTable = new SolreraDataTable(db, tableName);
                            List<TableKey> pkList = new List<TableKey>();
                            pkList = db.GetTableKey(tableName).ToList();

                            List<TableStructure> fieldStructure;

                            postingDataTable.FieldStructure = fieldStructure = db.GetTableStructure(tableName).ToList();
                            List<TableStructure> fieldInfo = fieldStructure;
                            Dictionary<string, object> listOfKey = new Dictionary<string, object>();
                            listOfKey = SystData.Instance.SetKeyEntity(pkList, Idata);
                            V_PCMMDCONF mdconfTab = SystData.Instance.GetMDConfig( tableName);

                            UpdateUsingTimeconstraint(db, postingDataTable, tableName, mdconfTab.TimeConstraint, "StartDate", "EndDate", pkList, fieldInfo, listOfKey, Idata, ActionSave.Delete, user, Token, false, false, ref message);
                        }

                    }

                    #endregion
                    // A simulation runs every check and write, then discards them. newObjectID and
                    // any message set along the way still reach the caller.
                    if (simulate)
                    {
                        (db as DatabaseBase).Database.RollBackTransaction();
                    }
                    else
                    {
                        (db as DatabaseBase).Database.CommitTransaction();
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception in the try, whether a validation throw or a database error, ends
                // here. The type is forced to W, the text is the exception message, and all writes
                // made in this call are rolled back.
                message.type = MessageType.W;
                message.text = messageErrorDbString = e.Message;

                (db as DatabaseBase).Database.RollBackTransaction();

            }
            finally
            {
                (db as DatabaseBase).Database.CloseTransaction();
            }
        }


    }
}

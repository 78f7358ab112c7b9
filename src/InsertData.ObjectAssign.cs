/*
 * Moves an object from one parent to another in the PHROM0002 relation table and keeps the history
 * dated. AssignToAnotherObject reads the relation type for the two classes from PCMEPORMOBJREL. It
 * then handles the child's direction-B side and the parent's direction-A side in turn: each side
 * first trims an existing record around StartDate, then inserts the new link. All writes go
 * through the class's UpdateUsingTimeconstraint with one shared IDatabase, user and message. When
 * the new parent's class is "P", an employee linked to that parent goes to AssignMDEmployee, which
 * writes a dated copy of that employee's latest PHRPA0002 record.
 */
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.HR.SysData;
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;


namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        /// <summary>
        /// Obj and Class name the object being moved, ParObj and ParClass its new parent, and
        /// ParObjOld and ParClassOld the parent it leaves. StartDate is parsed with
        /// DateStrDB8ToDatetime and also compared to stored dates as a string, so it must be a DB8
        /// date string. Nothing is returned, and failures are reported only through message.
        /// </summary>
        public void AssignToAnotherObject(string Obj, string Class, string ParObj, string ParClass, string ParObjOld, string ParClassOld, string StartDate, string EndDate, string Token, bool o_p_isHead, ref SolreraMessage message)
        {
            IDatabase db = null;
            UserData oUser = null;
            SolreraMessage oMsg = null;
            try
            {
                db = DatabaseFactory.Create();
                // The user found by the token fills the CreateBy and ChangeBy fields of both new
                // records, and it is passed with Token to every write below.
                oUser = UserData.GetByToken(Token);
                oMsg = new SolreraMessage();
                List<Dictionary<string, object>> entList = new List<Dictionary<string, object>>();
                List<Dictionary<string, object>> dataList = new List<Dictionary<string, object>>();
                Dictionary<string, object> data = new Dictionary<string, object>();
                Dictionary<string, object> condition = new Dictionary<string, object>();
                List<SolreraDataField> mdfCollection = new List<SolreraDataField>();

                IEnumerable<TableKey> entityKeys = new List<TableKey>();
                List<TableStructure> entityStrs = new List<TableStructure>();
                string entName = "PHROM0002";

                // One table wrapper serves every PHROM0002 write in this method, and its
                // FieldStructure is set again before each write.
                SolreraDataTable mdt = new SolreraDataTable(db, entName);

                string dateHis = string.Empty;
                string rtType = string.Empty;
                // The timestamp is taken once, so both new relation records carry the same
                // CreateDate and ChangeDate.
                string dateDB14 = SoldeVex.PriveBex.Core.Util.DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);

                // This is the day before StartDate in DB8 form; a StartDate on the first of a
                // month gives the last day of the previous month. It finds a direction-B record
                // that ends exactly where the new link starts.
                string endDate = SoldeVex.PriveBex.Core.Util.DateConverter.Instance.DatetimeToDateStrDB8(SoldeVex.PriveBex.Core.Util.DateConverter.Instance.DateStrDB8ToDatetime(StartDate).AddDays(-1));

                List<string> selectFields = new List<string>()
                {
                    "RelationType"
                };

                // The relation type is looked up for the pair ParClass to Class first, and for the
                // reversed pair only if that finds no row. If neither finds a row, rtType stays
                // empty and both new records are written with an empty RelationshipType. When
                // several rows match, only the first one counts.
                List<WhereClause> where = new List<WhereClause>();
                where.Add(new WhereClause()
                {
                    FieldName = "ObjectClass",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = ParClass
                });
                where.Add(new WhereClause()
                {
                    FieldName = "RelationObjectClass",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = Class
                });

                Dictionary<string, object> existData = db.GetData("PCMEPORMOBJREL", selectFields, where).FirstOrDefault();

                if (existData == null)
                {
                    where.Clear();
                    where.Add(new WhereClause()
                    {
                        FieldName = "ObjectClass",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = Class
                    });
                    where.Add(new WhereClause()
                    {
                        FieldName = "RelationObjectClass",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = ParClass
                    });

                    existData = db.GetData("PCMEPORMOBJREL", selectFields, where).FirstOrDefault();
                }

                if (existData != null)
                    rtType = existData["RelationType"].ToString();


                where.Clear();
                where.Add(new WhereClause()
                {
                    FieldName = "ObjectID",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = Obj
                });
                where.Add(new WhereClause()
                {
                    FieldName = "ObjectClass",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = Class
                });
                where.Add(new WhereClause()
                {
                    FieldName = "RelationshipDirectory",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = "B"
                });

                // Reads the child's direction-B relation records. hisCount is computed but not
                // read anywhere below.
                var resultNonHeadCount = db.GetData(entName, where);

                int hisCount = resultNonHeadCount.Count();
                //Non Head
                var hisIsExist = resultNonHeadCount.Where(A => A["EndDate"].ToString() == endDate).FirstOrDefault();

                // The match on EndDate is an exact string equality, so the stored EndDate must use
                // the same DB8 form as endDate. Only the first matching record is used.
                if (hisIsExist != null)
                {
                    // The found record keeps its EndDate but takes StartDate as its start. It then
                    // goes through the same N1 Insert and N2 Delete pair used for the old parent's
                    // record below, with the table key alone as its condition.
                    hisIsExist["StartDate"] = StartDate;
                    dataList.Add(hisIsExist);

                    // Keys and structure are fetched again before each write; mdt.FieldStructure
                    // and entityStrs receive the same list.
                    entityKeys = db.GetTableKey(entName).ToList();
                    mdt.FieldStructure = entityStrs = db.GetTableStructure(entName).ToList();

                    condition.Clear();
                    // SetKeyEntity builds the key condition from the records in dataList, so
                    // dataList must already hold the target record when this runs.
                    condition = SystData.Instance.SetKeyEntity(entityKeys, dataList);

                    UpdateUsingTimeconstraint(db, mdt, entName, "N1", "StartDate", "EndDate", entityKeys, entityStrs, condition, dataList, ActionSave.Insert, oUser, Token, false, false, ref message);

                    UpdateUsingTimeconstraint(db, mdt, entName, "N2", "StartDate", "EndDate", entityKeys, entityStrs, condition, dataList, ActionSave.Delete, oUser, Token, false, false, ref message);

                }
                // New direction-B record: the child points at the new parent from StartDate to
                // EndDate with Sequence 1. N1 lets UpdateUsingTimeconstraint cut the child's link
                // to the old parent on the same key to the day before StartDate.
                data.Clear();
                data.Add("StartDate", StartDate);
                data.Add("EndDate", EndDate);
                data.Add("ObjectID", Obj);
                data.Add("ObjectClass", Class);
                data.Add("Sequence", 1);
                data.Add("RelationshipDirectory", "B");
                data.Add("RelationshipType", rtType);
                data.Add("RelationshipClass", ParClass);
                data.Add("RelationshipObject", ParObj);
                data.Add("CreateBy", oUser.UserName);
                data.Add("CreateDate", dateDB14);
                data.Add("ChangeBy", oUser.UserName);
                data.Add("ChangeDate", dateDB14);
                // dataList is cleared here because it may still hold the direction-B record found
                // above, which must not be written again with the new link.
                dataList.Clear();
                dataList.Add(data);

                entityKeys = db.GetTableKey(entName).ToList();
                mdt.FieldStructure = entityStrs = db.GetTableStructure(entName).ToList();

                condition.Clear();
                condition = SystData.Instance.SetKeyEntity(entityKeys, dataList);

                // No check of message sits between this write and the ones that follow. Later
                // steps run whatever an earlier call put into message.
                UpdateUsingTimeconstraint(db, mdt, entName, "N1", "StartDate", "EndDate", entityKeys, entityStrs, condition, dataList, ActionSave.Insert, oUser, Token, false, false, ref message);

                where.Clear();
                where.Add(new WhereClause()
                {
                    FieldName = "ObjectID",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = ParObjOld
                });
                where.Add(new WhereClause()
                {
                    FieldName = "ObjectClass",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = ParClassOld
                });
                where.Add(new WhereClause()
                {
                    FieldName = "RelationshipObject",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = Obj
                });
                where.Add(new WhereClause()
                {
                    FieldName = "RelationshipClass",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = Class
                });
                where.Add(new WhereClause()
                {
                    FieldName = "RelationshipDirectory",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = "A"
                });

                // Reads the direction-A records of the old parent that point at the child. They are
                // identified by ParObjOld/ParClassOld, so this depends on the caller passing the
                // old parent values that match stored rows.
                var resultHeadCount = db.GetData(entName, where);


                //Head
                var hisIsExHead = resultHeadCount.Where(A => String.Compare(A["EndDate"].ToString(), StartDate) >= 0).FirstOrDefault();

                // The old parent's link still open on StartDate is split on StartDate (N1 Insert)
                // and the part from StartDate on is deleted (N2 Delete), so it ends the day before.
                // The key condition is widened with the relationship class and object, because the
                // table key alone does not single out this relation among the old parent's
                // direction-A rows.
                if (hisIsExHead != null)
                {
                    // The record was chosen by String.Compare of EndDate against StartDate. The >=
                    // 0 test means "ends on or after StartDate" only when both values use the same
                    // fixed-width date string form. Only the first such record is split.
                    hisIsExHead["StartDate"] = StartDate;
                    dataList.Clear();
                    dataList.Add(hisIsExHead);

                    entityKeys = db.GetTableKey(entName).ToList();
                    mdt.FieldStructure = entityStrs = db.GetTableStructure(entName).ToList();

                    condition.Clear();
                    condition = SystData.Instance.SetKeyEntity(entityKeys, dataList);
                    // Dictionary.Add throws if the condition from SetKeyEntity already holds
                    // RelationshipClass or RelationshipObject. The catch block below would then
                    // report that and skip every later step.
                    condition.Add("RelationshipClass", Class);
                    condition.Add("RelationshipObject", Obj);


                    UpdateUsingTimeconstraint(db, mdt, entName, "N1", "StartDate", "EndDate", entityKeys, entityStrs, condition, dataList, ActionSave.Insert, oUser, Token, false, false, ref message);

                    UpdateUsingTimeconstraint(db, mdt, entName, "N2", "StartDate", "EndDate", entityKeys, entityStrs, condition, dataList, ActionSave.Delete, oUser, Token, false, false, ref message);

                }
                // New direction-A record from the new parent to the child. It is written with N3
                // rather than N1, so it takes the next Sequence beside the parent's other children.
                data.Clear();
                data.Add("StartDate", StartDate);
                data.Add("EndDate", EndDate);
                // This mirrors the direction-B record with owner and target swapped: the new
                // parent owns the row, and the moved object is its RelationshipObject.
                data.Add("ObjectID", ParObj);
                data.Add("ObjectClass", ParClass);
                data.Add("Sequence", 1);
                data.Add("RelationshipDirectory", "A");
                data.Add("RelationshipType", rtType);
                data.Add("RelationshipClass", Class);
                data.Add("RelationshipObject", Obj);
                data.Add("CreateBy", oUser.UserName);
                data.Add("CreateDate", dateDB14);
                data.Add("ChangeBy", oUser.UserName);
                data.Add("ChangeDate", dateDB14);
                dataList.Clear();
                dataList.Add(data);

                entityKeys = db.GetTableKey(entName).ToList();
                mdt.FieldStructure = entityStrs = db.GetTableStructure(entName).ToList();

                condition.Clear();
                condition = SystData.Instance.SetKeyEntity(entityKeys, dataList);

                UpdateUsingTimeconstraint(db, mdt, entName, "N3", "StartDate", "EndDate", entityKeys, entityStrs, condition, dataList, ActionSave.Insert, oUser, Token, false, false, ref message);

                // For a "P" parent, its direction-A rows pointing at class "E" are read. The first
                // row's RelationshipObject is passed as the employee ID, and the moved object Obj
                // becomes the value written into that employee's Organization. If no such row
                // exists, nothing more is written.
                if (ParClass == "P")
                {
                    where.Clear();
                    where.Add(new WhereClause()
                    {
                        FieldName = "ObjectID",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = ParObj
                    });
                    where.Add(new WhereClause()
                    {
                        FieldName = "ObjectClass",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = ParClass
                    });
                    where.Add(new WhereClause()
                    {
                        FieldName = "RelationshipClass",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = "E"
                    });
                    where.Add(new WhereClause()
                    {
                        FieldName = "RelationshipDirectory",
                        Operator = WhereClauseOperator.Equal,
                        TargetValue = "A"
                    });



                    var res = db.GetData(entName, where);
                    if (res.Count() > 0)
                    {
                        res = res.Where(A => A["RelationshipDirectory"].ToString() == "A");
                        if (res.Count() > 0)
                        {
                            this.AssignMDEmployee(db, res.FirstOrDefault()["RelationshipObject"].ToString(), StartDate, EndDate, Obj, oUser, ref message);

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The error text comes from the innermost exception, but no more than two levels
                // down. For an exception wrapping an inner one that wraps a third, the third one's
                // message is used, and deeper nesting is not followed. The exception is not
                // rethrown, so callers learn of failure only through message.type.
                message.type = MessageType.error;
                message.text = ex.InnerException == null ? ex.Message :
                                (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message);
            }
        }

        /// <summary>
        /// Copies the employee's latest assignment record in PHRPA0002 to the new organization for
        /// StartDate to EndDate, using N1 time constraint, with movement type 14 and reason 09.
        /// Nothing is written if the employee has no record, or if the latest record already has
        /// PersonnelArea equal to NewObject.
        /// </summary>
        public void AssignMDEmployee(IDatabase db, string EmployeeID, string StartDate, string EndDate, string NewObject, UserData User, ref SolreraMessage Message)
        {
            try
            {
                // Reads and writes PHRPA0002 on the caller's database object, so it works in
                // whatever connection state AssignToAnotherObject has set up.
                string entMD = "PHRPA0002";

                List<WhereClause> where = new List<WhereClause>();
                Dictionary<string, object> dt = new Dictionary<string, object>();
                List<Dictionary<string, object>> dataList = new List<Dictionary<string, object>>();

                IEnumerable<TableKey> keys = new List<TableKey>();
                IEnumerable<TableStructure> structures = new List<TableStructure>();
                SolreraDataTable mdtMD = new SolreraDataTable(db, entMD);

                where.Add(new WhereClause()
                {
                    FieldName = "EmployeeID",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = EmployeeID
                });

                // The query filters only on EmployeeID, so every record the employee has, current
                // or past, is loaded before the latest one is picked.
                var mdEmp = db.GetData("PHRPA0002", where);
                if(mdEmp.Count() > 0)
                {
                    // Compares the latest record's PersonnelArea against NewObject, while the value
                    // written below goes into Organization; any change to this filter must take both
                    // fields into account.
                    mdEmp = mdEmp.OrderByDescending(a => a["EndDate"].ToString()).Take(1).Where(A => A["PersonnelArea"].ToString() != NewObject);
                    // "Latest" means the highest EndDate compared as a string. Take(1) runs before
                    // the PersonnelArea filter, so when the newest record already matches
                    // NewObject, an older record with a different area never takes its place and
                    // nothing is written.
                    if (mdEmp.Count() > 0)
                    {
                        mdEmp = mdEmp.OrderByDescending(a => a["EndDate"].ToString());
                        // The dictionary is the fetched row itself, changed in place. Every field
                        // except the five set below is carried over from the latest record into
                        // the new one.
                        Dictionary<string, object> data = mdEmp.FirstOrDefault();
                        data["StartDate"] = StartDate;
                        data["EndDate"] = EndDate;

                        data["Organization"] = NewObject;
                        data["MovementType"] = "14"; 
                        data["MovementReason"] = "09"; 

                        keys = db.GetTableKey(entMD).ToList();
                        structures = mdtMD.FieldStructure = db.GetTableStructure(entMD).ToList();

                        // The key condition below is built from this one record, so the key fields
                        // it had, such as EmployeeID, identify the slot the new record goes into.
                        dataList.Add(data);

                        dt.Clear();
                        dt = SystData.Instance.SetKeyEntity(keys, dataList);

                        // The token comes from User.Token rather than from a separate argument, so
                        // the UserData passed in must carry the token the write should run under.
                        UpdateUsingTimeconstraint(db, mdtMD, entMD, "N1", "StartDate", "EndDate", keys, structures, dt, dataList, ActionSave.Insert, User, User.Token, false, false, ref Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Same unwrapping as in AssignToAnotherObject. Because the exception is handled
                // here, a failure in this step never reaches the caller's catch block; it is seen
                // only as the error state of the shared message.
                Message.type = MessageType.error;
                Message.text = ex.InnerException == null ? ex.Message :
                                (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message);
            }
        }

        /// <summary>
        /// Convenience overload that forwards to the longer DelimitObject, passing null in the
        /// first position and "0" between EndDate and Token, with all other arguments unchanged.
        /// </summary>
        public  void DelimitObject(string DelimitDate, string Obj, string Class, string StartDate, string EndDate, string Token, ref SolreraMessage message)
        {
            this.DelimitObject(null, DelimitDate, Obj, Class, StartDate, EndDate, "0", Token, ref message);
        }
    }
}

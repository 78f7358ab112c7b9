/*
 * Removes or delimits an object together with the objects reached from it through relationship
 * rows in PHROM0002 whose direction is "A". DeleteObjectWithChild seeds a list with the root
 * object and lets GetObjectChild walk the relationships depth first, appending each related object
 * as an ID-to-class pair. It then either hands the list to DeleteOM or delimits each entry inside
 * one shared transaction. Errors travel back through the ref message, and each caller stops as
 * soon as the message type is no longer Succeed. When a delimit date is given, only relationship
 * rows whose validity range contains it are followed.
 */
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        /// <summary>
        /// An _Action of "0" deletes the collected objects, and any other value delimits them as of
        /// DelimitDate. If any collected object, the root included, has class "E", nothing is
        /// changed and the message becomes OM0003 in the user's language. Unexpected exceptions are
        /// caught and reported as an Error message.
        /// </summary>
        public void DeleteObjectWithChild(string ObjectID, string ObjectClass, string StartDate, string EndDate, string DelimitDate, string _Action, string Token, ref SolreraMessage message)
        {
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                IDatabase db = Data.Access.DatabaseFactory.Create();
                // The user supplies LangId for the message and metadata lookups and Token for
                // DeleteOM's saves; the delimit branch passes the Token parameter instead.
                UserData user = UserData.GetByToken(Token);

                List<WhereClause> where = new List<WhereClause>();
                List<Dictionary<string, string>> ListObject = new List<Dictionary<string, string>>();
                // This is set to Succeed before any work, so the checks after each callee trip
                // only when that callee recorded a failure.
                message.type = MessageType.Succeed;
                // The list holds one single-entry dictionary per object, keyed by object ID with
                // the class as value. The root goes first, so it is processed before its
                // descendants.
                ListObject.Add(new Dictionary<string, string> { { ObjectID, ObjectClass } });
                long elapsed = 0;

                #region GetChildObject
                where.Clear();
                where.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = ObjectID });
                where.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = ObjectClass });
                where.Add(new WhereClause() { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });

                // These are the root's direct relationships. Only direction "A" rows are followed,
                // both here and at every deeper level in GetObjectChild.
                var rsData = db.GetData("PHROM0002", where);
                if (rsData.Count() > 0)
                {
                    // A row is kept only when StartDate <= DelimitDate <= EndDate by string
                    // comparison, so all three must share a format that sorts in date order. An
                    // empty DelimitDate keeps every row.
                    if (!string.IsNullOrEmpty(DelimitDate))
                        rsData = rsData.Where(x => x["StartDate"].ToString().CompareTo(DelimitDate) <= 0 && x["EndDate"].ToString().CompareTo(DelimitDate) >= 0);

                    if(rsData.Count() > 0)
                    {
                        // This appends every descendant to ListObject. If it fails, the message is
                        // already Error and the database has only been read so far.
                        GetObjectChild(db, rsData.ToList(), StartDate, EndDate, DelimitDate, ref ListObject, ref message);
                        if (message.type != MessageType.Succeed)
                            return;

                        sw.Stop();
                        elapsed = sw.ElapsedMilliseconds;
                    }
                    
                }

                // The class is compared by equality, so only a class exactly "E" counts. Example:
                // a root of class "O" with one child of class "E" gives a count of 1, so the list
                // is neither deleted nor delimited.
                int count = ListObject.Where(a => a.Values.Contains("E")).Count();
                if (count == 0)
                {
                    if (_Action == "0")
                    {
                        // Each object is deleted in its own transaction inside DeleteOM.
                        DeleteOM(db, ListObject, user, ref message);
                        if (message.type != MessageType.Succeed)
                            return;
                    }
                    else
                    {
                        ((DatabaseBase)db).EnableTransaction = true;
                        // Unlike DeleteOM, all objects are delimited in one transaction, so a
                        // failure on any object also undoes the delimits already made for earlier
                        // objects.
                        try
                        {
                            ((DatabaseBase)db).Database.BeginTransaction();
                            foreach (var data in ListObject)
                            {
                                DelimitObject(db, DelimitDate, data.FirstOrDefault().Key.ToString(), data.FirstOrDefault().Value.ToString(), StartDate, EndDate, "1", Token, ref message);
                                // The loop stops at the first failed object, and the check below
                                // then rolls back the whole transaction.
                                if (message.type != MessageType.Succeed)
                                    break;
                            }
                            if (message.type != MessageType.Succeed)
                                ((DatabaseBase)db).Database.RollBackTransaction();
                            else
                                ((DatabaseBase)db).Database.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            ((DatabaseBase)db).Database.RollBackTransaction();
                            // The rethrow after rollback lets the outer catch turn the exception
                            // into an Error message, and the finally block still closes the
                            // transaction.
                            throw;
                        }
                        finally
                        {
                            ((DatabaseBase)db).Database.CloseTransaction();
                        }
                    }
                }
                else
                {
                    message = GetMessage.Get("OM0003", user.LangId);
                }
                #endregion
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                // This picks the message of the deepest exception, looking at most two levels
                // down: the Message of ex, of its inner exception, or of that inner exception's
                // inner exception.
                message.text = ex.InnerException == null ? ex.Message : ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message;
                return;
            }

        }
        /// <summary>
        /// Each row's related object is appended to Result before its own relationships are looked
        /// up, so a parent always precedes its descendants in the list. ListObject here holds
        /// relationship rows, not object pairs.
        /// </summary>
        public void GetObjectChild(IDatabase db, List<Dictionary<string, object>> ListObject, string StartDate, string EndDate, string DelimitDate, ref List<Dictionary<string, string>> Result, ref SolreraMessage Message)
        {
            try
            {
                var where = new List<WhereClause>();
                foreach (var item in ListObject)
                {
                    Result.Add(new Dictionary<string, string> { { item["RelationshipObject"].ToString(), item["RelationshipClass"].ToString() } });

                    where.Clear();
                    where.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = item["RelationshipObject"].ToString() });
                    where.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = item["RelationshipClass"].ToString() });
                    where.Add(new WhereClause() { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });

                    // This is the same query the caller runs, now keyed on the related object.
                    var rsData = db.GetData("PHROM0002", where);
                    if (rsData.Count() > 0)
                    {
                        if (!string.IsNullOrEmpty(DelimitDate))
                            rsData = rsData.Where(x => x["StartDate"].ToString().CompareTo(DelimitDate) <= 0 && x["EndDate"].ToString().CompareTo(DelimitDate) >= 0);
                        if (rsData.Count() > 0)
                        {
                            GetObjectChild(db, rsData.ToList(), StartDate, EndDate, DelimitDate, ref Result, ref Message);
                            // A failure at any depth is caught and recorded in Message at that
                            // depth. This check makes every enclosing level return without
                            // visiting its remaining rows.
                            if (Message.type != MessageType.Succeed)
                                return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Message.type = MessageType.Error;
                Message.text = ex.InnerException == null ? ex.Message : ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message;
                return;
            }
        }
        /// <summary>
        /// Each unit is deleted in its own transaction. A failure in one unit rolls back only that
        /// unit's tables and is reported through Message; units already committed stay deleted.
        /// </summary>
        private void DeleteOM(IDatabase db, List<Dictionary<string, string>> ListData, UserData User, ref SolreraMessage Message)
        {
            try
            {
                var where = new List<WhereClause>();
                foreach (var item in ListData)
                {
                    where.Clear();
                    where.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = item.FirstOrDefault().Value.ToString() });
                    where.Add(new WhereClause() { FieldName = "Language", Operator = WhereClauseOperator.Equal, TargetValue = User.LangId });
                    // These metadata rows list the tables that hold data for this object class,
                    // filtered by the user's language. A class with no rows has nothing deleted.
                    var mdTables = db.GetData("PCMEPORMMDLIST", where);
                    if (mdTables.Count() > 0)
                    {
                        ((DatabaseBase)db).EnableTransaction = true;

                        try
                        {
                            ((DatabaseBase)db).Database.BeginTransaction();
                            foreach (var mdTable in mdTables)
                            {
                                string table = mdTable["TableName"].ToString();
                                // Every table other than PHROM0002 holds rows keyed by the
                                // object's class and ID, and those rows are deleted as they stand.
                                if (table != "PHROM0002")
                                {
                                    where.Clear();
                                    where.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = item.FirstOrDefault().Value.ToString() });
                                    where.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = item.FirstOrDefault().Key.ToString() });

                                    // Rows are fetched first, then deleted through a
                                    // SolreraDataTable built with the table's structure. The
                                    // transaction is committed only after every table for this
                                    // object has been saved.
                                    var deleteData = db.GetData(table, where);
                                    SolreraDataTable dt = new SolreraDataTable(db, table);
                                    dt.FieldStructure = db.GetTableStructure(table).ToList();
                                    dt.DeleteDataRows = deleteData.ToList();
                                    dt.SaveNonCommit(User.Token);
                                }
                                else
                                {
                                    //Delete OM
                                    where.Clear();
                                    where.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = item.FirstOrDefault().Value.ToString() });
                                    where.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = item.FirstOrDefault().Key.ToString() });

                                    // In the relationship table an object appears twice: as the
                                    // source in ObjectClass/ObjectID and as the target in
                                    // RelationshipClass/RelationshipObject. Both sets of rows are
                                    // removed, so no remaining relationship points at the deleted
                                    // object.
                                    var deleteData = db.GetData(table, where);
                                    SolreraDataTable dt = new SolreraDataTable(db, table);
                                    dt.FieldStructure = db.GetTableStructure(table).ToList();
                                    dt.DeleteDataRows = deleteData.ToList();
                                    dt.SaveNonCommit(User.Token);

                                    //delete relationship
                                    where.Clear();
                                    where.Add(new WhereClause() { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = item.FirstOrDefault().Value.ToString() });
                                    where.Add(new WhereClause() { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = item.FirstOrDefault().Key.ToString() });

                                    deleteData = db.GetData(table, where);
                                    // dt is reused for the second batch because it is the same
                                    // table with the same structure.
                                    dt.DeleteDataRows.Clear();
                                    dt.DeleteDataRows = deleteData.ToList();
                                    dt.SaveNonCommit(User.Token);
                                }
                            }
                            ((DatabaseBase)db).Database.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            ((DatabaseBase)db).Database.RollBackTransaction();
                            // The rethrow lands in the outer catch, which sits outside the object
                            // loop, so objects after the failed one are not attempted.
                            throw;
                        }
                        finally
                        {
                            ((DatabaseBase)db).Database.CloseTransaction();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Message.type = MessageType.Error;
                Message.text = ex.InnerException == null ? ex.Message : ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message;
            }
        }

    }
}

/*
 * Cuts off an object's time-bound records at a delimit date by giving each affected row
 * DelimitDate as its StartDate and saving it through UpdateUsingTimeconstraint. It also saves
 * quota rows one by one, and re-dates the two relationship rows that link an object with an
 * employee. Each public method gets the user from UserData.GetByToken and reads rows as
 * dictionaries through db.GetData with a WhereClause list. It then derives key values with
 * SystData.Instance.SetKeyEntity and passes one-row lists to the save helpers. The shared wheres
 * list is cleared and refilled before each query, so its contents only describe the next call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using SoldeVex.PriveBex.Business.TR;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Core.Web;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.HR.SysData;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Business.ORM;

namespace SoldeVex.PriveBex.Data.Element {
    public partial class InsertData {
        /// <summary>
        /// Pass db as null to have a connection created here. The StartDate and EndDate arguments
        /// are not read. On error, message is overwritten with type Error. Otherwise it holds
        /// whatever the last UpdateUsingTimeconstraint call wrote into it.
        /// </summary>
        public void DelimitObject(IDatabase db, string DelimitDate, string Obj, string Class, string StartDate, string EndDate, string _Act, string Token, ref SolreraMessage message) {
            try
            {
                // A caller's db is used as given, so the delimit runs on that connection. Only a
                // null db is replaced by a new one from DatabaseFactory.
                if (db == null)
                {
                    db = DatabaseFactory.Create();
                }
                // The user found by Token supplies LangId for the message and for the MD list
                // query. That same user is passed to every save below.
                UserData _UserData = UserData.GetByToken(Token);

                List<WhereClause> wheres = new List<WhereClause>();

                // These five filters select the object's own direction "A" relationship rows whose
                // RelationshipClass is not "E" and that are still valid on or after DelimitDate.
                wheres.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
                wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
                wheres.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
                wheres.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.NotEqual, TargetValue = "E" });
                wheres.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = DelimitDate });

                var HRRelation = db.GetData("PHROM0002", wheres);

                // The guard only applies when _Act is "0". Any other _Act value lets the delimit
                // go on even when such relationship rows exist.
                if (HRRelation.Count() >= 1 && _Act == "0")
                {
                    message = GetMessage.Get("OM0001", _UserData.LangId);
                    // The throw lands in the catch at the end of the method. That catch sets
                    // message.type to Error and copies this exception's text back, so the OM0001
                    // text reaches the caller.
                    throw new Exception(message.text.ToString());
                }
                
                // The relationship filters are dropped before asking PCMEPORMMDLIST which tables
                // belong to this object class in the user's language.
                wheres.Clear();
                wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
                wheres.Add(new WhereClause { FieldName = "Language", Operator = WhereClauseOperator.Equal, TargetValue = _UserData.LangId });
                var mdTables = db.GetData("PCMEPORMMDLIST", wheres);
                // Each listed row names one table in TableName, and each table is delimited
                // independently in list order.
                foreach (var _item in mdTables)
                {
                    // A fresh list per table keeps a row from an earlier table out of the next
                    // table's save.
                    var listObjcet = new List<Dictionary<string, object>>();
                    // get by table
                    var _table = _item["TableName"].ToString();
                    // PHROM0002 goes to the else branch, which processes every matching
                    // relationship row. Every other table only processes the first row matching
                    // Obj and Class.
                    if (_table != "PHROM0002")
                    {
                        wheres.Clear();
                        wheres.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
                        wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
                        // FirstOrDefault takes at most one row. If the table holds nothing for the
                        // object, the table is skipped with no save.
                        var _objct = db.GetData(_table, wheres).FirstOrDefault();
                        if (_objct != null)
                        {
	                        // The fetched dictionary is changed in place, so the row in listObjcet
	                        // and the source of the key values below both carry the new StartDate.
	                        _objct["StartDate"] = DelimitDate;
	                        listObjcet.Add(_objct);
	                        var dt = new SolreraDataTable(db, _table);
	                        // Key fields come from the table's metadata. SetKeyEntity reads them
	                        // against listObjcet, so it must run after the row has been added to
	                        // that list.
	                        var _primaryKey = db.GetTableKey(_table).ToList();
	                        var tableStructure = dt.FieldStructure = db.GetTableStructure(_table).ToList();
	                        var _pk = new Dictionary<string, object>();
	                        _pk = SystData.Instance.SetKeyEntity(_primaryKey, listObjcet);
	                        var _SystemTable = SystData.Instance.GetMDConfig(_table);
	                        // For ordinary tables the time constraint is the literal "N2" and the
	                        // action is Delimit. The table's configured constraint in _SystemTable
	                        // is not used on this path.
	                        UpdateUsingTimeconstraint(db, dt, _table, "N2", "StartDate", "EndDate", _primaryKey, tableStructure, _pk, listObjcet, ActionSave.Delimit, _UserData, Token, false, false, ref message);
	                        // For PHROM0001 nothing further happens after the delimit save.
	                        if (_table == "PHROM0001")
	                        {
	
	                        }
                            else if(_table == "PHROM0002")
	                        {
                                //delete hanya di field B relationship
                                wheres.Clear();
	                            wheres.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
	                            wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
	                            wheres.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.Equal, TargetValue = DelimitDate });
                                wheres.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.Equal, TargetValue = _objct["EndDate"].ToString() });
	                            wheres.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "B" });

	                            //delete data
	                            db.DeleteData("PHROM0002", wheres);
                                wheres.Clear();
	                            wheres.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
	                            wheres.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
	                            wheres.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });

	                            var _relation = db.GetData(_table, wheres).FirstOrDefault();
	                            _relation["StartDate"] = DelimitDate;

	                            listObjcet.Clear();
	                            listObjcet.Add(_relation);

	                            _primaryKey = db.GetTableKey(_table).ToList();
	                            tableStructure = dt.FieldStructure = db.GetTableStructure(_table).ToList();
	                            _pk = SystData.Instance.SetKeyEntity(_primaryKey, listObjcet);
	                            _pk.Add("RelationshipObject", Obj);
	                            _pk.Add("RelationshipClass", Class);
	                            UpdateUsingTimeconstraint(db, dt, _table, _SystemTable.TimeConstraint,"StartDate", "EndDate", _primaryKey, tableStructure, _pk, listObjcet, ActionSave.Insert, _UserData, Token, false, false, ref message);

	                            //delete data 
	                            wheres.Clear();
	                            wheres.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = _relation["ObjectID"].ToString() });
	                            wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = _relation["ObjectClass"].ToString() });
	                            wheres.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.Equal, TargetValue = _relation["StartDate"].ToString() });
	                            wheres.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.Equal, TargetValue = _relation["EndDate"].ToString() });

	                            wheres.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
	                            wheres.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
	                            wheres.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
	                            wheres.Add(new WhereClause { FieldName = "Sequence", Operator = WhereClauseOperator.Equal, TargetValue = _relation["Sequence"].ToString() });

	                            //delete data
	                            db.DeleteData(_table, wheres);
	
	                        }
                        }
                    }
                    else
                    {
                        // For the relationship table, every row where the object appears as
                        // ObjectID/ObjectClass is fetched.
                        wheres.Clear();
                        wheres.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
                        wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
                        var _dataRelation = db.GetData(_table, wheres);
                        if (_dataRelation.Count() > 0)
                        {
                            // From the object's own rows, only direction "B" rows are delimited
                            // here. The rows that point at the object are found separately below
                            // through RelationshipObject.
                            var _dataAsB = _dataRelation.Where(x => x["RelationshipDirectory"].ToString() == "B");
	                        if (_dataAsB.Count() > 0)
	                        {
	                            foreach (var _item_dataAsB in _dataAsB)
	                            {
	                                //Object  
	                                var _relation = _item_dataAsB;
	                                // Each "B" row is re-dated in place and saved alone in its own
	                                // one-row list.
	                                _relation["StartDate"] = DelimitDate;
	
	                                var listObject = new List<Dictionary<string, object>>();
	                                // The table wrapper, key list and structure are rebuilt for
	                                // every row. Because of that, no change made for one row
	                                // carries over to the next.
	                                var dt = new SolreraDataTable(db, _table);
	                                var _primaryKey = db.GetTableKey(_table).ToList();
	                                var tableStructure = dt.FieldStructure = db.GetTableStructure(_table).ToList();
	
	                                var _SystemTable = SystData.Instance.GetMDConfig(_table);
	                                
	                                listObject.Clear();
	                                listObject.Add(_relation);
	
	                                var _pk = new Dictionary<string, object>();
	                                _pk = SystData.Instance.SetKeyEntity(_primaryKey, listObject);
	
	                                // Unlike the ordinary-table path, this save uses the
	                                // TimeConstraint configured for PHROM0002 instead of "N2".
	                                UpdateUsingTimeconstraint(db, dt, _table, _SystemTable.TimeConstraint, "StartDate", "EndDate", _primaryKey, tableStructure, _pk, listObject, ActionSave.Delimit, _UserData, Token, false, false, ref message);
	                            }
                            }
                        }

	                    // This runs whether or not any "B" rows were found. It looks for rows in
	                    // which Obj/Class is the related object and reuses _dataRelation for the
	                    // result.
	                    wheres.Clear();
	                    wheres.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
	                    wheres.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
	                    _dataRelation = db.GetData(_table, wheres);
	                    if (_dataRelation.Count() > 0)
	                    {
	                        // Only direction "A" rows pointing at the object are delimited.
	                        var _dataAsA = _dataRelation.Where(x => x["RelationshipDirectory"].ToString() == "A");
	                        if (_dataAsA.Count() > 0)
	                        {
	                            foreach (var _item_dataAsA in _dataAsA)
	                            {
	                                //Object  
	                                var _object = _item_dataAsA;
	                                _object["StartDate"] = DelimitDate;
	
	                                // listObject is new for each row, so the Clear below starts
	                                // from an empty list.
	                                var listObject = new List<Dictionary<string, object>>();
	                                var dt = new SolreraDataTable(db, _table);
	                                var _primaryKey = db.GetTableKey(_table).ToList();
	                                var tableStructure = dt.FieldStructure = db.GetTableStructure(_table).ToList();
	
	                                var _SystemTable = SystData.Instance.GetMDConfig(_table);
	                                
	                                listObject.Clear();
	                                listObject.Add(_object);
	                                var _pk = new Dictionary<string, object>();
	                                _pk.Clear();
	
	                                // RelationshipObject and RelationshipClass are appended to the
	                                // table key, so SetKeyEntity also takes their values from the
	                                // row. _primaryKey is fetched anew each iteration, so these
	                                // two entries never pile up across rows.
	                                _primaryKey.Add(new TableKey { Field = "RelationshipObject", IsPrimaryKey = true });
	                                _primaryKey.Add(new TableKey { Field = "RelationshipClass", IsPrimaryKey = true });
	                                _pk = SystData.Instance.SetKeyEntity(_primaryKey, listObject);

	
	                                // Rows pointing at the object are saved with the literal "N2"
	                                // constraint, matching the ordinary-table path rather than the
	                                // "B" rows above.
	                                UpdateUsingTimeconstraint(db, dt, _table, "N2", "StartDate", "EndDate", _primaryKey, tableStructure, _pk, listObject, ActionSave.Delimit, _UserData, Token, false, false, ref message);
	                            }
	                        }
	                    }
                    }
                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                // The text comes from the innermost of at most two InnerException levels. For
                // example, X wrapping Y wrapping Z gives Z's message, X wrapping only Y gives Y's,
                // and any nesting beyond Z is not followed.
                message.text = ex.InnerException == null ? ex.Message : ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message;
            }
        }

        /// <summary>
        /// No try/catch is used here, so an exception leaves the method to the caller. Save
        /// problems that SaveMasterData reports go into errorMessage, and a later item's save can
        /// overwrite an earlier item's message.
        /// </summary>
        public void SaveAbsenQuota(string tableName, string data, string Token, ref SolreraMessage errorMessage)
        {
	        IDatabase db = DatabaseFactory.Create();
	        var dt = new SolreraDataTable(db, tableName);
	
	        // The field structure is set on dt and also kept locally, because SaveMasterData takes
	        // both.
	        var tableStructure = dt.FieldStructure = db.GetTableStructure(tableName).ToList();
	        var tableCatalog = db.GetTableCatalog(tableName).FirstOrDefault();
	        var tableKeys = db.GetTableKey(tableName).ToList();
	        var tableIndentity = db.GetTableIndentity(tableName).ToList();
	        UserData _UserData = UserData.GetByToken(Token);
	        var dataCollection = new List<Dictionary<string, object>>();
	        // Null, empty or whitespace data leaves dataCollection empty, and nothing is saved.
	        if (!string.IsNullOrWhiteSpace(data))
	        {
	            // data is parsed into one dictionary per row, with field names as keys.
	            dataCollection = ServiceDictionary.Instance.DeserializeDictionary(data).ToList();
	        }

            List<Dictionary<string, object>> objectList;
	        // Every row goes through its own Insert call on the same db and dt, so one row's save
	        // does not carry the others with it.
	        foreach (var _item in dataCollection)
	        {
	            objectList = new List<Dictionary<string, object>>();
	            objectList.Add(_item);
	            SaveMasterData(db, dt, tableName, tableKeys, tableStructure,objectList ,
		            ActionSave.Insert, _UserData, Token, false, false, ref errorMessage);
	        }
        }

        /// <summary>
        /// Re-dates the pair of PHROM0002 rows between object Obj/Class and employee EmpID to
        /// StartDate–EndDate. The object-side direction "A" row is handled first and the
        /// employee-side direction "B" row second, each saved with Insert and then Delete. Any
        /// exception, including a missing row, is reported through message.
        /// </summary>
        public void DelimitRelationEmployeeTermination(string Obj, string EmpID, string Class, string StartDate, string EndDate, string Token, ref SolreraMessage message) {
            try
            {
                IDatabase db = DatabaseFactory.Create();
                UserData _UserData = UserData.GetByToken(Token);

                var dataCollection = new List<Dictionary<string, object>>();
                List<WhereClause> wheres = new List<WhereClause>();

                // Every query and save in this method targets PHROM0002. The table wrapper, keys,
                // structure and configuration are therefore loaded once and reused for both rows.
                var _table = "PHROM0002";
                wheres.Clear();
                // These filters pick the object's direction "A" row whose related object is
                // employee EmpID of class "E".
                wheres.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
                wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
                wheres.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
                wheres.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = "E" });
                wheres.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = EmpID });

                // Only the first matching row is used. If none matches, indexing the null result
                // at the next line throws, and the catch turns that into an error message.
                var _empRelation = db.GetData(_table, wheres).FirstOrDefault();
                // The caller's StartDate and EndDate replace the row's stored dates before key
                // values are derived from it.
                _empRelation["StartDate"] = StartDate;
                _empRelation["EndDate"] = EndDate;
                dataCollection.Add(_empRelation);

                var dt = new SolreraDataTable(db, _table);
                var _primaryKey = db.GetTableKey(_table).ToList();
                var tableStructure = dt.FieldStructure = db.GetTableStructure(_table).ToList();
                var _pk = new Dictionary<string, object>();
                // Key values are taken from the row after its dates were overwritten.
                _pk = SystData.Instance.SetKeyEntity(_primaryKey, dataCollection);

                var mdConf = SystData.Instance.GetMDConfig(_table);

                // The same row and key first go through Insert and then Delete with the configured
                // time constraint. They share message, so the Delete's result is what remains
                // unless an exception occurs.
                UpdateUsingTimeconstraint(db, dt, _table, mdConf.TimeConstraint, "StartDate", "EndDate", _primaryKey, tableStructure, _pk, dataCollection, ActionSave.Insert, _UserData, Token, false, false, ref message);
                UpdateUsingTimeconstraint(db, dt, _table, mdConf.TimeConstraint, "StartDate", "EndDate", _primaryKey, tableStructure, _pk, dataCollection, ActionSave.Delete, _UserData, Token, false, false, ref message);

                wheres.Clear();
                // The mirror row is looked up from the employee's side: EmpID as ObjectID with
                // class "E", Obj/Class as the related object, and direction "B".
                wheres.Add(new WhereClause { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = Obj });
                wheres.Add(new WhereClause { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = Class });
                wheres.Add(new WhereClause { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "B" });
                wheres.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = "E" });
                wheres.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = EmpID });

                _empRelation = db.GetData(_table, wheres).FirstOrDefault();
                _empRelation["StartDate"] = StartDate;
                _empRelation["EndDate"] = EndDate;
                // The list is emptied so only the employee-side row goes through the second
                // Insert/Delete pair.
                dataCollection.Clear();
                dataCollection.Add(_empRelation);

                // The key is derived again because the first row's key values do not describe the
                // mirror row.
                _pk = SystData.Instance.SetKeyEntity(_primaryKey, dataCollection);
                UpdateUsingTimeconstraint(db, dt, _table, mdConf.TimeConstraint, "StartDate", "EndDate", _primaryKey, tableStructure, _pk, dataCollection, ActionSave.Insert, _UserData, Token, false, false, ref message);
                UpdateUsingTimeconstraint(db, dt, _table, mdConf.TimeConstraint, "StartDate", "EndDate", _primaryKey, tableStructure, _pk, dataCollection, ActionSave.Delete, _UserData, Token, false, false, ref message);

            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                // The message is unwrapped the same way as in DelimitObject, taking the innermost
                // of at most two InnerException levels.
                message.text = ex.InnerException == null ? ex.Message : ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message;
            }
        }
    }
}

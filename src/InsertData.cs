/*
 * Creates and alters physical database tables from submitted field descriptions, and keeps the
 * metadata rows in SDATATABLE and SDATATABLEFIELD in step with them. AlterTable and CreateNewTable
 * each open one transaction on a fresh IDatabase, run a structural step and then a metadata step,
 * and commit only if the shared SolreraMessage still has blank text after each step. Any exception
 * inside the transaction rolls it back, and the transaction is closed in every case. For
 * alteration, the structural step compares stored field rows with the submission, sorts fields
 * into new, modified and deleted, and passes the new and deleted rows to the metadata step through
 * ref lists. The DDL calls run only for table type "01".
 */
using System;
using System.Data;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Business.Core;
using SoldeVex.PriveBex.Core.Application;
using SoldeVex.PriveBex.Core.Application.Message;

namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the getter first runs.
        /// </summary>
        private static InsertData instance;

        /// <summary>
        /// Lazily creates one InsertData on first access and returns that same object on every
        /// later access.
        /// </summary>
        public static InsertData Instance
        {
            get
            {
                if (instance == null)
                    instance = new InsertData();
                return instance;
            }
        }


        #region function

        /// <summary>
        /// Uses table type "01", the only type for which AlterTableWithStructure issues DDL.
        /// </summary>
        public void AlterTable(string tableName, IEnumerable<Dictionary<string, object>> tableForm, IEnumerable<Dictionary<string, object>> tableStructure, string Token, ref SolreraMessage errorMessage)
        {
            AlterTable(tableName, "01", tableForm, tableStructure, Token, ref errorMessage);
        }

        /// <summary>
        /// Callers must pass an errorMessage whose text is blank. Otherwise the first check after
        /// the structural step throws, and the whole alteration is rolled back even though it
        /// succeeded.
        /// </summary>
        public void AlterTable(string tableName,string tableType, IEnumerable<Dictionary<string, object>> tableForm, IEnumerable<Dictionary<string, object>> tableStructure,string Token, ref SolreraMessage errorMessage)
        {
            // These two lists are filled by AlterTableWithStructure and then read by
            // AlterTableFieldStructure, so the calls must stay in this order and share the same
            // instances.
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> structOnNew = new List<Dictionary<string, object>>();
            List<Dictionary<string, object>> structOnDelete = new List<Dictionary<string, object>>();

            (db as DatabaseBase).EnableTransaction = true;
            // Errors reach this method in two ways: as exceptions, or as text left in
            // errorMessage. Both end in the catch, which overwrites the message text with the
            // exception message and rolls back.
            try
            {
                (db as DatabaseBase).Database.BeginTransaction();
                // A missing primary key or a parse failure in here throws straight to the catch
                // below. A failed DDL call instead only sets errorMessage, which the next check
                // turns into an exception.
                AlterTableWithStructure(db, tableName, tableType, tableStructure,ref structOnNew,ref structOnDelete, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage.text))
                {
                    throw new Exception(errorMessage.text.ToString());
                }

                // Runs only after the DDL step left no error text. Its own failures come back as a
                // replaced errorMessage, not as an exception.
                AlterTableFieldStructure(db, tableName, tableForm, tableStructure, structOnNew, structOnDelete, Token, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage.text))
                {
                    throw new Exception(errorMessage.text.ToString());
                }

                (db as DatabaseBase).Database.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Only type and text are set here; any other member the message carries is left as
                // the failing step set it.
                errorMessage.type = MessageType.Error;
                errorMessage.text = ex.Message;
                (db as DatabaseBase).Database.RollBackTransaction();
            }
            finally
            {
                (db as DatabaseBase).Database.CloseTransaction();
            }
        }

        /// <summary>
        /// Builds three lists from the stored field rows of tableName and the submitted rows.
        /// structureArray holds per-column edits, flagged delete, modify or new. primaryKeyArray
        /// holds the full submitted key. indexKeyArray holds non-key indexed columns. Submitted
        /// rows must carry FieldName, Length, Prec, Scale, DataType and the "1"/other flag columns,
        /// or an indexer or int.Parse throws to the caller.
        /// </summary>
        public void AlterTableWithStructure(IDatabase db, string tableName,string tableType, IEnumerable<Dictionary<string, object>> tableStructure,
            ref List<Dictionary<string, object>> structOnNew, 
            ref List<Dictionary<string, object>> structOnDelete,
            ref SolreraMessage errorMessage)
        {
            List<WhereClause> whereStruct = new List<WhereClause>();
            whereStruct.Add(new WhereClause()
            {
                FieldName = "TableName",
                Operator = WhereClauseOperator.Equal,
                TargetValue = tableName.ToString()
            });
            // The stored rows are the baseline the submission is compared with, matched on exact,
            // case-sensitive FieldName.
            IEnumerable<Dictionary<string, object>> dbTableStructure = db.GetData("SDATATABLEFIELD", whereStruct);

            List<TableStructure> structureArray = new List<TableStructure>();
            List<TableStructure> primaryKeyArray = new List<TableStructure>();
            List<TableStructure> indexKeyArray = new List<TableStructure>();

            // A stored field missing from the submission is flagged for deletion, whatever the
            // field counts; a missing key field is refused.
            foreach (Dictionary<string, object> dbStr in dbTableStructure)
            {
                string struc_field = dbStr["FieldName"].ToString();
                // Any value other than the string "1" counts as false, including "true" or "01".
                bool struc_primary = ((dbStr["IsPrimaryKey"].ToString() == "1") ? true : false);

                // A count of zero means the stored field was dropped from the submission.
                // Duplicates only raise the count, so they never trigger deletion.
                int found = tableStructure.Where(x => x["FieldName"].ToString() == struc_field).Count();
                if (found == 0)
                {
                    if (struc_primary)
                    {
                        errorMessage = GetMessage.Get("DB0002", "EN");
                        string errMessage = string.Empty;
                        if (!string.IsNullOrWhiteSpace(errorMessage.text))
                        {
                            errMessage = errorMessage.text;
                        }
                        // Thrown outside this method's try, so it ends the whole AlterTable call,
                        // which rolls back. If DB0002 has no text, the exception carries an empty
                        // message.
                        throw new Exception( errMessage) ;
                    }
                    else
                    {
                        structureArray.Add(new Access.TableStructure()
                        {
                            FieldName = struc_field,
                            FlagDelete = true
                        });
                        // The original stored row is kept so that AlterTableFieldStructure can
                        // build its delete filter from the row's key columns.
                        structOnDelete.Add(dbStr);
                    }
                }
            }

            // Each submitted row yields at most one structureArray entry. An existing non-key
            // field becomes a modify, a field not yet stored becomes a new column, and an existing
            // key field produces no entry.
            foreach (Dictionary<string, object> mnvStr in tableStructure)
            {
                string mnv_field = mnvStr["FieldName"].ToString();
                // Length, Prec and Scale must be integer strings. For example, "10.5" throws
                // FormatException, which aborts the alteration.
                int mnv_len = int.Parse(mnvStr["Length"].ToString());
                int mnv_prec = int.Parse(mnvStr["Prec"].ToString());
                int mnv_scale = int.Parse(mnvStr["Scale"].ToString());
                bool mnv_null = (mnvStr["AllowNull"].ToString() == "1" ? true : false);
                bool mnv_primary = (mnvStr["IsPrimaryKey"].ToString() == "1" ? true : false);
                bool mnv_identity = (mnvStr["IsIdentity"].ToString() == "1" ? true : false);
                bool mnv_index = (mnvStr["IsIndexKey"].ToString() == "1" ? true : false);
                bool mnv_desc = (mnvStr["IsDescIndexKey"].ToString() == "1" ? true : false);

                int found = dbTableStructure.Where(x => x["FieldName"].ToString() == mnv_field).Count();
                if (found > 0)
                {
                    // Existing primary-key columns are left out of the column edits; key changes
                    // go only through primaryKeyArray.
                    if (!mnv_primary)
                        structureArray.Add(new TableStructure {
                            FieldName = mnv_field,
                            FieldDataType = (DataType)Convert.ToInt32(mnvStr["DataType"].ToString()),
                            Length = mnv_len,
                            Prec = mnv_prec,
                            Scale = mnv_scale,
                            AllowNull = mnv_null,
                            IsPrimaryKey = mnv_primary,
                            IsIdentity = mnv_identity,
                            IsIndexKey = mnv_index,
                            IsDescendingIndexKey= mnv_desc,
                            FlagModify = true
                        });
                }
                else
                {
                    // New columns are added even when flagged as primary key; FlagModify false
                    // marks them as additions.
                    structureArray.Add(new TableStructure {
                        FieldName = mnv_field,
                        FieldDataType = (DataType)Convert.ToInt32(mnvStr["DataType"].ToString()),
                        Length = mnv_len,
                        Prec = mnv_prec,
                        Scale = mnv_scale,
                        AllowNull = mnv_null,
                        IsPrimaryKey = mnv_primary,
                        IsIdentity = mnv_identity,
                        IsIndexKey = mnv_index,
                        IsDescendingIndexKey=mnv_desc,
                        FlagModify = false
                    });
                    // The same dictionary object goes into structOnNew, so later edits to it in
                    // AlterTableFieldStructure also show in tableStructure.
                    structOnNew.Add(mnvStr);
                }
        
                // Every submitted key field, old or new, is listed, so primaryKeyArray describes
                // the whole key after the change.
                if (mnv_primary)
                {
                    primaryKeyArray.Add(new Access.TableStructure()
                    {
                        FieldName = mnv_field,
                        IsPrimaryKey = mnv_primary
                    });
                }

                // Key columns are skipped here because they are handled by
                // ChangePrimaryKeyTableStructure.
                if ((!mnv_primary) && mnv_index)
                {
                    indexKeyArray.Add(new Access.TableStructure()
                    {
                        FieldName = mnv_field,
                        IsIndexKey = mnv_index,
                        IsDescendingIndexKey = mnv_desc
                    });
                }
            }
            // DDL failures are caught here and reported through errorMessage rather than thrown.
            // The calling method relies on that text to abort.
            try
            {
                // For any other table type nothing physical changes, but the caller still goes on
                // to update the metadata rows.
                if (tableType == "01")
                {
                    // Indexes are removed before the columns and key change, and rebuilt from
                    // indexKeyArray only after the new key is in place.
                    db.RemoveIndexOnTable(tableName, structureArray);
                    db.EditTableStructure(tableName, structureArray);
                    db.ChangePrimaryKeyTableStructure(tableName, primaryKeyArray);
                    db.AddIndexOnTable(tableName, indexKeyArray);
                }
            }
            catch (Exception ex)
            {
                // The exception message is copied into whatever message object is already in
                // errorMessage.
                errorMessage.type = MessageType.Error;
                errorMessage.text = ex.Message;
            }
        }

        /// <summary>
        /// Updates the SDATATABLE row from tableForm, deletes the structOnDelete rows from
        /// SDATATABLEFIELD, updates every submitted field row with a non-blank TableName, then
        /// inserts the structOnNew rows. Failures are caught and returned as message "000005" with
        /// the exception text; nothing is thrown to the caller.
        /// </summary>
        public void AlterTableFieldStructure(IDatabase db,string tableName, IEnumerable<Dictionary<string, object>> tableForm, IEnumerable<Dictionary<string, object>> tableStructure, List<Dictionary<string, object>> structOnNew, List<Dictionary<string, object>> structOnDelete,string Token, ref SolreraMessage errorMessage)
        {
            // Column lists of the two metadata tables decide which dictionary entries are written.
            // Keys with no matching column are ignored.
            var tableFormat = db.GetTableStructure("SDATATABLE").ToList();
            var tableFieldFormat = db.GetTableStructure("SDATATABLEFIELD").ToList();
            var tableKeyTable = db.GetTableKey("SDATATABLE").ToList();
            var tableKeyTableField = db.GetTableKey("SDATATABLEFIELD").ToList();

            // The token's user supplies the audit names and the language for the error message.
            UserData ud = UserData.GetByToken(Token);

            try
            {
                //Update form
                List<SolreraDataField> dataField = new List<SolreraDataField>();
                List<WhereClause> wh = new List<WhereClause>();

                // Fields and key clauses from every form row build up in the same two lists, so
                // one UpdateData call below covers them all.
                foreach (Dictionary<string, object> formStr in tableForm)
                {
                    foreach (TableStructure tableFormatField in tableFormat)
                    {
                        // Audit columns are overwritten only if the form row already has those
                        // keys, and the caller's dictionary is changed in place.
                        if (formStr.ContainsKey("ChangeBy"))
                        {
                            formStr["ChangeBy"] = ud.UserName;
                        }
                        if (formStr.ContainsKey("ChangeDate"))
                        {
                            formStr["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                        }

                        // Key columns become the WHERE filter; all other present columns become
                        // SET values, converted to strings.
                        if (formStr.ContainsKey(tableFormatField.FieldName))
                        {
                            if (!tableFormatField.IsPrimaryKey)
                            {
                                dataField.Add(new SolreraDataField()
                                {
                                    FieldName = tableFormatField.FieldName,
                                    FieldDataType = tableFormatField.FieldDataType,
                                    DataValue = formStr[tableFormatField.FieldName].ToString()
                                });
                            }

                            if (tableFormatField.IsPrimaryKey)
                            {
                                wh.Add(new WhereClause()
                                {
                                    FieldName = tableFormatField.FieldName,
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = formStr[tableFormatField.FieldName].ToString()
                                });
                            }
                        }
                    }
                }
                // The target row is found by the SDATATABLE key columns taken from the form.
                db.UpdateData("SDATATABLE", dataField, wh);

                //Delete Structure if Exists
                if (structOnDelete.Count > 0)
                {
                    // Each deleted field row is removed by matching every SDATATABLEFIELD key
                    // column present in the stored row.
                    foreach (Dictionary<string, object> delStr in structOnDelete)
                    {
                        List<WhereClause> structWhere = new List<WhereClause>();
                        // The filter uses only key columns the stored row actually contains; other
                        // columns of the row play no part.
                        foreach (TableKey tableFormatField in tableKeyTableField)
                        {
                            if (delStr.ContainsKey(tableFormatField.Field))
                            {
                                structWhere.Add(new WhereClause()
                                {
                                    FieldName = tableFormatField.Field,
                                    Operator = WhereClauseOperator.Equal,
                                    TargetValue = delStr[tableFormatField.Field].ToString()
                                });
                            }
                        }
                        db.DeleteData("SDATATABLEFIELD", structWhere);
                    }
                }

                //Update For Table Structure
                tableStructure = tableStructure.Where(x => x["TableName"].ToString() != "" && !string.IsNullOrWhiteSpace(x["TableName"].ToString()));
                
                // The filter is lazy and runs here; a row without a TableName entry throws
                // KeyNotFoundException. Rows in structOnNew also pass through this loop before
                // their insert below.
                foreach (Dictionary<string, object> structStr in tableStructure)
                {
                    // A copy is made so that removing key fields for the filter leaves the
                    // caller's row intact.
                    Dictionary<string, object> structForm = new Dictionary<string, object>(structStr);

                    List<SolreraDataField> structDataField = new List<SolreraDataField>();
                    List<WhereClause> structWhere = new List<WhereClause>();
                    // Each key column found moves from the copy into the WHERE filter, so only
                    // non-key columns remain to be set.
                    foreach (TableKey tableFormatField in tableKeyTableField)
                    {
                        if (structForm.ContainsKey(tableFormatField.Field))
                        {
                            structWhere.Add( new WhereClause()
                            {
                                FieldName = tableFormatField.Field,
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = structForm[tableFormatField.Field].ToString()
                            });

                            structForm.Remove(tableFormatField.Field);
                        }
                    }
                    // Taken after the key fields are removed. Keys and Values of the same
                    // unchanged dictionary enumerate in matching order, so index i pairs a name
                    // with its value.
                    int counter = structForm.Count();
                    for (int i = 0; i < counter; i++)
                    {
                        foreach (TableStructure tableFormatField in tableFieldFormat)
                        {
                            // Only names that are real SDATATABLEFIELD columns are written; the
                            // rest of the submitted entries are dropped.
                            if (tableFormatField.FieldName == structForm.Keys.ElementAt(i))
                            {
                                structDataField.Add(new SolreraDataField()
                                {
                                    FieldName = structForm.Keys.ElementAt(i),
                                    FieldDataType = DataType.String, // all fields are treated as varchar
                                    DataValue = structForm.Values.ElementAt(i)
                                });
                            }
                        }
                    }
                    // Values are passed as the raw objects, all typed String, unlike the insert
                    // below, which uses each column's declared type.
                    db.UpdateData("SDATATABLEFIELD", structDataField, structWhere);
                }
                

                //Insert new Structure
                if (structOnNew.Count > 0)
                {
                    foreach (Dictionary<string, object> newStr in structOnNew)
                    {
                        // No copy is made here: the TableName and audit values written below
                        // change the caller's dictionary, which is also an element of
                        // tableStructure.
                        Dictionary<string, object> structForm = newStr;
                        List<SolreraDataField> structDataField = new List<SolreraDataField>();

                        // Forces the new field row to belong to the altered table, but only if the
                        // row already has a TableName entry.
                        if (structForm.ContainsKey("TableName"))
                        {
                            structForm["TableName"] = tableName;
                        }

                        // Columns are taken in SDATATABLEFIELD's structure order. A present column
                        // takes the submitted value with that column's declared data type.
                        foreach (TableStructure tableFormatField in tableFieldFormat)
                        {
                            if (structForm.ContainsKey(tableFormatField.FieldName))
                            {
                                // The audit stamps are re-assigned on every matched column; the
                                // value read for each column is whatever the row holds at that
                                // point.
                                if (structForm.ContainsKey("CreateBy"))
                                {
                                    structForm["CreateBy"] = ud.UserName;
                                }
                                if (structForm.ContainsKey("CreateDate"))
                                {
                                    structForm["CreateDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                                }
                                if (structForm.ContainsKey("ChangeBy"))
                                {
                                    structForm["ChangeBy"] = ud.UserName;
                                }
                                if (structForm.ContainsKey("ChangeDate"))
                                {
                                    structForm["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                                }

                                structDataField.Add(new SolreraDataField()
                                {
                                    FieldName = tableFormatField.FieldName,
                                    FieldDataType = tableFormatField.FieldDataType,
                                    DataValue = structForm[tableFormatField.FieldName]
                                });
                            }

                        }
                        // One insert per new field row, inside the same transaction as the DDL.
                        db.InsertData("SDATATABLEFIELD", structDataField);
                    }
                }

            }
            catch (Exception ex)
            {
                // Replaces the message object entirely with the localized "000005" text carrying
                // the exception message; AlterTable then sees non-blank text and rolls back.
                errorMessage = GetMessage.GetMessageWithParam("000005", ud.LangId, ex.Message);
            }
        }


        #endregion



        #region Tabel Creation, Verification and Registeration

        /// <summary>
        /// Defaults to table type "01", the only type for which a physical table is created.
        /// </summary>
        public void CreateNewTable(string tableName, IEnumerable<Dictionary<string, object>> tableForm, IEnumerable<Dictionary<string, object>> tableStructure,string Token, ref SolreraMessage errorMessage)
        {
            CreateNewTable(tableName, "01", tableForm, tableStructure,Token, ref errorMessage);
        }
        /// <summary>
        /// errorMessage must arrive with blank text. Any error text set by either step makes the
        /// next check throw, so everything rolls back.
        /// </summary>
        public void CreateNewTable(string tableName,string tableType, IEnumerable<Dictionary<string, object>> tableForm, IEnumerable<Dictionary<string, object>> tableStructure,string Token, ref SolreraMessage errorMessage)
        {
            IDatabase db = DatabaseFactory.Create();

            (db as DatabaseBase).EnableTransaction = true;
            try
            {
                (db as DatabaseBase).Database.BeginTransaction();
                // For other types no physical table is made; only SaveTableFieldStructure runs.
                if(tableType=="01")
                    CreateTableWithStructure(db, tableName,Token, tableStructure,ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage.text))
                {
                    throw new Exception(errorMessage.text.ToString());
                }

                // Runs only after table creation left no error text, and within the same
                // transaction.
                SaveTableFieldStructure(db, tableName, tableForm, tableStructure,Token, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage.text))
                {
                    throw new Exception(errorMessage.text.ToString());
                }

                (db as DatabaseBase).Database.CommitTransaction();
            }
            catch (Exception ex)
            {
                errorMessage.type = MessageType.Error;
                errorMessage.text = ex.Message;
                (db as DatabaseBase).Database.RollBackTransaction();
            }
            finally
            {
                (db as DatabaseBase).Database.CloseTransaction();
            }
        }
        /// <summary>
        /// Builds one column definition per submitted row and the list of non-key indexed columns,
        /// creates the table, then adds the indexes. If either call fails, the table is dropped and
        /// errorMessage is replaced with localized message "000005".
        /// </summary>
        public void CreateTableWithStructure(IDatabase db, string tableName,string Token,IEnumerable<Dictionary<string, object>> tableStructure, ref SolreraMessage errorMessage)
        {
            List<Access.TableStructure> structureArray = new List<Access.TableStructure>();
            List<Access.TableStructure> indexKeyArray = new List<Access.TableStructure>();
            // Read before the loop, although it is used only in the catch for the message
            // language.
            UserData ud = UserData.GetByToken(Token);

            foreach (Dictionary<string,object> str in tableStructure)
            {
               // As in alteration, only the string "1" sets a flag.
               bool   mnv_null = (str["AllowNull"].ToString() == "1" ? true : false);
               bool   mnv_primary = (str["IsPrimaryKey"].ToString() == "1" ? true : false);
               bool   mnv_identity = (str["IsIdentity"].ToString() == "1" ? true : false);
               bool   mnv_index = (str["IsIndexKey"].ToString() == "1" ? true : false);
               // Always false, so a submitted IsDescIndexKey has no effect when a table is
               // created.
               bool   mnv_desc = false;
               bool   mnv_modify = false;
               bool   mnv_delete = false;

                // Index flags are not set on the column definitions; indexes come only from
                // indexKeyArray. A non-integer Length, Prec or Scale throws here, outside the try,
                // straight to CreateNewTable's catch.
                structureArray.Add(new Access.TableStructure()
                {
                    FieldName = str["FieldName"].ToString(),
                    FieldDataType = (DataType)Convert.ToInt32(str["DataType"].ToString()),
                    Length = int.Parse(str["Length"].ToString()),
                    Prec = int.Parse(str["Prec"].ToString()),
                    Scale = int.Parse(str["Scale"].ToString()),
                    AllowNull = mnv_null,
                    IsPrimaryKey = mnv_primary,
                    IsIdentity = mnv_identity,
                    FlagModify = mnv_modify,
                    FlagDelete = mnv_delete
                });

                // Key columns are left out of the index list, since CreateTableWithStructure
                // receives them through IsPrimaryKey.
                if ((!mnv_primary) && mnv_index)
                {
                    indexKeyArray.Add(new Access.TableStructure()
                    {
                        FieldName = str["FieldName"].ToString(),
                        IsIndexKey = mnv_index,
                        IsDescendingIndexKey = mnv_desc
                    });
                }
            }

            try
            {
                // A single call both creates the table and sets its key.
                db.CreateTableWithStructure(tableName, structureArray);
                // If adding an index fails, the table just created is dropped by the catch, so no
                // partly indexed table remains.
                db.AddIndexOnTable(tableName, indexKeyArray);
            }
            catch (Exception ex)
            {
                errorMessage = GetMessage.GetMessageWithParam("000005", ud.LangId, ex.Message);
                // Also runs when creation itself failed. An exception here escapes to
                // CreateNewTable, which rolls back.
                db.DeleteTable(tableName);
            }
        }



        #endregion
    }
}

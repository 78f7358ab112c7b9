/*
 * Saves rows, given as dictionaries that map field names to values, into database tables.
 * SaveTableFieldStructure writes form rows to SDATATABLE and grid rows to SDATATABLEFIELD, copying
 * the form's primary key values into each grid row. The SaveTableDataHeaderDetail overloads funnel
 * into the one that takes an action; it runs header and detail saves through SaveTableData in one
 * transaction by passing its own db down. SaveTableData checks the table's catalog entry and
 * primary key, sends time-constrained tables to SaveMasterData, and otherwise deletes, inserts or
 * updates through SolreraDataTable, stamping audit fields, hashing passwords and issuing numbers
 * from PCMBSENTERPRISENUMBERDOC. Failures inside the save methods' try blocks are returned through
 * the ref errorMessage rather than thrown, and AuditData applies the same audit stamps on its own.
 */
using SoldeVex.PriveBex.Business.Core;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoldeVex.PriveBex.Data.Element
{
    /// <summary>
    /// ผ่าน Table Setup
    /// </summary>
    public partial class InsertData
    {
        #region ผ่าน  Table Setup
        /// <summary>
        /// ใช้บันทึกข้อมูล Table ผ่าน SDATATABLE Not Commit Data
        /// </summary>
        public void SaveTableFieldStructure(IDatabase db, string tableName, IEnumerable<Dictionary<string, object>> tableForm, IEnumerable<Dictionary<string, object>> tableStructure, string Token, ref SolreraMessage errorMessage)
        {
            // The column lists of the two setup tables decide which dictionary keys are written. A
            // key in an input row with no matching column is silently skipped.
            List<TableStructure> tableStructureForm = db.GetTableStructure("SDATATABLE").ToList();
            List<TableStructure> tableStructureSDATATABLEFIELD = db.GetTableStructure("SDATATABLEFIELD").ToList();
            List<TableKey> tablekeyForm = db.GetTableKey("SDATATABLE").ToList();
            List<TableKey> tablekeyStructure = db.GetTableKey("SDATATABLEFIELD").ToList();
            // The user is looked up once from the token. UserName fills the audit fields and
            // LangId selects the language of the error message.
            UserData userData = UserData.GetByToken(Token);
            // Holds the primary key values of the form rows as strings so they can be forced into
            // every grid row later. If a second form row carries the same key field, Add throws,
            // and the catch ends the method without inserting any grid row.
            Dictionary<string, object> tableKey = new Dictionary<string, object>();

            try
            {
                //แทรกข้อมูลส่วน Form
                List<SolreraDataField> solreraDataFields = new List<SolreraDataField>();
                // The fields of all form rows go into one list, so the whole form part is written
                // by the single InsertData call after the loops.
                foreach (var item in tableForm)
                {
                    foreach (var itemStructure in tableStructureForm)
                    {
                        // The audit stamps run again for every structure column, but they always
                        // run before any value is read in that pass. As a result, the inserted
                        // values are always the stamped ones.
                        if (item.ContainsKey("CreateBy"))
                        {
                            item["CreateBy"] = userData.UserName;
                        }
                        if (item.ContainsKey("CreateDate"))
                        {
                            item["CreateDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                        }
                        if (item.ContainsKey("ChangeBy"))
                        {
                            item["ChangeBy"] = userData.UserName;
                        }
                        if (item.ContainsKey("ChangeDate"))
                        {
                            item["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                        }
                        // Only columns present both in the table structure and in the row are
                        // written. Each value is turned into a string with ToString, so a null
                        // value in the row throws here.
                        if (item.ContainsKey(itemStructure.FieldName))
                        {
                            solreraDataFields.Add(new SolreraDataField()
                            {
                                FieldName = itemStructure.FieldName,
                                FieldDataType = itemStructure.FieldDataType,
                                DataValue = item[itemStructure.FieldName].ToString()
                            });
                            // Example: a form row {TableName: "X"} where TableName is a primary
                            // key column gives tableKey["TableName"] = "X".
                            if (itemStructure.IsPrimaryKey)
                            {
                                tableKey.Add(itemStructure.FieldName, item[itemStructure.FieldName].ToString());
                            }
                        }
                    }
                }
                // The form insert is issued before any grid row. This method neither commits nor
                // rolls back, so a failure in the grid loop leaves the form insert pending on the
                // caller's db.
                db.InsertData("SDATATABLE", solreraDataFields);

                //แทรกข้อมูลส่วน Grid
                List<SolreraDataField> data = new List<SolreraDataField>();
                // Each grid row becomes its own InsertData call. The field list is rebuilt per row
                // so fields from one row never reach the next.
                foreach (var item in tableStructure)
                {
                    data = new List<SolreraDataField>();
                    foreach (var itemStructure in tableStructureSDATATABLEFIELD)
                    {
                        if (item.ContainsKey(itemStructure.FieldName))
                        {
                            if (item.ContainsKey("CreateBy"))
                            {
                                item["CreateBy"] = userData.UserName;
                            }
                            if (item.ContainsKey("CreateDate"))
                            {
                                item["CreateDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                            }
                            if (item.ContainsKey("ChangeBy"))
                            {
                                item["ChangeBy"] = userData.UserName;
                            }
                            if (item.ContainsKey("ChangeDate"))
                            {
                                item["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                            }
                            // Key values taken from the form replace whatever the grid row
                            // carried, which ties every grid row to the form. For example, a grid
                            // row with TableName "" is saved with TableName "X".
                            if (tableKey.ContainsKey(itemStructure.FieldName))
                            {
                                item[itemStructure.FieldName] = tableKey[itemStructure.FieldName];
                            }
                            // Unlike the form part, the grid value is passed as the raw object and
                            // is not converted with ToString.
                            data.Add(new SolreraDataField()
                            {
                                FieldName = itemStructure.FieldName,
                                FieldDataType = itemStructure.FieldDataType,
                                DataValue = item[itemStructure.FieldName]
                            });
                        }
                    }
                    db.InsertData("SDATATABLEFIELD", data);
                }
            }
            catch (Exception ex)
            {
                // Failures become message 000005, with the exception text as its parameter.
                // Nothing is rethrown, so the caller must inspect errorMessage to learn that the
                // save failed.
                errorMessage = GetMessage.GetMessageWithParam("000005", userData.LangId, ex.Message);
            }
        }
        #endregion +
        #region Header-Detail
        /// <summary>
        /// เพิ่มและแก้ไขข้อมูล Header-Detail
        /// </summary>
        public void SaveTableDataHeaderDetail(string tableName, IEnumerable<Dictionary<string, object>> dataHeader, IEnumerable<Dictionary<string, object>> dataDetail, string Token, ref SolreraMessage errorMessage)
        {
            // Overload for callers that do not need the issued document number; docNo is a local
            // that is thrown away.
            string docNo = string.Empty;
            SaveTableDataHeaderDetail(tableName, dataHeader, dataDetail, Token, ref docNo, ref errorMessage);
        }
        /// <summary>
        /// เพิ่มและแก้ไขข้อมูล Header-Detail
        /// </summary>
        public void SaveTableDataHeaderDetail(string tableName, IEnumerable<Dictionary<string, object>> dataHeader, IEnumerable<Dictionary<string, object>> dataDetail, string Token, ref string docNo, ref SolreraMessage errorMessage)
        {
            // Defaults the action to Insert.
            SaveTableDataHeaderDetail(tableName, dataHeader, dataDetail, ActionSave.Insert, Token, ref docNo, ref errorMessage);
        }
        /// <summary>
        /// เพิ่มและแก้ไขข้อมูล Header-Detail
        /// </summary>
        public void SaveTableDataHeaderDetail(string tableName, IEnumerable<Dictionary<string, object>> dataHeader, IEnumerable<Dictionary<string, object>> dataDetail, ActionSave action, string Token, ref string docNo, ref SolreraMessage errorMessage)
        {
            // A fresh db from the factory carries the one transaction. Both header and detail
            // saves receive it as transactionDb, so SaveTableData neither begins nor commits
            // anything itself.
            IDatabase db = DatabaseFactory.Create();
            // The relation row for tableName supplies the detail table name (TableDetail) and the
            // detail column that receives the header identity (RelationIdentity). When there is no
            // relation row, the indexer on the next lines fails before the try, so that error is
            // not turned into errorMessage.
            Dictionary<string, object> tableRelation = db.GetTableRelation(tableName).FirstOrDefault();
            List<TableKey> tableKeyHeader = db.GetTableKey(tableName).ToList();
            // Whether the header has identity columns decides how detail rows are linked to the
            // header below.
            List<TableIndentity> tableIndentity = db.GetTableIndentity(tableName).ToList();
            string tableDetail = tableRelation["TableDetail"].ToString();
            UserData userData = UserData.GetByToken(Token);

            ((DatabaseBase)db).EnableTransaction = true;
            try
            {
                // Header and details are saved in one transaction on db, committed at the end.
                ((DatabaseBase)db).Database.BeginTransaction();
                // On delete, detail rows go before the header so the header is never removed while
                // its details remain. An error after the details are deleted stops the header
                // delete and rolls the detail deletion back.
                if (action == ActionSave.Delete)
                {
                    // SaveTableData reports failure only through errorMessage. Turning an Error
                    // type into an exception sends control to the catch, where the shared
                    // transaction is rolled back.
                    SaveTableData(tableDetail, dataDetail, action, false, false, Token, ref errorMessage, db);
                    if (errorMessage.type == MessageType.Error)
                    { throw new Exception(errorMessage.text.ToString()); }

                    //Header
                    SaveTableData(tableName, dataHeader, action, false, false, Token, ref errorMessage, db);
                    if (errorMessage.type == MessageType.Error)
                    { throw new Exception(errorMessage.text.ToString()); }
                }
                else
                {
                    // headerKeyValues holds the key and identity values that SaveTableData returns
                    // for the saved header rows. It stays empty when the header table is
                    // time-constrained, because that path returns no values.
                    IEnumerable<Dictionary<string, object>> headerKeyValues = SaveTableData(tableName, dataHeader, action, false, false, Token, ref errorMessage, db);
                    if (errorMessage.type == MessageType.Error)
                    { throw new Exception(errorMessage.text.ToString()); }
                    // The number the header row was given in its PCMBSENTERPRISENUMBERDOC field is
                    // handed back through docNo.
                    Dictionary<string, object> numberDoc = db.GetData("PCMBSENTERPRISENUMBERDOC", new List<WhereClause>() { new WhereClause() { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName } }).FirstOrDefault();
                    // Only the first header row is read. The generated number is visible here
                    // because SaveTableData writes it into the same row dictionaries, as long as
                    // dataHeader yields the same objects each time it is enumerated.
                    if (numberDoc != null && dataHeader.First().ContainsKey(numberDoc["FieldName"].ToString()))
                    { docNo = dataHeader.First()[numberDoc["FieldName"].ToString()].ToString(); }

                    // Identity path: detail rows receive the database-generated header identity.
                    // Without identity columns, detail rows instead receive the header's key
                    // values.
                    if (tableIndentity.Count() > 0)
                    {
                        // Only the first identity column of the header is used for linking.
                        TableIndentity firsttableIndentity = tableIndentity.FirstOrDefault();
                        string relationIdentity = tableRelation["RelationIdentity"].ToString();
                        bool isRelation = false;
                        foreach (var item in headerKeyValues)
                        {
                            Dictionary<string, object> RowData = item;
                            if (RowData.ContainsKey(firsttableIndentity.Field))
                            {
                                foreach (var itemDetail in dataDetail)
                                {
                                    Dictionary<string, object> DictionaryRowData = itemDetail;
                                    // Only detail rows that already contain the relation field are
                                    // linked, and other detail rows are saved unchanged. With
                                    // several header rows, each later header overwrites the field,
                                    // so every linked detail row ends with the last header's
                                    // identity.
                                    if (DictionaryRowData.ContainsKey(relationIdentity))
                                    {
                                        isRelation = true;
                                        // The identity value of the returned header row is
                                        // written into the relation field.
                                        foreach (var itemRowData in RowData.Where(x => x.Key == firsttableIndentity.Field))
                                        {
                                            DictionaryRowData[relationIdentity] = itemRowData.Value;
                                        }
                                    }
                                }
                            }
                        }
                        // If no detail row contains the relation field, the save fails with
                        // DB0005 and the header save is rolled back.
                        if (!isRelation)
                        {
                            errorMessage = GetMessage.Get("DB0005", userData.LangId);
                            throw new Exception(errorMessage.text.ToString());
                        }
                    }
                    else
                    {
                        // Key path: header fields that a detail row lacks are not added, and
                        // values are stored as strings. With several header rows, the values of
                        // the last header win.
                        foreach (var item in headerKeyValues)
                        {
                            Dictionary<string, object> RowData = item;
                            foreach (var itemDetail in dataDetail)
                            {
                                Dictionary<string, object> DictionaryRowData = itemDetail;
                                // Each header key value is copied into each detail row that has
                                // that key.
                                foreach (var dataf in RowData)
                                {
                                    if (DictionaryRowData.ContainsKey(dataf.Key))
                                    {
                                        DictionaryRowData[dataf.Key] = RowData[dataf.Key].ToString();
                                    }
                                }
                            }
                        }
                    }

                    //Detail
                    SaveTableData(tableRelation["TableDetail"].ToString(), dataDetail, action, false, false, Token, ref errorMessage, db);
                    // Details are saved with the same action as the header, so an Insert header
                    // inserts its details and an Update header updates them.
                    if (errorMessage.type == MessageType.Error)
                    { throw new Exception(errorMessage.text.ToString()); }
                }
                ((DatabaseBase)db).Database.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Any failure is reported only through errorMessage and is never thrown to the
                // caller. What was saved of the header and details is rolled back.
                errorMessage.type = MessageType.Error;
                // ex.Message is usually the text thrown from an inner errorMessage, so the caller
                // sees the same text the failing inner save produced.
                errorMessage.text = ex.Message;
                ((DatabaseBase)db).Database.RollBackTransaction();
            }
            finally
            {
                ((DatabaseBase)db).Database.CloseTransaction();
            }
        }

        #endregion
        #region SaveData
        /// <summary>
        /// ใช้บันทึกข้อมูล Table Not Commit Data
        /// </summary>
        public IEnumerable<Dictionary<string, object>> SaveTableData(string tableName, IEnumerable<Dictionary<string, object>> data,
            ActionSave action, string Token, ref SolreraMessage errorMessage)
        {
            // Runs without forceAction or simulate and without a caller's db, so SaveTableData
            // opens, commits and closes its own transaction.
            return SaveTableData(tableName, data, action, false, false, Token, ref errorMessage);
        }
        /// <summary>
        /// ใช้บันทึกข้อมูล Table Not Commit Data
        /// </summary>
        public IEnumerable<Dictionary<string, object>> SaveTableData(string tableName, IEnumerable<Dictionary<string, object>> data,
            ActionSave action, bool forceAction, bool simulate, string Token, ref SolreraMessage errorMessage, IDatabase transactionDb = null)
        {
            // A caller that passes its db owns the open transaction: the rows are written in it,
            // and it is neither begun, committed nor closed here.
            IDatabase db = transactionDb ?? DatabaseFactory.Create();
            // Stays an empty list unless an Insert or Update completes on the path that is not
            // time-constrained. Callers use it to read back the identity and key values of the
            // saved rows.
            IEnumerable<Dictionary<string, object>> tableIndentityResult = new List<Dictionary<string, object>>();
            UserData userData = UserData.GetByToken(Token);

            // When the token matches no UserData, a UserERecruitment with that token is copied
            // into a UserData with LangId fixed to "EN". The rest of the method then treats both
            // kinds of user the same way.
            if(userData ==  null)
            {
                UserERecruitment userERecruitment = UserERecruitment.GetByToken(Token);
                if (userERecruitment != null)
                {
                    userData = new UserData()
                    {
                        ClientID = userERecruitment.ClientID,
                        ExpiredAt = userERecruitment.ExpiredAt,
                        FullName = userERecruitment.FullName,
                        LangId = "EN",
                        UserName = userERecruitment.UserName,
                        Nick = userERecruitment.Nick,
                        Password = userERecruitment.Password,
                        UserLicenseCode = userERecruitment.UserLicenseCode,
                        LdapID = userERecruitment.LdapID,
                        Token = userERecruitment.Token,
                        LastLogin = userERecruitment.LastLogin
                    };
                }
            }

            string formatVal = string.Empty;

            try
            {

                //Apply Table Structure
                SolreraDataTable solreraDataTable = new SolreraDataTable(db, tableName);
                // The same structure list is set on solreraDataTable and also kept locally so it
                // can be passed to SaveMasterData.
                List<TableStructure> tableStructure = solreraDataTable.FieldStructure = db.GetTableStructure(tableName).ToList();

                //Check Table in TableSetup
                TableCatalog tableCatalog = db.GetTableCatalog(tableName).FirstOrDefault();
                List<TableKey> tablekeys = db.GetTableKey(tableName).ToList();
                List<TableIndentity> tableIndentity = db.GetTableIndentity(tableName).ToList();
                // Three gates apply in order. A table missing from the catalog fails with DB0004,
                // and a table with no primary key fails with DB0003. Of the remaining tables,
                // those with TimeConstraint "Y" go to SaveMasterData and all others are handled
                // here.
                if (tableCatalog != null)
                {
                    //Check has PK
                    if (tablekeys.Count > 0)
                    {
                        if (tableCatalog.TimeConstraint == "Y")
                        {
                            bool issimulate = false;
                            if (simulate)
                            {
                                issimulate = simulate;
                            }
                            // SaveMasterData receives db and the action unchanged. No transaction
                            // is begun for it here, and tableIndentityResult stays empty on this
                            // path.
                            SaveMasterData(db, solreraDataTable, tableName, tablekeys, tableStructure, data, action, userData, Token, forceAction, issimulate, ref errorMessage);
                        }
                        else
                        {
                            ((DatabaseBase)db).EnableTransaction = true;
                            try
                            {
                                // A transaction is begun only when this call created db. A db
                                // passed in by the caller already has its transaction open.
                                if (transactionDb == null)
                                    ((DatabaseBase)db).Database.BeginTransaction();
                                #region Delete
                                // The three action blocks are separate ifs, so at most one of them
                                // runs for a given action.
                                if (action == ActionSave.Delete)
                                {
                                    solreraDataTable.DeleteDataRows = data.ToList();
                                    solreraDataTable.SaveNonCommit(Token);
                                }
                                #endregion
                                #region Insert
                                if (action == ActionSave.Insert)
                                {
                                    // Identity columns are removed from each insert row so the
                                    // database generates them. For example, {ID: 0, Name: "A"}
                                    // with ID as identity is saved as {Name: "A"}. The caller's
                                    // dictionaries are changed in place.
                                    if(tableIndentity.Count > 0)
                                    {
                                        foreach (var item in tableIndentity)
                                        {
                                            foreach (var itemRowData in data)
                                            {
                                                if (itemRowData.ContainsKey(item.Field))
                                                {
                                                    itemRowData.Remove(item.Field);
                                                }
                                            }
                                        }
                                    }
                                    //ใส่ CurrentID
                                    string fieldName = string.Empty;
                                    string formatNumber = string.Empty;
                                    string keyNumber = "";
                                    string lastkeyNumber = "";

                                    //การตั้งเลข อัตโนมัติ
                                    var w = new List<WhereClause>();
                                    w.Add(new WhereClause() { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                                    // The numbering row for this table gives the last issued
                                    // number (CurrentID) and the field it fills (FieldName).
                                    // Without such a row, fieldName stays empty and no rows are
                                    // numbered.
                                    var csetDocType = db.GetData("PCMBSENTERPRISENUMBERDOC", w).FirstOrDefault();
                                    if (csetDocType != null)
                                    {
                                        lastkeyNumber = csetDocType["CurrentID"].ToString();
                                        fieldName = csetDocType["FieldName"].ToString();
                                    }

                                    // lastkeyNumber advances after each numbered row, so three
                                    // rows starting from "00041" receive "00042", "00043" and
                                    // "00044". CurrentID is written back once per row.
                                    foreach (Dictionary<string, object> rowData in data)
                                    {
                                        Dictionary<string, object> row = rowData;
                                        if (!string.IsNullOrEmpty(fieldName))
                                        {
                                            if (row.ContainsKey(fieldName))
                                            {
                                                formatNumber = string.Empty;
                                                for (var i = 0; i < lastkeyNumber.Length; i++)
                                                {
                                                    formatNumber += "0";
                                                }
                                                // The next number keeps the width of the stored
                                                // CurrentID by left-padding with zeros. For example,
                                                // a stored "00041" gives a five-zero mask, 41 + 1 =
                                                // 42, and the result is "00042". Past the largest
                                                // number of that width it grows a digit ("99" gives "100").
                                                keyNumber = ((long.Parse(lastkeyNumber) + 1)).ToString();
                                                keyNumber = keyNumber.PadLeft(formatNumber.Length, '0');

                                                //update new current id
                                                var dataField = new List<SolreraDataField>();
                                                dataField.Add(new SolreraDataField() { FieldName = "CurrentID", FieldDataType = DataType.String, DataValue = keyNumber });
                                                dataField.Add(new SolreraDataField() { FieldName = "ChangeBy", FieldDataType = DataType.String, DataValue = userData.UserName });
                                                dataField.Add(new SolreraDataField() { FieldName = "ChangeDate", FieldDataType = DataType.String, DataValue = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now) });

                                                var whereUp = new List<WhereClause>();
                                                whereUp.Add(new WhereClause() { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                                                whereUp.Add(new WhereClause() { FieldName = "FieldName", Operator = WhereClauseOperator.Equal, TargetValue = fieldName });
                                                // The counter is updated on db inside the same
                                                // transaction as the rows. A rollback, whether from
                                                // an error or from simulate, therefore also undoes
                                                // the number increments.
                                                db.UpdateData("PCMBSENTERPRISENUMBERDOC", dataField, whereUp);

                                                // The issued number overwrites any value the row
                                                // already had in that field.
                                                row[fieldName] = keyNumber;
                                                lastkeyNumber = keyNumber;
                                            }
                                        }
                                        // Each timestamp is produced by its own DateTime.Now call,
                                        // formatted by DatetimeToDateStrDB14, so CreateDate and
                                        // ChangeDate on one row can differ slightly.
                                        if (row.ContainsKey("CreateBy"))
                                        {
                                            row["CreateBy"] = userData.UserName;
                                        }
                                        if (row.ContainsKey("CreateDate"))
                                        {
                                            row["CreateDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                                        }
                                        if (row.ContainsKey("ChangeBy"))
                                        {
                                            row["ChangeBy"] = userData.UserName;
                                        }
                                        if (row.ContainsKey("ChangeDate"))
                                        {
                                            row["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                                        }

                                        //Change Password , GenerateUserLicense
                                        if (row.ContainsKey("Password"))
                                        {
                                            // The plain password is replaced by the
                                            // SecurityFactory hash before the insert. The caller's
                                            // dictionary holds the hash afterwards.
                                            string password = row["Password"].ToString();
                                            row["Password"] = SoldeVex.PriveBex.Business.Core.SecurityFactory.Instance.Hash(password);
                                        }
                                        if (row.ContainsKey("UserLicenseCode"))
                                        {
                                            // The license code is built from the same row's
                                            // ClientID and UserName. A row that has
                                            // UserLicenseCode but lacks either key makes the
                                            // indexer throw, which ends in the catch below.
                                            string _ClientID = row["ClientID"].ToString();
                                            string _UserName = row["UserName"].ToString();
                                            row["UserLicenseCode"] = SoldeVex.PriveBex.Business.Core.LicenseFactory.GenerateUserLicense(_ClientID, _UserName);
                                        }

                                    }
                                    // All rows go to the table object at once, and SaveNonCommit
                                    // writes them without committing. The commit, if any, comes
                                    // after the action blocks.
                                    solreraDataTable.NewDataRows = data.ToList();
                                    solreraDataTable.SaveNonCommit(Token);
                                    // Key and identity values are fetched after the insert, with
                                    // false as the third argument. These are the values
                                    // SaveTableDataHeaderDetail reads to link detail rows.
                                    tableIndentityResult = DictionaryData.Instance.GetValuesKeys(db, tableName, false, tableIndentity, tablekeys, data).ToList();
                                }
                                #endregion
                                #region Update
                                // Updates stamp only ChangeBy and ChangeDate, so the Create fields
                                // keep whatever the row already holds. Any Password value present
                                // is hashed exactly as it was given.
                                if (action == ActionSave.Update)
                                {
                                    foreach (Dictionary<string, object> rowData in data)
                                    {
                                        Dictionary<string, object> row = rowData;
                                        if (row.ContainsKey("ChangeBy"))
                                        {
                                            row["ChangeBy"] = userData.UserName;
                                        }
                                        if (row.ContainsKey("ChangeDate"))
                                        {
                                            row["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                                        }

                                        //Change Password
                                        if (row.ContainsKey("Password"))
                                        {
                                            string password = row["Password"].ToString();
                                            row["Password"] = SoldeVex.PriveBex.Business.Core.SecurityFactory.Instance.Hash(password);
                                        }
                                    }
                                    // Unlike the insert path, the key values are fetched before
                                    // the rows are saved, with true as the third argument.
                                    tableIndentityResult = DictionaryData.Instance.GetValuesKeys(db, tableName, true, tableIndentity, tablekeys, data).ToList();
                                    solreraDataTable.UpdateDataRows = data.ToList();
                                    solreraDataTable.SaveNonCommit(Token);
                                }
                                #endregion
                                // With simulate set, the work is always rolled back, including on
                                // a transaction passed in by the caller. Otherwise the transaction
                                // is committed only when this call owns it.
                                if (simulate)
                                {
                                    ((DatabaseBase)db).Database.RollBackTransaction();
                                }
                                else if (transactionDb == null)
                                {
                                    ((DatabaseBase)db).Database.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // The failure is wrapped as message 000005 and the transaction is
                                // rolled back, including a caller's transaction. The exception is
                                // rethrown so the outer catch records it with type Error.
                                errorMessage = GetMessage.GetMessageWithParam("000005", userData.LangId, ex.Message);
                                ((DatabaseBase)db).Database.RollBackTransaction();
                                throw new Exception(errorMessage.text.ToString());
                            }
                            finally
                            {
                                // The transaction is closed only when this call owns it; a
                                // caller's transaction stays open for its owner.
                                if (transactionDb == null)
                                    ((DatabaseBase)db).Database.CloseTransaction();
                            }
                        }
                    }
                    else
                    {
                        // Tables without a primary key are refused with DB0003.
                        errorMessage = GetMessage.Get("DB0003", userData.LangId);
                        throw new Exception(errorMessage.text.ToString());
                    }
                }
                else
                {
                    // Tables missing from the catalog are refused with DB0004.
                    errorMessage = GetMessage.Get("DB0004", userData.LangId);
                    throw new Exception(errorMessage.text.ToString());
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the outer try ends here and the method returns normally.
                // Callers should check errorMessage.type rather than the returned list, which may
                // be empty either way.
                errorMessage.type = MessageType.Error;
                errorMessage.text = ex.Message;
            }
            return tableIndentityResult;
        }
        #endregion
        #region Audit
        /// <summary>
        /// Audit ข้อมูล
        /// </summary>
        public static IEnumerable<Dictionary<string, object>> AuditData(IEnumerable<Dictionary<string, object>> data, UserData userdata, ActionSave action)
        {
            // Applies the same audit stamps as SaveTableData, in place on the caller's
            // dictionaries. Insert fills all four fields, Update fills only the Change fields, and
            // any other action leaves the rows unchanged.
            if (action == ActionSave.Insert)
            {
                foreach (Dictionary<string, object> rowData in data)
                {
                    Dictionary<string, object> row = rowData;
                    if (row.ContainsKey("CreateBy"))
                    {
                        row["CreateBy"] = userdata.UserName;
                    }
                    if (row.ContainsKey("CreateDate"))
                    {
                        row["CreateDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                    }
                    if (row.ContainsKey("ChangeBy"))
                    {
                        row["ChangeBy"] = userdata.UserName;
                    }
                    if (row.ContainsKey("ChangeDate"))
                    {
                        row["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                    }
                }
            }
            // Update rows keep their CreateBy and CreateDate; only ChangeBy and ChangeDate are
            // set.
            if (action == ActionSave.Update)
            {
                foreach (Dictionary<string, object> rowData in data)
                {
                    Dictionary<string, object> row = rowData;
                    if (row.ContainsKey("ChangeBy"))
                    {
                        row["ChangeBy"] = userdata.UserName;
                    }
                    if (row.ContainsKey("ChangeDate"))
                    {
                        row["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                    }
                }
            }
            // Returns the same sequence it was given, not a copy. If data builds new dictionaries
            // on each enumeration, the stamps will not appear when it is enumerated again.
            return data;
        }
        #endregion
    }
}

/*
 * Turns uploaded spreadsheets, and in one case a folder of files, into master data records: ORM
 * objects, employee pictures and attachments, ORM-linked type tables, single-sheet and multi-sheet
 * master data, and initial payroll cumulative figures. The spreadsheet uploads read rows through
 * GetData, turn each row into a field dictionary, run authorization and validation lookups, save
 * through InsertData, and append one result object per row to an ArrayList while counting
 * successes and errors. Save routines report failure through message text rather than exceptions,
 * so the row loops that share one message clear its text after recording an outcome.
 * CekStandardValidasi is the shared field validator, and EscapeSql prepares values for the
 * hand-built SQL text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Business.Core;
using SoldeVex.PriveBex.Core.Application;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Service.Data.Contract.Core;
using SoldeVex.PriveBex.Service.Data.Contract;


using System.IO;
using System.Configuration;
using SoldeVex.PriveBex.Business.TR;
using SoldeVex.PriveBex.Business.ORM;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.HR.SysData;
using SoldeVex.PriveBex.Business.PY;
using SoldeVex.PriveBex.Business.AuthorizationObject;

namespace SoldeVex.PriveBex.Data.Element
{
    /// <summary>
    /// Holds no per-upload state: every public method builds its own database handle, counters,
    /// result list and lookup caches on each call, so one upload cannot see another upload's rows
    /// or counts through fields of this object.
    /// </summary>
    public class UploadData
    {
        /// <summary>
        /// The single shared object handed out by Instance; it stays null until Instance is first
        /// read.
        /// </summary>
        private static UploadData instance = null;

        public static UploadData Instance
        {
            get
            {
                // Lazy creation: the first read constructs the object and every later read returns
                // that same object.
                if (instance == null)
                    instance = new UploadData();

                return instance;
            }
        }
        #region Upload ORM Data
        private ArrayList SaveORMUpload(DataTable dt, string tableName, bool simulate)
        {
            ArrayList al = new ArrayList();
            SolreraMessage message = new SolreraMessage();
            SolreraResult resultdt = new SolreraResult();
            Dictionary<string, object> oORMDataField = new Dictionary<string, object>();
            Dictionary<string, object> resultORMDataField = new Dictionary<string, object>();

            return al;
        }

        /// <summary>
        /// Saves each ORM upload row as an object in PHROM0001 through SaveMaintainORM, processing
        /// rows top to bottom. Each outcome is kept in resultORMParentData, so a later row can name
        /// an earlier row as its parent by ObjectID or by ParentRecordNo and is accepted only if
        /// that earlier row succeeded. forceAction bypasses every authorization and relation check.
        /// In simulation a missing ObjectID gets a placeholder built from the row number, and the
        /// simulate flag is passed on to the save.
        /// </summary>
        public UploadResult UploadORMDataExecute(string tableName, string Module, string tmpFilePath, string Token, bool forceAction, bool simulate, ref SolreraMessage message)
        {
            IDatabase db = DatabaseFactory.Create();
            ArrayList al = new ArrayList();
            Dictionary<string, object> oORMDataField = new Dictionary<string, object>();
            Dictionary<string, object> resultORMDataField = new Dictionary<string, object>();
            string errorMessage = string.Empty;
            SolreraResult result = new SolreraResult();
            UploadResult uploadresult = new UploadResult();
            result.success = true;
            string ServerDateTime = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today);
            UserData user = UserData.GetByToken(Token);
            string AuthParam = "";
            string AuthParam_RelStruct = "";
            SolreraMessage msgError = new SolreraMessage();
            // reccount starts at 1 and every per-row branch below advances it exactly once, so it
            // is the No shown in each result entry and the suffix of simulated IDs.
            int reccount = 1;
            int successcount = 0;
            int errorcount = 0;
            int warningcount = 0;
            string ParentID = "";
            bool hasAuth = false;
            string RelationStructureCode = "";
            // One summary per processed row (RecordNo, ParentRecordNo, dates, ObjectID, classes,
            // Abbreviation, Description, Sukses and Message). Later rows search this list before
            // the database to find a parent created earlier in the same file and to learn whether
            // that parent's save succeeded.
            List<Dictionary<string, object>> resultORMParentData = new List<Dictionary<string, object>>();

            // Shared by every query in this method; each use starts with Clear so clauses from an
            // earlier query never leak into the next one.
            List<WhereClause> oClauses = new List<WhereClause>();
            string objectID = "";
            try
            {
                oClauses.Clear();
                oClauses.Add(new WhereClause { FieldName = "ORMUploadCode", Operator = WhereClauseOperator.Equal, TargetValue = Module });
                IEnumerable<Dictionary<string, object>> resModule = db.GetData("PCMEPORMUPLOAD", oClauses);
                // The upload module code maps to a relation structure code; with no PCMEPORMUPLOAD
                // row for Module, RelationStructureCode stays empty and is passed to the parent
                // search as an empty string.
                if (resModule.Count() > 0) RelationStructureCode = resModule.FirstOrDefault()["RelationStructureCode"].ToString();
                oClauses.Clear();
                oClauses.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHROM_IMPORT_MODULE" });
                oClauses.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = Module });
                IEnumerable<Dictionary<string, object>> resAuthModule = db.GetData("PCMEPGENPARAM", oClauses);
                // The PHROM_IMPORT_MODULE parameter row for this Module supplies Value1 as the
                // authorization parameter; with no row AuthParam stays empty and is handed
                // unchanged to the search and authorization calls below.
                if (resAuthModule.Count() > 0) AuthParam = resAuthModule.FirstOrDefault()["Value1"].ToString();

                // GetDataFromExcel reports read problems through errorMessage instead of throwing.
                // A non-empty text becomes message 000005 and no row is processed; a null table
                // without any text is treated as a wrong template and thrown, so the catch at the
                // end reports it as an ERROR.
                DataTable dt = GetData.Instance.GetDataFromExcel(tmpFilePath, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, errorMessage);
                }
                else
                {
                    if (dt == null)
                    {
                        message = GetMessage.GetMessageWithParam("000005", user.LangId, "Unexpected File Format or Template.");
                        throw new Exception(message.text);
                    }
                    else
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // hasAuth is reset for every row, so an authorization granted to the
                            // previous row never carries over.
                            hasAuth = false;
                            Dictionary<string, object> result_upload = new Dictionary<string, object>();
                            // The row is read against the PDSORMUPLOAD structure; oORMDataField is
                            // scratch space for the extraction and is cleared right after, so the
                            // next row starts from an empty dictionary.
                            IEnumerable<Dictionary<string, object>> recordUploadData = GetData.Instance.ExtractMDDataFromDataRow("PDSORMUPLOAD", dr, oORMDataField, resultORMDataField);
                            Dictionary<string, object> recordUpload = recordUploadData.FirstOrDefault();

                            // result_upload is the source of every field copied into the row
                            // summaries and result entries below.
                            result_upload = recordUploadData.FirstOrDefault();
                            // ParentID starts as the uploaded ParentObjectID; the ParentRecordNo
                            // branch below may replace it with an earlier row's ObjectID, and the
                            // wildcard branch with an empty string for a top-level object.
                            ParentID = recordUpload["ParentObjectID"].ToString();
                            // Searches the rows already handled in this upload for one whose
                            // ObjectID equals ParentID; such a match decides authorization before
                            // any database search is made.
                            IEnumerable<Dictionary<string, object>> recordParentData = resultORMParentData.Where(x => x["ObjectID"].ToString() == ParentID).Select(x => x);
                            oORMDataField.Clear();
                            if (recordUpload.ContainsKey("ObjectID"))
                            {
                                // A non-blank uploaded ObjectID is kept as it is; only a blank one
                                // is generated below.
                                if (recordUpload["ObjectID"].ToString() != "")
                                {
                                    objectID = recordUpload["ObjectID"].ToString();
                                }
                                else
                                {
                                    // Blank ObjectID: in simulation it becomes 'Rec' plus the row
                                    // number (the third row gets 'Rec3'); otherwise
                                    // SystUtility.GetORMID issues a new ID for the row's
                                    // ObjectClass. Remove followed by Add replaces the value in
                                    // the record that is later saved.
                                    if (simulate) objectID = "Rec" + reccount;
                                    else objectID = SystUtility.GetORMID(recordUpload["ObjectClass"].ToString(), user.UserName);
                                    recordUpload.Remove("ObjectID");
                                    recordUpload.Add("ObjectID", objectID);
                                }
                            }
                            // A fresh ORM business object per row serves the parent search and the
                            // authorization lookup below.
                            ORM orm = new ORM();
                            // Parent given as ParentObjectID: the code tries an earlier row with
                            // that ObjectID, then an earlier row sharing the same ParentObjectID,
                            // then the database. Earlier rows grant authorization only when their
                            // Sukses flag is '1' and forceAction is off.
                            if (ParentID != "")
                            {
                                if (recordParentData.Count() > 0)
                                {
                                    // Sukses is the flag this method writes into each row summary:
                                    // '1' after a successful save, '0' after any failure, so a
                                    // failed parent leaves hasAuth false and its child is
                                    // rejected.
                                    string success = recordParentData.FirstOrDefault()["Sukses"].ToString();
                                    if (success == "1" && forceAction == false)
                                    {
                                        hasAuth = true;
                                    }
                                }
                                else
                                {
                                    // No earlier row is the parent itself, but an earlier sibling
                                    // may hang under the same parent; a successful sibling is
                                    // accepted as proof that the parent was already authorized, so
                                    // no database search is needed.
                                    recordParentData = resultORMParentData.Where(x => x["ParentObjectID"].ToString() == ParentID).Select(x => x);
                                    if (recordParentData.Count() > 0)
                                    {
                                        string success = recordParentData.FirstOrDefault()["Sukses"].ToString();
                                        if (success == "1" && forceAction == false)
                                        {
                                            hasAuth = true;
                                        }
                                    }
                                    else
                                    {
                                        if (forceAction == false)
                                        {
                                            List<Dictionary<string, object>> resultORMData = new List<Dictionary<string, object>>();
                                            string totalrecords = "";
                                            // Without earlier evidence the parent is searched with
                                            // SearchByObjectValidation from the row's StartDate to
                                            // 99991231, limited by AuthParam and
                                            // RelationStructureCode. Any returned row counts as
                                            // authorization for this child.
                                            SolreraResult msgSearchbyObjectID = orm.SearchByObjectValidation(recordUpload["StartDate"].ToString(),
                                                "99991231", recordUpload["ParentObjectID"].ToString(), recordUpload["ParentObjectClass"].ToString(), recordUpload["ObjectClass"].ToString(), "", "",
                                                AuthParam, RelationStructureCode, "1", "0", "100", Token, ref resultORMData, ref totalrecords);
                                            if (resultORMData.Count() > 0) hasAuth = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without a ParentObjectID the row may point to a parent in the
                                // same file through ParentRecordNo; e.g. a row with ParentRecordNo
                                // 2 uses the earlier row whose RecordNo is 2, and that row's
                                // ObjectID becomes ParentID.
                                recordParentData = resultORMParentData.Where(x => x["RecordNo"].ToString() == recordUpload["ParentRecordNo"].ToString()).Select(x => x);
                                if (recordParentData.Count() > 0)
                                {
                                    string success = recordParentData.FirstOrDefault()["Sukses"].ToString();
                                    // Under forceAction the earlier row's ObjectID is used even if
                                    // its save failed; otherwise it is used, and authorization
                                    // granted, only when that row's Sukses is '1'.
                                    if (forceAction == false)
                                    {
                                        if (success == "1")
                                        {
                                            ParentID = recordParentData.FirstOrDefault()["ObjectID"].ToString();
                                            hasAuth = true;
                                        }
                                    }
                                    else
                                    {
                                        ParentID = recordParentData.FirstOrDefault()["ObjectID"].ToString();
                                        hasAuth = true;
                                    }
                                }
                                else
                                {
                                    // Neither a ParentObjectID nor a matching earlier RecordNo:
                                    // the row becomes a top-level object with an empty ParentID,
                                    // allowed only when GetORMAutorization for the row's
                                    // ObjectClass under AuthParam returns an entry whose ObjectID
                                    // is '*'.
                                    string ParentDataUpload = recordUpload["ParentRecordNo"].ToString();
                                    if (forceAction == false)
                                    {
                                        List<Dictionary<string, object>> orm_auth_list = orm.GetORMAutorization(recordUpload["ObjectClass"].ToString(), AuthParam, Token);
                                        IEnumerable<Dictionary<string, object>> resORM_auth = orm_auth_list.Where(x => x["ObjectID"].ToString() == "*").Select(x => x);
                                        if (resORM_auth.Count() > 0)
                                        {
                                            ParentID = "";
                                            hasAuth = true;
                                        }
                                    }
                                }
                            }

                            // forceAction overrides every outcome of the checks above, so a forced
                            // upload never reaches the ORMUPLOADAUTH error.
                            if (forceAction == true)
                            {
                                hasAuth = true;
                            }

                            if (hasAuth == true)
                            {
                                // The resolved ParentID is written back, so a parent found through
                                // ParentRecordNo becomes the row's ParentObjectID for the relation
                                // check and the save.
                                recordUpload.Remove("ParentObjectID");
                                recordUpload.Add("ParentObjectID", ParentID);
                                // Position objects (ObjectClass 'P') have PositionHead normalized:
                                // only an exact '1' stays '1'; a blank value or any other text,
                                // such as 'Y' or '2', becomes '0'.
                                if (recordUpload["ObjectClass"].ToString() == "P")
                                {
                                    if (string.IsNullOrEmpty(recordUpload["PositionHead"].ToString()))
                                    {
                                        recordUpload.Remove("PositionHead");
                                        recordUpload.Add("PositionHead", "0");
                                    }
                                    else
                                    {
                                        if (recordUpload["PositionHead"].ToString() == "1")
                                        {
                                            recordUpload.Remove("PositionHead");
                                            recordUpload.Add("PositionHead", "1");
                                        }
                                        else
                                        {
                                            recordUpload.Remove("PositionHead");
                                            recordUpload.Add("PositionHead", "0");
                                        }
                                    }
                                }
                                // Outside forceAction the class pair must be listed in
                                // PCMEPORMRELSTRPAT, first looked up as child class to parent
                                // class and, if absent, with the two classes swapped.
                                if (forceAction == false)
                                {
                                    oClauses.Clear();
                                    oClauses.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = recordUpload["ObjectClass"].ToString() });
                                    oClauses.Add(new WhereClause { FieldName = "RelationObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = recordUpload["ParentObjectClass"].ToString() });
                                    IEnumerable<Dictionary<string, object>> resultORMData_Rel = db.GetData("PCMEPORMRELSTRPAT", oClauses);
                                    if (resultORMData_Rel.Count() == 0)
                                    {
                                        oClauses.Clear();
                                        oClauses.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = recordUpload["ParentObjectClass"].ToString() });
                                        oClauses.Add(new WhereClause { FieldName = "RelationObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = recordUpload["ObjectClass"].ToString() });
                                        resultORMData_Rel = db.GetData("PCMEPORMRELSTRPAT", oClauses);
                                    }
                                    // A missing relation pattern fails only rows that have a
                                    // parent; a top-level row with an empty ParentObjectID passes
                                    // even when no pattern exists.
                                    if (resultORMData_Rel.Count() == 0 && recordUpload["ParentObjectID"].ToString() != "")
                                    {
                                        // The message parameter joins both classes with '$': a
                                        // child of class S under a parent of class O gives 'S$O'.
                                        message = GetMessage.GetMessageWithParam("ORMVALRELATION", user.LangId, recordUpload["ObjectClass"].ToString() + "$" + recordUpload["ParentObjectClass"].ToString());
                                        // The rejected row is still recorded with Sukses '0', so
                                        // later rows naming it as parent are refused instead of
                                        // being attached to an object that was never saved.
                                        Dictionary<string, object> resORM = new Dictionary<string, object>();
                                        resORM.Add("RecordNo", result_upload["RecordNo"].ToString());
                                        resORM.Add("ParentRecordNo", result_upload["ParentRecordNo"].ToString());
                                        resORM.Add("StartDate", result_upload["StartDate"].ToString());
                                        resORM.Add("EndDate", result_upload["EndDate"].ToString());
                                        resORM.Add("ObjectID", result_upload["ObjectID"].ToString());
                                        resORM.Add("ObjectClass", result_upload["ObjectClass"].ToString());
                                        resORM.Add("ParentObjectID", result_upload["ParentObjectID"].ToString());
                                        resORM.Add("ParentObjectClass", result_upload["ParentObjectClass"].ToString());
                                        resORM.Add("Abbreviation", result_upload["Abbreviation"].ToString());
                                        resORM.Add("Description", result_upload["Description"].ToString());
                                        resORM.Add("Sukses", "0");
                                        resORM.Add("Message", message.text);
                                        resultORMParentData.Add(resORM);
                                        var t = new { No = reccount, ID = recordUpload["ObjectID"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(t);
                                        // Clearing message before continue lets the next row's
                                        // save be judged only on its own text; reccount is
                                        // advanced here because continue skips the increments
                                        // further down.
                                        message.id = null;
                                        message.text = null;
                                        reccount++;
                                        continue;
                                    }
                                }

                                string InitStartdate = "";
                                string InitEndDate = "";
                                string InitParentObject = "";
                                string InitParentClass = "";

                                // The parent's validity period and identity come from an earlier
                                // row of this file when one has ObjectID equal to ParentID,
                                // otherwise from PHROM0001; these Init values travel with the
                                // record into SaveMaintainORM.
                                List<Dictionary<string, object>> resORMHeadHistory = resultORMParentData.Where(x => x["ObjectID"].ToString() == ParentID).Select(x => x).ToList();
                                if (resORMHeadHistory.Count() == 0)
                                {
                                    if (ParentID != "")
                                    {
                                        // The database parent must be of the parent class and
                                        // cover the whole child period: StartDate on or before the
                                        // child's StartDate and EndDate on or after the child's
                                        // EndDate. A child 20240101–99991231 therefore needs a
                                        // parent row that ends on 99991231. Without such a row
                                        // FirstOrDefault yields null, the indexing throws, and the
                                        // outer catch ends the upload with that error.
                                        oClauses.Clear();
                                        oClauses.Add(new WhereClause { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = ParentID });
                                        oClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = recordUpload["StartDate"].ToString() });
                                        oClauses.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreatEqualThan, TargetValue = recordUpload["EndDate"].ToString() });
                                        oClauses.Add(new WhereClause { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = recordUpload["ParentObjectClass"].ToString() });
                                        IEnumerable<Dictionary<string, object>> resORMHistory = db.GetData("PHROM0001", oClauses);
                                        Dictionary<string, object> resORMFirst = resORMHistory.FirstOrDefault();
                                        InitStartdate = resORMFirst["StartDate"].ToString();
                                        InitEndDate = resORMFirst["EndDate"].ToString();
                                        InitParentObject = resORMFirst["ObjectID"].ToString();
                                        InitParentClass = resORMFirst["ObjectClass"].ToString();
                                    }
                                }
                                else
                                {
                                    // With duplicate ObjectIDs in the file the earliest processed
                                    // row wins, since rows are appended in processing order.
                                    Dictionary<string, object> resORMFirst = resORMHeadHistory.FirstOrDefault();
                                    InitStartdate = resORMFirst["StartDate"].ToString();
                                    InitEndDate = resORMFirst["EndDate"].ToString();
                                    InitParentObject = resORMFirst["ObjectID"].ToString();
                                    InitParentClass = resORMFirst["ObjectClass"].ToString();
                                }
                                // For a top-level row, which has an empty ParentID and no earlier
                                // match, all four Init fields stay empty strings.
                                recordUpload.Add("InitStartDate", InitStartdate);
                                recordUpload.Add("InitEndDate", InitEndDate);
                                recordUpload.Add("InitParentObject", InitParentObject);
                                recordUpload.Add("InitParentClass", InitParentClass);

                                // Description is copied into an ObjectDescription field before the
                                // save.
                                recordUpload.Add("ObjectDescription", recordUpload["Description"].ToString());

                                string TargetObjectID = "";
                                string headAuth = "";
                                string fieldType = "";
                                // action is fixed to Insert, so the Insert test below always holds
                                // and a RelationshipObjectID present in the record always replaces
                                // the parent as the save target.
                                ActionSave action = ActionSave.Insert;
                                List<Dictionary<string, object>> BodyData = new List<Dictionary<string, object>>();
                                // BodyData holds the single record of this row, and bodyRecord is
                                // that same dictionary, so the fields added above all reach the
                                // save.
                                BodyData.Add(recordUpload);
                                bool isHead = false;
                                Dictionary<string, object> bodyRecord = recordUpload;

                                // By default the save targets the parent taken from
                                // InitParentObject and InitParentClass; for a top-level row both
                                // are empty.
                                TargetObjectID = bodyRecord["InitParentObject"].ToString();
                                headAuth = bodyRecord["InitParentClass"].ToString();
                                if (bodyRecord.ContainsKey("RelationshipObjectID"))
                                {
                                    if (action == ActionSave.Insert)
                                    {
                                        TargetObjectID = bodyRecord["RelationshipObjectID"].ToString();
                                        headAuth = bodyRecord["RelationshipObjectClass"].ToString();
                                    }
                                }
                                // isHead becomes true only when the record carries an isHead value
                                // of exactly '1'; a missing field or any other value leaves it
                                // false.
                                if (bodyRecord.ContainsKey("isHead"))
                                {
                                    fieldType = bodyRecord["isHead"].ToString();
                                    if (fieldType == "1")
                                    {
                                        isHead = true;
                                    }
                                }
                                bool isPreview = false;
                                bool isType = false;
                                string _errHeader = "";
                                // Single-record save into PHROM0001 with preview and type flags
                                // off; failures come back in message.text rather than as
                                // exceptions.
                                InsertData.Instance.SaveMaintainORM(db, TargetObjectID, headAuth, isHead, isPreview, "PHROM0001", BodyData, isType, action, user, Token, forceAction, simulate, ref _errHeader, ref message);
                                // A non-empty message.text marks the row failed: the summary gets
                                // Sukses '0' with that text, and the result entry reports
                                // MessageID and Message before both are cleared for the next row.
                                if (!string.IsNullOrEmpty(message.text))
                                {

                                    Dictionary<string, object> resORM = new Dictionary<string, object>();
                                    resORM.Add("RecordNo", result_upload["RecordNo"].ToString());
                                    resORM.Add("ParentRecordNo", result_upload["ParentRecordNo"].ToString());
                                    resORM.Add("StartDate", result_upload["StartDate"].ToString());
                                    resORM.Add("EndDate", result_upload["EndDate"].ToString());
                                    resORM.Add("ObjectID", result_upload["ObjectID"].ToString());
                                    resORM.Add("ObjectClass", result_upload["ObjectClass"].ToString());
                                    resORM.Add("ParentObjectID", result_upload["ParentObjectID"].ToString());
                                    resORM.Add("ParentObjectClass", result_upload["ParentObjectClass"].ToString());
                                    resORM.Add("Abbreviation", result_upload["Abbreviation"].ToString());
                                    resORM.Add("Description", result_upload["Description"].ToString());
                                    resORM.Add("Sukses", "0");
                                    resORM.Add("Message", message.text);
                                    resultORMParentData.Add(resORM);

                                    var t = new { No = reccount, ID = recordUpload["ObjectID"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                    errorcount++;
                                    al.Add(t);
                                    message.id = null;
                                    message.text = null;
                                    reccount++;
                                }
                                else
                                {
                                    // On success the summary gets Sukses '1', which is what later
                                    // child rows test when they accept this row as their parent.
                                    Dictionary<string, object> resORM = new Dictionary<string, object>();
                                    resORM.Add("RecordNo", result_upload["RecordNo"].ToString());
                                    resORM.Add("ParentRecordNo", result_upload["ParentRecordNo"].ToString());
                                    resORM.Add("StartDate", result_upload["StartDate"].ToString());
                                    resORM.Add("EndDate", result_upload["EndDate"].ToString());
                                    resORM.Add("ObjectID", result_upload["ObjectID"].ToString());
                                    resORM.Add("ObjectClass", result_upload["ObjectClass"].ToString());
                                    resORM.Add("ParentObjectID", result_upload["ParentObjectID"].ToString());
                                    resORM.Add("ParentObjectClass", result_upload["ParentObjectClass"].ToString());
                                    resORM.Add("Abbreviation", result_upload["Abbreviation"].ToString());
                                    resORM.Add("Description", result_upload["Description"].ToString());
                                    resORM.Add("Sukses", "1");
                                    resORM.Add("Message", "");
                                    resultORMParentData.Add(resORM);

                                    var t = new { No = reccount, ID = recordUpload["ObjectID"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                    successcount++;
                                    al.Add(t);
                                    message.id = null;
                                    message.text = null;
                                    reccount++;
                                }

                            }
                            else
                            {
                                // Rows that failed authorization report ORMUPLOADAUTH with the
                                // uploaded RecordNo as parameter and are recorded with Sukses '0',
                                // so their children are refused as well.
                                message = GetMessage.GetMessageWithParam("ORMUPLOADAUTH", user.LangId, recordUpload["RecordNo"].ToString());
                                Dictionary<string, object> resORM = new Dictionary<string, object>();
                                resORM.Add("RecordNo", result_upload["RecordNo"].ToString());
                                resORM.Add("ParentRecordNo", result_upload["ParentRecordNo"].ToString());
                                resORM.Add("StartDate", result_upload["StartDate"].ToString());
                                resORM.Add("EndDate", result_upload["EndDate"].ToString());
                                resORM.Add("ObjectID", result_upload["ObjectID"].ToString());
                                resORM.Add("ObjectClass", result_upload["ObjectClass"].ToString());
                                resORM.Add("ParentObjectID", result_upload["ParentObjectID"].ToString());
                                resORM.Add("ParentObjectClass", result_upload["ParentObjectClass"].ToString());
                                resORM.Add("Abbreviation", result_upload["Abbreviation"].ToString());
                                resORM.Add("Description", result_upload["Description"].ToString());
                                resORM.Add("Sukses", "0");
                                resORM.Add("Message", message.text);
                                resultORMParentData.Add(resORM);
                                var t = new { No = reccount, ID = recordUpload["ObjectID"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                errorcount++;
                                al.Add(t);
                                message.id = null;
                                message.text = null;
                                reccount++;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including the deliberate one for a null table and failures inside
                // the row loop, turns message into an ERROR carrying the exception text; rows
                // finished before it keep their entries and counts.
                message.type = MessageType.ERROR;
                message.text = e.Message;
            }
            // totalWarning is always 0 here because no branch increments warningcount.
            uploadresult.data = al;
            uploadresult.totalError = errorcount;
            uploadresult.totalSucces = successcount;
            uploadresult.totalWarning = warningcount;
            // message is cleared after every row, so after a normal run it returns with empty id
            // and text; only file-read errors and exceptions leave text in it.
            uploadresult.message = message;
            return uploadresult;

        }

        private ArrayList SaveORMUpload(string FolderPath)
        {
            ArrayList al = new ArrayList();
            SolreraResult result = new SolreraResult();
            UploadResult uploadresult = new UploadResult();
            string errorMessage = string.Empty;
            result.success = true;
            try
            {
                DirectoryInfo dir = new DirectoryInfo(FolderPath);
                FileInfo[] fi = dir.GetFiles("*");
                string fileName = "";
                foreach (FileInfo fif in fi)
                {
                    fileName = fif.Name;
                    byte[] buffer = File.ReadAllBytes(FolderPath + fileName);

                    fileName = fileName.Trim();
                    string[] columnFileName = fileName.Split('.');
                    fileName = columnFileName[0].Trim();


                    Dictionary<string, object> emp_data = new Dictionary<string, object>();
                }

            }
            catch (Exception)
            {
            }
            return al;
        }
        #endregion
        #region Upload Mass Picture
        /// <summary>
        /// Imports every file in ExtractFolder, taking the employee ID from the file name (E001.jpg
        /// belongs to EmployeeID E001). With isUploadEmpPicture '01', compared case-insensitively,
        /// the file is stored in SFILECATALOG and linked from the employee's latest PHRPA0001
        /// record as the picture. Any other value stores the file in SFILECATALOG and lists it in
        /// PHRPA0037 with that value as FileType. One status dictionary per file is returned.
        /// </summary>
        public UploadResult UploadMassPicture(string ExtractFolder, string isUploadEmpPicture, string Token, bool forceAction, bool simulate)
        {
            SolreraMessage message = new SolreraMessage();
            IDatabase dbMDList = DatabaseFactory.Create();

            // Every space in the token becomes '+' before any lookup, so a token received as 'ab
            // cd' is looked up as 'ab+cd'.
            Token = Token.Replace(" ", "+");
            UploadResult mdResult = new UploadResult();

            string AuthParam = "";

            UserData userdata;

            List<Dictionary<string, object>> InfoPictResult = new List<Dictionary<string, object>>();

            // Picture mode accepts only image extensions; every other mode adds pdf and Office
            // document types. Extensions are compared lower-case without the dot, so 'PHOTO.JPG'
            // is checked as 'jpg'.
            string[] extAllowed = { "png", "jpg", "bmp", "jpeg", "gif" };
            if (isUploadEmpPicture.ToLower() != "01")
            {
                extAllowed = new string[] { "png", "jpg", "bmp", "jpeg", "gif", "pdf", "doc", "docx", "xls", "xlsx", "ppt", "pptx" };
            }

            string err = "";
            string extn = "";
            string getIdEmployeePict = "";
            // Counters for the returned totals; every processed file increments exactly one of
            // them.
            int failed = 0;
            int success = 0;

            List<WhereClause> whereClauseMD = new List<WhereClause>();


            // Default size limit in bytes, replaced by the BSMAXFILESIZE parameter when it exists.
            // Only a longer file fails: with 1000000, a 1,200,000-byte file is refused with
            // BSMAXFILE while a file of exactly 1,000,000 bytes passes.
            int allowedFileSize = 1000000;
            bool authEmployeeID = true;

            try
            {
                DirectoryInfo dir = new DirectoryInfo(ExtractFolder);
                FileInfo[] fi = dir.GetFiles("*");

                // A second, direct DbAccess connection built from the SolreraDataAccess
                // configuration section runs the hand-written SELECT statements below, while
                // dbMDList serves the parameter lookups. If the section is missing, cfg is null,
                // reading its members throws, and the catch reports a single failed entry.
                DataConfigSection cfg = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
                userdata = UserData.GetByToken(Token);

                DbAccess db = new DbAccess(cfg.DatabaseType, cfg.Server, cfg.Database, cfg.User, cfg.Password);

                whereClauseMD.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "BSMAXFILESIZE" });
                IEnumerable<Dictionary<string, object>> paramMaxFile = dbMDList.GetData("PCMEPGENPARAM", whereClauseMD);

                whereClauseMD.Clear();
                whereClauseMD.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHRPA_IMPORT_MODULE" });
                whereClauseMD.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = "PA" });
                IEnumerable<Dictionary<string, object>> resAuthModule = dbMDList.GetData("PCMEPGENPARAM", whereClauseMD);
                // The PA module's PHRPA_IMPORT_MODULE parameter supplies the authorization
                // parameter used for the employee list below; without it AuthParam stays empty.
                if (resAuthModule.Count() > 0) AuthParam = resAuthModule.FirstOrDefault()["Value1"].ToString();

                if (paramMaxFile.Count() > 0)
                {
                    // int.Parse throws on a non-numeric Value1, which ends the run through the
                    // catch before any file is processed.
                    allowedFileSize = int.Parse(paramMaxFile.FirstOrDefault()["Value1"].ToString());
                }
                AuthObject auth = new AuthObject();
                // The employees this user may handle, fetched once for the whole folder; each
                // file's ID is checked against this list. An empty list refuses every file.
                IEnumerable<Dictionary<string, string>> empAuthorizable = GetData.Instance.GetStoreAuth("PDSEMP0002", "", AuthParam, Token);
                foreach (var f in fi)
                {
                    IEnumerable<Dictionary<string, object>> emp_data;
                    // A fresh message per file, so the previous file's error text cannot mark this
                    // file as failed.
                    message = new SolreraMessage();

                    // Authorization is assumed and then disproved per file; resetting it here
                    // keeps a refusal of the previous file from carrying over.
                    authEmployeeID = true;

                    bool allowedMaxFile = true;
                    if (allowedFileSize < f.Length)
                    {
                        allowedMaxFile = false;
                    }
                    // FileInfo.Extension includes the leading dot, e.g. '.jpg', and is empty for a
                    // name without one.
                    extn = f.Extension;

                    // The employee ID is the file name minus the extension text: 'E001.png' gives
                    // 'E001', and a name without extension is used whole. Replace removes every
                    // occurrence of the extension text in the name.
                    getIdEmployeePict = extn == "" ? f.Name : f.Name.Replace(extn, "");

                    #region Authorization

                    if (empAuthorizable.Count() == 0)
                    {
                        authEmployeeID = false;
                    }
                    else
                    {
                        // The ID must equal an authorized EmployeeID exactly, including case and
                        // spacing.
                        IEnumerable<Dictionary<string, string>> resEmpAuthorized = empAuthorizable.Where(x => x["EmployeeID"].ToString() == getIdEmployeePict).Select(x => x);
                        if (resEmpAuthorized.Count() == 0)
                        {
                            authEmployeeID = false;
                        }
                    }
                    #endregion
                    // All three conditions must hold for a file to be processed. Otherwise the
                    // else-if chain reports only the first failure in the order size,
                    // authorization, extension, so an oversized file with a bad extension is
                    // reported as too large.
                    if (allowedMaxFile && Array.IndexOf(extAllowed, f.Extension.ToLower().TrimStart('.')) > -1 && authEmployeeID == true)
                    {
                        err = "";
                        // Reads the employee's PHRPA0001 rows with the newest EndDate first, so
                        // FirstOrDefault below picks the record with the latest validity; the ID
                        // is placed in the SQL text with its single quotes doubled by EscapeSql.
                        string sql = "SELECT * FROM dbo.PHRPA0001 WHERE EmployeeID='" + EscapeSql(getIdEmployeePict) + "' ORDER BY EndDate DESC";
                        // No bound parameters are used; the employee ID is part of the SQL text
                        // itself.
                        DbParameter[] paramDb = new DbParameter[] { };
                        DbParameter[] messageParam = new DbParameter[] { };
                        emp_data = db.ExecuteToDictionary(paramDb, ref messageParam, sql, ref err);
                        if (isUploadEmpPicture.ToLower() == "01")
                        {
                            // The employee must have at least one PHRPA0001 row; otherwise the
                            // file fails with 'Employee ID not found' and its name.
                            if (emp_data.Count() > 0 && authEmployeeID)
                            {
                                Dictionary<string, object> Emp01Data = emp_data.FirstOrDefault();
                                List<Dictionary<string, object>> FileCatalogData = new List<Dictionary<string, object>>();
                                List<Dictionary<string, object>> PhrpaData = new List<Dictionary<string, object>>();
                                Dictionary<string, object> InfoPict = new Dictionary<string, object>();
                                byte[] buffer;
                                // The whole file is read into memory and stored as FileData in the
                                // catalog row.
                                buffer = File.ReadAllBytes(ExtractFolder + "/" + f.Name);

                                int maxUID = 0;
                                string nextUID = "";
                                // The new catalog ID is the maximum reported by
                                // GetMaxIdFileCatalog plus one, e.g. 41 gives 42; the same number
                                // is written as FileID into the employee record, which ties the
                                // two rows together.
                                GetData.Instance.GetMaxIdFileCatalog(ref maxUID, ref nextUID);
                                InfoPict.Add("Id", maxUID + 1);
                                InfoPict.Add("FileName", f.Name);
                                InfoPict.Add("FileData", buffer);
                                // The content type is built from the extension: '.JPG' gives
                                // 'image/jpg'.
                                InfoPict.Add("ContentType", "image/" + extn.ToLower().TrimStart('.'));
                                FileCatalogData.Add(InfoPict);
                                IEnumerable<Dictionary<string, object>> resFileCatalog = InsertData.Instance.SaveTableData("SFILECATALOG", FileCatalogData, ActionSave.Insert, forceAction, simulate, Token, ref message);
                                // Only after the catalog insert succeeds is the employee's latest
                                // PHRPA0001 record changed; a failed catalog insert leaves the
                                // employee record untouched and reports the catalog error.
                                if (String.IsNullOrWhiteSpace(message.text))
                                {
                                    // Remove then Add replaces FileID and Picture in the fetched
                                    // record, which is then saved with ActionSave.Insert together
                                    // with all its other fields unchanged.
                                    Emp01Data.Remove("FileID");
                                    Emp01Data.Remove("Picture");
                                    Emp01Data.Add("FileID", maxUID + 1);
                                    Emp01Data.Add("Picture", f.Name);
                                    PhrpaData.Add(Emp01Data);
                                    IEnumerable<Dictionary<string, object>> resFile = InsertData.Instance.SaveTableData("PHRPA0001", PhrpaData, ActionSave.Insert, forceAction, simulate, Token, ref message);

                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        err = message.text;
                                    }
                                }
                                else
                                {
                                    err = message.text;
                                }
                            }
                            else
                            {
                                err = "Employee ID not found " + f.Name;
                            }
                        }
                        else
                        {
                            // Attachment mode requires the employee to have a PHRPA0015 row
                            // instead; the ID is again embedded with quotes doubled.
                            sql = "SELECT * FROM dbo.PHRPA0015 WHERE EmployeeID='" + EscapeSql(getIdEmployeePict) + "'";
                            emp_data = db.ExecuteToDictionary(paramDb, ref messageParam, sql, ref err);
                            if (emp_data.Count() > 0)
                            {
                                List<Dictionary<string, object>> FileCatalogData = new List<Dictionary<string, object>>();
                                List<Dictionary<string, object>> PhrpaData = new List<Dictionary<string, object>>();
                                Dictionary<string, object> InfoPict = new Dictionary<string, object>();
                                byte[] buffer;
                                buffer = File.ReadAllBytes(ExtractFolder + "/" + f.Name);
                                int maxUID = 0;
                                string nextUID = "";
                                // Same ID scheme as picture mode: catalog maximum plus one, reused
                                // as FileID in the attachment row.
                                GetData.Instance.GetMaxIdFileCatalog(ref maxUID, ref nextUID);
                                InfoPict.Add("Id", maxUID + 1);
                                InfoPict.Add("FileName", f.Name);
                                InfoPict.Add("FileData", buffer);
                                InfoPict.Add("ContentType", "image/" + extn.ToLower().TrimStart('.'));
                                FileCatalogData.Add(InfoPict);
                                IEnumerable<Dictionary<string, object>> resFileCatalog = InsertData.Instance.SaveTableData("SFILECATALOG", FileCatalogData, ActionSave.Insert, forceAction, simulate, Token, ref message);
                                // A failed catalog insert stops here with its text; the attachment
                                // row is written only after the catalog row exists.
                                if (!String.IsNullOrWhiteSpace(message.text))
                                {
                                    err = message.text;
                                }
                                else
                                {
                                    err = "";
                                    // The attachment row is valid from today to 99991231, carries
                                    // the mode value as FileType, the file name in both FileName
                                    // and FileData, and FileID pointing at the catalog row just
                                    // inserted; Sequence and the audit fields are passed as empty
                                    // strings.
                                    Dictionary<string, object> Emp15Data = new Dictionary<string, object>();
                                    Emp15Data.Add("StartDate", DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today));
                                    Emp15Data.Add("EndDate", "99991231");
                                    Emp15Data.Add("EmployeeID", getIdEmployeePict);
                                    Emp15Data.Add("Sequence", "");
                                    Emp15Data.Add("FileType", isUploadEmpPicture);
                                    Emp15Data.Add("FileName", f.Name);
                                    Emp15Data.Add("FileData", f.Name);
                                    Emp15Data.Add("Notes", "");
                                    Emp15Data.Add("CreateBy", "");
                                    Emp15Data.Add("CreateDate", "");
                                    Emp15Data.Add("ChangeBy", "");
                                    Emp15Data.Add("ChangeDate", "");
                                    Emp15Data.Add("FileID", maxUID + 1);

                                    PhrpaData.Add(Emp15Data);
                                    InsertData.Instance.SaveTableData("PHRPA0037", PhrpaData, ActionSave.Insert, forceAction, simulate, Token, ref message);
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                        err = message.text;
                                }
                            }
                            else
                            {
                                // Employee missing from PHRPA0015: the message MD0008 is read in
                                // language 'EN' regardless of the user's language.
                                err = SoldeVex.PriveBex.Core.Application.Message.GetMessage.GetMessageWithParam("MD0008", "EN", "").text;
                            }
                        }
                    }
                    else if (!allowedMaxFile)
                    {
                        // Size failures report BSMAXFILE in the user's language without a
                        // parameter.
                        err = GetMessage.GetMessageWithParam("BSMAXFILE", userdata.LangId, "").text;
                    }
                    else if (!authEmployeeID)
                    {
                        // Authorization failures report MDCKAUTHORIZATION with 'EmployeeID $'
                        // followed by the ID taken from the file name.
                        err = GetMessage.GetMessageWithParam("MDCKAUTHORIZATION", userdata.LangId, "EmployeeID $" + getIdEmployeePict).text;
                    }
                    else
                    {
                        // The remaining case is an extension outside the allowed list; the message
                        // includes the extension with its dot, e.g. '.exe'.
                        err = "System not supported " + f.Extension;
                    }

                    // Every file produces exactly one entry: a non-empty err marks it 'failed', an
                    // empty one 'success', and the matching counter is incremented.
                    Dictionary<string, object> InfoPictResultData = new Dictionary<string, object>();
                    InfoPictResultData.Add("EmployeeID", getIdEmployeePict);
                    InfoPictResultData.Add("Notes", err);

                    if (err != "")
                    {
                        InfoPictResultData.Add("Status", "failed");
                        failed++;
                    }
                    else
                    {
                        InfoPictResultData.Add("Status", "success");
                        success++;
                    }
                    InfoPictResult.Add(InfoPictResultData);

                }



            }
            catch (Exception ex)
            {
                // An exception stops the loop. The result then carries a single dictionary with
                // EmployeeID 'null' and the exception text instead of the per-file list, and the
                // counters cover only files finished before the failure.
                err = ex.Message;
                Dictionary<string, object> InfoPictResultData = new Dictionary<string, object>();
                InfoPictResultData.Add("EmployeeID", "null");
                InfoPictResultData.Add("Notes", err);

                if (err != "")
                {
                    InfoPictResultData.Add("Status", "failed");
                }
                else
                {
                    InfoPictResultData.Add("Status", "success");
                }
                mdResult.data = InfoPictResultData;
                mdResult.totalError = failed;
                mdResult.totalSucces = success;
                return mdResult;
            }

            // Normal end: data is the list of per-file dictionaries, in the order GetFiles
            // returned the files.
            mdResult.data = InfoPictResult;
            mdResult.totalError = failed;
            mdResult.totalSucces = success;
            return mdResult;
        }
        #endregion
        #region Upload ORM MD Type
        /// <summary>
        /// Inserts rows into an ORM-linked master data table. Each row's ObjectID must be found by
        /// SearchByObjectValidation under the table's ObjectClass and authorization parameter
        /// before SaveTableData inserts the row into tableName. Rows are independent of one
        /// another, and each gets one result entry.
        /// </summary>
        public UploadResult UploadORMMDType(string tableName, string tmpFilePath, string Token, bool forceAction, bool simulate, ref SolreraMessage message)
        {
            string ObjectClass = "";
            IDatabase db = DatabaseFactory.Create();
            ArrayList al = new ArrayList();
            Dictionary<string, object> oORMDataField = new Dictionary<string, object>();
            Dictionary<string, object> resultORMDataField = new Dictionary<string, object>();
            string errorMessage = string.Empty;
            SolreraResult result = new SolreraResult();
            UploadResult uploadresult = new UploadResult();
            result.success = true;
            string ServerDateTime = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today);
            UserData user = UserData.GetByToken(Token);
            string AuthParam = "";
            string AuthParam_RelStruct = "";
            SolreraMessage msgError = new SolreraMessage();
            int reccount = 1;
            int successcount = 0;
            int errorcount = 0;
            int warningcount = 0;

            string ParentID = "";
            string EmpIDAuth = "";
            bool hasAuth = false;
            List<Dictionary<string, object>> resultORMParentData = new List<Dictionary<string, object>>();

            List<WhereClause> oClauses = new List<WhereClause>();
            string empID = "";
            try
            {
                oClauses.Clear();
                oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                // PCMEPORMMDLIST maps tableName to the relation structure code and to the
                // ObjectClass used as both object and parent class in the search; without a
                // mapping both stay empty.
                IEnumerable<Dictionary<string, object>> resModule = db.GetData("PCMEPORMMDLIST", oClauses);
                if (resModule.Count() > 0)
                {
                    AuthParam_RelStruct = resModule.FirstOrDefault()["RelationStructureCode"].ToString();
                    ObjectClass = resModule.FirstOrDefault()["ObjectClass"].ToString();
                }
                oClauses.Clear();
                // The authorization parameter is Value2 of the ORM module's
                // PHROMMDTYPE_IMPORT_MODULE row whose Value1 equals the ObjectClass.
                oClauses.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHROMMDTYPE_IMPORT_MODULE" });
                oClauses.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = "ORM" });
                oClauses.Add(new WhereClause { FieldName = "Value1", Operator = WhereClauseOperator.Equal, TargetValue = ObjectClass });
                IEnumerable<Dictionary<string, object>> resAuthModule = db.GetData("PCMEPGENPARAM", oClauses);
                if (resAuthModule.Count() > 0) AuthParam = resAuthModule.FirstOrDefault()["Value2"].ToString();

                ORM orm = new ORM();
                List<Dictionary<string, object>> resultORMData = new List<Dictionary<string, object>>();
                string totalrecords = "";
                // Same read contract as the ORM upload: a read error text becomes 000005 with no
                // rows processed, and a null table is thrown as a template error.
                DataTable dt = GetData.Instance.GetDataFromExcel(tmpFilePath, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, errorMessage);
                }
                else
                {
                    if (dt == null)
                    {
                        message = GetMessage.GetMessageWithParam("000005", user.LangId, "Unexpected File Format or Template.");
                        throw new Exception(message.text);
                    }
                    else
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            hasAuth = false;
                            Dictionary<string, object> result_upload = new Dictionary<string, object>();
                            // Rows are read against tableName's own structure; the scratch
                            // dictionary is cleared right after.
                            IEnumerable<Dictionary<string, object>> recordUploadData = GetData.Instance.ExtractMDDataFromDataRow(tableName, dr, oORMDataField, resultORMDataField);
                            Dictionary<string, object> recordUpload = recordUploadData.FirstOrDefault();
                            oORMDataField.Clear();

                            // Search output is reset per row, so a match found for an earlier row
                            // cannot authorize this one.
                            resultORMData = new List<Dictionary<string, object>>();
                            totalrecords = "";
                            // Searches the row's ObjectID from its StartDate to 99991231 under
                            // ObjectClass, AuthParam and the relation structure code; any returned
                            // row authorizes the insert.
                            SolreraResult msgSearchbyObjectID = orm.SearchByObjectValidation(recordUpload["StartDate"].ToString(),
                                "99991231", recordUpload["ObjectID"].ToString(), ObjectClass, ObjectClass, "", "",
                                AuthParam, AuthParam_RelStruct, "1", "0", "100000", Token, ref resultORMData, ref totalrecords);
                            if (resultORMData.Count() > 0) hasAuth = true;
                            if (hasAuth)
                            {
                                // The whole extracted record set for the row is inserted; failure
                                // is signalled only through message.text.
                                InsertData.Instance.SaveTableData(tableName, recordUploadData, ActionSave.Insert, forceAction, simulate, Token, ref message);
                                if (string.IsNullOrEmpty(message.text))
                                {
                                    var t = new { No = reccount, ID = recordUpload["ObjectID"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                    successcount++;
                                    al.Add(t);
                                    message.id = null;
                                    message.text = null;
                                    reccount++;
                                }
                                else
                                {
                                    var t = new { No = reccount, ID = recordUpload["ObjectID"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                    errorcount++;
                                    al.Add(t);
                                    message.id = null;
                                    message.text = null;
                                    reccount++;
                                }

                            }
                            else
                            {
                                // Unauthorized rows report ORMUPLOADAUTH with the ObjectID as
                                // parameter.
                                message = GetMessage.GetMessageWithParam("ORMUPLOADAUTH", user.LangId, recordUpload["ObjectID"].ToString());
                                var t = new { No = reccount, ID = recordUpload["ObjectID"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                errorcount++;
                                al.Add(t);
                                message.id = null;
                                message.text = null;
                                reccount++;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the text is set here; message.type keeps whatever value it already had.
                message.text = e.Message;
            }
            uploadresult.data = al;
            uploadresult.totalError = errorcount;
            uploadresult.totalSucces = successcount;
            uploadresult.totalWarning = warningcount;
            uploadresult.message = message;
            return uploadresult;
        }

        #endregion
        #region Upload MD Type
        //khusus single tabel dengan header / single tabel dengan auth

        public UploadResult UploadMDDataExecute(string tableName, string tmpFilePath, string Token, bool forceAction, bool simulate, ref SolreraMessage message)
        {
            // Generic master data upload for tableName. Every table except PHRPA0015 needs a sheet
            // column for each structure field apart from Notes and RequestID. PHRPA0015 rows are
            // checked against PHRPA0001 field rules and create a hiring record plus a PHRPA0001
            // record. PROJECTENGAGEMENT, PCMFILOCOAGL, PHRPYCU0300, PTRFICOMPACCBALANCE and
            // PMDSL0001 have their own replace-or-insert logic; every other table goes through
            // CekStandardValidasi and SaveMasterData.
            IDatabase db = DatabaseFactory.Create();
            ArrayList al = new ArrayList();
            Dictionary<string, object> oORMDataField = new Dictionary<string, object>();
            Dictionary<string, object> resultORMDataField = new Dictionary<string, object>();
            string errorMessage = string.Empty;
            SolreraResult result = new SolreraResult();
            UploadResult uploadresult = new UploadResult();
            result.success = true;
            // Today's date in the eight-digit DB form, the same form as the '99991231' open end;
            // it is used for the payroll-group lookup in the checked path below.
            string ServerDateTime = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today);
            int reccount = 1;
            UserData user = UserData.GetByToken(Token);
            // AuthParam is shared by every field and row of the upload; once a lookup fills it,
            // later fields keep that value until another lookup replaces it.
            string AuthParam = "";
            // Collects the current row's validation error; the PHRPA0015 branch resets it per row
            // and CekStandardValidasi resets it on each call.
            string msg = "";

            SolreraMessage msgError = new SolreraMessage();
            int errorcount = 0;
            int successcount = 0;
            int warningcount = 0;

            List<WhereClause> oClauses = new List<WhereClause>();

            try
            {
                // A read error becomes 000005 and is thrown; the catch at the end then rebuilds
                // 000005 from the exception text.
                DataTable dt = GetData.Instance.GetDataFromExcel(tmpFilePath, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, errorMessage);
                    throw new Exception(errorMessage);
                }
                // Template check: the first structure field, other than Notes or RequestID, that
                // is missing from the sheet stops the upload before any row is saved. PHRPA0015 is
                // exempt because its rows are also read as PHRPA0001 records below.
                if (tableName != "PHRPA0015" && dt != null)
                {
                    List<TableStructure> tableStructure = db.GetTableStructure(tableName).ToList();
                    foreach (TableStructure tbStruct in tableStructure)
                    {
                        if (tbStruct.FieldName == "Notes" || tbStruct.FieldName == "RequestID") continue;
                        if (dt.Columns.Contains(tbStruct.FieldName))
                        {
                            continue;
                        }
                        else
                        {
                            message = GetMessage.GetMessageWithParam("MDCKCOL", user.LangId, tbStruct.FieldName);
                            uploadresult.message = message;
                            // Throwing leaves the method through the catch at the end, so no row
                            // of a sheet with a missing column is processed.
                            throw new Exception(errorMessage);
                        }

                    }
                }

                // A null table with no read error reports the template message and returns empty
                // results.
                if (dt == null)
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, "Unexpected File Format or Template.");
                }
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // reccount is recomputed from the row's position (the first row gives 1),
                        // so the No in each entry follows sheet order regardless of the increments
                        // made inside individual branches.
                        reccount = dt.Rows.IndexOf(dr) + 1;
                        // The extraction also fills resultORMDataField with the row's values,
                        // which the branches below read for EmployeeID, StartDate, EndDate,
                        // HiringDate and AP.
                        IEnumerable<Dictionary<string, object>> recordUploadData = GetData.Instance.ExtractMDDataFromDataRow(tableName, dr, oORMDataField, resultORMDataField);

                        oORMDataField.Clear();
                        if (tableName == "PHRPA0015")
                        {
                            // PHRPA0015 rows start with a clean msg, so the previous row's error
                            // does not fail this one.
                            msg = "";

                            List<TableStructure> tableStructurePHRPA0001 = db.GetTableStructure("PHRPA0001").ToList();
                            Dictionary<string, object> resultORMDataField2 = new Dictionary<string, object>();
                            // The same sheet row is read a second time as a PHRPA0001 record, and
                            // each PHRPA0001 field rule is applied to that reading.
                            Dictionary<string, object> result0001 = GetData.Instance.ExtractMDDataFromDataRow("PHRPA0001", dr, oORMDataField, resultORMDataField2).FirstOrDefault();

                            foreach (TableStructure ts in tableStructurePHRPA0001)
                            {
                                // Per field: name, uploaded value (empty when the row lacks the
                                // field), reference table and format taken from the PHRPA0001
                                // structure.
                                string valueFieldName = ts.FieldName.ToString();
                                string valueFieldData = "";
                                string valueField_ref = ts.TableRef;
                                string valueFieldFormat = ts.FormatRef;
                                if (result0001.ContainsKey(valueFieldName))
                                {
                                    valueFieldData = result0001[valueFieldName].ToString();
                                }
                                // HiringDate is checked even when absent: a missing value is ''
                                // whose length is not 8, so the row fails with MDDATE. Examples:
                                // '20240115' passes, '20241301' fails on month 13, '20240231'
                                // fails because February allows at most 29.
                                if (valueFieldName == "HiringDate")
                                {
                                    if (valueFieldData.Length != 8)
                                    {
                                        msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                        msg = msgError.text.ToString();
                                    }
                                    else
                                    {

                                        int x = 0;
                                        // A non-numeric or all-zero value leaves x at 0 and fails;
                                        // e.g. '2024AB01' does not parse.
                                        int.TryParse(valueFieldData, out x);
                                        if (x == 0)
                                        {
                                            msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                            msg = msgError.text.ToString();
                                        }
                                        else
                                        {
                                            int year = 0;
                                            int.TryParse(valueFieldData.Substring(0, 4), out year);
                                            int month = 0;
                                            int.TryParse(valueFieldData.Substring(4, 2), out month);
                                            // A month over 12 sets the error but the day test
                                            // still runs and may set the same error again.
                                            if (month > 12)
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                msg = msgError.text.ToString();
                                            }
                                            int day = 0;
                                            int.TryParse(valueFieldData.Substring(6, 2), out day);
                                            // Days above 31 fail for any month; for February only
                                            // days above 29 fail, so '20230229' passes this check.
                                            if (day <= 31)
                                            {
                                                if (month == 2)
                                                {
                                                    if (day > 29)
                                                    {
                                                        msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                        msg = msgError.text.ToString();

                                                    }
                                                }
                                            }
                                            else
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                msg = msgError.text.ToString();
                                            }
                                        }
                                    }
                                }
                                // Once msg is set, the required, fixed-value, reference and format
                                // checks are skipped for the remaining fields, so the first
                                // failing field is the one reported, apart from a later HiringDate
                                // failure.
                                if (result0001.ContainsKey(valueFieldName) && msg == "")
                                {
                                    if (ts.IsRequired)
                                    {
                                        // Required fields must be non-empty, except the four audit
                                        // fields.
                                        if (valueFieldName != "ChangeDate" && valueFieldName != "ChangeBy" && valueFieldName != "CreateDate" && valueFieldName != "CreateBy")
                                        {
                                            if (string.IsNullOrEmpty(valueFieldData))
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDVAL23", user.LangId, valueFieldName);
                                                msg = msgError.text.ToString();
                                            }
                                        }
                                    }
                                    oClauses = new List<WhereClause>();
                                    oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                                    oClauses.Add(new WhereClause { FieldName = "FieldName", Operator = WhereClauseOperator.Equal, TargetValue = ts.FieldName });
                                    IEnumerable<Dictionary<string, object>> fixedData = new List<Dictionary<string, object>>();
                                    string fixedValueField = "";
                                    // The SDATATABLEFIELD definition, which carries the FixedValue
                                    // list, is fetched only for fields that have a TableRef; other
                                    // fields get no fixed-value check here.
                                    if (valueField_ref != "")
                                    {
                                        fixedData = db.GetData("SDATATABLEFIELD", oClauses);
                                    }
                                    if (fixedData.Count() > 0)
                                    {
                                        Dictionary<string, object> fixedDataField = fixedData.FirstOrDefault();
                                        fixedValueField = fixedDataField["FixedValue"].ToString();
                                        if (!string.IsNullOrEmpty(fixedValueField))
                                        {
                                            // The value passes when the FixedValue text contains
                                            // it followed by '=': value '02' passes whenever the
                                            // text holds '02=' anywhere. A failure reports
                                            // MDCKCOMBO with 'value $field'.
                                            if (!fixedValueField.Contains(valueFieldData + "="))
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDCKCOMBO", user.LangId, valueFieldData + " $" + ts.FieldName);
                                                msg = msgError.text.ToString();
                                            }
                                        }
                                    }
                                    string valueField_search_type = ts.SearchType;
                                    // Reference check only for a non-empty value in a field with a
                                    // TableRef, SearchType '0' and no fixed-value list.
                                    if (!string.IsNullOrEmpty(valueField_ref) && valueField_search_type == "0" && fixedValueField == "")
                                    {
                                        List<TableStructure> tableStructureRef = db.GetTableStructure(valueField_ref).ToList();
                                        oClauses = new List<WhereClause>();

                                        if (valueFieldData != "")
                                        {
                                            string mdChangeFlag = "";
                                            string mdListTable = "";
                                            // For PHRPA tables the authorization parameter comes
                                            // from the table's ModuleType in PCMEPMDLIST and the
                                            // PHRPA_IMPORT_MODULE row for that module. A table
                                            // missing from PCMEPMDLIST makes FirstOrDefault null,
                                            // the indexing throws, and the catch ends the upload.
                                            if (tableName.ToLower().Contains("phrpa"))
                                            {
                                                mdListTable = "PCMEPMDLIST";
                                                oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                                                var mdChangeFlagData = db.GetData(mdListTable, oClauses);
                                                mdChangeFlag = mdChangeFlagData.FirstOrDefault()["ModuleType"].ToString();
                                                oClauses.Clear();
                                                oClauses.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHRPA_IMPORT_MODULE" });
                                                oClauses.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = mdChangeFlag });
                                                var AuthParamData = db.GetData("PCMEPGENPARAM", oClauses);
                                                if (AuthParamData.Count() > 0)
                                                {
                                                    AuthParam = AuthParamData.FirstOrDefault()["Value1"].ToString();
                                                }
                                            }
                                            // With no authorization parameter the reference check
                                            // is skipped entirely and the value is accepted.
                                            if (AuthParam != "")
                                            {
                                                // The reference table's column flagged ValueField
                                                // '1' is the key the uploaded value must match;
                                                // without such a column the value is accepted.
                                                List<TableStructure> ds = tableStructureRef.Where(x => x.ValueField == "1").ToList();
                                                if (ds.Count() > 0)
                                                {
                                                    TableStructure refValueField = ds.FirstOrDefault();
                                                    IEnumerable<Dictionary<string, string>> resultRef;
                                                    resultRef = GetData.Instance.GetStoreAuth(valueField_ref, "", AuthParam, Token);
                                                    // Exact string comparison against each row the user
                                                    // may see in the reference table; no match gives
                                                    // MDCKCOMBO with 'value $table'.
                                                    var resultEmpty = resultRef.AsParallel().Where(a => a[refValueField.FieldName].ToString() == valueFieldData).ToList();
                                                    if (resultEmpty.Count() > 0)
                                                    {
                                                    }
                                                    else
                                                    {
                                                        msgError = GetMessage.GetMessageWithParam("MDCKCOMBO", user.LangId, valueFieldData + " $" + valueField_ref);
                                                        msg = msgError.text.ToString();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Fields without a reference check get format checks; date
                                        // uses the same eight-digit rules as HiringDate above.
                                        if (valueFieldFormat == "date" && !string.IsNullOrEmpty(valueFieldData))
                                        {

                                            if (valueFieldData.Length != 8)
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                msg = msgError.text.ToString();
                                            }
                                            else
                                            {

                                                int x = 0;
                                                int.TryParse(valueFieldData, out x);
                                                if (x == 0)
                                                {
                                                    msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                    msg = msgError.text.ToString();
                                                }
                                                else
                                                {
                                                    int year = 0;
                                                    int.TryParse(valueFieldData.Substring(0, 4), out year);
                                                    int month = 0;
                                                    int.TryParse(valueFieldData.Substring(4, 2), out month);
                                                    if (month > 12)
                                                    {
                                                        msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                        msg = msgError.text.ToString();
                                                    }
                                                    int day = 0;
                                                    int.TryParse(valueFieldData.Substring(6, 2), out day);
                                                    if (day <= 31)
                                                    {
                                                        if (month == 2)
                                                        {
                                                            if (day > 29)
                                                            {
                                                                msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                                msg = msgError.text.ToString();

                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        msgError = GetMessage.GetMessageWithParam("MDDATE", user.LangId, valueFieldName);
                                                        msg = msgError.text.ToString();
                                                    }
                                                }
                                            }
                                        }
                                        else if (valueFieldFormat == "amount" && !string.IsNullOrEmpty(valueFieldData))
                                        {
                                            // Amounts are checked for length only: a 9-character
                                            // value fails a field whose Length is 8, reporting
                                            // MDCKLENGTH with 'field$8'.
                                            float x = 0;
                                            float.TryParse(valueFieldData, out x);
                                            if (valueFieldData.Length > ts.Length)
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDCKLENGTH", user.LangId, valueFieldName + "$" + ts.Length);
                                                msg = msgError.text.ToString();
                                            }
                                        }
                                        else if (valueFieldFormat == "amountencrypt" && !string.IsNullOrEmpty(valueFieldData))
                                        {

                                            // Encrypted amounts must parse as a float and then fit
                                            // the field length; a parse failure reports MDCKFORMAT
                                            // with the field name and ' 2000' as parameters.
                                            float x = 0;
                                            if (!float.TryParse(valueFieldData, out x))
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDCKFORMAT", user.LangId, valueFieldName + "$ 2000");
                                                msg = msgError.text.ToString();
                                            }
                                            if (valueFieldData.Length > ts.Length)
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDCKLENGTH", user.LangId, valueFieldName + "$" + ts.Length);
                                                msg = msgError.text.ToString();
                                            }
                                        }
                                        else if (valueFieldFormat == "time" && !string.IsNullOrEmpty(valueFieldData))
                                        {
                                            // Times must parse to a nonzero integer and fit the
                                            // length: '0830' parses to 830 and passes a length of
                                            // 4, 'ab12' fails with MDCKFORMAT.
                                            int x = 0;
                                            int.TryParse(valueFieldData, out x);
                                            if (x == 0)
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDCKFORMAT", user.LangId, valueFieldName + "$ 2359");
                                                msg = msgError.text.ToString();
                                            }
                                            else
                                            {
                                                if (valueFieldData.Length > ts.Length)
                                                {
                                                    msgError = GetMessage.GetMessageWithParam("MDCKLENGTH", user.LangId, valueFieldName + "$" + ts.Length);
                                                    msg = msgError.text.ToString();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Plain fields are checked for length; an EmployeeID
                                            // that fits is additionally checked against the user's
                                            // allowed employees.
                                            if (valueFieldData.Length > ts.Length)
                                            {
                                                msgError = GetMessage.GetMessageWithParam("MDCKLENGTH", user.LangId, valueFieldName + "$" + ts.Length);
                                                msg = msgError.text.ToString();
                                            }
                                            else if (ts.FieldName == "EmployeeID")
                                            {
                                                // Same parameter lookup as the reference check: the
                                                // table's ModuleType picks the PHRPA_IMPORT_MODULE
                                                // row; the value found stays in AuthParam for later
                                                // fields and rows.
                                                oClauses = new List<WhereClause>();
                                                oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                                                var mdChangeFlagData = db.GetData("PCMEPMDLIST", oClauses);
                                                string mdChangeFlag = mdChangeFlagData.FirstOrDefault()["ModuleType"].ToString();
                                                oClauses.Clear();
                                                oClauses.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHRPA_IMPORT_MODULE" });
                                                oClauses.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = mdChangeFlag });
                                                var AuthParamData = db.GetData("PCMEPGENPARAM", oClauses);
                                                if (AuthParamData.Count() > 0)
                                                {
                                                    AuthParam = AuthParamData.FirstOrDefault()["Value1"].ToString();
                                                }
                                                if (AuthParam != "")
                                                {
                                                    AuthObject auth = new AuthObject();
                                                    // ListEmpIDAuth returns the allowed IDs as one
                                                    // comma-separated string in the first row's
                                                    // EmployeeID. Spaces are stripped before splitting,
                                                    // so 'E01, E02' allows exactly E01 and E02. An empty
                                                    // result list imposes no restriction.
                                                    List<Dictionary<string, object>> empAuth = auth.ListEmpIDAuth(AuthParam, Token);
                                                    if (empAuth.Count() == 0)
                                                    {
                                                    }
                                                    else
                                                    {
                                                        string empIDAuth = empAuth.FirstOrDefault()["EmployeeID"].ToString().Replace(" ", "");
                                                        if (!empIDAuth.Split(',').Contains(valueFieldData))
                                                        {
                                                            msgError = GetMessage.GetMessageWithParam("MDCKAUTHORIZATION", user.LangId, ts.FieldName + "$" + valueFieldData);
                                                            msg = msgError.text.ToString();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            // The row failed a check: the entry uses 'Record n' as ID and carries
                            // the last check's message.
                            if (msg != "")
                            {
                                string EmployeeName = "";
                                // The name shown comes from FullName, preferring the PHRPA0001
                                // reading of the row when it has that field.
                                if (recordUploadData.FirstOrDefault().ContainsKey("FullName"))
                                {
                                    EmployeeName = recordUploadData.FirstOrDefault()["FullName"].ToString();
                                }
                                if (result0001.ContainsKey("FullName"))
                                {
                                    EmployeeName = result0001["FullName"].ToString();
                                }
                                var t = new
                                {
                                    No = reccount,
                                    ID = "Record " + reccount.ToString(),
                                    Status = "Error",
                                    Name = EmployeeName,
                                    MessageID = msgError.id,
                                    Message = msgError.text
                                };
                                errorcount++;
                                al.Add(t);
                                message.id = null;
                                message.text = null;
                                reccount++;

                            }
                            else if (dr.Table.Columns.Contains("HiringDate") == true)
                            {
                                Dictionary<string, object> newData = new Dictionary<string, object>();
                                // The row is read again as PHRPA0001 into newData; a blank
                                // FullName skips the row without an entry.
                                recordUploadData = GetData.Instance.ExtractMDDataFromDataRow("PHRPA0001", dr, oORMDataField, newData);
                                if (!string.IsNullOrEmpty(newData["FullName"].ToString()))
                                {
                                    // HiringDate and EmployeeID are the values captured by the
                                    // first extraction of the row; a blank HiringDate also skips
                                    // the row without an entry.
                                    string hiringDate = resultORMDataField["HiringDate"].ToString().Trim();
                                    string uploadEmployeeID = resultORMDataField["EmployeeID"].ToString();
                                    if (!String.IsNullOrEmpty(hiringDate))
                                    {
                                        try
                                        {

                                            Dictionary<string, object> tblGetValue = new Dictionary<string, object>();
                                            // Employee ID: the uploaded one if present; otherwise
                                            // 'Record n' in simulation (the fourth row gives
                                            // 'Record 4') or a new ID from GetORMID with class
                                            // 'E'.
                                            if (String.IsNullOrEmpty(uploadEmployeeID)) if (simulate) { tblGetValue.Add("EmployeeID", "Record " + reccount.ToString()); } else { tblGetValue.Add("EmployeeID", SystUtility.GetORMID("E", user.UserName)); }
                                            else tblGetValue.Add("EmployeeID", uploadEmployeeID);
                                            oClauses = new List<WhereClause>();
                                            oClauses.Clear();
                                            oClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = tblGetValue["EmployeeID"].ToString() });
                                            // Existing hiring rows for the chosen ID decide
                                            // whether a replace is needed.
                                            IEnumerable<Dictionary<string, object>> recordEmp = db.GetData(tableName, oClauses);
                                            List<Dictionary<string, object>> recordEmployee = new List<Dictionary<string, object>>();
                                            Dictionary<string, object> recordEmployeeData = new Dictionary<string, object>();
                                            // The new hiring row holds only the ID and the hiring
                                            // date; PaymentUpTo and ApplicantID are empty.
                                            recordEmployeeData.Add("EmployeeID", tblGetValue["EmployeeID"].ToString());
                                            recordEmployeeData.Add("PaymentUpTo", "");
                                            recordEmployeeData.Add("HiringDate", hiringDate);
                                            recordEmployeeData.Add("ApplicantID", "");
                                            recordEmployee.Add(recordEmployeeData);
                                            // An existing row is deleted first with simulate
                                            // forced to false, so the delete is carried out even
                                            // during a simulated run.
                                            if (recordEmp.Count() > 0)
                                            {
                                                List<Dictionary<string, object>> recordPHRPA0015 = new List<Dictionary<string, object>>();
                                                recordPHRPA0015.Add(recordEmp.FirstOrDefault());
                                                InsertData.Instance.SaveTableData(tableName, recordPHRPA0015, ActionSave.Delete, forceAction, false, Token, ref message);
                                            }

                                            InsertData.Instance.SaveTableData(tableName, recordEmployee, ActionSave.Insert, forceAction, simulate, Token, ref message);
                                            // In simulation the row removed by the delete above is
                                            // inserted back with simulate false, after the
                                            // simulated insert has reported its result.
                                            if (simulate)
                                            {
                                                if (recordEmp.Count() > 0)
                                                {
                                                    List<Dictionary<string, object>> recordPHRPA0015 = new List<Dictionary<string, object>>();
                                                    recordPHRPA0015.Add(recordEmp.FirstOrDefault());
                                                    InsertData.Instance.SaveTableData(tableName, recordPHRPA0015, ActionSave.Insert, forceAction, false, Token, ref message);
                                                }
                                            }
                                            // newData now carries the chosen ID and a validity
                                            // from the hiring date to 99991231 for the record
                                            // built below.
                                            newData["EmployeeID"] = tblGetValue["EmployeeID"].ToString();
                                            newData["StartDate"] = hiringDate;
                                            newData["EndDate"] = "99991231";

                                            SolreraDataTable tbl = new SolreraDataTable(db, "PHRPA0001");
                                            // The PHRPA0001 structure and key list feed
                                            // SaveMasterData together with the table object.
                                            List<TableStructure> table = tbl.FieldStructure = db.GetTableStructure("PHRPA0001").ToList();
                                            TableCatalog catalog = db.GetTableCatalog("PHRPA0001").FirstOrDefault();
                                            List<TableKey> tableKey = db.GetTableKey("PHRPA0001").ToList();
                                            List<TableIndentity> tableIndentity = db.GetTableIndentity("PHRPA0001").ToList();

                                            // Third reading of the row, into newData which already
                                            // holds the chosen ID and dates; EmployeeID and FileID
                                            // are then replaced, with FileID set to '0', and the
                                            // validity added.
                                            recordUploadData = GetData.Instance.ExtractMDDataFromDataRow("PHRPA0001", dr, oORMDataField, newData);
                                            Dictionary<string, object> recordBIODATAData = recordUploadData.FirstOrDefault();
                                            recordBIODATAData.Remove("EmployeeID");
                                            recordBIODATAData.Remove("FileID");
                                            recordBIODATAData.Add("FileID", "0");
                                            recordBIODATAData.Add("EmployeeID", tblGetValue["EmployeeID"].ToString());
                                            recordBIODATAData.Add("StartDate", hiringDate);
                                            recordBIODATAData.Add("EndDate", "99991231");
                                            List<Dictionary<string, object>> recordBIODATA = new List<Dictionary<string, object>>();
                                            recordBIODATA.Add(recordBIODATAData);
                                            InsertData.Instance.SaveMasterData(db, tbl, "PHRPA0001", tableKey, table, recordBIODATA, ActionSave.Insert, user, Token, forceAction, simulate, ref message);

                                            // continue skips the success entry; message is cleared
                                            // first so the next row starts clean.
                                            if (!String.IsNullOrWhiteSpace(message.text))
                                            {
                                                var _t = new { No = reccount, EmployeeID = resultORMDataField["EmployeeID"].ToString(), FullName = recordUploadData.FirstOrDefault()["FullName"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                                errorcount++;
                                                al.Add(_t);
                                                message.id = null;
                                                message.text = null;
                                                continue;
                                            }
                                            // The success entry shows the ID that was actually
                                            // used, which may be generated, and the uploaded
                                            // FullName.
                                            var t = new { No = reccount, EmployeeID = newData["EmployeeID"].ToString(), FullName = recordUploadData.FirstOrDefault()["FullName"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                            successcount++;
                                            al.Add(t);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any exception in the hiring sequence is contained in
                                            // this row: the entry shows the uploaded ID, possibly
                                            // blank, with the exception text, and the loop goes
                                            // on.
                                            var _t = new { No = reccount, EmployeeID = uploadEmployeeID, FullName = newData["FullName"].ToString(), Status = "Error", MessageID = "", Message = ex.Message };
                                            errorcount++;
                                            al.Add(_t);
                                            message.id = null;
                                            message.text = null;
                                        }
                                    }

                                }

                            }
                        }
                        else if (tableName == "PROJECTENGAGEMENT")
                        {
                            // Project engagement rows are keyed by Assignment_Code plus AP.
                            // Existing rows with an empty RequestID are replaced by deleting and
                            // inserting; a match that carries a RequestID is reported as 'Error /
                            // Already Axist'. Rows without any match are inserted directly.
                            List<WhereClause> Clauses = new List<WhereClause>();
                            SolreraDataTable tblProj = new SolreraDataTable(db, tableName);
                            List<TableStructure> table = tblProj.FieldStructure = db.GetTableStructure(tableName).ToList();
                            List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                            String q2;
                            List<Dictionary<string, object>> proj = new List<Dictionary<string, object>>();
                            Dictionary<string, object> projData = recordUploadData.FirstOrDefault();
                            // Matches rows whose Assignment_Code followed by AP equals the
                            // uploaded pair joined the same way: code 'PRJ01' with AP 'X' looks
                            // for 'PRJ01X'. Both values have their quotes doubled.
                            q2 = "SELECT * FROM PROJECTENGAGEMENT WHERE Assignment_Code+AP='" + EscapeSql(projData["Assignment_Code"].ToString() + projData["AP"].ToString()) + "'";
                            var before = db.GetDataDictionaryByQuery(q2, ref msg);
                            proj.Add(projData);
                            if (before.FirstOrDefault() != null)
                            {
                                // Each existing row is visited; one with an empty RequestID leads
                                // to deleting all request-free rows for the pair and inserting the
                                // uploaded row.
                                foreach (Dictionary<string, object> cc in before)
                                {
                                    if (cc["RequestID"].ToString() == "")
                                    {
                                        String q3;
                                        q3 = "DELETE  FROM PROJECTENGAGEMENT WHERE Assignment_Code='" + EscapeSql(projData["Assignment_Code"].ToString()) + "'" + "AND AP='" + EscapeSql(projData["AP"].ToString()) + "'" + "AND RequestID IS null";
                                        var delProj = db.GetDataDictionaryByQuery(q3, ref msg);

                                        // Insert through SaveDbContentTable; its failure text is
                                        // reported with the same 'Error / Already Axist' status.
                                        InsertData.Instance.SaveDbContentTable(tableName, proj, ActionSave.Insert, Token, ref message);
                                        if (!String.IsNullOrWhiteSpace(message.text))
                                        {
                                            var _t = new { No = reccount, AssignmentCode = projData["Assignment_Code"].ToString(), AP = resultORMDataField["AP"].ToString(), Status = "Error / Already Axist", MessageID = message.id, Message = message.text };
                                            errorcount++;
                                            al.Add(_t);
                                            message.id = null;
                                            message.text = null;
                                        }
                                        else
                                        {
                                            var _t = new { No = reccount, AssignmentCode = projData["Assignment_Code"].ToString(), AP = resultORMDataField["AP"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                            successcount++;
                                            al.Add(_t);
                                        }
                                    }
                                    else
                                    {
                                        // An existing row that carries a RequestID is left in
                                        // place; the entry takes whatever message fields the
                                        // previous step left.
                                        var _t = new { No = reccount, AssignmentCode = projData["Assignment_Code"].ToString(), AP = resultORMDataField["AP"].ToString(), Status = "Error / Already Axist", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(_t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                }
                            }
                            else
                            {
                                InsertData.Instance.SaveDbContentTable(tableName, proj, ActionSave.Insert, Token, ref message);
                                if (!String.IsNullOrWhiteSpace(message.text))
                                {
                                    var _t = new { No = reccount, AssignmentCode = projData["Assignment_Code"].ToString(), AP = resultORMDataField["AP"].ToString(), Status = "Error / Already Axist", MessageID = message.id, Message = message.text };
                                    errorcount++;
                                    al.Add(_t);
                                    message.id = null;
                                    message.text = null;
                                }
                                else
                                {
                                    var _t = new { No = reccount, AssignmentCode = projData["Assignment_Code"].ToString(), AP = resultORMDataField["AP"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                    successcount++;
                                    al.Add(_t);
                                }
                            }
                        }
                        else if (tableName == "PCMFILOCOAGL")
                        {
                            // General ledger accounts keyed by GlAccount. The row first passes
                            // CekStandardValidasi without authorization; outside simulation any
                            // existing account is removed through DELUPLOAD, the row inserted, and
                            // PFILOGENGLACCOUNTCOMPUPLOAD run with COAID, GlAccount, Description
                            // and the token. Simulation only reports an existing account as
                            // 000013.
                            List<WhereClause> Clauses = new List<WhereClause>();
                            SolreraDataTable tblProj = new SolreraDataTable(db, tableName);
                            List<TableStructure> table = tblProj.FieldStructure = db.GetTableStructure(tableName).ToList();
                            List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                            String q2;
                            List<Dictionary<string, object>> proj = new List<Dictionary<string, object>>();
                            Dictionary<string, object> projData = recordUploadData.FirstOrDefault();
                            string errUid = "";
                            CekStandardValidasi(false, projData, table, user, tableName, db, ref msg, ref errUid);
                            q2 = "SELECT * FROM PCMFILOCOAGL WHERE GlAccount ='" + EscapeSql(projData["GlAccount"].ToString()) + "'";
                            var before = db.GetDataDictionaryByQuery(q2, ref msg);
                            proj.Add(projData);

                            // Validation and the lookup both report into msg; any text there fails
                            // the row with the validator's message ID.
                            if (string.IsNullOrEmpty(msg))
                            {
                                if (!simulate)
                                {
                                    #region MODE PASTE
                                    //delete duplicate
                                    if (before.FirstOrDefault() != null)
                                    {
                                        // An existing account is removed by DELUPLOAD, called with
                                        // the account and the table name, before the insert.
                                        var x = projData["GlAccount"].ToString();
                                        String q3 = "EXEC DELUPLOAD  '" + EscapeSql(x) + "', '" + EscapeSql(tableName) + "'";
                                        var delProj = db.GetDataDictionaryByQuery(q3, ref errorMessage);
                                    }

                                    InsertData.Instance.SaveDbContentTable(tableName, proj, ActionSave.Insert, Token, ref message);
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        var _t = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(_t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {
                                        var PARENT_ID = projData["COAID"].ToString();
                                        var code = projData["GlAccount"].ToString();
                                        var desc = projData["Description"].ToString();
                                        // Runs once the insert has succeeded; its result is not
                                        // read, and the row is reported successful.
                                        String q3 = "EXEC PFILOGENGLACCOUNTCOMPUPLOAD  '" + EscapeSql(PARENT_ID) + "', '" + EscapeSql(code) + "', '" + EscapeSql(desc) + "', '" + EscapeSql(Token) + "'";
                                        var genGlAccountResult = db.GetDataDictionaryByQuery(q3, ref errorMessage);

                                        var _t1 = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(_t1);
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region MODE SIMULATE
                                    // Simulation writes nothing: an existing account is an error,
                                    // a new one a success.
                                    if (before.FirstOrDefault() != null)
                                    {
                                        message = GetMessage.GetMessageWithParam("000013", user.LangId, "");
                                        var t = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Error / Already Exist", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {
                                        var t = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }
                                    #endregion
                                }

                            }
                            else
                            {
                                var t1 = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Error", MessageID = errUid, Message = msg };
                                errorcount++;
                                al.Add(t1);

                                message.id = null;
                                message.text = null;
                            }
                        }
                        else if (tableName == "PHRPYCU0300")
                        {
                            // Wage type definitions keyed by WageTypeDefinition: validated first,
                            // then outside simulation an existing key is removed through DELUPLOAD
                            // and the row inserted; in simulation an existing key is reported as
                            // 000012. Success entries here carry no ID field.
                            List<WhereClause> Clauses = new List<WhereClause>();
                            SolreraDataTable tblProj = new SolreraDataTable(db, tableName);
                            List<TableStructure> table = tblProj.FieldStructure = db.GetTableStructure(tableName).ToList();
                            List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                            String q2;
                            List<Dictionary<string, object>> proj = new List<Dictionary<string, object>>();
                            Dictionary<string, object> projData = recordUploadData.FirstOrDefault();
                            string errUid = "";
                            CekStandardValidasi(false, projData, table, user, tableName, db, ref msg, ref errUid);
                            if (string.IsNullOrEmpty(msg))
                            {
                                q2 = "SELECT * FROM PHRPYCU0300 WHERE WageTypeDefinition ='" + EscapeSql(projData["WageTypeDefinition"].ToString()) + "'";
                                // The existence lookup runs only after validation passed.
                                var before = db.GetDataDictionaryByQuery(q2, ref msg);
                                proj.Add(projData);
                                if (!simulate)
                                {
                                    #region MODE PASTE
                                    //delete duplikasi
                                    if (before.FirstOrDefault() != null)
                                    {
                                        var x = projData["WageTypeDefinition"].ToString();
                                        String q3 = "EXEC DELUPLOAD '" + EscapeSql(x) + "', '" + EscapeSql(tableName) + "'";
                                        var delProj = db.GetDataDictionaryByQuery(q3, ref errorMessage);
                                    }
                                    InsertData.Instance.SaveDbContentTable(tableName, proj, ActionSave.Insert, Token, ref message);
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        var _t = new { No = reccount, ID = projData["WageTypeDefinition"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(_t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {
                                        var t = new { No = reccount, Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }

                                    #endregion
                                }
                                else
                                {
                                    #region MODE SIMULATE

                                    //Check if Exist
                                    if (before.FirstOrDefault() != null)
                                    {
                                        // Unlike the other simulated branches, message is not
                                        // cleared after this entry.
                                        message = GetMessage.GetMessageWithParam("000012", user.LangId, "");
                                        var t = new { No = reccount, ID = projData["WageTypeDefinition"].ToString(), Status = "Error / Already Exist", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(t);
                                    }
                                    else
                                    {
                                        var t = new { No = reccount, Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }

                                    #endregion
                                }
                            }
                            else
                            {
                                var t1 = new { No = reccount, Status = "Error", MessageID = errUid, Message = msg };
                                errorcount++;
                                al.Add(t1);

                                message.id = null;
                                message.text = null;
                            }
                        }
                        else if (tableName == "PTRFICOMPACCBALANCE")
                        {
                            // Account balance rows are identified by eight fields: FiscalYear,
                            // FiscalPeriod, CompanyID, GlAccount, BusinessUnit, CostCenter, SLType
                            // and SLID. DELUPLOADSELECTBLC returns the existing rows for that
                            // combination; outside simulation any hit is removed with DELUPLOADBLC
                            // before the insert, and in simulation a hit is reported as 000012.
                            List<WhereClause> Clauses = new List<WhereClause>();
                            SolreraDataTable tblProj = new SolreraDataTable(db, tableName);
                            List<TableStructure> table = tblProj.FieldStructure = db.GetTableStructure(tableName).ToList();
                            List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                            List<Dictionary<string, object>> proj = new List<Dictionary<string, object>>();
                            Dictionary<string, object> projData = recordUploadData.FirstOrDefault();
                            // recordBalance is the same dictionary as projData, so ID is replaced
                            // in the record that is validated and inserted; the new value is the
                            // char '0', not a string.
                            var recordBalance = projData;
                            recordBalance.Remove("ID");
                            recordBalance.Add("ID", '0');
                            string errUid = "";
                            CekStandardValidasi(false, projData, table, user, tableName, db, ref msg, ref errUid);
                            if (string.IsNullOrEmpty(msg))
                            {
                                // Each key part has its quotes doubled once and is reused in both
                                // procedure calls.
                                var a = EscapeSql(projData["FiscalYear"].ToString());
                                var b = EscapeSql(projData["FiscalPeriod"].ToString());
                                var c = EscapeSql(projData["CompanyID"].ToString());
                                var d = EscapeSql(projData["GlAccount"].ToString());
                                var e = EscapeSql(projData["BusinessUnit"].ToString());
                                var f = EscapeSql(projData["CostCenter"].ToString());
                                var g = EscapeSql(projData["SLType"].ToString());
                                var h = EscapeSql(projData["SLID"].ToString());
                                // Only the rows this call returns are used, as the existence test
                                // for both modes.
                                String q3 = "EXEC DELUPLOADSELECTBLC '" + a + "', '" + b + "', '" + c + "','" + d + "', '" + e + "', '" + f + "','" + g + "', '" + h + "'";
                                var delProj = db.GetDataDictionaryByQuery(q3, ref errorMessage);
                                proj.Add(projData);
                                if (!simulate)
                                {
                                    #region MODE PASTE
                                    //delete duplikasi
                                    if (delProj.FirstOrDefault() != null)
                                    {
                                        var w = 1;
                                        // Same eight key parts plus a ninth argument of 1.
                                        String q4 = "EXEC DELUPLOADBLC '" + a + "', '" + b + "', '" + c + "','" + d + "', '" + e + "', '" + f + "','" + g + "', '" + h + "', '" + w + "'";
                                        var delField = db.GetDataDictionaryByQuery(q4, ref errorMessage);
                                    }
                                    InsertData.Instance.SaveDbContentTable(tableName, proj, ActionSave.Insert, Token, ref message);
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        var t2 = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(t2);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {

                                        var t = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region MODE SIMULATE
                                    //Check if Exist
                                    if (delProj.FirstOrDefault() != null)
                                    {
                                        message = GetMessage.GetMessageWithParam("000012", user.LangId, "");
                                        var t = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Error / Already Exist", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {
                                        var t = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }

                                    #endregion
                                }

                            }
                            else
                            {
                                var t1 = new { No = reccount, ID = projData["GlAccount"].ToString(), Status = "Error", MessageID = errUid, Message = msg };
                                errorcount++;
                                al.Add(t1);

                                message.id = null;
                                message.text = null;
                            }
                        }

                        else if (tableName == "PMDSL0001")
                        {
                            // Subledger rows keyed by SubLedgerID. Outside simulation a key not
                            // yet in the table is replaced by a new ID from GetERPIID; the row is
                            // then validated, an existing key removed with DELUPLOAD, and the row
                            // inserted. In simulation an existing key is an error (000012) and a
                            // new row gets the char '0' as ID before validation. Entries use
                            // Description as ID, except the simulated already-exists entry, which
                            // uses SubLedgerID.
                            List<WhereClause> Clauses = new List<WhereClause>();
                            SolreraDataTable tblProj = new SolreraDataTable(db, tableName);
                            List<TableStructure> table = tblProj.FieldStructure = db.GetTableStructure(tableName).ToList();
                            List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                            String q2;
                            List<Dictionary<string, object>> proj = new List<Dictionary<string, object>>();
                            Dictionary<string, object> projData = recordUploadData.FirstOrDefault();
                            q2 = "SELECT * FROM PMDSL0001 WHERE SubLedgerID ='" + EscapeSql(projData["SubLedgerID"].ToString()) + "'";
                            var before = db.GetDataDictionaryByQuery(q2, ref msg);
                            proj.Add(projData);
                            if (!simulate)
                            {
                                #region MODE PASTE
                                if (before.FirstOrDefault() == null)
                                {
                                    // proj holds projData itself, so replacing SubLedgerID in
                                    // recordt also changes the record that is validated and
                                    // inserted.
                                    var ERPID = SystUtility.GetERPIID(tableName, user.UserName);
                                    var recordt = proj.FirstOrDefault();
                                    recordt.Remove("SubLedgerID");
                                    recordt.Add("SubLedgerID", ERPID);
                                }
                                string errUid = "";
                                // Validation runs after the ID replacement, so a generated ID is
                                // what gets checked against the field rules.
                                CekStandardValidasi(false, projData, table, user, tableName, db, ref msg, ref errUid);
                                if (string.IsNullOrEmpty(msg))
                                {
                                    //delete duplikasi
                                    if (before.FirstOrDefault() != null)
                                    {
                                        var x = projData["SubLedgerID"].ToString();
                                        String q3 = "EXEC DELUPLOAD '" + EscapeSql(x) + "', '" + EscapeSql(tableName) + "'";
                                        var delProj = db.GetDataDictionaryByQuery(q3, ref errorMessage);
                                    }
                                    InsertData.Instance.SaveDbContentTable(tableName, proj, ActionSave.Insert, Token, ref message);
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        var _t = new { No = reccount, ID = projData["Description"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(_t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {
                                        var t = new { No = reccount, ID = projData["Description"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }
                                }
                                else
                                {
                                    var t1 = new { No = reccount, ID = projData["Description"].ToString(), Status = "Error", MessageID = errUid, Message = msg };
                                    errorcount++;
                                    al.Add(t1);

                                    message.id = null;
                                    message.text = null;
                                }
                                #endregion
                            }

                            else
                            {
                                #region MODE SIMULATE
                                //Check if Exist
                                if (before.FirstOrDefault() != null)
                                {
                                    message = GetMessage.GetMessageWithParam("000012", user.LangId, "");
                                    var t = new { No = reccount, ID = projData["SubLedgerID"].ToString(), Status = "Error / Already Exist", MessageID = message.id, Message = message.text };
                                    errorcount++;
                                    al.Add(t);
                                    message.id = null;
                                    message.text = null;
                                }
                                else
                                {
                                    var recordt = proj.FirstOrDefault();
                                    recordt.Remove("SubLedgerID");
                                    // The char '0' stands in for the ID that a real run would
                                    // generate, so validation has a value to check.
                                    recordt.Add("SubLedgerID", '0');
                                    string errUid = "";
                                    CekStandardValidasi(false, projData, table, user, tableName, db, ref msg, ref errUid);
                                    if (string.IsNullOrEmpty(msg))
                                    {
                                        var t = new { No = reccount, ID = projData["Description"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }
                                    else
                                    {
                                        var t1 = new { No = reccount, ID = projData["Description"].ToString(), Status = "Error", MessageID = errUid, Message = msg };
                                        errorcount++;
                                        al.Add(t1);

                                        message.id = null;
                                        message.text = null;
                                    }

                                }
                                #endregion
                            }
                        }
                        else
                        {
                            // Every other table. canInsert_Ref becomes true only for PHRPA0002
                            // rows whose employee already has a PHRPA0002 record covering the
                            // uploaded StartDate to EndDate, and that case takes the checked path
                            // below; any other row is validated without authorization and inserted
                            // through SaveMasterData.
                            bool canInsert_Ref = false;
                            string empIDupdate = "";
                            // resultORMDataField must contain EmployeeID here; for a table without
                            // that field the indexer throws and the catch ends the upload.
                            if (!string.IsNullOrEmpty(resultORMDataField["EmployeeID"].ToString()))
                            {
                                if (tableName.ToLower() == "phrpa0002")
                                {
                                    empIDupdate = resultORMDataField["EmployeeID"].ToString();
                                    oClauses.Clear();
                                    oClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = empIDupdate });
                                    // Covering means a record with StartDate on or before the
                                    // uploaded StartDate and EndDate on or after the uploaded
                                    // EndDate; a record 20230101–99991231 covers an upload
                                    // 20240101–20241231.
                                    oClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = resultORMDataField["StartDate"].ToString() });
                                    oClauses.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreatEqualThan, TargetValue = resultORMDataField["EndDate"].ToString() });
                                    IEnumerable<Dictionary<string, object>> tbl_PHRPA0002 = db.GetData("PHRPA0002", oClauses);
                                    if (tbl_PHRPA0002.Count() > 0)
                                    {
                                        canInsert_Ref = true;
                                    }
                                }
                            }
                            if (!canInsert_Ref)
                            {
                                // Metadata for the save: the table object with its field structure
                                // and the key list are passed to SaveMasterData.
                                SolreraDataTable tbl = new SolreraDataTable(db, tableName);
                                List<TableStructure> table = tbl.FieldStructure = db.GetTableStructure(tableName).ToList();
                                TableCatalog catalog = db.GetTableCatalog(tableName).FirstOrDefault();
                                List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                                List<TableIndentity> tableIndentity = db.GetTableIndentity(tableName).ToList();
                                List<Dictionary<string, object>> recordData = new List<Dictionary<string, object>>();
                                Dictionary<string, object> resData = recordUploadData.FirstOrDefault();
                                recordData.Add(resData);
                                string errUid = "";
                                // Validation with WithAuth false: only field rules, fixed values
                                // and reference lookups without the EmployeeID authorization
                                // check.
                                CekStandardValidasi(false, resData, table, user, tableName, db, ref msg, ref errUid);
                                if (string.IsNullOrEmpty(msg))
                                {
                                    InsertData.Instance.SaveMasterData(db, tbl, tableName, tableKey, table, recordData, ActionSave.Insert, user, Token, forceAction, simulate, ref message);
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        var _t = new { No = reccount, EmployeeID = resData["EmployeeID"].ToString(), Name = "", Status = "Error", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(_t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {
                                        var _t = new { No = reccount, EmployeeID = resData["EmployeeID"].ToString(), Name = "", Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(_t);
                                    }
                                }
                                else
                                {
                                    // Validation failures report the validator's message ID and
                                    // text with an empty Name.
                                    var _t1 = new { No = reccount, EmployeeID = resData["EmployeeID"].ToString(), Name = "", Status = "Error", MessageID = errUid, Message = msg };
                                    errorcount++;
                                    al.Add(_t1);
                                    message.id = null;
                                    message.text = null;
                                }
                            }
                            else
                            {
                                msg = "";
                                string msdName = "";
                                // The name shown in entries comes from the uploaded FullName when
                                // the record has one.
                                if (recordUploadData.FirstOrDefault().ContainsKey("FullName"))
                                {
                                    msdName = recordUploadData.FirstOrDefault()["FullName"].ToString();
                                }

                                if (resultORMDataField["EmployeeID"].ToString() != "")
                                {
                                    string uploadEmployeeID = resultORMDataField["EmployeeID"].ToString();
                                    // Tables whose name contains 'RC', case-sensitive, skip the
                                    // hired-employee check; for the others SystUtility.isEmpHired
                                    // must confirm the employee, else the row fails with MD0008
                                    // and is skipped.
                                    if (tableName.IndexOf("RC") == -1)
                                    {
                                        if (!SystUtility.isEmpHired(db, uploadEmployeeID))
                                        {
                                            message = GetMessage.Get("MD0008", user.LangId);
                                            var t = new
                                            {
                                                No = reccount,
                                                EmployeeID = resultORMDataField["EmployeeID"].ToString(),
                                                Name = msdName,
                                                Status = "Error",
                                                MessageID = message.id,
                                                Message = message.text
                                            };
                                            al.Add(t);
                                            errorcount++;
                                            message.id = null;
                                            message.text = null;
                                            continue;
                                        }
                                    }
                                    SolreraDataTable tbl = new SolreraDataTable(db, tableName);
                                    List<TableStructure> table = tbl.FieldStructure = db.GetTableStructure(tableName).ToList();
                                    TableCatalog catalog = db.GetTableCatalog(tableName).FirstOrDefault();
                                    List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                                    List<TableIndentity> tableIndentity = db.GetTableIndentity(tableName).ToList();
                                    Dictionary<string, object> resData = recordUploadData.FirstOrDefault();

                                    oClauses = new List<WhereClause>();
                                    oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                                    // When PCMEPMDCON marks the table with Payroll '1', the
                                    // employee's PHRPA0002 record valid today gives the payroll
                                    // group, whose PHRPYPGCTRL control row decides whether the
                                    // upload may proceed.
                                    var resMDConfig = db.GetData("PCMEPMDCON", oClauses);
                                    if (resMDConfig.Count() > 0)
                                    {
                                        Dictionary<string, object> resMDConfigData = resMDConfig.FirstOrDefault();
                                        if (resMDConfigData["Payroll"].ToString() == "1")
                                        {
                                            oClauses.Clear();
                                            oClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = uploadEmployeeID });
                                            oClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = ServerDateTime });
                                            oClauses.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreatEqualThan, TargetValue = ServerDateTime });
                                            IEnumerable<Dictionary<string, object>> resPHRPA0002 = db.GetData("PHRPA0002", oClauses);
                                            if (resPHRPA0002.Count() > 0)
                                            {
                                                string empPayrollGroup = resPHRPA0002.FirstOrDefault()["PayrollGroup"].ToString();
                                                oClauses.Clear();
                                                oClauses.Add(new WhereClause { FieldName = "PayrollGroup", Operator = WhereClauseOperator.Equal, TargetValue = empPayrollGroup });
                                                IEnumerable<Dictionary<string, object>> respayroll = db.GetData("PHRPYPGCTRL", oClauses);
                                                if (respayroll.Count() > 0)
                                                {
                                                    string payroll_ControlStatus = respayroll.FirstOrDefault()["PayrollControlStatus"].ToString();
                                                    // Control status 'S' or 'V' blocks the row with
                                                    // PYVAL1.
                                                    if (payroll_ControlStatus == "S" || payroll_ControlStatus == "V")
                                                    {
                                                        message = GetMessage.Get("PYVAL1", user.LangId);
                                                        var t = new
                                                        {
                                                            No = reccount,
                                                            EmployeeID = resultORMDataField["EmployeeID"].ToString(),
                                                            Name = msdName,
                                                            Status = "Error",
                                                            MessageID = message.id,
                                                            Message = message.text
                                                        };
                                                        al.Add(t);
                                                        errorcount++;
                                                        message.id = null;
                                                        message.text = null;
                                                        continue;
                                                    }
                                                    // Retro limit: the first six characters of
                                                    // StartDate, year and month for an eight-digit date,
                                                    // are compared as a number with RetroLimitation.
                                                    // StartDate 20240115 gives 202401, which is refused
                                                    // with CEKDATE when RetroLimitation is 202402. An
                                                    // empty RetroLimitation parses to 0 and never
                                                    // blocks.
                                                    int resStartDate = 0;
                                                    int.TryParse(resultORMDataField["StartDate"].ToString().Substring(0, 6), out resStartDate);
                                                    int payroll_RetroLimitation = 0;
                                                    int.TryParse(respayroll.FirstOrDefault()["RetroLimitation"].ToString(), out payroll_RetroLimitation);
                                                    if (resStartDate < payroll_RetroLimitation)
                                                    {
                                                        message = GetMessage.GetMessageWithParam("CEKDATE", user.LangId, "RetroLimitation$StartDate");
                                                        var t = new
                                                        {
                                                            No = reccount,
                                                            EmployeeID = resultORMDataField["EmployeeID"].ToString(),
                                                            Name = msdName,
                                                            Status = "Error",
                                                            MessageID = message.id,
                                                            Message = message.text
                                                        };
                                                        al.Add(t);
                                                        errorcount++;
                                                        message.id = null;
                                                        message.text = null;
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    string errUid = "";
                                    // Validation with WithAuth true: EmployeeID must be among the
                                    // user's allowed employees, and referenced values are looked
                                    // up in the authorized store data.
                                    CekStandardValidasi(true, resData, table, user, tableName, db, ref msg, ref errUid);
                                    if (msg == "")
                                    {
                                        if (tableName.ToLower() == "phrpa0016")
                                        {
                                            string resStartTime = resData["StartTime"].ToString();
                                            string resEndTime = resData["EndTime"].ToString();
                                            DateTime resDateTime, resResMidDay, resMidDayRes;
                                            TimeSpan resTimeSpan;
                                            decimal resTimeSpanTicks_1;
                                            decimal resTimeSpanTicks_2;
                                            if (int.Parse(resStartTime) < int.Parse(resEndTime))
                                            {
                                                resData.Add("DayBeforeFlag", "0");
                                                resDateTime = DateConverter.Instance.DateStrDB8ToDatetime(resData["StartDate"].ToString() + resStartTime);
                                                resResMidDay = DateConverter.Instance.DateStrDB8ToDatetime(resData["StartDate"].ToString() + resEndTime);
                                                resTimeSpan = resResMidDay.Subtract(resDateTime);
                                                resTimeSpanTicks_1 = Convert.ToDecimal(resTimeSpan.Ticks);
                                                resData.Add("Duration", resTimeSpanTicks_1);
                                            }
                                            else {
                                                resData.Add("DayBeforeFlag", "1");
                                                resDateTime = DateConverter.Instance.DateStrDB8ToDatetime(resData["StartDate"].ToString() + resStartTime);
                                                resResMidDay = DateConverter.Instance.DateStrDB8ToDatetime(resData["StartDate"].ToString() + "2400");
                                                resTimeSpan = resResMidDay.Subtract(resDateTime);
                                                resTimeSpanTicks_1 = Convert.ToDecimal(resTimeSpan.Ticks);

                                                resDateTime = DateConverter.Instance.DateStrDB8ToDatetime(resData["StartDate"].ToString() + "0000");
                                                resMidDayRes = DateConverter.Instance.DateStrDB8ToDatetime(resData["StartDate"].ToString() + resEndTime);
                                                resTimeSpan = resMidDayRes.Subtract(resDateTime);
                                                resTimeSpanTicks_2 = Convert.ToDecimal(resTimeSpan.Ticks);
                                                resData.Add("Duration", resTimeSpanTicks_1 + resTimeSpanTicks_2);
                                            }

                                            oClauses.Clear();
                                            oClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = resData["EmployeeID"].ToString() });
                                            oClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.Equal, TargetValue = resData["StartDate"].ToString() });
                                            IEnumerable<Dictionary<string, object>> resPHRPA0125 = db.GetData("PHRPA0125", oClauses);
                                            if (resPHRPA0125.Count() > 0)
                                            {
                                                resData.Add("DayType", resPHRPA0125.FirstOrDefault()["DayType"].ToString());
                                            }
                                            else
                                            {
                                                oClauses.Clear();
                                                oClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = resData["EmployeeID"].ToString() });
                                                oClauses.Add(new WhereClause { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = resData["StartDate"].ToString() });
                                                oClauses.Add(new WhereClause { FieldName = "EndDate", Operator = WhereClauseOperator.GreatEqualThan, TargetValue = resData["EndDate"].ToString() });
                                                IEnumerable<Dictionary<string, object>> resPHRPA0025 = db.GetData("PHRPA0025", oClauses);
                                                if (resPHRPA0025.Count() > 0)
                                                {

                                                    string resWorkScheduleType = resPHRPA0025.FirstOrDefault()["WorkScheduleType"].ToString();
                                                    oClauses.Clear();
                                                    oClauses.Add(new WhereClause { FieldName = "WorkScheduleType", Operator = WhereClauseOperator.Equal, TargetValue = resWorkScheduleType });
                                                    oClauses.Add(new WhereClause { FieldName = "DateSpecified", Operator = WhereClauseOperator.Equal, TargetValue = resData["StartDate"].ToString() });
                                                    IEnumerable<Dictionary<string, object>> resPHRTMWSCAL = db.GetData("PHRTMWSCAL", oClauses);
                                                    if (resPHRTMWSCAL.Count() > 0)
                                                    {
                                                        resData.Add("DayType", resPHRTMWSCAL.FirstOrDefault()["DayType"].ToString());
                                                    }
                                                }
                                            }
                                        }
                                        List<Dictionary<string, object>> recordData = new List<Dictionary<string, object>>();
                                        recordData.Add(resData);

                                        InsertData.Instance.SaveMasterData(db, tbl, tableName, tableKey, table, recordData, ActionSave.Insert, user, Token, forceAction, simulate, ref message);
                                    }
                                    else
                                    {
                                        var _t1 = new
                                        {
                                            No = reccount,
                                            EmployeeID = resultORMDataField["EmployeeID"].ToString(),
                                            Name = msdName,
                                            Status = "Error",
                                            MessageID = errUid,
                                            Message = msg
                                        };

                                        errorcount++;
                                        al.Add(_t1);

                                        message.id = null;
                                        message.text = null;

                                        continue;
                                    }

                                    // SaveMasterData reports failure only through message.text, so
                                    // this check decides between error and success for the row.
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        var _t = new
                                        {
                                            No = reccount,
                                            EmployeeID = resultORMDataField["EmployeeID"].ToString(),
                                            Name = msdName,
                                            Status = "Error",
                                            MessageID = message.id,
                                            Message = message.text
                                        };
                                        errorcount++;
                                        al.Add(_t);
                                        message.id = null;
                                        message.text = null;
                                        continue;
                                    }

                                    if (tableName == "PROJECTENGAGEMENT")
                                    {
                                        var t = new { No = reccount, Assignment_Code = resData["Assignment_Code"].ToString(), AP = resultORMDataField["AP"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }
                                    else
                                    {
                                        var t = new { No = reccount, EmployeeID = resultORMDataField["EmployeeID"].ToString(), Name = msdName, Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }
                                }
                                else
                                {
                                    message = GetMessage.Get("MD0008", user.LangId);
                                    var t = new
                                    {
                                        No = reccount,
                                        EmployeeID = resultORMDataField["EmployeeID"].ToString(),
                                        Name = msdName,
                                        Status = "Error",
                                        MessageID = message.id,
                                        Message = message.text
                                    };
                                    al.Add(t);
                                    errorcount++;
                                    message.id = null;
                                    message.text = null;
                                    continue;
                                }
                                reccount++;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any escaping exception becomes 000005 with its text; entries recorded before it
                // are kept in the result.
                message = GetMessage.GetMessageWithParam("000005", user.LangId, e.Message);
            }
            uploadresult.data = al;
            uploadresult.totalError = errorcount;
            uploadresult.totalSucces = successcount;
            uploadresult.totalWarning = warningcount;
            uploadresult.message = message;

            return uploadresult;
        }
        #endregion
        #region Upload Multi Sheet MD Type
        //khusus Multi sheet / single tabel dengan auth 
        public UploadResult UploadMultiSheetMDDataExecute(string tmpFilePath, string Token, bool forceAction, bool simulate, ref SolreraMessage message)
        {
            // Uploads a workbook whose sheet names are table names. When the first sheet has a UID
            // column and is registered in sdatatablefield, it is the header: each row gets the
            // next HeaderSequence for its employee, remembered in headerTemp under EmployeeID and
            // UID, and rows of the later sheets with the same pair take that sequence. A failed
            // detail row turns the header's success entry into UP0001 and, outside simulation,
            // deletes everything saved for that header. Without UID only the first sheet is read.
            IDatabase db = DatabaseFactory.Create();
            ArrayList al = new ArrayList();
            Dictionary<string, object> oMDDataField = new Dictionary<string, object>();
            Dictionary<string, object> resultMDDataField = new Dictionary<string, object>();
            string errorMessage = string.Empty;
            SolreraResult result = new SolreraResult();
            UploadResult uploadresult = new UploadResult();
            // One entry per header record saved from the first sheet; it is the only link detail
            // rows have to their header's sequence.
            List<HeaderTemp> headerTemp = new List<HeaderTemp>();

            result.success = true;
            string sheetName = string.Empty;
            // The last HeaderSequence computed for a header row; it is also appended to the UID in
            // the success entry's uidSeq.
            string sequenceNum = "0";
            string uidTemp = string.Empty;
            string uid = string.Empty;
            string listSheetName = "";
            UserData user = UserData.GetByToken(Token);
            int reccount = 1;
            int errorcount = 0;
            int successcount = 0;
            int warningcount = 0;
            bool hasHeader = false;
            try
            {
                // Every sheet of the workbook is read as its own table, in workbook order.
                DataTable[] dt = GetData.Instance.GetAllDataFromExcel(tmpFilePath, ref errorMessage);

                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, errorMessage);
                    throw new Exception(errorMessage);
                }
                // A null array or a null first sheet reports a template error and processes
                // nothing.
                if (dt == null)
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, "Unexpected File Format or Template.");
                }
                else if (dt[0] == null)
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, "Unexpected File Format or Template.");
                }
                else
                {
                    // listSheetName joins the sheet names with commas, e.g. 'TAB1,TAB2', and is
                    // used later to delete a failed header's rows from every sheet; null sheets
                    // after the first are left out.
                    for (int i = 0; i < dt.Length; i++)
                    {
                        if (listSheetName == "")
                        {
                            listSheetName = dt[i].TableName;
                        }
                        else
                        {
                            if (dt[i] != null)
                            {
                                listSheetName = listSheetName + "," + dt[i].TableName;
                            }
                        }
                    }
                    // The first sheet's name is the header table name, and its registration in
                    // sdatatablefield enables the header path.
                    sheetName = dt[0].TableName;
                    bool CheckSDATATABLEType = false;

                    List<WhereClause> oClausesx = new List<WhereClause>();
                    oClausesx.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = sheetName });
                    IEnumerable<Dictionary<string, object>> getSDATATABLEx = db.GetData("sdatatablefield", oClausesx);
                    if (getSDATATABLEx.Count() > 0)
                    {
                        CheckSDATATABLEType = true;
                    }
                    oClausesx.Clear();

                    // A UID column on the first sheet selects the header and detail path; without
                    // it the first sheet is loaded row by row further down.
                    bool checkUID = dt[0].Columns.Contains("UID");
                    if (checkUID)
                    {

                        if (CheckSDATATABLEType)
                        {
                            int loopHeader = 0;
                            foreach (DataTable tbl in dt)
                            {
                                sheetName = dt[loopHeader].TableName;
                                bool sheetFound = true;
                                // Each later sheet must also be registered; an unregistered sheet
                                // yields one error entry named after the sheet, and none of its
                                // rows are read.
                                if (loopHeader > 0)
                                {
                                    oClausesx.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = sheetName });
                                    IEnumerable<Dictionary<string, object>> getSDATATABLEx2 = db.GetData("sdatatablefield", oClausesx);
                                    if (getSDATATABLEx2.Count() == 0)
                                    {
                                        sheetFound = false;
                                    }
                                    oClausesx.Clear();

                                }
                                if (sheetFound)
                                {
                                    foreach (DataRow dr in tbl.Rows)
                                    {

                                        // Rows are read against the sheet's own table structure;
                                        // the scratch dictionary is cleared for the next row.
                                        IEnumerable<Dictionary<string, object>> recordUploadData = GetData.Instance.ExtractMDDataFromDataRow(sheetName, dr, oMDDataField, resultMDDataField);

                                        oMDDataField.Clear();


                                        // Rows without EmployeeID get no sequence and are not
                                        // saved, since the save below also requires an EmployeeID.
                                        if (!string.IsNullOrEmpty(resultMDDataField["EmployeeID"].ToString()))
                                        {
                                            string uploadEmployeeID = resultMDDataField["EmployeeID"].ToString();
                                            uid = resultMDDataField["UID"].ToString();

                                            if (loopHeader == 0)
                                            {

                                                foreach (Dictionary<string, object> tblGetValue in recordUploadData)
                                                {
                                                    String maxSeq;
                                                    Dictionary<string, object> recordorder = tblGetValue;
                                                    // Sequence for a header record: the largest
                                                    // HeaderSequence already stored for the employee
                                                    // plus one. An empty result counts as 0, so the
                                                    // first header becomes '1', and after 3 comes '4'. A
                                                    // header record without that field keeps sequenceNum
                                                    // from the previous row and adds nothing to
                                                    // headerTemp.
                                                    if (recordorder.ContainsKey("HeaderSequence"))
                                                    {
                                                        maxSeq = "0";
                                                        List<string> HSeq = new List<string>();
                                                        HSeq.Add("MAX(HeaderSequence) AS Seq");
                                                        List<WhereClause> seqClauses = new List<WhereClause>();
                                                        seqClauses.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = uploadEmployeeID });
                                                        // The select list is the single expression
                                                        // MAX(HeaderSequence) AS Seq, filtered by employee;
                                                        // an empty Seq is treated as 0.
                                                        IEnumerable<Dictionary<string, object>> maxSeqData = db.GetData(sheetName, HSeq, seqClauses);
                                                        if (maxSeqData.Count() > 0)
                                                        {
                                                            Dictionary<string, object> maxSeqRow = maxSeqData.ElementAt(0);
                                                            maxSeq = maxSeqRow["Seq"].ToString() == "" ? "0" : maxSeqRow["Seq"].ToString();
                                                        }
                                                        if (maxSeq != "")
                                                        {
                                                            sequenceNum = (int.Parse(maxSeq) + 1).ToString();
                                                        }
                                                        recordorder["HeaderSequence"] = sequenceNum;
                                                        HeaderTemp ht = new HeaderTemp();
                                                        ht.EmployeeID = uploadEmployeeID;
                                                        ht.UID = uid;
                                                        ht.HeaderSequence = sequenceNum;
                                                        headerTemp.Add(ht);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                List<HeaderTemp> HT = new List<HeaderTemp>();
                                                // Detail rows find their header by both UID and
                                                // EmployeeID; the first matching entry supplies the
                                                // sequence, kept in uidTemp.
                                                HT = headerTemp.Where(y => y.UID == uid && y.EmployeeID == uploadEmployeeID).ToList();

                                                if (HT.Count() > 0)
                                                {
                                                    uidTemp = HT.First().HeaderSequence.ToString();
                                                    foreach (Dictionary<string, object> tblGetValue in recordUploadData)
                                                    {
                                                        Dictionary<string, object> recordorder = tblGetValue;
                                                        recordorder["HeaderSequence"] = uidTemp;
                                                    }
                                                }
                                                else
                                                {
                                                    // A detail row with no matching header reports
                                                    // UP0002 with 'uid,sheet' as parameter and is
                                                    // skipped.
                                                    SolreraMessage msgError = GetMessage.GetMessageWithParam("UP0002", user.LangId, uid + "," + sheetName);
                                                    var t2 = new { EmployeeID = uploadEmployeeID, Status = "Error", MessageID = "UP0002", Message = msgError.text, UID = "null" };
                                                    al.Add(t2);
                                                    errorcount++;
                                                    message.id = null;
                                                    message.text = null;
                                                    continue;
                                                }
                                            }
                                        }

                                        if (sheetName == "PHRPA0015")
                                        {
                                            // ini di bypass supaya nanti di sheet khusus bisa di handle..
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(resultMDDataField["EmployeeID"].ToString()))
                                            {


                                                string empIDupdate = resultMDDataField["EmployeeID"].ToString();


                                                // Sheets whose name contains 'RC' skip the
                                                // hired-employee check; others require
                                                // SystUtility.isEmpHired, else MD0008 and the row is
                                                // skipped.
                                                if (sheetName.IndexOf("RC") == -1)
                                                {
                                                    if (!SystUtility.isEmpHired(db, empIDupdate))
                                                    {
                                                        message = GetMessage.Get("MD0008", user.LangId);
                                                        var t = new
                                                        {
                                                            EmployeeID = resultMDDataField["EmployeeID"].ToString(),
                                                            Status = "Error",
                                                            MessageID = message.id,
                                                            Message = message.text
                                                        };
                                                        al.Add(t);
                                                        errorcount++;
                                                        message.id = null;
                                                        message.text = null;
                                                        continue;
                                                    }
                                                }

                                                // Header and detail records go through
                                                // SaveTableData, with the HeaderSequence set above.
                                                InsertData.Instance.SaveTableData(sheetName, recordUploadData, ActionSave.Insert, forceAction, simulate, Token, ref message);
                                                if (!String.IsNullOrWhiteSpace(message.text))
                                                {
                                                    // A failed header row is reported directly; its pair
                                                    // was already added to headerTemp, so its detail
                                                    // rows still find a sequence.
                                                    if (loopHeader == 0)
                                                    {
                                                        var t = new { EmployeeID = resultMDDataField["EmployeeID"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                                        al.Add(t);
                                                        errorcount++;
                                                        message.id = null;
                                                        message.text = null;
                                                    }
                                                    else
                                                    {
                                                        // A detail failure looks for its header's success
                                                        // entry by text. An anonymous object's ToString
                                                        // lists its properties as 'Name = value', so
                                                        // searching 'uidSeq = ' plus uid plus the sequence
                                                        // finds it: UID 'U7' with sequence '2' gives 'uidSeq
                                                        // = U72'. That entry is replaced in place by the
                                                        // UP0001 error, and one count moves from success to
                                                        // error.
                                                        int indeks = 0;
                                                        foreach (object varString in al)
                                                        {
                                                            hasHeader = varString.ToString().Contains("uidSeq = " + uid + uidTemp);
                                                            if (hasHeader)
                                                            {
                                                                SolreraMessage msgError = GetMessage.GetMessageWithParam("UP0001", user.LangId, uid + "," + sheetName + "," + message.text);
                                                                var t = new { EmployeeID = resultMDDataField["EmployeeID"].ToString(), Status = "Error", MessageID = "UP0001", Message = msgError.text };
                                                                al.Insert(indeks, t);
                                                                successcount--;
                                                                errorcount++;
                                                                al.RemoveAt(indeks + 1);
                                                                // Outside simulation every row with this employee,
                                                                // sequence and UID is deleted from each sheet's
                                                                // table, and all headerTemp entries with this UID
                                                                // are dropped, so later detail rows of that UID fail
                                                                // with UP0002.
                                                                if (!simulate)
                                                                {
                                                                    List<WhereClause> oClausesz = new List<WhereClause>();
                                                                    oClausesz.Add(new WhereClause { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = empIDupdate });
                                                                    oClausesz.Add(new WhereClause { FieldName = "HeaderSequence", Operator = WhereClauseOperator.Equal, TargetValue = uidTemp });
                                                                    oClausesz.Add(new WhereClause { FieldName = "UID", Operator = WhereClauseOperator.Equal, TargetValue = uid });
                                                                    String[] listSheets = listSheetName.Split(',');
                                                                    foreach (string sheets in listSheets)
                                                                    {
                                                                        db.DeleteData(sheets, oClausesz);

                                                                    }
                                                                    List<HeaderTemp> HT = new List<HeaderTemp>();
                                                                    HT = headerTemp.Where(h => h.UID != uid).ToList();
                                                                    headerTemp.Clear();
                                                                    headerTemp = HT;
                                                                }


                                                            }
                                                            if (hasHeader) break;
                                                            indeks++;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // uidSeq joins UID and sequence without a separator;
                                                    // it lets a later detail failure locate this entry.
                                                    var t2 = new { EmployeeID = resultMDDataField["EmployeeID"].ToString(), Status = "Success", MessageID = "", Message = "", uidSeq = uid + sequenceNum };
                                                    successcount++;
                                                    al.Add(t2);
                                                }
                                            }
                                        }



                                    }
                                }
                                else
                                {
                                    var t = new { EmployeeID = sheetName, Status = "Error", MessageID = message.id, Message = message.text };
                                    al.Add(t);
                                    errorcount++;
                                    message.id = null;
                                    message.text = null;
                                }
                                // loopHeader advances in step with the foreach, so dt[loopHeader]
                                // is always the sheet being read.
                                loopHeader++;
                            }
                        }
                        else
                        {
                            // Header table not registered: one 000005 message naming the sheet,
                            // and no rows are processed.
                            message = GetMessage.GetMessageWithParam("000005", user.LangId, "Header Table : " + sheetName + " not found");
                        }
                    }

                    else
                    {
                        #region Table Non SDATA
                        // Without a UID column only the first sheet is loaded; any later sheets
                        // are ignored.
                        foreach (DataRow dr in dt[0].Rows)
                        {

                            IEnumerable<Dictionary<string, object>> recordUploadData = GetData.Instance.ExtractMDDataFromDataRow(sheetName, dr, oMDDataField, resultMDDataField);

                            oMDDataField.Clear();

                            if (sheetName == "PHRPA0015")
                            {
                                // ini di bypass supaya nanti di sheet khusus bisa di handle..
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(resultMDDataField["EmployeeID"].ToString()))
                                {
                                    string empIDupdate = resultMDDataField["EmployeeID"].ToString();


                                    if (sheetName.IndexOf("RC") == -1)
                                    {
                                        if (!SystUtility.isEmpHired(db, empIDupdate))
                                        {
                                            message = GetMessage.Get("MD0008", user.LangId);
                                            var t = new
                                            {
                                                EmployeeID = resultMDDataField["EmployeeID"].ToString(),
                                                Status = "Error",
                                                MessageID = message.id,
                                                Message = message.text
                                            };
                                            al.Add(t);
                                            errorcount++;
                                            message.id = null;
                                            message.text = null;
                                            continue;
                                        }
                                    }
                                    // Each row is saved through SaveMasterData with the sheet's
                                    // table structure and keys.
                                    SolreraDataTable tbl = new SolreraDataTable(db, sheetName);
                                    List<TableStructure> table = tbl.FieldStructure = db.GetTableStructure(sheetName).ToList();
                                    TableCatalog catalog = db.GetTableCatalog(sheetName).FirstOrDefault();
                                    List<TableKey> tableKey = db.GetTableKey(sheetName).ToList();
                                    List<TableIndentity> tableIndentity = db.GetTableIndentity(sheetName).ToList();

                                    InsertData.Instance.SaveMasterData(db, tbl, sheetName, tableKey, table, recordUploadData, ActionSave.Insert, user, Token, forceAction, simulate, ref message);
                                    if (!String.IsNullOrWhiteSpace(message.text))
                                    {
                                        var t = new { EmployeeID = resultMDDataField["EmployeeID"].ToString(), Status = "Error", MessageID = message.id, Message = message.text };
                                        errorcount++;
                                        al.Add(t);
                                        message.id = null;
                                        message.text = null;
                                    }
                                    else
                                    {
                                        var t = new { EmployeeID = resultMDDataField["EmployeeID"].ToString(), Status = "Success", MessageID = "", Message = "" };
                                        successcount++;
                                        al.Add(t);
                                    }
                                }
                            }
                        }
                        #endregion
                    }

                }

            }
            catch (Exception e)
            {
                // Any escaping exception becomes 000005 with its text; entries recorded before it
                // are kept.
                message = GetMessage.GetMessageWithParam("000005", user.LangId, e.Message);
            }

            // VerifyResult is the same object as uploadresult, filled here just before it is
            // returned.
            UploadResult VerifyResult = uploadresult;
            VerifyResult.data = al;
            VerifyResult.totalError = errorcount;
            VerifyResult.totalSucces = successcount;
            VerifyResult.totalWarning = warningcount;
            VerifyResult.message = message;

            return VerifyResult;

        }
        #endregion
        /// <summary>
        /// Checks one record against the column definitions and stops at the first problem: err
        /// gets the message text and msgid its code, both empty when the record passes. For each
        /// field, in column order: required value, then a format check chosen by FormatRef (date,
        /// amount, amountencrypt, time, or plain length with an optional EmployeeID authorization
        /// check), then the SDATATABLEFIELD fixed-value list and the TableRef lookup. Fields
        /// missing from the record are skipped, and exceptions put their text in err.
        /// </summary>
        public void CekStandardValidasi(Boolean WithAuth, Dictionary<string, object> DataUpload, List<TableStructure> coloumns, UserData UserData, string TableName, IDatabase db, ref string err, ref string msgid)
        {
            Boolean e = false;
            // Both outputs are cleared first, so callers can test err alone for a pass.
            msgid = "";
            string AuthParam = "";
            err = "";
            try
            {
                SolreraMessage message;

                foreach (TableStructure tblstruct in coloumns)
                {
                    if (!e)
                    {
                        string valueFieldName = tblstruct.FieldName;
                        // Fields absent from the record are skipped entirely, including their
                        // required check.
                        if (DataUpload.ContainsKey(tblstruct.FieldName))
                        {
                            string valueFieldData = DataUpload[valueFieldName].ToString();
                            string valueFieldFormat = tblstruct.FormatRef;

                            // Primary keys, non-nullable and required columns must not be empty,
                            // except the four audit columns.
                            if (tblstruct.IsPrimaryKey || !tblstruct.AllowNull || tblstruct.IsRequired)
                            {
                                if (valueFieldData == "" && tblstruct.FieldName != "CreateBy" && tblstruct.FieldName != "CreateDate" && tblstruct.FieldName != "ChangeBy" && tblstruct.FieldName != "ChangeDate")
                                {
                                    msgid = "MDVAL23";
                                    message = GetMessage.GetMessageWithParam("MDVAL23", UserData.LangId, valueFieldName);
                                    err = message.text.ToString();
                                    e = true;
                                    break;
                                }
                            }
                            // Date rules: exactly eight characters, a nonzero integer, month at
                            // most 12, day at most 31 and at most 29 in February. '20240115'
                            // passes, '20241301' and '20240230' fail with MDDATE.
                            if (valueFieldFormat == "date" && !string.IsNullOrEmpty(valueFieldData))
                            {
                                if (valueFieldData.Length != 8)
                                {
                                    message = GetMessage.GetMessageWithParam("MDDATE", UserData.LangId, valueFieldName);
                                    err = message.text.ToString();
                                    msgid = "MDDATE";
                                    break;
                                }
                                int x = 0;
                                int.TryParse(valueFieldData, out x);
                                if (x == 0)
                                {
                                    message = GetMessage.GetMessageWithParam("MDDATE", UserData.LangId, valueFieldName);
                                    err = message.text.ToString();
                                    msgid = "MDDATE";
                                    break;
                                }
                                int year = 0;
                                int.TryParse(valueFieldData.Substring(0, 4), out year);
                                int month = 0;
                                int.TryParse(valueFieldData.Substring(4, 2), out month);
                                if (month > 12)
                                {
                                    message = GetMessage.GetMessageWithParam("MDDATE", UserData.LangId, valueFieldName);
                                    err = message.text.ToString();
                                    msgid = "MDDATE";
                                    break;
                                }
                                int day = 0;
                                int.TryParse(valueFieldData.Substring(6, 2), out day);
                                if (day <= 31)
                                {
                                    if (month == 2)
                                    {
                                        if (day > 29)
                                        {
                                            message = GetMessage.GetMessageWithParam("MDDATE", UserData.LangId, valueFieldName);
                                            err = message.text.ToString();
                                            msgid = "MDDATE";
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    message = GetMessage.GetMessageWithParam("MDDATE", UserData.LangId, valueFieldName);
                                    err = message.text.ToString();
                                    msgid = "MDDATE";
                                    break;
                                }
                            }
                            else if (valueFieldFormat == "amount" && !string.IsNullOrEmpty(valueFieldData))
                            {
                                //Cek data number
                                float x = 0;
                                // Amounts are checked for length only: a 9-character value fails a
                                // column whose Length is 8.
                                float.TryParse(valueFieldData, out x);
                                if (valueFieldData.Length > tblstruct.Length)
                                {
                                    message = GetMessage.GetMessageWithParam("MDCKLENGTH", UserData.LangId, valueFieldName + "$" + tblstruct.Length);
                                    err = message.text.ToString();
                                    break;
                                }
                            }
                            else if (valueFieldFormat == "amountencrypt" && !string.IsNullOrEmpty(valueFieldData))
                            {
                                float x = 0;
                                // Encrypted amounts here get the same length-only check as plain
                                // amounts.
                                float.TryParse(valueFieldData, out x);
                                if (valueFieldData.Length > tblstruct.Length)
                                {
                                    message = GetMessage.GetMessageWithParam("MDCKLENGTH", UserData.LangId, valueFieldName + "$" + tblstruct.Length);
                                    err = message.text.ToString();
                                    msgid = "MDCKLENGTH";
                                    break;
                                }
                            }
                            else if (valueFieldFormat == "time" && !string.IsNullOrEmpty(valueFieldData))
                            {
                                int x = 0;
                                // Times must be a nonzero integer and fit the length: '0830'
                                // passes a length of 4, 'ab12' fails with MDCKFORMAT.
                                int.TryParse(valueFieldData, out x);
                                if (x == 0)
                                {
                                    message = GetMessage.GetMessageWithParam("MDCKFORMAT", UserData.LangId, valueFieldName + "$ 2359");
                                    err = message.text.ToString();
                                    msgid = "MDCKFORMAT";
                                    break;
                                }
                                if (valueFieldData.Length > tblstruct.Length)
                                {
                                    message = GetMessage.GetMessageWithParam("MDCKLENGTH", UserData.LangId, valueFieldName + "$" + tblstruct.Length);
                                    err = message.text.ToString();
                                    msgid = "MDCKLENGTH";
                                    break;
                                }
                            }
                            else
                            {
                                // Plain fields are checked for length; 'ABCDEFGHIJ' fails a column
                                // of Length 8 with MDCKLENGTH and 'field$8'.
                                if (valueFieldData.Length > tblstruct.Length)
                                {
                                    message = GetMessage.GetMessageWithParam("MDCKLENGTH", UserData.LangId, valueFieldName + "$" + tblstruct.Length);
                                    err = message.text.ToString();
                                    msgid = "MDCKLENGTH";
                                    break;
                                }
                                // The authorization check runs only with WithAuth and only for the
                                // EmployeeID column; it also fills AuthParam, which the TableRef
                                // lookups below reuse.
                                if (tblstruct.FieldName == "EmployeeID" && WithAuth)
                                {
                                    List<WhereClause> oClauses = new List<WhereClause>();
                                    oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = TableName });
                                    var resMDConfig = db.GetData("PCMEPMDLIST", oClauses);
                                    // A table missing from PCMEPMDLIST makes FirstOrDefault null;
                                    // the exception is caught below and its text becomes err.
                                    string mdChangeFlag = resMDConfig.FirstOrDefault()["ModuleType"].ToString();
                                    oClauses.Clear();
                                    oClauses.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHRPA_IMPORT_MODULE" });
                                    oClauses.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = mdChangeFlag });
                                    var AuthParamData = db.GetData("PCMEPGENPARAM", oClauses);
                                    if (AuthParamData.Count() > 0)
                                    {
                                        AuthParam = AuthParamData.FirstOrDefault()["Value1"].ToString();
                                    }
                                    if (AuthParam != "")
                                    {
                                        AuthObject auth = new AuthObject();
                                        List<Dictionary<string, object>> empAuth = auth.ListEmpIDAuth(AuthParam, UserData.Token);
                                        if (empAuth.Count() == 0)
                                        {
                                        }
                                        else
                                        {
                                            // The allowed IDs arrive as one comma-separated string
                                            // with spaces stripped: 'E01, E02' allows exactly E01
                                            // and E02. An empty list imposes no restriction.
                                            string empIDAuth = empAuth.FirstOrDefault()["EmployeeID"].ToString().Replace(" ", "");
                                            if (!empIDAuth.Split(',').Contains(valueFieldData))
                                            {
                                                message = GetMessage.GetMessageWithParam("MDCKAUTHORIZATION", UserData.LangId, tblstruct.FieldName + "$" + valueFieldData);
                                                err = message.text.ToString();
                                                msgid = "MDCKAUTHORIZATION";
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // Fixed-value and reference checks apply only to non-empty values.
                            if (valueFieldData != "")
                            {
                                List<WhereClause> oClauses = new List<WhereClause>();
                                oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = TableName });
                                oClauses.Add(new WhereClause { FieldName = "FieldName", Operator = WhereClauseOperator.Equal, TargetValue = tblstruct.FieldName });
                                IEnumerable<Dictionary<string, object>> fixedData = db.GetData("SDATATABLEFIELD", oClauses);
                                if (fixedData.Count() > 0)
                                {
                                    Dictionary<string, object> fixedDataField = fixedData.FirstOrDefault();
                                    string fixedValueField = fixedDataField["FixedValue"].ToString();
                                    if (!string.IsNullOrEmpty(fixedValueField))
                                    {
                                        // The value passes when the FixedValue text contains it
                                        // followed by '='; value '02' passes whenever '02='
                                        // appears anywhere in the text.
                                        if (!fixedValueField.Contains(valueFieldData + "="))
                                        {
                                            message = GetMessage.GetMessageWithParam("MDCKCOMBO", UserData.LangId, valueFieldData + " $" + tblstruct.FieldName);
                                            msgid = "MDCKCOMBO";
                                            err = message.text.ToString();
                                            e = true;
                                            break;
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(tblstruct.TableRef))
                                {
                                    // The reference table's column flagged ValueField '1' is the
                                    // key to match; without such a column the reference check is
                                    // skipped.
                                    List<TableStructure> tableStructureRef = db.GetTableStructure(tblstruct.TableRef).ToList();
                                    List<TableStructure> tableStructureRefResult = tableStructureRef.Where(x => x.ValueField == "1").ToList();
                                    if (tableStructureRefResult.Count() > 0)
                                    {

                                        string refValueField = tableStructureRefResult.FirstOrDefault().FieldName;
                                        IEnumerable<Dictionary<string, string>> GetResStore = new List<Dictionary<string, string>>();
                                        string tblOri = tblstruct.TableRef;

                                        oClauses.Clear();
                                        oClauses.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tblstruct.TableRef });
                                        // SDATATABLE must have a row for the referenced table;
                                        // otherwise FirstOrDefault is null, the indexing throws,
                                        // and err receives the exception text.
                                        Dictionary<string, object> storeTable = db.GetData("SDATATABLE", oClauses).FirstOrDefault();
                                        // A table type other than '01' is read through its data
                                        // source: when SDATASOURCE gives a TableName for the
                                        // StoreTable, that table and its own key column replace
                                        // the referenced ones.
                                        if (storeTable["TableType"].ToString() != "01")
                                        {
                                            oClauses.Clear();
                                            oClauses.Add(new WhereClause { FieldName = "DataSourceName", Operator = WhereClauseOperator.Equal, TargetValue = storeTable["StoreTable"].ToString() });
                                            IEnumerable<Dictionary<string, object>> dataSource = db.GetData("SDATASOURCE", oClauses);
                                            if (dataSource.Count() > 0)
                                            {
                                                if (dataSource.FirstOrDefault()["TableName"].ToString() != "")
                                                {
                                                    tblOri = dataSource.FirstOrDefault()["TableName"].ToString();
                                                    List<TableStructure> tableStructureRefTemp = db.GetTableStructure(tblOri).ToList();
                                                    List<TableStructure> tableStructureRefResultTemp = tableStructureRefTemp.Where(x => x.ValueField == "1").ToList();
                                                    if (tableStructureRefResultTemp.Count() > 0)
                                                    {
                                                        refValueField = tableStructureRefResultTemp.FirstOrDefault().FieldName;
                                                    }
                                                }
                                            }
                                        }
                                        // With WithAuth the rows come from GetStoreAuth under
                                        // AuthParam, which holds a value only if the EmployeeID
                                        // column came earlier in column order; otherwise it is
                                        // passed as ''.
                                        if (WithAuth)
                                        {
                                            GetResStore = GetData.Instance.GetStoreAuth(tblOri, "", AuthParam, UserData.Token);
                                        }
                                        else
                                        {
                                            GetResStore = GetData.Instance.GetStore(tblOri, "", UserData.Token);
                                        }
                                        // The value must equal the key column of some row exactly;
                                        // no match reports MDCKCOMBO with 'value $table'.
                                        var resultRef2 = GetResStore.AsParallel().Where(a => a[refValueField].ToString() == valueFieldData).ToList();
                                        if (resultRef2.Count() == 0)
                                        {
                                            message = GetMessage.GetMessageWithParam("MDCKCOMBO", UserData.LangId, valueFieldData + " $" + tblstruct.TableRef);
                                            err = message.text.ToString();
                                            msgid = "MDCKCOMBO";
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // An exception ends validation with its text in err; msgid keeps any code set
                // before it.
                err = ex.Message;
            }
        }
        #region Upload Init Pay Cumm
        /// <summary>
        /// Loads initial cumulative payroll figures from an INITPAYCUM sheet and writes four rows
        /// into tableName for each valid record: regular and irregular taxable income and regular
        /// and irregular tax, each under a wage type code read from payroll parameters. A record
        /// succeeds only when all four saves succeed.
        /// </summary>
        public UploadResult UploadInitPayCumm(string tableName, string tmpFilePath, string Token, bool forceAction, bool simulate, ref SolreraMessage message)
        {
            IDatabase db = DatabaseFactory.Create();
            ArrayList al = new ArrayList();
            Dictionary<string, object> oORMDataField = new Dictionary<string, object>();
            Dictionary<string, object> resultORMDataField = new Dictionary<string, object>();
            List<Dictionary<string, object>> colData = new List<Dictionary<string, object>>();


            string errorMessage = string.Empty;
            SolreraResult result = new SolreraResult();
            UploadResult uploadresult = new UploadResult();
            result.success = true;
            string ServerDateTime = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today);
            UserData user = UserData.GetByToken(Token);
            // Today's date in the DB14 form, used as CreateDate and ChangeDate of every row
            // written.
            string PeriodYear = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Today);
            string AuthParam = "";
            SolreraMessage msgError = new SolreraMessage();
            int reccount = 1;
            int successcount = 0;
            int errorcount = 0;
            int warningcount = 0;

            try
            {
                Business.PY.PY py = new Business.PY.PY();

                // A read error becomes 000005 and is thrown, so no row is processed.
                DataTable dt = GetData.Instance.GetDataFromExcel(tmpFilePath, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, errorMessage);
                    throw new Exception(errorMessage);
                }
                #region cek ada gak ini column
                // Every INITPAYCUM field must be a sheet column; a null table passes this loop and
                // is reported just below.
                List<TableStructure> tableStructure = db.GetTableStructure("INITPAYCUM").ToList();
                foreach (TableStructure tbStruct in tableStructure)
                {
                    if (dt == null || dt.Columns.Contains(tbStruct.FieldName))
                    {
                        continue;
                    }
                    else
                    {
                        message = GetMessage.GetMessageWithParam("MDCKCOL", user.LangId, tbStruct.FieldName);
                        uploadresult.message = message;
                        throw new Exception(errorMessage);
                    }

                }
                #endregion
                if (dt == null)
                {
                    message = GetMessage.GetMessageWithParam("000005", user.LangId, "Unexpected File Format or Template.");
                }
                else
                {


                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows are read against the INITPAYCUM structure, and the first record
                        // supplies all figures.
                        IEnumerable<Dictionary<string, object>> recordUploadData = GetData.Instance.ExtractMDDataFromDataRow("INITPAYCUM", dr, oORMDataField, resultORMDataField);
                        Dictionary<string, object> bodyRecord = recordUploadData.FirstOrDefault();

                        oORMDataField.Clear();

                        // The figures are trimmed text; each must be non-empty for the record to
                        // be saved.
                        string empIDtoUpdate = bodyRecord["EmployeeID"].ToString().Trim();
                        string periodToUpdate = bodyRecord["LastPeriod"].ToString().Trim();
                        string tot_reg = bodyRecord["TotReg"].ToString().Trim();
                        string tot_irreg = bodyRecord["TotIrreg"].ToString().Trim();
                        string reg_nontax = bodyRecord["RegNonTax"].ToString().Trim();
                        string pretaxded = bodyRecord["PreTaxDed"].ToString().Trim();
                        string irreg_nontax = bodyRecord["IrregNonTax"].ToString().Trim();
                        string func_cost_reg = bodyRecord["FuncCostReg"].ToString().Trim();
                        string func_cost_irreg = bodyRecord["FuncCostIrreg"].ToString().Trim();
                        string tax_reg = bodyRecord["TaxReg"].ToString().Trim();
                        string tax_irreg = bodyRecord["TaxIrreg"].ToString().Trim();
                        // The dictionary filled by the extraction is emptied and rebuilt so that
                        // only the columns added below are written.
                        resultORMDataField.Clear();


                        // LastPeriod must be six characters, year then month: '202403' gives
                        // PayPeriodYear and RunPeriodYear '2024' and PayPeriodMonth and
                        // RunPeriodMonth '03'.
                        if (!string.IsNullOrEmpty(empIDtoUpdate) &&
                            !string.IsNullOrEmpty(periodToUpdate) && periodToUpdate.Length == 6 &&
                            !string.IsNullOrEmpty(tot_reg) &&
                            !string.IsNullOrEmpty(tot_irreg) &&
                            !string.IsNullOrEmpty(reg_nontax) &&
                            !string.IsNullOrEmpty(pretaxded) &&
                            !string.IsNullOrEmpty(irreg_nontax) &&
                            !string.IsNullOrEmpty(func_cost_reg) &&
                            !string.IsNullOrEmpty(func_cost_irreg) &&
                            !string.IsNullOrEmpty(tax_reg) &&
                            !string.IsNullOrEmpty(tax_irreg))
                        {
                            resultORMDataField.Add("EmployeeID", empIDtoUpdate);
                            resultORMDataField.Add("PayPeriodMonth", periodToUpdate.Substring(4, 2));
                            resultORMDataField.Add("PayPeriodYear", periodToUpdate.Substring(0, 4));
                            resultORMDataField.Add("RunPeriodMonth", periodToUpdate.Substring(4, 2));
                            resultORMDataField.Add("RunPeriodYear", periodToUpdate.Substring(0, 4));
                            // Fixed values for every written row: SplitIndicator '1', Number '1',
                            // currency IDR and Flag 'D'.
                            resultORMDataField.Add("SplitIndicator", "1");
                            resultORMDataField.Add("Number", "1");
                            resultORMDataField.Add("Currency", "IDR");
                            resultORMDataField.Add("Flag", "D");
                            // The uploading user is recorded as both creator and last changer.
                            resultORMDataField.Add("CreateBy", user.UserName);
                            resultORMDataField.Add("ChangeBy", user.UserName);
                            resultORMDataField.Add("CreateDate", PeriodYear);
                            resultORMDataField.Add("ChangeDate", PeriodYear);

                            //Cal Incoume
                            string taxableIncRegCode = py.GetPayrollParam("", "", "REGTAXABLEINCOME");
                            // Each of the four wage type codes is looked up by its parameter name
                            // with empty first and second arguments.
                            string taxableIRegCode = py.GetPayrollParam("", "", "IRREGTAXABLEINCOME");
                            string monthTaxableRegCode = py.GetPayrollParam("", "", "MONTHREGTAX");
                            string monthTaxableIRegCode = py.GetPayrollParam("", "", "MONTHIREGTAX");

                            // Regular taxable income is TotReg minus RegNonTax, PreTaxDed and
                            // FuncCostReg: 10,000,000 − 1,000,000 − 500,000 − 250,000 = 8,250,000.
                            // The irregular one is TotIrreg minus IrregNonTax and FuncCostIrreg,
                            // without a pre-tax deduction. Decimal.Parse throws on non-numeric
                            // text, and the catch then ends the whole upload.
                            decimal taxableIncReg = Decimal.Parse(tot_reg) - Decimal.Parse(reg_nontax) - Decimal.Parse(pretaxded) - Decimal.Parse(func_cost_reg);
                            decimal taxableIncIReg = Decimal.Parse(tot_irreg) - Decimal.Parse(irreg_nontax) - Decimal.Parse(func_cost_irreg);
                            // Both tax figures are taken as uploaded, without deductions.
                            decimal taxableTaxReg = Decimal.Parse(tax_reg);
                            decimal taxableTaxIReg = Decimal.Parse(tax_irreg);

                            // Each of the four amounts is turned into text and passed through
                            // SQLUtil.SEN with the same fixed second argument; that result is
                            // stored as both Rate and Amount.
                            string taxableReg = SoldeVex.PriveBex.Core.Security.SQLUtil.SEN(taxableIncReg.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                            string taxableIReg = SoldeVex.PriveBex.Core.Security.SQLUtil.SEN(taxableIncIReg.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                            string taxableRegx = SoldeVex.PriveBex.Core.Security.SQLUtil.SEN(taxableTaxReg.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                            string taxableIRegx = SoldeVex.PriveBex.Core.Security.SQLUtil.SEN(taxableTaxIReg.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");

                            //Save data

                            SolreraMessage message1 = new SolreraMessage();
                            // The same dictionary serves all four saves: WageType, Rate and Amount
                            // are removed and re-added before each one, and a new one-element list
                            // is built around it, so each save writes the current values.
                            resultORMDataField.Remove("WageType");
                            resultORMDataField.Remove("Rate");
                            resultORMDataField.Remove("Amount");
                            resultORMDataField.Add("WageType", taxableIncRegCode);
                            resultORMDataField.Add("Rate", taxableReg);
                            resultORMDataField.Add("Amount", taxableReg);
                            colData = new List<Dictionary<string, object>>();
                            colData.Add(resultORMDataField);

                            InsertData.Instance.SaveTableData(tableName, colData, ActionSave.Insert, forceAction, simulate, Token, ref message1);
                            // Each save gets its own message, so its outcome is judged separately
                            // and its text is kept for the combined error.
                            SolreraResult resData1 = new SolreraResult { message = message1, success = String.IsNullOrWhiteSpace(message1.text) };



                            SolreraMessage message2 = new SolreraMessage();

                            resultORMDataField.Remove("WageType");
                            resultORMDataField.Remove("Rate");
                            resultORMDataField.Remove("Amount");
                            resultORMDataField.Add("WageType", taxableIRegCode);
                            resultORMDataField.Add("Rate", taxableIReg);
                            resultORMDataField.Add("Amount", taxableIReg);
                            colData = new List<Dictionary<string, object>>();
                            colData.Add(resultORMDataField);

                            InsertData.Instance.SaveTableData(tableName, colData, ActionSave.Insert, forceAction, simulate, Token, ref message2);
                            SolreraResult resData2 = new SolreraResult { message = message2, success = String.IsNullOrWhiteSpace(message2.text) };


                            SolreraMessage message3 = new SolreraMessage();

                            resultORMDataField.Remove("WageType");
                            resultORMDataField.Remove("Rate");
                            resultORMDataField.Remove("Amount");
                            resultORMDataField.Add("WageType", monthTaxableRegCode);
                            resultORMDataField.Add("Rate", taxableRegx);
                            resultORMDataField.Add("Amount", taxableRegx);
                            colData = new List<Dictionary<string, object>>();
                            colData.Add(resultORMDataField);

                            InsertData.Instance.SaveTableData(tableName, colData, ActionSave.Insert, forceAction, simulate, Token, ref message3);
                            SolreraResult resData3 = new SolreraResult { message = message3, success = String.IsNullOrWhiteSpace(message3.text) };


                            SolreraMessage message4 = new SolreraMessage();

                            resultORMDataField.Remove("WageType");
                            resultORMDataField.Remove("Rate");
                            resultORMDataField.Remove("Amount");
                            resultORMDataField.Add("WageType", monthTaxableIRegCode);
                            resultORMDataField.Add("Rate", taxableIRegx);
                            resultORMDataField.Add("Amount", taxableIRegx);
                            colData = new List<Dictionary<string, object>>();
                            colData.Add(resultORMDataField);

                            InsertData.Instance.SaveTableData(tableName, colData, ActionSave.Insert, forceAction, simulate, Token, ref message4);
                            SolreraResult resData4 = new SolreraResult { message = message4, success = String.IsNullOrWhiteSpace(message4.text) };

                            // The entry's MessageID and Message come from the method's message,
                            // not from the four saves.
                            if (resData1.success && resData2.success && resData3.success && resData4.success)
                            {
                                var t = new { No = reccount, ID = empIDtoUpdate, Status = "Success", MessageID = message.id, Message = message.text };
                                successcount++;
                                al.Add(t);
                            }
                            else
                            {
                                // On failure the four save texts are joined with ' # ' in save
                                // order, empty texts included.
                                var t = new { No = reccount, ID = empIDtoUpdate, Status = "Error", MessageID = message.id, Message = resData1.message.text + " # " + resData2.message.text + " # " + resData3.message.text + " # " + resData4.message.text };
                                errorcount++;
                                al.Add(t);
                            }

                        }
                        else
                        {
                            // A record with a missing figure or a LastPeriod not six characters
                            // long gets a short error entry and no saves.
                            var t = new { Record = "Record ke-" + reccount, Message = "Few fields are empty.", Status = "Error" };
                            errorcount++;
                            al.Add(t);
                        }
                        // Incremented for every row, valid or not, so the numbering follows sheet
                        // order.
                        reccount++;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including an unparsable figure or a missing column, becomes
                // 000005 with its text; entries recorded before it are kept.
                message = GetMessage.GetMessageWithParam("000005", user.LangId, e.Message);
            }
            uploadresult.data = al;
            uploadresult.totalError = errorcount;
            uploadresult.totalSucces = successcount;
            uploadresult.totalWarning = warningcount;
            uploadresult.message = message;
            return uploadresult;
        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value stays inside the quoted literals of the
        /// hand-built SQL: ab'c becomes ab''c. A null input returns null, which string
        /// concatenation then adds as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

/*
 * Applies one save request (insert, update, delete or delimit) to a table whose rows carry a start
 * and end date, with the rules chosen by the time-constraint code N1, N2, N3 or A0. It first
 * normalises numbers in the first incoming row and can encrypt Rate and Amount for two tables.
 * Each branch then turns keyEntity into WhereClause filters, queries rows of the same entity, and
 * stages its work on sysData's delete, update and new-row lists. SaveNonCommit is called after
 * each staging. Under N1 and N2 an insert cuts overlapping periods so the new row fits between
 * them. N3 keeps several rows per entity numbered by Sequence, and A0 replaces rows by key without
 * any date arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Service.Data.Contract;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Core.Util;
using System.Threading;
using System.Globalization;
using SoldeVex.PriveBex.HR.SysData;
using SoldeVex.PriveBex.Core.ExportImportExcel;
using SoldeVex.PriveBex.Core.Application.Message;
namespace SoldeVex.PriveBex.Data.Element
{  
    public partial class InsertData
    {
        /// <summary>
        /// keyEntity and the first dictionary in Idata are changed in place: date keys and Sequence
        /// are removed, some are later re-added, and numbers and Sequence are rewritten, so the
        /// caller sees these changes. Failures are raised as exceptions carrying the localised text
        /// that was also stored in message. The ifs on timeconstraint and on action are separate
        /// statements, but string and enum equality lets only one branch of each run.
        /// </summary>
        public static void UpdateUsingTimeconstraint(IDatabase db, SolreraDataTable sysData, string tableName, string timeconstraint, string startDatePropKey, string endDatePropKey, IEnumerable<TableKey> columnKeys, IEnumerable<TableStructure> columnFields, Dictionary<string, object> keyEntity, IEnumerable<Dictionary<string, object>> Idata, ActionSave action, UserData user,string Token,bool forceAction, bool simulate,ref SolreraMessage message)
        {
            // Taken before any AuditData call; N2's insert path later copies CreateDate and
            // CreateBy from this dictionary onto every incoming row.
            Dictionary<string, object> single = new Dictionary<string, object>();
            single = Idata.FirstOrDefault();
            // With en-US, decimal.Parse and ToString below use '.' as the decimal separator. The
            // culture stays set on the thread after the method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Dictionary<string, object> currentData = new Dictionary<string, object>();
            // currentData is the same dictionary object as the first element of Idata, so writes
            // through it change the row that is later staged.
            currentData = Idata.FirstOrDefault();
            // Clears staged rows left from an earlier call, so the first SaveNonCommit here does
            // not carry them. Null lists are skipped, not created.
            if (sysData.DeleteDataRows != null) { sysData.DeleteDataRows.Clear(); }
            if (sysData.UpdateDataRows != null) { sysData.UpdateDataRows.Clear(); }
            if (sysData.NewDataRows != null) { sysData.NewDataRows.Clear(); }

            // For these five tables only Amount is normalised. Other numeric columns are left as
            // they arrive.
            if (tableName=="PHRPA0004" || tableName=="PHRPA0005" || tableName=="PHRPA0032" || tableName=="PHRPA0033" || tableName=="PHRPA0034")
            {

                // Only null becomes "0". An empty or non-numeric Amount makes decimal.Parse throw,
                // and a row with no Amount key throws KeyNotFoundException.
                var strvalue = currentData["Amount"] != null ? currentData["Amount"].ToString() : "0";
                decimal jenisgaji = decimal.Parse(strvalue);                
                // Round-tripping through decimal normalises the text. For example, "1,500" parses
                // as 1500 under en-US and is stored as "1500".
                currentData["Amount"] = jenisgaji.ToString();
            
            }
            else
            {
                // Every NumberInt column present in the row is rewritten as a decimal string.
                // Absent columns are skipped and not added.
                foreach (var item in columnFields)
                {
                    if (item.FieldDataType == DataType.NumberInt)
                    {
                        var fieldEntries = currentData.Where(p => p.Key == item.FieldName);
                        if (fieldEntries.Count() > 0)
                        {
                            var fieldValue = currentData[item.FieldName] != null ? currentData[item.FieldName].ToString() : "0";
                            // Null and empty both count as zero here. For example, "" becomes "0",
                            // "007" becomes "7", and "12.50" stays "12.50" because decimal keeps
                            // its scale.
                            if (fieldValue == "")
                            {
                                fieldValue = "0";
                            }
                            decimal jenisgaji = decimal.Parse(fieldValue);
                            currentData[item.FieldName] = jenisgaji.ToString();
                        }
                    }
                }
            }


            // Encryption runs only when the application setting EncDataImp is exactly "1", and
            // only for the two tables tested next. It runs after normalisation, so the encrypted
            // text is of the normalised number.
            if (SystUtility.GetAppSet("EncDataImp") == "1")
            {
                if (tableName == "PHRPA0004" || tableName == "PHRPA0005")
                {
                    // A row without a Rate column gets "0" here. That value is still passed
                    // through SQLUtil.SEN below but is never written back.
                    string rate = currentData.Keys.Contains("Rate")? currentData["Rate"].ToString():"0";
                    string amount = currentData["Amount"] != null ? currentData["Amount"].ToString() : "";
                    decimal d;
                    // A non-numeric Amount only puts CM0002 into message. Execution does not stop,
                    // and the value is still encrypted and saved.
                    if (!Decimal.TryParse(amount, out d))
                    {                        
                        message = GetMessage.Get("CM0002", user.LangId.ToString());                        
                    }
                    rate = SQLUtil.SEN(rate, "ENCRYPTION_KEY_PLACEHOLDER");

                    // An empty Amount is left as the empty string, not encrypted.
                    if (amount != "")
                    {
                        amount = SQLUtil.SEN(amount, "ENCRYPTION_KEY_PLACEHOLDER");
                        
                    }
                    // Rate is written back only when the row already had the column, so no new
                    // column is added to the row.
                    if(currentData.Keys.Contains("Rate"))
                    currentData["Rate"] = rate;
                    currentData["Amount"] = amount;
                }
            }

            // N1 keeps one row per period. An insert trims or removes overlapping periods, and a
            // delete stretches a neighbour over the gap. Delimit is refused.
            if (timeconstraint == "N1")
            {
                // Sequence is dropped from the key so that matching covers every sequence of the
                // entity.
                if (columnKeys.Select(x => x.Field).Contains("Sequence") == true)
                {
                    keyEntity.Remove("Sequence");
                }

                if (action == ActionSave.Insert)
                {

                    // Without the dates, the key matches every period of the same entity. The
                    // overlap queries below depend on that.
                    keyEntity.Remove(startDatePropKey);
                    keyEntity.Remove(endDatePropKey);

                    Idata = AuditData(Idata, user, action);

                    List<WhereClause> dkey = new List<WhereClause>();

                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    // The count decides between a plain insert and the overlap handling. It is
                    // parsed from its string form, so whatever type the call returns must print as
                    // an integer.
                    var countDup = db.GetDataCountExistRecord(tableName, dkey);

                    int recDup = int.Parse(countDup.ToString());

                    if (recDup == 0)
                    {


                        // This checks columnFields, the table's columns, not columnKeys, so any
                        // table with a Sequence column gets "1" on a first insert.
                        if (columnFields.Select(x => x.FieldName).Contains("Sequence") == true)
                        {
                            currentData.Remove("Sequence");
                            currentData.Add("Sequence", "1");
                        }

                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);


                    }
                    else
                    {
                        string[] ColNotSameValue = new string[] { };

                        // recInBetween holds rows lying wholly inside the new period: their start
                        // is on or after the new start and their end is on or before the new end.
                        // These rows are deleted outright.
                        List<WhereClause> dkeyTS = new List<WhereClause>();
                        dkeyTS.AddRange(dkey);
                        dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.GreaterOrEqual, TargetValue = currentData[startDatePropKey].ToString() });
                        dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.LesserOrEqual, TargetValue = currentData[endDatePropKey].ToString() });

                        var recInBetween = db.GetData(tableName, dkeyTS);

                        dkeyTS.Clear();
                        dkeyTS.AddRange(dkey);
                        // startD holds rows that begin before the new start and are still open on
                        // it. These rows are kept but cut to end the day before the new start.
                        dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.Lesser, TargetValue = currentData[startDatePropKey].ToString() });
                        dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.GreaterOrEqual, TargetValue = currentData[startDatePropKey].ToString() });

                        var startD = db.GetData(tableName, dkeyTS);

                        dkeyTS.Clear();
                        dkeyTS.AddRange(dkey);
                        // endD holds rows that run past the new end and begin on or before it.
                        // These rows are kept but moved to start the day after the new end. A row
                        // covering the whole new period matches both startD and endD.
                        dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.Greater, TargetValue = currentData[endDatePropKey].ToString() });
                        dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.LesserOrEqual, TargetValue = currentData[endDatePropKey].ToString() });

                        var endD = db.GetData(tableName, dkeyTS);

                        // Example: the stored row runs 1 Jan to 31 Dec and the new row runs 1 Jun
                        // to 31 Aug. Nothing lies wholly inside. The old row is cut to 1 Jan to 31
                        // May, a copy of it runs 1 Sep to 31 Dec, and then the new row is
                        // inserted, giving three periods.
                        if (recInBetween.Count() > 0)
                        {
                            sysData.DeleteDataRows = recInBetween.ToList();
                            sysData.SaveNonCommit(Token);
                        }
                        if (startD.Count() > 0)
                        {
                            var dataProcess = startD;
                            // The audit fields are set on the copy used for reinsertion. The rows
                            // are then deleted and reinserted rather than updated, because the end
                            // date changes.
                            dataProcess = AuditData(dataProcess, user, ActionSave.Update);
                            sysData.DeleteDataRows = startD.ToList();
                            sysData.SaveNonCommit(Token);
                            // The day before the new start. Only the first row of dataProcess gets
                            // the new end date; every row in it is reinserted.
                            DateTime newEndD = DateConverter.Instance.DateStrDB8ToDatetime(currentData[startDatePropKey].ToString()).AddDays(-1);
                            var rowPick = dataProcess.FirstOrDefault();
                            if (rowPick.ContainsKey(endDatePropKey))
                            {
                                rowPick[endDatePropKey] = DateConverter.Instance.DatetimeToDateStrDB8(newEndD);
                            }
                            // The delete list is emptied before the reinsert so the next save is
                            // not handed the rows just deleted.
                            sysData.DeleteDataRows.Clear();
                            sysData.NewDataRows = dataProcess.ToList();
                            sysData.SaveNonCommit(Token);
                        }
                        if (endD.Count() > 0)
                        {
                            var dataProcess = endD;
                            dataProcess = AuditData(dataProcess, user, ActionSave.Update);
                            // The key columns and both dates are left out of the comparison with
                            // the startD row. Those columns are expected to differ or are compared
                            // separately through the start date.
                            List<string> colNotSame = new List<string>();
                            foreach (var item in keyEntity)
                            {
                                colNotSame.Add(item.Key);
                            }
                            colNotSame.Add(startDatePropKey);
                            colNotSame.Add(endDatePropKey);
                            // When the right-hand row is another period than the left-hand row
                            // (another start date), or differs from it on any column other than
                            // the keys and dates, the old row is deleted before its remainder is
                            // reinserted. When it is the same row, it was already deleted in the
                            // startD step.
                            if ((startD.Count() == 0))
                            {
                                sysData.DeleteDataRows = endD.ToList();
                                sysData.SaveNonCommit(Token);
                            }
                            else
                            {
                                if (!SystUtility.DataEqual(endD, startD, colNotSame.ToArray()) || endD.First()[startDatePropKey].ToString() != startD.First()[startDatePropKey].ToString())
                                {
                                    sysData.DeleteDataRows = endD.ToList();
                                    sysData.SaveNonCommit(Token);
                                }
                            }
                            // The day after the new end becomes the start of the remaining tail of
                            // the row.
                            DateTime newStartD = DateConverter.Instance.DateStrDB8ToDatetime(currentData[endDatePropKey].ToString()).AddDays(1);
                            var rowPick = dataProcess.FirstOrDefault();
                            if (rowPick.ContainsKey(startDatePropKey))
                            {
                                rowPick[startDatePropKey] = DateConverter.Instance.DatetimeToDateStrDB8(newStartD);
                            }
                            sysData.DeleteDataRows.Clear();
                            sysData.NewDataRows = dataProcess.ToList();
                            sysData.SaveNonCommit(Token);
                        }

                        // The incoming rows are saved last, after the neighbours have been
                        // trimmed, so they fill the gap that was cleared for them.
                        if (sysData.DeleteDataRows != null) { sysData.DeleteDataRows.Clear(); }
                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }

                }
                // An update may move the start date or the end date, but not both. Under N1 the
                // key keeps its dates, so the row is matched on its exact original period.
                if (action == ActionSave.Update)
                {

                    Idata = AuditData(Idata, user, action);

                    // Both dates differing from the key's original values means the period itself
                    // changed, and the update is rejected with CM0003.
                    if (keyEntity[startDatePropKey].ToString() != currentData[startDatePropKey].ToString() && keyEntity[endDatePropKey].ToString() != currentData[endDatePropKey].ToString())
                    {
                        message = GetMessage.Get("CM0003", user.LangId);
                        throw new Exception(message.text.ToString());
                    }
                    List<WhereClause> dkey = new List<WhereClause>();
                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);
                    int recDup = int.Parse(countDup.ToString());

                    // When nothing matches the key with its dates, the update becomes an insert.
                    // Sequence was already removed from keyEntity above, but this checks
                    // columnKeys, so a keyed Sequence column still gets "1".
                    if (recDup == 0)
                    {

                        if (columnKeys.Select(x => x.Field).Contains("Sequence") == true)
                        {
                            currentData.Remove("Sequence");
                            currentData.Add("Sequence", "1");
                        }

                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                    else
                    {
                        string[] ColNotSameValue = new string[] { };

                        List<WhereClause> dkeyTS = new List<WhereClause>();
                        dkeyTS.AddRange(dkey);
                        // The same key filter as the count is read again. When it returns nothing,
                        // the update is rejected with CM0004 rather than staged.
                        var recInBetween = db.GetData(tableName, dkeyTS); ;

                        if (recInBetween.Count() == 0)
                        {
                            message = GetMessage.Get("CM0004", user.LangId);
                            throw new Exception(message.text.ToString());
                        }

                        sysData.UpdateDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                }
                // The given rows are deleted first. The neighbour search then uses the key without
                // dates, with the deleted row's original period kept in the two locals.
                if (action == ActionSave.Delete)
                {
                    string[] ColNotSameValue = new string[] { };
                    sysData.DeleteDataRows = Idata.ToList();
                    sysData.SaveNonCommit(Token);

                    string originStartDate = keyEntity[startDatePropKey].ToString();
                    string OriginEndDate = keyEntity[endDatePropKey].ToString();

                    keyEntity.Remove(startDatePropKey);
                    keyEntity.Remove(endDatePropKey);
                    List<WhereClause> dkey = new List<WhereClause>();
                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);
                    int recDup = int.Parse(countDup.ToString());

                    // When the entity has no rows at all under the date-free key, CM0005 is
                    // thrown.
                    if (recDup == 0)
                    {
                        message = GetMessage.Get("CM0005", user.LangId);
                        throw new Exception(message.text.ToString());
                    }

                    List<WhereClause> dkeyTS = new List<WhereClause>();
                    dkeyTS.AddRange(dkey);
                    // before holds every row of the entity that ends before the deleted period
                    // starts. All of them are deleted and reinserted, but only the latest one is
                    // changed.
                    dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.Lesser, TargetValue = originStartDate.ToString() });
                    var before = db.GetData(tableName, dkeyTS);
                    if (before.Count() > 0)
                    {
                        var before1 = before;
                        before1 = AuditData(before1, user, ActionSave.Update);
                        sysData.DeleteDataRows = before.ToList();
                        sysData.SaveNonCommit(Token);

                        DateTime newEndD = DateConverter.Instance.DateStrDB8ToDatetime(OriginEndDate);
                        // The latest earlier row is chosen by start date, and its end is set to
                        // the deleted row's end. Example: with periods Jan–Mar, Apr–Jun and
                        // Jul–Dec, deleting Apr–Jun makes the first row run Jan–Jun.
                        var rowPick = before1.OrderByDescending(x => x[startDatePropKey]).FirstOrDefault();
                        if (rowPick.ContainsKey(endDatePropKey))
                        {
                            rowPick[endDatePropKey] = DateConverter.Instance.DatetimeToDateStrDB8(newEndD);
                        }
                        sysData.DeleteDataRows.Clear();
                        sysData.NewDataRows = before1.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                    else
                    {
                        // The following row is used only when no earlier row exists. It is the
                        // earliest row starting after the deleted period, and it takes over the
                        // deleted start date, so the gap is closed from the right.
                        dkeyTS.Clear();
                        dkeyTS.AddRange(dkey);
                        dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.Greater, TargetValue = OriginEndDate.ToString() });
                        var after = db.GetData(tableName, dkeyTS);
                        if (after.Count() > 0)
                        {
                            var after1 = after;
                            after1 = AuditData(after1, user, ActionSave.Update);
                            sysData.DeleteDataRows = after.ToList();
                            sysData.SaveNonCommit(Token);

                            DateTime newStartD = DateConverter.Instance.DateStrDB8ToDatetime(originStartDate);                            

                            var rowPick = after1.OrderBy(x => x[startDatePropKey]).FirstOrDefault();
                            if (rowPick.ContainsKey(startDatePropKey))
                            {
                                rowPick[startDatePropKey] = DateConverter.Instance.DatetimeToDateStrDB8(newStartD);
                            }
                            sysData.DeleteDataRows.Clear();
                            sysData.NewDataRows = after1.ToList();
                            sysData.SaveNonCommit(Token);
                        }
                    }
                }
                // Under N1 a delimit is always rejected with CM0006.
                if (action == ActionSave.Delimit)
                {
                    message = GetMessage.Get("CM0006", user.LangId);
                    throw new Exception(message.text.ToString());
                }
            }
            // N2 follows N1 for insert and update, but a delete leaves neighbours untouched, and a
            // delimit cuts the row that contains a given date.
            if (timeconstraint == "N2")
            {
                if (columnKeys.Select(x => x.Field).Contains("Sequence") == true)
                {
                    keyEntity.Remove("Sequence");
                }

                if (action == ActionSave.Insert)
                {

                    keyEntity.Remove(startDatePropKey);
                    keyEntity.Remove(endDatePropKey);
                 

                    Idata = AuditData(Idata, user, action);

                    List<WhereClause> dkey = new List<WhereClause>();

                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);

                    int recDup = int.Parse(countDup.ToString());
                    

                    if (recDup == 0)
                    {


                        // Unlike N1, this checks columnKeys, so a Sequence column that is not part
                        // of the key is left alone on a first insert.
                        if (columnKeys.Select(x => x.Field).Contains("Sequence") == true)
                        {
                            currentData.Remove("Sequence");
                            currentData.Add("Sequence", "1");
                        }

                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);


                    }
                    else
                    {


                        // Sequence is set to 1 only when the row does not already carry one.
                        if (columnKeys.Select(x => x.Field).Contains("Sequence") == true && string.IsNullOrEmpty(currentData.ContainsKey("Sequence") ? currentData["Sequence"]?.ToString() : null))
                            {
                                currentData.Remove("Sequence");
                                currentData.Add("Sequence", "1");
                        }



                        string[] ColNotSameValue = new string[] { };

                        List<WhereClause> dkeyTS = new List<WhereClause>();
                        dkeyTS.AddRange(dkey);
                        dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.GreaterOrEqual, TargetValue = currentData[startDatePropKey].ToString() });
                        dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.LesserOrEqual, TargetValue = currentData[endDatePropKey].ToString() });

                        var recInBetween = db.GetData(tableName, dkeyTS);

                        dkeyTS.Clear();
                        dkeyTS.AddRange(dkey);
                        dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.Lesser, TargetValue = currentData[startDatePropKey].ToString() });
                        dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.GreaterOrEqual, TargetValue = currentData[startDatePropKey].ToString() });

                        var startD = db.GetData(tableName, dkeyTS);

                        dkeyTS.Clear();
                        dkeyTS.AddRange(dkey);
                        dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.Greater, TargetValue = currentData[endDatePropKey].ToString() });
                        dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.LesserOrEqual, TargetValue = currentData[endDatePropKey].ToString() });

                        var endD = db.GetData(tableName, dkeyTS);

                        // The three overlap sets are handled in the same order as under N1: delete
                        // the inner rows, cut the left row, then move the right row. See the N1
                        // insert for a worked example.
                        if (recInBetween.Count() > 0)
                        {
                            sysData.DeleteDataRows = recInBetween.ToList();
                            sysData.SaveNonCommit(Token);
                        }
                        if (startD.Count() > 0)
                        {
                            var dataProcess = startD;
                            dataProcess = AuditData(dataProcess, user, ActionSave.Update);
                            sysData.DeleteDataRows = startD.ToList();
                            sysData.SaveNonCommit(Token);
                            DateTime newEndD = DateConverter.Instance.DateStrDB8ToDatetime(currentData[startDatePropKey].ToString()).AddDays(-1);
                            var rowPick = dataProcess.FirstOrDefault();
                            if (rowPick.ContainsKey(endDatePropKey))
                            {
                                rowPick[endDatePropKey] = DateConverter.Instance.DatetimeToDateStrDB8(newEndD);
                            }
                            sysData.DeleteDataRows.Clear();
                            sysData.NewDataRows = dataProcess.ToList();
                            sysData.SaveNonCommit(Token);
                        }
                        if (endD.Count() > 0)
                        {
                            var dataProcess = endD;
                            dataProcess = AuditData(dataProcess, user, ActionSave.Update);
                            List<string> colNotSame = new List<string>();
                            foreach (var item in keyEntity)
                            {
                                colNotSame.Add(item.Key);
                            }
                            colNotSame.Add(startDatePropKey);
                            colNotSame.Add(endDatePropKey);
                            if ((startD.Count() == 0))
                            {
                                sysData.DeleteDataRows = endD.ToList();
                                sysData.SaveNonCommit(Token);
                            }
                            else
                            {
                                // The same check as under N1: the right-hand row is deleted again
                                // only when it is not the row already deleted in the startD step.
                                if (!SystUtility.DataEqual(endD, startD, colNotSame.ToArray()) || endD.First()[startDatePropKey].ToString() != startD.First()[startDatePropKey].ToString())
                                {
                                    sysData.DeleteDataRows = endD.ToList();
                                    sysData.SaveNonCommit(Token);
                                }
                            }
                            DateTime newStartD = DateConverter.Instance.DateStrDB8ToDatetime(currentData[endDatePropKey].ToString()).AddDays(1);
                            var rowPick = dataProcess.FirstOrDefault();
                            if (rowPick.ContainsKey(startDatePropKey))
                            {
                                rowPick[startDatePropKey] = DateConverter.Instance.DatetimeToDateStrDB8(newStartD);

                                
                            }
                            sysData.DeleteDataRows.Clear();
                            sysData.NewDataRows = dataProcess.ToList();
                            sysData.SaveNonCommit(Token);
                        }

                        //auto update first data createdate and createby
                        if (sysData.DeleteDataRows != null)
                        {
                            // The values come from single, taken from Idata before AuditData ran,
                            // and are copied onto every incoming row. This block runs whenever
                            // sysData holds a delete list, even an emptied one, and throws if
                            // single lacks either key.
                            var createDate = single["CreateDate"].ToString();
                            var createBy = single["CreateBy"].ToString();
                            sysData.DeleteDataRows.Clear();
                            foreach (Dictionary<string, object> item in Idata)
                            {
                                var data = item;
                                
                                item.Remove("CreateDate");
                                item.Add("CreateDate",createDate);

                                item.Remove("CreateBy");
                                item.Add("CreateBy", createBy);
                            }
                        }



                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                }
                if (action == ActionSave.Update)
                {

                    Idata = AuditData(Idata, user, action);

                    if (keyEntity[startDatePropKey].ToString() != currentData[startDatePropKey].ToString() && keyEntity[endDatePropKey].ToString() != currentData[endDatePropKey].ToString())
                    {
                        message = GetMessage.Get("CM0003", user.LangId);
                        throw new Exception(message.text.ToString());
                    }
                    List<WhereClause> dkey = new List<WhereClause>();
                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);
                    int recDup = int.Parse(countDup.ToString());

                    if (recDup == 0)
                    {

                        if (columnKeys.Select(x => x.Field).Contains("Sequence") == true)
                        {
                            currentData.Remove("Sequence");
                            currentData.Add("Sequence", "1");
                        }
                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                    else
                    {
                        string[] ColNotSameValue = new string[] { };

                        List<WhereClause> dkeyTS = new List<WhereClause>();
                        dkeyTS.AddRange(dkey);
                        var recInBetween = db.GetData(tableName, dkeyTS); ;

                        if (recInBetween.Count() == 0)
                        {
                            message = GetMessage.Get("CM0004", user.LangId);
                            throw new Exception(message.text.ToString());
                        }

                        sysData.UpdateDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                }
                // Under N2 a delete removes only the given rows. No neighbouring period is
                // stretched.
                if (action == ActionSave.Delete)
                {
                    string[] ColNotSameValue = new string[] { };


                    sysData.DeleteDataRows = Idata.ToList();
                    sysData.SaveNonCommit(Token);
                }
                if (action == ActionSave.Delimit)
                {
                    // The dates are dropped from the key, so the search below finds whichever row
                    // of the entity contains the delimit date.
                    keyEntity.Remove(startDatePropKey);
                    keyEntity.Remove(endDatePropKey);

                    string[] ColNotSameValue = new string[] { };

                    // The start date of the incoming row is the delimit date.
                    var targetValue = currentData[startDatePropKey].ToString();
                    List<WhereClause> dkey = new List<WhereClause>();
                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    List<WhereClause> dkeyTS = new List<WhereClause>();
                    dkeyTS.AddRange(dkey);
                    // A period contains the date when its start is on or before it and its end is
                    // on or after it. With no such row, CM0007 is thrown.
                    dkeyTS.Add(new WhereClause { FieldName = startDatePropKey, Operator = WhereClauseOperator.LesserOrEqual, TargetValue = targetValue });
                    dkeyTS.Add(new WhereClause { FieldName = endDatePropKey, Operator = WhereClauseOperator.GreaterOrEqual, TargetValue = targetValue });

                    var recInBetween = db.GetData(tableName, dkeyTS);

                    if (recInBetween.Count() == 0)
                    {
                        message = GetMessage.Get("CM0007", user.LangId);
                        throw new Exception(message.text.ToString());
                    }

                    var recInBetween1 = recInBetween;
                    recInBetween1 = AuditData(recInBetween1, user, ActionSave.Update);
                    sysData.DeleteDataRows = recInBetween.ToList();
                    sysData.SaveNonCommit(Token);
                    // The end becomes the delimit date itself, not the day before. Example: a row
                    // running 1 Jan to 31 Dec, delimited at 15 Mar, ends on 15 Mar.
                    var newEndD = currentData[startDatePropKey].ToString();
                    // Only the first containing row gets the new end, and every row found is
                    // reinserted.
                    var rowPick = recInBetween1.FirstOrDefault();
                    if (rowPick.ContainsKey(endDatePropKey))
                    {
                        rowPick[endDatePropKey] = newEndD;
                    }
                    sysData.DeleteDataRows.Clear();
                    sysData.NewDataRows = recInBetween1.ToList();
                    sysData.SaveNonCommit(Token);

                }
            }
            // N3 keeps many rows per entity, told apart by Sequence. Dates are not used to find
            // rows, except to check a delimit date.
            if (timeconstraint == "N3")
            {
                // The table must have Sequence among its key columns. Otherwise CM0008 is thrown
                // with the table name.
                if (columnKeys.Select(x => x.Field).Contains("Sequence") == false)
                {
                    message = GetMessage.GetMessageWithParam("CM0008", user.LangId, tableName);
                    throw new Exception(message.text.ToString());
                }
                string ulasanStartDate_ = "";
                string ulasanEndDate_ = "";

                // The original dates are kept when the key holds both date columns, whatever
                // their names.
                if (keyEntity.ContainsKey(startDatePropKey) && keyEntity.ContainsKey(endDatePropKey))
                {
                    ulasanStartDate_ = keyEntity[startDatePropKey].ToString();
                    ulasanEndDate_ = keyEntity[endDatePropKey].ToString();
                }

                // From here on, filters for every action are built without dates. The saved
                // originals are added back only in the update and delimit paths.
                keyEntity.Remove(startDatePropKey);
                keyEntity.Remove(endDatePropKey);

                // Every N3 action is audited as an update first. Insert and the insert-like update
                // path then audit again as an insert.
                Idata = AuditData(Idata, user, ActionSave.Update);

                if (action == ActionSave.Insert)
                {

                    // Sequence is removed from both the key and the row, so the count covers every
                    // sequence of the entity and a new number is assigned below.
                    keyEntity.Remove("Sequence");
                    currentData.Remove("Sequence");
                    Idata = AuditData(Idata, user, ActionSave.Insert);
                    List<WhereClause> dkey = new List<WhereClause>();

                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }
                   

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);

                    int recDup = int.Parse(countDup.ToString());

                    if (recDup == 0)
                    {

                        //add sequence
                        if (columnKeys.Select(x => x.Field).Contains("Sequence") == true)
                            currentData["Sequence"] = 1;
                        
                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                      

                    }
                    else
                    {
                        string[] ColNotSameValue = new string[] { "Sequence" };
                        
                        //add sequence
                        if (columnFields.Select(x => x.FieldName).Contains("Sequence") == true)
                        {
                            // The next number is the highest existing Sequence for the entity plus
                            // one. Example: with sequences 1 to 3 stored, the new row gets "4"; an
                            // empty maximum counts as 0 and gives "1".
                            List<string> columnSelect = new List<string>();
                            columnSelect.Add("MAX(Sequence) AS Sequence");
                            var maxSeqData = db.GetData(tableName,columnSelect, dkey).FirstOrDefault();
                            var maxSeq = maxSeqData["Sequence"].ToString();
                            int maxSeqInt = 0;
                            if (maxSeq != "" && maxSeq != null)
                            {
                                maxSeqInt = int.Parse(maxSeq.ToString());
                            }
                            var newSeq = maxSeqInt + 1;
                            currentData["Sequence"] = newSeq.ToString();
                        }

                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);                        

                    }
                }
                if (action == ActionSave.Update)
                {
                    string[] ColNotSameValue = new string[] { "Sequence" };

                    // Sequence is still in keyEntity here, so the filter targets one numbered row
                    // of the entity.
                    List<WhereClause> dkey = new List<WhereClause>();
                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);
                    int recDup = int.Parse(countDup.ToString());

                    if (recDup == 0)
                    {

                        // No existing row means the update is saved as a first row with Sequence 1
                        // and insert audit data.
                        currentData["Sequence"] = 1;

                        //add audit trail
                        Idata = AuditData(Idata, user, ActionSave.Insert);

                        //do insert
                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                    else
                    {
                        if (keyEntity.Keys.Contains("Sequence") == false)
                        {
                            message = GetMessage.GetMessageWithParam("CM0009", user.LangId, tableName);
                            throw new Exception(message.text.ToString());
                        }

                        // The original dates go back into keyEntity after dkey was built, so they
                        // do not narrow the filter. Adding them cannot clash because both keys
                        // were removed earlier in N3.
                        keyEntity.Add(startDatePropKey, ulasanStartDate_);
                        keyEntity.Add(endDatePropKey, ulasanEndDate_);                        

                        sysData.UpdateDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);

                    }
                }
                if (action == ActionSave.Delete)
                {


                    sysData.DeleteDataRows = Idata.ToList();
                    sysData.SaveNonCommit(Token);

                }
                if (action == ActionSave.Delimit)
                {
                    //cek sequenece existing data
                    if (keyEntity.Keys.Contains("Sequence") == false)
                    {
                        message = GetMessage.GetMessageWithParam("CM0009", user.LangId, tableName);
                        throw new Exception(message.text.ToString());
                    }

                    // The delimit date is the start date of the record passed in (as under N2);
                    // it must lie within the original period given by the key.
                    var toDelStartDate = currentData[startDatePropKey].ToString();
                    // The comparison is on the date strings. A delimit date before the original
                    // start or after the original end is rejected with CM0010.
                    if (ulasanStartDate_.ToString().CompareTo(toDelStartDate) > 0 || ulasanEndDate_.ToString().CompareTo(toDelStartDate) < 0 )
                    {
                        message = GetMessage.Get("CM0010", user.LangId);
                        throw new Exception(message.text.ToString());
                    }

                    // Unlike the update path, the dates are added back before the filter is built,
                    // so the search matches the exact period and Sequence of one row. With no
                    // match, CM0004 is thrown.
                    keyEntity.Add(startDatePropKey, ulasanStartDate_);
                    keyEntity.Add(endDatePropKey, ulasanEndDate_);


                    string[] ColNotSameValue = new string[] { };

                    List<WhereClause> dkey = new List<WhereClause>();
                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    List<WhereClause> dkeyTS = new List<WhereClause>();
                    dkeyTS.AddRange(dkey);

                    var recInBetween = db.GetData(tableName, dkeyTS);

                    if (recInBetween.Count() == 0)
                    {
                        message = GetMessage.Get("CM0004", user.LangId);
                        throw new Exception(message.text.ToString());
                    }

                    var recInBetween1 = recInBetween;
                    recInBetween1 = AuditData(recInBetween1, user, ActionSave.Update);
                    // The old row is deleted first, then the row with the new end date is
                    // inserted.
                    sysData.DeleteDataRows = recInBetween.ToList();
                    sysData.SaveNonCommit(Token);
                    var rowPick = recInBetween1.FirstOrDefault();
                    if (rowPick.ContainsKey(endDatePropKey))
                    {
                        // The end is set to the delimit date itself, as under N2.
                        rowPick[endDatePropKey] = toDelStartDate.ToString();
                    }
                    sysData.DeleteDataRows.Clear();
                    sysData.NewDataRows = recInBetween1.ToList();
                    sysData.SaveNonCommit(Token);

                }
            }
            // A0 has no period logic. Rows are matched on the full key, dates included, and are
            // replaced or updated as they are.
            if (timeconstraint == "A0")
            {


                // Audit data is set as an update for every A0 action, and the insert path sets it
                // again as an insert.
                Idata = AuditData(Idata, user, ActionSave.Update);

                if (action == ActionSave.Insert)
                {

                    List<WhereClause> dkey = new List<WhereClause>();

                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);

                    int recDup = int.Parse(countDup.ToString());

                    Idata = AuditData(Idata, user, ActionSave.Insert);

                    if (recDup == 0)
                    {
                        // A first insert under A0 is saved as it is.
                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                    else
                    {
                        List<WhereClause> dkeyTS = new List<WhereClause>();
                        dkeyTS.AddRange(dkey);
                        // Every row matching the key is deleted before the incoming rows are
                        // inserted, so an insert over an existing key replaces it instead of
                        // duplicating it.
                        var recInBetween = db.GetData(tableName, dkeyTS);
                        if (recInBetween.Count() > 0)
                        {
                            sysData.DeleteDataRows = recInBetween.ToList();
                            sysData.SaveNonCommit(Token);
                        }

                        // The delete list is emptied before the insert so the following save does
                        // not repeat the deletes.
                        sysData.DeleteDataRows.Clear();
                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);

                    }
                }
                if (action == ActionSave.Update)
                {
                    //cek existing

                    List<WhereClause> dkey = new List<WhereClause>();

                    foreach (var item in keyEntity)
                    {
                        dkey.Add(new WhereClause { FieldName = item.Key, Operator = WhereClauseOperator.Equal, TargetValue = item.Value });
                    }

                    var countDup = db.GetDataCountExistRecord(tableName, dkey);

                    int recDup = int.Parse(countDup.ToString());

                    // An update with no matching row is saved as an insert with insert audit data.
                    // Otherwise the rows are updated in place.
                    if (recDup == 0)
                    {
                        //add audittrail
                        Idata = AuditData(Idata, user, ActionSave.Insert);

                        //do insert
                        sysData.NewDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                    else
                    {
                        sysData.UpdateDataRows = Idata.ToList();
                        sysData.SaveNonCommit(Token);
                    }
                }
                if (action == ActionSave.Delete)
                {
                    // A delete under A0 removes only the given rows.
                    sysData.DeleteDataRows = Idata.ToList();
                    sysData.SaveNonCommit(Token);

                }


            }
            if (timeconstraint == "A1")
            {
            }

        }
    }
}

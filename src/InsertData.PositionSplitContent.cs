/*
 * Creates a new personnel-action row for the employee who holds a position on a date, and wraps
 * generic table saves and travel maintenance calls. AutoSplitRecOMDataForPositionMD reads movement
 * settings from PCMEPGENPARAM and finds the position's holder in PHROM0002 on init_edate. It then
 * reads that holder's PHRPA0002 row on the same date and rewrites it for the split range. It
 * inserts the row only when job, cost center or organization actually changes. SaveDbContentTable
 * checks the table's catalog and keys, stamps audit columns, then deletes, inserts or updates
 * through SolreraDataTable. It reports failures through errorMessage instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Business.Core;
using SoldeVex.PriveBex.HR.SysData;
using SoldeVex.PriveBex.Business.TR;

namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        /// <summary>
        /// The caller's errorMessage is only touched when the final insert throws. If any lookup
        /// finds no row the method returns silently, and exceptions raised during the lookups are
        /// not caught here.
        /// </summary>
        public void AutoSplitRecOMDataForPositionMD(IDatabase db,UserData user,string Token, string position, string init_sdate, string init_edate, string split_sdate, string split_edate, string job_catalog,string cost_center,string organization, ref SolreraMessage errorMessage)
        {
            // All three settings come from this table by Parameter name, and only their Value1
            // column is read.
            string table_param = "PCMEPGENPARAM";
            List<string> selected_field = new List<string>() { "Value1" };
            List<WhereClause> wheres = new List<WhereClause>();
            wheres.Add(new WhereClause()
            {
                FieldName = "Parameter",
                Operator = WhereClauseOperator.Equal,
                TargetValue = "EMPSTATTERMINATECODE"
            });
            // FirstOrDefault yields null when no row has this Parameter value, and the first row
            // when several do.
            Dictionary<string, object> generalParam_empstatterminate = db.GetData(table_param, selected_field, wheres).FirstOrDefault();
            // The same wheres list is reused for every query, so it is cleared first. Otherwise
            // the next lookup would still carry the previous Parameter condition.
            wheres.Clear();
            wheres.Add(new WhereClause()
            {
                FieldName = "Parameter",
                Operator = WhereClauseOperator.Equal,
                TargetValue = "HR_OM_PA_SYNC_MOV_TYPE"
            });
            Dictionary<string, object> generalParam_sync_movtype = db.GetData(table_param, selected_field, wheres).FirstOrDefault();
            wheres.Clear();
            wheres.Add(new WhereClause()
            {
                FieldName = "Parameter",
                Operator = WhereClauseOperator.Equal,
                TargetValue = "HR_OM_PA_SYNC_MOV_REASON"
            });
            Dictionary<string, object> generalParam_sync_movreason = db.GetData(table_param, selected_field, wheres).FirstOrDefault();

            // Looks up the PHROM0002 row for this position using the fixed codes A, 003, P and E
            // as they stand. The row must be in force on init_edate, meaning StartDate <=
            // init_edate <= EndDate.
            wheres.Clear();
            wheres.Add(new WhereClause()
            {
                FieldName = "RelationshipDirectory",
                Operator = WhereClauseOperator.Equal,
                TargetValue = "A"
            });
            wheres.Add(new WhereClause()
            {
                FieldName = "RelationshipType",
                Operator = WhereClauseOperator.Equal,
                TargetValue = "003"
            });
            wheres.Add(new WhereClause()
            {
                FieldName = "ObjectClass",
                Operator = WhereClauseOperator.Equal,
                TargetValue = "P"
            });
            wheres.Add(new WhereClause()
            {
                FieldName = "ObjectID",
                Operator = WhereClauseOperator.Equal,
                TargetValue = position
            });
            wheres.Add(new WhereClause()
            {
                FieldName = "RelationshipClass",
                Operator = WhereClauseOperator.Equal,
                TargetValue = "E"
            });
            wheres.Add(new WhereClause()
            {
                FieldName = "StartDate",
                Operator = WhereClauseOperator.LessThanOrEqual,
                TargetValue = init_edate
            });
            wheres.Add(new WhereClause()
            {
                FieldName = "EndDate",
                Operator = WhereClauseOperator.GreaterThanOrEqual,
                TargetValue = init_edate
            });
            // Only the first matching row is used. Its RelationshipObject value is taken as the
            // EmployeeID for the next query.
            Dictionary<string, object> recManning = db.GetData("PHROM0002", wheres).FirstOrDefault();

            bool isChanged = false;
            if (recManning != null)
            {
                // Finds the employee's PHRPA0002 row in force on the same init_edate, using the
                // same date test as the position lookup.
                wheres.Clear();
                wheres.Add(new WhereClause()
                {
                    FieldName = "EmployeeID",
                    Operator = WhereClauseOperator.Equal,
                    TargetValue = recManning["RelationshipObject"].ToString()
                });
                wheres.Add(new WhereClause()
                {
                    FieldName = "StartDate",
                    Operator = WhereClauseOperator.LessThanOrEqual,
                    TargetValue = init_edate
                });
                wheres.Add(new WhereClause()
                {
                    FieldName = "EndDate",
                    Operator = WhereClauseOperator.GreaterThanOrEqual,
                    TargetValue = init_edate
                });
                Dictionary<string, object> recPersAction = db.GetData("PHRPA0002", wheres).FirstOrDefault();

                if (recPersAction != null)
                {
                    // This is the same dictionary as recPersAction, not a copy, so the fetched row
                    // itself is reshaped into the new row. Its other columns carry over unchanged.
                    Dictionary<string, object> RecData_PersonalAction = recPersAction;
                    // The new row covers the split range and is tagged with the configured sync
                    // movement type and reason.
                    RecData_PersonalAction["StartDate"] = split_sdate;
                    RecData_PersonalAction["EndDate"] = split_edate;
                    RecData_PersonalAction["MovementType"] = generalParam_sync_movtype["Value1"].ToString();
                    RecData_PersonalAction["MovementReason"] = generalParam_sync_movreason["Value1"].ToString();

                    // Each of the three arguments is compared with an ordinal-insensitive
                    // CompareTo on the stored value's string form. For example, stored Job "J1"
                    // with job_catalog "J2" gives a nonzero result, so Job becomes "J2" and
                    // isChanged is set.
                    if (!string.IsNullOrWhiteSpace(job_catalog))
                    {
                        if (job_catalog.CompareTo(RecData_PersonalAction["Job"].ToString()) != 0)
                        {
                            RecData_PersonalAction["Job"] = job_catalog;
                            isChanged = true;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(cost_center))
                    {
                        if (cost_center.CompareTo(RecData_PersonalAction["CostCenter"].ToString()) != 0)
                        {
                            RecData_PersonalAction["CostCenter"] = cost_center;
                            isChanged = true;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(organization))
                    {
                        if (organization.CompareTo(RecData_PersonalAction["Organization"].ToString()) != 0)
                        {
                            RecData_PersonalAction["Organization"] = organization;
                            isChanged = true;
                        }
                    }

                    // isChanged is true only when a non-blank argument differed from the stored
                    // value. A blank argument keeps the stored value and never triggers the insert
                    // on its own.
                    if (isChanged)
                    {
                        // The row is wrapped in a one-item list because the key and save helpers
                        // take a list of rows.
                        List<Dictionary<string, object>> listRecData_PersonalAction = new List<Dictionary<string, object>>();
                        listRecData_PersonalAction.Add(RecData_PersonalAction);

                        try
                        {
                            // The chained assignment stores the PHRPA0002 field structure both on
                            // SourceTable and in tableStructTemp, so both refer to the same list.
                            SolreraDataTable SourceTable = new SolreraDataTable(db, "PHRPA0002");
                            List<TableKey> tableKeyTemp = db.GetTableKey("PHRPA0002").ToList();
                            List<TableStructure> tableStructTemp = SourceTable.FieldStructure = db.GetTableStructure("PHRPA0002").ToList();
                            Dictionary<string, object> tableKeyTempEntity = SystData.Instance.SetKeyEntity(tableKeyTemp, listRecData_PersonalAction);

                            // The single row goes to SetDataEntityTimeConstraint as an Insert,
                            // naming StartDate and EndDate as the date columns. Any message it
                            // sets comes back through errorMessage.
                            SetDataEntityTimeConstraint(db, SourceTable, "PHRPA0002", "StartDate", "EndDate", tableKeyTemp, tableStructTemp, listRecData_PersonalAction, ActionSave.Insert, user, Token, false, false, ref errorMessage);
                        }
                        catch (Exception err)
                        {
                            // Only the exception text is kept here. The original error code and
                            // message type are replaced.
                            errorMessage.type = MessageType.Error;
                            errorMessage.text = err.Message;
                        }
                    }
                }
            }
        }
        #region Self function
        /// <summary>
        /// Returns an empty list after a delete, after any failure, or when action is none of
        /// Delete, Insert or Update. Rows in data are modified in place before saving.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> SaveDbContentTable(string tableName, IEnumerable<Dictionary<string, object>> data, ActionSave action, string Token, ref SolreraMessage errorMessage)
        {
            IDatabase db = DatabaseFactory.Create();
            IEnumerable<Dictionary<string, object>> newdatares = new List<Dictionary<string, object>>();

            // The user resolved from Token supplies both the audit user name and the language used
            // for error messages.
            UserData user = UserData.GetByToken(Token);
            string letterMessage = string.Empty;
            try
            {
                SolreraDataTable SourceTable = new SolreraDataTable(db, tableName);
                List<TableStructure> tableStruct = SourceTable.FieldStructure = db.GetTableStructure(tableName).ToList();
                // The table catalog entry is checked first, before the keys. A missing entry gives
                // DB0004. A table with no key columns gives DB0003.
                TableCatalog tableCatalog = db.GetTableCatalog(tableName).FirstOrDefault();
                List<TableKey> tableKey = db.GetTableKey(tableName).ToList();
                List<TableIndentity> tableIdentity = db.GetTableIndentity(tableName).ToList();
                if (tableCatalog != null)
                {
                    if (tableKey.Count > 0)
                    {
                        #region Action.Delete

                        if (action == ActionSave.Delete)
                        {
                            // Deletion passes the given rows straight through, with no audit
                            // stamping.
                            SourceTable.DeleteDataRows = data.ToList();

                            // Save reports problems by filling letterMessage rather than throwing.
                            // A non-blank value becomes message 000005, and the throw sends
                            // control to the catch below.
                            SourceTable.Save(Token, ref letterMessage);
                            if (!string.IsNullOrWhiteSpace(letterMessage))
                            {
                                errorMessage = GetMessage.GetMessageWithParam("000005", user.LangId, letterMessage);
                                // The catch then sets the text to this same message and marks it
                                // as an error. The looked-up wording therefore reaches the caller.
                                throw new Exception(errorMessage.text.ToString());
                            }
                        }
                        #endregion
                        #region Action.Insert

                        if (action == ActionSave.Insert)
                        {
                            // Identity columns are stripped from every row before insert, so the
                            // database assigns those values rather than any the caller supplied.
                            if (tableIdentity.Count > 0)
                            {
                                foreach (TableIndentity value in tableIdentity)
                                {
                                    foreach (Dictionary<string, object> item in data)
                                    {
                                        if (item.ContainsKey(value.Field))
                                        {
                                            item.Remove(value.Field);
                                        }
                                    }
                                }
                            }

                            // Each column is stamped only if the row already has that key. A row
                            // without CreateBy, for example, is saved without one.
                            foreach (Dictionary<string, object> item in data)
                            {
                                Dictionary<string, object> row = item;
                                if (row.ContainsKey("CreateBy"))
                                {
                                    row["CreateBy"] = user.UserName;
                                }
                                if (row.ContainsKey("CreateDate"))
                                {
                                    // Both date stamps use the local DateTime.Now at the moment
                                    // the row is processed, so rows in one call can differ
                                    // slightly.
                                    row["CreateDate"] = DateConverter.Instance.DatetimeToDateStrDB14(System.DateTime.Now);
                                }
                                if (row.ContainsKey("ChangeBy"))
                                {
                                    row["ChangeBy"] = user.UserName;
                                }
                                if (row.ContainsKey("ChangeDate"))
                                {
                                    row["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(System.DateTime.Now);
                                }
                                // The password is hashed whenever the key is present, so callers
                                // must supply the plain value. A value that is already hashed
                                // would be hashed again.
                                if (row.ContainsKey("Password"))
                                {
                                    string data_value = row["Password"].ToString();
                                    row["Password"] = SecurityFactory.Instance.Hash(data_value);
                                }
                                // Generating the license code requires ClientID and UserName in
                                // the same row. If either is absent, the indexer throws and the
                                // save is reported as an error.
                                if (row.ContainsKey("UserLicenseCode"))
                                {
                                    string clientID = row["ClientID"].ToString();
                                    string username = row["UserName"].ToString();
                                    row["UserLicenseCode"] = LicenseFactory.GenerateUserLicense(clientID, username);
                                }
                            }

                            SourceTable.NewDataRows = data.ToList();
                            SourceTable.Save(Token, ref letterMessage);
                            if (!string.IsNullOrWhiteSpace(letterMessage))
                            {
                                errorMessage = GetMessage.GetMessageWithParam("000005", user.LangId, letterMessage);
                                throw new Exception(errorMessage.text.ToString());
                            }
                            // After insert, the stored key values are read back with false as the
                            // flag. This gives callers the database-assigned identities. On
                            // failure this line is skipped and the result stays empty.
                            newdatares = DictionaryData.Instance.GetValuesKeys(db, tableName, false, tableIdentity, tableKey, data).ToList();

                        }
                        #endregion
                        #region Action.Update

                        if (action == ActionSave.Update)
                        {
                            // An update stamps only the Change columns and the password. CreateBy
                            // and CreateDate keep whatever the row holds.
                            foreach (Dictionary<string, object> item in data)
                            {
                                Dictionary<string, object> row = item;
                                if (row.ContainsKey("ChangeBy"))
                                {
                                    row["ChangeBy"] = user.UserName;
                                }
                                if (row.ContainsKey("ChangeDate"))
                                {
                                    row["ChangeDate"] = DateConverter.Instance.DatetimeToDateStrDB14(System.DateTime.Now);
                                }
                                if (row.ContainsKey("Password"))
                                {
                                    string data_value = row["Password"].ToString();
                                    row["Password"] = SecurityFactory.Instance.Hash(data_value);
                                }
                            }
                            
                            // For updates the key values are collected before saving, with true as
                            // the flag. The result is therefore filled even if the later Save
                            // reports a message and the method then fails.
                            newdatares = DictionaryData.Instance.GetValuesKeys(db, tableName, true, tableIdentity, tableKey, data).ToList();
                            SourceTable.UpdateDataRows = data.ToList();
                            SourceTable.Save(Token, ref letterMessage);
                            if (!string.IsNullOrWhiteSpace(letterMessage))
                            {
                                errorMessage = GetMessage.GetMessageWithParam("000005", user.LangId, letterMessage);
                                throw new Exception(errorMessage.text.ToString());
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        errorMessage = GetMessage.Get("DB0003", user.LangId);
                        throw new Exception(errorMessage.text.ToString());
                    }
                }
                else
                {
                    errorMessage = GetMessage.Get("DB0004", user.LangId);
                    throw new Exception(errorMessage.text.ToString());
                }
            }
            catch (Exception err)
            {
                // Every failure in this method ends here, including the coded messages thrown
                // above. The text is the exception message and the type is forced to Error.
                errorMessage.type = MessageType.Error;
                errorMessage.text = err.Message;
            }
            return newdatares;
        }
		
        /// <summary>
        /// Opens its own database connection and hands all four row sets, with the force and
        /// simulate flags, to TravelManagement unchanged.
        /// </summary>
        public void SaveTravelMaintenance(IEnumerable<Dictionary<string, object>> Header,
                                        IEnumerable<Dictionary<string, object>> Route,
                                        IEnumerable<Dictionary<string, object>> Accomodation,
                                        IEnumerable<Dictionary<string, object>> Cost,
                                        bool forceAction, bool simulate,
                                        string Token, ref SolreraMessage errorMessage)
        {
            IDatabase db = SoldeVex.PriveBex.Data.Access.DatabaseFactory.Create();
            ITravelManagement trManagement = new TravelManagement();
            trManagement.SaveTravelMaintenance(db, Header, Route, Accomodation, Cost, forceAction, simulate, Token, ref errorMessage);
        }

        /// <summary>
        /// Opens its own database connection and passes only the header rows to TravelManagement
        /// for deletion. Errors return through the same errorMessage.
        /// </summary>
        public void DeleteTravelMaintenance(IEnumerable<Dictionary<string, object>> header,
                                            bool forceAction, bool simulate,
                                            string Token, ref SolreraMessage errorMessage)
        {
            IDatabase db = SoldeVex.PriveBex.Data.Access.DatabaseFactory.Create();
            ITravelManagement trManagement = new TravelManagement();
            trManagement.DeleteTravelMaintenance(db, header, forceAction, simulate, Token, ref errorMessage);
        }
        #endregion
    }
}

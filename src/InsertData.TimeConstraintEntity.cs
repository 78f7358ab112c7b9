/*
 * Saves one master-data entity through a time-constraint update, with configurable hook methods
 * run before and after the save. It takes the employee id and start/end dates from the incoming
 * data on insert, or from the key otherwise. It then looks up the payroll group in effect at the
 * start date and the payroll control rows, and packs everything into one dataInput dictionary that
 * the hooks share. The master-data configuration is checked to pick the time-constraint code, then
 * the date order is checked. Next come the PRE_MD_VALIDATION hooks, UpdateUsingTimeconstraint, and
 * the POST_MD_ACTION hooks, in that order; a config error or hook failure sets response and
 * throws.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.HR.SysData;
using SoldeVex.PriveBex.Core.Util;

#endregion

namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        /// <summary>
        /// Idata must hold at least one dictionary: only its first entry is used as dataEntity, and
        /// a null dataEntity would fail at the first ContainsKey call. response is overwritten
        /// before every throw, so callers can read the message as well as catch the exception.
        /// </summary>
        public static void SetDataEntityTimeConstraint(IDatabase db, SolreraDataTable sysData, string tableName,
                                                       string startDatePropKey, string endDatePropKey,
                                                       IEnumerable<TableKey> columnKeys,
                                                       IEnumerable<TableStructure> columnFields,
                                                       IEnumerable<Dictionary<String, object>> Idata,
                                                       ActionSave action, UserData user, string Token,
                                                       bool forceAction, bool simulate, ref SolreraMessage response)
        {

            var timeconstraint = "";
            // Accepted TimeConstraint codes; ST resolves a further code from sub-type config, TM
            // leaves timeconstraint empty, and the rest are used as they are.
            string[] vTimeConstraint = { "N1", "N2", "N3", "ST", "TM", "A0", "A1" };
            bool objidpermit = false;

            var keyEntity = new Dictionary<String, object>();
            // Key values drawn from Idata by columnKeys; for non-insert actions the employee and
            // dates come from here.
            keyEntity = SystData.Instance.SetKeyEntity(columnKeys, Idata);

            var dataEntity = Idata.FirstOrDefault();

            // Sets the thread culture to en-US and leaves it set after return; string CompareTo
            // below is culture-sensitive, so this keeps the date string comparisons consistent.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            var mdConf = SystData.Instance.GetMDConfig(tableName);

            IEnumerable<Dictionary<string, object>> EmpInfo;
            string dataEmpId = "";
            string keyEmpId = "";

            if (dataEntity.ContainsKey("EmployeeID"))
            {
                dataEmpId = dataEntity["EmployeeID"].ToString();
            }
            if (keyEntity.ContainsKey("EmployeeID"))
            {
                keyEmpId = keyEntity["EmployeeID"].ToString();
            }

            // An insert reads the employee from the new data, while other actions read it from the
            // key that identifies the existing record.
            var emp_id = action == ActionSave.Insert ? dataEmpId : keyEmpId;

          
              string s_date = "";
              // A missing key or null value throws inside the try and is swallowed, leaving s_date
              // as "".
              try
              {
                  s_date = action == ActionSave.Insert
                               ? dataEntity[startDatePropKey].ToString()
                               : keyEntity[startDatePropKey].ToString();
              }
              catch
              { }
              
              
              string e_date = "";
              try
              {
                  e_date = action == ActionSave.Insert
                               ? dataEntity[endDatePropKey].ToString()
                               : keyEntity[endDatePropKey].ToString();
              }
              catch
              { }

              // Turns null into "" so the where clauses and comparisons below never receive null.
              emp_id = (string.IsNullOrEmpty(emp_id)) ? "" : emp_id;
              s_date = (string.IsNullOrEmpty(s_date)) ? "" : s_date;
              e_date = (string.IsNullOrEmpty(e_date)) ? "" : e_date;

              List<WhereClause> wherelist = new List<WhereClause>();
              wherelist.Add(
                  new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });

              // Fetches all PHRPA0002 rows for the employee; with emp_id "" the filter matches on
              // an empty EmployeeID.
              EmpInfo = db.GetData("PHRPA0002", wherelist);

              // Picks the PayrollGroup of the latest row starting on or before s_date, comparing
              // as strings, so both sides must share one sortable format. Example: rows with
              // StartDate "B" and "D" and s_date "C" give the "B" row; an equal StartDate also
              // qualifies. No match gives null, turned into "" below.
              var pg = EmpInfo.Where(x => x["StartDate"].ToString().CompareTo(s_date) <= 0).OrderByDescending(x => x["StartDate"].ToString()).Select(x => x["PayrollGroup"].ToString()).FirstOrDefault();
              wherelist.Clear();

              pg = (string.IsNullOrEmpty(pg)) ? "" : pg;
              wherelist.Add(
                  new WhereClause() { FieldName = "PayrollGroup", Operator = WhereClauseOperator.Equal, TargetValue = pg });
              // First payroll control row for that group, or null when none exists.
              Dictionary<string, object> pgc = db.GetData("PHRPYPGCTRL", wherelist).FirstOrDefault();

              wherelist.Clear();
              wherelist.Add(
                new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = emp_id });
              // Employee payroll control row, or null when the employee has none.
              Dictionary<string, object> Empc = db.GetData("PHRPA0015", wherelist).FirstOrDefault();

              bool integrate = true;

            // This single dictionary is what every hook receives; hooks read these keys and may
            // hand back a replaced or extended dictionary.
            Dictionary<string, object> dataInput = new Dictionary<string, object>();
            dataInput.Add("db", db);
            dataInput.Add("startDatePropKey", startDatePropKey);
            dataInput.Add("endDatePropKey", endDatePropKey);
            dataInput.Add("User", user);
            dataInput.Add("Token", Token);
            dataInput.Add("action", action);
            dataInput.Add("tableName", tableName);
            dataInput.Add("keyEntity", keyEntity);
            dataInput.Add("dataEntity", dataEntity);
            dataInput.Add("forceAction", forceAction);
            dataInput.Add("integrate", integrate);
            dataInput.Add("simulate", simulate);
            dataInput.Add("mdConf", mdConf);
            dataInput.Add("payGroupEmp", pg);
            dataInput.Add("payControll", pgc);
            dataInput.Add("empPayrollControl", Empc);
            dataInput.Add("emp_id", emp_id);
            dataInput.Add("s_date", s_date);
            dataInput.Add("e_date", e_date);


            #region Validate MasterData Config

            // Each config check loads a localized message into response and throws its text.
            if (mdConf == null)
            {
                response = GetMessage.GetMessageWithParam("MD0001", user.LangId, tableName);
                throw new Exception(response.text.ToString());
            }

            if (String.IsNullOrEmpty(mdConf.TableName))
            {
                response = GetMessage.GetMessageWithParam("MD0002", user.LangId, tableName);
                throw new Exception(response.text.ToString());
            }

            if (!vTimeConstraint.Contains(mdConf.TimeConstraint))
            {
                response = GetMessage.GetMessageWithParam("MD0003", user.LangId, tableName);
                throw new Exception(response.text.ToString());
            }

            // For ST the key value of MdSubFieldName selects a sub-type config whose code must be
            // N1, N2 or N3; a key lacking that field throws KeyNotFoundException, which is not
            // caught here.
            if (mdConf.TimeConstraint == "ST")
            {
                if (String.IsNullOrEmpty(mdConf.MdSubFieldName))
                {
                    response = GetMessage.GetMessageWithParam("MD0004", user.LangId, tableName);
                    throw new Exception(response.text.ToString());
                }
                var mdConfSub = SystData.Instance.GetMDConfigSub(tableName);
                if (mdConfSub.Count == 0)
                {
                    response = GetMessage.GetMessageWithParam("MD0005", user.LangId, tableName);
                    throw new Exception(response.text.ToString());
                }
                var mdConfSubDetail = mdConfSub.Where(x => x.SubType == keyEntity[mdConf.MdSubFieldName].ToString()).FirstOrDefault();
                if (mdConfSubDetail == null)
                {
                    response = GetMessage.GetMessageWithParam("MD0006", user.LangId, tableName + "," + keyEntity[mdConf.MdSubFieldName]);
                    throw new Exception(response.text.ToString());
                }

                if (mdConfSubDetail.TimeConstraint != "N1" && mdConfSubDetail.TimeConstraint != "N2" && mdConfSubDetail.TimeConstraint != "N3")
                {
                    response = GetMessage.GetMessageWithParam("MD0007", user.LangId, tableName + "," + keyEntity[mdConf.MdSubFieldName]);
                    throw new Exception(response.text.ToString());
                }
                timeconstraint = mdConfSubDetail.TimeConstraint;
                // Only the string "1" enables the object identity permit.
                objidpermit = (mdConfSubDetail.ObjIdentityPermit == "1") ? true : false;
            }
            else if (mdConf.TimeConstraint == "TM")
            {

            }
            else
            {
                // N1, N2, N3, A0 and A1 pass through unchanged.
                timeconstraint = mdConf.TimeConstraint;
            }
            // Checked only when both dates are present; start "D" with end "B" compares greater
            // than zero and raises CEKDATE.
            if (!string.IsNullOrEmpty(s_date) && !string.IsNullOrEmpty(e_date))
            {
                if (s_date.CompareTo(e_date) > 0)
                {
                    response = GetMessage.GetMessageWithParam("CEKDATE", user.LangId, "StartDate$EndDate");
                    throw new Exception(response.text.ToString());
                }
            }
            #endregion

            #region Change DataEntity
     

            // Each row returned for the action names a dll, namespace, class and method; classPath
            // joins namespace and class with a dot.
            var dctMethod = SystUtility.GetDataActionMethod(db, "PRE_MD_VALIDATION");
            foreach (Dictionary<string, object> dm in dctMethod)
            {
                var varData = dm;
                var dllName = varData["DllName"].ToString();
                var namespaceName = varData["Namespace"].ToString();
                var className = varData["ClassName"].ToString();
                var methodName = varData["MethodName"].ToString();
                var methodDesc = varData["MethodDesc"].ToString();
                var classPath = string.Format("{0}.{1}", namespaceName, className);

                // get method from dll
                try
                {

                    // The dictionary is wrapped in an array passed by ref, so a hook that replaces
                    // it is picked up when parameters[0] is read back; a non-dictionary there
                    // fails the cast and lands in the catch.
                    var parameters = new object[] { dataInput };
                    var result = ReflectionUtil.Instance.InvokeMethod(dllName, classPath, methodName, 1, ref parameters);


                    dataInput = (Dictionary<string, object>)parameters[0];
                    

                        // A hook asks for user confirmation by storing a Confirmation response;
                        // unless forceAction is set, the method returns with no save and no post
                        // actions. Other response types are kept while processing continues, and
                        // the key stays in dataInput for later hooks.
                        if (dataInput.ContainsKey("response"))
                        {
                            response = (SolreraMessage)dataInput["response"];
                            if (forceAction == false)
                            {
                                if (response.type == MessageType.Confirmation)
                                {
                                    return;
                                }
                            }
                        }


                }
                catch (Exception ex)
                {
                    // Uses the inner exception's message when there is one, wrapped in message
                    // 000005.
                    response = GetMessage.GetMessageWithParam("000005", user.LangId, (ex.InnerException ?? ex).Message);
                    throw new Exception(response.text.ToString());
                }
            }

            #endregion

            // Receives the local keyEntity and Idata, not dataInput, so hook edits reach the save
            // only if a hook changed those same objects in place.
            UpdateUsingTimeconstraint(db, sysData, tableName, timeconstraint, startDatePropKey, endDatePropKey, columnKeys, columnFields, keyEntity, Idata, action, user, Token, forceAction, simulate, ref response);

             //POST ACTION;

            var dctMethodPost = SystUtility.GetDataActionMethod(db, "POST_MD_ACTION");
            // Post hooks get the same dataInput chain; a response they add is not read back, and a
            // failure throws after the save call has already run.
            foreach (Dictionary<string, object> dm in dctMethodPost)
            {
                var varData = dm;
                var dllName = varData["DllName"].ToString();
                var namespaceName = varData["Namespace"].ToString();
                var className = varData["ClassName"].ToString();
                var methodName = varData["MethodName"].ToString();
                var methodDesc = varData["MethodDesc"].ToString();
                var classPath = string.Format("{0}.{1}", namespaceName, className);

                // get method from dll
                try
                {

                    var parameters = new object[] { dataInput };
                    var result = ReflectionUtil.Instance.InvokeMethod(dllName, classPath, methodName, 1, ref parameters);


                    // Keeps any replaced dictionary so the next post hook sees it.
                    dataInput = (Dictionary<string, object>)parameters[0];
               

                }
                catch (Exception ex)
                {
                    response = GetMessage.GetMessageWithParam("000005", user.LangId, (ex.InnerException ?? ex).Message);
                    throw new Exception(response.text.ToString());
                }

            }
        }
    }
}

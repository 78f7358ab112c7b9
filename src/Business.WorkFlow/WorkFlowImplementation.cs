/*
 * Maps a session user to the workflow login record: the user name, plus the EmployeeID of the
 * first SUSERGENERALDATA row found for that user.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Service.Data.Contract.Workflow;

namespace SoldeVex.PriveBex.Business.WorkFlow
{
    public class WorkFlowImplementation : IWorkFlow
    {
        #region login

        /// <summary>
        /// The workflow login of a session user: its user name and the EmployeeID of SUSERGENERALDATA.
        /// </summary>
        public WfUserLogin GetUserLogin(UserData user)
        {
            // Both fields start as "", so a null user gives an empty login, and a user without a
            // general-data row keeps emp_id "" rather than null.
            WfUserLogin login = new WfUserLogin() { user_id = "", emp_id = "" };
            if (user == null)
                return login;
            login.user_id = user.UserName;
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "UserName", Operator = WhereClauseOperator.Equal, TargetValue = user.UserName });
            Dictionary<String, Object> row = DatabaseFactory.Create().GetData("SUSERGENERALDATA", whereClauses).FirstOrDefault();
            if (row != null)
                login.emp_id = row["EmployeeID"].ToString();
            return login;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;

namespace SoldeVex.PriveBex.Business.AuthorizationObject
{
    /// <summary>
    /// The token user's values for an authorization object: the object's fields (PCUSTAUTHORIZATIONOBJECT),
    /// the user's roles (SUSERPROFILE) and the values each role grants per field (PCUSTPROFILE).
    /// </summary>
    public class AuthObject
    {
        #region variable

        private IDatabase db;

        public AuthObject()
        {
            db = DatabaseFactory.Create();
        }

        #endregion

        #region authorization

        /// <summary>
        /// One row per field of the object: FieldName, then Value = "*" or the comma list of the values
        /// the user's roles grant (FieldValue, itself "*" or a comma list; "" when none).
        /// </summary>
        public List<Dictionary<String, Object>> ListObjectAuth(String authObject, String token)
        {
            List<Dictionary<String, Object>> result = new List<Dictionary<String, Object>>();
            List<WhereClause> where = new List<WhereClause>();
            where.Add(new WhereClause { FieldName = "AuthorizationObjectId", Operator = WhereClauseOperator.Equal, TargetValue = authObject });
            List<String> fields = db.GetData("PCUSTAUTHORIZATIONOBJECT", where).Select(x => x["FieldName"].ToString()).Distinct().ToList();
            List<Dictionary<String, Object>> values = db.GetData("PCUSTPROFILE", where).ToList();

            List<String> roles = new List<String>();
            UserData user = UserData.GetByToken(token);
            if (user != null)
            {
                where.Clear();
                where.Add(new WhereClause { FieldName = "UserName", Operator = WhereClauseOperator.Equal, TargetValue = user.UserName });
                roles = db.GetData("SUSERPROFILE", where).Select(x => x["RoleId"].ToString()).ToList();
            }

            foreach (String field in fields)
            {
                List<String> granted = values.Where(x => x["FieldName"].ToString() == field && roles.Contains(x["RoleId"].ToString()))
                    .SelectMany(x => x["FieldValue"].ToString().Split(',')).Select(x => x.Trim()).Where(x => x != String.Empty).Distinct().ToList();
                Dictionary<String, Object> row = new Dictionary<String, Object>();
                row.Add("FieldName", field);
                row.Add("Value", granted.Contains("*") ? "*" : String.Join(",", granted));
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Row 0 EmployeeID = the comma list of employees the user may see; no rows when the object does not
        /// restrict EmployeeID.
        /// </summary>
        public List<Dictionary<String, Object>> ListEmpIDAuth(String authObject, String token)
        {
            List<Dictionary<String, Object>> result = new List<Dictionary<String, Object>>();
            Dictionary<String, Object> auth = ListObjectAuth(authObject, token).FirstOrDefault(x => x["FieldName"].ToString() == "EmployeeID");
            if (auth != null && auth["Value"].ToString() != "*")
            {
                Dictionary<String, Object> row = new Dictionary<String, Object>();
                row.Add("EmployeeID", auth["Value"]);
                result.Add(row);
            }
            return result;
        }

        #endregion
    }
}

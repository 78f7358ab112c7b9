/*
 * Session user read from the SUSER table. GetByToken looks up the row whose Token equals the given
 * token through DatabaseFactory.Create().GetData and copies eleven of its columns into the string
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Data.Core
{
    public class UserData
    {
        #region property

        public String UserName { get; set; }
        public String LangId { get; set; }
        public String Token { get; set; }
        public String ClientID { get; set; }
        public String ExpiredAt { get; set; }
        public String FullName { get; set; }
        public String Nick { get; set; }
        public String Password { get; set; }
        public String UserLicenseCode { get; set; }
        public String LdapID { get; set; }
        public String LastLogin { get; set; }

        #endregion

        #region session

        /// <summary>
        /// The SUSER row whose Token matches, or null.
        /// </summary>
        public static UserData GetByToken(String token)
        {
            // A null or empty token gives null before any query is run.
            if (String.IsNullOrEmpty(token))
                return null;
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "Token", Operator = WhereClauseOperator.Equal, TargetValue = token });
            // If several rows share the token, only the first one returned is used.
            Dictionary<String, Object> row = DatabaseFactory.Create().GetData("SUSER", whereClauses).FirstOrDefault();
            // No matching row gives null, so callers must check the result before using it.
            if (row == null)
                return null;
            // Each column is read with the indexer and ToString, so the row must hold every one of
            // these keys with a non-null value; a DBNull value would become an empty string.
            return new UserData()
            {
                UserName = row["UserName"].ToString(),
                LangId = row["LangId"].ToString(),
                Token = row["Token"].ToString(),
                ClientID = row["ClientID"].ToString(),
                ExpiredAt = row["ExpiredAt"].ToString(),
                FullName = row["FullName"].ToString(),
                Nick = row["Nick"].ToString(),
                Password = row["Password"].ToString(),
                UserLicenseCode = row["UserLicenseCode"].ToString(),
                LdapID = row["LdapID"].ToString(),
                LastLogin = row["LastLogin"].ToString()
            };
        }

        #endregion
    }
}

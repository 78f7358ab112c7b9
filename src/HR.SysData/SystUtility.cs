using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.HR.SysData
{
    public static class SystUtility
    {
        #region setting

        public static String GetAppSet(String key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        #endregion

        #region data

        /// <summary>
        /// True when both row sets have the same rows, in order, on every column not in ignoreColumns.
        /// </summary>
        public static Boolean DataEqual(IEnumerable<Dictionary<String, Object>> data1, IEnumerable<Dictionary<String, Object>> data2, String[] ignoreColumns)
        {
            List<Dictionary<String, Object>> rows1 = data1.ToList();
            List<Dictionary<String, Object>> rows2 = data2.ToList();
            if (rows1.Count != rows2.Count)
                return false;
            for (Int32 i = 0; i < rows1.Count; i++)
            {
                foreach (String column in rows1[i].Keys.Union(rows2[i].Keys).Except(ignoreColumns))
                {
                    if (!rows1[i].ContainsKey(column) || !rows2[i].ContainsKey(column))
                        return false;
                    if (Convert.ToString(rows1[i][column]) != Convert.ToString(rows2[i][column]))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The plugin methods registered in SDATAACTIONMETHOD for an action, in Sequence order.
        /// </summary>
        public static IEnumerable<Dictionary<String, Object>> GetDataActionMethod(IDatabase db, String actionCode)
        {
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "ActionCode", Operator = WhereClauseOperator.Equal, TargetValue = actionCode });
            return db.GetData("SDATAACTIONMETHOD", whereClauses).OrderBy(x => Convert.ToInt32(x["Sequence"])).ToList();
        }

        #endregion
    }
}

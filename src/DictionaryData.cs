/*
 * Turns rows of field-name/value dictionaries into lists of key or identity values, and parses a
 * filter string into query conditions. A shared instance is created on first use of Instance.
 * GetValuesKeys chooses its output by whether identity columns are listed and whether their values
 * arrive with the data; if they don't, it asks the database for the table's last identity value.
 * GetWhereClauseByString reads text such as "Age[>=]18" into WhereClause objects, the same kind
 * CheckData sends to the database.
 */
using System;
using System.Collections.Generic;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Data.Element
{
    public class DictionaryData
    {
        #region variable

        /// <summary>
        /// Null until Instance is first read; after that it is reused for every caller.
        /// </summary>
        private static DictionaryData instance = null;

        public static DictionaryData Instance
        {
            get
            {
                if (instance == null)
                    instance = new DictionaryData();
                return instance;
            }
        }

        #endregion

        #region Struct

        public IEnumerable<Dictionary<String, Object>> LoadData(String storeName)
        {
            return null;
        }

        /// <summary>
        /// Returns one dictionary per output entry, holding only identity or key fields. Identity
        /// columns take precedence: keys are consulted only when identitys is empty.
        /// </summary>
        public IEnumerable<Dictionary<String, Object>> GetValuesKeys(IDatabase db, String tableName, 
            Boolean IsIdentityExist, List<TableIndentity> identitys, List<TableKey> keys, IEnumerable<Dictionary<String, Object>> _data)
        {
            List<Dictionary<String, Object>> returnValue = new List<Dictionary<String, Object>>();
            Int64 idValue=0;
            // A non-empty identity list means identity values decide the result, either supplied
            // in the rows or fetched from the database.
            if (identitys.Count > 0)
            {
                if (!IsIdentityExist)
                {
                    // The rows in _data are not read here. Each identity gets its own dictionary,
                    // filled with a separate GetLastIDValueKey call, so two identities give two
                    // single-entry dictionaries holding an Int64.
                    foreach (TableIndentity id in identitys)
                    {
                        Dictionary<String, Object> column = new Dictionary<String, Object>();
                        idValue = db.GetLastIDValueKey(tableName);

                        column.Add(id.Field, idValue);
                        returnValue.Add(column);
                    }
                }
                else
                {
                    // Each row gives exactly one dictionary, even an empty one when the row lacks
                    // every identity field, so output count equals row count. Values are stored as
                    // strings.
                    foreach (var dicData in _data)
                    {
                        Dictionary<String, Object> cols =new Dictionary<String, Object>();
                        foreach (TableIndentity id in identitys)
                        {
                            
                            if (dicData.ContainsKey(id.Field))
                            {
                                var strIdValue = dicData[id.Field].ToString();
                                cols.Add(id.Field,strIdValue);
                            }
                        }
                        returnValue.Add(cols);
                    }
                }
            }
            else
            {
                // Same per-row shape as the identity case, copying key fields as strings. A row
                // with none of the keys still adds an empty dictionary.
                foreach (var dicData in _data)
                {
                    Dictionary<String, Object> cols = new Dictionary<String, Object>();
                    foreach (TableKey key in keys)
                    {
                        if (dicData.ContainsKey(key.Field))
                        {
                            var keyValue = dicData[key.Field].ToString();
                            cols.Add(key.Field, keyValue);
                        }
                    }
                    returnValue.Add(cols);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Example: "Age[&gt;=]18,Name[like]Jo%" gives Age GreaterThanEqual "18" and Name Like
        /// "Jo%". Null or blank input returns an empty list.
        /// </summary>
        public List<WhereClause> GetWhereClauseByString(String _params)
        {
            List<WhereClause> returnValue = new List<WhereClause>();
            if (!String.IsNullOrWhiteSpace(_params))
            {
                // Every comma separates entries, so a value that contains a comma is cut into
                // pieces, and a piece without its own bracketed operator is dropped.
                String[] arrWhereClause = _params.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (String strWhereClause in arrWhereClause)
                {
                    // For "Age[>=]18", startIndex is 4 and lastIndex is 6, giving the operator
                    // ">=".
                    Int32 startIndex = strWhereClause.IndexOf("[") + 1;
                    Int32 lastIndex = strWhereClause.IndexOf("]");
                    // The operator is the text between the first "[" and the first "]"; an entry
                    // with no bracketed operator is skipped.
                    if (lastIndex < startIndex)
                        continue;
                    String operatorName = strWhereClause.Substring(startIndex, lastIndex - startIndex);
                    // Empty parts are removed, so "Age[>=]" yields one part and is skipped, while
                    // "Age[>=]18" yields "Age" and "18".
                    String[] arrValues = strWhereClause.Split(new String[] { "[" + operatorName + "]" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrValues.Length == 2)
                    {
                        WhereClauseOperator whereClauseOperator = WhereClauseOperator.Equal;
                        // Word names match in any letter case, and symbols must match exactly. An
                        // unrecognised name keeps the Equal default instead of skipping the entry.
                        switch (operatorName.ToLower())
                        {
                            case "equal":
                                whereClauseOperator = WhereClauseOperator.Equal;
                                break;
                            case "=":
                                whereClauseOperator = WhereClauseOperator.Equal;
                                break;
                            case "notequal":
                                whereClauseOperator = WhereClauseOperator.NotEqual;
                                break;
                            case "<>":
                                whereClauseOperator = WhereClauseOperator.NotEqual;
                                break;
                            case "lessthan":
                                whereClauseOperator = WhereClauseOperator.LessThan;
                                break;
                            case "<":
                                whereClauseOperator = WhereClauseOperator.LessThan;
                                break;
                            case "lessthanequal":
                                whereClauseOperator = WhereClauseOperator.LessThanEqual;
                                break;
                            case "<=":
                                whereClauseOperator = WhereClauseOperator.LessThanEqual;
                                break;
                            case "greaterthan":
                                whereClauseOperator = WhereClauseOperator.GreaterThan;
                                break;
                            case ">":
                                whereClauseOperator = WhereClauseOperator.GreaterThan;
                                break;
                            case "greaterthanequal":
                                whereClauseOperator = WhereClauseOperator.GreaterThanEqual;
                                break;
                            case ">=":
                                whereClauseOperator = WhereClauseOperator.GreaterThanEqual;
                                break;
                            case "like":
                                whereClauseOperator = WhereClauseOperator.Like;
                                break;
                        }
                        // Field name and value are kept as written, untrimmed, so "Age [=] 5"
                        // stores "Age " and " 5".
                        returnValue.Add(new WhereClause()
                        {
                            FieldName = arrValues[0],
                            Operator = whereClauseOperator,
                            TargetValue = arrValues[1]
                        });
                    }
                }
            }
            return returnValue;
        }

        #endregion
    }
}

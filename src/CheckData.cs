/*
 * Counts stored records that match the key values of incoming rows, so a caller can tell whether
 * data already exists. Instance builds one shared object on first read. CheckCountExistRecord
 * turns the rows into equality conditions, passes them with the table name to the database, and
 * converts the answer to an int.
 */
using System;
using System.Collections.Generic;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Data.Element
{
    public class CheckData
    {
        #region variable

        /// <summary>
        /// Stays null until Instance is first read, then holds the object that every later read
        /// returns.
        /// </summary>
        private static CheckData instance = null;

        public static CheckData Instance
        {
            get
            {
                if (instance == null)
                    instance = new CheckData();
                return instance;
            }
        }

        #endregion

        #region verify data

        /// <summary>
        /// Adds one Equal condition per key field per row that has it, so two rows keyed on Id give
        /// two Id conditions. With null keys or no matching fields, the list stays empty and is
        /// still sent to db.GetDataCountExistRecord.
        /// </summary>
        public int CheckCountExistRecord(IDatabase db, String tableName, List<TableKey> keys, IEnumerable<Dictionary<String, Object>> _data)
        {
            List<WhereClause> whereClause = new List<WhereClause>();
            Int32 returnValue = 0;
            if (keys != null)
            {
                foreach (TableKey key in keys)
                {
                    foreach (var dicData in _data)
                    {
                        if (dicData.ContainsKey(key.Field))
                        {
                            whereClause.Add(new WhereClause()
                            {
                                FieldName = key.Field,
                                Operator = WhereClauseOperator.Equal,
                                TargetValue = dicData[key.Field].ToString()
                            });
                        }
                    }
                }
            }
            if (whereClause != null)
            {
                returnValue = Convert.ToInt32(db.GetDataCountExistRecord(tableName, whereClause));
            }
            return returnValue;
        }

        #endregion
    }
}

/*
 * Singleton of system-data helpers. SetKeyEntity copies the key-column values of the first row of
 * a data set into a new dictionary, and SetKeyEntityTable first gets those keys with GetTableKey.
 * GetMDConfig and GetMDConfigSub read master-data configuration for a table name, both filtered by
 * the one TableName equality clause from WhereTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.HR.SysData
{
    public class SystData
    {
        #region variable

        private static SystData instance = null;

        public static SystData Instance
        {
            get
            {
                // Created on first access and reused after that.
                if (instance == null)
                    instance = new SystData();
                return instance;
            }
        }

        #endregion

        #region key entity

        /// <summary>
        /// A new dictionary of the key columns with their values in the first row.
        /// </summary>
        public Dictionary<String, Object> SetKeyEntity(IEnumerable<TableKey> keys, IEnumerable<Dictionary<String, Object>> data)
        {
            Dictionary<String, Object> keyEntity = new Dictionary<String, Object>();
            // Only the first row counts; an empty data set gives an empty dictionary.
            Dictionary<String, Object> row = data.FirstOrDefault();
            if (row == null)
                return keyEntity;
            // Example: keys EmployeeID and Seq with first row {EmployeeID: "E1", Seq: 1, Name:
            // "A"} give {EmployeeID: "E1", Seq: 1}.
            foreach (TableKey key in keys)
            {
                // A key column missing from the row is skipped rather than throwing, so the result
                // can hold fewer entries than there are keys.
                if (row.ContainsKey(key.Field))
                    keyEntity[key.Field] = row[key.Field];
            }
            return keyEntity;
        }

        public Dictionary<String, Object> SetKeyEntityTable(String tableName, IEnumerable<Dictionary<String, Object>> data)
        {
            return SetKeyEntity(DatabaseFactory.Create().GetTableKey(tableName), data);
        }

        #endregion

        #region master data config

        public V_PCMMDCONF GetMDConfig(String tableName)
        {
            // Only the first matching V_PCMMDCONF row is used; no match gives null.
            Dictionary<String, Object> row = DatabaseFactory.Create().GetData("V_PCMMDCONF", WhereTable(tableName)).FirstOrDefault();
            if (row == null)
                return null;
            return new V_PCMMDCONF()
            {
                TableName = row["TableName"].ToString(),
                TimeConstraint = row["TimeConstraint"].ToString(),
                MdSubFieldName = row["MdSubFieldName"].ToString()
            };
        }

        public List<V_PCMMDCONFSUB> GetMDConfigSub(String tableName)
        {
            // Reads the table PCMEPMDCONSUBCONF and keeps every matching row, giving an empty list
            // when none match.
            return DatabaseFactory.Create().GetData("PCMEPMDCONSUBCONF", WhereTable(tableName))
                .Select(row => new V_PCMMDCONFSUB()
                {
                    SubType = row["SubType"].ToString(),
                    TimeConstraint = row["TimeConstraint"].ToString(),
                    ObjIdentityPermit = row["ObjIdentityPermit"].ToString()
                }).ToList();
        }

        private static List<WhereClause> WhereTable(String tableName)
        {
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
            return whereClauses;
        }

        #endregion
    }
}

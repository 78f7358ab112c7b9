using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Data.Core
{
    /// <summary>
    /// Rows queued for one table, written by primary key through the IDatabase they were made with.
    /// </summary>
    public class SolreraDataTable
    {
        #region variable

        private IDatabase db;
        private String tableName;

        public List<TableStructure> FieldStructure { get; set; }
        public List<Dictionary<String, Object>> NewDataRows { get; set; }
        public List<Dictionary<String, Object>> UpdateDataRows { get; set; }
        public List<Dictionary<String, Object>> DeleteDataRows { get; set; }

        #endregion

        public SolreraDataTable(IDatabase db, String tableName)
        {
            this.db = db;
            this.tableName = tableName;
            FieldStructure = db.GetTableStructure(tableName).ToList();
            NewDataRows = new List<Dictionary<String, Object>>();
            UpdateDataRows = new List<Dictionary<String, Object>>();
            DeleteDataRows = new List<Dictionary<String, Object>>();
        }

        #region save

        /// <summary>
        /// Writes the queued rows in whatever transaction the IDatabase has open (or none): deletes and updates by
        /// primary key, then inserts. Only keys that are FieldStructure columns are written, identity columns never.
        /// Throws on failure. Afterwards the three lists are new empty lists, so the next call does not write the
        /// same rows again; the lists the caller assigned are left as they are.
        /// </summary>
        public void SaveNonCommit(String token)
        {
            List<TableStructure> keys = FieldStructure.Where(x => x.IsPrimaryKey).ToList();
            if (keys.Count == 0 && (DeleteDataRows.Count > 0 || UpdateDataRows.Count > 0))
                throw new Exception("Table " + tableName + " has no primary key");

            foreach (Dictionary<String, Object> row in DeleteDataRows)
                db.DeleteData(tableName, KeyWhere(keys, row));

            foreach (Dictionary<String, Object> row in UpdateDataRows)
            {
                List<SolreraDataField> fields = Fields(row, FieldStructure.Where(x => !x.IsPrimaryKey));
                if (fields.Count > 0)
                    db.UpdateData(tableName, fields, KeyWhere(keys, row));
            }

            foreach (Dictionary<String, Object> row in NewDataRows)
                db.InsertData(tableName, Fields(row, FieldStructure));

            NewDataRows = new List<Dictionary<String, Object>>();
            UpdateDataRows = new List<Dictionary<String, Object>>();
            DeleteDataRows = new List<Dictionary<String, Object>>();
        }

        /// <summary>
        /// SaveNonCommit in a transaction of its own, committed on success. A failure is rolled back and its text put
        /// into error.
        /// </summary>
        public void Save(String token, ref String error)
        {
            DatabaseBase database = (DatabaseBase)db;
            database.EnableTransaction = true;
            try
            {
                database.Database.BeginTransaction();
                SaveNonCommit(token);
                database.Database.CommitTransaction();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                database.Database.RollBackTransaction();
            }
            finally
            {
                database.Database.CloseTransaction();
            }
        }

        #endregion

        #region helper

        private static List<WhereClause> KeyWhere(List<TableStructure> keys, Dictionary<String, Object> row)
        {
            return keys.Select(x => new WhereClause { FieldName = x.FieldName, Operator = WhereClauseOperator.Equal, TargetValue = row[x.FieldName] }).ToList();
        }

        private static List<SolreraDataField> Fields(Dictionary<String, Object> row, IEnumerable<TableStructure> columns)
        {
            return columns.Where(x => !x.IsIdentity && row.ContainsKey(x.FieldName))
                .Select(x => new SolreraDataField { FieldName = x.FieldName, FieldDataType = x.FieldDataType, DataValue = row[x.FieldName] }).ToList();
        }

        #endregion
    }
}

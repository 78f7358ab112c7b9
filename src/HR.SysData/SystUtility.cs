using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

using SoldeVex.PriveBex.Core.Util;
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

        #region number range

        /// <summary>
        /// Takes the next object ID of the class from its number range (PCMEPORMOBJ.LastID, zero-padded to
        /// the width of the stored value) and stores it as the new LastID.
        /// </summary>
        public static String GetORMID(String objectClass, String userName)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = objectClass });
            String lastId = db.GetData("PCMEPORMOBJ", whereClauses).First()["LastID"].ToString();
            String objectId = (Int64.Parse(lastId) + 1).ToString().PadLeft(lastId.Length, '0');

            List<SolreraDataField> fields = new List<SolreraDataField>();
            fields.Add(new SolreraDataField() { FieldName = "LastID", FieldDataType = DataType.String, DataValue = objectId });
            fields.Add(new SolreraDataField() { FieldName = "ChangeBy", FieldDataType = DataType.String, DataValue = userName });
            fields.Add(new SolreraDataField() { FieldName = "ChangeDate", FieldDataType = DataType.String, DataValue = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now) });
            db.UpdateData("PCMEPORMOBJ", fields, whereClauses);
            return objectId;
        }

        /// <summary>
        /// Takes the next ID of an ERP table from its document number range (PCMBSENTERPRISENUMBERDOC.CurrentID,
        /// zero-padded to the width of the stored value) and stores it as the new CurrentID.
        /// </summary>
        public static String GetERPIID(String tableName, String userName)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
            Dictionary<String, Object> range = db.GetData("PCMBSENTERPRISENUMBERDOC", whereClauses).First();
            String currentId = range["CurrentID"].ToString();
            String nextId = (Int64.Parse(currentId) + 1).ToString().PadLeft(currentId.Length, '0');

            whereClauses.Add(new WhereClause() { FieldName = "FieldName", Operator = WhereClauseOperator.Equal, TargetValue = range["FieldName"] });
            List<SolreraDataField> fields = new List<SolreraDataField>();
            fields.Add(new SolreraDataField() { FieldName = "CurrentID", FieldDataType = DataType.String, DataValue = nextId });
            fields.Add(new SolreraDataField() { FieldName = "ChangeBy", FieldDataType = DataType.String, DataValue = userName });
            fields.Add(new SolreraDataField() { FieldName = "ChangeDate", FieldDataType = DataType.String, DataValue = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now) });
            db.UpdateData("PCMBSENTERPRISENUMBERDOC", fields, whereClauses);
            return nextId;
        }

        #endregion

        #region employee

        /// <summary>
        /// True when the employee has been hired, that is, has a hiring record (PHRPA0015).
        /// </summary>
        public static Boolean isEmpHired(IDatabase db, String employeeId)
        {
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = employeeId });
            return db.GetData("PHRPA0015", whereClauses).Any();
        }

        #endregion
    }
}

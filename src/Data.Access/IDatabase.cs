/*
 * Operations of the database that DatabaseFactory.Create gives back. They cover row reads, where
 * each row is a dictionary of column name to value and WhereClause lists filter the rows. They
 * also cover table metadata, inserts, updates and deletes of rows, and changes to a table's
 * structure.
 */
using System;
using System.Collections.Generic;

namespace SoldeVex.PriveBex.Data.Access
{
    public interface IDatabase
    {
        /// <summary>
        /// Callers read columns by name, as in row["Token"], and often keep only the first row with
        /// FirstOrDefault or First.
        /// </summary>
        IEnumerable<Dictionary<String, Object>> GetData(String tableName, List<WhereClause> whereClauses);
        IEnumerable<Dictionary<String, Object>> GetData(String tableName, List<String> fields, List<WhereClause> whereClauses);
        IEnumerable<Dictionary<String, Object>> GetDataPaging(String tableName, List<WhereClause> whereClauses, Int32 page, Int32 start, Int32 limit);
        Int32 GetCountData(String tableName);
        Object GetDataCountExistRecord(String tableName, List<WhereClause> whereClauses);
        IEnumerable<Dictionary<String, Object>> GetDataDictionaryByQuery(String query, ref String error);
        String ConstructSQLQueryWhereClause(List<WhereClause> whereClauses, ref DbParameter[] parameters);
        /// <summary>
        /// SolreraDataTable uses IsPrimaryKey and IsIdentity from these rows to decide which
        /// columns it writes and which build the WHERE.
        /// </summary>
        IEnumerable<TableStructure> GetTableStructure(String tableName);
        /// <summary>
        /// SystData.SetKeyEntity uses each Field to copy key values out of a row.
        /// </summary>
        IEnumerable<TableKey> GetTableKey(String tableName);
        IEnumerable<TableIndentity> GetTableIndentity(String tableName);
        IEnumerable<TableCatalog> GetTableCatalog(String tableName);
        IEnumerable<Dictionary<String, Object>> GetTableRelation(String tableName);
        List<FieldRefTxt> GetFieldRefTxt(String fieldName, String langId);
        Int64 GetLastIDValueKey(String tableName);
        /// <summary>
        /// SolreraDataTable passes only the columns present in the row and leaves out identity
        /// columns.
        /// </summary>
        Int32 InsertData(String tableName, List<SolreraDataField> fields);
        /// <summary>
        /// The whereClauses pick the rows to change; GetERPIID narrows them with a second clause on
        /// FieldName.
        /// </summary>
        Int32 UpdateData(String tableName, List<SolreraDataField> fields, List<WhereClause> whereClauses);
        Int32 DeleteData(String tableName, List<WhereClause> whereClauses);
        void CreateTableWithStructure(String tableName, List<TableStructure> structures);
        void EditTableStructure(String tableName, List<TableStructure> structures);
        void ChangePrimaryKeyTableStructure(String tableName, List<TableStructure> keys);
        void AddIndexOnTable(String tableName, List<TableStructure> structures);
        void RemoveIndexOnTable(String tableName, List<TableStructure> structures);
        void DeleteTable(String tableName);
    }
}

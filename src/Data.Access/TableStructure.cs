/*
 * Column definition of a table, returned by GetTableStructure and passed to the IDatabase methods
 * that create or alter tables.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class TableStructure
    {
        public String FieldName { get; set; }
        public DataType FieldDataType { get; set; }
        public Int32 Length { get; set; }
        public Int32 Prec { get; set; }
        public Int32 Scale { get; set; }
        public Boolean AllowNull { get; set; }
        /// <summary>
        /// SolreraDataTable builds update and delete WHERE clauses from these columns and keeps
        /// them out of updated fields.
        /// </summary>
        public Boolean IsPrimaryKey { get; set; }
        /// <summary>
        /// SolreraDataTable never writes these columns in inserts or updates.
        /// </summary>
        public Boolean IsIdentity { get; set; }
        public Boolean IsIndexKey { get; set; }
        public Boolean IsDescendingIndexKey { get; set; }
        public Boolean IsRequired { get; set; }
        public Boolean FlagModify { get; set; }
        public Boolean FlagDelete { get; set; }
        public String FormatRef { get; set; }
        public String TableRef { get; set; }
        public String SearchType { get; set; }
        public String ValueField { get; set; }
    }
}

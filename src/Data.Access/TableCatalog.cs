/*
 * A table's name, type, store table and time constraint, as GetTableCatalog returns.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class TableCatalog
    {
        public String TableName { get; set; }
        public String TableType { get; set; }
        public String StoreTable { get; set; }
        public String TimeConstraint { get; set; }
    }
}

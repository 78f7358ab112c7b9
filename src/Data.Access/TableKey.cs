/*
 * A key column of a table from GetTableKey; SetKeyEntity reads Field.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class TableKey
    {
        public String Field { get; set; }
        public Boolean IsPrimaryKey { get; set; }
    }
}

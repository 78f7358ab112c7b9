/*
 * Name of one column, as GetTableIndentity returns it.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class TableIndentity
    {
        public String Field { get; set; }
    }
}

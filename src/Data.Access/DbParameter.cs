/*
 * Name and value pair, the element type of ConstructSQLQueryWhereClause's parameters array.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class DbParameter
    {
        public String Name { get; set; }
        public Object Value { get; set; }
    }
}

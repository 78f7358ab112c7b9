/*
 * One condition on a column; lists of them filter GetData, UpdateData and DeleteData.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class WhereClause
    {
        public String FieldName { get; set; }
        public WhereClauseOperator Operator { get; set; }
        public Object TargetValue { get; set; }
    }
}

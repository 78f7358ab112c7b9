using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Business.PY
{
    /// <summary>
    /// Payroll parameters: the wage type configured for a parameter code (PCMEPGENPARAM, Module 'PY').
    /// </summary>
    public class PY
    {
        #region parameter

        /// <summary>
        /// Value1 of the PCMEPGENPARAM row Parameter = code, Module = 'PY'; "" when there is none.
        /// The first two arguments are not used (callers pass "").
        /// </summary>
        public String GetPayrollParam(String param1, String param2, String code)
        {
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = code });
            whereClauses.Add(new WhereClause() { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = "PY" });
            Dictionary<String, Object> row = DatabaseFactory.Create().GetData("PCMEPGENPARAM", whereClauses).FirstOrDefault();
            return row == null ? "" : row["Value1"].ToString();
        }

        #endregion
    }
}

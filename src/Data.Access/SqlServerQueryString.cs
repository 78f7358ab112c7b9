using System;
using System.Text;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// T-SQL text of IQueryString. Values go into the text as literals with quotes doubled, the table name as a
    /// bracketed identifier; an empty export filter leaves its condition out. Dates are yyyyMMdd, create/change
    /// dates are compared on their first 8 characters.
    /// </summary>
    public class SqlServerQueryString : IQueryString
    {
        #region export

        public String QuerySelectDataExportMasterData(String tableName, String periodSt, String periodEnd, String empStart, String empEnd,
            String createBy, String createSt, String createEnd, String changeBy, String changeSt, String changeEnd)
        {
            StringBuilder query = SelectExport(tableName, periodSt, periodEnd, createBy, createSt, createEnd, changeBy, changeSt, changeEnd);
            Condition(query, "EmployeeID >= ", empStart);
            Condition(query, "EmployeeID <= ", empEnd);
            return query.ToString();
        }

        /// <summary>
        /// period (what ORM.SearchByObjectValidation hands back: the number of objects found) is not used.
        /// </summary>
        public String QuerySelectDataExportORMMasterData(String tableName, String periodSt, String periodEnd, String objStart, String objEnd,
            String createBy, String createSt, String createEnd, String changeBy, String changeSt, String changeEnd, String period)
        {
            StringBuilder query = SelectExport(tableName, periodSt, periodEnd, createBy, createSt, createEnd, changeBy, changeSt, changeEnd);
            Condition(query, "ObjectID >= ", objStart);
            Condition(query, "ObjectID <= ", objEnd);
            return query.ToString();
        }

        #endregion

        #region pay slip

        /// <summary>
        /// Pass = the PHRPYSLIPPASS password of the employee and code valid on dateDB8.
        /// </summary>
        public String QueryGetPaySlipPassword(String employeeId, String kode, String dateDB8)
        {
            return "SELECT Pass FROM PHRPYSLIPPASS WHERE EmployeeID = " + Literal(employeeId)
                + " AND Kode = " + Literal(kode) + " AND StartDate <= " + Literal(dateDB8) + " AND EndDate >= " + Literal(dateDB8);
        }

        #endregion

        #region helper

        private static StringBuilder SelectExport(String tableName, String periodSt, String periodEnd,
            String createBy, String createSt, String createEnd, String changeBy, String changeSt, String changeEnd)
        {
            StringBuilder query = new StringBuilder("SELECT * FROM [" + tableName.Replace("]", "]]") + "] WHERE 1 = 1");
            Condition(query, "EndDate >= ", periodSt);
            Condition(query, "StartDate <= ", periodEnd);
            Condition(query, "CreateBy = ", createBy);
            Condition(query, "LEFT(CreateDate, 8) >= ", createSt);
            Condition(query, "LEFT(CreateDate, 8) <= ", createEnd);
            Condition(query, "ChangeBy = ", changeBy);
            Condition(query, "LEFT(ChangeDate, 8) >= ", changeSt);
            Condition(query, "LEFT(ChangeDate, 8) <= ", changeEnd);
            return query;
        }

        private static void Condition(StringBuilder query, String condition, String value)
        {
            if (!String.IsNullOrEmpty(value))
                query.Append(" AND " + condition + Literal(value));
        }

        private static String Literal(String value)
        {
            return "'" + (value ?? String.Empty).Replace("'", "''") + "'";
        }

        #endregion
    }
}

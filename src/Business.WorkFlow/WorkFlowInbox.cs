/*
 * Finds the object an employee is attached to today. It looks up a PHROM0002 link from an object
 * of class P to the employee (class E), with relationship type 003 and direction A.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Business.WorkFlow
{
    public class WorkFlowInbox
    {
        #region position

        /// <summary>
        /// The position (PHROM0002 '003' link, direction A) the employee holds today, or "".
        /// </summary>
        public String GetPositionOfEmp(String employeeId)
        {
            // Today's date is compared with StartDate and EndDate inclusively, so a link that
            // starts or ends today still counts.
            String today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = "P" });
            whereClauses.Add(new WhereClause() { FieldName = "RelationshipDirectory", Operator = WhereClauseOperator.Equal, TargetValue = "A" });
            whereClauses.Add(new WhereClause() { FieldName = "RelationshipType", Operator = WhereClauseOperator.Equal, TargetValue = "003" });
            whereClauses.Add(new WhereClause() { FieldName = "RelationshipClass", Operator = WhereClauseOperator.Equal, TargetValue = "E" });
            whereClauses.Add(new WhereClause() { FieldName = "RelationshipObject", Operator = WhereClauseOperator.Equal, TargetValue = employeeId });
            whereClauses.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessThanEqual, TargetValue = today });
            whereClauses.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterThanEqual, TargetValue = today });
            // When several links match, only the first returned is used; its ObjectID is the class
            // P object, not the employee.
            Dictionary<String, Object> row = DatabaseFactory.Create().GetData("PHROM0002", whereClauses).FirstOrDefault();
            return row == null ? "" : row["ObjectID"].ToString();
        }

        #endregion
    }
}

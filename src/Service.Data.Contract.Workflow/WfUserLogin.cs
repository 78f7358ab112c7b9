/*
 * Carries two string fields, emp_id and user_id.
 */
using System;

namespace SoldeVex.PriveBex.Service.Data.Contract.Workflow
{
    public class WfUserLogin
    {
        public String emp_id { get; set; }
        public String user_id { get; set; }
    }
}

/*
 * Holds an employee ID, a UID and a header sequence, all as strings.
 */
using System;

namespace SoldeVex.PriveBex.Service.Data.Contract.Core
{
    public class HeaderTemp
    {
        public String EmployeeID { get; set; }
        public String UID { get; set; }
        public String HeaderSequence { get; set; }
    }
}

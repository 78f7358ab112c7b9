using System;

namespace SoldeVex.PriveBex.HR.SysData
{
    /// <summary>
    /// Row of view V_PCMMDCONF (master-data configuration of a time-dependent table).
    /// </summary>
    public class V_PCMMDCONF
    {
        public String TableName { get; set; }
        public String TimeConstraint { get; set; }
        public String MdSubFieldName { get; set; }
    }
}

using System;

namespace SoldeVex.PriveBex.HR.SysData
{
    /// <summary>
    /// Row of PCMEPMDCONSUBCONF (configuration of one sub type of an ST table).
    /// </summary>
    public class V_PCMMDCONFSUB
    {
        public String SubType { get; set; }
        public String TimeConstraint { get; set; }
        public String ObjIdentityPermit { get; set; }
    }
}

using System;

namespace SoldeVex.PriveBex.Business.ORM
{
    /// <summary>
    /// A PHROM0002 row (relationship between two org objects) as ORM.GetOrmRelationship returns it.
    /// </summary>
    public class OrmRelationship
    {
        public Int32 Sequence { get; set; }
        public String EndDate { get; set; }
    }
}

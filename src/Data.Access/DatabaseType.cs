
namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// Database product named by the SolreraDataAccess section.
    /// </summary>
    public enum DatabaseType
    {
        SQLServer
    }
}

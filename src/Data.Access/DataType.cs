
namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// Column data types; the values are the SDATATYPE.Id codes stored in SDATATABLEFIELD.DataType.
    /// </summary>
    public enum DataType
    {
        String = 10,
        NumberInt = 11,
        NumberDecimal = 12,
        DateTime = 13,
        Binary = 14
    }
}

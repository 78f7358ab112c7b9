using System;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// SQL text builders of the database dialect; the callers run the finished text.
    /// </summary>
    public interface IQueryString
    {
        String QuerySelectDataExportMasterData(String tableName, String periodSt, String periodEnd, String empStart, String empEnd,
            String createBy, String createSt, String createEnd, String changeBy, String changeSt, String changeEnd);
        String QuerySelectDataExportORMMasterData(String tableName, String periodSt, String periodEnd, String objStart, String objEnd,
            String createBy, String createSt, String createEnd, String changeBy, String changeSt, String changeEnd, String period);
        String QueryGetPaySlipPassword(String employeeId, String kode, String dateDB8);
    }
}

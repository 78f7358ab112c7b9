/*
 * Saves and deletes travel requests, each a header with three detail tables, inside one
 * transaction on the database passed in. Saving inserts or updates each header, then deletes and
 * reinserts its routes, accommodations and costs, stamping user and time. Deleting removes the
 * details before the header. Both roll back on simulate or on any exception, report the exception
 * text through error, and close the transaction in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;

namespace SoldeVex.PriveBex.Business.TR
{
    /// <summary>
    /// Travel requests: a header (PHRTV0001) with its routes (PHRTV0002), accommodations (PHRTV0003) and costs
    /// (PHRTV0004), all keyed by TravelID; the detail tables also by Sequence.
    /// </summary>
    public class TravelManagement : ITravelManagement
    {
        #region variable

        private const String HeaderTable = "PHRTV0001";
        private const String RouteTable = "PHRTV0002";
        private const String AccomodationTable = "PHRTV0003";
        private const String CostTable = "PHRTV0004";

        #endregion

        #region save

        /// <summary>
        /// Inserts each header row (or updates it when its TravelID exists) and replaces its routes, accommodations and
        /// costs with the given rows that carry its TravelID (or none); a detail row without Sequence is numbered by its
        /// place. One transaction; simulate rolls it back. A failure is rolled back and put into error.
        /// </summary>
        public void SaveTravelMaintenance(IDatabase db, IEnumerable<Dictionary<String, Object>> header, IEnumerable<Dictionary<String, Object>> route,
            IEnumerable<Dictionary<String, Object>> accomodation, IEnumerable<Dictionary<String, Object>> cost,
            Boolean forceAction, Boolean simulate, String token, ref SolreraMessage error)
        {
            // The cast requires a DatabaseBase; any other IDatabase throws InvalidCastException
            // here, before the try, so the caller gets the exception instead of error.
            DatabaseBase database = (DatabaseBase)db;
            database.EnableTransaction = true;
            try
            {
                // A token with no user leaves user null; the first user.UserName then throws and
                // the catch reports it and rolls back.
                UserData user = UserData.GetByToken(token);
                // One timestamp serves the whole call, so every row saved carries the same date.
                String now = DateConverter.Instance.DatetimeToDateStrDB14(DateTime.Now);
                database.Database.BeginTransaction();
                foreach (Dictionary<String, Object> row in header)
                {
                    String travelId = row["TravelID"].ToString();
                    SolreraDataTable table = new SolreraDataTable(db, HeaderTable);
                    // The caller's row dictionaries are changed in place with these stamps.
                    row["ChangeBy"] = user.UserName;
                    row["ChangeDate"] = now;
                    // An existing TravelID updates the row; only a new one also gets CreateBy and
                    // CreateDate.
                    if (Convert.ToInt32(db.GetDataCountExistRecord(HeaderTable, ByTravel(travelId))) > 0)
                    {
                        table.UpdateDataRows.Add(row);
                    }
                    else
                    {
                        row["CreateBy"] = user.UserName;
                        row["CreateDate"] = now;
                        table.NewDataRows.Add(row);
                    }
                    // Rows are saved without committing; the commit or rollback after the loop
                    // settles them.
                    table.SaveNonCommit(token);

                    // Details are replaced per header, so the full route, accommodation and cost
                    // lists are filtered again for each header.
                    SaveDetail(db, RouteTable, travelId, route, user, now, token);
                    SaveDetail(db, AccomodationTable, travelId, accomodation, user, now, token);
                    SaveDetail(db, CostTable, travelId, cost, user, now, token);
                }
                // With simulate every statement still runs, so errors surface, but the rollback
                // keeps none of it.
                if (simulate)
                    database.Database.RollBackTransaction();
                else
                    database.Database.CommitTransaction();
            }
            catch (Exception ex)
            {
                error = new SolreraMessage { type = MessageType.Error, text = ex.Message };
                database.Database.RollBackTransaction();
            }
            finally
            {
                database.Database.CloseTransaction();
            }
        }

        /// <summary>
        /// Deletes each header row's routes, accommodations, costs and the header itself, by TravelID.
        /// </summary>
        public void DeleteTravelMaintenance(IDatabase db, IEnumerable<Dictionary<String, Object>> header, Boolean forceAction, Boolean simulate, String token, ref SolreraMessage error)
        {
            // Same cast as in SaveTravelMaintenance, with the same exception outside the try.
            DatabaseBase database = (DatabaseBase)db;
            database.EnableTransaction = true;
            try
            {
                database.Database.BeginTransaction();
                foreach (Dictionary<String, Object> row in header)
                {
                    String travelId = row["TravelID"].ToString();
                    // Details are deleted first, then the header; token is not used in this method
                    // and forceAction in neither method.
                    db.DeleteData(RouteTable, ByTravel(travelId));
                    db.DeleteData(AccomodationTable, ByTravel(travelId));
                    db.DeleteData(CostTable, ByTravel(travelId));
                    db.DeleteData(HeaderTable, ByTravel(travelId));
                }
                if (simulate)
                    database.Database.RollBackTransaction();
                else
                    database.Database.CommitTransaction();
            }
            catch (Exception ex)
            {
                error = new SolreraMessage { type = MessageType.Error, text = ex.Message };
                database.Database.RollBackTransaction();
            }
            finally
            {
                database.Database.CloseTransaction();
            }
        }

        #endregion

        #region helper

        private static void SaveDetail(IDatabase db, String tableName, String travelId, IEnumerable<Dictionary<String, Object>> rows, UserData user, String now, String token)
        {
            // Existing details are deleted even when rows is null, so passing null clears that
            // table for the travel.
            db.DeleteData(tableName, ByTravel(travelId));
            if (rows == null)
                return;
            SolreraDataTable table = new SolreraDataTable(db, tableName);
            Int32 sequence = 0;
            // A row is taken when its TravelID is missing, null, empty or equal to this header's.
            // An unassigned row is rewritten with the first header's TravelID, so later headers
            // skip it.
            foreach (Dictionary<String, Object> row in rows.Where(x => !x.ContainsKey("TravelID") || Convert.ToString(x["TravelID"]) == String.Empty
                || x["TravelID"].ToString() == travelId))
            {
                // sequence counts every row taken, so a given Sequence still advances it: rows
                // with Sequence 5, none and none get 5, 2 and 3.
                sequence++;
                row["TravelID"] = travelId;
                if (!row.ContainsKey("Sequence") || Convert.ToString(row["Sequence"]) == String.Empty)
                    row["Sequence"] = sequence;
                // Details are always inserted as new rows, so creator and changer are both this
                // user at this time.
                row["CreateBy"] = row["ChangeBy"] = user.UserName;
                row["CreateDate"] = row["ChangeDate"] = now;
                table.NewDataRows.Add(row);
            }
            table.SaveNonCommit(token);
        }

        /// <summary>
        /// A single equality clause on TravelID serves every lookup and delete in this class.
        /// </summary>
        private static List<WhereClause> ByTravel(String travelId)
        {
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "TravelID", Operator = WhereClauseOperator.Equal, TargetValue = travelId });
            return whereClauses;
        }

        #endregion
    }
}

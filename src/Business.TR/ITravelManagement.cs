/*
 * Declares saving and deleting travel requests against a database the caller supplies. Failures
 * come back through the ref error message, and simulate runs the work without keeping it.
 */
using System;
using System.Collections.Generic;

using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Business.TR
{
    public interface ITravelManagement
    {
        void SaveTravelMaintenance(IDatabase db, IEnumerable<Dictionary<String, Object>> header, IEnumerable<Dictionary<String, Object>> route,
            IEnumerable<Dictionary<String, Object>> accomodation, IEnumerable<Dictionary<String, Object>> cost,
            Boolean forceAction, Boolean simulate, String token, ref SolreraMessage error);

        void DeleteTravelMaintenance(IDatabase db, IEnumerable<Dictionary<String, Object>> header, Boolean forceAction, Boolean simulate, String token, ref SolreraMessage error);
    }
}

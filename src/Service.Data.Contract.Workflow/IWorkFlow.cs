/*
 * Declares one call that gives a WfUserLogin for a given UserData.
 */
using SoldeVex.PriveBex.Data.Core;

namespace SoldeVex.PriveBex.Service.Data.Contract.Workflow
{
    public interface IWorkFlow
    {
        WfUserLogin GetUserLogin(UserData user);
    }
}

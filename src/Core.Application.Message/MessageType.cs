
namespace SoldeVex.PriveBex.Core.Application.Message
{
    /// <summary>
    /// Every spelling the callers use is a member; error/ERROR share the value of Error.
    /// </summary>
    public enum MessageType
    {
        Succeed = 0,
        Error = 1,
        error = Error,
        ERROR = Error,
        W = 2,
        Confirmation = 3,
        ExceptionMessage = 4
    }
}

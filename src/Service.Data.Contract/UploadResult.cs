/*
 * Holds an outcome: untyped data, counts of errors, successes and warnings, and a SolreraMessage.
 */
using System;

using SoldeVex.PriveBex.Core.Application.Message;

namespace SoldeVex.PriveBex.Service.Data.Contract
{
    public class UploadResult
    {
        public Object data { get; set; }
        public Int32 totalError { get; set; }
        public Int32 totalSucces { get; set; }
        public Int32 totalWarning { get; set; }
        public SolreraMessage message { get; set; }
    }
}

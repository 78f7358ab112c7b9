/*
 * Wraps an outcome: a success flag, optional data and a message.
 */
using System;

namespace SoldeVex.PriveBex.Core.Application.Message
{
    public class SolreraResult
    {
        public Boolean success { get; set; }
        public Object data { get; set; }
        public SolreraMessage message { get; set; }
    }
}

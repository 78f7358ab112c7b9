/*
 * Holds one message: an optional id, its text and its type.
 */
using System;

namespace SoldeVex.PriveBex.Core.Application.Message
{
    public class SolreraMessage
    {
        public String id { get; set; }
        public String text { get; set; }
        public MessageType type { get; set; }
    }
}

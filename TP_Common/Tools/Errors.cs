/*
 * Formats an exception as one text: the message, then optionally the inner exception's message and
 * the stack trace, each on its own line with an Inner: or Stack: prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TP_Common.Tools
{
    public class Errors
    {
        public static string GetError(Exception e, bool includeInner = false, bool includeStack = false)
        {
            StringBuilder eMsg = new StringBuilder();
            eMsg.Append(e.Message);
            // Only one level of inner exception is read, and an inner exception with an empty
            // message adds nothing.
            if ((includeInner) && (e.InnerException != null) && (!string.IsNullOrEmpty(e.InnerException.Message)))
            {
                eMsg.AppendLine();
                eMsg.AppendFormat("Inner: {0}", e.InnerException.Message);
            }
            if ((includeStack) && (!string.IsNullOrEmpty(e.StackTrace)))
            {
                eMsg.AppendLine();
                eMsg.AppendFormat("Stack: {0}", e.StackTrace);
            }
            return eMsg.ToString();
        }
    }
}

/*
 * Exception carrying only a message; it adds no data or behavior beyond Exception.
 */
using System;

namespace TP_Models.CustomExceptions
{
    public class SectionSvcException : Exception
    {
        public SectionSvcException(string Msg) : base(Msg) { }
    }
}

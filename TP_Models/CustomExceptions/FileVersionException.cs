/*
 * Exception carrying only a message, raised when serialized data has a newer version string.
 */
using System;

namespace TP_Models.CustomExceptions
{
    public class FileVersionException : Exception
    {
        public FileVersionException(string Msg) : base(Msg) { }
    }
}

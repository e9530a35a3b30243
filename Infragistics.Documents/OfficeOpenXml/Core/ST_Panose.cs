/*
 * Stores a byte array read from a hexadecimal string, two characters per byte, and writes it back
 * as uppercase hex. For example, "0a1b" parses to two bytes and is written as "0A1B".
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Infragistics.Documents.Core;

    internal class ST_Panose
    {
        private readonly Byte[] _value;

        public ST_Panose(Byte[] value)
        {
            _value = value;
        }

        public override String ToString()
        {
            return String.Concat(_value.Select(v => v.ToString("X2", CultureInfo.InvariantCulture)));
        }

        public static ST_Panose Parse(String value)
        {
            // Integer division drops a trailing odd character, so a five-character string yields
            // two bytes.
            Byte[] bytes = new Byte[value.Length / 2];
            for (Int32 i = 0; i < bytes.Length; i++)
            {
                Char c = value[i * 2];
                Char d = value[i * 2 + 1];
                bytes[i] = (Byte)(Utilities.GetHexValue(c) << 4 | Utilities.GetHexValue(d));
            }
            return new ST_Panose(bytes);
        }
    }
}

/*
 * Holds a colour as three bytes that are parsed from and written to a hexadecimal string, and
 * converts to and from WPF Color values. TryParse reads the text as one hexadecimal integer and
 * splits it into red, green and blue bytes. ToString joins the bytes back as two upper-case digits
 * each. Alpha is not stored: incoming colours lose it and outgoing colours are fully opaque.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Globalization;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Hex String RGB Color)
    /// </summary>
    internal struct ST_HexColorRGB
    {
        internal static readonly ST_HexColorRGB Empty = new ST_HexColorRGB();

        public static ST_HexColorRGB Parse(string value)
        {
            ST_HexColorRGB? rgb = TryParse(value);
            if (rgb != null)
                return rgb.Value;

            throw Utilities.CreateFormatException<ST_HexColorRGB>(value);
        }

        /// <summary>
        /// HexNumber style allows no prefix or sign, and a value that needs more than eight hex
        /// digits overflows int and gives null.
        /// </summary>
        public static ST_HexColorRGB? TryParse(string value)
        {
            int temp;
            bool success = int.TryParse(
                value,
                NumberStyles.HexNumber,
                CultureInfo.InvariantCulture,
                out temp);

            if (!success)
                return null;


            // The masks keep only the low 24 bits; for example "FF8000" gives temp 0xFF8000, so r
            // = 0xFF, g = 0x80 and b = 0x00, and the top digits of an eight-digit string are
            // dropped.
            byte r = (byte)((0xFF0000 & temp) >> 16);
            byte g = (byte)((0x00FF00 & temp) >> 8);
            byte b = (byte)((0x0000FF & temp));

            return new ST_HexColorRGB(r, g, b);
        }

        /// <summary>
        /// For example r = 10, g = 0, b = 255 is written as "0A00FF", and short input such as "F"
        /// comes back padded to "00000F".
        /// </summary>
        public override string ToString()
        {
            return _r.ToString("X2", CultureInfo.InvariantCulture) +
                _g.ToString("X2", CultureInfo.InvariantCulture) +
                _b.ToString("X2", CultureInfo.InvariantCulture);
        }

        private readonly byte _r; // 0-255
        private readonly byte _g;
        private readonly byte _b;

        public ST_HexColorRGB(Color color)
            : this(color.R, color.G, color.B)
        {
        }

        public ST_HexColorRGB(byte r, byte g, byte b)
        {
            _r = r;
            _g = g;
            _b = b;
        }

        /// <summary>
        /// Alpha is fixed at 255, so the colour is always opaque.
        /// </summary>
        public Color Color
        {
            get { return Color.FromArgb(255, _r, _g, _b); }
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_HexColorRGB == false)
                return false;

            return this == (ST_HexColorRGB)obj;
        }

        /// <summary>
        /// Packs the three bytes into separate 8-bit positions, so distinct colours always get
        /// distinct hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return
                (_r << 16) |
                (_g << 8) |
                (_b);
        }

        public static bool operator ==(ST_HexColorRGB a, ST_HexColorRGB b)
        {
            return
                a._b == b._b &&
                a._g == b._g &&
                a._r == b._r;
        }

        public static bool operator !=(ST_HexColorRGB a, ST_HexColorRGB b)
        {
            return !(a == b);
        }

        public static implicit operator Color(ST_HexColorRGB value)
        {
            return value.Color;
        }

        /// <summary>
        /// The alpha channel of the incoming colour is discarded.
        /// </summary>
        public static implicit operator ST_HexColorRGB(Color value)
        {
            return new ST_HexColorRGB(value.R, value.G, value.B);
        }
    }
}

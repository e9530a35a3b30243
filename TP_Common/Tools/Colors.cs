/*
 * Converts colour text, either a known colour name or a hex code, into a System.Drawing.Color.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace TP_Common.Tools
{
    public class Colors
    {
        public static Color GetColorFromString(string color)
        {
            Color colorValue = Color.FromName(color);
            // Color.FromName gives an unknown name all-zero components, which sends the text on to
            // hex parsing, while 'orange' is resolved here.
            if ((colorValue.A == 0) && (colorValue.B == 0) && (colorValue.G == 0) && (colorValue.R == 0))
            {
                string hex = color.Replace("#", "");
                if (hex.Length == 3)
                {
                    // A three-digit code has each digit doubled, so 'FFF' becomes 'FFFFFF'.
                    hex = new string(new[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
                }
                int argb = int.Parse(hex, NumberStyles.HexNumber);
                if (hex.Length <= 6)
                {
                    // Codes of up to six digits get full alpha, so '#323232' gives 0xFF323232,
                    // while eight digits keep their own alpha. Text that is not hex throws
                    // FormatException from int.Parse, and nothing here catches it.
                    argb |= unchecked((int)0xFF000000);
                }
                colorValue = Color.FromArgb(argb);
            }
            return colorValue;
        }
    }
}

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
            if ((colorValue.A == 0) && (colorValue.B == 0) && (colorValue.G == 0) && (colorValue.R == 0))
            {
                colorValue = Color.FromArgb(int.Parse(color.Replace("#", ""), NumberStyles.HexNumber));
            }
            return colorValue;
        }
    }
}

/*
 * Formats a double for display with three decimals and a unit suffix. Parameter "kg" gives a Kg
 * suffix; otherwise the current Units.Length setting picks m, cm or mm. ConvertBack passes the
 * value through unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using MathLib.Tools;

namespace TrussesPlus.Converters
{
    public class PrecissionConverter : IValueConverter
    {
        public object Convert( object value, Type targetType,
            object parameter, CultureInfo culture )
        {
            double m = (double)value;

            if ( parameter.ToString().Equals( "kg" ) )
            {
                // "#.000" drops a zero integer part and rounds to three places, so 0.5 shows as
                // ".500 Kg" and 12.34567 as "12.346 Kg".
                return string.Format( "{0} Kg", m.ToString( "#.000" ) );
            }
            else
            {
                return string.Format( "{0} {1}", m.ToString( "#.000" ),
                    Units.Length == Units.SystemUnits.M ? "m" :
                    Units.Length == Units.SystemUnits.CM ? "cm" : "mm" );
            }
        }

        public object ConvertBack( object value, Type targetType,
            object parameter, CultureInfo culture )
        {
            return value;
        }
    }
}

/*
 * Maps an enum-valued binding to a per-member highlight. Convert returns a fixed highlight brush
 * only when the bound value equals the enum member named by the converter parameter, and null for
 * other members. ConvertBack turns a checked state back into that member, or into the enum's zero
 * value when unchecked.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace TrussesPlus.Converters
{
    public class EnumColorConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            string enumString = parameter as string;
            if ( enumString == null )
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // Values with no named member, such as combined flag bits, get UnsetValue, so the
            // target falls back to its default instead of being compared.
            if ( !Enum.IsDefined( value.GetType(), value ) )
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // The parameter is parsed against the bound value's own enum type, so it must name a
            // member of that type; e.g. parameter "B" with bound value B yields the brush, and any
            // other member yields null.
            Object enumValue = Enum.Parse( value.GetType(), enumString );

            if ( enumValue.Equals( value ) == true )
            {
                return ( SolidColorBrush )new BrushConverter().ConvertFrom( "#FFDC6D" );
            }
            return null;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            string parameterString = parameter as string;
            bool isChecked = (bool)value;
            object ret;

            if ( parameterString == null || isChecked == false)
            {
                try
                {
                    // Unchecked or parameterless input maps to the member whose numeric value is
                    // 0; Enum.Parse accepts the numeric string, and any parse failure becomes
                    // UnsetValue.
                    ret = Enum.Parse( targetType, "0" );
                }
                catch ( Exception )
                {
                    ret = System.Windows.DependencyProperty.UnsetValue;
                }
            }
            else
            {
                // Checked with a parameter returns the member the parameter names.
                return Enum.Parse( targetType, parameterString );
            }

            return ret;
        }
    }
}

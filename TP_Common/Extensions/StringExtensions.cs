/*
 * Provides string helpers for showing numbers: one strips trailing zeros after the current
 * culture's decimal separator, and one appends a unit label.
 */
using System;
using System.Linq;
using System.Threading;

namespace TP_Common.Extensions
{
    public static class StringExtensions
    {
        public static string TrimDouble(this string strValue)
        {
            // The separator comes from the current thread's culture, so '2.500' becomes '2.5'
            // where the separator is a dot but stays unchanged where it is a comma.
            char decSep = Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (strValue.Contains(decSep))
            {
                strValue = strValue.TrimEnd('0');
                // Text with only zeros after the separator, such as '3.000', first becomes '3.'
                // and then '3'. Text without a separator, such as '100', is never trimmed.
                if (strValue.EndsWith(decSep.ToString()))
                {
                    strValue = strValue.TrimEnd(decSep);
                }
            }
            return strValue;
        }

        public static string AddUnits(this string strValue, string units, bool leaveSpace = true)
        {
            units = (leaveSpace) ? " " + units : units;
            return strValue + units;
        }
    }
}

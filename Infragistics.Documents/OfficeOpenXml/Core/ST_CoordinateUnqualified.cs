/*
 * Holds a 64-bit coordinate in EMUs and exposes it both raw and converted to twips. It is parsed
 * and formatted with invariant-culture integer rules. TryParse returns null where Parse would
 * throw, and the implicit long conversions let the value flow into arithmetic.
 */
using System.Windows;
using System.Globalization;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal struct ST_CoordinateUnqualified
    {
        public static ST_CoordinateUnqualified Parse(string value)
        {
            long num = long.Parse(
                value, 
                NumberStyles.Integer, 
                CultureInfo.InvariantCulture);

            return (ST_CoordinateUnqualified)num;
        }

        /// <summary>
        /// Null, non-numeric or beyond-long text gives null instead of an exception.
        /// </summary>
        public static ST_CoordinateUnqualified? TryParse(string value)
        {
            long num;
            bool success = long.TryParse(
                value, 
                NumberStyles.Integer, 
                CultureInfo.InvariantCulture,
                out num);

            if (!success)
                return null;

            return (ST_CoordinateUnqualified)num;
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        private readonly long _value;

        public ST_CoordinateUnqualified(long value) 
        {
            _value = value;
        }

        /// <summary>
        /// Returns the stored number unchanged; no unit conversion happens here.
        /// </summary>
        public long GetEmus()
        {
            return _value;
        }

        /// <summary>
        /// Converts through the implicit long operator and hands the raw count to the shared
        /// EMU-to-twips helper, returning its result as a double.
        /// </summary>
        public double GetTwips()
        {
            return Utilities.EMUToTwips((long)(ST_CoordinateUnqualified)this);
        }

        public static implicit operator long (ST_CoordinateUnqualified value)
        {
            return value._value;
        }

        public static implicit operator ST_CoordinateUnqualified(long value)
        {
            return new ST_CoordinateUnqualified(value);
        }
    }
}

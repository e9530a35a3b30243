/*
 * Holds a colour that is either an explicit RGB hex value or the automatic marker, keeping each in
 * its own nullable field so that at most one is set. TryParse tries the automatic form before the
 * hex form. ToString, GetHashCode and equality all look at whichever field is set. A default
 * instance has neither field set, so it writes an empty string, hashes to zero and reports neither
 * IsAuto nor IsRGB.
 */
using System;
using System.Windows;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Hex String Color Value)
    /// </summary>
    internal struct ST_HexColor
    {
        public static ST_HexColor Parse(string value)
        {
            ST_HexColor? a = TryParse(value);
            if (a != null)
                return a.Value;

            throw Utilities.CreateFormatException<ST_HexColor>(value);
        }

        /// <summary>
        /// Because auto is tried first, the exact text "auto" becomes the automatic colour and
        /// anything else is read as hex; text that neither parser accepts gives null.
        /// </summary>
        public static ST_HexColor? TryParse(string value)
        {
            ST_HexColorAuto? r1 = ST_HexColorAuto.TryParse(value);
            if (r1 != null)
                return (ST_HexColor)r1.Value;

            ST_HexColorRGB? r2 = ST_HexColorRGB.TryParse(value);
            if (r2 != null)
                return (ST_HexColor)r2.Value;

            return null;
        }

        public override string ToString()
        {
            if (_value1 != null)
                return _value1.Value.ToString();

            if (_value2 != null)
                return _value2.Value.ToString();

            return string.Empty;
        }

        /// <summary>
        /// Instances built by the constructors have exactly one of these fields set; the
        /// constructor clears the other one.
        /// </summary>
        private readonly ST_HexColorRGB? _value1;
        private readonly ST_HexColorAuto? _value2;

        public ST_HexColor(ST_HexColorRGB value)
        {
            _value1 = value;
            _value2 = null;
        }

        public ST_HexColor(ST_HexColorAuto value)
        {
            _value1 = null;
            _value2 = value;
        }

        public bool IsAuto
        {
            get { return _value2 != null; }
        }

        public bool IsRGB
        {
            get { return _value1 != null; }
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_HexColor == false)
                return false;

            return this == (ST_HexColor)obj;
        }

        public override int GetHashCode()
        {
            if (_value1 != null)
                return _value1.Value.GetHashCode();

            if (_value2 != null)
                return _value2.Value.GetHashCode();

            return 0;
        }

        /// <summary>
        /// Uses the lifted nullable comparisons, so two colours are equal only when both fields
        /// match: two auto colours are always equal, an RGB colour never equals an auto one, and
        /// two default instances are equal.
        /// </summary>
        public static bool operator ==(ST_HexColor a, ST_HexColor b)
        {
            return
                a._value1 == b._value1 &&
                a._value2 == b._value2;
        }

        public static bool operator !=(ST_HexColor a, ST_HexColor b)
        {
            return !(a == b);
        }

        public static implicit operator ST_HexColor(ST_HexColorRGB value)
        {
            return new ST_HexColor(value);
        }

        /// <summary>
        /// Reads the Value of the RGB field, so converting an auto or default colour throws
        /// InvalidOperationException; check IsRGB first.
        /// </summary>
        public static explicit operator ST_HexColorRGB(ST_HexColor value)
        {
            return value._value1.Value;
        }

        public static implicit operator ST_HexColor(ST_HexColorAuto value)
        {
            return new ST_HexColor(value);
        }
    }
}

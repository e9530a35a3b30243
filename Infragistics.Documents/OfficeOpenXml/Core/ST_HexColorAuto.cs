/*
 * Represents the automatic colour marker, which carries no data. Every instance is the same,
 * TryParse accepts only the exact text "auto", and ToString writes that text back.
 */
using System;
using System.Windows;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Hex String Automatic Color)
    /// </summary>
    internal struct ST_HexColorAuto
    {
        internal static readonly ST_HexColorAuto Auto = new ST_HexColorAuto();

        public static ST_HexColorAuto Parse(string value)
        {
            ST_HexColorAuto? a = TryParse(value);
            if (a != null)
                return a.Value;

            throw Utilities.CreateFormatException<ST_HexColorAuto>(value);
        }

        /// <summary>
        /// The string comparison is ordinal and case-sensitive, so "Auto" or " auto" gives null.
        /// </summary>
        public static ST_HexColorAuto? TryParse(string value)
        {
            if (value == "auto")
                return Auto;

            return null;
        }

        public override string ToString()
        {
            return "auto";
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_HexColorAuto == false)
                return false;

            return this == (ST_HexColorAuto)obj;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// With no fields to compare, any two instances are equal, which matches the constant hash
        /// of zero.
        /// </summary>
        public static bool operator ==(ST_HexColorAuto a, ST_HexColorAuto b)
        {
            return true;
        }

        public static bool operator !=(ST_HexColorAuto a, ST_HexColorAuto b)
        {
            return false;
        }
    }
}

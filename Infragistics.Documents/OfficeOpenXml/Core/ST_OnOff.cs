/*
 * Wraps a Boolean read from on/off text. Parse accepts "1", "0", "on" and "off" and otherwise
 * falls back to Boolean.Parse. ToString always writes "1" or "0", so "on" or "true" is written
 * back out as "1".
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;

    internal struct ST_OnOff
    {
        private readonly Boolean _value;

        internal static readonly ST_OnOff False = new ST_OnOff(false);
        internal static readonly ST_OnOff True = new ST_OnOff(true);

        public ST_OnOff(Boolean value)
        {
            _value = value;
        }

        public static ST_OnOff Parse(String value)
        {
            switch (value)
            {
                case "1": return new ST_OnOff(true);
                case "0": return new ST_OnOff(false);
                case "on": return new ST_OnOff(true);
                case "off": return new ST_OnOff(false);
                // Boolean.Parse accepts "true" or "false" in any letter case and throws for other
                // text, so a word such as "yes" ends in an exception rather than false.
                default: return new ST_OnOff(Boolean.Parse(value));
            }
        }

        public override String ToString()
        {
            if (_value)
                return "1";
            else
                return "0";
        }

        public static String ToString(ST_OnOff value)
        {
            return value.ToString();
        }

        public static implicit operator Boolean(ST_OnOff value)
        {
            return value._value;
        }

        public static implicit operator ST_OnOff(Boolean value)
        {
            return new ST_OnOff(value);
        }
    }
}

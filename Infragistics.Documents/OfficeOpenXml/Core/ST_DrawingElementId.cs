/*
 * Wraps an unsigned 32-bit drawing element identifier, parsing and formatting it with the
 * invariant culture and converting implicitly to and from uint. Parse throws on bad text, while
 * TryParse returns null.
 */
using System.Windows;
using System.Globalization;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Identifier)
    /// </summary>
    internal struct ST_DrawingElementId
    {
        /// <summary>
        /// Because the target type is unsigned, a negative number such as "-1" overflows and
        /// throws, as does anything above uint.MaxValue.
        /// </summary>
        public static ST_DrawingElementId Parse(string value)
        {
            uint num = uint.Parse(
                value,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture);

            return (ST_DrawingElementId)num;
        }

        /// <summary>
        /// Null, malformed, negative or too-large text yields null.
        /// </summary>
        public static ST_DrawingElementId? TryParse(string value)
        {
            uint num;
            bool success = uint.TryParse(
                value,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out num);

            if (!success)
                return null;

            return (ST_DrawingElementId)num;
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        private readonly uint _value;

        public ST_DrawingElementId(uint value)
        {
            _value = value;
        }

        public static implicit operator uint (ST_DrawingElementId value)
        {
            return value._value;
        }

        public static implicit operator ST_DrawingElementId(uint value)
        {
            return new ST_DrawingElementId(value);
        }
    }
}

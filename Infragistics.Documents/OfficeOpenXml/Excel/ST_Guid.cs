using System;
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core;

using System.Xml.Schema;

namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	/// <summary>
	/// Represents the simple type ST_Guid.
	/// </summary>
	/// <remarks>
	/// <para>In order to be used as an attribute ST_Guid should be wrapped in a Nullable.</para>
	/// </remarks>
	/// <remarks>This class is generated based on the the spreadsheetml schema 'ss-types-2.1.0.xsd' dated 2007-06-10.</remarks>
	internal struct ST_Guid
	{
		private readonly Guid _value;

		public ST_Guid(Guid value)
		{
			this._value = value;
		}

		public static ST_Guid Parse(string value)
		{
			// Throws ArgumentNullException on null and FormatException on unparseable text. There
			// is no TryParse path.
			Guid result = new Guid( value );
			// Wrapped into ST_Guid by the implicit conversion below.
			return result;
		}

		public override string ToString()
		{
			// "B" gives the braced form. It is upper-cased with the invariant culture, so output
			// does not vary with the current culture.
			return this._value.ToString( "B" ).ToUpper( System.Globalization.CultureInfo.InvariantCulture );

		}

		public static implicit operator ST_Guid( Guid value ) 
		{
			return new ST_Guid( value );
		} 

		public static implicit operator Guid( ST_Guid value ) 
		{ 
			return value._value;
		} 
        
	}
}

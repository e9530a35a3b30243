using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;





namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	/// <summary>
	/// Represents the complex type CT_Marker.
	/// </summary>
	/// <remarks>
	/// <para>This type defines a two-dimensional marker location. Each marker contains a 0-based column and row index, a horizontal, and a vertical position offset inside the cell.</para>
	/// </remarks>
	/// <remarks>This class is generated based on the the spreadsheetml schema 'ss-drawing-2.1.0.xsd' dated 2007-06-10.</remarks>
	internal class CT_Marker
	{
		// The element particle for the Open XML schema.
		// <xsd:element name="col" type="xsd:int"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element col.
		/// </summary>
		public int Col { get; set; }

		// The element particle for the Open XML schema.
		// <xsd:element name="colOff" type="ST_Coordinate"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element colOff.
		/// </summary>
		public Infragistics.Documents.OfficeOpenXml.Core.ST_Coordinate ColOff { get; set; }

		// The element particle for the Open XML schema.
		// <xsd:element name="row" type="xsd:int"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element row.
		/// </summary>
		public int Row { get; set; }

		// The element particle for the Open XML schema.
		// <xsd:element name="rowOff" type="ST_Coordinate"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element rowOff.
		/// </summary>
		public Infragistics.Documents.OfficeOpenXml.Core.ST_Coordinate RowOff { get; set; }
	}
}

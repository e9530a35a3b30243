using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;


namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	/// <summary>
	/// Represents the complex type CT_AnchorClientData.
	/// </summary>
	/// <remarks>
	/// <para>This type represents extra client data that's specific to a particular spreadsheet application.</para>
	/// </remarks>
	/// <remarks>This class is generated based on the the spreadsheetml schema 'ss-drawing-2.1.0.xsd' dated 2007-06-10.</remarks>
	internal class CT_AnchorClientData
	{
		// The attribute particle for the Open XML schema.
		// <xsd:attribute name="fLocksWithSheet" type="xsd:boolean" default="true"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML attribute fLocksWithSheet.
		/// </summary>
		public bool FLocksWithSheet { get; set; }

		// The attribute particle for the Open XML schema.
		// <xsd:attribute name="fPrintsWithSheet" type="xsd:boolean" default="true"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML attribute fPrintsWithSheet.
		/// </summary>
		public bool FPrintsWithSheet { get; set; }
	}
}

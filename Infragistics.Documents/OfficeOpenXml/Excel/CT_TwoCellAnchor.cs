using System.Linq;






using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;


namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	/// <summary>
	/// Represents the complex type CT_TwoCellAnchor.
	/// </summary>
	/// <remarks>
	/// <para>This type specifies an anchor that is attached to a two corners of cells.</para>
	/// </remarks>
	/// <remarks>This class is generated based on the the spreadsheetml schema 'ss-drawing-2.1.0.xsd' dated 2007-06-10.</remarks>
	internal class CT_TwoCellAnchor : EG_Anchor
	{
		// The attribute particle for the Open XML schema.
		// <xsd:attribute name="editAs" use="optional" type="ST_EditAs" default="twoCell"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML attribute editAs.
		/// </summary>
		public ST_EditAs EditAs { get; set; }

		// The element particle for the Open XML schema.
		// <xsd:element name="from" type="CT_Marker"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element from.
		/// </summary>
		public CT_Marker From { get; set; }

		// The element particle for the Open XML schema.
		// <xsd:element name="to" type="CT_Marker"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element to.
		/// </summary>
		public CT_Marker To { get; set; }

		#region Base Class Overrides

		/// <summary>
		/// Accepts a visitor for this instance.
		/// </summary>
		/// <typeparam name="TArg">The type of the argument.</typeparam>
		/// <typeparam name="TResult">The return type.</typeparam>
		/// <param name="visitor">The visitor.</param>
		/// <param name="argument">An argument for the visitor.</param>
		/// <returns>The result value of the visit.</returns>
		public override TResult Accept<TArg, TResult>(IEG_AnchorVisitor<TArg, TResult> visitor, TArg argument = default(TArg))
		{
			// Dispatches to the two-cell handler. This anchor carries no Ext: its extent is
			// bounded by the From and To markers. EditAs is a plain enum property, so nothing here
			// applies the schema default of twoCell when the attribute is absent.
			return visitor.VisitCT_TwoCellAnchor(this, argument);
		}

		#endregion // Base Class Overrides
	}
}

using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;


namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	/// <summary>
	/// Represents the complex type CT_AbsoluteAnchor.
	/// </summary>
	/// <remarks>
	/// <para>This type represents an anchor using absolute positions.</para>
	/// </remarks>
	/// <remarks>This class is generated based on the the spreadsheetml schema 'ss-drawing-2.1.0.xsd' dated 2007-06-10.</remarks>
	internal class CT_AbsoluteAnchor : EG_Anchor
	{
		// The element particle for the Open XML schema.
		// <xsd:element name="pos" type="a:CT_Point2D"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element pos.
		/// </summary>
		public Infragistics.Documents.OfficeOpenXml.Core.CT_Point2D Pos { get; set; }

		// The element particle for the Open XML schema.
		// <xsd:element name="ext" type="a:CT_PositiveSize2D"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element ext.
		/// </summary>
		public Infragistics.Documents.OfficeOpenXml.Core.CT_PositiveSize2D Ext { get; set; }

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
			// Each anchor subclass routes to its own Visit method, so one visitor can handle
			// absolute, one-cell and two-cell anchors without type checks. When the argument is
			// omitted, the visitor receives default(TArg), which is null for reference types and
			// zero for numeric ones.
			return visitor.VisitCT_AbsoluteAnchor(this, argument);
		}

		#endregion // Base Class Overrides
	}
}

using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;







namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	/// <summary>
	/// Represents the group EG_Anchor.
	/// </summary>
	/// <remarks>
	/// <para>Represents a sequence of elements in a mixed content element.</para>
	/// </remarks>
	/// <remarks>This class is generated based on the the spreadsheetml schema 'ss-drawing-2.1.0.xsd' dated 2007-06-10.</remarks>
	internal abstract class EG_Anchor
	{
		// The element particle for the Open XML schema.
		// <group ref="EG_Anchor"/>

		/// <summary>
		/// Gets or sets the member which maps to the XML element clientData.
		/// </summary>
		public CT_AnchorClientData ClientData { get; set; }

		/// <summary>
		/// Accepts a visitor for this instance.
		/// </summary>
		/// <typeparam name="TArg">The type of the argument.</typeparam>
		/// <typeparam name="TResult">The return type.</typeparam>
		/// <param name="visitor">The visitor.</param>
		/// <param name="argument">An argument for the visitor.</param>
		/// <returns>The result value of the visit.</returns>
		public abstract TResult Accept<TArg, TResult>(IEG_AnchorVisitor<TArg, TResult> visitor, TArg argument = default(TArg));
	}
}

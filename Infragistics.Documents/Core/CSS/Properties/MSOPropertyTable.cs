
namespace Infragistics.Documents.Core.CSS.Properties
{
    /// <summary>
	/// Special microsoft-specific proprietary properties.
	/// </summary>
	/// <remarks>
	/// See <a href="http://msdn.microsoft.com/en-us/library/dd297677(v=vs.85).aspx">MSDN</a> for an explanation.
	/// Found this usefule though in resolving styles in html exported from Excel.
	/// </remarks>
	internal sealed class MSOPropertyTable : CSSPropertyTableBase
	{
		#region Public fields

		public static readonly MSOPropertyTable Instance;
		public static readonly SinglePropertyDefinition<string> StyleLink;
		public static readonly SinglePropertyDefinition<string> StyleName;
		#endregion // Public fields

		#region Constructor

		/// <summary>
		/// The instance must exist before the properties are registered, because AddProp is called
		/// on it. Both properties default to an empty string, accept text or a string literal, and
		/// are stored unconverted.
		/// </summary>
		static MSOPropertyTable()
		{
			var instance = new MSOPropertyTable();
			Instance = instance;
			StyleLink = instance.AddProp("mso-style-link", string.Empty, tryParse: CSSUtilities.TryParseTextOrStringLiteral, conversion: CSSPropertyTableBase.IdentityConversion<string>());
			StyleName = instance.AddProp("mso-style-name", string.Empty, tryParse: CSSUtilities.TryParseTextOrStringLiteral, conversion: CSSPropertyTableBase.IdentityConversion<string>());
		}
		/// <summary>
		/// Private so Instance is the only table.
		/// </summary>
		private MSOPropertyTable()
		{

		}

		#endregion // Constructor
	}
}

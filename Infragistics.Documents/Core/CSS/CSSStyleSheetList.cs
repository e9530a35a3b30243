using Infragistics.Documents.Core.CSS.Cascading;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Documents.Core.CSS.Values;
using Infragistics.Documents.Core.CSS.Rules;
namespace Infragistics.Documents.Core.CSS
{
#region StyleSheetList Class
/// <summary>
/// Represents a sequence of <see cref="StyleSheet"/> nodes.
/// </summary>
internal class StyleSheetList : IEnumerable<StyleSheet>
{
	#region Fields

	private readonly List<StyleSheet> _styleSheets;

	#endregion // Fields

	#region Constructor

	/// <summary>
	/// Initializes a new instance of <see cref="StyleSheetList"/>.
	/// </summary>
	public StyleSheetList() { _styleSheets = new List<StyleSheet>(); }

	#endregion // Constructor

    #region Methods

    /// <summary>
    /// Sheets are kept in the order they are added, which is the order the enumerator and the
    /// indexer return.
    /// </summary>
    public void Add(StyleSheet styleSheet) { _styleSheets.Add(styleSheet); }

	/// <summary>
	/// For internal use only.
	/// </summary>
	public IEnumerator<StyleSheet> GetEnumerator() { return _styleSheets.GetEnumerator(); }

	#region Interfaces

	/// <summary>
	/// The non-generic enumerator walks the same list in the same order.
	/// </summary>
	IEnumerator IEnumerable.GetEnumerator() { return _styleSheets.GetEnumerator(); }

	#endregion // Interfaces

	#endregion // Methods

	#region Properties

	#region Public

    /// <summary>
    /// Returns the number of <see cref="StyleSheet"/> objects in the list.
    /// </summary>
    /// <remarks>
    /// The range of valid child node indices is 0 to <see cref="Count"/> - 1.
    /// </remarks>
    public int Count { get { return _styleSheets.Count; } }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public StyleSheet this[int index] { get { return _styleSheets[index]; } }

    #endregion // Public

    #endregion // Properties
}
#endregion // StyleSheetList Class

}

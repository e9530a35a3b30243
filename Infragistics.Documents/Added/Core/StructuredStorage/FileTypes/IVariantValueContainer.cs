namespace Infragistics.Documents.Core.StructuredStorage.FileTypes
{
	/// <summary>
	/// An object that receives the typed values read into it, by their index.
	/// </summary>
	internal interface IVariantValueContainer
	{
		/// <summary>
		/// index tells the container which of its values the read value is.
		/// </summary>
		void SetValue(object value, int index);
	}
}

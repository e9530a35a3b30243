namespace Infragistics.Imaging
{
	/// <summary>
	/// The format of an image part.
	/// </summary>
	internal enum ImageFormat
	{
		Emf,
		Gif,
		Jpeg,
		Png,
		Tiff,
		Wmf
	}
}

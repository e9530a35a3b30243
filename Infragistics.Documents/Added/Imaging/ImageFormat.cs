namespace Infragistics.Imaging
{
	/// <summary>
	/// The format of an image part.
	/// </summary>
	internal enum ImageFormat
	{
		Bmp,
		Emf,
		Gif,
		Jpeg,
		Png,
		Tiff,
		Wmf
	}
}

/*
 * Declares canvas drawing for a structural model. The canvas is passed as a plain object, so
 * callers need no UI type to use it.
 */
using TP_Models.Messages;

namespace TP_Services.UI
{
	public interface IDrawService
	{
		void SetDrawer(object canvas);
		void Draw(TP_Models.Structural.Structure Model, RedrawMsg mode);
		void Translate(double X, double Y);
		void Zoom(bool isZooming, bool zoomIn);
		void Reset(bool full = true);
		bool ExportCanvasAsImage(string imgFullPath);
	}
}

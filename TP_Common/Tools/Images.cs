/*
 * Loads an image from a URI through WPF, encodes it as BMP in memory and reads it back as a GDI+
 * image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;

namespace TP_Common.Tools
{
    public class Images
    {
        public static Image GetImage(System.Uri uri)
        {
            BitmapImage bmpImage = new BitmapImage(uri);
            using (MemoryStream outStream = new MemoryStream())
            {
                BmpBitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bmpImage));
                enc.Save(outStream);
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(outStream);

                // Copying into a new Bitmap frees the result from the stream, which GDI+ otherwise
                // needs open for the bitmap's lifetime and which the using block disposes.
                return new Bitmap(bmp);
            }
        }
    }
}

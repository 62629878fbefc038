/*
 * Draws every ImbeddedImage found in a sequence of any element type onto a printed page, skipping
 * elements of other types.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
    

namespace VALLEVEX.Printing
{
    public static class Extensions
    {
        public static void DrawImbeddedImage<T>(this IEnumerable<T> list, Graphics g, int pagewidth, int pageheight,Margins margins)
        {
            foreach (T t in list)
            {
                if (t is DGVPrinter.ImbeddedImage)
                {
                    DGVPrinter.ImbeddedImage img = (DGVPrinter.ImbeddedImage)System.Convert.ChangeType(t, typeof(DGVPrinter.ImbeddedImage));
                    // Each image is drawn at its own pixel width and height, at the corner
                    // upperleft computes from the page size and margins.
                    g.DrawImage(img.theImage, new Rectangle(img.upperleft(pagewidth, pageheight, margins), new Size(img.theImage.Width, img.theImage.Height)));
                }
            }
        }
    }
}

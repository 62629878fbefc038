// Stand-in for the open-source DGVPrinter (not on NuGet): only its ImbeddedImage, an image that
// goes on the printed page centred at the top of the margins.
using System.Drawing;
using System.Drawing.Printing;

public class DGVPrinter
{
    public class ImbeddedImage
    {
        public Image theImage { get; set; }

        public Point upperleft(int pagewidth, int pageheight, Margins margins)
        {
            return new Point(margins.Left + (pagewidth - margins.Left - margins.Right - theImage.Width) / 2, margins.Top);
        }
    }
}

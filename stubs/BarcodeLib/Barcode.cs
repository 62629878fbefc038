// Stand-in for BarcodeLib (not on NuGet here), its System.Drawing API: Encode draws the
// bars through ZXing.Net, with the value in LabelFont under them when IncludeLabel is set.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace BarcodeLib
{
    public enum TYPE { CODE128 }
    public enum LabelPositions { BOTTOMCENTER }

    public class Barcode
    {
        public bool IncludeLabel { get; set; }
        public Font LabelFont { get; set; } = new Font("Arial", 8, FontStyle.Bold);
        public LabelPositions LabelPosition { get; set; }
        public Image EncodedImage { get; private set; }

        public Image Encode(TYPE type, string value)
        {
            var w = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Height = 80, Margin = 10, PureBarcode = !IncludeLabel } };
            w.Renderer = new ZXing.Rendering.BitmapRenderer { TextFont = LabelFont };
            return EncodedImage = w.Write(value);
        }
    }
}

/*
 * Small 98 x 47 price tag. It has a 58 x 35 barcode on the left and the currency and price on the
 * right, drawn whatever the description and price flags are set to. Both texts are right-aligned
 * at x = 96: "SR" in a small font above, and the bold amount below it.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class c75X12Price : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public c75X12Price()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            int w = pd.DefaultPageSettings.PaperSize.Width / 2, h = pd.DefaultPageSettings.PaperSize.Height / 2;

            int Y = 0;
            e.Graphics.DrawImage(DrawBarcode(barcode), 2, Y + 10, 58, 35);
            // Far-aligned, so x = 96 is the right edge of "SR", 2 short of the paper width.
            e.Graphics.DrawString("SR", new Font("Segoe UI", 7), Brushes.Black, 96, 13, strRight);
            // Amount right-aligned under "SR" at y = 20, with the decimal printed as stored.
            e.Graphics.DrawString(string.Format("{0}", Price), new Font("Segoe UI", 9, FontStyle.Bold), Brushes.Black, 96, 20, strRight);
        }

        public override PaperSize getSize()
        {
            return new PaperSize("Barcode", 98, 47);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }

    }
}

/*
 * Label for a 216 x 51 tag. The barcode is printed as text in a barcode font rather than as an
 * image, and the description and price are centered on x = 179 at the right. The description sits
 * on top in a tiny 4-point font, with the price below it in 12 points.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class cGlass : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public cGlass()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            int Y = 18;
            // Wraps the value in '*', which Code 39 fonts use as start and stop characters, and
            // draws it at the top left.
            e.Graphics.DrawString("*" + barcode + "*", new Font("IDAutomationHC39M", 7), Brushes.Black, 5, 0);

           
            // Price at y = 20, centered on x = 179, with the decimal's default ToString for the
            // current culture.
            e.Graphics.DrawString(Price.ToString() + " SR ", new Font("", 12, FontStyle.Regular), Brushes.Black, 179, Y+2, strCenter);
            e.Graphics.DrawString(Desc, new Font("", 4, FontStyle.Bold), Brushes.Black, 179, 5, strCenter);
        }


        public override PaperSize getSize()
        {
            return new PaperSize("Barcode", 216, 51);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }
    }
}

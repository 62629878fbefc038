/*
 * Layout for a short 173 x 54 label, where the elements don't stack. A 150 x 20 barcode is drawn
 * near the top. The description is right-aligned under it, and the price goes at the lower left.
 * Each position is a fixed offset from Y = 12, so hiding the description does not move the price.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class c44X14 : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public c44X14()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            int w = pd.DefaultPageSettings.PaperSize.Width / 2, h = pd.DefaultPageSettings.PaperSize.Height / 2;

            if (PrintCompanyName )
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, new Font("Sultan bold", 8, FontStyle.Bold), Brushes.Black, w, 0, strCenter);

            int Y = 12;
            e.Graphics.DrawImage(DrawBarcode(barcode), 15, Y , 150, 20);

            if (Print_Desc)
            {
                // strRight is Far-aligned, so the description ends at x = 170 and grows leftward,
                // 6 below the barcode's bottom edge.
                e.Graphics.DrawString(Desc, new Font("Traditional Arabic", 9), Brushes.Black, 170, Y+18, strRight);
            }
            if (Print_Price)
            {
                // Price at the lower left, y = 43.
                e.Graphics.DrawString(string.Format("{0:n} SR", Price), new Font("Segoe UI", 7, FontStyle.Bold), Brushes.Black, 10, Y + 31);
            }
        }


        public override PaperSize getSize()
        {
            return new PaperSize("Barcode", 173, 54);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }
    }
}

/*
 * Layout for a 196 x 98 label without the company name, using larger text than c50X25. A 145 x 45
 * barcode sits at (15, 10), the description is centered below it, and the price is left-aligned in
 * a 10-point font. The local Y hides the base field.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class c50X25P : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public c50X25P()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            int w = pd.DefaultPageSettings.PaperSize.Width / 2, h = pd.DefaultPageSettings.PaperSize.Height / 2;

            int Y = 5;
            e.Graphics.DrawImage(DrawBarcode(barcode), 15, Y + 5, 145, 45);

            if (Print_Desc)
            {
                Y += 60;
                // Description at y = 55, 10 above the advanced cursor.
                e.Graphics.DrawString(Desc, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, w, Y - 10, strCenter);
            }
            if (Print_Price)
            {
                // Without a description, Y is still 5, so the price is at 65 - 3 = 62; after a
                // description it is at 77 - 3 = 74.
                if (Y < 50)
                    Y += 60;
                else
                    Y += 12;
                // "{0}" prints the decimal as stored, so 12.50m shows as "12.50 SR" with the
                // culture's decimal separator.
                e.Graphics.DrawString(string.Format("{0} SR", Price), new Font("Segoe UI", 10, FontStyle.Bold), Brushes.Black, 10, Y - 3);
            }
        }


        public override PaperSize getSize()
        {
            return new PaperSize("Barcode", 196, 98);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }
    }
}

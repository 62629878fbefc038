/*
 * Fixed-coordinate layout for a 196 x 98 label. The company name is centered at the top, with a
 * 165 x 45 barcode at (15, 18). The description is centered below the barcode, and the price is
 * left-aligned at x = 10. The local Y hides the base field and decides the price row.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class c50X25 : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public c50X25()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            int w = pd.DefaultPageSettings.PaperSize.Width / 2, h = pd.DefaultPageSettings.PaperSize.Height / 2;

            if (PrintCompanyName )
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, new Font("Sultan bold", 10, FontStyle.Bold), Brushes.Black, w, 0, strCenter);

            int Y = 13;
            e.Graphics.DrawImage(DrawBarcode(barcode), 15, Y + 5, (65+100), 45);

            if (Print_Desc)
            {
                Y += 60;
                // Drawn 10 above the advanced Y, at y = 63.
                e.Graphics.DrawString(Desc, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, w, Y -10, strCenter);
            }
            if (Print_Price)
            {
                // Without a description, Y is still 13 and the price lands at 73 - 5 = 68; with
                // one, it lands at 85 - 5 = 80.
                if(Y<50)
                    Y += 60;
                else
                    Y += 12;
                // "n" gives culture grouping and decimals; the text sits 5 above Y.
                e.Graphics.DrawString(string.Format("{0:n} SR", Price), new Font("Segoe UI", 7, FontStyle.Bold), Brushes.Black, 10, Y - 5);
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

/*
 * Fixed-coordinate layout for a 149 x 110 label with a taller barcode than the 38 x 20 layout. The
 * company name is at y = 5 and a 130 x 45 barcode at (10, 28). The description sits 60 below the
 * starting Y, and the price goes under it. A local Y hides the base field.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class c38X28 : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public c38X28()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            int w = pd.DefaultPageSettings.PaperSize.Width / 2, h = pd.DefaultPageSettings.PaperSize.Height / 2;

            if (PrintCompanyName )
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, new Font("Sultan bold", 10, FontStyle.Bold), Brushes.Black, w, 5, strCenter);

            // Start of the layout cursor; the barcode is drawn 5 below it.
            int Y = 23;
            e.Graphics.DrawImage(DrawBarcode(barcode), 10, Y + 5, 130, 45);

            if (Print_Desc)
            {
                Y += 60;
                e.Graphics.DrawString(Desc, new Font("Traditional Arabic", 8, FontStyle.Bold), Brushes.Black, w, Y, strCenter);
            }
            if (Print_Price)
            {
                // Y below 50 means no description was drawn, so the price moves up to 83; after a
                // description it goes to 95.
                if(Y<50)
                    Y += 60;
                else
                    Y += 12;
                // "n" format adds group separators and culture decimals, e.g. 1234.5 becomes
                // "1,234.50 SR" in en-US.
                e.Graphics.DrawString(string.Format("{0:n} SR", Price), new Font("Segoe UI", 7, FontStyle.Bold), Brushes.Black, w, Y, strCenter);
            }
        }


        public override PaperSize getSize()
        {
            return new PaperSize("Barcode", 149, 110);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }
    }
}

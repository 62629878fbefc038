/*
 * Fixed-coordinate layout on a 157 x 86 label. The company name is centered at the top, and a 130
 * x 30 barcode is drawn at (10, 23). The description is centered 35 below the starting Y, with the
 * price centered beneath it. The local Y hides the base field and only steers the price position.
 */
using BarcodeLib;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class c40X22 : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public c40X22()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            int w = pd.DefaultPageSettings.PaperSize.Width / 2, h = pd.DefaultPageSettings.PaperSize.Height / 2;

            if (PrintCompanyName )
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, new Font("Sultan bold", 10, FontStyle.Bold), Brushes.Black, w, 0, strCenter);

            // Cursor starts at 18; the barcode is offset 5 below it.
            int Y = 18;
            e.Graphics.DrawImage(DrawBarcode(barcode), 10, Y +5, 130, 30);

            if (Print_Desc)
            {
                Y += 35;
                e.Graphics.DrawString(Desc, new Font("Traditional Arabic", 8, FontStyle.Bold), Brushes.Black, w, Y , strCenter);
            }
            if (Print_Price)
            {
                // Y below 25 shows the description was skipped, putting the price at 53; otherwise
                // the price is 12 below the description at 65.
                if (Y < 25)
                    Y += 35;
                else
                    Y += 12;
                // "n" adds grouping and the culture's decimal digits, for example "1,234.50 SR" in
                // en-US.
                e.Graphics.DrawString(string.Format("{0:n} SR", Price), new Font("Segoe UI", 7, FontStyle.Bold), Brushes.Black, w, Y, strCenter);
            }
        }


        public override PaperSize getSize()
        {
            return new PaperSize("Barcode", 157, 86);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }
    }
}

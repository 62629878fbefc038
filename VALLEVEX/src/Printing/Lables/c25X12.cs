/*
 * Draws one small barcode label per page: the barcode image across the top and, centred beneath
 * it, either the price or the description. getSize gives the matching paper size, and the validity
 * variant draws nothing.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    /// <summary>
    /// Default label, 25 x 12 mm: barcode, then the price or the description on one line.
    /// </summary>
    public class c25X12 : cPrintLable
    {
        /// <summary>
        /// Centres drawn text about the x passed to DrawString. Its alignment is set once, in the
        /// constructor.
        /// </summary>
        StringFormat strCenter = new StringFormat();
        public c25X12()
        {
            strCenter.Alignment = StringAlignment.Center;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            // Half the paper width is the label's horizontal centre; with the 98-wide paper it is
            // 49.
            int w = pd.DefaultPageSettings.PaperSize.Width / 2;
            // The 90 by 28 image spans x 4 to 94 and y 2 to 30, so the text line can start at 31.
            e.Graphics.DrawImage(DrawBarcode(barcode), 4, 2, 90, 28);
            // Price wins when both flags are set, and with neither the line is empty. The n format
            // always gives two decimals, so 12.5 prints as 12.50 SR in a culture that uses a dot.
            string s = Print_Price ? string.Format("{0:n} SR", Price) : Print_Desc ? Desc : "";
            e.Graphics.DrawString(s, new Font("Segoe UI", 6, FontStyle.Bold), Brushes.Black, w, 31, strCenter);
        }

        public override PaperSize getSize()
        {
            // Hundredths of an inch.
            return new PaperSize("Barcode", 98, 47);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }
    }
}

/*
 * Prints a per-user daily summary from a DataTable on a narrow page. The heading shows the device,
 * the report date and the current time, and each row becomes a user name followed by four amounts
 * aligned right. The table must contain the User_Name, NetSales, CreditSales, ReceiptAmount and
 * PaymentAmount columns. _currentRow survives between PrintPage calls, so rows continue on the
 * next page; after the last row it goes back to 0 so the object can print again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
    public class ThermalPrinterHelper
    {
        private DataTable _data;
        /// <summary>
        /// _currentRow is the index of the next row to print. It is advanced per row and reset
        /// after the last page.
        /// </summary>
        private int _currentRow;
        private string _mcno;
        private string _reportDateText;

        public ThermalPrinterHelper(DataTable data, string mcno, string reportDateText)
        {
            _data = data;
            _mcno = mcno;
            _reportDateText = reportDateText;
            _currentRow = 0;
        }

        /// <summary>
        /// This overload sends the document to the named printer; the parameterless overload uses
        /// the default printer.
        /// </summary>
        public void Print(string printerName)
        {
            PrintDocument doc = new PrintDocument();
            doc.PrinterSettings.PrinterName = printerName;

            doc.PrintPage += PrintPage;
            doc.Print();
        }

        public void Print()
        {
            PrintDocument printDocument1 = new PrintDocument();
            printDocument1.PrintPage += new PrintPageEventHandler(this.PrintPage);
            printDocument1.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Font titalicFont = new Font("Tahoma", 9, FontStyle.Bold);
            Font headerFont = new Font("Tahoma", 8);
            Font BodyFont = new Font("Tahoma", 7);

            float y = 10;
            // One header-font line height is used for every heading step, including the larger
            // bold title.
            float lineHeight = headerFont.GetHeight(e.Graphics);

            // Amounts are right-aligned against the physical page width, not the margin bounds.
            float width = e.PageBounds.Width;

            // Header
            e.Graphics.DrawString("ملخص المستخدمين - اليوم", titalicFont, Brushes.Black, 5, y);
            y += lineHeight + 4;

            e.Graphics.DrawString("الجهاز : " + _mcno, headerFont, Brushes.Black, 5, y);
            y += lineHeight;

            e.Graphics.DrawString("اليوم  : " + _reportDateText, headerFont, Brushes.Black, 5, y);
            y += lineHeight;

            string printedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            e.Graphics.DrawString("طبع في : " + printedAt, BodyFont, Brushes.Black, 5, y);
            y += lineHeight + 4;

            // The title is printed again between two rules, and the whole heading block repeats on
            // every page.
            DrawLine(e, ref y);

            // Header
            e.Graphics.DrawString("ملخص المستخدمين - اليوم", titalicFont, Brushes.Black, 5, y);
            y += lineHeight + 5;
            DrawLine(e, ref y);

            // Rows
            while (_currentRow < _data.Rows.Count)
            {
                DataRow row = _data.Rows[_currentRow];

                string user = row["User_Name"].ToString();
                // Convert.ToDecimal throws on a DBNull value, so an empty amount cell stops the
                // print.
                decimal net = Convert.ToDecimal(row["NetSales"]);
                decimal credit = Convert.ToDecimal(row["CreditSales"]);
                decimal receipt = Convert.ToDecimal(row["ReceiptAmount"]);
                decimal payment = Convert.ToDecimal(row["PaymentAmount"]);

                e.Graphics.DrawString(user, titalicFont, Brushes.Black, 5, y);
                y += lineHeight + 3;

                DrawRow(e, "مبيعات", net, headerFont, ref y, width);
                DrawRow(e, " (آجل)", credit, BodyFont, ref y, width);
                DrawRow(e, "قبض", receipt, headerFont, ref y, width);
                DrawRow(e, "صرف", payment, headerFont, ref y, width);

                DrawLine(e, ref y);

                // The row is counted before the fit check, so the block just drawn is not repeated
                // on the next page.
                _currentRow++;

                // The check runs only after a whole block is drawn. Each block takes about
                // lineHeight+3, four value lines and 6, so it can end below Bottom−50.
                if (y > e.MarginBounds.Bottom - 50)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            e.HasMorePages = false;
            _currentRow = 0;
        }

        private void DrawRow(PrintPageEventArgs e, string title, decimal value,
            Font font, ref float y, float pageWidth)
        {
            // "N2" gives two decimals with group separators in the current culture, for example
            // 1234.5 prints as 1,234.50.
            string valText = value.ToString("N2");

            e.Graphics.DrawString(title, font, Brushes.Black, 5, y);
            // Right-aligns by subtracting the measured text width. A 300-wide page and a 40-wide
            // value put the text at x 255.
            e.Graphics.DrawString(valText, font, Brushes.Black,
                pageWidth - 5 - e.Graphics.MeasureString(valText, font).Width, y);

            // Each line advances by its own font's height plus 2, so body-font lines sit closer
            // together.
            y += font.GetHeight(e.Graphics) + 2;
        }

        private void DrawLine(PrintPageEventArgs e, ref float y)
        {
            // Draws a rule 5 units in from each page edge, then leaves a 6-unit gap under it.
            e.Graphics.DrawLine(Pens.Black, 5, y, e.PageBounds.Width - 5, y);
            y += 6;
        }
    }
}

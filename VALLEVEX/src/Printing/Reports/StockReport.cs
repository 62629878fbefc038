/*
 * Prints a paged stock listing from the rows of dtReport, using the PrintDocument pd and the
 * shared string formats from the base class. The constructor hooks pd's BeginPrint and PrintPage
 * events, so Print only starts the job and the PrintPage handler runs once per page. The row
 * position and running totals are fields that persist across those calls, so each page picks up
 * where the last one stopped. They are reset only after the last row has been drawn, which leaves
 * them ready for the next Print.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
    public class StockReport : PrintReport
    {
        public override void Print()
        {
            pd.Print();
        }
        /// <summary>
        /// Index of the next dtReport row to draw. It carries across PrintPage calls, and that is
        /// what splits the rows into pages.
        /// </summary>
        int CINX = 0;
        decimal TQTY = 0;
        /// <summary>
        /// Stock value total, built from quantity times cost price rather than from the amount
        /// column printed on each row.
        /// </summary>
        decimal TAMOUNT = 0;
        public StockReport()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }

        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            // Provisional: more pages are assumed while rows remain, and the end-of-data block
            // below sets this to false once the last row is printed.
            if (CINX < dtReport.Rows.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            int yPos = pageDesign.Print_Supplier_Header(3, e); // print page header
            e.Graphics.DrawString(ReportTitleLIN1, new Font("Traditional Arabic", 15, FontStyle.Bold), Brushes.Black, e.PageSettings.PaperSize.Width / 2, yPos, strCenter);
            yPos += 25;
            e.Graphics.DrawString(ReportTitleLIN2, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, e.PageSettings.PaperSize.Width / 2, yPos, strCenter);
            yPos += 25;
            e.Graphics.DrawString("رقم الصنف", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 700, yPos, strCenter);
            e.Graphics.DrawString("الوصف", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 550, yPos, strCenter);
            e.Graphics.DrawString("الكمية", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 200, yPos, strCenter);
            e.Graphics.DrawString("السعر", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 300, yPos, strCenter);
            e.Graphics.DrawString("الإجمالي", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 100, yPos, strCenter);
            // At most 35 rows per page. With 80 rows, the pages hold 35, 35 and 10, and the totals
            // appear on the third.
            for (int r = 0; r < 35; r++)
            {
                if (CINX == dtReport.Rows.Count) { break; }
                yPos += 20;
                decimal Qty = 0;
                decimal CostPrice = 0;
                e.Graphics.DrawString(dtReport.Rows[CINX][0].ToString(), new Font("Traditional Arabic", 10, FontStyle.Regular), Brushes.Black, 700, yPos, strCenter);
                e.Graphics.DrawString(dtReport.Rows[CINX][1].ToString(), new Font("Traditional Arabic", 10, FontStyle.Regular), Brushes.Black, 650, yPos, strRight);
                // A cell that does not parse leaves Qty or CostPrice at zero, so that row prints
                // 0.00 and adds nothing to the totals.
                decimal.TryParse(dtReport.Rows[CINX][2].ToString(), out Qty);
                decimal.TryParse(dtReport.Rows[CINX][3].ToString(), out CostPrice);
                e.Graphics.DrawString(Qty.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Regular), Brushes.Black, 200, yPos, strCenter);
                e.Graphics.DrawString(CostPrice.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Regular), Brushes.Black, 300, yPos, strCenter);
                decimal Amount = 0;
                decimal.TryParse(dtReport.Rows[CINX][4].ToString(), out Amount);
                e.Graphics.DrawString(Amount.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Regular), Brushes.Black, 100, yPos, strCenter);
                TQTY += Qty;
                TAMOUNT += Qty * CostPrice;
                yPos += 5;
                e.Graphics.DrawLine(new Pen(Brushes.Black), 0, yPos + 20, e.PageBounds.Width, yPos + 20);
                CINX += 1;
            }
            // Reached on the page that draws the last row, or on the first page when dtReport is
            // empty, which then prints only headings and zero totals. Resetting the counters lets
            // the same instance print again from the first row.
            if (CINX == dtReport.Rows.Count)
            {
                yPos += 25;
                e.Graphics.DrawString("إجمالي الأصناف : " + TQTY.ToString(), new Font("Traditional Arabic", 12, FontStyle.Regular), Brushes.Black, 100, yPos);
                yPos += 25;
                e.Graphics.DrawString("الرصيد : " + TAMOUNT.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Regular), Brushes.Black, 100, yPos);
                CINX = 0;
                TQTY = 0;
                TAMOUNT = 0;
                e.HasMorePages = false;
            }
        }
    }
}

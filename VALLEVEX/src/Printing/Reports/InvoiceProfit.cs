/*
 * Prints a per-invoice profit table from the rows of dtReport over as many pages as needed, then a
 * totals line on the last page. Print starts the job, BeginPrint points the document at
 * PrinterName, and each PrintPage call draws the titles and up to 35 rows starting at the row
 * cursor CINX. The cursor and the four running totals are fields, so they carry from one page call
 * to the next. They are reset only after the final page, so the same instance can print again.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
    public class InvoiceProfit : PrintReport
    {
        public override void Print()
        {         
            pd.Print();
        }

        /// <summary>
        /// Index of the next row of dtReport to draw. It advances across page calls and goes back
        /// to 0 once the last row is printed.
        /// </summary>
        int CINX = 0;
        decimal TSale = 0;
        decimal TCOST = 0;
        decimal TPROFIT = 0;
        decimal TDisc = 0;
        public InvoiceProfit()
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

        /// <summary>
        /// Draws one page. HasMorePages starts true while rows remain and stays true unless this
        /// page reaches the last row. With 36 rows, the first call draws 35 and asks for another
        /// page, and the second draws row 36 plus the totals. With no rows, the loop draws nothing,
        /// the totals print as zero and the job ends on this page.
        /// </summary>
        void Print_Doc(object sender, PrintPageEventArgs e)
        {
            //============= NO OF RECORDS ===================//
            if (CINX < dtReport.Rows.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;

            Image img = VALLEVEX.Properties.Resources.profitRH;
            Image img2 = VALLEVEX.Properties.Resources.profitRB;
            StringFormat strCenter = new StringFormat();
            strCenter.Alignment = StringAlignment.Center;
            // The header helper's return value is the y where the body starts; the two titles and
            // the first image are stacked below it.
            int PageY = pageDesign.Print_Supplier_Header(3, e);
            e.Graphics.DrawString(ReportTitleLIN1, new Font("Traditional Arabic", 15, FontStyle.Bold), Brushes.Black, 400, PageY, strCenter);
            PageY += 25;
            e.Graphics.DrawString(ReportTitleLIN2, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 400, PageY, strCenter);
            PageY += 25;
            e.Graphics.DrawImage(img, 0, PageY);
            PageY += 18;
            for (int i = 0; i < 35; i++)
            {
                if (CINX >= dtReport.Rows.Count)
                    break;
                // If drawing a row throws, the rest of that row is skipped, but its slot and the
                // cursor still advance, so later rows keep their places and numbering.
                try
                {
                    if (CINX >= dtReport.Rows.Count)
                        break;
                    e.Graphics.DrawImage(img2, 0, PageY);                     
                    e.Graphics.DrawString((CINX+1).ToString(), new Font("", 8), Brushes.Black, 693, PageY + 4, strCenter); 
                    e.Graphics.DrawString(dtReport.Rows[CINX]["Transaction_No"].ToString(), new Font("", 10), Brushes.Black, 630, PageY + 2, strCenter);
                    int DT = 0;
                    // The date column holds an integer, and the format splits its last digits into
                    // groups: 12345678 prints as 1234/56/78. A value that fails to parse stays 0.
                    int.TryParse(dtReport.Rows[CINX]["Transaction_Dates"].ToString(), out DT);
                    e.Graphics.DrawString(DT.ToString("####/##/##"), new Font("", 8), Brushes.Black, 531, PageY + 3, strCenter);
                    // Empty or non-numeric amounts count as 0, as the date does, so the row is drawn
                    // in full and the totals stay whole.
                    decimal.TryParse(dtReport.Rows[CINX]["Sales_Total"].ToString(), out decimal SL);
                    TSale += SL;
                    e.Graphics.DrawString(SL.ToString(), new Font("", 8), Brushes.Black, 427, PageY + 3, strCenter);
                    decimal.TryParse(dtReport.Rows[CINX]["Transaction_Discount"].ToString(), out decimal D);
                    TDisc += D;

                    e.Graphics.DrawString(D.ToString(), new Font("", 8), Brushes.Black, 337, PageY + 3, strCenter);
                    decimal.TryParse(dtReport.Rows[CINX]["Cost_Total"].ToString(), out decimal C);
                    TCOST += C;
                    e.Graphics.DrawString(C.ToString().ToString(), new Font("", 8), Brushes.Black, 252, PageY + 3, strCenter);

                    // Profit is sale minus cost minus discount, for example 100 minus 60 minus 5
                    // gives 35, and the same figure is added to TPROFIT.
                    e.Graphics.DrawString((SL - C-D).ToString(), new Font("", 8), Brushes.Black, 160, PageY + 3, strCenter);
                    TPROFIT += (SL - C-D);
                }
                catch
                { }
                PageY += 18;
                CINX++;
            }
            PageY += 10;
            // Reached only on the page that draws the last row. The totals sit at the same x as
            // their columns and use group separators and two decimals under the current culture.
            if (CINX >= dtReport.Rows.Count)
            {
                e.Graphics.DrawString(TSale.ToString("n"), new Font("", 9, FontStyle.Bold), Brushes.Black, 427, PageY + 3, strCenter);
                e.Graphics.DrawString(TDisc.ToString("n"), new Font("", 9, FontStyle.Bold), Brushes.Black, 337, PageY + 3, strCenter);
                e.Graphics.DrawString(TCOST.ToString("n").ToString(), new Font("", 9, FontStyle.Bold), Brushes.Black, 252, PageY + 3, strCenter);
                e.Graphics.DrawString(TPROFIT.ToString("n"), new Font("", 9, FontStyle.Bold), Brushes.Black, 160, PageY + 3, strCenter);
                // Clearing the cursor and totals lets a second Print on this instance start again
                // from the first row with zero sums.
                CINX = 0;
                TCOST = 0;
                TDisc = 0;
                TPROFIT = 0;
                TSale = 0;
                e.HasMorePages = false;
                return;
            }
        }
    }
}

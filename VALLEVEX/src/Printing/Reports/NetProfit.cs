/*
 * Prints a net profit table from dtReport, one row per operation, with operation, sales total,
 * discount, cost and net columns placed from right to left. The constructor attaches a begin-print
 * handler that picks the printer and a page handler to the inherited print document, and Print
 * starts the run. The page calls share the CINX row cursor, so each page continues where the
 * previous one stopped. After the last row the cursor goes back to zero, so the next run starts
 * again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace VALLEVEX.Printing.Reports
{
    public class NetProfit : PrintReport
    {
        public override void Print() { pd.Print(); }

        public NetProfit()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;

            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }
        /// <summary>
        /// Index of the next dtReport row to draw. It persists between PrintPage calls and carries
        /// the position from one page to the next.
        /// </summary>
        int CINX = 0;
        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;

        }

        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            // Asks for another page while rows remain. The check after the row loop clears this
            // when the current page draws the last row.
            if (CINX < dtReport.Rows.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;

            int Pointer = pageDesign.Print_Supplier_Header(3, e);

            e.Graphics.DrawString(ReportTitleLIN1, new Font("Traditional Arabic", 15, FontStyle.Bold), Brushes.Black, 400, Pointer, strCenter);
            Pointer += 25;
            e.Graphics.DrawString(ReportTitleLIN2, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 400, Pointer, strCenter);
            Pointer += 25;
            e.Graphics.DrawString("العملية ", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 600, Pointer + 3, strCenter); ;
            e.Graphics.DrawString("إجمالي العملية ", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 500, Pointer + 3, strCenter); ;
            e.Graphics.DrawString("إجمالي الخصم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 400, Pointer + 3, strCenter); ;
            e.Graphics.DrawString("إجمالي التكلفة", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 300, Pointer + 3, strCenter); ;
            e.Graphics.DrawString("الصافي", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 200, Pointer + 3, strCenter); ;


            Pointer += 25;
            // Up to 35 rows per page, each moving Pointer down by 20 units (10 before drawing and
            // 10 after). For 80 rows the pages hold 35, 35 and 10. With exactly 35 rows the check
            // below ends the run after one page.
            for (int i = 0; i < 35; i++)
            {
                Pointer += 10;
                if (CINX >= dtReport.Rows.Count) break;

                e.Graphics.DrawString(dtReport.Rows[CINX]["Operation"].ToString(), new Font("", 10, FontStyle.Bold), Brushes.Black, 600, Pointer + 3, strCenter); ;
                 
                // A DBNull field gives an empty string from ToString, so the cell stays blank.
                // Non-empty text is parsed as a decimal, and decimal.Parse throws a
                // FormatException if the text is not numeric.
                if (dtReport.Rows[CINX]["Sales_Total"] != null && dtReport.Rows[CINX]["Sales_Total"].ToString().Trim() != "")
                {
                    decimal vl = decimal.Parse(dtReport.Rows[CINX]["Sales_Total"].ToString());
                    e.Graphics.DrawString(vl.ToString(), new Font("", 10, FontStyle.Bold), Brushes.Black, 500, Pointer + 3, strCenter);
                }

                if (dtReport.Rows[CINX]["Transaction_Discount"] != null && dtReport.Rows[CINX]["Transaction_Discount"].ToString().Trim() != "")
                {
                    decimal dscnt = decimal.Parse(dtReport.Rows[CINX]["Transaction_Discount"].ToString());
                    e.Graphics.DrawString(dscnt.ToString(), new Font("", 10, FontStyle.Bold), Brushes.Black, 400, Pointer + 3, strCenter);
                }

                if (dtReport.Rows[CINX]["Cost_Total"] != null && dtReport.Rows[CINX]["Cost_Total"].ToString().Trim() != "" )
                {
                    decimal Cst = decimal.Parse(dtReport.Rows[CINX]["Cost_Total"].ToString());
                    e.Graphics.DrawString(Cst.ToString().ToString(), new Font("", 10, FontStyle.Bold), Brushes.Black, 300, Pointer + 3, strCenter);
                }


                // Net is drawn as its stored text, unlike the three parsed columns.
                e.Graphics.DrawString(dtReport.Rows[CINX]["Net"].ToString(), new Font("", 10, FontStyle.Bold), Brushes.Black, 200, Pointer + 3, strCenter); ;

                Pointer += 10;
                CINX++;
            }


            // Resetting the cursor lets a later Print call start again at the first row.
            if (CINX >= dtReport.Rows.Count)
            {
                CINX = 0;
                e.HasMorePages = false;
            }

             
        }

        
    }
}

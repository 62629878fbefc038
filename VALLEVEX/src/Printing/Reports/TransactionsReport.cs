/*
 * Prints a paged list of transactions from dtReport in one of two column layouts chosen by
 * PrintAccounts: a document layout with amount and tax, or an accounts layout that adds the Db and
 * Cr cells. The constructor wires pd's BeginPrint and PrintPage events; Print starts the job, and
 * each PrintPage call draws up to 30 rows. The next-row index and the amount and tax totals are
 * fields that survive between pages. The grand totals are drawn, and the fields reset, only after
 * the final row.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
    public class TransactionsReport : PrintReport
    {
        public override void Print()
        {
            pd.Print();
        }
        /// <summary>
        /// Next dtReport row to draw. Advancing it across PrintPage calls is what pages the output.
        /// </summary>
        int CINX = 0;
        decimal Total = 0;
        /// <summary>
        /// Running tax total across all pages, added to Total for the grand total line.
        /// </summary>
        decimal VATTOTAL = 0;
        public TransactionsReport()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);

        }

        /// <summary>
        /// Applies the printer name from the base class before any page is produced.
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            // Provisional value; the end-of-data block below overrides it to false once the final
            // row is drawn.
            if (CINX < dtReport.Rows.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            int yPos = pageDesign.Print_Supplier_Header(3, e); // print page header
            e.Graphics.DrawString(ReportTitleLIN1, new Font("Traditional Arabic", 15, FontStyle.Bold), Brushes.Black, 400, yPos, strCenter);
            yPos += 25;
            e.Graphics.DrawString(ReportTitleLIN2, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 400, yPos, strCenter);
            yPos += 25;
            // PrintAccounts picks both these headings and the matching cell layout in the loop, so
            // the two must keep the same x positions. For example, the date sits at 300 in the
            // first layout and 450 in the second.
            if (!PrintAccounts)
            {
                e.Graphics.DrawString("المستند", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 700, yPos, strCenter);
                e.Graphics.DrawString("العنوان", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 550, yPos, strCenter);
                e.Graphics.DrawString("التاريخ", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 300, yPos, strCenter);
                e.Graphics.DrawString("المبلغ", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 200, yPos, strCenter);
                e.Graphics.DrawString("الضريبة", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 100, yPos, strCenter);
            }
            else
            {
                e.Graphics.DrawString("المستند", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 750, yPos, strCenter);
                e.Graphics.DrawString("العنوان", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 600, yPos, strCenter);
                e.Graphics.DrawString("التاريخ", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 450, yPos, strCenter);
                e.Graphics.DrawString("المبلغ", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 300, yPos, strCenter);
                e.Graphics.DrawString("دائن", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 170, yPos, strCenter);
                e.Graphics.DrawString("مدين", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 50, yPos, strCenter);
            }
            yPos += 15;
            // Up to 30 rows per page. yPos is advanced before the end check, so the pass that
            // finds no more rows still moves down 20 units before the totals are drawn.
            for (int r = 0; r < 30; r++)
            {
                decimal TAmount = 0;
                decimal VAT = 0;
                yPos += 20;
                if (CINX == dtReport.Rows.Count) { break; }
                if (!PrintAccounts)
                {
                    e.Graphics.DrawString(dtReport.Rows[CINX]["Transaction_Header"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 720, yPos - 5, strCenter);
                    e.Graphics.DrawString(dtReport.Rows[CINX]["Transaction_Title"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 650, yPos - 5, strRight);
                    decimal.TryParse(dtReport.Rows[CINX]["Transaction_Amount"].ToString(), out TAmount);
                    decimal.TryParse(dtReport.Rows[CINX]["VAT"].ToString(), out VAT);
                    int TDate = 0;
                    // The date column holds digits such as 12345678, which the ####/##/## pattern
                    // prints as 1234/56/78. A value that fails to parse stays 0 and prints as just
                    // the two slashes.
                    int.TryParse(dtReport.Rows[CINX]["Transaction_Dates"].ToString(), out TDate);
                    e.Graphics.DrawString(TDate.ToString("####/##/##"), new Font("Traditional Arabic", 11, FontStyle.Regular), Brushes.Black, 300, yPos, strCenter);
                    e.Graphics.DrawString(TAmount.ToString("n"), new Font("Traditional Arabic", 11, FontStyle.Regular), Brushes.Black, 200, yPos, strCenter);
                    e.Graphics.DrawString(VAT.ToString("n"), new Font("Traditional Arabic", 11, FontStyle.Regular), Brushes.Black, 100, yPos, strCenter);
                    yPos += 5;
                    e.Graphics.DrawLine(new Pen(Brushes.Black), 0, yPos + 15, 800, yPos + 15);
                    Total += TAmount;
                    VATTOTAL += VAT;
                }
                else
                {
                    e.Graphics.DrawString(dtReport.Rows[CINX]["Transaction_Header"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 750, yPos - 5, strCenter);
                    e.Graphics.DrawString(dtReport.Rows[CINX]["Transaction_Title"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 600, yPos - 5, strCenter);
                    int TDate = 0;
                    int.TryParse(dtReport.Rows[CINX]["Transaction_Dates"].ToString(), out TDate);

                    e.Graphics.DrawString(TDate.ToString("####/##/##"), new Font("thoma", 12, FontStyle.Bold), Brushes.Black, 450, yPos, strCenter);
                    decimal.TryParse(dtReport.Rows[CINX]["Transaction_Amount"].ToString(), out TAmount);
                    // In this layout the tax is still parsed and accumulated into VATTOTAL even
                    // though no tax column is drawn, so the grand totals include it.
                    decimal.TryParse(dtReport.Rows[CINX]["VAT"].ToString(), out VAT);
                    e.Graphics.DrawString(TAmount.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 300, yPos, strCenter);
                    // Db and Cr are drawn as the raw row text, not parsed, formatted or added to
                    // any total.
                    e.Graphics.DrawString(dtReport.Rows[CINX]["Db"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 170, yPos - 5, strCenter);
                    e.Graphics.DrawString(dtReport.Rows[CINX]["Cr"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 50, yPos - 5, strCenter);
                    Total += TAmount;
                    VATTOTAL += VAT;
                    yPos += 5;
                    e.Graphics.DrawLine(Pens.Black, 0, yPos + 15, 800, yPos + 15);
                }
                CINX += 1;
            }
            // Each total is rounded to AppSetting.TotalRounding decimal places using Math.Round's
            // default midpoint-to-even rule. The grand total rounds the unrounded sum, so it can
            // differ from adding the two printed figures. With two places, Total 1.005 and tax
            // 1.005 each print as 1.00, but the grand total of 2.01 prints as 2.01.
            if (CINX == dtReport.Rows.Count)
            {
                yPos += 10;
                e.Graphics.DrawString("إجمالي المبلغ   : " + Math.Round(Total, VALLEVEX.AppSetting.TotalRounding).ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 500, yPos);
                e.Graphics.DrawString("الإجمالي الضريبة : " + Math.Round(VATTOTAL, VALLEVEX.AppSetting.TotalRounding).ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 350, yPos);
                e.Graphics.DrawString("الإجمالي الكلي : " + Math.Round(VATTOTAL + Total, VALLEVEX.AppSetting.TotalRounding).ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 150, yPos);
                CINX = 0;
                Total = 0;
                VATTOTAL = 0;
                e.HasMorePages = false;
            }
        }
    }
}

/*
 * Prints a paged two-column summary from dtReport, with a date in column 0 and an amount in column
 * 1, under a title built from OperationName and the FDATE to TDATE range. Print starts pd, whose
 * PrintPage handler draws up to 35 rows per page over image backgrounds. The handler keeps its
 * place in CINX between calls and resets it once the last row is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
    public class TransactionsSummaryReport : PrintReport
    {
        public override void Print()
        {
            pd.Print();
        }
        int CINX = 0;
        public TransactionsSummaryReport()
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
            if (CINX < dtReport.Rows.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            int yPos = pageDesign.Print_Supplier_Header(3, e); // print page header
            // TLabel is drawn once as the table heading, and DTLabel is drawn under each row as
            // its background; rows are 19 units apart.
            Image TLabel = Properties.Resources.OSummHD;
            Image DTLabel = Properties.Resources.OSummDT;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            string RepTitle = string.Format("تقرير تجميعي ل{0}",OperationName);
            string RepDate = string.Format("من {0} إلى {1}", FDATE.ToString("####/##/##"), TDATE.ToString("####/##/##"));
            e.Graphics.DrawString(RepTitle, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black,412 , yPos, format);
            yPos += 25;
            e.Graphics.DrawString(RepDate, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 412, yPos, format);
            yPos += 25;
            e.Graphics.DrawImage(TLabel, 0, yPos);
            yPos += 28;
            for (int r = 0; r < 35; r++)
            {
                if (CINX == dtReport.Rows.Count) { break; }
                e.Graphics.DrawImage(DTLabel, 0, yPos);
                // The serial number is CINX+1, so numbering continues across pages: the second
                // page starts at 36.
                e.Graphics.DrawString((CINX+1).ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 657, yPos+4, format);
                int TDate = 0;
                // An unparsed date stays 0 and prints as the bare separators; an unparsed amount
                // prints as 0.00.
                int.TryParse(dtReport.Rows[CINX][0].ToString(), out TDate);
                e.Graphics.DrawString(TDate.ToString("####/##/##"), new Font("Traditional Arabic", 10), Brushes.Black, 590, yPos+2, format);
                decimal TAmount = 0;
                decimal.TryParse(dtReport.Rows[CINX][1].ToString(), out TAmount);
                e.Graphics.DrawString(TAmount.ToString("n"), new Font("Traditional Arabic", 8), Brushes.Black, 490, yPos+3, format);
                yPos += 19;
                CINX += 1;
            }
            if (CINX == dtReport.Rows.Count)
            {
                CINX = 0;
                e.HasMorePages = false;
            }
        }

    }
}

/*
 * Prints a five-column table from dtReport, 30 rows per page, with the headings repeated on every
 * page. The row cursor CINX is a field, so each PrintPage call resumes where the previous one
 * stopped. It is set back to 0 after the last row, so the instance can print again.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
    public class ItemQty : PrintReport
    {
        public override void Print()
        {
            pd.Print();
        }
        int CINX = 0;       
        public ItemQty()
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
        /// HasMorePages is set true while rows remain and is cleared only on the page that reaches
        /// the last row. With 60 rows, two pages are drawn and the second one ends the job. With
        /// none, only the titles and headings print.
        /// </summary>
        void Print_Doc(object sender, PrintPageEventArgs e)
        {
            //============= NO OF RECORDS ===================//
            if (CINX < dtReport.Rows.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            int PageY = pageDesign.Print_Supplier_Header(3, e);
            // The titles are centred on half the paper width, while the headings and values below
            // use fixed x positions, each heading at the x of its column.
            e.Graphics.DrawString(ReportTitleLIN1, new Font("Traditional Arabic", 15, FontStyle.Bold), Brushes.Black, e.PageSettings.PaperSize.Width / 2, PageY, strCenter);
            PageY += 25;
            e.Graphics.DrawString(ReportTitleLIN2, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, e.PageSettings.PaperSize.Width / 2, PageY, strCenter);
            PageY += 25;
            e.Graphics.DrawString(
                "الكود", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 700, PageY, strCenter);
            e.Graphics.DrawString(
                "الوصف", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 550, PageY, strCenter);
            e.Graphics.DrawString(
                "الداخل", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 300, PageY, strCenter);
            e.Graphics.DrawString(
                "الخارج", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 200, PageY, strCenter);
            e.Graphics.DrawString(
                "الرصيد", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 100, PageY, strCenter);
            // Each row moves PageY down 20 before its text and 5 after, so rows are 25 apart and
            // each rule is drawn 25 below its row's text.
            for (int i = 0; i < 30; i++)
            {
                if (CINX >= dtReport.Rows.Count)
                    break;
                PageY += 20;
                e.Graphics.DrawString(
                    dtReport.Rows[CINX][1].ToString(), new Font("Traditional Arabic", 12), Brushes.Black, 700, PageY, strCenter);
                // Column 2 is right-aligned with its right end at x 650, so long text grows
                // leftward.
                e.Graphics.DrawString(
                    dtReport.Rows[CINX][2].ToString(), new Font("Traditional Arabic", 12), Brushes.Black, 650, PageY, strRight);
                decimal x = 0;
                decimal y = 0;
                decimal z = 0;
                // Columns 3 to 5 are parsed as decimals, and text that fails to parse prints as 0.
                // Values are rounded to two places with ties to even, so 12.345 shows as 12.34.
                decimal.TryParse(dtReport.Rows[CINX][3].ToString(),out x);
                decimal.TryParse(dtReport.Rows[CINX][4].ToString(),out y);
                decimal.TryParse(dtReport.Rows[CINX][5].ToString(),out z);
                e.Graphics.DrawString(
                    Math.Round(x,2).ToString(), new Font("Traditional Arabic", 12), Brushes.Black, 300, PageY, strCenter);
                e.Graphics.DrawString(
                    Math.Round(y,2).ToString(), new Font("Traditional Arabic", 12), Brushes.Black, 200, PageY, strCenter);
                e.Graphics.DrawString(
                    Math.Round(z,2).ToString(), new Font("Traditional Arabic", 12), Brushes.Black, 100, PageY, strCenter);
                PageY += 5;
                e.Graphics.DrawLine(new Pen(Brushes.Black), 0, PageY + 20, e.PageBounds.Width, PageY + 20);
                CINX++;
            }
            if (CINX >= dtReport.Rows.Count)
            {
                CINX = 0;
                e.HasMorePages = false;
                return;
            }
        }
    }
}

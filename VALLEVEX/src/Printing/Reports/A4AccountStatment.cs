/*
 * Prints a multi-page A4 cash statement. On each PrintPage call it draws the supplier header, a
 * header image, a date-range title and up to 25 rows from the inherited AccountReportList, then a
 * totals row. The row cursor CINX and the running totals TCr and TDb are fields, so they carry
 * over between the repeated PrintPage calls of one print job. The last page adds the
 * credit-minus-debit balance and resets all three, so the same instance can print again. Print
 * starts the job, Pd_BeginPrint applies PrinterName first, and Print_Doc sends 'A' or any value
 * other than 'E' to the Arabic layout.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;


namespace VALLEVEX.Printing.Reports
{
    class A4AccountStatment : cReportPrinting
    {
        /// <summary>
        /// Index of the next AccountReportList row to print; it keeps its value from page to page
        /// and goes back to 0 only after the final page.
        /// </summary>
        int CINX = 0;
        /// <summary>
        /// Running credit and debit sums over every row printed so far in the current job, not just
        /// the current page.
        /// </summary>
        decimal TCr, TDb;
        public A4AccountStatment()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += Pd_BeginPrint;
            pd.PrintPage += Print_Doc;
        }
        public override void Print() => pd.Print();
        /// <summary>
        /// Raised once before the first page, so the printer named in PrinterName applies to the
        /// whole job.
        /// </summary>
        private void Pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            switch (GSingleTone.LANG)
            {
                case 'A': Ar(e); break;
                case 'E': En(e); break;
                default: Ar(e); break;
            }
        }
        private void Ar(PrintPageEventArgs e)
        {
            // Requests another page while any row remains; only the end-of-list branch below
            // clears the flag. With an empty list the flag keeps its default of false and the page
            // shows only a zero totals row.
            if (CINX < AccountReportList.Count) e.HasMorePages = true;
            strCenter.Alignment = StringAlignment.Center;

            StringFormat sLeft = new StringFormat();
            sLeft.Alignment = StringAlignment.Far;

            cPageDesgin PageDesgin = new cPageDesgin();
            PageDesgin.Print_Supplier_Header(3, e);

            Image hd = Properties.Resources.AccStatHD;
            Image dt = Properties.Resources.AccStatDT;
            int Y = 150;
            e.Graphics.DrawImage(hd, 0, Y);
            Y += 25;
            // When FDATE and TDATE are numeric, the custom format splits their digits with
            // slashes, e.g. 12345678 prints as 1234/56/78.
            string title = string.Format("تقرير النقدية خلال الفترة {0:####/##/##} إلى {1:####/##/##}", FDATE, TDATE);
            e.Graphics.DrawString(title, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 400, 120, strCenter);
            // At most 25 rows per page, 18 units apart from Y=175, so the 25th row sits at
            // 175+24*18=607 and the totals row at 625. Example: 60 rows print as pages of 25, 25
            // and 10.
            for (int i = 0; i < 25; i++)
            {
                if (!(CINX < AccountReportList.Count)) break;
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString((CINX + 1).ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 772, Y, strCenter);
                e.Graphics.DrawString(string.Format("{0:####/##/##}", AccountReportList[CINX].Transaction_Dates), new Font("Traditional Arabic", 9), Brushes.Black, 722, Y, strCenter);
                e.Graphics.DrawString(string.Format("{0} {1} / {2}", AccountReportList[CINX].Operation_Ar_Name, AccountReportList[CINX].Book_ID, AccountReportList[CINX].Transaction_No), new Font("Traditional Arabic", 9), Brushes.Black, 678, Y, sLeft);
                e.Graphics.DrawString(AccountReportList[CINX].Transaction_Title, new Font("Traditional Arabic", 9), Brushes.Black, 577, Y, sLeft);
                // Totals grow as each row is drawn, so every page's totals row shows the
                // cumulative sums up to and including that page.
                TCr += AccountReportList[CINX].Cr;
                e.Graphics.DrawString(AccountReportList[CINX].Cr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 234, Y, strCenter);
                TDb += AccountReportList[CINX].Db;
                e.Graphics.DrawString(AccountReportList[CINX].Db.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 155, Y, strCenter);
                e.Graphics.DrawString(AccountReportList[CINX].Method_Type, new Font("Traditional Arabic", 9), Brushes.Black, 76, Y, strCenter);
                Y += 18;
                CINX++;
            }
            // True once every row has been drawn. This includes a list whose length is an exact
            // multiple of 25, so 25 rows finish on the first page.
            if (!(CINX < AccountReportList.Count))
            {
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString("===================", new Font("Traditional Arabic", 9), Brushes.Black, 280, Y);
                e.Graphics.DrawString(TCr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 234, Y, strCenter);
                e.Graphics.DrawString(TDb.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 155, Y, strCenter);
                // Balance column: e.g. TCr 500 and TDb 320 print 180.
                e.Graphics.DrawString((TCr - TDb).ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 76, Y, strCenter);
                // Resetting the cursor and totals here lets a second Print call on this object
                // start again from the first row with zero sums.
                e.HasMorePages = false; CINX = 0;
                TCr = 0; TDb = 0;
            }
            else
            {
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString("===================", new Font("Traditional Arabic", 9), Brushes.Black, 280, Y);
                e.Graphics.DrawString(TCr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 234, Y, strCenter);
                e.Graphics.DrawString(TDb.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 155, Y, strCenter);
            }

        }
        private void En(PrintPageEventArgs e) { }
    }
}

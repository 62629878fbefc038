/*
 * Prints a multi-page A4 report over the inherited AccountReportList. Each row shows a running row
 * number, a formatted transaction date, the operation name with book and transaction numbers, the
 * title, credit, debit and method type, with up to 25 rows per page. CINX, TCr and TDb are fields,
 * so they carry the row position and cumulative sums across PrintPage calls until the list runs
 * out. On that last page a credit-minus-debit balance is added and all three reset. Print starts
 * the job after Pd_BeginPrint has set the printer, and Print_Doc sends 'A' and any value other
 * than 'E' to Ar.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;


namespace VALLEVEX.Printing.Reports
{
    class A4ReservationList : cReportPrinting
    {
        /// <summary>
        /// Position of the next row in AccountReportList; it also drives the printed row number,
        /// which is CINX+1.
        /// </summary>
        int CINX = 0;
        /// <summary>
        /// Credit and debit sums for the whole job so far; zeroed only after the last page.
        /// </summary>
        decimal TCr, TDb;
        public A4ReservationList()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += Pd_BeginPrint;
            pd.PrintPage += Print_Doc;
        }
        public override void Print() => pd.Print();
        private void Pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Runs before any page is printed, so the printer named in PrinterName takes effect
            // for the whole job.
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
            // Keeps PrintPage firing while rows remain; the flag is turned off only where the list
            // is found exhausted below.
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
            // For numeric FDATE and TDATE the format inserts slashes between digit groups, e.g.
            // 87654321 becomes 8765/43/21.
            string title = string.Format("تقرير النقدية خلال الفترة {0:####/##/##} إلى {1:####/##/##}", FDATE, TDATE);
            e.Graphics.DrawString(title, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 400, 120, strCenter);
            // The page holds 25 data rows plus a totals line. Rows start at Y=175 and step 18, so
            // rows 1..25 occupy 175..607 and the totals line sits at 625. Example: 30 rows print
            // 25 on page one and 5 on page two.
            for (int i = 0; i < 25; i++)
            {
                // Leaves the loop early on a partial final page so the totals line follows
                // straight after the last row.
                if (!(CINX < AccountReportList.Count)) break;
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString((CINX + 1).ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 772, Y, strCenter);
                e.Graphics.DrawString(string.Format("{0:####/##/##}", AccountReportList[CINX].Transaction_Dates), new Font("Traditional Arabic", 9), Brushes.Black, 722, Y, strCenter);
                e.Graphics.DrawString(string.Format("{0} {1} / {2}", AccountReportList[CINX].Operation_Ar_Name, AccountReportList[CINX].Book_ID, AccountReportList[CINX].Transaction_No), new Font("Traditional Arabic", 9), Brushes.Black, 678, Y, sLeft);
                e.Graphics.DrawString(AccountReportList[CINX].Transaction_Title, new Font("Traditional Arabic", 9), Brushes.Black, 577, Y, sLeft);
                // Totals are added as each row is drawn, so the totals line on any page is
                // cumulative, not a per-page sum.
                TCr += AccountReportList[CINX].Cr;
                e.Graphics.DrawString(AccountReportList[CINX].Cr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 234, Y, strCenter);
                TDb += AccountReportList[CINX].Db;
                e.Graphics.DrawString(AccountReportList[CINX].Db.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 155, Y, strCenter);
                e.Graphics.DrawString(AccountReportList[CINX].Method_Type, new Font("Traditional Arabic", 9), Brushes.Black, 76, Y, strCenter);
                Y += 18;
                CINX++;
            }
            // Also true for an empty list, which prints one page with zero totals and a zero
            // balance.
            if (!(CINX < AccountReportList.Count))
            {
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString("===================", new Font("Traditional Arabic", 9), Brushes.Black, 280, Y);
                e.Graphics.DrawString(TCr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 234, Y, strCenter);
                e.Graphics.DrawString(TDb.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 155, Y, strCenter);
                // Balance, e.g. TCr 1000 and TDb 250 print 750.
                e.Graphics.DrawString((TCr - TDb).ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 76, Y, strCenter);
                // Clearing the cursor and sums allows the same object to be printed again from the
                // start.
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

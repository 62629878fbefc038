/*
 * Prints a multi-page A4 cash summary. For each row of the inherited AccountReportList it shows
 * the Arabic operation name, credit, debit, method type and full name, at most 25 rows per page.
 * The fields CINX, TCr and TDb survive between PrintPage calls: CINX marks the next row and the
 * totals keep growing. The final page prints those totals with the credit-minus-debit balance and
 * then resets them. Pd_BeginPrint sets the printer before the first page, and Print_Doc sends 'A'
 * and every value other than 'E' to Ar.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;


namespace VALLEVEX.Printing.Reports
{
    class A4AccountStatmentSummary : cReportPrinting
    {
        /// <summary>
        /// Next row to print; set back to 0 after the final page, so a later Print starts at the
        /// first row.
        /// </summary>
        int CINX = 0;
        decimal TCr, TDb;
        public A4AccountStatmentSummary()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += Pd_BeginPrint;
            pd.PrintPage += Print_Doc;
        }
        public override void Print() => pd.Print();
        /// <summary>
        /// Raised before the first page, so every page goes to the printer named in PrinterName.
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
            // Set to true while rows remain, before any drawing; only the end-of-list branch sets
            // it back to false.
            if (CINX < AccountReportList.Count) e.HasMorePages = true;
            strCenter.Alignment = StringAlignment.Center;
            StringFormat sLeft = new StringFormat();
            sLeft.Alignment = StringAlignment.Far;
            cPageDesgin PageDesgin = new cPageDesgin();
            PageDesgin.Print_Supplier_Header(3, e);


            Image hd = Properties.Resources.AccStatSMHD;
            Image dt = Properties.Resources.AccStatSMDT;
            int Y = 150;
            e.Graphics.DrawImage(hd, 0, Y);
            // Rows start 24 units below the header image at Y=150, i.e. at 174; 25 rows spaced 18
            // apart end at 606, and the totals row falls at 624.
            Y += 24;
            string title = string.Format("تقرير النقدية خلال الفترة {0:####/##/##} إلى {1:####/##/##}", FDATE, TDATE);
            e.Graphics.DrawString(title, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 400, 120, strCenter);
            for (int i = 0; i < 25; i++)
            {
                if (!(CINX < AccountReportList.Count)) break;
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString(AccountReportList[CINX].Operation_Ar_Name, new Font("Traditional Arabic", 9), Brushes.Black, 637, Y, strCenter);
                // Sums are added row by row across pages, so a middle page shows totals of
                // everything printed so far.
                TCr += AccountReportList[CINX].Cr;
                e.Graphics.DrawString(AccountReportList[CINX].Cr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 528, Y, strCenter);
                TDb += AccountReportList[CINX].Db;
                e.Graphics.DrawString(AccountReportList[CINX].Db.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 440, Y, strCenter);
                e.Graphics.DrawString(AccountReportList[CINX].Method_Type, new Font("Traditional Arabic", 9), Brushes.Black, 347, Y, strCenter);
                // Full_Name uses the far-aligned format, so its text ends at x=300 rather than
                // centring on it like the other columns.
                e.Graphics.DrawString(AccountReportList[CINX].Full_Name, new Font("Traditional Arabic", 9), Brushes.Black, 300, Y, sLeft);
                Y += 18;
                CINX++;
            }
            // Reached when the list is exhausted, including when it is empty. It prints the final
            // totals plus the balance, e.g. credit 900 and debit 400 give 500, then clears state.
            // Otherwise the else branch prints only the running totals.
            if (!(CINX < AccountReportList.Count))
            {
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString("=========", new Font("Traditional Arabic", 9), Brushes.Black, 578, Y);
                e.Graphics.DrawString(TCr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 528, Y, strCenter);
                e.Graphics.DrawString(TDb.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 440, Y, strCenter);
                e.Graphics.DrawString((TCr - TDb).ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 347, Y, strCenter);
                e.HasMorePages = false; CINX = 0;
                TCr = 0; TDb = 0;
            }
            else
            {
                e.Graphics.DrawImage(dt, 0, Y);
                e.Graphics.DrawString("=========", new Font("Traditional Arabic", 9), Brushes.Black, 578, Y);
                e.Graphics.DrawString(TCr.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 528, Y, strCenter);
                e.Graphics.DrawString(TDb.ToString(), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 440, Y, strCenter);
            }
        }
        private void En(PrintPageEventArgs e) { }
    }
}

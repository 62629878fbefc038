/*
 * Prints a landscape daily note list: the pageDesign header, the title followed by part of FDATE,
 * the full FDATE value and a header image. Below these come up to 20 rows per page showing credit,
 * debit, balance, account number with name, and notes. The CINX field carries the next row from
 * one PrintPage call to the next and is reset after the last row. BeginPrint sets the printer and
 * the landscape orientation.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DAL;

namespace VALLEVEX.Printing.Reports
{
    public class rptLDailyAccountNote : cReportPrinting
    {
        public rptLDailyAccountNote()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;

            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }

        public override void Print() { pd.Print(); }
        int CINX = 0;

        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            cPageDesgin pageDesign = new cPageDesgin();

            int Pointer = pageDesign.Print_Supplier_Header(4, e);
            Image imgHD = Properties.Resources.rptLNoteHD;
            Image imgdt = Properties.Resources.rptLNoteDT;
            Pointer += 15;

            // Substring(4, 4) takes the fifth to eighth characters of FDATE as text, so 12345678
            // gives (5678). An FDATE with fewer than eight digits makes Substring throw.
            e.Graphics.DrawString(TTitle + " - (" + FDATE.ToString().Substring(4, 4) + "). ", new Font("Traditional Arabic", 16, FontStyle.Bold), Brushes.Black, 583, Pointer, strCenter);
            e.Graphics.DrawString(FDATE.ToString("####/##/##"), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 50, Pointer + 10);
            Pointer += 35;

            e.Graphics.DrawImage(imgHD, 0, Pointer);
            Pointer += 37;
            decimal crTotal = 0, dbTotal = 0;

            // Each page holds 20 rows of 27 units each, so 45 rows give pages of 20, 20 and 5.
            for (int i = 0; i < 20; i++)
            {
                if (CINX >= dt.Rows.Count)
                    break;

                e.Graphics.DrawImage(imgdt, 0, Pointer);
                decimal cr = 0, db = 0, bb = 0;
                // Empty or unparsable cells stay at zero and print as zero in the n format.
                decimal.TryParse(dt.Rows[CINX]["Cr"].ToString(), out cr);
                decimal.TryParse(dt.Rows[CINX]["Db"].ToString(), out db);
                decimal.TryParse(dt.Rows[CINX]["Balance"].ToString(), out bb);


                crTotal += cr;
                dbTotal += db;
                e.Graphics.DrawString(cr.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 1024, Pointer, strCenter);
                e.Graphics.DrawString(db.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 909, Pointer, strCenter);
                e.Graphics.DrawString(bb.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 796, Pointer, strCenter);
                // The account number and name are joined with a dash into one centred cell at x =
                // 620.
                string acName = dt.Rows[CINX]["Account_Number"].ToString() + " - " + dt.Rows[CINX]["Account_Name"].ToString();
                e.Graphics.DrawString(acName, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 620, Pointer, strCenter);

                e.Graphics.DrawString(dt.Rows[CINX]["Notes"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 488, Pointer, strRight);

                Pointer += 27;
                CINX++;
            }



            // Another page is requested only while unprinted rows remain. Otherwise the cursor
            // goes back to zero for the next run.
            if (CINX < dt.Rows.Count)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
                CINX = 0;
            }

        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.Landscape = true;
        }
    }
}

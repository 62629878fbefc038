/*
 * Prints a transaction note: the pageDesign header, the title, the FDATE value and a header image.
 * Then every row of dt follows with credit, debit and description, and a total row comes last. The
 * loop has no page limit and HasMorePages is never set, so all rows are drawn in this one
 * PrintPage call and the run ends after it. BeginPrint only selects the printer.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using DAL;


namespace VALLEVEX.Printing.Reports
{
    public class rptNoteTransaction : cReportPrinting
    {
        public rptNoteTransaction()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;

            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }

        public override void Print() { pd.Print(); }

         
         private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            cPageDesgin pageDesign = new cPageDesgin();

            int Pointer = pageDesign.Print_Supplier_Header(3, e);
            Image imgHD = Properties.Resources.DayNoteHD;
            Image imgdt = Properties.Resources.DayNoteDT;
            Pointer += 15;

            e.Graphics.DrawString(TTitle, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 411, Pointer, strCenter);
            e.Graphics.DrawString(FDATE.ToString("####/##/##"), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 50, Pointer + 10);
            Pointer += 35;

            e.Graphics.DrawImage(imgHD, 0, Pointer);
            Pointer += 39;
            decimal crTotal = 0, dbTotal = 0;

            // Each row takes 28 units and adds its credit and debit to the running totals that the
            // total row uses.
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                e.Graphics.DrawImage(imgdt, 0, Pointer);
                decimal cr = 0, db = 0 ;
                decimal.TryParse(dt.Rows[i]["Cr"].ToString(), out cr);
                decimal.TryParse(dt.Rows[i]["Db"].ToString(), out db);
                 
                crTotal += cr;
                dbTotal += db;
                e.Graphics.DrawString(cr.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 733, Pointer, strCenter);
                e.Graphics.DrawString(db.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 633, Pointer, strCenter);
                 e.Graphics.DrawString(dt.Rows[i]["DESC"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 575, Pointer, strRight); 

                Pointer += 28;
            }
            e.Graphics.DrawImage(imgdt, 0, Pointer);
            // The total row shows the absolute difference under the larger side. Credit 500 and
            // debit 300 put 200 under the credit column at x = 733. Debit 500 and credit 300 put
            // 200 at x = 633. Equal totals put 0 at x = 633.
            decimal totl = Math.Abs(crTotal - dbTotal);
            if (crTotal > dbTotal)
                e.Graphics.DrawString(totl.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 733, Pointer, strCenter);
            else
                e.Graphics.DrawString(totl.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 633, Pointer, strCenter);
            // The label is right-aligned at x = 575, the same right edge as the description
            // column.
            e.Graphics.DrawString("المـــــجموع", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 575, Pointer, strRight);


        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName; 
        }
    }
}

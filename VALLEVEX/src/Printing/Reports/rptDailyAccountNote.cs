/*
 * Draws a daily account note: the pageDesign header, the title, the FDATE value and a header
 * image. Then, for each row of dt, it draws a row image with credit, debit, balance and notes.
 * dailyNoteNextRow carries the row index between PrintPage calls. BeginPrint clears it and selects
 * the printer.
 */
using System.Drawing;
using System.Drawing.Printing;
using DAL;


namespace VALLEVEX.Printing.Reports
{
    /// <summary>
    /// Portrait daily note. Rows that do not fit above the bottom margin continue on the next
    /// page via HasMorePages.
    /// </summary>
    public class rptDailyAccountNote : cReportPrinting
    {
        /// <summary>
        /// Index of the first row for the next page. Zero means the run starts at the top of the
        /// table.
        /// </summary>
        private int dailyNoteNextRow = 0;

        public rptDailyAccountNote()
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
            Image imgHD = Properties.Resources.rptAccDailyNote;
            Image imgdt = Properties.Resources.rptAccDailyNoteDT;
            Pointer += 15;

            e.Graphics.DrawString(TTitle, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 411, Pointer, strCenter);
            // The custom digit format inserts slashes between the digit groups, so 12345678 prints
            // as 1234/56/78.
            e.Graphics.DrawString(FDATE.ToString("####/##/##"), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 50, Pointer + 10);
            Pointer += 35;

            e.Graphics.DrawImage(imgHD, 0, Pointer);
            Pointer += 33;
            decimal crTotal = 0, dbTotal = 0;

            // Rows take 26 units each; those past the bottom margin continue on the next page.
            for (int i = dailyNoteNextRow; i < dt.Rows.Count; i++)
            {
                // The i > dailyNoteNextRow test puts at least one row on every page, so a row that
                // never fits cannot cause an endless run of empty pages. If the loop finishes
                // without returning, HasMorePages is left false and printing stops.
                if (i > dailyNoteNextRow && Pointer + 26 > e.MarginBounds.Bottom)
                {
                    dailyNoteNextRow = i;
                    e.HasMorePages = true;
                    return;
                }

                e.Graphics.DrawImage(imgdt, 0, Pointer);
                decimal cr = 0, db = 0, bb = 0;
                // TryParse leaves the value at zero when the cell text is empty or not numeric, so
                // such a cell prints as zero.
                decimal.TryParse(dt.Rows[i]["Cr"].ToString(), out cr);
                decimal.TryParse(dt.Rows[i]["Db"].ToString(), out db);
                decimal.TryParse(dt.Rows[i]["Balance"].ToString(), out bb);


                crTotal += cr;
                dbTotal += db;
                e.Graphics.DrawString(cr.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 721, Pointer, strCenter);
                e.Graphics.DrawString(db.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 637, Pointer, strCenter);
                e.Graphics.DrawString(bb.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 556, Pointer, strCenter);
                 // With strRight, x = 511 is the right edge of the notes text, which runs leftward
                 // from there.
                 e.Graphics.DrawString(dt.Rows[i]["Notes"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 511, Pointer, strRight); 

                Pointer += 26;
            }


        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Without this reset, a second Print on the same instance would begin at the row where
            // the previous run stopped.
            dailyNoteNextRow = 0;
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName; 
        }
    }
}

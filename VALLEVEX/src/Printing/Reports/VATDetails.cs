/*
 * Prints a paged, landscape list of VAT entries from dtVAT, up to 15 per page, and ends with the
 * net of all credit and debit amounts. BeginPrint sets landscape and the printer, and zeroes the
 * credit and debit totals. Each PrintPage call draws a fresh header, continues from CINX, and sets
 * HasMorePages itself at the end. CINX is reset after the final row, so the instance can be
 * printed again.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using VALLEVEX.Properties;

namespace VALLEVEX.Printing.Reports
{
    public  class VATDetails:cReportPrinting
    {
        /// <summary>
        /// Next dtVAT row to draw. It is kept across pages and reset to zero only after the last
        /// row.
        /// </summary>
        int CINX = 0;
        /// <summary>
        /// Credit and debit sums over every printed row. They are zeroed in BeginPrint rather than
        /// at the end of the job.
        /// </summary>
        decimal _TCr = 0;
        decimal _TDb = 0;

        public VATDetails()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }
        public override void Print()
        {
            pd.Print();
        }
            private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            cPageDesgin ODes = new cPageDesgin();
            int yPos = ODes.Print_Supplier_Header(4,e); // print page header
            Image TLabel = Resources.VATDTHD;
            Image DTLabel = Resources.VATDTDT;
            yPos += 25;
            e.Graphics.DrawString(TTitle, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 575, yPos, strCenter);
            yPos += 25;
            e.Graphics.DrawString("للفترة " + FDATE.ToString("####/##/##") + " - " + TDATE.ToString("####/##/##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 575, yPos + 10, strCenter);
            yPos += 35;
            e.Graphics.DrawImage(TLabel, 0, yPos);
            yPos += 37;
            for (int r = 0; r < 15; r++)
            {
                if (CINX == dtVAT.Rows.Count) { break; }
                e.Graphics.DrawImage(DTLabel, 0, yPos);
                decimal Cr = 0;
                decimal Db = 0;
                decimal.TryParse(dtVAT.Rows[CINX]["Cr"].ToString(), out Cr);
                _TCr += Cr;
                decimal.TryParse(dtVAT.Rows[CINX]["Db"].ToString(), out Db);
                _TDb += Db;
                e.Graphics.DrawString(dtVAT.Rows[CINX]["Operation_Ar_Name"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 1053, yPos, strRight);
                // Unlike the TryParse calls around it, int.Parse throws FormatException when the
                // date cell is not a whole number, which stops the print job.
                int TDate = int.Parse(dtVAT.Rows[CINX]["Transaction_Dates"].ToString());
                e.Graphics.DrawString(TDate.ToString("####/##/##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 816, yPos, strCenter);
                e.Graphics.DrawString(dtVAT.Rows[CINX]["INVNO"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 701, yPos, strCenter);
                e.Graphics.DrawString(dtVAT.Rows[CINX]["ACCOUNT"].ToString(), new Font("Traditional Arabic", 11, FontStyle.Bold), Brushes.Black, 637, yPos, strRight);
                e.Graphics.DrawString(dtVAT.Rows[CINX]["VATNO"].ToString(), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 409, yPos, strRight);
                e.Graphics.DrawString(Cr.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 233, yPos, strCenter);
                e.Graphics.DrawString(Db.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 133, yPos, strCenter);
                yPos += 31;
                CINX += 1;
            }
            if (CINX == dtVAT.Rows.Count)
            {
                e.HasMorePages = false;
                CINX = 0;
                yPos += 15;
                e.Graphics.DrawImage(DTLabel, 0, yPos);
                int Xpos = 0;
                // The net balance goes under the column of the larger side. Totals of Cr 500 and
                // Db 300 print 200.00 at x 233; equal totals print 0.00 at x 133.
                if (_TCr > _TDb)
                    Xpos = 233;
                else
                    Xpos = 133;
                e.Graphics.DrawString(Math.Abs(_TCr - _TDb).ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, Xpos, yPos, strCenter);
            }
            else
                e.HasMorePages = true;
        }

        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Landscape is set before pages are laid out; the x positions used above, reaching
            // 1053, are placed across that wider page.
            pd.DefaultPageSettings.Landscape = true;
            _TCr = 0;
            _TDb = 0;
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }
    }
}

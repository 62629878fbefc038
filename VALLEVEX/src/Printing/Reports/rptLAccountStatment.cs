/*
 * Prints a landscape account statement: the pageDesign header, the title, the FDATE value and a
 * column header image. Below these come up to 23 detail rows per page, each drawn over a row
 * image, showing credit, debit, balance, date, invoice number and description. The CINX field
 * keeps the next row between PrintPage calls. Each page ends by requesting another page while rows
 * remain, or by resetting CINX when none do. BeginPrint sets the printer, the landscape
 * orientation and the print range.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DAL;

namespace VALLEVEX.Printing.Reports
{
    public class rptLAccountStatment : cReportPrinting
    {
        public rptLAccountStatment()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;

            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }

        public override void Print() { pd.Print(); }
        /// <summary>
        /// Row cursor shared by all pages of one run.
        /// </summary>
        int CINX = 0;

        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            cPageDesgin pageDesign = new cPageDesgin();

            int Pointer = pageDesign.Print_Supplier_Header(4, e);
            Image imgHD = Properties.Resources.LAccountStatmentHD;
            Image imgdt = Properties.Resources.LAccountStatmentDT;



            Pointer += 15;

            e.Graphics.DrawString(TTitle , new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 580, Pointer - 5, strCenter);
            e.Graphics.DrawString(FDATE.ToString("####/##/##"), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 50, Pointer + 10);
            Pointer += 35;

            e.Graphics.DrawImage(imgHD, 0, Pointer);
            Pointer += 30;
            decimal crTotal = 0, dbTotal = 0;

            // Each page holds 23 rows of 23 units each, so 50 rows print as 23, 23 and 4 across
            // three pages.
            for (int i = 0; i < 23; i++)
            {
                if (CINX >= dt.Rows.Count)
                    break;
                e.Graphics.DrawImage(imgdt, 0, Pointer);
                decimal cr = 0, db = 0, bb = 0;
                // Only Cr and Db are parsed, and unparsable text leaves them at zero. Balance,
                // Date, Invoice_No and Description are drawn as their raw text.
                decimal.TryParse(dt.Rows[CINX]["Cr"].ToString(), out cr);
                decimal.TryParse(dt.Rows[CINX]["Db"].ToString(), out db);

                crTotal += cr;
                dbTotal += db;
                e.Graphics.DrawString(cr.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 1024, Pointer, strCenter);
                e.Graphics.DrawString(db.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 909, Pointer, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["Balance"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 796, Pointer, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["Date"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 682, Pointer, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["Invoice_No"].ToString(), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 570, Pointer , strCenter);

                e.Graphics.DrawString(dt.Rows[CINX]["Description"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 488, Pointer, strRight);

                Pointer += 23;
                CINX++;
            }



            // Resetting CINX on the last page lets the same instance print again from the first
            // row.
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
            // The column positions reach x = 1024 and are laid out for this landscape orientation.
            pd.DefaultPageSettings.Landscape = true;
            pd.PrinterSettings.PrintRange = PrintRange.SomePages;
        }
    }
}

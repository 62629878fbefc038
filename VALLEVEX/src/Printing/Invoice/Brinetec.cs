/*
 * Prints a transaction invoice onto a pre-printed letter-size form by drawing text at fixed
 * positions. Each item gets a serial number, code, description, quantity, price and line total. A
 * Print overload sets dgTransactionDetails and starts pd; pd_BeginPrint counts the filled rows
 * into PageNo, and every PrintPage event passes through Print_Doc to Ar. Ar draws the header and
 * up to prSetting.LinesInPage rows starting at prSetting.CurrentLine, then either a running
 * subtotal or the closing totals. CurrentPage, CurrentLine and PTotal carry over from page to page
 * and are reset only on the last page.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Entity;
using VALLEVEX.Tools;
using System.Collections.Generic;



namespace VALLEVEX.Printing.Invoice
{
    public class Brinetec : cPrintInvoice
    {
        public override void Print(List<TransactionDT> lst)
        {
        }

        decimal VATLIN = decimal.Zero;
        decimal INVTOTAL = decimal.Zero;
        /// <summary>
        /// Subscribing here, once per instance, means each pd.Print call raises pd_BeginPrint and
        /// then Print_Doc for every page.
        /// </summary>
        public Brinetec()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(this.pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(this.Print_Doc);
        }


        public override void Print(DataGridView dg)
        {
            // Rows per page are not set here, so prSetting.LinesInPage keeps whatever value it
            // already holds; a copies value of zero or less keeps the printer's count.
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dgTransactionDetails = dg;
            pd.Print();
        }
        public override void Print(DataTable dtRow)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dt = dtRow;
            // The page handlers read the grid, so the table is shown through one.
            dgTransactionDetails = new DataGridView();
            // A grid that belongs to no form needs its own BindingContext before setting
            // DataSource will produce rows.
            dgTransactionDetails.BindingContext = new BindingContext();
            dgTransactionDetails.DataSource = dt;
            pd.Print();
        }
        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {

            // Applied at the start of each job, before the first page is formatted; 850 by 1100
            // hundredths of an inch is 8.5 by 11 inches.
            pd.DefaultPageSettings.PrinterSettings.PrinterName = this.PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("11 INC", 850, 1100);
            // A row counts only if column 1 is non-null and column 0 is non-empty text.
            // GetNumberPages turns that count into PageNo, the page on which the totals are
            // printed.
            int dt1 = 0;
            for (int c1 = 0; c1 < dgTransactionDetails.Rows.Count; c1++)
            {
                if ((dgTransactionDetails[1, c1].Value != null && dgTransactionDetails[0, c1].Value.ToString() != ""))
                {
                    dt1++;
                }
            }
            PageNo = prSetting.GetNumberPages(dt1);


        }
        void Print_Doc(object sender, PrintPageEventArgs e)
        {

            // Only 'E' reaches En, which draws nothing and leaves HasMorePages false, so a single
            // blank page is printed; every other value uses Ar.
            switch (GSingleTone.LANG)
            {
                case 'A':
                    Ar(e);
                    break;
                case 'E':
                    En(e);
                    break;
                default:
                    Ar(e);
                    break;
            }
        }
        void Ar(PrintPageEventArgs e)
        {
            // Stays true on every page of a multi-page job until the last-page branch clears it.
            if (PageNo > 1) e.HasMorePages = true; else e.HasMorePages = false;

            // startx and starty nudge the whole layout onto the form; offset and INVTM are y
            // positions of header rows.
            int startx = -10;
            int starty = -20;
            int offset = 216;
            int INVTM = 248;
            int BR = 287;
            int BY = 295;
            StringFormat strCenter1 = new StringFormat();
            strCenter1.Alignment = StringAlignment.Center;

            StringFormat strRight1 = new StringFormat();
            strRight1.Alignment = StringAlignment.Far;


            int prm_y = 370;

            // The page number, date and book/transaction number share one header row at y offset +
            // starty.
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), Brushes.Black, startx + 728, offset + starty, strCenter1);

            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, startx + 629, offset + starty, strCenter1);
            e.Graphics.DrawString(TrHD.Book_ID + "/" + TrHD.Transaction_No, new Font("Thoma", 12), Brushes.Black, 484, offset + starty, strCenter1);

            e.Graphics.DrawString(Customer.Customer_Name, new Font("Segoe UI", 12), Brushes.Black, startx + 669, INVTM + starty, strRight);
            VATLIN = 0;
            INVTOTAL = 0;
            // number of items per page
            prm_y = 370;
            // When CurrentLine runs past the last row, the indexer throws before CurrentLine++ and
            // the empty catch swallows it. The rest of the loop then draws nothing, which is how a
            // short final page ends.
            for (int c = 0; c < prSetting.LinesInPage; c++)
            {
                try
                {

                    // The serial is CurrentLine + 1, so numbering continues across pages: with 15
                    // rows per page, the first row of page 2 shows 16.
                    e.Graphics.DrawString((prSetting.CurrentLine + 1).ToString(), new Font("Segoe UI", 12), Brushes.Black, startx + 59, prm_y + starty, strCenter1);
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, startx + 157, prm_y + starty, strCenter1);
                    e.Graphics.DrawString(Convert.ToString(dgTransactionDetails["Description", prSetting.CurrentLine].Value), new Font("Thoma", 12), Brushes.Black, startx + 531, prm_y + starty, strRight1);
                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, startx + 540, prm_y + starty, strCenter1);

                    decimal vatP = 0;
                    decimal VAML = 0;
                    decimal RowTot;
                    RowTot = 0;
                    decimal PRI = 0;
                    decimal RowQ = 0;
                    // A price or quantity that fails to parse leaves 0, so the row total prints as
                    // 0. No VAT is added per row: price 12.5 and quantity 4 give 50.
                    decimal.TryParse(Convert.ToString(dgTransactionDetails["Price", prSetting.CurrentLine].Value), out PRI);
                    decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out RowQ);

                    RowTot = PRI * RowQ;
                    e.Graphics.DrawString(PRI.ToString("0.#"), new Font("Segoe UI", 12), Brushes.Black, startx + 669, prm_y + starty, strCenter1);

                    e.Graphics.DrawString(RowTot.ToString("0.#"), new Font("Segoe UI", 12), Brushes.Black, startx + 767, prm_y + starty, strCenter1);


                    prm_y += 25;

                    // PTotal keeps growing across pages, and the closing totals are built from it.
                    PTotal = PTotal + RowTot;
                    prSetting.CurrentLine++;
                }
                catch { }
            }
            if (prSetting.CurrentPage == PageNo)
            {

                // Net is PTotal minus TrHD.Transaction_Discount, for example 500 - 20 = 480. VAT
                // and the final amount are taken from TrHD, not recomputed from the rows.
                e.Graphics.DrawString(PTotal.ToString("0.#"), new Font("Thoma", 12), Brushes.Black, startx + 767, 814 + starty, strCenter1);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("0.#"), new Font("Thoma", 12), Brushes.Black, startx + 767, 854 + starty, strCenter1);
                e.Graphics.DrawString((PTotal - TrHD.Transaction_Discount).ToString("0.#"), new Font("Thoma", 12), Brushes.Black, startx + 767, 885 + starty, strCenter1);
                e.Graphics.DrawString(TrHD.VATLIN.ToString("0.#"), new Font("Thoma", 12), Brushes.Black, startx + 767, 921 + starty, strCenter1);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString("0.#"), new Font("Thoma", 12), Brushes.Black, startx + 767, 956 + starty, strCenter1);

                ToWord TXT = new ToWord(decimal.Parse(TrHD.Transaction_Amount.ToString().ToString()), cTools.getCurrency());
                e.Graphics.DrawString(TXT.ConvertToArabic(), new Font("Thoma", 12), Brushes.Black, startx + 531, 956 + starty, strRight);

                // Resetting page, line and subtotal lets this instance print the next job from row
                // 0.
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0; PTotal = 0;

            }
            else
            {
                // Non-final pages print the running subtotal and move CurrentPage on for the next
                // PrintPage event.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, startx + 755, 905 + starty, strCenter1);

                prSetting.CurrentPage += 1;
            }

        }
        void En(PrintPageEventArgs e)
        {
        }
    }
}

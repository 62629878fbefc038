/*
 * Prints a transaction invoice onto a pre-printed 8.5 by 11 inch form by drawing text at fixed
 * positions. Either Print overload points dgTransactionDetails at the rows and starts the
 * PrintDocument pd. pd_BeginPrint then counts the filled rows and sets PageNo. Each PrintPage
 * event goes through Print_Doc to Ar, which draws the header, up to prSetting.LinesInPage item
 * rows, and then either the carried subtotal or the final totals. Paging state lives in
 * prSetting.CurrentPage, prSetting.CurrentLine and PTotal; these persist between page events and
 * are reset only when the last page is drawn.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Entity;
using VALLEVEX.Tools;
using System.Data;


namespace VALLEVEX.Printing.Invoice
{
    public class BrineTec3 : cPrintInvoice
    {
        public override void Print(List<TransactionDT> lst)
        {
        }

        /// <summary>
        /// Running VAT of the rows drawn on the current page. Ar zeroes it at the start of each
        /// page and adds each row's VAT amount times its quantity.
        /// </summary>
        decimal VATLIN = decimal.Zero;
        decimal INVTOTAL = decimal.Zero;
        /// <summary>
        /// Wires pd's events once per instance, so each later pd.Print call runs pd_BeginPrint and
        /// then Print_Doc once per page.
        /// </summary>
        public BrineTec3()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(this.pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(this.Print_Doc);
        }


        public override void Print(DataGridView dg)
        {
            // A copies value of zero or less leaves the printer's own copy count in place.
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            // Fixes the page at 15 item rows: pd_BeginPrint hands this to GetNumberPages, and Ar
            // loops this many times per page.
            prSetting.LinesInPage = 15;
            dgTransactionDetails = dg;
            pd.Print();
        }
        public override void Print(DataTable dtRow)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            prSetting.LinesInPage = 15;
            dt = dtRow;
            // The page handlers read the grid, so the table is shown through one.
            dgTransactionDetails = new DataGridView();
            // A grid that sits on no form has no binding context of its own, and without one
            // setting DataSource does not create rows for the page handlers to read.
            dgTransactionDetails.BindingContext = new BindingContext();
            dgTransactionDetails.DataSource = dt;
            pd.Print();
        }
        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {

            // Printer and paper are set at the start of each job, before the first page is laid
            // out; 850 by 1100 is in hundredths of an inch, a letter-size sheet.
            pd.DefaultPageSettings.PrinterSettings.PrinterName = this.PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("11 INC", 850, 1100);
            // Counts only rows whose column 1 holds a value and whose column 0 is non-empty text,
            // so rows with nothing in column 1 add no pages.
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

            // Only 'E' selects En, which draws nothing and leaves HasMorePages false, so the job
            // ends after one blank page; 'A' and any other value use the Arabic layout in Ar.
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
            // Set true up front for multi-page jobs; only the last-page branch below turns it off,
            // so every earlier page asks for another.
            if (PageNo > 1) e.HasMorePages = true; else e.HasMorePages = false;

            // startx and starty shift the whole layout to fit the form; BR, BY, INVTM and offset
            // are the y positions of the header rows before starty is added.
            int startx = -10;
            int starty = -25;

            int BR = 149;
            int BY = 185;
            int INVTM = 216;
            int offset = 248;

            StringFormat strCenter1 = new StringFormat();
            strCenter1.Alignment = StringAlignment.Center;

            StringFormat strRight1 = new StringFormat();
            strRight1.Alignment = StringAlignment.Far;


            int prm_y = 333;


            // Right-aligned at x 748, so longer text extends to the left.
            e.Graphics.DrawString(TrHD.Operation_Name, new Font("Thoma", 12), Brushes.Black, 748, BR + starty, strRight1);


            e.Graphics.DrawString(TrHD.Book_ID + "/" + TrHD.Transaction_No, new Font("Thoma", 12), Brushes.Black, 748, BY + starty, strRight1);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, startx + 275, BY + starty, strRight);
            // The page number uses fixed coordinates and ignores startx and starty.
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), Brushes.Black, 80, 150, strCenter1);


            e.Graphics.DrawString(TrHD.Cr_Account_ID + ":" + TrHD.Cr_Account_Name, new Font("Segoe UI", 12), Brushes.Black, 748, INVTM + starty, strRight);
            e.Graphics.DrawString(TrHD.Transaction_Title, new Font("Segoe UI", 12), Brushes.Black, 748, offset + starty, strRight);
            // number of items per page
            VATLIN = 0;
            INVTOTAL = 0;
            prm_y = 315;
            // CurrentLine continues from where the previous page stopped. Once it passes the last
            // row, the grid indexer throws before CurrentLine++, the empty catch swallows it, and
            // the remaining iterations draw nothing.
            for (int c = 0; c < prSetting.LinesInPage; c++)
            {
                try
                {

                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, startx + 807, prm_y + starty, strCenter);
                    e.Graphics.DrawString(Convert.ToString(dgTransactionDetails["Description", prSetting.CurrentLine].Value), new Font("Thoma", 12), Brushes.Black, startx + 725, prm_y + starty, strRight1);
                    e.Graphics.DrawString(Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), new Font("Segoe UI", 12), Brushes.Black, startx + 413, prm_y + starty, strCenter1);

                    decimal vatP = 0;
                    decimal VAML = 0;
                    decimal RowTot;
                    RowTot = 0;
                    decimal PRI = 0;
                    decimal RowQ = 0;
                    // TryParse leaves 0 for empty or unparsable cells, so such a row prints with a
                    // zero total instead of failing.
                    decimal.TryParse(Convert.ToString(dgTransactionDetails["Price", prSetting.CurrentLine].Value), out PRI);
                    decimal.TryParse(Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), out RowQ);
                    decimal.TryParse(Convert.ToString(dgTransactionDetails["VAT", prSetting.CurrentLine].Value), out vatP);

                    RowTot = (PRI + VAML) * RowQ;
                    // Per-unit VAT is price times percent over 100. For example, price 100, VAT 15
                    // and quantity 2 give VAML 15 and RowTot (100 + 15) * 2 = 230, and VATLIN
                    // grows by 30.
                    if (vatP > 0)
                    {
                        VAML = PRI * vatP / 100;
                        VATLIN = VATLIN + VAML * RowQ;
                    }
                    else VAML = 0;
                    RowTot = (PRI + VAML) * RowQ;
                    // '0.#' keeps at most one decimal: 12.34 prints as 12.3, and 5 prints as 5.
                    e.Graphics.DrawString(PRI.ToString("0.#"), new Font("Segoe UI", 10), Brushes.Black, startx + 314, prm_y + starty, strCenter1);

                    e.Graphics.DrawString(VAML.ToString("0.#"), new Font("Segoe UI", 10), Brushes.Black, startx + 236, prm_y + starty, strCenter1);
                    e.Graphics.DrawString(RowTot.ToString("0.#"), new Font("Segoe UI", 10), Brushes.Black, startx + 157, prm_y + starty, strCenter1);

                    prm_y += 25;

                    // PTotal is not cleared between pages, so it holds the total of every row
                    // printed so far in this job.
                    PTotal = PTotal + RowTot;
                    prSetting.CurrentLine++;
                }
                catch { }
            }
            // On the last page the totals come from the header record TrHD rather than from the
            // row sums, and the amount is also drawn as the text ToWord produces with the currency
            // from cTools.getCurrency().
            if (prSetting.CurrentPage == PageNo)
            {
                starty += 5;
                e.Graphics.DrawString(TrHD.Transaction_Total.ToString("n"), new Font("Thoma", 12), Brushes.Black, startx + 157, 826 + starty, strCenter1);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("n"), new Font("Thoma", 12), Brushes.Black, startx + 157, 866 + starty, strCenter1);
                e.Graphics.DrawString(TrHD.VATLIN.ToString("n"), new Font("Thoma", 12), Brushes.Black, startx + 157, 905 + starty, strCenter1);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString("n"), new Font("Thoma", 12), Brushes.Black, startx + 157, 944 + starty, strCenter1);

                ToWord TXT = new ToWord(TrHD.Transaction_Amount, cTools.getCurrency());
                e.Graphics.DrawString(TXT.ConvertToArabic(), new Font("Thoma", 12), Brushes.Black, startx + 807, 944 + starty, strRight);

                e.HasMorePages = false;
                // Resetting the counters here is what lets the same instance print again from the
                // first row; without it the next job would start part-way through the rows.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0; PTotal = 0;


            }
            else
            {
                // Intermediate pages show only the running PTotal as a carried subtotal, then
                // advance the page counter that the next PrintPage event reads.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, startx + 755, 905 + starty, strCenter1);

                prSetting.CurrentPage += 1;
            }

        }
        void En(PrintPageEventArgs e)
        {
        }
    }
}

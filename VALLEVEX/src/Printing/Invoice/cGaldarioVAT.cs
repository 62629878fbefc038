/*
 * Prints a VAT invoice on an 8.5 by 11 inch page, from the header TrHD and the
 * dgTransactionDetails grid. Before the first page, pd_BeginPrint picks the printer, sets the
 * paper size and 15 lines per page, and counts the printable rows to set PageNo. Ar2 then draws
 * each page and skips the same rows that the count skipped, so the page count and the rows drawn
 * stay in step. The page position and the running subtotal live in prSetting and PTotal across
 * calls. The last page draws the header totals and the optional LINE1 and LINE2 notes, then resets
 * that state.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using VALLEVEX.Tools;
namespace VALLEVEX.Printing.Invoice
{
    public class cGaldarioVAT : CA4Stuct
    {
        private int INVTOTAL = 0;
        public cGaldarioVAT()
        {
            // Hooking BeginPrint in the constructor makes the page count and paper setup run at
            // the start of every print job, before any Ar2 call.
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_BeginPrint);
        }
        private void pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            // PaperSize takes hundredths of an inch, so 850 by 1100 is 8.5 by 11 inches.
            pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("11 INC", 850, 1100);
            // With 15 rows starting at 360 and spaced 25 apart, the last row lands at 710 before
            // the vertical offset.
            prSetting.LinesInPage = 15; 

            int operationsCount = 0;
            for (int i = 0; i < dgTransactionDetails.Rows.Count; i++)
            {
                // A row counts only when column 1 has a value and column 0 is not blank. Ar2
                // applies the same test, so PageNo matches the rows actually drawn.
                if (dgTransactionDetails[1, i].Value != null && Convert.ToString(dgTransactionDetails[0, i].Value) != "")
                {
                    operationsCount++;
                }
            }
            // GetNumberPages receives the filtered count, not the grid's full row count.
            PageNo = prSetting.GetNumberPages(operationsCount);
        }

        public override  void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (PageNo > 1) e.HasMorePages = true; else e.HasMorePages = false;
            // Here x shifts horizontal positions and y vertical ones. y0 to y3 are the header
            // rows; for example the first header row prints at 173 - 25 = 148.
            int x = -10, y = -25;
            int y0 = 173, y1 = 209, y2 = 244, y3 = 283;

            System.Drawing.StringFormat strCenter = new System.Drawing.StringFormat();
            strCenter.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.StringFormat strRight = new System.Drawing.StringFormat();
            strRight.Alignment = System.Drawing.StringAlignment.Far;
            //Header

            e.Graphics.DrawString(TrHD.Book_ID.ToString()+ "/" + TrHD.Transaction_No.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 689, y0 + y, strCenter);

            e.Graphics.DrawString(TrHD.Operation_Name, new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 157, y0 + y, strCenter);
            e.Graphics.DrawString(TrHD.Cr_Account_NO.ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, 689, y1 + y, strCenter);
            e.Graphics.DrawString(TrHD.UserFullName, new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, x + 689, y2 + y, strCenter);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, x + 157, y2 + y, strCenter);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 441, 236, strCenter);
            e.Graphics.DrawString(TrHD.Cr_Account_Name.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 768, y3 + y, strRight);
            


            // VATLIN is cleared on every page, so it collects only this page's VAT.
            VATLIN = 0;
            INVTOTAL = 0;
            int ycounter = 360; //the item(s) section start
           
            for (int i = 0; i < prSetting.LinesInPage; i++)
            {
                try
                {
                    // Skips rows that fail the same test used in pd_BeginPrint. When the grid runs
                    // out, the loop ends early and the rest of the page stays blank.
                    while (prSetting.CurrentLine < dgTransactionDetails.Rows.Count && (dgTransactionDetails[1, prSetting.CurrentLine].Value == null || Convert.ToString(dgTransactionDetails[0, prSetting.CurrentLine].Value) == ""))
                        prSetting.CurrentLine++;
                    if (prSetting.CurrentLine >= dgTransactionDetails.Rows.Count)
                        break;
                    // This prints the grid index CurrentLine, so the first row shows 0 and a
                    // skipped row leaves a gap in the numbering.
                    e.Graphics.DrawString(prSetting.CurrentLine.ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 807, ycounter + y, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new System.Drawing.Font("Segoe UI", 11), System.Drawing.Brushes.Black, x + 730, ycounter + y, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, x + 646, ycounter + y, strRight);
                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 256, ycounter + y, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value.ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 323, ycounter + y, strCenter);
                    decimal End_VAT = 0;
                    decimal VAT_PRC = 0;
                    decimal Net_Total = 0;
                    decimal Line_Price = 0;
                    decimal rQty = 0;
                    // TryParse leaves 0 on a blank or non-numeric cell, so such a row still prints
                    // and simply adds zero.
                    decimal.TryParse(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), out Line_Price);
                    decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out rQty);
                    decimal.TryParse(dgTransactionDetails["VAT", prSetting.CurrentLine].Value.ToString(), out VAT_PRC);
                    // In this layout Net_Total excludes VAT.
                    Net_Total = Line_Price * rQty;
                    if (VAT_PRC > 0)
                    {
                        // End_VAT is the VAT per unit. For example, price 20 at 15 percent gives
                        // 3; with qty 3 that adds 9 to VATLIN, while Net_Total stays 60.
                        End_VAT = Line_Price * VAT_PRC / 100; VATLIN = VATLIN + (End_VAT * rQty);
                    }
                    else
                        End_VAT = 0;
                    e.Graphics.DrawString(Line_Price.ToString("n"), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 177, ycounter + y, strCenter);
                    e.Graphics.DrawString(Net_Total.ToString("n"), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 79, ycounter + y, strCenter);
                    ycounter += 25;
                    // PTotal is carried across pages and is reset only on the last page.
                    PTotal = PTotal + Net_Total;
                    prSetting.CurrentLine++;
                }
                catch
                {
                    // A row that throws still takes its 25-unit slot and its grid index, which
                    // leaves a blank line on the page.
                    ycounter += 25;
                    prSetting.CurrentLine++;
                }
            }
            StringFormat strRightVAT = new StringFormat();
            strRightVAT.Alignment = StringAlignment.Far;

            if (prSetting.CurrentPage == PageNo)
            {
                // The footer figures come from the header TrHD, not from the values summed in the
                // loop.
                e.Graphics.DrawString(TrHD.Transaction_Total.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 87, 866 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 87, 898 + y, strCenter);
                e.Graphics.DrawString(TrHD.VATLIN.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 87, 937 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 87, 976 + y, strCenter);
                // The extra text lines are drawn only when they are set. They are right-aligned
                // level with the subtotal and discount, in the font named by AppSetting.INVLNFNT.
                if (LINE1 != "") e.Graphics.DrawString(LINE1, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, x + 807, 866 + y, strRight);
                if (LINE2 != "") e.Graphics.DrawString(LINE2, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, x + 807, 898 + y, strRight);
                
                e.HasMorePages = false;
                // Resetting lets the next print job start again from page 1, row 0.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Earlier pages show the running subtotal of all rows printed so far.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, x + 755, 905 + y, strCenter);
                prSetting.CurrentPage++;
            }
        }
    }
}

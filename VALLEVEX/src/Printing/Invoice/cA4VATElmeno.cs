/*
 * Two fixed-position layouts, a VAT quotation and a VAT invoice, each draw a header, up to
 * LinesInPage grid rows and, on the last page, the totals. Most coordinates are shifted by x = -10
 * and y = -20. Both use prSetting and PageNo for paging, keep a running PTotal across pages, and
 * reset these after the final page. cElmenoQutationVAT sets printer, paper size and PageNo in its
 * own BeginPrint handler, while cElmenoVAT reads PageNo as it finds it. Line prices are printed
 * with VAT added, and each page's VAT is summed into VATLIN.
 */
using VALLEVEX.Tools;
using System.Drawing;
using VALLEVEX.Properties;
using System.Drawing.Printing;
namespace VALLEVEX.Printing.Invoice
{
    public class cElmenoQutationVAT : CA4Stuct
    {
        /// <summary>
        /// Hooking BeginPrint here makes pd_BeginPrint run once at the start of each print job,
        /// before the first PrintPage call.
        /// </summary>
        public cElmenoQutationVAT()
        {
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_BeginPrint);
        }
        /// <summary>
        /// Sets the printer and an 850 x 1100 paper size, in hundredths of an inch, so 8.5 x 11 in.
        /// It also stores in PageNo the page count for rows with a non-empty first cell. Ar2 relies
        /// on PageNo being set here.
        /// </summary>
        private void pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("11 INC", 850, 1100);
            int LineNo = 0;
            for (int i = 0; i < dgTransactionDetails.Rows.Count; i++)
            {
                if (dgTransactionDetails[0, i].Value != null && dgTransactionDetails[0, i].Value.ToString() != "")
                {
                    LineNo++;
                }
            }
            PageNo = prSetting.GetNumberPages(LineNo);

        }
        public override void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // HasMorePages stays true on every page of a multi-page job until the last-page branch
            // clears it.
            if (PageNo > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            int x = -10, y = -20;
            // Header rows sit at fixed heights, each drawn at its value plus y. yPos holds the
            // operation name. cheYPos holds the account, date and book/number. CusIDYPos holds the
            // mobile and address. CusNameYPos holds the customer name.
            int yPos = 181;
            int cheYPos = 220;
            int CusIDYPos = 259;
            int CusNameYPos = 295;
            StringFormat strCenter = new StringFormat();
            strCenter.Alignment = StringAlignment.Center;
            StringFormat strRight = new StringFormat();
            strRight.Alignment = StringAlignment.Far;

            e.Graphics.DrawString(TrHD.Operation_Name, new Font("Thoma", 12), Brushes.Black, 433, yPos + y, strCenter);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), Brushes.Black, 80, 150, strCenter);
            e.Graphics.DrawString(TrHD.Cr_Account_ID + ":" + TrHD.Cr_Account_Name, new Font("Segoe UI", 12), Brushes.Black, 690, cheYPos + y, this.strRight);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, x + 157, cheYPos + y, this.strRight);
            e.Graphics.DrawString(TrHD.Book_ID + "/" + TrHD.Transaction_No, new Font("Thoma", 12), Brushes.Black, 374, cheYPos + y, strCenter);
            e.Graphics.DrawString(Customer.Customer_Mobile, new Font("Segoe UI", 12), Brushes.Black, x + 157, CusIDYPos + y, this.strRight);
            e.Graphics.DrawString(Customer.Customer_Address, new Font("Segoe UI", 12), Brushes.Black, x + 688, CusIDYPos + y, this.strRight);
            e.Graphics.DrawString(Customer.Customer_Name, new Font("Segoe UI", 12), Brushes.Black, x + 688, CusNameYPos + y, this.strRight);
            int yPos2 = 374;
            // VATLIN is zeroed at the start of each page, so it holds only the VAT of the rows
            // drawn on this page.
            VATLIN = 0;
            // Rows with an empty first cell are not passed over here. Any exception in a row, such
            // as a null cell or an index past the last row, is caught and CurrentLine advanced, so
            // that row still uses up a slot.
            for (int i = 0; i < prSetting.LinesInPage; i++)
            {
                try
                {
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 708, yPos2 + y, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString(), new Font("Thoma", 12), Brushes.Black, x + 649, yPos2 + y, strRight);
                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 354, yPos2 + y, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 279, yPos2 + y, strCenter);
                    decimal Discount = 0;
                    decimal SalesPRICE = 0;
                    decimal B4TR_Amount = 0, Qty = 0, VAT = 0;
                    decimal.TryParse(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), out SalesPRICE);
                    decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out Qty);
                    decimal.TryParse(dgTransactionDetails["VAT", prSetting.CurrentLine].Value.ToString(), out VAT);
                    B4TR_Amount = (SalesPRICE + Discount) * Qty;
                    // Here the VAT is folded into the printed price. For example, price 100, VAT
                    // 15 and Qty 2 give Discount 15, SalesPRICE 115, VATLIN += 30 and B4TR_Amount
                    // 230. With VAT 0 the price prints unchanged.
                    if (VAT > 0)
                    {
                        Discount = (SalesPRICE * VAT / 100);
                        SalesPRICE += Discount;
                        VATLIN += Discount * Qty;
                    }
                    else
                        Discount = 0;
                    B4TR_Amount = SalesPRICE * Qty;
                    e.Graphics.DrawString(SalesPRICE.ToString("n"), new Font("Segoe UI", 12), Brushes.Black, x + 192, yPos2 + y, strCenter);
                    e.Graphics.DrawString(B4TR_Amount.ToString("n"), new Font("Segoe UI", 12), Brushes.Black, x + 90, yPos2 + y, strCenter);
                    // The serial is CurrentLine + 1, the grid position, so it also counts rows
                    // that threw and were passed over.
                    e.Graphics.DrawString((prSetting.CurrentLine + 1).ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 787, yPos2 + y, strCenter);
                    yPos2 += 25;
                    // PTotal adds the row's Total cell, not the computed B4TR_Amount. If that cell
                    // fails to parse, the row is already drawn and the catch moves on to the next
                    // row.
                    PTotal = PTotal + decimal.Parse(dgTransactionDetails["Total", prSetting.CurrentLine].Value.ToString());
                    prSetting.CurrentLine++;
                }
                catch
                {
                    prSetting.CurrentLine++;
                }
            }
            StringFormat strLeft = new StringFormat();
            strLeft.Alignment = StringAlignment.Far;
            // The last page prints the header's figures rather than PTotal: Transaction_Total,
            // Transaction_Discount and Transaction_Amount at heights 889, 929 and 964 plus y.
            // Transaction_Amount is also spelled out in words through ToWord with the configured
            // currency.
            if (prSetting.CurrentPage == PageNo)
            {
                ToWord w = new ToWord(decimal.Parse(TrHD.Transaction_Amount.ToString()), cTools.getCurrency());
                e.Graphics.DrawString(TrHD.Transaction_Total.ToString(), new Font("Thoma", 12), Brushes.Black, x + 78, 889 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString(), new Font("Thoma", 12), Brushes.Black, x + 78, 929 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString(), new Font("Thoma", 12), Brushes.Black, x + 78, 964 + y, strCenter);
                e.Graphics.DrawString(w.ConvertToArabic(), new Font("Thoma", 12), Brushes.Black, x + 511, 1003 + y, strLeft);
                // The bold note says the offer holds for two days from its date.
                e.Graphics.DrawString(" ملاحظة العرض ساري لمدة يومين  فقط من تاريخه *", new Font("Thoma", 14, FontStyle.Bold), Brushes.Black, x + 700, 929 + y, strRight);
                // The VAT note appears only when the header's VATLIN is positive, on the line below
                // the validity note.
                if (TrHD.VATLIN > 0)
                    e.Graphics.DrawString(string.Format("يشمل ضريبة القيمة المضافة بنسبة {0}% : ", VAT.VATOBJ.VATPER) + TrHD.VATLIN.ToString(), new Font("Thoma", 14, FontStyle.Bold), Brushes.Black, x + (800-85), 964 + y, strRight);

                // Resetting page, line and PTotal lets the next print job start from the first
                // row.
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Earlier pages print only the running PTotal near the bottom and advance
                // CurrentPage. The next call continues from CurrentLine.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, x + 755, 905 + y, strCenter);
                prSetting.CurrentPage++;
            }
        }
    }
    /// <summary>
    /// The invoice form of the same layout. Header and row drawing match the quotation, but PTotal
    /// sums the computed VAT-inclusive totals, and the last page prints PTotal as the total with
    /// the VAT line always shown.
    /// </summary>
    public class cElmenoVAT : cDotMatrixStruct
    {
        public override void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // PageNo is not set in this class. It has to hold the page total before the first
            // page, since both HasMorePages and the last-page check read it.
            if (PageNo > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            int x = -10, y = -20;
            int yPos = 181;
            int cheYPos = 220;
            int CusIDYPos = 259;
            int CusNameYPos = 295;
            StringFormat strCenter = new StringFormat();
            strCenter.Alignment = StringAlignment.Center;
            StringFormat strRight = new StringFormat();
            strRight.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(TrHD.Operation_Name, new Font("Thoma", 12), Brushes.Black, 433, yPos + y, strCenter);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), Brushes.Black, 80, 150, strCenter);
            e.Graphics.DrawString(TrHD.Cr_Account_ID + ":" + TrHD.Cr_Account_Name, new Font("Segoe UI", 12), Brushes.Black, 690, cheYPos + y, this.strRight);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, x + 157, cheYPos + y, this.strRight);
            e.Graphics.DrawString(TrHD.Book_ID + "/" + TrHD.Transaction_No, new Font("Thoma", 12), Brushes.Black, 374, cheYPos + y, strCenter);
            e.Graphics.DrawString(Customer.Customer_Mobile, new Font("Segoe UI", 12), Brushes.Black, x + 157, CusIDYPos + y, this.strRight);
            e.Graphics.DrawString(Customer.Customer_Address, new Font("Segoe UI", 12), Brushes.Black, x + 688, CusIDYPos + y, this.strRight);
            e.Graphics.DrawString(Customer.Customer_Name, new Font("Segoe UI", 12), Brushes.Black, x + 688, CusNameYPos + y, this.strRight);
            // VATLIN and INVTOTAL are zeroed at the start of every page.
            VATLIN = 0;
            INVTOTAL = 0;
            int yPos2 = 374;
            for (int i = 0; i < prSetting.LinesInPage; i++)
            {
                try
                {
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 708, yPos2 + y, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString(), new Font("Thoma", 12), Brushes.Black, x + 649, yPos2 + y, strRight);
                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 354, yPos2 + y, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 279, yPos2 + y, strCenter);
                    decimal Discount = 0;
                    decimal SalesPRICE = 0;
                    decimal Total = 0, Qty = 0, VAT = 0;
                    decimal.TryParse(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), out SalesPRICE);
                    decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out Qty);
                    decimal.TryParse(dgTransactionDetails["VAT", prSetting.CurrentLine].Value.ToString(), out VAT);
                    Total = (SalesPRICE + Discount) * Qty;
                    // Same rule as the quotation. For example, price 100, VAT 15 and Qty 2 give
                    // SalesPRICE 115, VATLIN += 30 and Total 230.
                    if (VAT > 0)
                    {
                        Discount = (SalesPRICE * VAT / 100);
                        SalesPRICE += Discount;
                        VATLIN += Discount * Qty;
                    }
                    else
                        Discount = 0;
                    Total = SalesPRICE * Qty;
                    e.Graphics.DrawString(SalesPRICE.ToString("n"), new Font("Segoe UI", 12), Brushes.Black, x + 192, yPos2 + y, strCenter);
                    e.Graphics.DrawString(Total.ToString("n"), new Font("Segoe UI", 12), Brushes.Black, x + 90, yPos2 + y, strCenter);
                    e.Graphics.DrawString((prSetting.CurrentLine + 1).ToString(), new Font("Segoe UI", 12), Brushes.Black, x + 787, yPos2 + y, strCenter);
                    yPos2 += 25;
                    // PTotal adds the computed Total, e.g. 230 for the row above, and keeps
                    // growing across pages until the last one.
                    PTotal = PTotal + Total;
                    prSetting.CurrentLine++;
                }
                catch
                {
                    prSetting.CurrentLine++;
                }
            }
            StringFormat strLeft = new StringFormat();
            strLeft.Alignment = StringAlignment.Far;
            if (prSetting.CurrentPage == PageNo)
            {
                // The first total is PTotal, the sum over all pages. Discount and amount come from
                // the header. The VAT line prints even when TrHD.VATLIN is zero.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, x + 78, 889 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString(), new Font("Thoma", 12), Brushes.Black, x + 78, 929 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString(), new Font("Thoma", 12), Brushes.Black, x + 78, 964 + y, strCenter);
                e.Graphics.DrawString(string.Format("يشمل ضريبة القيمة المضافة بنسبة {0}% : ", VAT.VATOBJ.VATPER) + TrHD.VATLIN.ToString(), new Font("Thoma", 14, FontStyle.Bold), Brushes.Black, x + 800 - 95, 929 + y, strRight);

                // Counters and PTotal are reset so the next job starts from page 1, row 0.
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Earlier pages show the running PTotal as a carried-forward figure and advance
                // CurrentPage.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, x + 755, 905 + y, strCenter);
                prSetting.CurrentPage++;
            }
        }
    }
}

/*
 * Prints a landscape purchase invoice, up to 12 rows per page. Each row shows the VAT-inclusive
 * purchase amount alongside the minimum sales price and its value at the row's quantity. The
 * constructor hooks pd_BeginPrint, which sets printer, orientation and LinesInPage before any page
 * is drawn, and Ar2 then runs once per page, continuing from prSetting.CurrentLine. Two running
 * sums, PTotal for purchase amounts and SalesTotal for sales value, carry across pages. They are
 * cleared, with the page and line counters, after the last page, which also gets a block of header
 * totals and the user's name.
 */
using VALLEVEX.Tools;
using VALLEVEX.Properties;
using System.Drawing;
using System.Drawing.Printing;
namespace VALLEVEX.Printing.Invoice
{
    public class cPurInvoice : CA4Stuct
    {
        /// <summary>
        /// SalesTotal sums MinSalesPrice * Qty over every row printed in the job and is reset only
        /// at the end of the last page.
        /// </summary>
        private decimal SalesTotal = 0;
        public cPurInvoice()
        {
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_BeginPrint);
        }
        private void pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.Landscape = true;
            // LinesInPage of 12 bounds the row loop in Ar2.
            prSetting.LinesInPage = 12;
        }
        public override void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The y returned by the supplier header is not used; every later position on this page
            // is fixed.
            stObj.Print_Supplier_Header(4, e);
            int LineNo = 0;
            for (int i = 0; i < dgTransactionDetails.Rows.Count; i++)
            {
                // A row counts only if its second cell is non-null and its first cell is
                // non-empty. The drawing loop below tests the first cell only.
                if (dgTransactionDetails[1, i].Value != null && dgTransactionDetails[0, i].Value != null && dgTransactionDetails[0, i].Value.ToString() != "")
                {
                    LineNo++;
                }
            }
            int Pages = prSetting.GetNumberPages(LineNo);
            // HasMorePages stays true on every page of a multi-page job until the last-page branch
            // clears it.
            if (Pages > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            StringFormat strCenter = new StringFormat();
            strCenter.Alignment = StringAlignment.Center;
            StringFormat strRight = new StringFormat();
            strRight.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(TrHD.Operation_Name, new Font("Thoma", 12), Brushes.Black, 583, 160, strCenter);
            e.Graphics.DrawString(TrHD.Book_ID + "/" + TrHD.Transaction_No, new Font("Thoma", 12), Brushes.Black, 583, 205, strCenter);
            e.Graphics.DrawString((TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator) + "  " + TrHD.Tim), new Font("Thoma", 12), Brushes.Black, 960, 205, strCenter);
            // The page label uses CurrentPage, which starts at 1 and is reset to 1 after the last
            // page.
            string sLine = string.Format(" صفحة : {0}", prSetting.CurrentPage);
            e.Graphics.DrawString(sLine, new Font("Thoma", 12), Brushes.Black, 192, 205, strRight);
            // Only purchase returns and MOD print the title line, labelled with the supplier name
            // or the account name respectively. Other operations leave that line empty.
            switch (TrHD.Operation_ID)
            {
                case (int)Operations.PurPur_Return:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "      المورد  :" + TrHD.Dt_Account_Name, new Font("Times New Roman", 11), Brushes.Black, 962, 235, strRight);
                    break;
                case (int)Operations.MOD:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "      الحساب  :" + TrHD.Dt_Account_Name, new Font("Times New Roman", 11), Brushes.Black, 962, 235, strRight);
                    break;
                default:
                    break;
            }

            // The header image sits at 290, rows start at 320, and each drawn row moves down 23.
            int yPos = 290;
            System.Drawing.Image Image_H = Resources.LPURINVHD;
            e.Graphics.DrawImage(Image_H, 0, yPos);
            System.Drawing.Image Image_R = Resources.LPURINVDT;
            yPos += 30;
            // Draws up to LinesInPage rows starting at CurrentLine, which carries over between
            // pages. Any exception in a row is swallowed and the row passed over, including
            // indexing past the last grid row.
            for (int i = 0; i < prSetting.LinesInPage; i++)
            {
                try
                {
                    // A row with an empty first cell advances CurrentLine and undoes the loop step
                    // with i--, so it uses no slot. For example, blanks at rows 3 and 4 mean the
                    // first page's 12 slots cover grid rows 0 to 13.
                    if (dgTransactionDetails[0, prSetting.CurrentLine].Value != null && dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString() != "")
                    {
                        e.Graphics.DrawImage(Image_R, 0, yPos);
                        e.Graphics.DrawString(dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 10), Brushes.Black, 1074, yPos + 2, strCenter);
                        e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 10), Brushes.Black, 991, yPos + 2, strCenter);
                        e.Graphics.DrawString(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString(), new Font("Thoma", 9), Brushes.Black, 920, yPos + 2, strRight);
                        e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 10), Brushes.Black, 572, yPos + 2, strCenter);
                        e.Graphics.DrawString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 10), Brushes.Black, 495, yPos + 2, strCenter);
                        decimal Discount = 0;
                        decimal SalesPRICE = 0;
                        decimal B4TR_Amount = 0, Qty = 0, VAT = 0, MinSalesPrice = 0;
                        decimal.TryParse(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), out SalesPRICE);
                        decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out Qty);
                        decimal.TryParse(dgTransactionDetails["VAT", prSetting.CurrentLine].Value.ToString(), out VAT);
                        decimal.TryParse(dgTransactionDetails["MinSalesPrice", prSetting.CurrentLine].Value.ToString(), out MinSalesPrice);
                        e.Graphics.DrawString(SalesPRICE.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 426, yPos + 2, strCenter);
                        B4TR_Amount = (SalesPRICE + Discount) * Qty;
                        // Discount holds the per-unit VAT. For example, price 80, VAT 15 and Qty 3
                        // give Discount 12 and B4TR_Amount (80 + 12) * 3 = 276. MinSalesPrice 100
                        // then prints 300 as the sales value.
                        if (VAT > 0)
                            Discount = (SalesPRICE * VAT / 100);
                        else
                            Discount = 0;
                        B4TR_Amount = (SalesPRICE + Discount) * Qty;
                        e.Graphics.DrawString(VAT.ToString() + "%", new Font("Segoe UI", 10), Brushes.Black, 353, yPos + 2, strCenter);
                        e.Graphics.DrawString(B4TR_Amount.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 280, yPos + 2, strCenter);
                        e.Graphics.DrawString(MinSalesPrice.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 206, yPos + 2, strCenter);
                        e.Graphics.DrawString((MinSalesPrice * Qty).ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 125, yPos + 2, strCenter);
                        yPos += 23;
                        // Both sums grow across pages: SalesTotal with MinSalesPrice * Qty, PTotal
                        // with the VAT-inclusive purchase amount.
                        SalesTotal += (MinSalesPrice * Qty);
                        PTotal += B4TR_Amount;
                        prSetting.CurrentLine++;
                    }
                    else
                    {
                        prSetting.CurrentLine++;
                        i--;
                    }
                }
                catch
                {
                    prSetting.CurrentLine++;
                }
            }


            StringFormat strLeft = new StringFormat();
            strLeft.Alignment = StringAlignment.Far;
            // The last page prints five lines, 25 apart. Transaction_Total is labelled as the
            // pre-tax total, then come the discount, TrHD.VATLIN as VAT, Transaction_Amount as
            // net, and SalesTotal as the total sales value. The user's full name follows below.
            if (prSetting.CurrentPage == Pages)
            {
                yPos += 25;
                e.Graphics.DrawString("المجموع قبل الضريبة :" + TrHD.Transaction_Total.ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 300, yPos, this.strRight);
                yPos += 25;
                e.Graphics.DrawString("الخصم :" + TrHD.Transaction_Discount.ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 300, yPos, this.strRight);
                yPos += 25;
                e.Graphics.DrawString("ضريبة القيمة المضافة : " + TrHD.VATLIN.ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 300, yPos, this.strRight);
                yPos += 25;
                e.Graphics.DrawString("الصافي : " + TrHD.Transaction_Amount.ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 300, yPos, this.strRight);
                yPos += 25;
                e.Graphics.DrawString("مجموع سعر البيع : " + SalesTotal.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 300, yPos, this.strRight);
                yPos += 25;
                e.Graphics.DrawString(TrHD.UserFullName, new Font("Traditional Arabic", 10), Brushes.Black, 800, yPos, strCenter);
                // SalesTotal is cleared along with the counters and PTotal so the next job starts
                // from zero.
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
                SalesTotal = 0;
            }
            else
            {
                // Earlier pages print only the running PTotal below the rows and advance
                // CurrentPage.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), Brushes.Black, 110, yPos + 35, strCenter);
                prSetting.CurrentPage++;
            }
        }

    }
}

/*
 * Prints one A4 page of a VAT invoice on each PrintPage call. Each page gets the supplier and
 * invoice headers through stObj, then as many grid rows as fit, and the last page also gets the
 * summary. Paging state in prSetting (CurrentPage, CurrentLine) and the running PTotal carry over
 * between calls and are reset once the last page is printed. The page count is worked out again on
 * every call from the rows whose first cell is non-empty. Sales-type operations get extra invoice
 * lines, and the footer is drawn on every page.
 */
using VALLEVEX.Tools;
using System.Drawing;
using System.Windows.Forms;

namespace VALLEVEX.Printing.Invoice
{
    public class cA4VAT : CA4Stuct
    {
        public override void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // TrHD and QR are handed to stObj before Print_Supplier_Header runs. Customer,
            // FirstPayment and BALANCE are set afterwards, ahead of the invoice header and summary
            // calls. The supplier header returns the y position the page continues from.
            stObj.TrHD = TrHD;
            stObj.QR = QR;
            int yPos = stObj.Print_Supplier_Header(5, e);
            stObj.Customer = Customer;
            stObj.FirstPayment = FirstPayment;
            stObj.BALANCE = BALANCE;
            int LineNo = 0;
            // Only rows whose first cell is non-null and non-empty count towards the page total.
            // For example, 25 grid rows with one blank first cell give LineNo 24.
            for (int i = 0; i < dgTransactionDetails.Rows.Count; i++)
            {
                if (dgTransactionDetails[0, i].Value != null && dgTransactionDetails[0, i].Value.ToString() != "")
                {
                    LineNo++;
                }
            }
            int Pages = prSetting.GetNumberPages(LineNo);
            // HasMorePages is true whenever more than one page is needed and is cleared only in
            // the last-page branch below, so PrintPage keeps firing until CurrentPage reaches
            // Pages.
            if (Pages > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;

            yPos = yPos + 10;
            yPos = stObj.Print_A4_Invoice_Header(e, yPos);

            // The header image sits at yPos and the first row starts 30 units lower. Each drawn
            // row repeats the row image and moves down 19.
            System.Drawing.Image Image_H = VALLEVEX.Properties.Resources.VATA4HD;
            e.Graphics.DrawImage(Image_H, 0, yPos);

            System.Drawing.Image Image_R = VALLEVEX.Properties.Resources.VATA4DT;
            yPos += 30;
            // The slot count here is MAXA4INVLIN, while the page count comes from prSetting.
            // CurrentLine carries over between pages; a row with an empty first cell is passed
            // over without using a slot.
            for (int i = 0; i < MAXA4INVLIN; i++)
            {
                // An exception, including indexing past the last grid row, is swallowed without
                // moving CurrentLine, so each remaining slot on the page meets the same row again
                // and draws nothing.
                try
                {
                    if (dgTransactionDetails[0, prSetting.CurrentLine].Value != null && dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString() != "")
                    {
                        e.Graphics.DrawImage(Image_R, 0, yPos);
                        e.Graphics.DrawString(dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 10), Brushes.Black, 775, yPos + 2, strCenter);
                        e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value), new Font("Segoe UI", 10), Brushes.Black, 702, yPos + 2, strCenter);
                        e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["Description", prSetting.CurrentLine].Value), new Font("Thoma", 9), Brushes.Black, 636, yPos + 2, strRight);
                        e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), new Font("Segoe UI", 10), Brushes.Black, 355, yPos + 2, strCenter);
                        e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value), new Font("Segoe UI", 10), Brushes.Black, 293, yPos + 2, strCenter);
                        decimal Discount = 0;
                        decimal SalesPRICE = 0;
                        decimal B4TR_Amount = 0, Qty = 0, VAT = 0;
                        decimal.TryParse(System.Convert.ToString(dgTransactionDetails["Price", prSetting.CurrentLine].Value), out SalesPRICE);
                        decimal.TryParse(System.Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), out Qty);
                        decimal.TryParse(System.Convert.ToString(dgTransactionDetails["VAT", prSetting.CurrentLine].Value), out VAT);
                        e.Graphics.DrawString(SalesPRICE.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 236, yPos + 2, strCenter);
                        B4TR_Amount = (SalesPRICE + Discount) * Qty;
                        // Discount holds the per-unit VAT, SalesPRICE * VAT / 100, and the amount
                        // is recomputed with it. For example, price 100, VAT 15 and Qty 2 give
                        // Discount 15 and B4TR_Amount (100 + 15) * 2 = 230.
                        if (VAT > 0)
                            Discount = (SalesPRICE * VAT / 100);
                        else
                            Discount = 0;
                        B4TR_Amount = (SalesPRICE + Discount) * Qty;
                        e.Graphics.DrawString(VAT.ToString() + "%", new Font("Segoe UI", 10), Brushes.Black, 190, yPos + 2, strCenter);
                        e.Graphics.DrawString(B4TR_Amount.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 103, yPos + 2, strCenter);
                        yPos += 19;
                        // PTotal sums the VAT-inclusive line amounts of every page printed so far,
                        // not only this one.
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

                }
            }
            StringFormat strLeft = new StringFormat();
            strLeft.Alignment = StringAlignment.Far;

            // On the last page the summary is printed, and the counters and PTotal are reset so
            // the next job starts at page 1, row 0. Earlier pages print the running PTotal below
            // the rows and advance the page number.
            if (prSetting.CurrentPage == Pages)
            {
                yPos += 25;
                yPos = stObj.Print_A4_Invoice_Summary(e, yPos);
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), Brushes.Black, 110, yPos + 35, strCenter);
                prSetting.CurrentPage++;
            }

            // Invoice lines are added only for Sales, SalesReturn, Quotation and Subscription,
            // starting from the yPos left by the rows or the summary.
            if ((TrHD.Operation_ID == (int)Operations.Sales)
                || (TrHD.Operation_ID == (int)Operations.SalesReturn)
                || (TrHD.Operation_ID == (int)Operations.Quotation)
                || (TrHD.Operation_ID == (int)Operations.Subscription))
                yPos = Print_Invoice_Lines(e, yPos);
            stObj.Print_A4_Footer(e);
        }
    }
}

/*
 * Draws a VAT invoice page through the shared stObj helper. Each page gets a supplier header, an
 * invoice header, a column-header image and up to MAXA4INVLIN item rows over a row-background
 * image. After the rows comes either the closing summary or a running subtotal, and a footer is
 * drawn on every page. Paging uses prSetting.CurrentLine, prSetting.CurrentPage and PTotal, which
 * carry over between PrintPage events and are reset after the last page.
 */
using Entity;
using System.Drawing;
using System.Drawing.Printing;
using VALLEVEX.Properties;

namespace VALLEVEX.Printing.Invoice
{
    public class cA4VAT2 : CA4Stuct
    {

        public override void Ar2(PrintPageEventArgs e)
        {


            // TrHD is handed to stObj before any of its drawing calls, and Customer, FirstPayment
            // and BALANCE before Print_A4_Invoice_Header and the summary.
            stObj.TrHD = TrHD;
            int y = stObj.Print_Supplier_Header(5, e);
            stObj.Customer = Customer;
            stObj.FirstPayment = FirstPayment;
            stObj.BALANCE = BALANCE;
            int DTCountX = TrDt.Count;
            // The page count is recomputed from TrDt.Count on every page; HasMorePages stays true
            // for multi-page jobs until the last-page branch clears it.
            int myPageScales = prSetting.GetNumberPages(DTCountX);
            if (myPageScales > 1) e.HasMorePages = true; else e.HasMorePages = false;
            y += 10;
            y = stObj.Print_A4_Invoice_Header(e, y);
            Image VATA4HD = Resources.VATA4HD;
            e.Graphics.DrawImage(VATA4HD, 0, y);
            Image VATA4DT = Resources.VATA4DT;
            y += 30;
            for (int c = 0; c < MAXA4INVLIN; c++)
            {
                try
                {
                    // Stops once every entry of TrDt has been drawn, leaving the rest of the
                    // page's row slots empty.
                    if (!(prSetting.CurrentLine < DTCountX))
                    {
                        break;
                    }
                    e.Graphics.DrawImage(VATA4DT, 0, y);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].INVLN.ToString(), new Font("Segoe UI", 10), Brushes.Black, 775, y + 2, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].Item_Code, new Font("Segoe UI", 10), Brushes.Black, 702, y + 2, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].ItemDescription, new Font("Thoma", 9), Brushes.Black, 636, y + 2, strRight);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].Item_qty.ToString(), new Font("Segoe UI", 10), Brushes.Black, 355, y + 2, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].UnitName, new Font("Segoe UI", 10), Brushes.Black, 293, y + 2, strCenter);
                    decimal VatAmount;
                    VatAmount = 0;
                    decimal vatP;
                    vatP = 0;
                    decimal RowTot;
                    RowTot = 0;
                    decimal PRI;
                    PRI = 0;
                    decimal RowQ;
                    RowQ = 0;
                    PRI = TrDt[prSetting.CurrentLine].Item_Price;
                    RowQ = TrDt[prSetting.CurrentLine].Item_qty;
                    vatP = TrDt[prSetting.CurrentLine].VAT;
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].Item_Price.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 236, y + 2, strCenter);
                    RowTot = (PRI + VatAmount) * RowQ;
                    // VAT per unit is price times percent over 100. Price 200, VAT 15 and quantity
                    // 3 give 30 per unit and a row total of (200 + 30) * 3 = 690, and the percent
                    // column shows 15%.
                    if (vatP > 0)
                    {
                        VatAmount = PRI * vatP / 100;
                    }
                    else VatAmount = 0;
                    RowTot = (PRI + VatAmount) * RowQ;
                    e.Graphics.DrawString(vatP.ToString() + "%", new Font("Segoe UI", 10), Brushes.Black, 190, y + 2, strCenter);
                    e.Graphics.DrawString(RowTot.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 103, y + 2, strCenter);
                    y += 19;
                    PTotal = PTotal + RowTot;
                    prSetting.CurrentLine++;
                }
                catch { }
            }
            if (prSetting.CurrentPage == myPageScales)
            {
                y += 25;
                // The summary is drawn with Transaction_Amount raised by VATLIN, so 1000 + 150
                // prints as 1150; the previous value is then written back.
                var amountBeforeVat = stObj.TrHD.Transaction_Amount;
                stObj.TrHD.Transaction_Amount = stObj.TrHD.Transaction_Amount + stObj.TrHD.VATLIN;
                y = stObj.Print_A4_Invoice_Summary(e, y);
                stObj.TrHD.Transaction_Amount = amountBeforeVat;
                e.HasMorePages = false;
                // Resetting page, line and subtotal lets the next job start from the first row.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Non-final pages show the running PTotal below the rows and advance CurrentPage
                // for the next event.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), Brushes.Black, 110, y + 35, strCenter);
                prSetting.CurrentPage += 1;
            }
            // For Operation_ID 3, 4, 7 or 20, Print_Invoice_Lines draws below the totals on every
            // page, final or not.
            if (TrHD.Operation_ID == 3 || TrHD.Operation_ID == 4 || TrHD.Operation_ID == 7 || TrHD.Operation_ID == 20) y = Print_Invoice_Lines(e, y);
            stObj.Print_A4_Footer(e);
        }
    }
}

/*
 * Prints one page of a VAT invoice with customer details, where each item row shows the price, the
 * per-unit VAT and a VAT-inclusive total. Rows are read from dgTransactionDetails starting at
 * prSetting.CurrentLine, up to LinesInPage rows per page. PTotal carries the sum of the row totals
 * across pages. The page numbered PageNo draws the header totals from TrHD and resets the page,
 * line and subtotal for the next job. Any other page draws the running subtotal and advances the
 * page number.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using VALLEVEX.Tools;
namespace VALLEVEX.Printing.Invoice
{
    public class cRentanoVAT : cDotMatrixStruct
    {
        public override void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (PageNo > 1) e.HasMorePages = true; else e.HasMorePages = false;
            int x = -10, y = -25;
            // Here x shifts horizontal positions and y vertical ones, but the page number drawn at
            // 80, 150 ignores both.
            int y0 = 181, y1 = 220, y2 = 255, y3 = 291;

            System.Drawing.StringFormat strCenter = new System.Drawing.StringFormat();
            strCenter.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.StringFormat strRight = new System.Drawing.StringFormat();
            strRight.Alignment = System.Drawing.StringAlignment.Far;
            //Header
            e.Graphics.DrawString(TrHD.Book_ID.ToString()+ "/" + TrHD.Transaction_No.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 452, y0 + y, strCenter); 
            e.Graphics.DrawString(TrHD.Operation_Name, new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 500, y1 + y, strCenter);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, x + 770, y1 + y, strCenter);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 80, 150, strCenter);
            e.Graphics.DrawString(TrHD.Cr_Account_ID.ToString() + ":" + TrHD.Cr_Account_Name, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, 307, y1 + y, strRight);

            e.Graphics.DrawString(Customer.Customer_Name, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 688, y2 + y, strRight);
            e.Graphics.DrawString(Customer.Customer_Mobile, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 307, y2 + y, strRight);
            e.Graphics.DrawString(Customer.Customer_Address, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 748, y3 + y, strRight);

            // VATLIN is cleared on every page.
            VATLIN = 0;
            INVTOTAL = 0;
            // With the vertical offset, the first item row lands at 370.
            int ycounter = 395; //the item(s) section start

            for (int i = 0; i < prSetting.LinesInPage; i++)
            {
                try
                {
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 748, ycounter + y, strRight);
                    // Description, Price and VAT go through Convert.ToString, which gives an empty
                    // string for a null cell.
                    e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["Description", prSetting.CurrentLine].Value), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, x + 670, ycounter + y, strRight);

                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 395, ycounter + y, strCenter);

                    decimal End_VAT = 0;
                    decimal VAT_PRC = 0;
                    decimal Net_Total = 0;
                    decimal Line_Price = 0;
                    decimal rQty = 0;
                    decimal.TryParse(System.Convert.ToString(dgTransactionDetails["Price", prSetting.CurrentLine].Value), out Line_Price);
                    // TryParse leaves 0 when Qty is not a number.
                    decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out rQty);
                    decimal.TryParse(System.Convert.ToString(dgTransactionDetails["VAT", prSetting.CurrentLine].Value), out VAT_PRC);
                    Net_Total = (Line_Price + End_VAT) * rQty;
                    if (VAT_PRC > 0)
                    {
                        End_VAT = Line_Price * VAT_PRC / 100; VATLIN = VATLIN + (End_VAT * rQty);
                    }
                    else
                        End_VAT = 0;
                    // Net_Total includes VAT. For example, price 40 at 5 percent with qty 2 gives
                    // End_VAT 2, adds 4 to VATLIN, and gives Net_Total (40 + 2) * 2 = 84.
                    Net_Total = (Line_Price + End_VAT) * rQty;
                    // "0.#" rounds to at most one decimal place, so 1.96 prints as 2.
                    e.Graphics.DrawString(Line_Price.ToString("0.#"), new System.Drawing.Font("Segoe UI", 10), System.Drawing.Brushes.Black, x + 335, ycounter + y, strCenter);
                    // The VAT column shows the per-unit VAT, not the VAT for the whole row.
                    e.Graphics.DrawString(End_VAT.ToString("0.#"), new System.Drawing.Font("Segoe UI", 10), System.Drawing.Brushes.Black, x + 275, ycounter + y, strCenter);
                    e.Graphics.DrawString(Net_Total.ToString("0.#"), new System.Drawing.Font("Segoe UI", 10), System.Drawing.Brushes.Black, x + 195, ycounter + y, strCenter);
                    ycounter += 25;
                    // PTotal keeps growing across pages until the last page clears it.
                    PTotal = PTotal + Net_Total;
                    prSetting.CurrentLine++;
                }
                catch
                { }
            }
            StringFormat strRightVAT = new StringFormat();
            strRightVAT.Alignment = StringAlignment.Far;

            if (prSetting.CurrentPage == PageNo)
            {
                // The footer block sits 5 units below the body offset and lists total, discount,
                // VAT and amount from TrHD.
                y += 5;
                e.Graphics.DrawString(TrHD.Transaction_Total.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 650, 880 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 650, 915 + y, strCenter);
                e.Graphics.DrawString(TrHD.VATLIN.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 650, 940 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 650, 970 + y, strCenter);
                e.HasMorePages = false;
                // Resetting lets the next print job start again from page 1, row 0.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Earlier pages show the VAT-inclusive running subtotal of all rows printed so
                // far.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, x + 755, 905 + y, strCenter);
                prSetting.CurrentPage++;
            }
        }
    }
}

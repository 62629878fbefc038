/*
 * Prints one page of an invoice that also carries the customer's name, mobile number and address.
 * It takes rows from dgTransactionDetails until the page is full or the grid's new-row placeholder
 * is reached. Each row total includes VAT, and PTotal sums those totals across pages through state
 * shared with prSetting. On the page numbered PageNo it prints the header totals and resets the
 * page, line and subtotal counters. On other pages it prints the running subtotal and moves on to
 * the next page number.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using VALLEVEX.Tools;
namespace VALLEVEX.Printing.Invoice
{
    public class cGarvarex : cDotMatrixStruct
    {
        public override void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (PageNo > 1) e.HasMorePages = true; else e.HasMorePages = false;
            // Here x shifts horizontal positions and y vertical ones. y3 is where the item rows
            // begin, so the first row lands at 354 - 25 = 329.
            int x = -10, y = -25;
            int y0 = 157, y1 = 236, y2 = 275, y3 = 354;

            System.Drawing.StringFormat strCenter = new System.Drawing.StringFormat();
            strCenter.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.StringFormat strRight = new System.Drawing.StringFormat();
            strRight.Alignment = System.Drawing.StringAlignment.Far;
       
            //Header
            e.Graphics.DrawString(TrHD.Operation_Name, new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 413, y0 + y, strCenter);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, x + 728, y1 + y, strCenter);
            e.Graphics.DrawString(TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 433, y1 + y, strCenter);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 137, y1 + y, strCenter);
            e.Graphics.DrawString(TrHD.Cr_Account_ID.ToString() + ":" + TrHD.Cr_Account_Name, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, 570, y1 + y, strCenter);

            // The mobile number sits on the y1 row beside the account, while the name and address
            // share the y2 row.
            e.Graphics.DrawString(Customer.Customer_Name, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 708, y2 + y, strRight);
            e.Graphics.DrawString(Customer.Customer_Mobile, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 275, y1 + y, strCenter);
            e.Graphics.DrawString(Customer.Customer_Address, new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 314, y2 + y, strRight);

            // VATLIN restarts on every page.
            VATLIN = 0;
            INVTOTAL = 0;
            int ycounter = y3; //the item(s) section start

            for (int i = 0; i < prSetting.LinesInPage; i++)
            {
                try
                {
                    // The grid's trailing placeholder row for new input ends this page's rows,
                    // because it holds no saved data.
                    if (dgTransactionDetails.Rows[prSetting.CurrentLine].IsNewRow) break;
                    // Convert.ToString turns a null cell into an empty string, so a blank cell
                    // prints nothing instead of throwing.
                    e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 177, ycounter + y, strCenter);
                    e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["Description", prSetting.CurrentLine].Value), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, x + 492, ycounter + y, strRight);

                    e.Graphics.DrawString(System.Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 551, ycounter + y, strCenter);

                    decimal End_VAT = 0;
                    decimal VAT_PRC = 0;
                    decimal Net_Total = 0;
                    decimal Line_Price = 0;
                    decimal rQty = 0;
                    // A blank or unparseable number becomes 0.
                    decimal.TryParse(System.Convert.ToString(dgTransactionDetails["Price", prSetting.CurrentLine].Value), out Line_Price);
                    decimal.TryParse(System.Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), out rQty);
                    decimal.TryParse(System.Convert.ToString(dgTransactionDetails["VAT", prSetting.CurrentLine].Value), out VAT_PRC);
                    Net_Total = (Line_Price + End_VAT) * rQty;
                    if (VAT_PRC > 0)
                    {
                        End_VAT = Line_Price * VAT_PRC / 100; VATLIN = VATLIN + (End_VAT * rQty);
                    }
                    else
                        End_VAT = 0;
                    // Here the total includes VAT. For example, price 20 at 15 percent with qty 3
                    // gives End_VAT 3, adds 9 to VATLIN, and gives Net_Total (20 + 3) * 3 = 69.
                    Net_Total = (Line_Price + End_VAT) * rQty;
                    // The "0.#" format shows at most one decimal place, so 12.46 prints as 12.5
                    // and 12 prints as 12.
                    e.Graphics.DrawString(Line_Price.ToString("0.#"), new System.Drawing.Font("Segoe UI", 10), System.Drawing.Brushes.Black, x + 635, ycounter + y, strCenter);

                    e.Graphics.DrawString(Net_Total.ToString("0.#"), new System.Drawing.Font("Segoe UI", 10), System.Drawing.Brushes.Black, x + 735, ycounter + y, strCenter);
                    // The row number is CurrentLine + 1, so numbering starts at 1.
                    e.Graphics.DrawString((prSetting.CurrentLine + 1).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, x + 78, ycounter + y, strCenter);

                    ycounter += 25;
                    // PTotal keeps the VAT-inclusive totals and grows across pages.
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
                // The footer sits 5 units lower than the body offset would place it. Its figures
                // come from TrHD in the order total, VAT, discount, amount.
                y += 5;
                e.Graphics.DrawString(TrHD.Transaction_Total.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 728, 885 + y, strCenter);
                e.Graphics.DrawString(TrHD.VATLIN.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 728, 925 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 728, 964 + y, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString("n"), new Font("Thoma", 12), Brushes.Black, x + 728, 1003 + y, strCenter);
                
                e.HasMorePages = false;
                // Resetting lets the next print job start from page 1, row 0, with an empty
                // subtotal.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // On earlier pages PTotal is the VAT-inclusive sum of every row printed so far.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, x + 755, 905 + y, strCenter);
                prSetting.CurrentPage++;
            }
        }
    }
}

/*
 * Prints an invoice's item table across PrintPage callbacks, at most ten rows per call. The fields
 * i, flage and Y keep the row cursor, the first-page flag and the pen position between calls, so
 * each page continues where the last one stopped. The first call draws the header through
 * Print_Inv_HD, and later pages start near the top. Once every row has been visited, Print_Inv_Dt
 * draws the footer and the fields are reset for the next print job.
 */
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using ZATCA;
using VALLEVEX.Properties;

namespace VALLEVEX.Printing.Invoice
{
    public class c320VATTable : c320Struct
    {
        /// <summary>
        /// i is the index of the next row to visit, and flage stays 1 only until the header has
        /// been drawn. Y is the pen position on the current page.
        /// </summary>
        int i = 0, flage = 1, Y = 0;
        private int NOTVATITMCOUT = 0;
        public override void Ar(PrintPageEventArgs e)
        {

            StringFormat DrawItemFormat = new StringFormat();
            StringFormat DrawItemDescriptionFormat = new StringFormat();
            DrawItemDescriptionFormat.Alignment = StringAlignment.Far;
            DrawItemFormat.Alignment = StringAlignment.Center;
            Image img3 = Resources.thrInvRow;
            // This is a provisional value; the block after the loop sets it to false once the last
            // row has been consumed.
            if ((i) < (TrDt.Count))
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            if (flage == 1)
            {
                Y = Print_Inv_HD(e);
                flage = 2;
            }
            else
                Y = 10;
            NOTVATITMCOUT = 0;
            for (int h = 0; h < 10; h++)
            {
                if (i > (TrDt.Count)) break;
                try
                {
                    if (TrDt[i].Item_Code != null)
                    {
                        e.Graphics.DrawImage(img3, 0, Y);
                        e.Graphics.DrawString((i + 1).ToString(),
                              new System.Drawing.Font("Traditional Arabic", 9),
                              Brushes.Black, 295, Y + 8, DrawItemFormat);
                        e.Graphics.DrawString(TrDt[i].Item_Code,
                        new System.Drawing.Font("Traditional Arabic", 9),
                        Brushes.Black, 233, Y + 8, DrawItemFormat);
                        e.Graphics.DrawString(TrDt[i].UnitName,
                            new System.Drawing.Font("Traditional Arabic", 9),
                            Brushes.Black, 162, Y + 6, DrawItemFormat);
                        e.Graphics.DrawString(TrDt[i].Item_qty.ToString(), new Font("Traditional Arabic", 9),
                           Brushes.Black, 124, Y + 8, DrawItemFormat);

                        decimal Unit_Price = new decimal(0);
                        decimal Unit_VATVal = new decimal(0);
                        Unit_VATVal = TrDt[i].Item_Price * (TrDt[i].VAT) / 100;
                        // The unit price shown includes the row's VAT amount: Item_Price 100 and
                        // VATAMT 15 give 115.00, and with Item_qty 2 the line total below prints
                        // as 230.00.
                        Unit_Price = TrDt[i].Item_Price + TrDt[i].VATAMT;
                        string zeroVatMark = "";
                        // A zero-rated row gets a trailing asterisk on its line total, but only
                        // while the VAT setting is on. NOTVATITMCOUT counts these rows for the
                        // current page only, since it is reset before the loop.
                        if (TrDt[i].VAT == 0 && VAT.VATOBJ.ISVAT)
                        {
                            NOTVATITMCOUT++;
                            zeroVatMark = "*";
                        }
                        e.Graphics.DrawString(Unit_Price.ToString("n"),
                              new System.Drawing.Font("Traditional Arabic", 9),
                              Brushes.Black, 84, Y + 8, DrawItemFormat);
                        e.Graphics.DrawString((TrDt[i].Item_qty * Unit_Price).ToString("n") + zeroVatMark,
                           new System.Drawing.Font("Traditional Arabic", 9),
                           Brushes.Black, 34, Y + 8, DrawItemFormat);
                        e.Graphics.DrawString(TrDt[i].ItemDescription,
                       new System.Drawing.Font("Traditional Arabic", 9, FontStyle.Bold),
                       Brushes.Black, 275, Y + 20, DrawItemDescriptionFormat);
                        // Only drawn rows move the pen down, so rows with a null Item_Code leave
                        // no gap.
                        Y += 45;
                    }
                }
                catch
                {
                }
                finally
                {
                    // This runs whether the row was drawn, skipped or threw, so every visited
                    // index is consumed and the next page resumes after it.
                    i++;
                }
            }
            // With 23 rows, the third call draws rows 20 to 22, reaches the end and prints the
            // footer under them. Resetting i and flage lets the same object print the invoice
            // again from the header.
            if (!(i < TrDt.Count))
            {
                Print_Inv_Dt(e, Y);
                Y = 150;
                i = 0;
                flage = 1;
                e.HasMorePages = false;
            }

        }
    }
}

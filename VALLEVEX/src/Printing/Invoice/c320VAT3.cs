/*
 * Draws invoice item rows with code, description, quantity, price, VAT and line total, up to ten
 * list entries per page. The fields currentInt, PRStep and HDY link the PrintPage events. The
 * first page draws Print_Inv_HD's header and the VAT320HD image, and continuation pages start at y
 * 10. When the list is exhausted, Print_Inv_Dt is drawn under the last row and the fields return
 * to their start values, so the next job begins again with the header.
 */
using System;
using System.Drawing;
using VALLEVEX.Properties;
using System.Drawing.Printing;
using VALLEVEX;

namespace VALLEVEX.Printing.Invoice
{
    public class c320VAT3 : c320Struct
    {
        int currentInt = 0, PRStep = 1, HDY = 0;

        public override void Ar(PrintPageEventArgs e)
        {
            Image vat320HD = Resources.VAT320HD;

            // An empty TrDt gives false here and breaks at once below, yet still prints one page
            // with the header and Print_Inv_Dt.
            if (currentInt < TrDt.Count) e.HasMorePages = true; else e.HasMorePages = false;
            if (PRStep == 1)
            {
                HDY = Print_Inv_HD(e);
                e.Graphics.DrawImage(vat320HD, 0, HDY);
                HDY += 15;
                PRStep = 2;
            }
            else HDY = 10;

            for (int i2 = 0; i2 < 10; i2++)
            {
                if (!(currentInt < TrDt.Count))
                {
                    break;
                }
                try
                {
                    // Entries with a null code draw nothing, yet they still count against the ten
                    // per page through finally.
                    if (TrDt[currentInt].Item_Code != null)
                    {
                        e.Graphics.DrawString(TrDt[currentInt].Item_Code, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 275, HDY, strRight);
                        e.Graphics.DrawString(TrDt[currentInt].ItemDescription, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 240, HDY, strRight);
                        e.Graphics.DrawString(TrDt[currentInt].Item_qty.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 140, HDY, strCenter);
                        e.Graphics.DrawString(TrDt[currentInt].Item_Price.ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 104, HDY, strCenter);
                        e.Graphics.DrawString(TrDt[currentInt].VATAMT.ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 66, HDY, strCenter);
                        // Computed as (price + VATAMT) * qty, for example (20 + 3) * 2 = 46.
                        e.Graphics.DrawString(((TrDt[currentInt].Item_Price + TrDt[currentInt].VATAMT) * TrDt[currentInt].Item_qty).ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 25, HDY, strCenter);


                        HDY += 20;
                    }
                }
                catch { }
                finally { currentInt++; }
            }

            if (!(currentInt < TrDt.Count))
            {
                Print_Inv_Dt(e, HDY); HDY = 150; currentInt = 0; PRStep = 1; e.HasMorePages = false;
            }
        }
    }
}

/*
 * Draws an invoice's item rows page by page, with up to ten list entries per page. currentInt,
 * PRStep and HDY persist between PrintPage events. The first page draws the header from
 * Print_Inv_HD plus the VAT320HD image, and later pages start at y 10. Once the list is used up,
 * Print_Inv_Dt is drawn below the rows and all three fields are reset for the next job.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using VALLEVEX.Properties;
using VALLEVEX;

namespace VALLEVEX.Printing.Invoice
{


    public class c320VAT2 : c320Struct
    {
        int currentInt = 0, PRStep = 1, HDY = 0;
        public override void Ar(PrintPageEventArgs e)
        {
            Image vat320HD = Resources.VAT320HD;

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
                    // Entries with a null Item_Code take no space but still use one of the ten
                    // slots, because finally advances currentInt regardless.
                    if (TrDt[currentInt].Item_Code != null)
                    {
                        e.Graphics.DrawString(TrDt[currentInt].ItemDescription, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 275, HDY, strRight);
                        e.Graphics.DrawString(TrDt[currentInt].Item_qty.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 140, HDY, strCenter);
                        e.Graphics.DrawString(TrDt[currentInt].Item_Price.ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 104, HDY, strCenter);
                        e.Graphics.DrawString(TrDt[currentInt].VATAMT.ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 66, HDY, strCenter);
                        // The line total is (price + VATAMT) * qty, so 10, 1.5 and 3 give 34.5.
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

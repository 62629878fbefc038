/*
 * Prints a receipt-width invoice page by page. The first page gets the header, the order-service
 * block, the optional transaction note and the column headings, and each page then draws up to ten
 * TrDt rows on single lines. The cursor cl and the whichPart and Y fields carry between page
 * events. They are reset after the footer so a later print starts over.
 */
namespace VALLEVEX.Printing.Invoice
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;

    public class ResInvoice3 : c320Struct
    {
        int whichPart = 1, Y = 0;
        public override void Ar(PrintPageEventArgs e)
        {
            Image HR = Properties.Resources.thrInvRow;
            if (cl < TrDt.Count)
                e.HasMorePages = true; 
            else
                e.HasMorePages = false;


            if (whichPart == 1)
            {
                Y = Print_Inv_HD(e);
                whichPart = 2;



                Y = PrintOrderService.print(e, OrderService, OrderServiceDetails, Y);
                // The note prints only when Tr_Note is non-empty; the null-conditional stops a
                // null note from throwing, and 20 units are reserved below it.
                if (!string.IsNullOrEmpty(TrHD.Tr_Note?.ToString()))
                {
                    e.Graphics.DrawString(TrHD.Tr_Note.Trim(), new Font("Traditional Arabic", 12, FontStyle.Bold), System.Drawing.Brushes.Black, 280, Y-5, strRight);
                    Y += 20;
                }



                e.Graphics.DrawLine(new Pen(Color.Black, 2), 0, Y, 310, Y);


                e.Graphics.DrawString("الكمية", HeaderFont, Brushes.Black, 245, Y, strCenter);
                e.Graphics.DrawString("الـــــــوصف", HeaderFont, Brushes.Black, 150, Y, strCenter);



                e.Graphics.DrawString("السعر", HeaderFont, Brushes.Black, 34, Y, strCenter);
                Y += 25;
                e.Graphics.DrawLine(new Pen(Color.Black, 2), 0, Y, 310, Y);
            }
            else
                Y = 10;

            Y += 5;
            for (int x = 0; x < 10; x++)
            {
                if (cl >= TrDt.Count)
                {
                    break;
                }
                try
                {

                    e.Graphics.DrawString(TrDt[cl].Item_qty.ToString(), BodyFont, Brushes.Black, 245, Y + 5, strCenter);
                    // The description is a single right-aligned line with no wrapping. The English
                    // description is always drawn 15 below it, even when empty.
                    e.Graphics.DrawString(TrDt[cl].ItemDescription, BodyFont, Brushes.Black, 225, Y , strRight);
                    e.Graphics.DrawString(TrDt[cl].ItemDescription_En, EnBodyFont, Brushes.Black, 45, Y + 15 );



                    // GVIVPRC decides whether the amount uses VAT.getVATPRIC on the unit price or
                    // the raw Item_Price. Either way it is multiplied by quantity and formatted
                    // with n, which groups thousands in the current culture.
                    if (AppSetting.GVIVPRC)
                        e.Graphics.DrawString(string.Format("{0:n}", VAT.getVATPRIC(TrDt[cl].Item_Price) * TrDt[cl].Item_qty), BodyFont, Brushes.Black, 34, Y + 5, strCenter);
                    else
                        e.Graphics.DrawString(string.Format("{0:n}", TrDt[cl].Item_Price * TrDt[cl].Item_qty), BodyFont, Brushes.Black, 34, Y + 5, strCenter);

                    char[] delimiterChars = { '\t' };

                    string[] Notes = (TrDt[cl].Item_Note ?? string.Empty).Split(delimiterChars);

                    foreach (string note in Notes)
                    {
                        // Y advances 15 for every tab-separated piece, blank or not. A row with no
                        // note still takes 15 + 35 = 50, and the note "a\tb" gives 30 + 35 = 65.
                        Y += 15;
                        if (note.Trim().Length > 0)
                        {
                            e.Graphics.DrawString(note, new Font("Traditional Arabic", 8, FontStyle.Bold), Brushes.Black, 225, Y, strRight);


                        }

                    }
                    Y += 35;


                    cl++;
                }
                catch
                {
                    // A failing row still advances cl, so the loop moves past it.
                    cl++;
                }
            }


            if (cl >= TrDt.Count)
            {
                // The footer prints only on the page that consumes the last row.
                Y += 10;
                e.Graphics.DrawLine(new Pen(Color.Black, 1), 0, Y, 310, Y);
                Y += 10;
                Print_Inv_Dt(e, Y);
                Y = 150;

                cl = 0;
                whichPart = 1;
                e.HasMorePages = false;
            }
        }
    }
}

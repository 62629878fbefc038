/*
 * Prints a receipt-width invoice one page per PrintPageEventArgs call. The first page gets the
 * header, the order-service block and the column headings (quantity, description, price), and
 * every page then draws up to ten rows from TrDt. The cursor cl and the whichPart and Y fields
 * keep their values between page events, so each call resumes where the last page stopped. After
 * the last row, the footer is drawn and cl and whichPart are reset, so the object can print again
 * from the start.
 */
namespace VALLEVEX.Printing.Invoice
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;

    public class ResInvoice2 : c320Struct
    {
        int whichPart = 1, Y = 0;
        public override void Ar(PrintPageEventArgs e)
        {
            Image HR = Properties.Resources.thrInvRow;

            // HasMorePages reflects whether rows remain when the call starts; the block after the
            // loop sets it to false once the last row has been drawn.
            if (cl < TrDt.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;


            if (whichPart == 1)
            {
                Y = Print_Inv_HD(e);
                whichPart = 2;

                Y = PrintOrderService.print(e, OrderService, OrderServiceDetails,Y);


                e.Graphics.DrawLine(new Pen(Color.Black, 2), 0, Y, 310, Y);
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
            // Each page draws at most ten rows; cl, not x, picks the row.
            for (int x = 0; x < 10; x++)
            {
                if (cl >= TrDt.Count)
                {
                    break;
                }
                try
                {

                    e.Graphics.DrawString(TrDt[cl].Item_qty.ToString(), new Font("Traditional Arabic", 12), Brushes.Black, 245, Y + 5, strCenter);

                    SizeF descSize = e.Graphics.MeasureString(TrDt[cl].ItemDescription, BodyFont);

                    int W = 160;
                    float charW = descSize.Height;
                    // The description wraps in a box 160 wide: text measuring 350 gives
                    // ceil(350/160) = 3 lines, so the box is three line-heights tall.
                    int RowNo = (int)Math.Ceiling(descSize.Width / W);
                    Rectangle DescRECT = new Rectangle(65, Y, W, (int)(RowNo * descSize.Height));

                    e.Graphics.DrawString(TrDt[cl].ItemDescription, BodyFont, Brushes.Black, DescRECT, strRight);


                    e.Graphics.DrawString(InvoiceTools.DisplyNetTotal(VAT.getVATPRIC(TrDt[cl].Item_Price) * TrDt[cl].Item_qty), BodyFont, Brushes.Black, 34, Y + 5, strCenter);

                    // Only half the box height is added here: 3 lines of height 20 make a box 60
                    // tall, so Y moves 30, and the fixed 35 below adds the rest of the row gap.
                    Y += (DescRECT.Height / 2);


                    if ((TrDt[cl].ItemDescription_En ?? "").Trim() != "")
                    {
                        e.Graphics.DrawString(TrDt[cl].ItemDescription_En, EnBodyFont, Brushes.Black, 45, Y + 10);
                    }

                    char[] delimiterChars = { '\t' };

                    // Notes are separated by tabs. A null note becomes one empty piece, which the
                    // blank check skips, so it takes no space.
                    string[] Notes = (TrDt[cl].Item_Note ?? "").Split(delimiterChars);

                    foreach (string note in Notes)
                    {
                        if (note.Trim().Length > 0)
                        {
                            Y += 15;
                            e.Graphics.DrawString(note, new Font("Traditional Arabic", 8, FontStyle.Bold), Brushes.Black, 225, Y, strRight);


                        }

                    }
                    Y += 35;


                    cl++;
                }
                catch
                {
                    // A row that throws is skipped by still advancing cl, so the page goes on with
                    // the next row.
                    cl++;
                }
            }


            if (cl >= TrDt.Count)
            {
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

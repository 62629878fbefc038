/*
 * Prints detail lines onto receipt pages, ten rows per PrintPage call, 45 units each. Its position
 * is held in instance fields so the next call continues where the last one stopped. The first page
 * gets the invoice header from Print_Inv_HD, and its rows start at 150; later pages start at 10.
 * After the last row, Print_Inv_Dt draws the footer under the rows, and the fields reset so the
 * same object can print again.
 */
using VALLEVEX.Properties;
using Entity;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Invoice
{
    public class GUIPOSInv : c320Struct
    {
        /// <summary>
        /// CINX is the next TrDt index to print, PN == 1 means the next page is a first page, and
        /// MAXINX is the row count the loop stops at.
        /// </summary>
        int CINX = 0, PN = 1, MAXINX = 0;
        int Y = 0;
        public override void Ar(PrintPageEventArgs e)
        {
            StringFormat myStringFormat = new StringFormat();
            StringFormat drawFormat2 = new StringFormat();
            drawFormat2.Alignment = StringAlignment.Far;
            myStringFormat.Alignment = StringAlignment.Center;
            Image IMGHD = VALLEVEX.Properties.Resources.thrInvRow;

            // This is a provisional value, taken from whether rows remain before drawing. The
            // final block forces false once every row is printed. For example, with 10 rows the
            // page starts true, draws all ten, then prints the footer and ends false.
            if (this.CINX < MAXINX) e.HasMorePages = true;
            else e.HasMorePages = false;
            if (PN == 1)
            {
                this.Print_Inv_HD(e);
                Y = 150;
                PN = 2;
            }
            else
                Y = 10;
            for (int i = 0; i < 10; i++)
            {
                if (!(CINX < MAXINX))
                {
                    break;
                }
                e.Graphics.DrawImage(IMGHD, 0, Y);
                // The row number is CINX+1, so numbering continues across pages: the first row on
                // page two shows 11.
                e.Graphics.DrawString((CINX+1).ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 295, Y+8, myStringFormat);
                e.Graphics.DrawString(this.TrDt[CINX].Item_Code, new Font("Traditional Arabic", 9), Brushes.Black, 233, Y+8, myStringFormat);
                e.Graphics.DrawString(this.TrDt[CINX].UnitName, new Font("Traditional Arabic", 9), Brushes.Black, 162, Y +6, myStringFormat);
                e.Graphics.DrawString(this.TrDt[CINX].Item_qty.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 124, Y + 8, myStringFormat);
                e.Graphics.DrawString(this.TrDt[CINX].Item_Price.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 84, Y + 8, myStringFormat);
                e.Graphics.DrawString(this.TrDt[CINX].Item_Total.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 34, Y + 8, myStringFormat);
                // The description goes on the row's second line (Y+20), right-aligned at 275.
                e.Graphics.DrawString(this.TrDt[CINX].ItemDescription, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 275, Y + 20, drawFormat2);
                Y += 45;
                CINX++;
            }
            // The footer is drawn at the Y left after the last row, on the same page as that row.
            if (!(CINX < this.MAXINX))
            {
                this.Print_Inv_Dt(e,Y);
                Y = 150;
                CINX = 0;
                PN = 1;
                e.HasMorePages = false;
            }
        }
        /// <summary>
        /// This sets the bound the row loop uses instead of TrDt.Count, so it has to run before
        /// printing starts.
        /// </summary>
        private void InvRows()
        {
            this.MAXINX = TrDt.Count;
        }
    }
}

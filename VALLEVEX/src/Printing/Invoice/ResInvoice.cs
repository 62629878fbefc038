/*
 * Prints restaurant receipt lines, ten per PrintPage call, keeping its progress in cl, cm and cn
 * between calls. When cm is 1, the page gets the invoice header and then the order service block
 * from PrintOrderService, starting at 180. The y returned by that block is where the rows begin.
 * Later pages begin rows at 10. After the last row the footer is drawn and the three values are
 * reset for the next print job.
 */
using VALLEVEX.Properties;
using Entity;
using Entity.Restaurants;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace VALLEVEX.Printing.Invoice
{
    public class ResInvoice : c320Struct
    {
        public override void Ar(PrintPageEventArgs e)
        {
            StringFormat myStringFormat = new StringFormat();
            StringFormat drawFormat2 = new StringFormat();
            drawFormat2.Alignment = StringAlignment.Far;
            myStringFormat.Alignment = StringAlignment.Center;
            Image IMGHD = VALLEVEX.Properties.Resources.thrInvRow;
            // This provisional flag is forced to false by the final block once cl reaches
            // TrDt.Count.
            if (cl < this.TrDt.Count) e.HasMorePages = true;
            else e.HasMorePages = false;
            if (cm == 1)
            {
                this.Print_Inv_HD(e);
                cn =180;
                cm = 2;
                // Rows start under the service block. For example, a type 3 order without an
                // address returns 180+35 = 215.
                cn = PrintOrderService.print(e, OrderService, OrderServiceDetails, cn);
            }
            else
                cn=10;
            for (int i = 0; i < 10; i++)
            {
                if (!(cl < this.TrDt.Count))
                {
                    break;
                }
                // If drawing a row throws, for example when Item_Code is null, the row is skipped
                // but still counted. The index and y still advance, so the loop cannot repeat that
                // row. Texts drawn before the failure stay on the page.
                try
                {
                    e.Graphics.DrawImage(IMGHD, 0, cn);
                    e.Graphics.DrawString((cl +1).ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 295, cn + 8, myStringFormat);
                    e.Graphics.DrawString(this.TrDt[cl].Item_Code.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 233, cn + 8, myStringFormat);
                    // The unit column here is always the literal "1".
                    e.Graphics.DrawString("1", new Font("Traditional Arabic", 9), Brushes.Black, 162, cn + 6, myStringFormat);
                    e.Graphics.DrawString(this.TrDt[cl].Item_qty.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 124, cn + 8, myStringFormat);
                    // The price column shows Item_Price passed through VAT.getVATPRIC. The total
                    // column shows Item_Total unchanged. Both use the "n" format.
                    e.Graphics.DrawString( $"{VAT.getVATPRIC(this.TrDt[cl].Item_Price):n}", new Font("Traditional Arabic", 9), Brushes.Black, 84, cn + 8, myStringFormat);
                    e.Graphics.DrawString ($"{this.TrDt[cl].Item_Total:n}", new Font("Traditional Arabic", 9), Brushes.Black, 34, cn + 8, myStringFormat);
                    e.Graphics.DrawString(this.TrDt[cl].ItemDescription, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 275, cn + 20, drawFormat2);
                    cn += 45;
                    cl++;
                }
                catch
                {
                    cn += 45;
                    cl++;
                }
            }
            if (!(cl < this.TrDt.Count))
            {
                this.Print_Inv_Dt(e, cn);
                // Resetting cm to 1 makes the next print job start again with the header and
                // service block.
                cn = 150;
                cl = 0;
                cm = 1;
                e.HasMorePages = false;
            }
        }        
    }    
}

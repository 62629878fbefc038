/*
 * Draws one page for an item-composition transaction: the supplier header, a centred title, the
 * transaction number and date, then two item tables. The first table lists the SITM items and the
 * second lists the DITM items. Both tables use the same header image, the same row image and the
 * same seven column positions. Top tracks the vertical position through the heading block. BTop
 * carries on from the end of the first table, so the second section's position depends on how many
 * rows the first one had. All rows go on the single page received, and HasMorePages is never set.
 */
using Entity;
using System;
using System.Drawing;
using System.Drawing.Printing;
using static VALLEVEX.Printing.Invoice.cPrintInvoice;

namespace VALLEVEX.Printing.Invoice
{
    public class CreateITM : CA4Stuct
    {
        public override void Ar2(PrintPageEventArgs e)
        {
            // Print_Supplier_Header draws the page header in mode 3 and returns the y below it,
            // which becomes the starting Top.
            int Top = stObj.Print_Supplier_Header(3,e);
           
            Top += 25;
            e.Graphics.DrawString("تكون أصناف", new Font("Segoe UI", 14, FontStyle.Bold), Brushes.Black, 433, Top + 2, this.strCenter);
            Top += 20;
            e.Graphics.DrawString(String.Format("({0})", this.TrHD.Transaction_No), new Font("Segoe UI", 12, FontStyle.Bold), Brushes.Black, 433, Top, this.strCenter);

            Top += 20;
            // Read as a numeric custom format, "####/##/##" puts slashes between digit groups, so
            // 12345678 prints as 1234/56/78.
            e.Graphics.DrawString(" التاريخ  : " + this.TrHD.Transaction_Dates.ToString("####/##/##"), new Font("Segoe UI", 9, FontStyle.Bold), Brushes.Black, 720, Top + 10, this.strRight);


            Top += 10;
            e.Graphics.DrawString("الأصناف الأساسية", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 433, Top + 2, this.strCenter);

            Top += 35;
            Image ITMHD = Properties.Resources.CITMHD;
            e.Graphics.DrawImage(ITMHD, 0, Top);
            Image ITMDT = Properties.Resources.CITMDT;
            // Rows start 28 below the table header image, so the first row sits under that image.
            int BTop = Top + 28;
            // Each row is a background image with seven texts at fixed x positions. Only the
            // description is right-aligned, at 663. The last column is computed here as Item_Cost
            // × Item_qty rather than read from the item: cost 2.5 and quantity 4 print "10.00"
            // with the "n" format.
            foreach(var BITM in this.SITM)
            {
                e.Graphics.DrawImage(ITMDT, 0, BTop);
                e.Graphics.DrawString(BITM.Item_Code, new Font("Segoe UI", 10), Brushes.Black, 720, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.ItemDescription, new Font("Thoma", 9), Brushes.Black, 663, BTop + 2, this.strRight);
                e.Graphics.DrawString(BITM.UnitName, new Font("Segoe UI", 10), Brushes.Black, 311, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.Unit_Qty.ToString(), new Font("Segoe UI", 10), Brushes.Black, 266, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.Item_qty.ToString(), new Font("Segoe UI", 10), Brushes.Black, 216, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.Item_Cost.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 154, BTop + 2, this.strCenter);
                e.Graphics.DrawString((BITM.Item_Cost*BITM.Item_qty).ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 86, BTop + 2, this.strCenter);

                BTop += 20;
            }
          // The second section starts below wherever the first table ended. For example, with
          // three source rows BTop goes Top+28, then +60, then +20, giving Top+108 for the
          // heading.
          BTop += 20;
            e.Graphics.DrawString("الأصناف المنشأة", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 433, BTop + 2, this.strCenter);
            BTop += 35;
            // The same header image is reused, followed by the same 28-unit step to the first row.
            e.Graphics.DrawImage(ITMHD, 0, BTop);
            BTop += 28;
            foreach (var BITM in this.DITM)
            {
                e.Graphics.DrawImage(ITMDT, 0, BTop);
                e.Graphics.DrawString(BITM.Item_Code, new Font("Segoe UI", 10), Brushes.Black, 720, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.ItemDescription, new Font("Thoma", 9), Brushes.Black, 663, BTop + 2, this.strRight);
                e.Graphics.DrawString(BITM.UnitName, new Font("Segoe UI", 10), Brushes.Black, 311, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.Unit_Qty.ToString(), new Font("Segoe UI", 10), Brushes.Black, 266, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.Item_qty.ToString(), new Font("Segoe UI", 10), Brushes.Black, 216, BTop + 2, this.strCenter);
                e.Graphics.DrawString(BITM.Item_Cost.ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 154, BTop + 2, this.strCenter);
                e.Graphics.DrawString((BITM.Item_Cost*BITM.Item_qty).ToString("n"), new Font("Segoe UI", 10), Brushes.Black, 86, BTop + 2, this.strCenter);
                BTop += 20;
            }
        }        
    }
}

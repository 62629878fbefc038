/*
 * Prints a stock document on A4 pages with MAXA4INVLIN table rows per page; CINX carries the next
 * row between PrintPage calls. Each page repeats the whole heading: a page header chosen by A4PHD,
 * a title chosen by Operation_ID, the number, the date, an optional statement line and an optional
 * warehouse from/to line. The table's columns come from a ColSpec list drawn by DrawTableHeader,
 * and each row goes through Print_Body. The last page adds the Transaction_Amount total and resets
 * CINX to 0.
 */
using Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using static VALLEVEX.Printing.Invoice.cPrintInvoice;

namespace VALLEVEX.Printing.Invoice
{
    public class StockTrans : CA4Stuct
    {
        /// <summary>
        /// CINX is the index of the next TrDt row. It survives between pages and is reset after the
        /// last one.
        /// </summary>
        int CINX = 0;
        public override void Ar2(PrintPageEventArgs e)
        {
            // Only set to true here. With an empty TrDt, the header, an empty table and the total
            // all fit on one page and the flag stays false.
            if (CINX < this.TrDt.Count) e.HasMorePages = true;
            int Top = 0;
            // Default, a45 and Print call the supplier header with 5, 3 and 7. Blank starts at the
            // fixed A4TPMRG offset. Any other value leaves Top at 0.
            switch (A4PHD)
            {
                case SPrintingHD.Default: Top = stObj.Print_Supplier_Header(5, e); break;
                case SPrintingHD.a45: Top = stObj.Print_Supplier_Header(3, e); break;
                case SPrintingHD.Blank:Top = A4TPMRG; break;
                case SPrintingHD.Print: Top = stObj.Print_Supplier_Header(7, e); break;
            }

            String Operation_Name = "";
            // Only IDs 18, 19 and 22 get a title. Other IDs draw an empty string, but the 25-unit
            // step is still taken.
            switch (this.TrHD.Operation_ID)
            {
                case 18: Operation_Name = "سند إدخال مخزون"; break;
                case 19: Operation_Name = "سند صرف مخزون"; break;
                case 22: Operation_Name = "تحويل داخلي"; break;
            }
            
            Top += 25;
            e.Graphics.DrawString(Operation_Name, new Font("Segoe UI", 14, FontStyle.Bold), Brushes.Black, 433, Top + 2, this.strCenter);
            Top += 20;
            e.Graphics.DrawString(String.Format("({0})", this.TrHD.Transaction_No), new Font("Segoe UI", 12, FontStyle.Bold), Brushes.Black, 433, Top, this.strCenter);

            Top += 20;
            e.Graphics.DrawString(" التاريخ  : " + this.TrHD.Transaction_Dates.ToString("####/##/##"), new Font("Segoe UI", 9, FontStyle.Bold), Brushes.Black, 720, Top + 10, this.strRight);
            Top += 20;
            // A null title is not equal to "", so it passes this check and prints the label with
            // nothing after it.
            if (this.TrHD.Transaction_Title != "")
            {
                e.Graphics.DrawString(" البــيان   : " + this.TrHD.Transaction_Title, new Font("Segoe UI", 9, FontStyle.Bold), Brushes.Black, 720, Top + 10, this.strRight);
                Top += 20;
            }
            // Only FromWherehouse is tested. ToWherehouse is dereferenced in the same block, so it
            // must be non-null whenever FromWherehouse is.
            if (this.FromWherehouse != null)
            {
              Top += 25;
              e.Graphics.DrawString($" من   : {this.FromWherehouse.wh_no}:{ this.FromWherehouse.wh_desc} ", new Font("Segoe UI", 9, FontStyle.Bold), Brushes.Black, 720, Top + 10, this.strRight);
              e.Graphics.DrawString($" إلى   : {this.ToWherehouse.wh_no}:{ this.ToWherehouse.wh_desc} ", new Font("Segoe UI", 9, FontStyle.Bold), Brushes.Black, 400, Top + 10, this.strRight);
            }
            
            Top += 35;
            // ColumnsINFO sets the column order and widths. Code, description, quantity, price and
            // total widths come from fields, while the number and unit columns have fixed widths
            // of 35 and 46.
            List<ColSpec> ColumnsINFO = new List<ColSpec>();
            ColumnsINFO.Add(new ColSpec() { INX = 0, Width = 35, Header = "م", strAlignment = this.strCenter });
            ColumnsINFO.Add(new ColSpec() { INX = 1, Width = this.Code_Filed_Size, Header = "الكود", strAlignment = this.strCenter });
            ColumnsINFO.Add(new ColSpec() { INX = 2, Width = this.Desc_Filed_Size, Header = "الوصف", strAlignment = this.strCenter });
            ColumnsINFO.Add(new ColSpec() { INX = 3, Width = this.Qty_Filed_Size, Header = "الكمية", strAlignment = this.strCenter });
            ColumnsINFO.Add(new ColSpec() { INX = 4, Width = 46, Header = "الوحدة", strAlignment = this.strCenter });
            ColumnsINFO.Add(new ColSpec() { INX = 5, Width = this.Price_Filed_Size, Header = "السعر", strAlignment = this.strCenter });
            ColumnsINFO.Add(new ColSpec() { INX = 6, Width = this.Total_Price_Size, Header = "الإجمالي", strAlignment = this.strCenter });

            //Draw Columns Header
            Top = this.DrawTableHeader(e, Top, ColumnsINFO, 26, this.HeaderFont);

            for (int ln = 0; ln < this.MAXA4INVLIN; ln++)
            {
                if (!(CINX < TrDt.Count))
                {
                    break;
                }
                // BodyINFO must follow the same order as ColumnsINFO: number, code, description,
                // quantity, unit, price, total.
                List<Object> BodyINFO = new List<object>();
                BodyINFO.Add(CINX + 1);
                BodyINFO.Add(this.TrDt[CINX].Item_Code.ToString());
                BodyINFO.Add(this.TrDt[CINX].ItemDescription.ToString());
                BodyINFO.Add(this.TrDt[CINX].Item_qty.ToString());
                BodyINFO.Add(this.TrDt[CINX].UnitName.ToString());
                BodyINFO.Add(this.TrDt[CINX].Item_Price.ToString());
                // The line total is computed as price × quantity rather than read from the row. It
                // uses the default ToString, so unlike the final total it has no "n" grouping.
                BodyINFO.Add((this.TrDt[CINX].Item_Price*TrDt[CINX].Item_qty).ToString());
                // Print_Body returns the height of the row it drew, which is added to Top.
                // prSetting.CurrentLine counts printed lines.
                Top += Print_Body(e, Top, ColumnsINFO, BodyINFO, this.BodyFont);
                this.prSetting.CurrentLine++;
                CINX++;
            }
            if (!(CINX < TrDt.Count))
            {
                // The total comes from the header's Transaction_Amount, not from summing the
                // printed lines.
                e.Graphics.DrawString(" الإجمالي :  " + this.TrHD.Transaction_Amount.ToString("n"), new Font("Segoe UI", 9, FontStyle.Bold), Brushes.Black, LMargin + 15, Top + 10);
                e.HasMorePages = false;
                CINX = 0;
            }
        }
    }    
}

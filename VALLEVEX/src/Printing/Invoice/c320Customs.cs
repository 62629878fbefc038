/*
 * Draws a narrow receipt invoice page by page from the TrDt detail rows. The first page draws the
 * invoice header and builds the column layout in the shared lst field. Each page then prints up to
 * 10 rows, using cl as the running row index. When the rows run out, the page draws the invoice
 * totals block and resets cn, cl and cm for the next print.
 */
using DAL;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Invoice
{
    public class c320Customs: c320Struct
    {
        public override void Ar(PrintPageEventArgs e)
        {
            //============ use table Style ====================
            StringFormat strFormat_center = new StringFormat();
            StringFormat strFormat_right = new StringFormat();
            strFormat_right.Alignment = StringAlignment.Far;
            strFormat_center.Alignment = StringAlignment.Center;
            // ============ use table Style ====================
            if (cl < TrDt.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;

            // cm == 1 marks the first page; later pages start the body at y = 10 and reuse the lst
            // built here.
            if (cm == 1)
            {
                cn = Print_Inv_HD(e);
                //========================= Table Header Parameter  ==================================
                lst = new System.Collections.Generic.List<cPrintInvoice.ColSpec>();
                // The columns are description, quantity, unit price, an optional VAT amount, and
                // line total; _inx keeps INX values consecutive whether or not the VAT column is
                // added.
                int _inx = 0;
                lst.Add(new cPrintInvoice.ColSpec() { INX = _inx, Width = 130, Header = "الوصف", strAlignment = strCenter });
                _inx++;
                lst.Add(new cPrintInvoice.ColSpec() { INX = _inx, Width = 50, Header = "الكمية", strAlignment = strCenter });
                _inx++;
                lst.Add(new cPrintInvoice.ColSpec() { INX = _inx, Width = 55, Header = "الإجمالي", strAlignment = strCenter });
                _inx++;
                // A separate VAT column appears only when ThrVATC is on and prices are not shown
                // VAT-inclusive; each row adds its matching cell under the same condition.
                if (AppSetting.ThrVATC && !VATPRIC)
                {
                    lst.Add(new cPrintInvoice.ColSpec() { INX = _inx, Width = 55, Header = "الضريبة", strAlignment = strCenter });
                    _inx++;
                }
                lst.Add(new cPrintInvoice.ColSpec() { INX = _inx, Width = 55, Header = "الإجمالي", strAlignment = strCenter });
                cn = DrawTableHeader(e, cn, lst, 26, HeaderFont);
                // Setting cm to 2 stops the header and columns from being rebuilt on later pages.
                cm = 2;
                //=================  Table Header  ===============================
            }
            else
                cn = 10;
            //=================  Table Body  ===============================
            for (int i = 0; i < 10; i++)
            {

                // Each pass uses one of the page's 10 slots even if the row is skipped, because cl
                // advances in the finally block.
                if (cl >= TrDt.Count) break;
                try
                {

                    // Rows without an item code print nothing but still consume a slot and an
                    // index.
                    if (TrDt[cl].Item_Code != null)
                    {
                        System.Collections.Generic.List<object> ob = new System.Collections.Generic.List<object>();
                        string ITM = "";

                        // BARCODECOLOMN appends the item code to the description; otherwise the
                        // register number is appended when it is non-empty.
                        if (BARCODECOLOMN)
                            ITM = TrDt[cl].ItemDescription + "(" + TrDt[cl].Item_Code + ") ";
                        else
                        {
                            if (TrDt[cl].RegisterNO != null && TrDt[cl].RegisterNO.Length > 0)
                                ITM = TrDt[cl].ItemDescription + "(" + TrDt[cl].RegisterNO + ")";
                            else
                                ITM = TrDt[cl].ItemDescription;
                        }

                        ob.Add(ITM);
                        ob.Add(TrDt[cl].Item_qty.ToString());
                        decimal _unt;
                        decimal _Total;
                        // Example with price 10, VAT 1.5, qty 2. VAT-inclusive: unit 11.50, total
                        // 23.00. Exclusive with ThrVATC: unit 10.00, VAT 1.50, total 23.00.
                        // Neither: total 20.00.
                        if (VATPRIC == true)
                        {
                            _unt = TrDt[cl].Item_Price + TrDt[cl].VATAMT;
                            _Total = (TrDt[cl].Item_Price + TrDt[cl].VATAMT) * TrDt[cl].Item_qty;
                        }
                        else
                        {
                            _unt = TrDt[cl].Item_Price;
                            if (!AppSetting.ThrVATC)
                                _Total = (TrDt[cl].Item_Price) * TrDt[cl].Item_qty;
                            else
                                _Total = (TrDt[cl].Item_Price + TrDt[cl].VATAMT) * TrDt[cl].Item_qty;
                        }

                        ob.Add(_unt.ToString("n"));
                        if (AppSetting.ThrVATC && !VATPRIC)
                            ob.Add(TrDt[cl].VATAMT.ToString("n"));
                        ob.Add(_Total.ToString("n"));

                        // Print_Body returns the row height, which is added to cn to move down.
                        cn += Print_Body(e, cn, lst, ob, BodyFont);
                    }

                }
                catch { }
                finally { cl += 1; }
            }

            //=================  Print Footer  ===============================
            if (cl >= TrDt.Count)
            {

                // The totals block follows the last row; cn, cl and cm are then reset so the next
                // print starts from the first page.
                Print_Inv_Dt(e, cn); //=================  Print Invoice Details  ===============================
                cn = 150;
                cl = 0;
                cm = 1;
                e.HasMorePages = false;
            }

        }
    }
}

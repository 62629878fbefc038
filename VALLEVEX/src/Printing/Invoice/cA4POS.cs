/*
 * Draws one A4 English invoice page per PrintPage event from the TrDt detail list. Each page draws
 * the chosen header, the invoice header, an account-info block and the item table. Unlike the
 * grid-based pages, the rows come from a fixed index range worked out from prSetting.CurrentPage.
 * PTotal carries the running total between pages. The final page prints the POS summary and resets
 * the page counter, line counter and total.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using DAL;
using VALLEVEX.Printing.Invoice;

namespace VALLEVEX.Printing.Invoice
{
    public class cA4POS :  CA4Stuct
    {
        public override void Ar2(PrintPageEventArgs e)
        {
            stObj.TrHD = TrHD;
            int tptop = 0;
            // A4PHD 0, 1 and 3 draw the supplier header with 5, 3 and 7, and 2 starts at A4TPMRG;
            // other values leave tptop at 0.
            switch (A4PHD)
            {
                case 0:
                    tptop = stObj.Print_Supplier_Header(5, e);break;
                case 1:
                    tptop = stObj.Print_Supplier_Header(3, e);
                    break;
                case 2:
                    tptop = A4TPMRG;
                    break;
                case 3:
                    tptop = stObj.Print_Supplier_Header(7, e);
                    break;
                
            }

            
           stObj.Customer = Customer;
           stObj.FirstPayment = FirstPayment;
           stObj.BALANCE = BALANCE;
            //========================= Sumerize Itemms ===============
            int _rowC = TrDt.Count;
            // Every TrDt entry counts toward the page count, including entries with ID 0 that the
            // body skips.
            int _numberPages = prSetting.GetNumberPages(_rowC);
            
            // Multi-page invoices keep the more-pages flag set until the final page clears it.
            if (_numberPages > 1) e.HasMorePages = true;
            else e.HasMorePages = false;
            tptop = stObj.Print_A4_Invoice_Header_En(e, tptop);
            
            
            //========================= account info ===============
            List<cPrintInvoice.ColSpec> col = new List<cPrintInvoice.ColSpec>();
            // The three info columns add up to 666 units, matching the item table's eight columns.
            col.Add(new cPrintInvoice.ColSpec { INX = 0, Width = 163, Header = "الوصف", strAlignment = strCenter });
            col.Add(new cPrintInvoice.ColSpec { INX = 1, Width = 340, Header = "القيمة", strAlignment = strCenter });
            col.Add(new cPrintInvoice.ColSpec { INX = 2, Width = 163, Header = "Description", strAlignment = strCenter });
            tptop = Print_Account_Info(e, tptop, col);
            //=================  Table Header  ===============================
            List<cPrintInvoice.ColSpec> lst = new List<cPrintInvoice.ColSpec>();
            // Row cells are added in the same INX order: total, VAT rate, price, unit, quantity,
            // description, code, and INVLN as the serial.
            lst.Add(new cPrintInvoice.ColSpec { INX = 0, Width = 90, Header = "Total", strAlignment = strCenter });
            lst.Add(new cPrintInvoice.ColSpec { INX = 1, Width = 50, Header = "VAT", strAlignment = strCenter });
            lst.Add(new cPrintInvoice.ColSpec { INX = 2, Width = 85, Header = "Price", strAlignment = strCenter });
            lst.Add(new cPrintInvoice.ColSpec { INX = 3, Width = 46, Header = "Unit", strAlignment = strCenter });
            lst.Add(new cPrintInvoice.ColSpec { INX = 4, Width = 50, Header = "QTY", strAlignment = strCenter });
            lst.Add(new cPrintInvoice.ColSpec { INX = 5, Width = 260, Header = "Description", strAlignment = strCenter });
            lst.Add(new cPrintInvoice.ColSpec { INX = 6, Width = 50, Header = "Code", strAlignment = strCenter });
            lst.Add(new cPrintInvoice.ColSpec { INX = 7, Width = 35, Header = "SN", strAlignment = strCenter });
            tptop = DrawTableHeader(e, tptop, lst,26, HeaderFont);
            //=================  Table Body  ===============================
            for (int i = (prSetting.CurrentPage - 1) * MAXA4INVLIN; i < prSetting.CurrentPage * MAXA4INVLIN && i < TrDt.Count; i++)
            {
                // The page's rows are the fixed slice from (CurrentPage - 1) × MAXA4INVLIN up to
                // CurrentPage × MAXA4INVLIN, capped at TrDt.Count. Example: with 20 lines per
                // page, page 2 covers indexes 20 to 39.
                try
                {
                    // Entries with ID 0 are not printed, but they still take up their index in the
                    // page's slice.
                    if (TrDt[i].ID != 0)
                    {
                        List<object> ob = new List<object>();
                        decimal _VAT = 0,_Total = 0,_VATRate = 0,_PriceBeforVat = 0, _Qty = 0;

                        _PriceBeforVat = TrDt[i].Item_Price;
                        _Qty = TrDt[i].Item_qty;
                        _VATRate = TrDt[i].VAT;
                        _Total = (_PriceBeforVat + _VAT) * _Qty;

                        // VAT is worked out from the entry's percentage rate. Example: price 50,
                        // rate 15, qty 4 gives VAT 7.5 and a total of 230.
                        if (_VATRate > 0) _VAT = (_PriceBeforVat * _VATRate) / 100;
                        else _VAT = 0;

                        _Total = (_PriceBeforVat + _VAT) * _Qty;
                        ob.Add(_Total.ToString("n"));//Item Total
                        ob.Add(_VATRate.ToString() + "%");
                        ob.Add(_PriceBeforVat.ToString("n"));
                        ob.Add(TrDt[i].UnitName);
                        ob.Add(TrDt[i].Item_qty);
                        ob.Add(TrDt[i].ItemDescription);
                        ob.Add(TrDt[i].Item_Code);
                        ob.Add(TrDt[i].INVLN);
                        PTotal = PTotal + _Total;

                        // CurrentLine is counted here, but the row range comes from CurrentPage
                        // alone.
                        prSetting.CurrentLine += 1; //Add line here 'As we skip empty lines not sequece'

                        tptop += Print_Body(e, tptop, lst, ob, BodyFont);
                    }
                }
                catch { }
            }

            StringFormat strFormat_right = new StringFormat();
            
           
            strFormat_right.Alignment = StringAlignment.Far;
            // On the last page the POS summary is drawn, and CurrentPage, CurrentLine and PTotal
            // are reset for the next print.
            if ((prSetting.CurrentPage == _numberPages))
            {
                tptop += 25;
                tptop = stObj.Print_A4_POSInvoice_Summary_En(e, 500, tptop);
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Earlier pages show the running total under the table, then the page counter
                // advances so the next event takes the next slice.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), System.Drawing.Brushes.Black, 110, tptop+35, strCenter);
                prSetting.CurrentPage += 1;
            }
            //Print Print_Invoice_Lines
            if (TrHD.Operation_ID == 3 || TrHD.Operation_ID == 4 || TrHD.Operation_ID == 7 || TrHD.Operation_ID == 20)
                tptop = Print_Invoice_Lines(e, tptop);

            // The footer closes every page; the invoice-lines block is added before it only for
            // operation IDs 3, 4, 7 and 20.
            stObj.Print_A4_Footer(e);

        }
    }
}

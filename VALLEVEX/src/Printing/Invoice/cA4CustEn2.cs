/*
 * Draws one A4 invoice page, in English, per PrintPage event from the rows of the
 * dgTransactionDetails grid. Each page draws the chosen header and the invoice header. It then
 * draws a three-column account-info block and the item table. Up to MAXA4INVLIN non-blank rows are
 * printed, starting from prSetting.CurrentLine. CurrentLine, CurrentPage and PTotal carry the
 * position and running total from page to page. The last page prints the summary and resets them.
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
    public class cA4CustEn2 :  CA4Stuct
    {
        public override void Ar2(PrintPageEventArgs e)
        {
            stObj.TrHD = TrHD;
            int tptop = 0;
            // A4PHD 0, 1 and 3 call the supplier header with 5, 3 and 7, 2 starts at the margin
            // A4TPMRG, and any other value leaves tptop at 0.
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
            int _rowC = 0;
            // The page count is based on rows with a column 1 value and a non-empty column 0, the
            // same test the body loop applies to column 0.
            for (int i = 0; i < dgTransactionDetails.Rows.Count; i++)
            {
                if (dgTransactionDetails[1, i].Value != null && dgTransactionDetails[0, i].Value != null && dgTransactionDetails[0, i].Value.ToString()!="")
                {
                    _rowC++;
                }
            }
            int _numberPages = prSetting.GetNumberPages(_rowC);
            
            // The more-pages flag is set for every page of a multi-page invoice; only the final
            // page clears it.
            if (_numberPages > 1) e.HasMorePages = true;
            else e.HasMorePages = false;
            tptop = stObj.Print_A4_Invoice_Header_En(e, tptop);
            
            
            //========================= account info ===============
            List<cPrintInvoice.ColSpec> col = new List<cPrintInvoice.ColSpec>();
            // The account-info columns are 163 + 340 + 163 = 666 wide, the same total as the item
            // table's eight columns, so both blocks line up.
            col.Add(new cPrintInvoice.ColSpec { INX = 0, Width = 163, Header = "الوصف", strAlignment = strCenter });
            col.Add(new cPrintInvoice.ColSpec { INX = 1, Width = 340, Header = "القيمة", strAlignment = strCenter });
            col.Add(new cPrintInvoice.ColSpec { INX = 2, Width = 163, Header = "Description", strAlignment = strCenter });
            // Print_Account_Info returns the y position below the block, and the item table starts
            // there.
            tptop = Print_Account_Info(e, tptop, col);
            //=================  Table Header  ===============================
            List<cPrintInvoice.ColSpec> lst = new List<cPrintInvoice.ColSpec>();
            // Row cells follow this INX order: total, VAT rate, price, unit, quantity,
            // description, code, serial.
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
            for (int i = 0; i < MAXA4INVLIN; i++)
            {
                // An exception on any row, including an index past the grid's end, is swallowed
                // and that iteration prints nothing.
                try
                {
                    // A blank column 0 skips the row without using a slot: CurrentLine moves on
                    // and i is decremented.
                    if ((dgTransactionDetails[0, prSetting.CurrentLine].Value != null) && (dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString() != ""))
                    {
                        List<object> ob = new List<object>();
                        decimal _VAT = 0, _Total = 0, _VATRate = 0, _PriceBeforVat = 0, _Qty = 0;
                        decimal.TryParse(System.Convert.ToString(dgTransactionDetails["Price", prSetting.CurrentLine].Value), out _PriceBeforVat);
                        decimal.TryParse(System.Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), out _Qty);
                        decimal.TryParse(System.Convert.ToString(dgTransactionDetails["VAT", prSetting.CurrentLine].Value), out _VATRate);
                        _Total = (_PriceBeforVat + _VAT) * _Qty;

                        // The grid's VAT cell is a percentage rate. Example: price 80, rate 5, qty
                        // 3 gives VAT 4 and a total of 252.
                        if (_VATRate > 0) _VAT = (_PriceBeforVat * _VATRate) / 100;
                        else _VAT = 0;


                        _Total = (_PriceBeforVat + _VAT) * _Qty;
                        ob.Add(_Total.ToString("n"));//Item Total
                        ob.Add(_VATRate.ToString() + "%");
                        ob.Add(_PriceBeforVat.ToString("n"));
                        ob.Add(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value ?? "");
                        ob.Add(dgTransactionDetails["Qty", prSetting.CurrentLine].Value ?? "");
                        ob.Add((System.Convert.ToString(dgTransactionDetails["Description", prSetting.CurrentLine].Value)));
                        ob.Add((System.Convert.ToString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value)));
                        ob.Add((dgTransactionDetails[0, prSetting.CurrentLine].Value));
                        // The running total keeps growing across pages and is cleared only after
                        // the last page.
                        PTotal = PTotal + _Total;

                        // CurrentLine advances only here and in the blank-row branch, so the next
                        // page resumes at the first row not yet visited.
                        prSetting.CurrentLine += 1; //Add line here 'As we skip empty lines not sequece'

                        tptop += Print_Body(e, tptop, lst, ob, BodyFont);
                    }
                    else
                    {
                        prSetting.CurrentLine += 1;
                        i--;
                    }
                }
                catch { }
            }

            StringFormat strFormat_right = new StringFormat();
            
           
            strFormat_right.Alignment = StringAlignment.Far;
            // The last page is found by comparing the page counter with the computed page count.
            if ((prSetting.CurrentPage == _numberPages))
            {
                tptop += 25;
                tptop = stObj.Print_A4_Invoice_Summary_En(e, 500, tptop);
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                // Clearing the shared state lets a second print of the same document start again
                // from page 1 and row 0.
                PTotal = 0;
            }
            else
            {
                // Intermediate pages print the cumulative total centred near x = 110 under the
                // table before moving to the next page.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), System.Drawing.Brushes.Black, 110, tptop+35, strCenter);
                prSetting.CurrentPage += 1;
            }
            //Print Print_Invoice_Lines
            if (TrHD.Operation_ID == 3 || TrHD.Operation_ID == 4 || TrHD.Operation_ID == 7 || TrHD.Operation_ID == 20)
                tptop = Print_Invoice_Lines(e, tptop);

            // The footer is drawn on every page; the invoice-lines block before it appears only
            // for operation IDs 3, 4, 7 and 20.
            stObj.Print_A4_Footer(e);

        }
    }
}

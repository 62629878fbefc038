/*
 * Draws one A4 page of a subscription invoice per PrintPage event, using CA4Stuct's settings and
 * drawing helpers. Paging state in prSetting (CurrentLine, CurrentPage) and the running PTotal
 * persist between calls. Each page draws the header, customer info, an optional title bar and up
 * to MAXA4INVLIN item rows. The page where CurrentPage reaches the page count draws totals,
 * payment, notes, QR and stamp lines, then resets the state so the object can print again.
 */
using VALLEVEX.Printing.Pdf;
using VALLEVEX.Tools;
using Entity;
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VALLEVEX.Printing.Invoice
{
    public class cSubscriptionA4 : CA4Stuct
    {

        /// <summary>
        /// Runs once per page. Every layout value and helper comes from the base class or stObj,
        /// which receives the header, QR and customer data first.
        /// </summary>
        public override void Ar2(PrintPageEventArgs e)
        {
            // Set Invoice Header And Sales data
            stObj.TrHD = TrHD;
            stObj.QR = QR;
            int _Y = 0;
            // Header style setting: 0, 1 and 3 draw supplier header variants 5, 3 and 7. A value
            // of 2 skips the header and starts at the configured top margin. Any other value
            // starts at Y = 0.
            switch (A4PHD)
            {
                case 0:
                    _Y = stObj.Print_Supplier_Header(5, e);
                    break;
                case 1:
                    _Y = stObj.Print_Supplier_Header(3, e);
                    break;
                case 2:
                    _Y = A4TPMRG;
                    break;
                case 3:
                    _Y = stObj.Print_Supplier_Header(7, e);
                    break;

            }
            // set customer Info
            stObj.Customer = Customer;

            stObj.FirstPayment = this.FirstPayment;
            stObj.BALANCE = BALANCE;
            //Page Count
            int lc = TrDt.Count;
            // Page count comes from the total line count. HasMorePages stays true on every page
            // but the last, where it is forced back to false further down.
            int _PageCount = prSetting.GetNumberPages(lc);
            if (_PageCount > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            _Y = _Y + 10;
            // Create List of Columns
            List<ColSpec> cols = new List<ColSpec>();
            // Style2 draws the header and account info side by side from the same Y, then
            // continues below whichever of the two ends lower.
            if (AppSetting.CusA4St2)
            {
                // Bring The transaction Title And username form right to Left
                _Y = stObj.Print_A4_Doc_Title_Style2(e, _Y, CA4St2fnt);
                // Print Header
                int headerbottom = 0;
                int infobottom = 0;
                int nexty = _Y;
                headerbottom = stObj.Print_A4_Invoice_Header_Style2(e, nexty, CA4St2fnt);
                infobottom = Print_Account_Info_Style2(e, nexty, CA4St2fnt);
                if (headerbottom > infobottom) _Y = headerbottom;
                else _Y = infobottom;
            }
            else
            {
                _Y = stObj.Print_A4_Invoice_Header(e, _Y);
                // Info section
                cols = new List<ColSpec>()
                {
                    new ColSpec{INX=0,Width=163,Header="الوصف",strAlignment=strCenter},
                    new ColSpec{INX=1,Width=340,Header="القيمة",strAlignment=strCenter},
                    new ColSpec{INX=2,Width=163,Header="Description",strAlignment=strCenter}
                };
                // The three info columns total 163 + 340 + 163 = 666, which fills the 826-wide A4
                // page between the default 80-unit margins.
                _Y = Print_Account_Info(e, _Y, cols);
            }

            // Print Invoice Title
            int WIDTH = 0;
            // A non-blank title gets a 20-high grey bar across the margins, with the text 10 units
            // inside the right margin. The content then moves down 35.
            if (TrHD.Transaction_Title.Trim() != "")
            {
                WIDTH = e.PageSettings.PaperSize.Width - (RMargin + LMargin);
                e.Graphics.FillRectangle(Brushes.LightGray, new System.Drawing.Rectangle(LMargin, _Y, WIDTH, 20));
                e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new System.Drawing.Rectangle(LMargin, _Y, WIDTH, 20));
                e.Graphics.DrawString(TrHD.Transaction_Title, INVLINFNT, Brushes.Black, e.PageSettings.PaperSize.Width - RMargin - 10, _Y, strRight);
                _Y += 35;
            }

            //Prpare Invoice line Table Settings
            cols = new List<ColSpec>()
            {
                new ColSpec{INX=0,Width=35,Header="م",strAlignment=strCenter},
                new ColSpec{INX=1,Width=Code_Filed_Size,Header="الكود",strAlignment=strCenter},
                new ColSpec{INX=2,Width=Desc_Filed_Size,Header="الوصف",strAlignment=strCenter},
                new ColSpec{INX=3,Width=Qty_Filed_Size,Header="الكمية",strAlignment=strCenter},
                new ColSpec{INX=4,Width=46,Header="الوحدة",strAlignment=strCenter},
                new ColSpec{INX=5,Width=Price_Filed_Size,Header="السعر",strAlignment=strCenter}
            };
            int colInx = 6;
            // The tax column is added only under VAT, which shifts the total column's index from 6
            // to 7. With default sizes the table is 681 wide with VAT and 631 without.
            if (VAT.VATOBJ.ISVAT)
            {
                cols.Add(new ColSpec { INX = colInx, Width = 50, Header = "الضريبة", strAlignment = strCenter });
                colInx++;
            }
            cols.Add(new ColSpec { INX = colInx, Width = Total_Price_Size, Header = "الإجمالي", strAlignment = strCenter });

            // Print Table Header
            _Y = DrawTableHeader(e, _Y, cols, 26, HeaderFont);

            // Prepare Data and Print Details
            for (int i = 0; i < MAXA4INVLIN; i++)
            {
                try
                {
                    // Lines whose ID is not positive are skipped, but they still advance
                    // CurrentLine and still use up one of the page's row slots.
                    if (TrDt[prSetting.CurrentLine].ID > 0)
                    {
                        List<object> vals = new List<object>();
                        vals.Add(TrDt[prSetting.CurrentLine].INVLN);
                        vals.Add(TrDt[prSetting.CurrentLine].Item_Code);

                        string item_name = "";
                        string Sub = "";

                        // The subscription period is appended to the description as start and end
                        // dates in yyyy-MM-dd form, joined by a dash.
                        Sub = TrDt[prSetting.CurrentLine].S_Date.ToString("yyyy-MM-dd") + "-" + TrDt[prSetting.CurrentLine].E_Date.ToString("yyyy-MM-dd");

                        vals.Add(TrDt[prSetting.CurrentLine].ItemDescription + " " + Sub);
                        vals.Add(TrDt[prSetting.CurrentLine].Item_qty);
                        vals.Add(TrDt[prSetting.CurrentLine].UnitName);
                        decimal amt = 0.0M;
                        decimal VATAMT = 0.0M;
                        decimal TOTAL = 0.0M;
                        decimal price = 0.0M;
                        decimal qty = 0.0M;

                        price = TrDt[prSetting.CurrentLine].Item_Price;
                        qty = TrDt[prSetting.CurrentLine].Item_qty;

                        VATAMT = TrDt[prSetting.CurrentLine].VAT;
                        vals.Add(price.ToString("n"));
                        // The line total is the price plus its VAT percentage, times quantity. For
                        // example, price 100, VAT 15 and qty 2 give 15 of tax and a total of 230.
                        if (VATAMT > 0) amt = (price * VATAMT) / 100; else amt = 0;
                        TOTAL = (price + amt) * qty;
                        if (VAT.VATOBJ.ISVAT) vals.Add(VATAMT.ToString() + "%");
                        vals.Add(TOTAL.ToString("n"));
                        // PTotal accumulates across pages until the last page resets it.
                        // Intermediate pages print it as a running total.
                        PTotal += TOTAL;
                        prSetting.CurrentLine++;
                        _Y += Print_Body(e, _Y, cols, vals, BodyFont);
                    }
                    else
                    {
                        prSetting.CurrentLine++;
                    }
                }
                catch
                {
                }
            }

            StringFormat strformat = new StringFormat();
            strformat.Alignment = StringAlignment.Far;
            if (prSetting.CurrentPage == _PageCount)
            {
                int l_c = 0;      // QR Bottom Point

                _Y = _Y + 25;
                // Print Invoice Summary
                if (!AppSetting.InvSumTB)
                {
                    _Y = Print_A4_Invoice_Summary(e, _Y);

                    _Y = Print_FirstPayment(e, _Y);
                    _Y = Print_ExtNotes(e, _Y);
                    // Without the bordered table, notes come before the centred QR. In the
                    // bordered layout the QR goes to the left at the summary's Y, before the
                    // notes.
                    l_c = Print_A4_QR_EndPage(e, _Y, 'C');
                }
                else
                {
                    _Y = Print_A4_Invoice_SummaryWithBorder(e, _Y);
                    _Y = Print_FirstPayment(e, _Y);
                    l_c = Print_A4_QR_EndPage(e, _Y, 'L');
                    _Y = Print_ExtNotes(e, _Y);
                }
                // Stamp captions are placed 25 below l_c, which is the QR bottom, or the Y passed
                // in when no QR is drawn.
                _Y = Print_A4_Invoice_Extra_Lines(e, l_c + 25);
                e.HasMorePages = false;
                // Resetting the page, line and total lets the same object print the invoice again
                // from the first line.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;

            }
            else
            {
                // On intermediate pages the running total is drawn centred at X = 110, 35 units
                // below the last row.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), Brushes.Black, 110, _Y + 35, strCenter);
                prSetting.CurrentPage = prSetting.CurrentPage + 1;
            }
            // The condition holds only for purchase, purchase return, purchase request, salary or
            // transfer-request operations. Only those run Print_Invoice_Lines, and they run it on
            // every page.
            if (!(TrHD.Operation_ID != (int)Operation.Purchas && TrHD.Operation_ID != (int)Operation.Purchase_Return &&
                TrHD.Operation_ID != (int)Operation.Purchase_Request && TrHD.Operation_ID != (int)Operation.Salary) ||
                 TrHD.Operation_ID == (int)Operation.Transfere_Request)
                _Y = Print_Invoice_Lines(e, _Y);

            // The footer is drawn on every page, after all other content.
            stObj.Print_A4_Footer(e);
        }
    }
}

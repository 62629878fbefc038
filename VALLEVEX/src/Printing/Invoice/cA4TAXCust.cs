/*
 * Prints a landscape A4 tax invoice page by page from the rows of dgTransactionDetails. The
 * BeginPrint handler sets the printer, paper and lines per page, and Ar2 then draws one page on
 * each PrintPage call. Ar2 uses stObj for the supplier header, invoice header and footer, and the
 * inherited helpers for tables and totals. Paging state in prSetting (CurrentLine, CurrentPage)
 * and the running total in PTotal carry over from one Ar2 call to the next. They are reset only
 * after the last page is drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Entity;
using VALLEVEX.Tools;
using System.Windows.Forms;
using System.Drawing.Text;

namespace VALLEVEX.Printing.Invoice
{
    public class cA4TAXCust : CA4Stuct
    {
        public cA4TAXCust()
        {
            // Hooked to the document's BeginPrint event, so the page setup below runs at the start
            // of every print job, before the first page is drawn.
            pd.BeginPrint += new PrintEventHandler(this.pd_BeginPrint);
        }

       
        public void pd_BeginPrint(object sender, PrintEventArgs e)
        {
        
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            // PaperSize takes hundredths of an inch, and with Landscape set the 1169 side becomes
            // the printable width.
            pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 826, 1169);
            pd.DefaultPageSettings.Landscape = true;
            // A page holds at most MAXA4INVLIN drawn item rows, and the same value sets the page
            // count used in Ar2.
            prSetting.LinesInPage = MAXA4INVLIN;
            Line_Max_Width_Cols = 2;
            QREND = true;
        }

        
      

        public override void Ar2(PrintPageEventArgs e)
        {
            
            // stObj must have the header before Print_Supplier_Header runs. The customer and
            // balance values are handed over afterwards, still ahead of Print_A4_Invoice_Header.
            stObj.TrHD = TrHD;
            int _Y = 0;


            _Y = stObj.Print_Supplier_Header(7, e);

            stObj.Customer = Customer;
            stObj.FirstPayment = FirstPayment;
            stObj.BALANCE = BALANCE;

       

            // Counts only rows with a non-empty first cell and a value in column 1, and only this
            // count feeds the page count.
            int NoTranscLines = 0;
            for (int i = 0; i < dgTransactionDetails.Rows.Count; i++)
            {

                if (dgTransactionDetails[1, i].Value != null && dgTransactionDetails[0, i].Value != null && dgTransactionDetails[0, i].Value.ToString() != "")
                {
                    NoTranscLines += 1;
                }

            }

            int PageCount = prSetting.GetNumberPages(NoTranscLines);

            // HasMorePages starts true for any multi-page job and is cleared only when the last
            // page is reached below.
            if (PageCount > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;

            _Y += 10;

            _Y = stObj.Print_A4_Invoice_Header(e, _Y);


            // Three-column info table, 200 + 650 + 200 = 1050 units wide.
            List<ColSpec> InfoColumns = new List<ColSpec>();
            InfoColumns.Add(new ColSpec { INX = 0, Width = 200, Header = "الوصف", strAlignment = strCenter });
            InfoColumns.Add(new ColSpec { INX = 1, Width = 650, Header = "القيمة", strAlignment = strCenter });
            InfoColumns.Add(new ColSpec { INX = 2, Width = 200, Header = "Description", strAlignment = strCenter });
            _Y = Print_Account_Info(e, _Y, InfoColumns);



            // header
            List<ColSpec> ItemColumns = new List<ColSpec>();
            // Ten columns, 1025 units wide in all. The Items list built for each row must add its
            // values in this same INX order.
            ItemColumns.Add(new ColSpec { INX = 0, Width = 35, Header = "م", strAlignment = strCenter });//ITNO
            ItemColumns.Add(new ColSpec { INX = 1, Width = 120, Header = "الكود", strAlignment = strCenter });// CODE
           

            ItemColumns.Add(new ColSpec { INX = 2, Width = 300, Header = "الوصف", strAlignment = strCenter });//desc
            ItemColumns.Add(new ColSpec { INX = 3, Width = 40, Header = "الكمية", strAlignment = strCenter });//qty

            ItemColumns.Add(new ColSpec { INX = 4, Width = 50, Header = "الوحدة", strAlignment = strCenter });//unite
            ItemColumns.Add(new ColSpec { INX = 5, Width = 70, Header = "السعر", strAlignment = strCenter });//unit price
            ItemColumns.Add(new ColSpec { INX = 6, Width = 100, Header = "الإجمالي", strAlignment = strCenter });//total

            ItemColumns.Add(new ColSpec { INX = 7, Width = 60, Header = "%الضريبة", strAlignment = strCenter });//vat %
            ItemColumns.Add(new ColSpec { INX = 8, Width = 100, Header = "مبلغ الضريبة", strAlignment = strCenter });//value
            ItemColumns.Add(new ColSpec { INX = 9, Width = 150, Header = "الإجمالي بالضريبة", strAlignment = strCenter });

            _Y = DrawTableHeader(e, _Y, ItemColumns, 26, HeaderFont);

            // Fills up to MAXA4INVLIN slots starting at the shared CurrentLine, so a later page
            // resumes where the previous one stopped.
            for (int i = 0; i < MAXA4INVLIN; i++)

            {
                try
                {

                    // A row with an empty first cell is not drawn; CurrentLine moves past it
                    // without using up a line of the page.
                    if (dgTransactionDetails[0, prSetting.CurrentLine].Value != null && dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString() != "")
                    {

                        List<object> Items = new List<object>();

                        Items.Add(dgTransactionDetails[0, prSetting.CurrentLine].Value);
                        Items.Add(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value?.ToString() ?? "");
                        Items.Add(dgTransactionDetails["Description", prSetting.CurrentLine].Value?.ToString() ?? "");
                        Items.Add(dgTransactionDetails["Qty", prSetting.CurrentLine].Value ?? "");
                        Items.Add(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value ?? "");

                        decimal vatVALUE = 0;

                        decimal LineVAT = 0;

                        decimal LineValueSum = 0;

                        decimal Price = 0;

                        decimal Qty = 0;

                        decimal.TryParse(dgTransactionDetails["Price", prSetting.CurrentLine].Value?.ToString(),out Price);

                        decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value?.ToString(), out Qty);

                        decimal.TryParse(dgTransactionDetails["VAT", prSetting.CurrentLine].Value?.ToString(), out LineVAT);

                  

                        Items.Add(Price.ToString("n"));

                        // Untaxed line amount, Price times Qty: in the example below, 50 × 3 =
                        // 150.00.
                        Items.Add((Price*Qty).ToString("n"));

                        LineValueSum = (Price + vatVALUE) * Qty;

                        // VAT is worked out per unit. A blank or unparsable Price, Qty or VAT cell
                        // counts as 0. For example, Price 50, VAT 15 and Qty 3 give 7.50 VAT per
                        // unit, 22.50 VAT on the line and a line total of 172.50.
                        if (LineVAT > 0)
                            vatVALUE = (Price * LineVAT) / 100;

                        else
                            vatVALUE = 0;


                        LineValueSum = (Price + vatVALUE) * Qty;

                        Items.Add(LineVAT.ToString()+"%");

                        // This column shows the line's VAT, the per-unit VAT multiplied by Qty.
                        Items.Add((vatVALUE * Qty).ToString("n"));

                        Items.Add(LineValueSum.ToString("n"));
                        // PTotal holds the VAT-inclusive sum of every line drawn so far in this
                        // job.
                        PTotal += LineValueSum;

                        prSetting.CurrentLine++;

                        // Print_Body returns the height of the row, which moves _Y down to the
                        // next row.
                        _Y += Print_Body(e, _Y, ItemColumns, Items, BodyFont);

                    }
                    else
                    {
                        prSetting.CurrentLine++;
                        i--;
                    }
                }
                catch
                {

                }
            }

            StringFormat strRight = new StringFormat();
            strRight.Alignment = StringAlignment.Far;
            if (prSetting.CurrentPage == PageCount)
            {

                _Y += 25;
                _Y = Print_A4_Invoice_Summary(e, _Y);

                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // On earlier pages the VAT-inclusive running total so far is printed below the
                // table as a carried subtotal.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), Brushes.Black, 110, _Y + 35, strCenter);
                prSetting.CurrentPage += 1;
            }

          

            // The extra invoice lines are printed only for operation IDs 3, 4, 7 and 20, and they
            // appear on every page.
            if (TrHD.Operation_ID == 3 || TrHD.Operation_ID == 4 || TrHD.Operation_ID == 7 || TrHD.Operation_ID == 20)
                _Y = Print_Invoice_Lines(e, _Y);


            stObj.Print_A4_Footer(e);

        }

   

      

    }
}

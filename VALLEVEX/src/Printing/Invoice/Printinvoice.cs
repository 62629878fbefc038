/*
 * Lays out invoice pages for System.Drawing printing in five forms: an A4 customer form drawn
 * partly through the helper stObj, two forms that write values at fixed coordinates on an 850 by
 * 1100 sheet, and two narrow forms fed from TrDt. Elvalia and BrinetecPOS hook pd's BeginPrint and
 * PrintPage events themselves; the other classes override a method of their base class that
 * receives PrintPageEventArgs. Paging state lives in fields that outlast a single page, either
 * prSetting.CurrentLine and CurrentPage or the cl, cm and cn fields of c320Struct, so each page
 * resumes where the last one stopped. The last page clears that state and PTotal so the next print
 * job starts again at the first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

using VALLEVEX.Tools;
using Entity;
using System.Data.SqlClient;
using System.Net.NetworkInformation;


namespace VALLEVEX.Printing.Invoice
{
    /// <summary>
    /// A4 customer invoice that sets up stObj, draws header blocks and an item table, and on the
    /// last page adds the totals area.
    /// </summary>
    public class cA4Cust : CA4Stuct
    {
        
        /// <summary>
        /// Draws one page: header, account block, optional title bar, column header and up to
        /// MAXA4INVLIN item rows. It then draws either the closing blocks on the last page or a
        /// running subtotal on earlier pages.
        /// </summary>
        public override void Ar2(PrintPageEventArgs e)
        {


            #region Header
            // stObj draws the header pieces below, so it needs the transaction header and QR
            // before any of its Print_ calls run.
            stObj.TrHD = TrHD;
            stObj.QR = QR;

            int beginingHeight = 0;

            // A4PHD 0, 1 and 3 draw the supplier header with arguments 5, 3 and 7, and the
            // returned height becomes the next start. Case 2 draws nothing and starts at A4TPMRG.
            // Any other value leaves the start at 0.
            switch (A4PHD)
            {

                case 0:
                    beginingHeight = stObj.Print_Supplier_Header(5, e);
                    break;
                case 1:
                    beginingHeight = stObj.Print_Supplier_Header(3, e);
                    break;
                case 2:
                    beginingHeight = A4TPMRG;
                    break;
                case 3:
                    beginingHeight = stObj.Print_Supplier_Header(7, e);
                    break;
            }




            #region Customer Section
            // Customer, payment and balance are handed to stObj here, before the header and
            // account drawing below.
            stObj.Customer = Customer;
            stObj.FirstPayment = FirstPayment;

            stObj.BALANCE = BALANCE;
            #endregion

            #endregion
            // Counts item rows whose column 1 is not null and whose column 0 is not empty. Only
            // that count decides the page count, so blank grid rows add no pages.
            int ctr = 0;

            for (int Cnt = 0; Cnt < dgTransactionDetails.Rows.Count; Cnt++)
            {
                if (dgTransactionDetails[1, Cnt].Value != null && dgTransactionDetails[0, Cnt].Value.ToString() != "")
                {

                    ctr++;

                }


            }

            // Despite its name, Total_Lines holds the page count from GetNumberPages. It is
            // compared with prSetting.CurrentPage further down to detect the last page.
            int Total_Lines = prSetting.GetNumberPages(ctr);

            // The last-page branch later sets HasMorePages to false, so this value only matters on
            // earlier pages.
            if (Total_Lines > 1) e.HasMorePages = true;
            else e.HasMorePages = false;
            beginingHeight += 10;

            #region Tansaction Details header

            if (AppSetting.CusA4St2)
            {

                // Style 2 draws the title first. The invoice header and the account info then both
                // start at the same height hBegin, so they sit side by side.
                beginingHeight = stObj.Print_A4_Doc_Title_Style2(e, beginingHeight, CA4St2fnt);
                int hBegin = beginingHeight;

                int newHeight1 = stObj.Print_A4_Invoice_Header_Style2(e, hBegin, CA4St2fnt);
                int newHeight2 = Print_Account_Info_Style2(e, hBegin, CA4St2fnt);

                // The next block starts below the taller of the two. For example, if the header
                // ends at 320 and the account info at 340, drawing continues at 340.
                if (newHeight1 > newHeight2) beginingHeight = newHeight1; else beginingHeight = newHeight2;

            }
            else
            {



                // Classic style stacks the invoice header and then a three-column account table
                // 163 + 340 + 163 = 666 wide.
                beginingHeight = stObj.Print_A4_Invoice_Header(e, beginingHeight);


                List<cPrintInvoice.ColSpec> ccSp = new List<cPrintInvoice.ColSpec>();
                ccSp.Add(new cPrintInvoice.ColSpec() { INX = 0, Width = 163, Header = "الوصف", strAlignment = strCenter });
                ccSp.Add(new cPrintInvoice.ColSpec() { INX = 1, Width = 340, Header = "القيمة", strAlignment = strCenter });
                ccSp.Add(new cPrintInvoice.ColSpec() { INX = 2, Width = 163, Header = "Description", strAlignment = strCenter });

                beginingHeight = Print_Account_Info(e, beginingHeight, ccSp);

            }

            int InvWidth;

            // The title bar is drawn only for a non-blank title. It is a 20-high gray band across
            // the paper width minus both margins, with the text aligned right 10 inside the right
            // margin. Advancing 35 leaves a 15 gap under the band.
            if (TrHD.Transaction_Title.Trim() != "")
            {
                InvWidth = e.PageSettings.PaperSize.Width - (RMargin + LMargin);
                e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(LMargin, beginingHeight, InvWidth, 20));
                e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, beginingHeight, InvWidth, 20));
                e.Graphics.DrawString(TrHD.Transaction_Title, INVLINFNT, Brushes.Black, e.PageSettings.PaperSize.Width - RMargin - 10, beginingHeight, strRight);
                beginingHeight = beginingHeight + 35;
            }

            // Column specs are added in print order and INX follows that order. Each later
            // column's INX shifts by one for each optional column shown. With bonus and VAT both
            // on, price is 6, VAT 7 and total 8; with neither, price is 5 and total 6.
            List<cPrintInvoice.ColSpec> csSp = new List<cPrintInvoice.ColSpec>();
            csSp.Add(new cPrintInvoice.ColSpec() { INX = 0, Width = 35, Header = "م", strAlignment = strCenter });
            csSp.Add(new cPrintInvoice.ColSpec() { INX = 1, Width = Code_Filed_Size, Header = "الكود", strAlignment = strCenter });
            csSp.Add(new cPrintInvoice.ColSpec() { INX = 2, Width = Desc_Filed_Size, Header = "الوصف", strAlignment = strCenter });
            csSp.Add(new cPrintInvoice.ColSpec() { INX = 3, Width = Qty_Filed_Size, Header = "الكمية", strAlignment = strCenter });
            csSp.Add(new cPrintInvoice.ColSpec() { INX = 4, Width = 46, Header = "الوحدة", strAlignment = strCenter });

            bool showBonus = false;

            // Bonus is shown only when the setting for the invoice's direction is on. That means
            // purchase invoices with InBonus, or sales invoices with OutBonus; a sales invoice
            // with only InBonus shows none.
            if (AppSetting.InBonus || AppSetting.OutBonus)
            {
                if (InvoiceTools.ISPURCHASEINVOICE(TrHD.Operation_ID) && AppSetting.InBonus) showBonus = true;
                else if (InvoiceTools.ISSALESINVOICE(TrHD.Operation_ID) && AppSetting.OutBonus) showBonus = true;
                else showBonus = false;
            }

            int bonusCols = 0;

            if (showBonus)
            {
                csSp.Add(new cPrintInvoice.ColSpec() { INX = 5, Width = Qty_Filed_Size, Header = "بونص", strAlignment = strCenter });
                bonusCols++;
            }

            csSp.Add(new cPrintInvoice.ColSpec() { INX = 5 + bonusCols, Width = Price_Filed_Size, Header = "السعر", strAlignment = strCenter });

            var colIndex = 6 + bonusCols;

            if (VAT.VATOBJ.ISVAT)
            {
                csSp.Add(new cPrintInvoice.ColSpec() { INX = colIndex, Width = 50, Header = "الضريبة", strAlignment = strCenter });
                colIndex++;
            }

            csSp.Add(new cPrintInvoice.ColSpec() { INX = colIndex, Width = Total_Price_Size, Header = "الإجمالي", strAlignment = strCenter });

            // Draws the column header row with a row height of 26 and returns the height where
            // item rows begin.
            beginingHeight = DrawTableHeader(e, beginingHeight, csSp, 26, HeaderFont);
            #endregion
            #region Transaction Details data
            // Each page makes MAXA4INVLIN attempts. Once CurrentLine passes the last grid row, the
            // indexer throws and the catch advances CurrentLine, so the remaining attempts draw
            // nothing.
            for (int I = 0; I < MAXA4INVLIN; I++)
            {
                // startLine lets the catch tell whether CurrentLine was already advanced. A
                // failure inside Print_Body, after the increment, then does not skip the following
                // row too.
                int startLine = prSetting.CurrentLine;
                try
                {
                    if (dgTransactionDetails[0, prSetting.CurrentLine].Value != null && dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString() != "")
                    {
                        // ItmVal must follow csSp order: number, code, description, quantity,
                        // unit, optional bonus, price, optional VAT percent, total.
                        List<object> ItmVal = new List<object>();
                        ItmVal.Add(dgTransactionDetails[0, prSetting.CurrentLine].Value);
                        ItmVal.Add(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString());



                        var itemDesc = "";
                        var Regsno = "";
                        itemDesc = dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString();
                        // The register number gets a " - " prefix and is appended to the
                        // description only in pharma mode.
                        if (dgTransactionDetails["RegisterNO", prSetting.CurrentLine].Value != null &&
                         dgTransactionDetails["RegisterNO", prSetting.CurrentLine].Value.ToString() != "")
                            Regsno = " - " + dgTransactionDetails["RegisterNO", prSetting.CurrentLine].Value.ToString();

                        if (AppSetting.isPharma)
                            ItmVal.Add(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString() + Regsno);
                        else
                            ItmVal.Add(itemDesc);

                        ItmVal.Add(dgTransactionDetails["Qty", prSetting.CurrentLine].Value);
                        ItmVal.Add(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value);

                        decimal vatAmt = 0;
                        decimal VatPer = 0, Total = 0, price = 0, Qty = 0, bonusValue = 0;

                        if (showBonus)
                        {
                            // A null bonus cell prints 0. A cell that does not parse also leaves
                            // bonusValue at 0, because TryParse sets its out value to 0 on
                            // failure.
                            if (dgTransactionDetails["bonus", prSetting.CurrentLine].Value != null)
                                Decimal.TryParse(dgTransactionDetails["bonus", prSetting.CurrentLine].Value.ToString(), out bonusValue);
                            else
                                bonusValue = 0;

                            ItmVal.Add(bonusValue);
                        }

                        // Unparsable price, quantity or VAT text becomes 0. A null cell throws on
                        // ToString, and the row is then skipped through the catch.
                        Decimal.TryParse(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), out price);
                        Decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out Qty);
                        Decimal.TryParse(dgTransactionDetails["VAT", prSetting.CurrentLine].Value.ToString(), out VatPer);

                        ItmVal.Add(price.ToString(A4PRCFRM));
                        Total = (price + vatAmt) * Qty;
                        // VAT is charged per unit as price times percent over 100, and the line
                        // total includes it. For example, price 50, VAT 15 and quantity 3 give a
                        // VAT of 7.5 and a total of (50 + 7.5) * 3 = 172.5.
                        if (VatPer > 0)
                        {
                            vatAmt = price * VatPer / 100;
                        }
                        else
                        {
                            vatAmt = 0;
                        }
                        Total = (price + vatAmt) * Qty;

                        if (VAT.VATOBJ.ISVAT)
                            ItmVal.Add(VatPer.ToString() + "%");
                        ItmVal.Add(Total.ToString(A4TOTFRM));
                        // PTotal runs across pages and is only cleared on the last page. Earlier
                        // pages print it as a carried subtotal.
                        PTotal = (PTotal + Total);




                        // CurrentLine is advanced before drawing, so an exception in Print_Body
                        // does not make the same row print again.
                        prSetting.CurrentLine++;
                        beginingHeight += Print_Body(e, beginingHeight, csSp, ItmVal, BodyFont);

                    }
                }
                catch
                {
                    if (prSetting.CurrentLine == startLine) prSetting.CurrentLine++;
                }

            }
            #endregion
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;
            // Closing blocks are drawn only when this page number equals the page count found
            // above.
            if (prSetting.CurrentPage == Total_Lines)
            {
                int ImgHeight = 0;
                beginingHeight += 25;

                // In the unbordered layout, car and driver info and extra logos at location 0
                // start at the same height, tempHeight. The summary, first payment and notes then
                // stack below.
                if (!AppSetting.InvSumTB)
                {
                    int tempHeight = beginingHeight;
                    beginingHeight = Print_Car_Driver_Info(e, tempHeight, BodyFont);
                    if (ExLogLoc == 0) Print_Extra_Logos(e, tempHeight);
                    beginingHeight = Print_A4_Invoice_Summary(e, beginingHeight);
                    beginingHeight = Print_FirstPayment(e, beginingHeight);
                    beginingHeight = Print_ExtNotes(e, beginingHeight);

                    // The QR goes under the notes, or with A4QRATOTAL beside the totals, 10 above
                    // where they start. Either way the page continues below whichever ends lower.
                    if (!AppSetting.A4QRATOTAL) ImgHeight = Print_A4_QR_EndPage(e, beginingHeight, 'C');
                    else ImgHeight = Print_A4_QR_EndPage(e, tempHeight - 10, 'C');

                    if (beginingHeight < ImgHeight) beginingHeight = ImgHeight;
                }
                else
                {
                    // The bordered layout draws the QR at the height where the notes start. The
                    // notes are therefore laid out at the same vertical position as the QR.
                    beginingHeight = Print_A4_Invoice_SummaryWithBorder(e, beginingHeight);
                    beginingHeight = Print_FirstPayment(e, beginingHeight);
                    ImgHeight = Print_A4_QR_EndPage(e, beginingHeight, 'L');
                    beginingHeight = Print_ExtNotes(e, beginingHeight);



                }

                // Extra lines are placed from ImgHeight, the bottom returned by the QR drawing,
                // rather than from beginingHeight.
                beginingHeight = Print_A4_Invoice_Extra_Lines(e, ImgHeight);

                e.HasMorePages = false;

                // Paging state and PTotal are cleared so the next print of this object starts at
                // page 1, row 0, with a zero total.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {

                // On pages other than the last, the running total is printed unformatted at x 110,
                // 35 below the last row.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10), Brushes.Black, 110, beginingHeight + 35, strCenter);
                prSetting.CurrentPage = prSetting.CurrentPage + 1;
            }

            // The condition is true when Operation_ID is 3, 4, 7, 20 or 13; for every other value
            // the invoice lines are skipped.
            if (!(TrHD.Operation_ID != 3 &&
                TrHD.Operation_ID != 4 &&
                TrHD.Operation_ID != 7 && TrHD.Operation_ID != 20) || TrHD.Operation_ID == 13) beginingHeight = Print_Invoice_Lines(e, beginingHeight);

            // A nonzero ExLogLoc places the logos after all other content. Location 0 was drawn
            // earlier, and only in the unbordered layout.
            if (ExLogLoc != 0) Print_Extra_Logos(e, beginingHeight);

            // The footer is drawn on every page.
            stObj.Print_A4_Footer(e);
        }
    }



    /// <summary>
    /// Writes values at fixed coordinates on an 850 by 1100 sheet, 15 rows per page, from a grid or
    /// a table.
    /// </summary>
    public class Elvalia : cPrintInvoice
    {

        public override void Print(List<TransactionDT> lst)
        {

        }

        #region object
        /// <summary>
        /// The events are wired once per object, so every Print call on it goes through
        /// pd_BeginPrint and Print_Doc.
        /// </summary>
        public Elvalia()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);

        }
        /// <summary>
        /// Copies are set only for a positive value; otherwise the printer setting stays as it is.
        /// </summary>
        public override void Print(DataGridView dg)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            prSetting.LinesInPage = 15;
            dgTransactionDetails = dg;
            pd.Print();
        }
        /// <summary>
        /// The table is kept in dt, and the pages read it through the grid built below.
        /// </summary>
        public override void Print(DataTable dtRow)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            prSetting.LinesInPage = 15;
            dt = dtRow;
            // The page handlers read the grid, so the table is shown through one.
            dgTransactionDetails = new DataGridView();
            dgTransactionDetails.BindingContext = new BindingContext();
            dgTransactionDetails.DataSource = dt;
            pd.Print();
        }



        decimal VATLIN = 0;
        decimal INVTOTAL = 0;
        #endregion
        #region events
        /// <summary>
        /// Runs once per print job before the first page. It sets the printer and the paper size,
        /// which is in hundredths of an inch (8.5 by 11 inches). It then counts the qualifying rows
        /// the same way cA4Cust does and stores the page count in PageNo.
        /// </summary>
        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("11 INC", 850, 1100);
            int Cnt = 0;
            for (int I = 0; I < dgTransactionDetails.Rows.Count; I++)
            {
                if (dgTransactionDetails[1, I].Value != null && dgTransactionDetails[0, I].Value.ToString() != "")
                {

                    Cnt++;

                }


            }
            PageNo = prSetting.GetNumberPages(Cnt);
        }

        private void Print_Doc(object sender, PrintPageEventArgs e)
        {

            // Any language other than 'E' uses the Arabic layout.
            switch (GSingleTone.LANG)
            {
                case 'A':
                    Ar(e);
                    break;
                case 'E':
                    En(e);
                    break;
                default:
                    Ar(e);
                    break;
            }
        }
        #region Lang
        private void Ar(PrintPageEventArgs e)
        {

            // HasMorePages is true whenever the job has more than one page; the last-page branch
            // below turns it off.
            if (PageNo > 1) e.HasMorePages = true;
            else e.HasMorePages = false;

            // Every position is written as LMARGIN + x and y + Tstartpoint, so the whole form
            // shifts by changing two values. For example, the date lands at x 777 and y 152.
            int LMARGIN = -10;
            int Tstartpoint = -25;
            int date_Y = 177;
            int CUST_R = 208;
            int CUST_Adr = 236;
            int INVNO_Y = 263;


            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            StringFormat strFormat2 = new StringFormat();
            strFormat2.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, LMARGIN + 787, date_Y + Tstartpoint, strCenter);

            // The document number is the operation name followed directly by book ID, a slash and
            // transaction number.
            e.Graphics.DrawString(TrHD.Operation_Name + TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString(), new Font("Thoma", 12), Brushes.Black, 452, date_Y + Tstartpoint, strCenter);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), Brushes.Black, 80, 150, strFormat);
            e.Graphics.DrawString(TrHD.Cr_Account_ID + ":" + TrHD.Cr_Account_Name, new Font("Segoe UI", 12), Brushes.Black, 433, CUST_R + Tstartpoint);

            e.Graphics.DrawString(Customer.Customer_Name, new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 807, CUST_R + Tstartpoint, strRight);
            e.Graphics.DrawString(Customer.Customer_Mobile, new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 177, CUST_R + Tstartpoint, strCenter);

            e.Graphics.DrawString(Customer.Customer_Address, new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 807, CUST_Adr + Tstartpoint, strRight);

            // VATLIN and INVTOTAL are cleared at the start of every page.
            VATLIN = 0;
            INVTOTAL = 0;
            // Rows start at 334 and move down 25 each. With 15 rows, the last one is at 334 + 14 *
            // 25 = 684, drawn at 659 after the -25 shift.
            int Ypos = 334;
            for (int I = 0; I < prSetting.LinesInPage; I++)
            {
                // Stops at the end of the rows or at the grid's placeholder new row, which holds
                // no item.
                if (prSetting.CurrentLine >= dgTransactionDetails.Rows.Count || dgTransactionDetails.Rows[prSetting.CurrentLine].IsNewRow) break;
                try
                {

                    // The row number is CurrentLine + 1, so numbering continues across pages.
                    e.Graphics.DrawString((prSetting.CurrentLine + 1).ToString(), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 870, Ypos + Tstartpoint, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 799, Ypos + Tstartpoint, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString(), new Font("Thoma", 12), Brushes.Black, LMARGIN + 688, Ypos + Tstartpoint, strFormat2);
                    e.Graphics.DrawString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 322, Ypos + Tstartpoint, strFormat);
                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 413, Ypos + Tstartpoint, strFormat);

                    decimal VATAmt = 0;
                    decimal VatPer = 0, SalesPrice = 0, Qty = 0, Disc = 0;
                    decimal Total = 0;
                    SalesPrice = 0;
                    Decimal.TryParse(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), out SalesPrice);
                    Decimal.TryParse(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), out Qty);
                    Decimal.TryParse(dgTransactionDetails["VAT", prSetting.CurrentLine].Value.ToString(), out VatPer);
                    Total = (SalesPrice + VATAmt) * Qty;

                    // This uses the same per-unit VAT formula as cA4Cust. VATLIN adds VAT times
                    // quantity for this page's rows.
                    if (VatPer > 0)
                    {
                        VATAmt = SalesPrice * VatPer / 100;
                        VATLIN = VATLIN + VATAmt * Qty;
                    }
                    else
                    {
                        VATAmt = 0;
                    }
                    Total = (SalesPrice + VATAmt) * Qty;

                    // The "0.#" format keeps at most one decimal, so 12.34 prints as 12.3 and 5 as
                    // 5.
                    e.Graphics.DrawString(SalesPrice.ToString("0.#"), new Font("Segoe UI", 10), Brushes.Black, LMARGIN + 255, Ypos + Tstartpoint, strFormat);
                    e.Graphics.DrawString(VATAmt.ToString("0.#"), new Font("Segoe UI", 10), Brushes.Black, LMARGIN + 177, Ypos + Tstartpoint, strFormat);
                    e.Graphics.DrawString(Total.ToString("0.#"), new Font("Segoe UI", 10), Brushes.Black, LMARGIN + 102, Ypos + Tstartpoint, strFormat);
                    Ypos += 25;
                    PTotal = (PTotal + Total);
                    prSetting.CurrentLine++;
                }
                catch
                {
                    Ypos += 25;
                    prSetting.CurrentLine++;
                }
            }


            StringFormat strFormat3 = new StringFormat();
            strFormat3.Alignment = StringAlignment.Far;
            // Last-page totals come from the transaction header TrHD rather than from sums over
            // the printed rows. Raising Tstartpoint by 5 shifts them to y + -20.
            if (prSetting.CurrentPage == PageNo)
            {

                Tstartpoint = Tstartpoint + 5;
                e.Graphics.DrawString(TrHD.Transaction_Total.ToString("n"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 118, 838 + Tstartpoint, strCenter);
                e.Graphics.DrawString(TrHD.VATLIN.ToString("n"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 118, 874 + Tstartpoint, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("n"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 118, 940 + Tstartpoint, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString("n"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 118, 980 + Tstartpoint, strCenter);
                e.HasMorePages = false;

                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {

                // Earlier pages print the running total at x 745 and y 880.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, LMARGIN + 755, 905 + Tstartpoint, strCenter);
                prSetting.CurrentPage = prSetting.CurrentPage + 1;
            }

        }
        private void En(PrintPageEventArgs e)
        {

        }





        #endregion

        #endregion
    }



    /// <summary>
    /// Fixed form fed from a TransactionDT list. pd_BeginPrint and Ar read DT, which a grid or
    /// a table is turned into, as c320Struct does.
    /// </summary>
    public class BrinetecPOS : cPrintInvoice
    {
        /// <summary>
        /// Holds the rows being printed; each Print overload fills it before pd.Print.
        /// </summary>
        List<TransactionDT> DT;
        public override void Print(List<TransactionDT> lst)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            DT = lst;
            pd.Print();
        }

        #region object
        public BrinetecPOS()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);

        }
        /// <summary>
        /// The grid is converted to DT before printing, since the page drawing reads DT only.
        /// </summary>
        public override void Print(DataGridView dg)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dgTransactionDetails = dg;
            DT = InvoiceTools.getObjectList(dg);
            pd.Print();
        }
        public override void Print(DataTable dtRow)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dt = dtRow;
            dgTransactionDetails = new DataGridView();
            dgTransactionDetails.BindingContext = new BindingContext();
            dgTransactionDetails.DataSource = dt;
            DT = InvoiceTools.getObjectList(dgTransactionDetails);
            pd.Print();
        }


        decimal VATLIN = 0;
        decimal INVTOTAL = 0;
        #endregion
        #region events
        /// <summary>
        /// PageNo comes from DT.Count, so every entry counts toward pages; no rows are filtered out
        /// as they are for Elvalia.
        /// </summary>
        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("11 INC", 850, 1100);
            PageNo = prSetting.GetNumberPages(DT.Count);
        }

        private void Print_Doc(object sender, PrintPageEventArgs e)
        {

            switch (GSingleTone.LANG)
            {
                case 'A':
                    Ar(e);
                    break;
                case 'E':
                    En(e);
                    break;
                default:
                    Ar(e);
                    break;
            }
        }
        #region Lang
        private void Ar(PrintPageEventArgs e)
        {

            // HasMorePages starts true for multi-page jobs and is turned off on the last page
            // below.
            if (PageNo > 1) e.HasMorePages = true;
            else e.HasMorePages = false;

            int LMARGIN = -10;
            int Tstartpoint = -20;
            int date_Y = 216;
            int CUST_R = 248;
            int CUST_Adr = 287;
            int INVNO_Y = 295;


            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            StringFormat strFormat2 = new StringFormat();
            strFormat2.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), Brushes.Black, LMARGIN + 728, date_Y + Tstartpoint, strCenter);

            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, LMARGIN + 629, date_Y + Tstartpoint, strCenter);
            e.Graphics.DrawString(TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString(), new Font("Thoma", 12), Brushes.Black, 484, date_Y + Tstartpoint, strCenter);


            // The customer fields are skipped when there is no customer. The mobile number prints
            // on the date row.
            if (Customer != null)
            {

                e.Graphics.DrawString(Customer.Customer_Name, new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 669, CUST_R + Tstartpoint, strRight);
                e.Graphics.DrawString(Customer.Customer_Mobile, new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 354, date_Y + Tstartpoint, strCenter);
            }


            VATLIN = 0;
            INVTOTAL = 0;
            int Ypos = 370;
            for (int I = 0; I < prSetting.LinesInPage; I++)
            {
                // Rows stop when DT runs out; the page count alone decides whether another page
                // follows.
                if (prSetting.CurrentLine >= DT.Count) break;
                try
                {

                    e.Graphics.DrawString((prSetting.CurrentLine + 1).ToString(), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 59, Ypos + Tstartpoint, strCenter);
                    e.Graphics.DrawString(DT[prSetting.CurrentLine].Item_Code, new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 157, Ypos + Tstartpoint, strCenter);
                    e.Graphics.DrawString(DT[prSetting.CurrentLine].ItemDescription, new Font("Thoma", 12), Brushes.Black, LMARGIN + 531, Ypos + Tstartpoint, strFormat2);
                    e.Graphics.DrawString(DT[prSetting.CurrentLine].Item_qty.ToString("0.#"), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 590, Ypos + Tstartpoint, strCenter);

                    decimal VATAmt = 0;
                    decimal VatPer = 0, Total = 0, SalesPrice = 0, Qty = 0, Disc = 0;

                    // Lines here carry no VAT: total is price times quantity. For example, 12.5 *
                    // 4 gives 50.
                    SalesPrice = DT[prSetting.CurrentLine].Item_Price;
                    Qty = DT[prSetting.CurrentLine].Item_qty;
                    Total = SalesPrice * Qty;

                    e.Graphics.DrawString(SalesPrice.ToString("0.#"), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 669, Ypos + Tstartpoint, strCenter);
                    e.Graphics.DrawString(Total.ToString("0.#"), new Font("Segoe UI", 12), Brushes.Black, LMARGIN + 767, Ypos + Tstartpoint, strCenter);
                    Ypos += 25;
                    PTotal = (PTotal + Total);
                    prSetting.CurrentLine++;
                }
                catch
                {

                }
            }


            StringFormat strFormat3 = new StringFormat();
            strFormat3.Alignment = StringAlignment.Far;
            if (prSetting.CurrentPage == PageNo)
            {


                // The last page prints PTotal, the discount, the user name, and the net as PTotal
                // minus the discount (200 - 20 = 180). It also prints the header VAT and
                // Transaction_Amount plus VATLIN as the amount due.
                Tstartpoint = Tstartpoint + 10;
                e.Graphics.DrawString(PTotal.ToString("0.#"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 767, 818 + Tstartpoint, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("0.#"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 767, 854 + Tstartpoint, strCenter);
                e.Graphics.DrawString(TrHD.UserFullName, new Font("Thoma", 12), Brushes.Black, LMARGIN + 137, 854 + Tstartpoint, strRight);
                e.Graphics.DrawString((PTotal - TrHD.Transaction_Discount).ToString("0.#"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 767, 885 + Tstartpoint, strCenter);
                e.Graphics.DrawString(TrHD.VATLIN.ToString("0.#"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 767, 921 + Tstartpoint, strCenter);
                e.Graphics.DrawString((TrHD.Transaction_Amount + TrHD.VATLIN).ToString("0.#"), new Font("Thoma", 12), Brushes.Black, LMARGIN + 767, 956 + Tstartpoint, strCenter);

                // The amount in words uses the same sum as the amount due above, with the currency
                // from cTools.
                ToWord TOWord = new ToWord((TrHD.Transaction_Amount + TrHD.VATLIN), VALLEVEX.Tools.cTools.getCurrency());
                e.Graphics.DrawString(TOWord.ConvertToArabic(), new Font("Traditional Arabic", 11, FontStyle.Bold), Brushes.Black, LMARGIN + 531, 956 + Tstartpoint, strFormat2);

                e.HasMorePages = false;

                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {

                // Earlier pages print the running total at x 745 and y 885, then move to the next
                // page number.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, LMARGIN + 755, 905 + Tstartpoint, strCenter);
                prSetting.CurrentPage = prSetting.CurrentPage + 1;
            }

        }
        private void En(PrintPageEventArgs e)
        {

        }





        #endregion

        #endregion
    }


    /// <summary>
    /// Narrow form that prints up to 10 TrDt rows per page, with code, description, quantity,
    /// price, VAT and total.
    /// </summary>
    public class c320VAT3A : c320Struct
    {
        public override void Ar(PrintPageEventArgs e)
        {

            StringFormat strFormat = new StringFormat();

            StringFormat strFormat2 = new StringFormat();
            strFormat2.Alignment = StringAlignment.Far;

            strFormat.Alignment = StringAlignment.Center;
            // The VAT320HD resource image is drawn under the header on the first page only.
            Image Inv320 = VALLEVEX.Properties.Resources.VAT320HD;

            // More pages are requested while cl is below TrDt.Count. The completion branch below
            // clears this once all rows are printed.
            if (cl < TrDt.Count) e.HasMorePages = true;
            else e.HasMorePages = false;
            // When cm is 1, the header and image are drawn and rows start 15 below them. Setting
            // cm to 2 makes later pages start at 10 with no header.
            if (cm == 1)
            {
                cn = Print_Inv_HD(e);
                e.Graphics.DrawImage(Inv320, 0, cn);
                cn = cn + 15;
                cm = 2;
            }
            else
            {
                cn = 10;
            }
            // Each page makes at most 10 attempts. An entry with a null Item_Code still advances
            // cl and uses one of them.
            for (int I = 0; I < 10; I++)
            {

                if (cl >= TrDt.Count) break;

                try
                {
                    if (TrDt[cl].Item_Code != null)
                    {
                        // The code prints on one line and the description 15 lower. Moving back up
                        // 7 puts the numbers between them, and adding 20 gives each row a height
                        // of 15 - 7 + 20 = 28.
                        e.Graphics.DrawString(TrDt[cl].Item_Code, new Font("Traditional Arabic", 9, System.Drawing.FontStyle.Bold), Brushes.Black, 220, cn, strCenter);
                        cn += 15;
                        e.Graphics.DrawString(TrDt[cl].ItemDescription, new Font("Traditional Arabic", 9, System.Drawing.FontStyle.Bold), Brushes.Black, 260, cn, strRight);
                        cn -= 7;
                        e.Graphics.DrawString(TrDt[cl].Item_qty.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 140, cn, strCenter);
                        e.Graphics.DrawString(TrDt[cl].Item_Price.ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 104, cn, strCenter);
                        e.Graphics.DrawString(TrDt[cl].VATAMT.ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 66, cn, strCenter);
                        // The line total includes VAT: (price + VATAMT) * quantity. For example,
                        // (10 + 1.5) * 2 prints as 23.00 with the "n" format.
                        e.Graphics.DrawString(((TrDt[cl].Item_Price + TrDt[cl].VATAMT) * TrDt[cl].Item_qty).ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 25, cn, strCenter);
                        cn = cn + 20;
                        cl++;
                    }
                    else cl++;

                }
                catch
                {

                }

            }
            // After the last row, Print_Inv_Dt draws below it at cn. cn, cl and cm are then reset
            // to 150, 0 and 1, so the next job starts with a header.
            if (cl >= TrDt.Count)
            {
                Print_Inv_Dt(e, cn);
                cn = 150;
                cl = 0;
                cm = 1;
                e.HasMorePages = false;
            }
        }
    }

    /// <summary>
    /// Same paging as c320VAT3A but without the code and VAT columns, using the _320VAT4HD image.
    /// </summary>
    public class c320VAT4 : c320Struct
    {
        public override void Ar(PrintPageEventArgs e)
        {

            StringFormat strFormat = new StringFormat();

            StringFormat strFormat2 = new StringFormat();
            strFormat2.Alignment = StringAlignment.Far;

            strFormat.Alignment = StringAlignment.Center;
            Image Inv320 = VALLEVEX.Properties.Resources._320VAT4HD;

            if (cl < TrDt.Count) e.HasMorePages = true;
            else e.HasMorePages = false;
            if (cm == 1)
            {
                cn = Print_Inv_HD(e);
                e.Graphics.DrawImage(Inv320, 0, cn);
                cn = cn + 15;
                cm = 2;
            }
            else
            {
                cn = 10;
            }
            for (int I = 0; I < 10; I++)
            {

                if (cl >= TrDt.Count) break;

                try
                {
                    if (TrDt[cl].Item_Code != null)
                    {

                        e.Graphics.DrawString(TrDt[cl].ItemDescription, new Font("Traditional Arabic", 9, System.Drawing.FontStyle.Bold), Brushes.Black, 240, cn, strRight);

                        e.Graphics.DrawString(TrDt[cl].Item_qty.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 110, cn, strCenter);
                        e.Graphics.DrawString(TrDt[cl].Item_Price.ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 72, cn, strCenter);
                        e.Graphics.DrawString((TrDt[cl].Item_Price * TrDt[cl].Item_qty).ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 25, cn, strCenter);
                        cn = cn + 20;
                        cl++;
                    }
                    else cl++;

                }
                catch
                {

                }

            }
            // When every row is done, the closing block is drawn and the fields are reset so the
            // next job prints the header again.
            if (cl >= TrDt.Count)
            {
                Print_Inv_Dt(e, cn);
                cn = 150;
                cl = 0;
                cm = 1;
                e.HasMorePages = false;
            }
        }


    }
}

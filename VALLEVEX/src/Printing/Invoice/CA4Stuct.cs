/*
 * Base for A4 invoice printing. The constructor loads layout, font and format settings, falling
 * back to defaults, and hooks the PrintDocument events. The three Print overloads set up the line
 * data and then send pd either to the printer or through PdfTool. Before each job, pd_BeginPrint
 * fixes the A4 paper size and the lines per page. Each page event is routed to the abstract Ar2,
 * which subclasses implement. Ar2 draws the page and calls the summary, payment, QR, notes and
 * stamp helpers, each of which takes the current Y position and returns the next one.
 */
using VALLEVEX.Printing.Pdf;
using VALLEVEX.Properties;
using VALLEVEX.Tools;
using Entity;
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VALLEVEX.Printing.Invoice
{
    /// <summary>
    /// Subclasses supply only the per-page drawing in Ar2. Everything from settings to the
    /// PDF/printer choice is shared here.
    /// </summary>
    public abstract class CA4Stuct : cPrintInvoice
    {
        /// <summary>
        /// Currency label read once in the constructor. The summary helpers pass it, with CurrFont,
        /// as the symbol drawn beside amounts.
        /// </summary>
        string CurrName;
        Font CurrFont;

        /// <summary>
        /// Called for every PrintPage event. It must set e.HasMorePages and keep the paging state
        /// in prSetting consistent between calls.
        /// </summary>
        public abstract void Ar2(PrintPageEventArgs e);
      

        public string PdfName { get; set; }
        public CA4Stuct()
        {
            // These shared formats make DrawString treat the X coordinate as the centre or right
            // edge of the text, which the right-to-left layout relies on.
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            // pd_BeginPrint runs once per job before the first page. Print_Doc runs once per page
            // until a page leaves HasMorePages false.
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pd_BeginPrint);
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Print_Doc);
            #region Read Setting
            // Font settings go through FontTools.getFont when present and non-empty. Otherwise a
            // fixed font is used.
            string VAL = SettingsAPI.getAppSettingValue("A4InvHFt");
            if (!string.IsNullOrEmpty(VAL)) HeaderFont = FontTools.getFont(VAL); else HeaderFont = new Font("Thoma", 12, FontStyle.Bold);
            VAL = SettingsAPI.getAppSettingValue("A4InvBFt");
            if (!string.IsNullOrEmpty(VAL)) BodyFont = FontTools.getFont(VAL); else BodyFont = new Font("Thoma", 12, FontStyle.Bold);
            VAL = SettingsAPI.getAppSettingValue("A4PHD");
            // Integer settings use int.Parse, so a stored value that is not a whole number throws
            // FormatException here and the object is never built. Blank or missing values take the
            // default instead (0 for header style and top margin, 80 for side margins).
            if (VAL != null && VAL.ToString().Trim() != "") A4PHD = int.Parse(VAL); else A4PHD = 0;
            VAL = SettingsAPI.getAppSettingValue("A4TPMRG");
            if (VAL != null && VAL.ToString().Trim() != "") A4TPMRG = int.Parse(VAL); else A4TPMRG = 0;
            VAL = SettingsAPI.getAppSettingValue("A4RMRG");
            if (VAL != null && VAL.ToString().Trim() != "") RMargin = int.Parse(VAL); else RMargin = 80;
            VAL = SettingsAPI.getAppSettingValue("A4LMRG");
            if (VAL != null && VAL.ToString().Trim() != "") LMargin = int.Parse(VAL); else LMargin = 80;
            VAL = SettingsAPI.getAppSettingValue("ckA4RS");
            // TryParse sets Rec_Stamp to false when the text is not a boolean. When the setting is
            // blank, Rec_Stamp keeps whatever value it had.
            if (VAL != null && VAL.ToString().Trim() != "") bool.TryParse(VAL, out Rec_Stamp);
            VAL = SettingsAPI.getAppSettingValue("A4CDFS");
            // Defaults for the code, description, quantity, price and total column widths are 90,
            // 240, 60, 80 and 80. The subclass uses them as item-table column widths.
            if (VAL != null && VAL.ToString().Trim() != "") Code_Filed_Size = int.Parse(VAL); else Code_Filed_Size = 90;
            VAL = SettingsAPI.getAppSettingValue("A4DSFS");
            if (VAL != null && VAL.ToString().Trim() != "") Desc_Filed_Size = int.Parse(VAL); else Desc_Filed_Size = 240;
            VAL = SettingsAPI.getAppSettingValue("A4QTFS");
            if (VAL != null && VAL.ToString().Trim() != "") Qty_Filed_Size = int.Parse(VAL); else Qty_Filed_Size = 60;
            VAL = SettingsAPI.getAppSettingValue("A4PRFS");
            if (VAL != null && VAL.ToString().Trim() != "") Price_Filed_Size = int.Parse(VAL); else Price_Filed_Size = 80;
            VAL = SettingsAPI.getAppSettingValue("A4TTFS");
            if (VAL != null && VAL.ToString().Trim() != "") Total_Price_Size = int.Parse(VAL); else Total_Price_Size = 80;
            VAL = SettingsAPI.getAppSettingValue("A4InvTsFt");
            if (!string.IsNullOrEmpty(VAL)) TotalsFont = FontTools.getFont(VAL); else TotalsFont = new Font("Traditional Arabic", 12, FontStyle.Bold);
            VAL = SettingsAPI.getAppSettingValue("A4IvExNFt");
            if (!string.IsNullOrEmpty(VAL)) InvExNoteft = FontTools.getFont(VAL); else InvExNoteft = new Font("Segoe UI", 9, FontStyle.Bold);
            VAL = SettingsAPI.getAppSettingValue("A4QREND");
            // bool.Parse throws on anything other than true/false text. QR printing is off and
            // note lines are on when their settings are blank.
            if (VAL != null && VAL.ToString().Trim() != "") QREND = bool.Parse(VAL); else QREND = false;
            VAL = SettingsAPI.getAppSettingValue("A4NtLns");
            if (VAL != null && VAL.ToString().Trim() != "") NotesLines = bool.Parse(VAL); else NotesLines = true;
            VAL = SettingsAPI.getAppSettingValue("CA4St2fnt");
            if (!string.IsNullOrEmpty(VAL)) CA4St2fnt = FontTools.getFont(VAL); else CA4St2fnt = new Font("Traditional Arabic", 11, FontStyle.Bold);
            VAL = SettingsAPI.getAppSettingValue("A4PRCFRM");
            // Format strings for prices and totals default to "n2", which gives two decimals with
            // group separators.
            if (!string.IsNullOrEmpty(VAL)) A4PRCFRM = VAL.ToString(); else A4PRCFRM = "n2";
            VAL = SettingsAPI.getAppSettingValue("A4TOTFRM");
            if (!string.IsNullOrEmpty(VAL)) A4TOTFRM = VAL.ToString(); else A4TOTFRM = "n2";

            #endregion

            // Currency name and font are fetched once per instance, so a change made afterwards is
            // not seen by an existing printer object.
            CurrName = Currency.printCurrency();
            CurrFont = Currency.getCurrancyFont();

        }

        /// <summary>
        /// Turns the line list into a DataTable and binds it to a new, formless DataGridView. The
        /// grid gets its own BindingContext because a grid that is not on a form otherwise would
        /// not bind.
        /// </summary>
        public override void Print(List<TransactionDT> lst)
        {
            // A copies value of zero or less leaves the printer's own copy count unchanged.
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dt = new cTools().ToDataTable<TransactionDT>(lst);
            dgTransactionDetails = new DataGridView();
            dgTransactionDetails.BindingContext = new BindingContext();
            dgTransactionDetails.DataSource = dt;
            // In PDF mode, PdfTool prints pd itself and reports the document name. PdfFile is then
            // built as folder\name.pdf. For example, folder C:\Out and name INV1 give
            // C:\Out\INV1.pdf.
            if (!IsPDF)
                pd.Print();
            else
            {
                PdfTool pdfTool = new PdfTool();
                pdfTool.PdfPath = PdfFolder;
                pdfTool.Print(pd);
                PdfName = pdfTool.DocName;
                PdfFile = PdfFolder + "\\" + PdfName + ".pdf";

            }
        }
        /// <summary>
        /// Prints straight from a caller's grid without building dt, and turns on withBorder for
        /// this instance.
        /// </summary>
        public override void Print(DataGridView dg)
        {
            withBorder = true;
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dgTransactionDetails = dg;
            if (!IsPDF)
                pd.Print();
            else
            {
                PdfTool pdfTool = new PdfTool();
                pdfTool.PdfPath = PdfFolder;
                pdfTool.Print(pd);
                PdfName = pdfTool.DocName;
                PdfFile = PdfFolder + "\\" + PdfName + ".pdf";

            }
        }
        /// <summary>
        /// Same flow as the list overload, but the caller's DataTable is bound as given, with no
        /// conversion.
        /// </summary>
        public override void Print(DataTable dtRow)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dt = dtRow;
            dgTransactionDetails = new DataGridView();
            dgTransactionDetails.BindingContext = new BindingContext();
            dgTransactionDetails.DataSource = dt;
            if (!IsPDF)
                pd.Print();
            else
            {
                PdfTool pdfTool = new PdfTool();
                pdfTool.PdfPath = PdfFolder;
                pdfTool.Print(pd);
                PdfName = pdfTool.DocName;
                PdfFile = PdfFolder + "\\" + PdfName + ".pdf";

            }
        }

        public void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Runs at the start of every job, so the printer name and paper are applied again for
            // each print, even when the same object is reused.
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            // PaperSize uses hundredths of an inch, so 826 × 1169 is 8.26 × 11.69 inches, the A4
            // sheet.
            pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 826, 1169);
            // The lines per page must match the MAXA4INVLIN rows that Ar2 loops over per page, or
            // the page count and the drawn rows drift apart.
            prSetting.LinesInPage = MAXA4INVLIN;
            Line_Max_Width_Cols = 2;
        }
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            // Every LANG value ends in Ar2, because the 'A' case and the default make the same
            // call.
            switch (GSingleTone.LANG)
            {
                case 'A':
                    {
                        Ar2(e);
                        break;
                    }
                default:
                    {
                        Ar2(e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws the totals as plain right-aligned text, with the currency symbol to the left of
        /// each line. Returns the Y below the last line.
        /// </summary>
        public int Print_A4_Invoice_Summary(PrintPageEventArgs e, int _Y)
        {
            // When the page is landscape, the paper height is the horizontal extent. The other
            // helpers here follow the same rule.
            int PageWidth = 0;
            if (e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Height;
            else
                PageWidth = e.PageSettings.PaperSize.Width;

            decimal disc = 0.0M;
            // The discount amount comes from the discount type, the gross total and the stored
            // discount. The net-after-discount line subtracts it from the gross total.
            disc = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);

            List<string> strList = new List<string>();
            strList.Add("المجموع قبل الضريبة :" + TrHD.Transaction_Total.ToString("n"));
            strList.Add("الخصم :" + disc.ToString("n"));
            strList.Add("المجموع بعد الخصم  :" + (TrHD.Transaction_Total - disc).ToString("n"));
            if (TrHD.TAX1AMT > 0)
                strList.Add(TAX.get().Desc.Trim() + " :" + TrHD.TAX1AMT.ToString("n"));
            if (VAT.VATOBJ.ISVAT)
                strList.Add("ضريبة القيمة المضافة : " + TrHD.VATLIN.ToString("n"));
            strList.Add("الصافي : " + (TrHD.Transaction_Amount).ToString("n"));

            // Finds the widest line so that every line can share one right edge. The height kept
            // is the last measured one, and it sets the line pitch.
            int sumMaxWidth = 0;
            int height = 0;
            foreach (string str in strList)
            {
                int width = (int)e.Graphics.MeasureString(str, TotalsFont).Width;
                if (width > sumMaxWidth) sumMaxWidth = width;
                height = (int)e.Graphics.MeasureString(str, TotalsFont).Height;
            }

            // The user name goes at the original _Y, 100 units from the right paper edge, level
            // with the first totals line.
            e.Graphics.DrawString(TrHD.UserFullName + " :  المستخدم ", new Font("Traditional Arabic", 10), Brushes.Black, PageWidth - 100, _Y, strRight);
            // Right-aligning at LMargin + widest width makes the widest line start at the left
            // margin. Every other line ends at the same X.
            int X = LMargin + sumMaxWidth;
            int _yCurr = _Y + 15;
            string Curr = FontTools.getUnicodeString(CurrName);
            foreach (string str in strList)
            {
                e.Graphics.DrawString(str, TotalsFont, Brushes.Black, X, _Y, strRight);
                // Float the Curr Icon  
                int stirWidth = (int)e.Graphics.MeasureString(str, TotalsFont).Width;
                // With far alignment at X minus the line width, the currency symbol's right edge
                // touches the line's left end, 7 units lower to line up with the text baseline.
                e.Graphics.DrawString(Curr, CurrFont, Brushes.Black, X - stirWidth, _Y + 7, strRight);
                // Moves down by three quarters of the line height using integer division. For
                // example, a height of 30 advances 15 + 7 = 22.
                _Y += height / 2 + height / 2 / 2;
            }
            return _Y;
        }
        /// <summary>
        /// Draws the same totals as a two-column bordered table, a quarter and a half of the page
        /// width wide. Each DrawTableBodySummary call returns the row height, and that height is
        /// added to _Y.
        /// </summary>
        public int Print_A4_Invoice_SummaryWithBorder(PrintPageEventArgs e, int _Y)
        {
            int PageWidth = 0;
            if (e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Height;
            else
                PageWidth = e.PageSettings.PaperSize.Width;

            decimal disc = 0.0M;
            disc = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);
            List<ColSpec> cols = new List<ColSpec>()
            {
                new ColSpec{Header="",INX=0,Width=PageWidth/4},
                new ColSpec{Header="",INX=1,Width=PageWidth/2}
            };

            List<object> Rows = new List<object>();
            Rows.Add("المجموع قبل الضريبة");
            Rows.Add(TrHD.Transaction_Total.ToString("n"));
            _Y += DrawTableBodySummary(e, _Y, cols, Rows, TotalsFont, CurrName, CurrFont);

            Rows = new List<object>();
            Rows.Add("الخصم");
            Rows.Add(disc.ToString("n"));
            _Y += DrawTableBodySummary(e, _Y, cols, Rows, TotalsFont, CurrName, CurrFont);
            Rows = new List<object>();
            Rows.Add("المجموع بعد الخصم");
            Rows.Add((TrHD.Transaction_Total - disc).ToString("n") ?? "");
            _Y += DrawTableBodySummary(e, _Y, cols, Rows, TotalsFont, CurrName, CurrFont);
            if (TrHD.TAX1AMT > 0)
            {
                Rows = new List<object>();
                Rows.Add(TAX.get().Desc.Trim());
                Rows.Add(TrHD.TAX1AMT.ToString("n") ?? "");
                _Y += DrawTableBodySummary(e, _Y, cols, Rows, TotalsFont, CurrName, CurrFont);
            }
            if (VAT.VATOBJ.ISVAT)
            {
                Rows = new List<object>();
                Rows.Add("ضريبة القيمة المضافة  ");
                Rows.Add(TrHD.VATLIN.ToString("n") ?? "");
                _Y += DrawTableBodySummary(e, _Y, cols, Rows, TotalsFont, CurrName, CurrFont);
            }

            Rows = new List<object>();
            Rows.Add("الصافي");
            // The net line uses InvoiceTools.DisplyNetTotal with a leading space, instead of the
            // plain "n" format used by the other rows.
            string strNetTotal = " " + InvoiceTools.DisplyNetTotal(TrHD.Transaction_Amount);
            Rows.Add(strNetTotal);
            _Y += DrawTableBodySummary(e, _Y, cols, Rows, TotalsFont, CurrName, CurrFont);

            // The user line is drawn only for the non-Style2 layout. It is placed at the final _Y,
            // and _Y is not advanced for it.
            if (!AppSetting.CusA4St2)
                e.Graphics.DrawString(" المستخدم : " + TrHD.UserFullName + " ",
                new Font("Traditional Arabic", 10), Brushes.Black, PageWidth - 100, _Y, strRight);

            return _Y;
        }
        /// <summary>
        /// Draws the invoice QR image when QREND is on and the VAT rules apply. Returns the larger
        /// of _Y and the QR bottom, so callers can place later content below the image.
        /// </summary>
        public int Print_A4_QR_EndPage(PrintPageEventArgs e, int _Y, char Locaiton)
        {
            if (!QREND) return _Y;
            int PageWidth = 0;
            if (e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Height;
            else
                PageWidth = e.PageSettings.PaperSize.Width;
            // The location char picks left margin, right margin or centre. Any other char leaves X
            // at 0, the paper's left edge.
            int X = 0;
            switch (Locaiton)
            {
                case 'L':
                    X = LMargin;
                    break;
                case 'R':
                    X = PageWidth - RMargin - QRWidth;
                    break;
                case 'C':
                    X = (PageWidth / 2) - (QRWidth / 2);
                    break;
            }
            int yy = _Y + 15;
            // Print Invoice QR
            if (VAT.VATOBJ.ISVAT && VAT.ISVATTransaction(TrHD.Operation_ID))
            {
                Bitmap bm;
                // Without ZATCA, or without a stored QR payload, a code is built from the
                // timestamp, the net amount and the VAT. Otherwise the stored QR text is encoded
                // as it is.
                if (!AppSetting.ZATCA || String.IsNullOrEmpty(QR))
                {
                    // The numeric format "####-##-##" puts dashes before the last four and last
                    // two digits. The time is then appended between T and Z. Both amounts are
                    // rounded to two places away from zero, so 10.125 becomes 10.13.
                    bm = QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim()
                                                                     + "T" + TrHD.Tim.Trim() + "Z",
                                                                       Math.Round(TrHD.Transaction_Amount, 2, MidpointRounding.AwayFromZero),
                                                                       Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero));
                    e.Graphics.DrawImage(bm, X, yy, QRWidth, QRHigth);
                    yy = QRHigth + yy;
                    if (_Y < yy) _Y = yy;
                }
                else
                {
                    bm = QRTool.CreateQR(QR);
                    e.Graphics.DrawImage(bm, X, yy, QRWidth, QRHigth);
                    yy = QRHigth + yy;
                    if (_Y < yy) _Y = yy;
                }
            }
            return _Y;
        }
        /// <summary>
        /// Adds one payment line below the totals and returns the new Y. Paid and remaining amounts
        /// take priority. Then, if A4PayTp is set, a transfer line, or else cash and card amounts,
        /// is shown.
        /// </summary>
        public int Print_FirstPayment(PrintPageEventArgs e, int _Y)
        {
            // Print Invoice Footer


            StringFormat strformat = new StringFormat();
            strformat.Alignment = StringAlignment.Far;
            // The 15-unit gap is always added. The further 25 is added only when a line is
            // actually drawn.
            _Y += 15;

            int PageWidth = 0;
            if (e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Height;
            else
                PageWidth = e.PageSettings.PaperSize.Width;
            CurrName = FontTools.getUnicodeString(CurrName);
            string StrPayment = "";
            if (FirstPayment > 0)
            {
                StrPayment = "المدفوع : " + FirstPayment.ToString("0.#") + " " + CurrName + "       المتبقي : " + BALANCE.ToString("0.#") + " " + CurrName;
                StrPayment = "تحويل   : " + TrHD.Transfare_Amount.ToString("0.#") + " " + CurrName + " - " + TrHD.Transfare_Ref;
                Font f = new Font("Traditional Arabic", 13, FontStyle.Bold);
                int xms = 5;
                List<string> Vals = new List<string> { "المدفوع : " + FirstPayment.ToString("0.#"), CurrName, "المتبقي : " + BALANCE.ToString("0.#"), CurrName };
                // PrintLineWithCurrancy lays the values out from the right margin inward, 5 units
                // apart, drawing the entries equal to the currency name in CurrFont.
                PrintLineWithCurrancy(e, PageWidth - RMargin, _Y, xms, Vals, f, CurrFont, CurrName);
                _Y += 25;
            }
            else if (AppSetting.A4PayTp)
            {
                // With none of cash, card or transfer above zero, nothing is printed and only the
                // 15-unit gap remains.
                if (TrHD.Cash_Amount > 0 || TrHD.Card_Amount > 0 || TrHD.Transfare_Amount > 0)
                {
                    if (TrHD.Transfare_Amount > 0)
                    {
                        StrPayment = "تحويل   : " + TrHD.Transfare_Amount.ToString("0.#") + " " + CurrName + " - " + TrHD.Transfare_Ref;
                        Font f = new Font("Traditional Arabic", 13, FontStyle.Bold);
                        int xms = 5;
                        List<string> Vals = new List<string> { "تحويل   : " + TrHD.Transfare_Amount.ToString("0.#"), CurrName, "-", TrHD.Transfare_Ref };
                        PrintLineWithCurrancy(e, PageWidth - RMargin, _Y, xms, Vals, f, CurrFont, CurrName);

                    }
                    else
                    {
                        Font f = new Font("Traditional Arabic", 13, FontStyle.Bold);
                        int xms = 5;
                        List<string> Vals = new List<string> { "نقد  :  " + TrHD.Cash_Amount.ToString("0.#") + " ", CurrName, "بطاقة  :  " + TrHD.Card_Amount.ToString("0.#"), CurrName };
                        PrintLineWithCurrancy(e, PageWidth - RMargin, _Y, xms, Vals, f, CurrFont, CurrName);
                    }
                   
                    _Y += 25;
                }
            }
            return _Y;
        }
        /// <summary>
        /// When Rec_Stamp is set, draws the signature captions 10 units down and then adds 15.
        /// Style2 shows only a customer-signature caption on the right. The other layout shows
        /// receiver on the right and stamp near the left margin.
        /// </summary>
        public int Print_A4_Invoice_Extra_Lines(PrintPageEventArgs e, int _Y)
        {
            int PageWidth = 0;
            if (e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Height;
            else
                PageWidth = e.PageSettings.PaperSize.Width;

            if (Rec_Stamp)
            {
                _Y = _Y + 10;
                if (!AppSetting.CusA4St2)
                {
                    e.Graphics.DrawString("المستلم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, PageWidth - 200, _Y, strCenter);
                    e.Graphics.DrawString("الختم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, LMargin + 50, _Y);
                }
                else
                {
                    e.Graphics.DrawString("توقيع العميل", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, PageWidth - 200, _Y, strCenter);

                }
                _Y = _Y + 15;
            }

            return _Y;
        }
        /// <summary>
        /// Draws the extra note under a heading when both a note exists and A4ExNote is on.
        /// Otherwise _Y is returned unchanged.
        /// </summary>
        public int Print_ExtNotes(PrintPageEventArgs e, int _Y)
        {
            // No Extra Notes
            if (string.IsNullOrEmpty(TrHD.ExNote)) return _Y;

            if (AppSetting.A4ExNote)
            {
                string _str = ": ملاحظــــات ";
                _Y += 35;
                // The X position uses the paper width directly, without the landscape swap the
                // other helpers apply.
                int x = e.PageSettings.PaperSize.Width - RMargin;
                e.Graphics.DrawString(_str, InvExNoteft, Brushes.Black, x, _Y, strRight);
                int _h = (int)e.Graphics.MeasureString(_str, InvExNoteft).Height;
                // Space after the heading is its measured height plus 25. Then the note's own
                // measured height is added after it is drawn.
                _Y += _h + 25;
                _h = (int)e.Graphics.MeasureString(TrHD.ExNote.ToString(), InvExNoteft).Height;

                e.Graphics.DrawString(TrHD.ExNote.ToString(), InvExNoteft, Brushes.Black, x, _Y, strRight);
                _Y += _h;
            }

            return _Y;
        }



    }
}

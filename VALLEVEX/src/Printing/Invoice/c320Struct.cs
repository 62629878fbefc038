/*
 * Lays out receipts on a thermal page 320 hundredths of an inch wide through the PrintDocument pd.
 * The constructor reads margins, flags and fonts from application settings once. The Print
 * overloads fill TrDt and start printing, and each page event is passed to the abstract Ar.
 * Print_Inv_HD draws the header and returns the Y where the body can start, and Print_Inv_Dt draws
 * totals and footer from a given Y. Every drawing helper takes the current Y, draws below it and
 * returns the advanced Y, so they must be chained in order with each returned value passed on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Entity;
using DAL;
using VALLEVEX.Tools;
namespace VALLEVEX.Printing.Invoice
{
    /// <summary>
    /// Abstract base for 320-wide receipt layouts; a derived class must supply Ar, which is the
    /// only code that draws each page.
    /// </summary>
    public abstract class c320Struct : cPrintInvoice
    {
        protected int cl = 0;
        protected int cm = 1;
        /// <summary>
        /// strR is set to far (right) alignment in the constructor; str and strL keep the default
        /// near alignment.
        /// </summary>
        protected StringFormat str = new StringFormat(), strL = new StringFormat(), strR = new StringFormat();
        protected int cn = 0;
        /// <summary>
        /// Currency text and font are read once in the constructor and drawn beside each line of
        /// the plain totals block.
        /// </summary>
        string CurrName;
        Font CurrFont;
        protected Font AddressFnt;
        protected Font PhoneFnt;
        protected List<ColSpec> lst = new List<ColSpec>();
        public abstract void Ar(PrintPageEventArgs e);
        string TAX1DESC = "";
        /// <summary>
        /// Buyer identification types, loaded once per instance; Print_Inv_HD searches it by code
        /// to label the customer's identification number.
        /// </summary>
        List<Entity.BuyerIdentification> _BuyerIdentification;
        /// <summary>
        /// These three flags stay false unless their setting holds a parsable "true"; they choose
        /// barcode position, totals layout and QR position.
        /// </summary>
        bool TopInvBarcode = false;
        bool SummryWithTable = false;
        bool ZTCBARDWN = false;
        /// <summary>
        /// All settings are read here, so an instance keeps the values it had when built; later
        /// setting changes need a new instance.
        /// </summary>
        public c320Struct()
        {
            strCenter.Alignment = StringAlignment.Center;
            strCenter.FormatFlags =   StringFormatFlags.DirectionRightToLeft;
            strRight.Alignment = StringAlignment.Far;

            strR.Alignment = StringAlignment.Far;
            // Hooking both handlers here makes pd.Print raise pd_BeginPrint once, then Print_Doc
            // for the page.
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Print_Doc);
            string pvalue = SettingsAPI.getAppSettingValue("tinvrm");
            // A margin is overwritten only when its setting is non-empty; int.TryParse sets the
            // field to 0 if the text is not a number.
            if (pvalue != null && pvalue != "")
                int.TryParse(pvalue, out RMargin);
            pvalue = SettingsAPI.getAppSettingValue("tinvlm");
            if (pvalue != null && pvalue != "")
                int.TryParse(pvalue, out LMargin);  
            pvalue = SettingsAPI.getAppSettingValue("ThVATPRIC");
            if (pvalue != null && pvalue != "")
                bool.TryParse(pvalue, out VATPRIC);
            pvalue = SettingsAPI.getAppSettingValue("ThCodeCo");
            if (pvalue != null && pvalue != "")
                bool.TryParse(pvalue, out BARCODECOLOMN);
            pvalue = SettingsAPI.getAppSettingValue("thrinvtb");
            // There is no empty check here: bool.TryParse fails on a null or empty value and
            // leaves withBorder false.
            bool.TryParse(pvalue, out withBorder);
            pvalue = SettingsAPI.getAppSettingValue("TrInvHFt");
            // Each font setting is parsed by FontTools.getFont when present; otherwise a fixed
            // fallback font is built.
            if (!string.IsNullOrEmpty(pvalue))
                HeaderFont = FontTools.getFont (pvalue.ToString());
            else
                HeaderFont = new Font("Thoma", 12, FontStyle.Bold);

            pvalue = SettingsAPI.getAppSettingValue("TrInvBFt");
            if (!string.IsNullOrEmpty(pvalue))
                BodyFont = FontTools.getFont (pvalue.ToString());
            else
                BodyFont = new Font("Thoma", 12, FontStyle.Bold);

            pvalue = SettingsAPI.getAppSettingValue("TrInvEBFt");
            if (!string.IsNullOrEmpty(pvalue))
                EnBodyFont =  FontTools.getFont (pvalue.ToString());
            else
                EnBodyFont = new Font("Times New Roman", 8, FontStyle.Bold);

            pvalue = SettingsAPI.getAppSettingValue("TrInvTsFt");
            if (!string.IsNullOrEmpty(pvalue))
                TotalsFont = FontTools.getFont (pvalue.ToString());
            else
                TotalsFont = new Font("Times New Roman", 9, FontStyle.Bold);
            // Used as the label of the TAX1AMT line in both totals layouts.
            TAX1DESC = SettingsAPI.getAppSettingValue("TAX1DESC");
            pvalue = SettingsAPI.getAppSettingValue("ThrDtTbl");
            // An empty setting explicitly resets the flag to false; a present but unparsable value
            // also yields false through TryParse.
            if (pvalue != null && pvalue != "")
                bool.TryParse(pvalue, out SummryWithTable);
            else
                SummryWithTable = false;

            pvalue = SettingsAPI.getAppSettingValue("ThrBrcTp");
            if(pvalue != null && pvalue != "")
                bool.TryParse(pvalue, out TopInvBarcode);
            else
                TopInvBarcode = false;
            pvalue = SettingsAPI.getAppSettingValue("ThrZTBRDN");
            if (pvalue != null && pvalue != "")
                bool.TryParse(pvalue, out ZTCBARDWN);
            else
                ZTCBARDWN = false;
            pvalue = SettingsAPI.getAppSettingValue("TrIvAdrFt");
            if (!string.IsNullOrEmpty(pvalue))
                AddressFnt = FontTools.getFont (pvalue.ToString());
            else
                AddressFnt = new Font("Times New Roman", 9, FontStyle.Bold);

            pvalue = SettingsAPI.getAppSettingValue("TrIvPhsFnt");
            if (!string.IsNullOrEmpty(pvalue))
                PhoneFnt = FontTools.getFont (pvalue.ToString());
            else
                PhoneFnt = new Font("Times New Roman", 9, FontStyle.Bold);
            CurrName = Currency.printCurrency();
            CurrFont = Currency.getCurrancyFont();


            _BuyerIdentification = new DAL.BuyerIdentification().List(false);

            pvalue = SettingsAPI.getAppSettingValue("KArFont");
            if (!string.IsNullOrEmpty(pvalue))
                KArFont = FontTools.getFont(pvalue.ToString());
            else
                KArFont = new Font("Times New Roman", 9, FontStyle.Bold);

            pvalue = SettingsAPI.getAppSettingValue("KEnFont");
            if (!string.IsNullOrEmpty(pvalue))
                KEnFont = FontTools.getFont(pvalue.ToString());
            else
                KEnFont = new Font("Times New Roman", 9, FontStyle.Bold);
            pvalue = SettingsAPI.getAppSettingValue("KNoteFont");
            if (!string.IsNullOrEmpty(pvalue))
                KNoteFont = FontTools.getFont(pvalue.ToString());
            else
                KNoteFont = new Font("Times New Roman", 9, FontStyle.Bold);
            pvalue = SettingsAPI.getAppSettingValue("KQtyFont");
            if (!string.IsNullOrEmpty(pvalue))
                KQtyFont = FontTools.getFont(pvalue.ToString());
            else
                KQtyFont = new Font("Times New Roman", 9, FontStyle.Bold);
        }
        /// <summary>
        /// Copies is only set for a positive count, so zero or less leaves the printer's own copy
        /// count; TrDt must be filled before pd.Print raises the page events.
        /// </summary>
        public override void Print(DataGridView dg)
        {
            if (copies > 0)
                pd.PrinterSettings.Copies = copies;
            TrDt = InvoiceTools.getObjectList(dg);
            pd.Print();
        }
        /// <summary>
        /// Keeps the table in dt and wraps it in a temporary grid so the same
        /// InvoiceTools.getObjectList conversion serves tables and grids.
        /// </summary>
        public override void Print(DataTable dtRow)
        {
            if (copies > 0)
                pd.PrinterSettings.Copies = copies;
            dt = dtRow;
            DataGridView dg = new DataGridView();
            // Gives the unparented grid a binding context so data binding can generate its rows
            // from the DataSource.
            dg.BindingContext = new BindingContext();
            dg.DataSource = dt;
            TrDt = InvoiceTools.getObjectList(dg);
            pd.Print();
        }
        /// <summary>
        /// Runs once per print job before any page: selects the printer and a 320 by 100000 paper
        /// size (hundredths of an inch), so a long receipt fits on one page.
        /// </summary>
        void pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320, 100000);
            // Reset per job so the width from an earlier print does not carry over.
            Line_Max_Width_Cols = 0;

        }
        /// <summary>
        /// Both the 'A' case and the default call Ar, so every LANG value is rendered by the same
        /// layout.
        /// </summary>
        void Print_Doc(object sender, PrintPageEventArgs e)
        {
            switch (GSingleTone.LANG)
            {
                case 'A':
                    Ar(e);
                    break;
                default:
                    Ar(e);
                    break;
            }
        }
        /// <summary>
        /// Takes the line list as given, with no conversion.
        /// </summary>
        public override void Print(List<Entity.TransactionDT> lst)
        {
            if (copies > 0)
                pd.PrinterSettings.Copies = copies;
            TrDt = lst;
            pd.Print();
        }
        /// <summary>
        /// SummryWithTable picks a two-column table for the totals; otherwise labels are
        /// right-aligned with the currency text beside them.
        /// </summary>
        public void Print_Inv_Dt(PrintPageEventArgs e, int Y)
        {
            if (!SummryWithTable)
                Print_Inv_Dt_Noraml(e, Y);
            else
                Print_Inv_Dt_WithTable(e, Y);
        }
        /// <summary>
        /// Draws totals, optional QR, payment, promo, social, invoice lines, barcode, address and
        /// user name in this order, each step starting at the Y the previous one returned.
        /// </summary>
        public void Print_Inv_Dt_Noraml(System.Drawing.Printing.PrintPageEventArgs e, int Y)
        {
            //Print Total
            int pgW = e.PageSettings.PaperSize.Width;
            // The QR pixel setting must be applied before any QR code is generated below.
            QRTool.PpM = QRPix;
            decimal _Disck = 0;
            ;
            // The discount amount derived from DISCTYPE, the total and the stored discount; it
            // feeds both the discount line and _Net.
            _Disck = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);

            // Example: total 100, discount 10, VATLIN 13.5, TAX1AMT 0 give a net of 103.5.
            decimal _Net = TrHD.Transaction_Total - _Disck + TrHD.VATLIN + TrHD.TAX1AMT;
            Y += 10;
            e.Graphics.DrawString(string.Format(" عدد القطع   : {0}", Items_Qty), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 170, Y, strRight);
            Y += 18;
            // The tax line is added only when TAX1AMT is positive and the VAT line only when VAT
            // is enabled, so the list has four to six entries.
            List<string> lst = new List<string>();
            lst.Add("المجموع : " + InvoiceTools.DisplyNetTotal(TrHD.Transaction_Total));
            lst.Add("الخصم : " + _Disck.ToString("n"));
            lst.Add("الصافي : " + InvoiceTools.DisplyNetTotal(TrHD.Transaction_Total - _Disck));
            if (TrHD.TAX1AMT > 0)
            {
                lst.Add(TAX1DESC.Trim()+ "  : " + TrHD.TAX1AMT.ToString("n"));
            }
            if (VAT.VATOBJ.ISVAT)
            {
                lst.Add("الضريبة : " + InvoiceTools.DisplyNetTotal(TrHD.VATLIN));
            }
            lst.Add("الإجمالي : " + InvoiceTools.DisplyNetTotal(_Net));
            // MaxLength becomes the widest label plus currency width and fixes a shared right
            // edge; HighLength is reassigned each pass, so the last entry's height becomes the row
            // pitch.
            int MaxLength = 0;
            int HighLength = 0;
            foreach (string s in lst)
            {
                SizeF _CrS = e.Graphics.MeasureString(CurrName, CurrFont);
                SizeF _ModelS = e.Graphics.MeasureString(s, TotalsFont);
                int ExLen = (int)(_ModelS.Width + _CrS.Width);
                if (ExLen > MaxLength)
                    MaxLength = ExLen;

                if (_CrS.Height > _ModelS.Height)
                    HighLength = (int)_CrS.Height;
                else
                    HighLength = (int)_ModelS.Height;
            }
            // Both remember the top of the totals block so the QR code can be placed beside the
            // totals rather than below them.
            int _YP = Y;
            int _YQR = Y;
            foreach (string s in lst)
            {
                // Each label ends at LMargin + MaxLength and the currency text ends where the
                // label begins; with LMargin 10, MaxLength 150 and a label 90 wide, the label ends
                // at 160 and the currency at 70.
                e.Graphics.DrawString(s, TotalsFont, Brushes.Black, LMargin+ MaxLength, Y, strRight);
                SizeF _Dim = e.Graphics.MeasureString(s, TotalsFont);
                CurrName = FontTools.getUnicodeString(CurrName);
                e.Graphics.DrawString(CurrName, CurrFont, Brushes.Black, LMargin + MaxLength - _Dim.Width, Y + 3, strRight);
                Y += HighLength;
            }
            // Y only grows in the loop above, so this always adds an 18-unit gap and moves _YP
            // below the totals.
            if (_YP <= Y)
            {
                Y += 18;
                _YP = Y;
            }

            // With the QR not moved down, it is drawn from the top of the totals at the totals'
            // right edge; if it reaches lower than the totals, Y jumps to its bottom.
            if (!ZTCBARDWN)
            {
                _YQR = Print_ZATCA_QR(e, _YQR, LMargin + MaxLength, _Net);
                if (_YQR > Y)
                {
                    Y = _YQR;
                    _YP = Y;
                }
            }
            // Drawn at _YP, which is below both totals and QR, while Y advances by only 15.
            if (VAT.VATOBJ.ISVAT && IncludeVATLine)
            {
                e.Graphics.DrawString(string.Format($"يشمل ضريبة القيمة المضافة {VAT.VATOBJ.VATPER}%  : " + TrHD.VATLIN.ToString("n"), 12), new Font("Times New Roman", 9, FontStyle.Bold),
                Brushes.Black, 150, _YP, strCenter);
                Y +=15;
            }
            Y = Print_Payment(e, Y, pgW, _Net);
            Y = Print_Payment_Balance(e, Y);
            Y = Print_Promo_Info(e, Y);
            Y = Print_Social_Ifno(e, Y);
            Y = Print_Invoice_Lines(e, Y);
            // The QR placed after the invoice lines gets a 15-unit gap and an X of 0, which
            // centers it.
            if (ZTCBARDWN)
                Y = Print_ZATCA_QR(e, Y + 15, 0, _Net);
            // The invoice-number barcode goes at the bottom only when Print_Inv_HD did not already
            // draw it at the top.
            if(!TopInvBarcode)
                Y = Print_InviceNO_Barcode(e,Y);
            Y = Print_Compony_Address(e,Y);
            // The user name is the last item, so Y is not advanced after it.
            e.Graphics.DrawString(TrHD.UserFullName, new Font("Traditional Arabic", 10), Brushes.Black, 15, Y);
        }
        /// <summary>
        /// Table variant: each totals row goes through DrawTableBodySummary2, whose return value is
        /// added to Y as the row height.
        /// </summary>
        public void Print_Inv_Dt_WithTable(PrintPageEventArgs e, int Y)
        {
            //Print Total
            int pgW = e.PageSettings.PaperSize.Width;
            QRTool.PpM = QRPix;
            decimal _Disck = 0;
            ;
            _Disck = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);

            decimal _Net = TrHD.Transaction_Total - _Disck + TrHD.VATLIN + TrHD.TAX1AMT;
            Y += 10;
            e.Graphics.DrawString(string.Format(" عدد القطع   : {0}", Items_Qty), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 170, Y, strRight);
            Y += 18;
          
            List<ColSpec> LSTH = new List<ColSpec>();
            // Example: width 320 with both margins 10 gives _MidW 300, a label column of 150 and a
            // value column of 300 - 150 - 20 = 130.
            int _MidW = pgW - (RMargin + LMargin);
            LSTH.Add(new ColSpec() { Header = "", INX = 0, Width = _MidW / 2 });
            LSTH.Add(new ColSpec() { Header = "", INX = 1, Width = _MidW - (_MidW / 2) - 20 });
            // A fresh list is built for each row; `?? ""` replaces a null display string so the
            // cell is drawn empty.
            List<object> lst = new List<object>();
            lst.Add("المجموع : ");
            lst.Add(InvoiceTools.DisplyNetTotal(TrHD.Transaction_Total) ?? "");
            Y += DrawTableBodySummary2(e, Y, LSTH, lst, TotalsFont, CurrName, CurrFont);
            lst = new List<object>();
            lst.Add("الخصم : ");
            lst.Add(_Disck.ToString("n") ?? "");
            Y += DrawTableBodySummary2(e, Y, LSTH, lst, TotalsFont, CurrName, CurrFont);
            lst = new List<object>();
            lst.Add("الصافي :");
            lst.Add(InvoiceTools.DisplyNetTotal(TrHD.Transaction_Total - _Disck) ?? "");
            Y += DrawTableBodySummary2(e, Y, LSTH, lst, TotalsFont, CurrName, CurrFont);
            if (TrHD.TAX1AMT > 0)
            {
                lst = new List<object>();
                lst.Add(TAX1DESC + " :");
                lst.Add(TrHD.TAX1AMT.ToString("n") ?? "");
                Y += DrawTableBodySummary2(e, Y, LSTH, lst, TotalsFont, CurrName, CurrFont);
            }
            if (VAT.VATOBJ.ISVAT)
            {
                lst = new List<object>();
                lst.Add("الضريبة :");
                lst.Add(InvoiceTools.DisplyNetTotal(TrHD.VATLIN) ?? "");
                Y += DrawTableBodySummary2(e, Y, LSTH, lst, TotalsFont, CurrName, CurrFont);
            }
            lst = new List<object>();
            lst.Add("الإجمالي :");
            lst.Add(InvoiceTools.DisplyNetTotal(_Net) ?? "");
            Y += DrawTableBodySummary2(e, Y, LSTH, lst, TotalsFont, CurrName, CurrFont);
            if (VAT.VATOBJ.ISVAT && IncludeVATLine)
            {
                e.Graphics.DrawString(string.Format($"يشمل ضريبة القيمة المضافة {VAT.VATOBJ.VATPER}%  : " + TrHD.VATLIN.ToString("n"), 12), new Font("Times New Roman", 9, FontStyle.Bold),
                Brushes.Black, 150, Y, strCenter);
                Y += 18;
            }
            Y = Print_Payment(e, Y, pgW, _Net);
            Y = Print_Payment_Balance(e, Y);
            Y = Print_Promo_Info(e, Y);
            Y = Print_Social_Ifno(e, Y);
            Y = Print_Invoice_Lines(e, Y);            
            // In this layout the QR always follows the invoice lines and is centered, whatever
            // ZTCBARDWN holds.
            Y = Print_ZATCA_QR(e, Y, 0, _Net);
            Y = Print_Compony_Address(e, Y);
            e.Graphics.DrawString(TrHD.UserFullName, new Font("Traditional Arabic", 10), Brushes.Black, 15, Y);
            Y += 15;
            // Here the bottom barcode comes after the user name, unlike the plain layout.
            if (!TopInvBarcode)
                Y = Print_InviceNO_Barcode(e, Y);
            
        }
        /// <summary>
        /// Starts at Y 0 and returns the Y below the last header row, which the caller must use as
        /// the start of the body.
        /// </summary>
        protected int Print_Inv_HD(PrintPageEventArgs e)
        {
            int Y = 0;
            if (TopInvBarcode)
                Y = Print_InviceNO_Barcode(e, Y);
            // TIHS 1 or 2 chooses a supplier header variant (1 or 6); any other value draws none,
            // and only TIHS 1 also prints the company address in the footer.
            if (AppSetting.TIHS == 1)
                Y = stObj.Print_Supplier_Header(1, e, Y);
            else if (AppSetting.TIHS == 2)
                Y = stObj.Print_Supplier_Header(6, e, Y);
            // Date and time share one row: the date starts at x 15 and the time is right-aligned
            // to x 270.
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Arial", 9f), Brushes.Black, 15, Y);
            e.Graphics.DrawString(TrHD.Tim, new Font("Arial", 9f), Brushes.Black, 270, Y, strRight);
            Y += 15;
            string op = "";

            // With VAT on, the title is "simplified tax invoice", prefixed with "credit note" for
            // operations 4, 20, 32 and 34 or "debit note" for 35; without VAT it is the operation
            // name.
            if (VAT.VATOBJ.ISVAT)
            {
                if (TrHD.Operation_ID == 4 || TrHD.Operation_ID == 20 || TrHD.Operation_ID == 32 || TrHD.Operation_ID == 34)
                    op = " إشعار دائن ";
                else if (TrHD.Operation_ID == 35)
                    op = " إشعار مدين ";
                op += "فاتورة ضريبية مبسطة ";
            }
            else
                op = TrHD.Operation_Name;

            e.Graphics.DrawString(op, new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 145, Y, strCenter);
            Y += 20;
            if (VAT.VATOBJ.ISVAT)
            {
                e.Graphics.DrawString(InvoiceTools.GetPaymentType(TrHD.Operation_ID) ?? "", new Font("Arial", 9), Brushes.Black, 15, Y);
                Y += 20;
            }
            string InvNo = "";
            // Example: book 3 and number 125 print as "3/125" after the Arabic label for number.
            InvNo = string.Format(" رقم : {0}/{1}", TrHD.Book_ID, TrHD.Transaction_No);

            e.Graphics.DrawString(InvNo, new Font("Arial", 9), Brushes.Black, 270, Y, strRight);
            // The sequence is drawn larger on the same row, from the left edge, so Y advances only
            // once.
            e.Graphics.DrawString(InvoiceSequnce, new Font("Arial", 14, FontStyle.Bold), Brushes.Black, 10, Y);
            Y += 15;
            //الرقم المرجعي     
            string ourref = "";
            // ourref is preferred and yorref is the fallback; a value of only spaces counts as
            // empty, and with neither set no reference row is drawn.
            if (TrHD.ourref != null && TrHD.ourref.Trim() != "")
                ourref = TrHD.ourref;
            else if (TrHD.yorref != null && TrHD.yorref.Trim() != "")
                ourref = TrHD.yorref;
            if (ourref.Trim() != "")
            {
                e.Graphics.DrawString("الرقم المرجعي : " + ourref, new Font("Times New Roman", 8), Brushes.Black, 170, Y);
                Y += 15;
            }
            // Operations 1 and 2 show the debit and credit account as supplier, 3 shows the credit
            // account alone in a larger font, 4 and 7 show debit and credit with the account
            // label; other operations add no row.
            switch (TrHD.Operation_ID)
            {
                case 1:
                    e.Graphics.DrawString(" المورد:" + TrHD.Dt_Account_Name, new Font("Times New Roman", 9), Brushes.Black, 15, Y);
                    Y += 15;
                    break;
                case 2:
                    e.Graphics.DrawString(" المورد:" + TrHD.Cr_Account_Name, new Font("Times New Roman", 9), Brushes.Black, 15, Y);
                    Y += 15;
                    break;
                case 3:
                    e.Graphics.DrawString( TrHD.Cr_Account_Name, new Font("Times New Roman", 11), Brushes.Black, 15, Y);
                    Y += 15;
                    break;
                case 4:
                    e.Graphics.DrawString("الحساب:" + TrHD.Dt_Account_Name, new Font("Times New Roman", 9), Brushes.Black, 15, Y);
                    Y += 15;
                    break;
                case 7:
                    e.Graphics.DrawString( "  الحساب:"+ TrHD.Cr_Account_Name, new Font("Times New Roman", 9), Brushes.Black, 15, Y);
                    Y += 15;
                    break;
            }
            // Any non-null SALNAME takes a 17-unit row, even an empty one.
            if (TrHD.SALNAME != null)
            {
                e.Graphics.DrawString(TrHD.SALNAME, new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                Y += 17;
            }

            // The VAT row needs both a customer VAT number and a Customer with a positive ID; a
            // null Customer makes the null-conditional comparison false, and then the row stays
            // blank while Y still advances 15.
            if (TrHD.Customer_Name != null && TrHD.Customer_Name.Trim() != "")
            {
                string del = "";
                del = TrHD.Customer_Name + " - " + TrHD.Customer_Mobile;
                e.Graphics.DrawString(del, new Font("Arial", 8f, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                if (!string.IsNullOrEmpty(TrHD.Customer_VATNO))
                {
                    Y += 15;
                    if (Customer?.Customer_ID > 0)
                    {
                        // The identification description comes from the buyer type matching
                        // Customer.IdentificationCode; with no match the generic label for number
                        // is used.
                        var identificationtype = _BuyerIdentification.Find(x => x.code == Customer.IdentificationCode);
                        if (identificationtype != null)
                            del = (identificationtype.DescAr) + " : " + (TrHD.Customer_VATNO.Trim());
                        else
                            del = "الرقم : " + (TrHD.Customer_VATNO.Trim());
                        e.Graphics.DrawString(del, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                    }
                }
                Y += 15;
            }

            // Trim is called directly, so Transaction_Title must not be null here.
            if (TrHD.Transaction_Title.Trim() != "")
            {
                e.Graphics.DrawString(TrHD.Transaction_Title, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                Y += 15;
            }
            return Y;
        }
        int Print_QR(PrintPageEventArgs e, int _Y, int Y_QR, int Max_Line_Width, decimal _Net)
        {
            int _YQ = Y_QR;

            if (VAT.VATOBJ.ISVAT)
            {
                int pgW = e.PageSettings.PaperSize.Width;
                int _QRLine = 0;
                int _PQR = 0;
                int _QRRight = 0;
                if(!AppSetting.ZATCA || string.IsNullOrEmpty(QR))
                {
                    _QRLine = Max_Line_Width + LMargin;
                    _PQR = pgW - RMargin - QRWidth;
                    _QRRight = (_PQR - _QRLine) / 2;
                    Bitmap bm = QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z", Math.Round(_Net, 2, MidpointRounding.AwayFromZero), Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero));
                    e.Graphics.DrawImage(bm, _PQR - _QRRight, Y_QR, QRWidth, QRHigth);
                    _YQ += QRHigth + 5;
                }
                else
                {
                    var qrbm = QRTool.CreateQR(QR);
                    _PQR = pgW/2 - QRWidth / 2;
                    e.Graphics.DrawImage(qrbm, _PQR, _Y, QRWidth, QRHigth);
                    _YQ += QRHigth + 5;
                }
            }
            return _YQ;
        }
        /// <summary>
        /// An _X of 0 means centered: width 320 and QRWidth 100 give 160 - 50 - 20 = 90; with VAT
        /// off nothing is drawn and Y is returned unchanged.
        /// </summary>
        int Print_ZATCA_QR(PrintPageEventArgs e, int _Y, int _X, decimal _Net)
        {
            if (_X == 0)
                _X = e.PageSettings.PaperSize.Width / 2 - QRWidth / 2-20;
            if (VAT.VATOBJ.ISVAT)
            {
                // With ZATCA off or no stored QR text, the code is built from the numeric date in
                // four-two-two digit groups joined by hyphens, "T", the time and "Z", plus net and
                // VAT rounded half away from zero (103.125 becomes 103.13).
                if (!AppSetting.ZATCA || string.IsNullOrEmpty(QR))
                {
                    Bitmap bm = QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z", Math.Round(_Net, 2, MidpointRounding.AwayFromZero), Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero));
                    e.Graphics.DrawImage(bm, _X, _Y, QRWidth, QRHigth);
                }
                else
                {
                    var qrbm = QRTool.CreateQR(QR);
                    e.Graphics.DrawImage(qrbm, _X, _Y, QRWidth, QRHigth);
                }
                _Y += QRHigth + 5;
            }
            return _Y;
        }
        /// <summary>
        /// Drawn only when a promo code exists and a discount was applied; RTL is set again on the
        /// shared strCenter before use.
        /// </summary>
        int Print_Promo_Info(PrintPageEventArgs e, int Y)
        {
            if (!string.IsNullOrEmpty(TrHD.PROCODE) && TrHD.Transaction_Discount>0)
            {
                Y += 15;
                strCenter.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                string msg = "كود الخصم : " + TrHD.PROCODE.Trim();
                e.Graphics.DrawString(msg, new Font("Segoe UI", 10f, FontStyle.Bold), Brushes.Black, 170, Y, strCenter);

                Y += 15;
                e.Graphics.DrawString(TrHD.PRODESC, new Font("Segoe UI", 9, FontStyle.Regular), Brushes.Black, 170, Y, strCenter);
                Y += 15;
            }
            return Y;
        }
        /// <summary>
        /// Numbers under four digits get "0000" prepended rather than being padded to a fixed
        /// width: 57 becomes "000057", while 1234 stays as it is.
        /// </summary>
        int Print_InviceNO_Barcode(PrintPageEventArgs e, int Y)
        {
            string InvNo = "";
            if (TrHD.Transaction_No.ToString().Length < 4)
                InvNo = "0000" + TrHD.Transaction_No.ToString();
            else
                InvNo = TrHD.Transaction_No.ToString();
            // The barcode is stretched to 150 by 20 at x 75 and takes a 25-unit band including its
            // 5-unit top gap.
            e.Graphics.DrawImage(DrawBarcode(InvNo), 75, Y + 5, 150, 20);
            Y += 25;
            return Y;
        }
        /// <summary>
        /// Runs only for TIHS 1: the national address lines win over the single company address,
        /// and each line advances Y by its measured height.
        /// </summary>
        int Print_Compony_Address(PrintPageEventArgs e, int Y)
        {
            if (AppSetting.TIHS == 1)
            {
                if (GSingleTone.CompanyNationalAddressAr == null || GSingleTone.CompanyNationalAddressAr.Count == 0)
                {
                    if (!string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Address))
                    {
                        e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, AddressFnt, Brushes.Black, 140, Y, strCenter);
                        SizeF ACls = e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Address, AddressFnt);
                        Y += (int)ACls.Height;
                    }
                }
                else
                {
                    foreach(string address in GSingleTone.CompanyNationalAddressAr)
                    {
                        e.Graphics.DrawString(address, AddressFnt, Brushes.Black, 140, Y, strCenter);
                        SizeF ACls = e.Graphics.MeasureString(address, AddressFnt);
                        Y += (int)ACls.Height;
                    }
                }
                if (!string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Phone1))
                {
                    string phone = " تلفون : " + GSingleTone.companyinfo.Compony_Phone1;
                    e.Graphics.DrawString(phone, PhoneFnt, Brushes.Black, 140, Y, strCenter);
                    SizeF ACls = e.Graphics.MeasureString(phone, PhoneFnt);
                    Y += (int)ACls.Height;
                }
            }
            return Y;
        }
        /// <summary>
        /// SoL and SoD are trimmed without a null check, so both must be non-null; the description
        /// sits at x 95, 30 below, beside the 65 by 65 link QR at x 15.
        /// </summary>
        int Print_Social_Ifno(PrintPageEventArgs e, int Y)
        {
            //Print Social Link
            if (AppSetting.SoL.Trim() != "")
            {
                if (AppSetting.SoD.Trim() != "")
                {
                    e.Graphics.DrawString(AppSetting.SoD.Trim(), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 95, Y + 30);
                    Y += 10;
                }
                e.Graphics.DrawImage(QRTool.CreateQRLink(AppSetting.SoL.Trim()), 15, Y, 65, 65);
                Y += 65;

            }
            return Y;
        }
        /// <summary>
        /// Only for operation 7: earlier payments found by getHDByRef are listed; when there are
        /// none, a non-zero BALANCE is shown instead.
        /// </summary>
        int Print_Payment_Balance(PrintPageEventArgs e, int Y)
        {
            if (TrHD.Operation_ID == 7)
            {
              
                DAL.TransactionsHD _TRHD = new DAL.TransactionsHD();

                List < Entity.TransactionsHD> _paylst = 
                    _TRHD.getHDByRef(TrHD.issyear, 5, 2, TrHD.Ref_ID);

                if (_paylst != null && _paylst.Count > 0)
                {
                    Y += 18;
                    e.Graphics.DrawString("تفاصيل السداد", new Font("Times New Roman", 14, FontStyle.Bold), Brushes.Black, 170, Y, strCenter);

                    Y += 18;
                    foreach (Entity.TransactionsHD th in _paylst)
                    {
                        // Transaction_Dates is numeric and is printed as four-two-two digit groups
                        // split by slashes.
                        e.Graphics.DrawString(string.Format( " مبلغ  : {0:0.##}  بتاريخ :  {1} ", th.Transaction_Amount, th.Transaction_Dates.ToString("####/##/##")), new Font("Times New Roman", 12, FontStyle.Bold), Brushes.Black, 160, Y, strCenter);

                        Y += 18;
                    }
                }
                else
                {
                    if (BALANCE != 0)
                    {
                        Y += 18;
                        string desc = "";
                        // The description is taken before the sign flip so it reflects whether the
                        // balance was negative; the flip is written back to BALANCE, so later
                        // reads see the positive value.
                        desc = VALLEVEX.Tools.Accounting.getBalanceDesc('-', BALANCE);
                        if (BALANCE < 0) BALANCE *= -1;
                        string msg = "الرصيد الحالي  :"; 
                        e.Graphics.DrawString(msg + " " + InvoiceTools.DisplyNetTotal(BALANCE) + " " + desc, new Font("Segoe UI", 10f, FontStyle.Bold), Brushes.Black, 170, Y, strCenter);
                        Y += 25;
                    }
                }

            }
            return Y;
        }
        /// <summary>
        /// Drawn only when cash, card and transfer together are positive; a transfer amount
        /// replaces the cash and card line rather than joining it.
        /// </summary>
        int Print_Payment(PrintPageEventArgs e, int Y, int PgW, decimal _Net)
        {
            if (TrHD.Cash_Amount + TrHD.Card_Amount +TrHD.Transfare_Amount > 0)
            {
                Y += 10;
                string Payment;
                if (TrHD.PAID > 0)
                {
                    // The remainder is paid minus net rounded to two places: paid 110 against net
                    // 103.5 shows 6.5, and a negative value means underpaid.
                    Payment = string.Format("المدفوع : {0:0.##} المتبقي   : {1:0.##}", TrHD.PAID, Math.Round(TrHD.PAID - _Net,2, MidpointRounding.AwayFromZero));
                    e.Graphics.DrawString(Payment, new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, PgW / 2, Y, strCenter);
                    Y += 15;
                }
                if (TrHD.Transfare_Amount > 0)
                    Payment = string.Format(" مبلغ التحويل :  {0:0.##} - {1}", TrHD.Transfare_Amount, TrHD.Transfare_Ref);
                else
                    Payment = string.Format("النقدي : {0:0.##}  الشبكة  : {1:0.##}", TrHD.Cash_Amount, TrHD.Card_Amount);
                e.Graphics.DrawString(Payment, new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, PgW / 2, Y, strCenter);
                Y += 15;
            }
            return Y;
        }
    }
}

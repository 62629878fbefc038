/*
 * Lays out an invoice on the Graphics of a PrintPageEventArgs. The constructor loads layout
 * settings and falls back to defaults. Each protected helper takes a vertical position and returns
 * either a new Y or a drawn height that the caller adds, so a page handler can chain the helpers
 * down the page. Counterparty details are looked up from the transaction header TrHD through a
 * customer, supplier or account, and car and driver details through their own lookups. Item tables
 * share state: DrawTableHeader scales the columns, orders them and stores them in TSpec, and
 * Print_Body draws each row with that layout, so the header must be drawn first. The three
 * abstract Print overloads are the entry points that derived classes supply.
 */
using BarcodeLib;
using DAL;
using DAL.Accounting;
using VALLEVEX.Printing.TablePrinting;
using VALLEVEX.Tools;
using Entity;
using Entity.Accounting;
using Entity.Restaurants;
using System.Drawing;
using System.Drawing.Printing;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VALLEVEX.Printing.Invoice
{
    /// <summary>
    /// Abstract base that holds settings, fonts, margins and the transaction data (TrHD, TrDt and
    /// related lists) that its drawing helpers read. A derived printer fills these properties and
    /// implements the Print overloads.
    /// </summary>
    public abstract class cPrintInvoice
    {
        /// <summary>
        /// LINE1 to LINE5 are read once per instance, in field initializers that run before the
        /// constructor body. Print_Invoice_Lines skips any of them that is null, empty or only
        /// whitespace.
        /// </summary>
        protected string LINE1 = SettingsAPI.getAppSettingValue("INVLIN01");


        protected string LINE2 = SettingsAPI.getAppSettingValue("INVLIN02");


        protected string LINE3 = SettingsAPI.getAppSettingValue("INVLIN03");


        protected string LINE4 = SettingsAPI.getAppSettingValue("INVLIN04");


        protected string LINE5 = SettingsAPI.getAppSettingValue("INVLIN05");




        /// <summary>
        /// The constructor sets these QR sizes from settings, with defaults of 100 for height, 100
        /// for width and 35 for pixels.
        /// </summary>
        protected int QRWidth;
        protected int QRHigth;
        protected int QRPix;
        /// <summary>
        /// Maximum invoice lines for the A4 layout, taken from settings with a default of 30.
        /// </summary>
        protected int MAXA4INVLIN;
        protected int A4PHD;
        protected int A4TPMRG;
        public Entity.wherehouses FromWherehouse;
        public Entity.wherehouses ToWherehouse;
        /// <summary>
        /// Of these fonts, the constructor assigns only INVLINFNT and KArFont. The others stay null
        /// until something assigns them.
        /// </summary>
        protected Font HeaderFont;
        protected Font BodyFont;
        protected Font TotalsFont;
        protected Font InvHDft;
        protected Font InvExNoteft;
        protected Font CA4St2fnt;
        protected Font EnBodyFont;
        protected Font KArFont;
        protected Font KEnFont;
        protected Font KNoteFont;
        protected Font KQtyFont;
        protected Font INVLINFNT;
        /// <summary>
        /// Column layout that DrawTableHeader builds and DrawRow reads. Each header call replaces
        /// it, so rows always use the layout of the most recent header.
        /// </summary>
        private List<TableSpec> TSpec;

        /// <summary>
        /// Each setting falls back to its default when missing. int.Parse and bool.Parse throw
        /// FormatException on text they cannot read, so a malformed value stops construction.
        /// </summary>
        public cPrintInvoice() 
        {
            // A value that is only whitespace counts as missing here because of the Trim check.
            // Settings tested only with IsNullOrEmpty pass whitespace on to the parser.
            string output = SettingsAPI.getAppSettingValue("MXA4IVLN");
            if (output != null && output.ToString().Trim() != "")
                MAXA4INVLIN = int.Parse(output);
            else
                MAXA4INVLIN = 30;

            // This overrides the field initializer of IncludeVATLine, because field initializers
            // run before the constructor body.
            output = SettingsAPI.getAppSettingValue("ThIncVL");
            if (output != null && output.ToString().Trim() != "")
                IncludeVATLine = bool.Parse(output);
            else
                IncludeVATLine = true;



            output = SettingsAPI.getAppSettingValue("QRHight");
            if (output != null && output.ToString().Trim() != "")
                QRHigth = int.Parse(output);
            else
                QRHigth = 100;

            output = SettingsAPI.getAppSettingValue("QRWidth");
            if (output != null && output.ToString().Trim() != "")
                QRWidth = int.Parse(output);
            else
                QRWidth = 100;

            output = SettingsAPI.getAppSettingValue("QRPixel");
            if (output != null && output.ToString().Trim() != "")
                QRPix = int.Parse(output);
            else
                QRPix = 35;

            // When the setting is absent, VATINVTITLE keeps its initializer value of false. When
            // the text is present but not a boolean, TryParse writes false and does not throw.
            output = SettingsAPI.getAppSettingValue("ThVATINV");
            if (output != null && output.ToString().Trim() != "")
                bool.TryParse(output, out VATINVTITLE);

            output = SettingsAPI.getAppSettingValue("INVLINFNT");
            if (!string.IsNullOrEmpty(output))
                INVLINFNT = FontTools.getFont(output);
            else
                INVLINFNT = new Font("Thoma", 12, FontStyle.Bold);

            // HExLogo and WExLogo give the size, in page units, of every extra logo that
            // Print_Extra_Logos draws. Both default to 75.
            output = SettingsAPI.getAppSettingValue("HExLogo");
            if (!string.IsNullOrEmpty(output))
                HExLogo = int.Parse(output);
            else
                HExLogo = 75;

            output = SettingsAPI.getAppSettingValue("WExLogo");
            if (!string.IsNullOrEmpty(output))
                WExLogo = int.Parse(output);
            else
                WExLogo = 75;


            // Placement code that Print_Extra_Logos uses to pick its X and Y. It defaults to 0.
            output = SettingsAPI.getAppSettingValue("ExLogLoc");
            if (!string.IsNullOrEmpty(output))
                ExLogLoc = int.Parse(output);
            else
                ExLogLoc = 0;

            // Vertical position of the A4 footer. Print_Extra_Logos places logos relative to it
            // when ExLogLoc is 1 or 2. It defaults to 1000.
            output = SettingsAPI.getAppSettingValue("A4FtrY");
            if (output != null && output.Trim() != "")
                A4FtrY = int.Parse(output);
            else
                A4FtrY = 1000;


            output = SettingsAPI.getAppSettingValue("KArFont");
            if (!string.IsNullOrEmpty(output))
                KArFont = FontTools.getFont(output);
            else
                KArFont = new Font("Thoma", 12, FontStyle.Bold);
        }



        public bool IsPDF { get; set; } = false;
        public string InvoiceSequnce { get; set; }
        public float Items_Qty { get; set; }
        public string QR { get; set; }
        public string PdfFolder { get; set; }
        public string PdfFile { get; set; }

        public string A4PRCFRM { get; set; }
        public string A4TOTFRM { get; set; }
        protected cPageDesgin stObj = new cPageDesgin();
        protected cPageDisplay prSetting = new cPageDisplay();
        protected cTools TooObj = new cTools();
        protected PrintDocument pd = new PrintDocument();
        /// <summary>
        /// These shared formats are passed to many DrawString calls below, so any change to their
        /// Alignment affects all of those calls at once.
        /// </summary>
        protected StringFormat strCenter = new StringFormat();
        protected StringFormat strRight = new StringFormat();

        protected bool NotesLines = true;
        protected bool IncludeVATLine = true;
        protected bool QREND = false;
        /// <summary>
        /// Line_Max_Width_Cols is 2 when the object is created.
        /// </summary>
        protected int Line_Max_Width_Cols = 2;
        protected bool VATINVTITLE = false;
        /// <summary>
        /// When withBorder is false, DrawTableHeader and DrawRow draw only text, with no cell
        /// rectangles and no grey header fill.
        /// </summary>
        protected bool withBorder = true;
        protected bool Rec_Stamp = false;
        protected bool VATPRIC = false;
        /// <summary>
        /// Left and right margins in page units, hundredths of an inch for PrinterSettings paper
        /// sizes. They set the printable width used by every table helper. For example, a paper
        /// width of 827 leaves 827 - 160 = 667.
        /// </summary>
        protected int RMargin = 80;
        protected int LMargin = 80;
        protected int Code_Filed_Size = 0;
        protected int Desc_Filed_Size = 0;
        protected int Qty_Filed_Size = 0;
        protected int Price_Filed_Size = 0;
        protected int Total_Price_Size = 0;
        protected bool BARCODECOLOMN = false;
        public int HExLogo = 0;
        public int WExLogo = 0;
        public int ExLogLoc = 0;
        public int A4FtrY = 0;
        public string PrinterName { get; set; }
        public short copies { get; set; }
        public string VATNO { get; set; }
        public decimal VATLIN { get; set; }
        public decimal PTotal { get; set; }
        public string User_Full_Name { get; set; }
        public int PageNo { get; set; }
        public Entity.TransactionsHD TrHD { get; set; }
        public List<TransactionDT> TrDt { get; set; }
        public List<TransactionDT> SITM { get; set; }
        public List<TransactionDT> DITM { get; set; }
        public Customer Customer { get; set; }
        public Entity.Restaurants.OrderService OrderServiceDetails { get; set; }
        public RestaurantService OrderService { get; set; }
        public decimal FirstPayment { get; set; }
        public decimal BALANCE { get; set; }
        public DataGridView dgTransactionDetails { get; set; }
        public DataTable dt { get; set; }

        /// <summary>
        /// Returns a Code 128 image of value made with BarcodeLib. Because IncludeLabel is false,
        /// the label font and position have no visible effect.
        /// </summary>
        protected Image DrawBarcode(string value)
        {
            BarcodeLib.Barcode b = new BarcodeLib.Barcode()
            {
                IncludeLabel = false,
                LabelFont = new Font("", 25, FontStyle.Bold),
                LabelPosition = LabelPositions.BOTTOMCENTER

            };
            b.Encode(TYPE.CODE128, value);
            Image img = b.EncodedImage;
            return img;
        }

        /// <summary>
        /// Draws the configured header lines and returns the Y below the last one. In landscape the
        /// paper Height is used as the width, and the margin grows from 60 to 110.
        /// </summary>
        protected int Print_Invoice_Lines(System.Drawing.Printing.PrintPageEventArgs e, int _Y)
        {
            int Paper_width = 0;
            int W_Margin = 60;
            if (e.PageSettings.Landscape)
            {
                Paper_width = e.PageSettings.PaperSize.Height;
                W_Margin = 110;
            }
            else
                Paper_width = e.PageSettings.PaperSize.Width;
            int x = 0;
            StringFormat str = new StringFormat();
            // The choice of alignment tests the portrait PaperSize.Width even in landscape. For
            // example, with Width 827 and portrait, text is right-anchored at 827 - 60 = 767. With
            // a paper width of 300, text is centred on 300 / 2 - 10 = 140.
            if (e.PageSettings.PaperSize.Width > 750)
            {

                x = Paper_width - W_Margin;
                str = strRight;
            }
            else
            {
                x = (Paper_width / 2) - 10;
                str = strCenter;
            }


            // Every header line steps down by the height measured for LINE1, or for a sample text
            // when LINE1 is blank.
            int _HLFED = (int)e.Graphics.MeasureString("تحديد الإرتفاع", FontTools.getFont(AppSetting.INVLNFNT)).Height;
            if (!string.IsNullOrEmpty(LINE1) && LINE1.Trim() != "")
            {
                // Only a non-blank LINE1 adds the 30-unit gap above the block. When LINE1 is
                // blank, LINE2 starts at the incoming _Y.
                _Y += 30;
                _HLFED = (int)e.Graphics.MeasureString(LINE1, FontTools.getFont(AppSetting.INVLNFNT)).Height;
                // The font comes from AppSetting.INVLNFNT on every call, not from the INVLINFNT
                // field set in the constructor.
                e.Graphics.DrawString(LINE1, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, x, _Y, str);
                _Y += _HLFED;
            }
            if (!string.IsNullOrEmpty(LINE2) && LINE2.Trim() != "")
            {
                e.Graphics.DrawString(LINE2, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, x, _Y, str);
                _Y += _HLFED;
            }
            if (!string.IsNullOrEmpty(LINE3) && LINE3.Trim() != "")
            {
                e.Graphics.DrawString(LINE3, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, x, _Y, str);
                _Y += _HLFED;
            }
            if (!string.IsNullOrEmpty(LINE4) && LINE4.Trim() != "")
            {
                e.Graphics.DrawString(LINE4, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, x, _Y, str);
                _Y += _HLFED;
            }
            if (!string.IsNullOrEmpty(LINE5) && LINE5.Trim() != "")
            {
                e.Graphics.DrawString(LINE5, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, x, _Y, str);
                _Y += _HLFED;
            }
            return _Y;
        }

        /// <summary>
        /// Finds the counterparty and draws it as three-cell rows (Arabic label, value, English
        /// label) through DrawTableBodyAddress. The order of lookup is the customer when
        /// Customer_ID &gt; 0, else the supplier when supplier_id &gt; 0, else the operation's
        /// debit or credit account. lst must hold exactly three columns, because
        /// DrawTableBodyAddress pairs each column with one data item. The method returns the Y
        /// below the rows plus a 20-unit gap.
        /// </summary>
        protected int Print_Account_Info(System.Drawing.Printing.PrintPageEventArgs e, int _Y, List<ColSpec> lst)
        {
            string A_NAME = "";
            string A_NAME_EN = "";
            string A_TAXNO = "";
            string A_Mobile = "";
            string A_Address = "";

            // Default labels for the tax-number row. They are replaced only when the customer or
            // account has an identification code that the lookup resolves.
            Entity.BuyerIdentification _ldt = new Entity.BuyerIdentification()
            {
                DescAr = "الرقم الضريبي",
                DescEn = "VAT NO"
            };

            if (TrHD.Customer_ID > 0)
            {
                cCuostomer ct = new cCuostomer();
                Customer cust = ct.Find(new Customer() { Customer_ID = TrHD.Customer_ID });
                if (cust != null)
                {
                    A_NAME = cust.Customer_Name;
                    A_TAXNO = cust.VATNO;
                    A_Mobile = cust.Customer_Mobile;
                    if (!string.IsNullOrWhiteSpace(cust.IdentificationCode))
                        _ldt = new DAL.BuyerIdentification().getIdentification(cust.IdentificationCode);
                    // The structured address is used only when all six parts are non-empty, and
                    // the parts are joined with commas. Otherwise the free-text address field is
                    // used.
                    if (!string.IsNullOrEmpty(cust.BuildingNumber) && !string.IsNullOrEmpty(cust.StreetName) && !string.IsNullOrEmpty(cust.PlotIdentification) && !string.IsNullOrEmpty(cust.CitySubdivisionName) && !string.IsNullOrEmpty(cust.PostalZone) && !string.IsNullOrEmpty(cust.CityName))
                        A_Address = cust.BuildingNumber + "," + cust.StreetName + "," + cust.PlotIdentification + "," + cust.CitySubdivisionName + "," + cust.PostalZone + "," + cust.CityName;
                    else
                        A_Address = cust.Customer_Address;
                }
            }
            else if (TrHD.supplier_id > 0)
            {
                DAL.Supplier sup = new DAL.Supplier();
                Entity.Supplier _Sup = sup.getSupplier(TrHD.supplier_id);
                if (_Sup != null)
                {
                    A_NAME = _Sup.SupplierName;
                    A_TAXNO = _Sup.VATNO;
                    A_Mobile = _Sup.SupplierMobile;
                    A_Address = _Sup.SupplierAddress;
                }
            }
            else
            {
                Accounts AC = new Accounts();
                DAL.operations op = new DAL.operations();
                Entity.operations opobj = op.getDetails(TrHD.Operation_ID);


                Entity.Accounting.cAccounts _Acount = null;
                // Active_Account "D" selects the debit account and "C" selects the credit account.
                // Any other value leaves _Acount null, so every detail stays empty but the address
                // row is still drawn.
                if (opobj.Active_Account.Trim() == "D")
                    _Acount = AC.getAccount(TrHD.Dt_Account_ID);
                else if (opobj.Active_Account.Trim() == "C")
                    _Acount = AC.getAccount(TrHD.Cr_Account_ID);

                if (_Acount != null && _Acount.Account_ID > 0)
                {
                    A_NAME = _Acount.Account_Name;
                    A_NAME_EN = _Acount.Account_Name_En;
                    A_TAXNO = _Acount.VATNO;
                    A_Mobile = _Acount.Mobile_Number;
                    if (!string.IsNullOrEmpty(_Acount.IdentificationCode))
                        _ldt = new DAL.BuyerIdentification().getIdentification(_Acount.IdentificationCode);

                    if (!string.IsNullOrEmpty(_Acount.BuildingNumber) && !string.IsNullOrEmpty(_Acount.StreetName) && !string.IsNullOrEmpty(_Acount.PlotIdentification) && !string.IsNullOrEmpty(_Acount.CitySubdivisionName) && !string.IsNullOrEmpty(_Acount.PostalZone) && !string.IsNullOrEmpty(_Acount.CityName))
                        A_Address = _Acount.BuildingNumber + "," + _Acount.StreetName + "," + _Acount.PlotIdentification + "," + _Acount.CitySubdivisionName + "," + _Acount.PostalZone + "," + _Acount.CityName;
                    else
                        A_Address = _Acount.Address;
                }
            }

            string line1 = "العميل عربي";
            string line2 = "Arabic Customer";
            string line3 = "العميل إنجليزي";
            string line4 = "English Customer";

            // For operations 1, 2, 26 and 27 the labels switch from customer wording to supplier
            // wording.
            if (TrHD.Operation_ID == 1 || TrHD.Operation_ID == 2 || TrHD.Operation_ID == 26 || TrHD.Operation_ID == 27)
            {
                line1 = "المورد عربي";
                line2 = "Arabic Supplier";
                line3 = "المورد إنجليزي";
                line4 = "English Customer";
            }

            List<object> Lno = new List<object>();

            Lno.Add(line1);
            Lno.Add(A_NAME);
            Lno.Add(line2);

            _Y += DrawTableBodyAddress(e, _Y, lst, Lno);

            // An English name row appears only in the account branch, because A_NAME_EN is set
            // nowhere else.
            if (A_NAME_EN != "")
            {
                Lno = new List<object>();

                Lno.Add(line3);
                Lno.Add(A_NAME_EN);
                Lno.Add(line4);

                _Y += DrawTableBodyAddress(e, _Y, lst, Lno);
            }

            // The tax row depends on the global VAT.VATOBJ.ISVAT switch, not on whether a tax
            // number exists.
            if (VAT.VATOBJ.ISVAT)
            {
                Lno = new List<object>();

                Lno.Add(_ldt.DescAr);
                Lno.Add(A_TAXNO);
                Lno.Add(_ldt.DescEn);

                _Y += DrawTableBodyAddress(e, _Y, lst, Lno);
            }
            // A null mobile also passes this test, since null != "" is true. The row is then drawn
            // with an empty value cell, because DrawTableBodyAddress turns nulls into "".
            if (A_Mobile != "")
            {
                Lno = new List<object>();

                Lno.Add("الجوال");
                Lno.Add(A_Mobile);
                Lno.Add("Mobile");
                _Y += DrawTableBodyAddress(e, _Y, lst, Lno);
            }
            // The address row is always drawn, even when no counterparty was found.
            Lno = new List<object>();

            Lno.Add("العنوان");
            Lno.Add(A_Address);
            Lno.Add("Address");
            _Y += DrawTableBodyAddress(e, _Y, lst, Lno);
            return _Y + 20;
        }

        /// <summary>
        /// Prints the counterparty as four right-anchored text lines at PW - RMargin, with no
        /// table. The lines are name, tax number, mobile and address. Unlike Print_Account_Info, it
        /// never consults supplier_id: when Customer_ID is 0 it uses the operation's account.
        /// </summary>
        protected int Print_Account_Info_Style2(System.Drawing.Printing.PrintPageEventArgs e, int _Y, Font fnt)
        {
            int PW = 0;
            if (e.PageSettings.Landscape)
                PW = e.PageSettings.PaperSize.Height;
            else
                PW = e.PageSettings.PaperSize.Width;
            string A_NAME = "";
            string A_NAME_EN = "";
            string A_TAXNO = "";
            string A_Mobile = "";
            string A_Address = "";
            string A_identificationCod = "";

            if (TrHD.Customer_ID > 0)
            {
                cCuostomer ct = new cCuostomer();
                Customer cust = ct.Find(new Customer() { Customer_ID = TrHD.Customer_ID });
                if (cust != null)
                {
                    A_NAME = cust.Customer_Name;
                    A_TAXNO = cust.VATNO;
                    A_Mobile = cust.Customer_Mobile;
                    if (!string.IsNullOrEmpty(cust.IdentificationCode))
                        A_identificationCod = cust.IdentificationCode;
                    if (!string.IsNullOrEmpty(cust.BuildingNumber) && !string.IsNullOrEmpty(cust.StreetName) && !string.IsNullOrEmpty(cust.PlotIdentification) && !string.IsNullOrEmpty(cust.CitySubdivisionName) && !string.IsNullOrEmpty(cust.PostalZone) && !string.IsNullOrEmpty(cust.CityName))
                        A_Address = cust.BuildingNumber + "," + cust.StreetName + "," + cust.PlotIdentification + "," + cust.CitySubdivisionName + "," + cust.PostalZone + "," + cust.CityName;
                    else
                        A_Address = cust.Customer_Address;
                }
            }
            else
            {
                Accounts AC = new Accounts();
                DAL.operations op = new DAL.operations();
                Entity.operations opobj = op.getDetails(TrHD.Operation_ID);

                Entity.Accounting.cAccounts _Acount = null;
                if (opobj.Active_Account.Trim() == "D")
                    _Acount = AC.getAccount(TrHD.Dt_Account_ID);
                else if (opobj.Active_Account.Trim() == "C")
                    _Acount = AC.getAccount(TrHD.Cr_Account_ID);

                if (_Acount != null && _Acount.Account_ID > 0)
                {
                    A_NAME = _Acount.Account_Name;
                    A_NAME_EN = _Acount.Account_Name_En;
                    A_TAXNO = _Acount.VATNO;
                    A_Mobile = _Acount.Mobile_Number;
                    if (!string.IsNullOrEmpty(_Acount.IdentificationCode))
                        A_identificationCod = _Acount.IdentificationCode;
                    if (!string.IsNullOrEmpty(_Acount.BuildingNumber) && !string.IsNullOrEmpty(_Acount.StreetName) && !string.IsNullOrEmpty(_Acount.PlotIdentification) && !string.IsNullOrEmpty(_Acount.CitySubdivisionName) && !string.IsNullOrEmpty(_Acount.PostalZone) && !string.IsNullOrEmpty(_Acount.CityName))
                        A_Address = _Acount.BuildingNumber + "," + _Acount.StreetName + "," + _Acount.PlotIdentification + "," + _Acount.CitySubdivisionName + "," + _Acount.PostalZone + "," + _Acount.CityName;
                    else
                        A_Address = _Acount.Address;
                }
            }
            Entity.BuyerIdentification _ldt = new Entity.BuyerIdentification()
            {
                DescAr = "الرقم الضريبي ",
                DescEn = "VAT NO"
            };
            // The identification lookup runs after the counterparty is resolved, so either branch
            // can supply the code.
            if (!string.IsNullOrEmpty(A_identificationCod))
                _ldt = new DAL.BuyerIdentification().getIdentification(A_identificationCod);

            string line1 = "";
            string line2 = "";
            string line3 = "";
            string line4 = "";

            // Each empty value still prints its label, with the colon moved to the other side of
            // the text.
            if (!string.IsNullOrEmpty(A_NAME))
                line4 = "اسم العميل : " + A_NAME;
            else
                line4 = " : اسم العميل ";
            if (!string.IsNullOrWhiteSpace(A_TAXNO))
                line1 = _ldt.DescAr + " : " + A_TAXNO;
            else
                line1 = " :" + _ldt.DescAr + "   ";

            if (!string.IsNullOrEmpty(A_Mobile))
                line2 = "جوال العميـــل  : " + A_Mobile;
            else
                line2 = ": جوال العميـــل  ";

            if (!string.IsNullOrEmpty(A_Address))
                line3 = "عنوان العميل  : " + A_Address;
            else
                line3 = ": عنوان العميل  ";
            // For these operations all four lines are rebuilt with supplier wording, whether or
            // not each value is empty.
            if (TrHD.Operation_ID == 1 || TrHD.Operation_ID == 2 || TrHD.Operation_ID == 26 || TrHD.Operation_ID == 27)
            {
                line4 = "اسم المورد : " + A_NAME;
                line1 = _ldt.DescAr + "  : " + A_TAXNO;
                line2 = "جوال المورد  : " + A_Mobile;
                line3 = "عنوان المورد  : " + A_Address;
            }

            // Every line steps down by the height measured for the name line, so a tall address
            // line can overlap the line below it.
            int _HLFED = (int)e.Graphics.MeasureString(line4, fnt).Height;
            e.Graphics.DrawString(line4, fnt, Brushes.Black, PW - RMargin, _Y, strRight);
            _Y += _HLFED;
            e.Graphics.DrawString(line1, fnt, Brushes.Black, PW - RMargin, _Y, strRight);
            _Y += _HLFED;
            e.Graphics.DrawString(line2, fnt, Brushes.Black, PW - RMargin, _Y, strRight);
            _Y += _HLFED;
            e.Graphics.DrawString(line3, fnt, Brushes.Black, PW - RMargin, _Y, strRight);
            _Y += _HLFED;
            return _Y + 20;
        }

        /// <summary>
        /// Draws one bordered row with one cell per column and returns its height, not a new Y, so
        /// callers add the result. The first pass finds the tallest wrapped value and the second
        /// pass draws cells from the right margin leftwards. Data must hold exactly cols.Count
        /// items: the first loop indexes cols by data position, and the second loop indexes Data by
        /// column.
        /// </summary>
        protected int DrawTableBodyAddress(System.Drawing.Printing.PrintPageEventArgs e, int Y, List<ColSpec> cols, List<object> Data)
        {
            Font tabletitle = new Font("Thoma", 9F);

            int Paper_width = 0;
            if (e.PageSettings.Landscape)
                Paper_width = e.PageSettings.PaperSize.Height;
            else
                Paper_width = e.PageSettings.PaperSize.Width;
            float resize = 1;
            int DisplayPageWidth = 0;
            DisplayPageWidth = Paper_width - (LMargin + RMargin);
            int ColW = 0;
            foreach (ColSpec o in cols)
                ColW += o.Width;
            // Columns are stretched only when they are narrower than the printable width and are
            // never shrunk. For example, with printable width 667 and columns 150+300+150=600,
            // resize is about 1.1117, and the first cell takes (int)(150*1.1117) = 166.
            if (ColW < DisplayPageWidth)
            {
                resize = DisplayPageWidth / (float)ColW;
            }



            int x = Paper_width - RMargin;
            float Yvalue = 0;
            int i = 0;
            // hx sets the wrap width. In the measuring pass, position.X - maxWidth works out to hx
            // + 3, which is cols[1].Width - 27 for every column, so 300 gives 273.
            int hx = cols[1].Width - 30;
            foreach (Object o in Data)
            {
                int YY = cols[i].Width - RMargin;

                PointF PF = new PointF((YY + 3), Y);

                if (o != null)
                {
                    float W = e.Graphics.MeasureString(o.ToString(), tabletitle).Width;
                    float Hight = getLineHight(e.Graphics, tabletitle, o.ToString(), YY - hx, Brushes.Black, PF, 0, 0);
                    if (Hight > Yvalue)
                        Yvalue = Hight;
                }
                i++;
            }

            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, Paper_width - LMargin - RMargin, (int)Yvalue));

            for (int aw = 0; aw < cols.Count; aw++)
            {
                // Nulls are replaced with "" inside the caller's list, so the caller sees that
                // change.
                if (Data[aw] == null)
                    Data[aw] = "";


                float W = e.Graphics.MeasureString(Data[aw].ToString(), tabletitle).Width;
                PointF PF = new PointF((x - 5), Y);

                // A value up to 300 units wide is centred in its scaled cell. A longer value is
                // wrapped by DrawWrappedStringAr at width hx - 5, which is 265 when cols[1].Width
                // is 300.
                if (W <= 300)
                    e.Graphics.DrawString(Data[aw].ToString(), tabletitle, Brushes.Black, x - ((cols[aw].Width * resize) / 2), Y + 2, strCenter);
                else
                    DrawWrappedStringAr(e.Graphics, tabletitle, Data[aw].ToString(), x - hx, Brushes.Black, PF, 0, 0);

                x -= (int)(cols[aw].Width * resize);

                // Separators are drawn only between columns and only while x is still right of the
                // left margin.
                if (x > LMargin)
                    if (aw < cols.Count - 1)
                    {
                        e.Graphics.DrawLine(Pens.Black, new Point(x, Y), new Point(x, Y + (int)Yvalue));
                    }
            }





            return (int)Yvalue;
        }

        /// <summary>
        /// Returns the height that DrawWrappedStringAr would use for the same arguments, without
        /// drawing. Both methods must keep the same break rule so that measured rows match drawn
        /// rows. The line height is the height of the whole string measured as one line.
        /// </summary>
        protected float getLineHight(Graphics g, Font font, String str, int maxWidth, Brush brush, PointF position, int rightMargin, int lineSpacing)
        {

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            SizeF size = g.MeasureString(str, font);
            var line = "";
            var lineHeight = size.Height;
            var lineY = position.Y;
            var linePosition = new PointF(0, 0);
            float LocationY = 0;

            var Linestr = str;

            for (int i = 0; i < Linestr.Length; i++)
            {

                var ch = Linestr[i];
                size = g.MeasureString(line, font);
                // A break happens only at a space, and only once the text gathered so far reaches
                // the wrap width position.X - maxWidth - rightMargin. A long run without spaces
                // stays on one line, however wide it is.
                if (size.Width >= (position.X - maxWidth - rightMargin) && ch == ' ')
                {

                    linePosition = new PointF(position.X, lineY);
                    lineY = lineY + lineHeight + lineSpacing;

                    LocationY += lineHeight + lineSpacing;
                    line = "";
                }
                line = line + ch.ToString();

            }
            linePosition = new PointF(position.X, lineY);


            // The final line is always counted, so height = lines × (lineHeight + lineSpacing) +
            // 5. For example, 3 lines of height 14 give 47.
            LocationY += lineHeight + lineSpacing + 5;
            return LocationY;
        }

        /// <summary>
        /// Draws str in lines broken by the same rule as getLineHight. Each line is drawn with Far
        /// alignment at position.X and then trimmed, so the space that starts a new line is not
        /// printed. It returns the total height used, plus 5.
        /// </summary>
        protected float DrawWrappedStringAr(Graphics g, Font font, String str, int maxWidth, Brush brush, PointF position, int rightMargin, int lineSpacing)
        {

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            SizeF size = g.MeasureString(str, font);
            var line = "";
            var lineHeight = size.Height;
            var lineY = position.Y;
            var linePosition = new PointF(0, 0);
            float LocationY = 0;

            var Linestr = str;

            for (int i = 0; i < Linestr.Length; i++)
            {

                var ch = Linestr[i];
                size = g.MeasureString(line, font);
                if (size.Width >= (position.X - maxWidth - rightMargin) && ch == ' ')
                {

                    linePosition = new PointF(position.X, lineY);
                    g.DrawString(line.Trim(), font, brush, linePosition, format);
                    lineY = lineY + lineHeight + lineSpacing;

                    LocationY += lineHeight + lineSpacing;
                    line = "";
                }
                line = line + ch.ToString();

            }
            linePosition = new PointF(position.X, lineY);
            g.DrawString(line.Trim(), font, brush, linePosition, format);


            LocationY += lineHeight + lineSpacing + 5;
            return LocationY;
        }

        protected int DrawTableHeader(System.Drawing.Printing.PrintPageEventArgs e, int Y, List<ColSpec> cols, int Hight, Font fnt)
        {
            // Columns are laid out left to right in descending INX order, so the highest INX is
            // leftmost and INX 0 ends up at the right.
            cols = cols.OrderByDescending(x => x.INX).ToList();
            int T_WIDT = 0;
            int Paper_width = 0;
            if (!e.PageSettings.Landscape)
                Paper_width = e.PageSettings.PaperSize.Width;
            else
                Paper_width = e.PageSettings.PaperSize.Height;
            foreach (ColSpec o in cols)
                T_WIDT += o.Width;
            int X = 0;
            decimal resize = 1;
            // ConTam is the space left over. At 100 or more, the columns stretch to fill the
            // printable width from RMargin. Between 1 and 99 they keep their widths and are
            // centred. At 0 or less they shrink to fit from LMargin.
            int ConTam = Paper_width - (LMargin + RMargin) - T_WIDT;
            int i = 0;
            if (ConTam >= 100)
            {
                decimal PGW = Paper_width - (RMargin + LMargin);
                decimal TCW = T_WIDT;
                // Example with printable width 667 and columns totalling 500: spare 167, so resize
                // is 1.334 and a 100-wide column becomes 133.
                resize = PGW / TCW;
                X = RMargin;
            }
            else if (ConTam > 0)
            {
                resize = 1;
                // Example with columns totalling 600 on width 827: spare 67, so the table starts
                // at (827 - 600) / 2 = 113 with no scaling.
                X = (Paper_width - T_WIDT) / 2;
            }
            else
            {
                X = LMargin;
                decimal PGW = Paper_width - (RMargin + LMargin);
                decimal TCW = T_WIDT;
                // This equals PGW / TCW. For example, 667 / 800 = 0.83375, so a 200-wide column
                // becomes 166.75, rounded away from zero to 167. Rounded widths can make the total
                // differ slightly from the printable width.
                resize = 1 - (TCW - PGW) / TCW;
                if (resize == 0)
                    resize = 1;
            }

            int H = 0;
            TSpec = new List<TableSpec>();
            foreach (ColSpec o in cols)
            {
                decimal NW = Math.Round((o.Width * resize), 0, MidpointRounding.AwayFromZero);
                TSpec.Add(new TableSpec()
                {
                    X = X,
                    Width = (int)NW,
                    INX = o.INX
                });

                // H is overwritten for each column, so the Y advance after the loop uses the
                // header height of the last, rightmost column plus 5.
                H = (int)e.Graphics.MeasureString(o.Header, fnt).Height;

                if (withBorder)
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(X, Y, (int)NW, H + 5));

                    e.Graphics.DrawRectangle(Pens.Black, new Rectangle(X, Y, (int)NW, H + 5));


                }
                e.Graphics.DrawString(o.Header, fnt, Brushes.Black, X + (int)NW / 2, Y, strCenter);




                X += (int)NW;
            }

            Y += H + 5;

            int _Y = Y;
            return _Y;
        }

        /// <summary>
        /// The layout comes from TSpec, so DrawTableHeader must have run on this instance first;
        /// otherwise TSpec is null. The result is the row height that DrawRow returns, not a new Y.
        /// </summary>
        protected int Print_Body(System.Drawing.Printing.PrintPageEventArgs e, int _y, List<ColSpec> cols, List<object> Data, Font fnt)
        {
            _y = DrawRow(e, TSpec, _y, Data, fnt);
            return _y;
        }

        /// <summary>
        /// Each cell takes Data[INX] of its column, so Data needs a non-null entry at every INX in
        /// sp. It returns the row height H + 5.
        /// </summary>
        private int DrawRow(PrintPageEventArgs e, List<TableSpec> sp, int Y, List<object> Data, Font fnt)
        {
            int H = 0;
            int ColNum = -1;
            foreach (TableSpec i in sp)
            {
                string val = Data[i.INX].ToString();
                SizeF Fsz = e.Graphics.MeasureString(val, fnt);
                // For text wider than its column, the row height is the text height times the
                // number of lines, Ceiling(text width / column width). For example, text 250 wide
                // in a 100-wide column with height 15 gives 45. When several columns overflow, the
                // last one checked sets H and ColNum.
                if (Fsz.Width > i.Width)
                {

                    ColNum = i.INX;
                    int LNCNT = (int)Math.Ceiling(Fsz.Width / i.Width);
                    H = (int)(Fsz.Height * LNCNT);

                }
            }

            // When nothing overflows, the height of the last Data item is used. If that measures
            // zero, the fixed sample text provides the height.
            if (H == 0)
                H = (int)e.Graphics.MeasureString(Data[Data.Count - 1].ToString(), fnt).Height;
            if (H == 0)
                H = (int)e.Graphics.MeasureString("تحديد الإرتفاع", fnt).Height;
            Rectangle rec;
            foreach (TableSpec o in sp)
            {
                string val = Data[o.INX].ToString();
                rec = new Rectangle(o.X, Y, o.Width, H + 5);
                if (withBorder)
                    e.Graphics.DrawRectangle(Pens.Black, rec);
                int Loc = 0;
                StringFormat format = new StringFormat()
                {
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.LineLimit
                };

                if (ColNum == -1)
                {
                    format.Alignment = StringAlignment.Center;
                    Loc = o.X + o.Width / 2;
                }
                else
                {
                    // The overflowing column uses Near alignment, which starts text at the cell's
                    // right edge under right-to-left direction. All other cells are centred.
                    if (o.INX == ColNum)
                    {
                        format.Alignment = StringAlignment.Near;
                        Loc = o.X + o.Width;
                    }
                    else
                    {
                        format.Alignment = StringAlignment.Center;
                        Loc = o.X + o.Width / 2;

                    }
                }


                // The text moves down 5 inside a rectangle of height H + 5 that has already been
                // drawn, which leaves a top padding.
                rec.Y = rec.Y + 5;
                e.Graphics.DrawString(val, fnt, Brushes.Black, rec, format);
            }


            return H + 5;
        }

        /// <summary>
        /// Draws a totals row: the first column as plain centred text, every other column as a
        /// centred amount with the currency text drawn just left of it. Sizing and stretching
        /// follow DrawTableBodyAddress. The height is taken 2 below the tallest wrapped value, and
        /// the border is 2 shorter again. For example, a value of height 19 gives Yvalue 17 and a
        /// rectangle 15 high.
        /// </summary>
        protected int DrawTableBodySummary(System.Drawing.Printing.PrintPageEventArgs e, int Y, List<ColSpec> cols, List<object> Data, Font fnt, string Curr, Font CurrFont)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;

            int Paper_width = 0;
            if (e.PageSettings.Landscape)
                Paper_width = e.PageSettings.PaperSize.Height;
            else
                Paper_width = e.PageSettings.PaperSize.Width;
            float resize = 1;
            int DisplayPageWidth = 0;
            DisplayPageWidth = Paper_width - (LMargin + RMargin);
            int ColW = 0;
            foreach (ColSpec o in cols)
                ColW += o.Width;
            if (ColW < DisplayPageWidth)
            {
                resize = DisplayPageWidth / (float)ColW;

            }

            int x = Paper_width - RMargin;
            float Yvalue = 0;
            int i = 0;
            int hx = cols[1].Width - 30;
            foreach (Object o in Data)
            {
                int YY = cols[i].Width - RMargin;

                PointF PF = new PointF((YY + 3), Y);

                if (o != null)
                {
                    float W = e.Graphics.MeasureString(o.ToString(), fnt).Width;
                    float Hight = getLineHight(e.Graphics, fnt, o.ToString(), YY - hx, Brushes.Black, PF, 0, 0);
                    if (Hight > Yvalue)
                        Yvalue = Hight - 2;
                }
                i++;
            }

            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, Paper_width - LMargin - RMargin, (int)Yvalue - 2));
            // The currency text is converted once through FontTools.getUnicodeString before any
            // cell is drawn.
            Curr = FontTools.getUnicodeString(Curr);
            for (int aw = 0; aw < cols.Count; aw++)
            {
                if (Data[aw] == null) Data[aw] = "";
                float W = e.Graphics.MeasureString(Data[aw].ToString(), fnt).Width;

                PointF PF = new PointF((x - 5), Y);
                if (aw == 0)
                    e.Graphics.DrawString(Data[aw].ToString(), fnt, Brushes.Black, x - ((cols[aw].Width * resize) / 2), Y + 2, strCenter);
                else
                {
                    float XX = x - ((cols[aw].Width * resize) / 2);
                    float WW = (e.Graphics.MeasureString(Data[aw].ToString(), fnt).Width / 2);
                    e.Graphics.DrawString(Data[aw].ToString(), fnt, Brushes.Black, XX, Y + 2, strCenter);
                    // WW is half the amount's width, so the right-anchored currency ends at the
                    // amount's left edge. It sits 3 units lower than the amount.
                    e.Graphics.DrawString(Curr, CurrFont, Brushes.Black, XX - WW, Y + 5, strRight);
                }
                x -= (int)(cols[aw].Width * resize);
                if (x > LMargin)
                    if (aw < cols.Count - 1)
                        e.Graphics.DrawLine(Pens.Black, new Point(x, Y), new Point(x, Y + (int)Yvalue - 2));
            }

            return (int)Yvalue;
        }

        /// <summary>
        /// Variant of DrawTableBodySummary in which amounts sit 10 units right of the cell centre.
        /// Wrapping uses the scaled second column: with cols[1] = 200 and resize 1.1, hx is 210 and
        /// the measuring width becomes hx + 3 = 213.
        /// </summary>
        protected int DrawTableBodySummary2(System.Drawing.Printing.PrintPageEventArgs e, int Y, List<ColSpec> cols, List<object> Data, Font fnt, string Curr, Font curFont)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;

            int Paper_width = 0;
            if (e.PageSettings.Landscape)
                Paper_width = e.PageSettings.PaperSize.Height;
            else
                Paper_width = e.PageSettings.PaperSize.Width;
            float resize = 1;
            int DisplayPageWidth = 0;
            DisplayPageWidth = Paper_width - (LMargin + RMargin);
            int ColW = 0;
            foreach (ColSpec o in cols)
                ColW += o.Width;
            if (ColW < DisplayPageWidth)
            {
                resize = DisplayPageWidth / (float)ColW;

            }

            int x = Paper_width - RMargin;
            float Yvalue = 0;
            int i = 0;
            int hx = (int)(cols[1].Width * resize) - 10;
            foreach (Object o in Data)
            {
                int YY = cols[i].Width - RMargin;

                PointF PF = new PointF((YY + 3), Y);

                if (o != null)
                {

                    float W = e.Graphics.MeasureString(o.ToString(), fnt).Width;
                    float Hight = getLineHight(e.Graphics, fnt, o.ToString(), YY - hx, Brushes.Black, PF, 0, 0);
                    if (Hight > Yvalue)
                        Yvalue = Hight - 2;
                }
                i++;
            }

            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, Paper_width - LMargin - RMargin, (int)Yvalue - 2));
            for (int aw = 0; aw < cols.Count; aw++)
            {
                if (Data[aw] == null) Data[aw] = "";
                float W = e.Graphics.MeasureString(Data[aw].ToString(), fnt).Width;

                PointF PF = new PointF((x - 5), Y);

                if (aw == 0)
                    e.Graphics.DrawString(Data[aw].ToString(), fnt, Brushes.Black, x - ((cols[aw].Width * resize) / 2), Y + 2, strCenter);
                else
                {
                    float XX = x - ((cols[aw].Width * resize) / 2) + 10;
                    string PRICE = Data[aw].ToString();
                    e.Graphics.DrawString(PRICE, fnt, Brushes.Black, XX, Y + 2, strCenter);
                    string CR = FontTools.getUnicodeString(Curr);
                    // The currency is anchored to the amount's left edge, measured from the
                    // shifted centre XX.
                    float WW = XX - e.Graphics.MeasureString(PRICE, fnt).Width / 2;
                    e.Graphics.DrawString(CR, curFont, Brushes.Black, WW, Y + 5, strRight);
                }
                x -= (int)(cols[aw].Width * resize);

                if (x > LMargin)
                    if (aw < cols.Count - 1)
                    {
                        e.Graphics.DrawLine(Pens.Black, new Point(x, Y), new Point(x, Y + (int)Yvalue - 2));
                    }
            }

            return (int)Yvalue;
        }

        /// <summary>
        /// Draws every stored logo at WExLogo × HExLogo, moving leftwards by WExLogo + 5 each time,
        /// and returns the Y 10 below them. The paper width is always the portrait Width. An
        /// ExLogLoc value other than 0, 1 or 2 leaves X at 0 and keeps the caller's Y.
        /// </summary>
        protected int Print_Extra_Logos(System.Drawing.Printing.PrintPageEventArgs e, int Y)
        {
            int PW = e.PageSettings.PaperSize.Width;
            List<Entity.Logo> LOGOS = new DAL.Logo().List();

            int X = 0;

            if (ExLogLoc == 0 || ExLogLoc == 2)//0=Header,1=Footer,2=Down
            {
                // With width 827, margins 80 and WExLogo 75, the first logo starts at 333 + 75 =
                // 408. For placement 2 with A4FtrY 1000, Y becomes 1000 - 85 = 915.
                X = ((PW - (RMargin + LMargin)) / 2) + WExLogo;
                if (ExLogLoc == 2)
                    Y = A4FtrY - (HExLogo + 10);
            }
            else if (ExLogLoc == 1)
            {
                // Footer placement starts further right when there are more logos. For example, 3
                // logos at width 75 give 3 × 37 + 30 = 141 using integer division, with Y at
                // A4FtrY + 10.
                X = (LOGOS.Count * (WExLogo / 2)) + 30;
                Y = A4FtrY + 10;
            }
            foreach (Entity.Logo lg in LOGOS)
            {
                MemoryStream ms = new MemoryStream(lg.Logo_Files);
                Image img = Image.FromStream(ms);
                e.Graphics.DrawImage(img, X, Y, WExLogo, HExLogo);
                X -= WExLogo + 5;
            }
            return Y + HExLogo + 10;
        }

        /// <summary>
        /// Draws Line word by word from X leftwards. Each word is Far-aligned at the current X, and
        /// X then moves left by the word's width in LineFont plus Pading. A word exactly equal to
        /// CurrName is drawn in CurrFont, but its advance is still measured in LineFont.
        /// </summary>
        public void PrintLineWithCurrancy(PrintPageEventArgs e, int X, int Y, int Pading, List<string> Line, Font LineFont, Font CurrFont, string CurrName)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            // deff moves the currency word down by the difference in ascents so both fonts share a
            // baseline. For example, ascents of 16 and 12 give a 4-unit drop.
            float deff = AscentPx(e.Graphics, LineFont) - AscentPx(e.Graphics, CurrFont);

            foreach (string WORD in Line)
            {
                if (WORD == CurrName)
                {
                    e.Graphics.DrawString(WORD, CurrFont, Brushes.Black, X, Y + deff, format);
                }
                else
                    e.Graphics.DrawString(WORD, LineFont, Brushes.Black, X, Y, format);
                X -= (int)e.Graphics.MeasureString(WORD, LineFont).Width + Pading;
            }
        }

        /// <summary>
        /// Converts the font family's design-unit ascent into device units by scaling the font's
        /// line height on g by ascent / line spacing. For example, height 20 with ascent 1600 and
        /// spacing 2000 gives 16.
        /// </summary>
        private float AscentPx(Graphics g, Font f)
        {
            var fam = f.FontFamily;
            var emHeight = f.GetHeight(g);
            var ascentEm = fam.GetCellAscent(f.Style);
            var lineSpacingEm = fam.GetLineSpacing(f.Style);

            return emHeight * (ascentEm / lineSpacingEm);
        }

        /// <summary>
        /// Column description for the table helpers. INX is both the sort key in DrawTableHeader
        /// and the Data index in DrawRow. Width is the unscaled width that the helpers stretch or
        /// shrink.
        /// </summary>
        public class ColSpec
        {
            public int INX { get; set; }
            public int Width { get; set; }
            public string Header { get; set; }
            public StringFormat strAlignment { get; set; }
        }

        /// <summary>
        /// Prints one right-anchored line naming the car and the driver. It returns _Y unchanged
        /// when neither lookup finds a record, otherwise the Y below the line plus a 20-unit gap.
        /// </summary>
        protected int Print_Car_Driver_Info(System.Drawing.Printing.PrintPageEventArgs e, int _Y, Font fnt)
        {
            int PW = 0;
            if (e.PageSettings.Landscape)
                PW = e.PageSettings.PaperSize.Height;
            else
                PW = e.PageSettings.PaperSize.Width;

            Entity.Cars _car = null;
            Entity.Drivers _driver = null;

            if (TrHD.CarID > 0)
                _car = new DAL.Cars().getCar(TrHD.CarID);
            if (TrHD.DriverID > 0)
                _driver = new DAL.Drivers().getDriver(TrHD.DriverID);

            if (_car == null && _driver == null)
                return _Y;

            string CarDriverInfo = "";
            if (_car != null)
            {
                CarDriverInfo = "السيارة : " + _car.CarNumber + " - " + _car.CarType + " ";
            }

            if (_driver != null)
            {
                CarDriverInfo += "السائق : " + _driver.DriverName;
                // Only an empty phone is left out. A null phone still adds the " - " separator.
                if (_driver.Phone != "")
                    CarDriverInfo += " - " + _driver.Phone;

            }

            int _HLFED = (int)e.Graphics.MeasureString(CarDriverInfo, fnt).Height;
            e.Graphics.DrawString(CarDriverInfo, fnt, Brushes.Black, PW - RMargin, _Y, strRight);
            _Y += _HLFED;

            return _Y + 20;
        }

        /// <summary>
        /// Entry points that a derived printer implements, taking the items from a list of
        /// transaction lines, a grid or a DataTable.
        /// </summary>
        public abstract void Print(List<TransactionDT> lst);

        public abstract void Print(DataGridView dg);
        public abstract void Print(DataTable dt);
    }
}

/*
 * Draws the company header, invoice title block, totals summary and footer of printed invoices
 * onto the Graphics of a PrintPageEventArgs, for A4 and thermal papers. The constructor reads the
 * layout settings once through SettingsAPI: fonts, logo and QR sizes, footer switches and the
 * header border. Every drawing method then relies on those fields plus the TrHD transaction, QR
 * text and payment values that the caller sets beforehand. Most methods take a vertical position,
 * draw from it and return the next free Y, so a page handler chains header, body, summary and
 * footer calls by feeding each result into the next call. Print_Supplier_Header chooses a header
 * layout from a Paper_Custom value, and the layouts that use configurable margins reload them
 * through Load_Header_Margin on every call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using VALLEVEX.Classes.cls;
using VALLEVEX.Tools;

namespace VALLEVEX.Printing
{
   /// <summary>
   /// Instances are not tied to one page. The constructor's settings snapshot and the public
   /// properties persist across calls, so one object can draw every page of a document once TrHD
   /// and the payment values are assigned.
   /// </summary>
   public class cPageDesgin
    {
        public Entity.Customer Customer;        
        /// <summary>
        /// Filled once by the constructor from Currency.printCurrency(). Only the Arabic summary
        /// overload that takes _X appends it after each amount.
        /// </summary>
        public string CurrName;
        public string Account_VAT_NO { get; set; }
        /// <summary>
        /// Must be set before any summary or invoice-header method runs, because they dereference
        /// it without a null check. Print_A4_Header_QR is the only method that tests it for null
        /// before drawing its QR.
        /// </summary>
        public  Entity.TransactionsHD TrHD { get; set; }
        /// <summary>
        /// Defaults to true when A4SVAT is unset. Only Print_A4_Invoice_Header_En reads it, to
        /// choose between the simplified and full VAT titles. The Arabic headers decide from
        /// TrHD.InvType instead.
        /// </summary>
        public  bool SimpleVATTitle { get; set; } 
        /// <summary>
        /// When true, each summary ends with a receiver label and a stamp label on one row, which
        /// adds 25 to the returned Y.
        /// </summary>
        public  bool Rec_Stamp { get; set; }
        /// <summary>
        /// Only a positive FirstPayment prints the paid and balance line. Zero or a negative value
        /// skips it, and BALANCE is then not shown at all.
        /// </summary>
        public decimal FirstPayment { get; set; }
        public decimal BALANCE { get; set; }
        /// <summary>
        /// Ready-made QR payload. It is used as the QR content only when AppSetting.ZATCA is on and
        /// this string is non-empty; otherwise a payload is built from the transaction date, time,
        /// net amount and VAT.
        /// </summary>
        public string QR { get; set; }
        /// <summary>
        /// Combined with the HDBRD setting: the custom A4 header frame is drawn only when both are
        /// true. A caller can therefore suppress the frame for one document without changing the
        /// stored setting.
        /// </summary>
        public bool M_DrawBorder { get; set; }=true;

        #region -- A4 Properites --

        /// <summary>
        /// Used by the thermal, landscape and notes headers and to position the QR in the
        /// summaries. The portrait A4, QR and custom headers size their logo with _HDLogoSize
        /// instead.
        /// </summary>
        Size LogoSize;
        Font ftArTitle;
        Font ftEnTitle;
        
        StringFormat strCenter;
        StringFormat strRight;
        //
        // A4 Footer 
        //
        bool A4Ftr = false;
        /// <summary>
        /// Absolute page Y of the footer rule, 1000 when unset. It does not depend on how far the
        /// body printed, so a long body can reach the footer area.
        /// </summary>
        int A4FtrY = 0;
        bool A4FtAdd = false;
        bool A4FtPh = false;
        bool A4FtEm = false;
        bool A4FtRg = false;

        /// <summary>
        /// When true, the summary overloads that take _X draw a QR beside the totals, subject to
        /// the VAT checks inside them.
        /// </summary>
        bool A4QREND = false;

        //
        // QR
        //
        protected int QRWidth;
        /// <summary>
        /// QR draw size in page units, 100 by 100 by default. QRHigth also sets the minimum height
        /// that Print_A4_Header_QR returns.
        /// </summary>
        protected int QRHigth;
        protected int QRPix;

        #endregion

        /// <summary>
        /// Reads every layout setting once, so a later settings change affects only instances
        /// created afterwards. Each value falls back to a default when it is missing or blank. A
        /// present value that bool.Parse or int.Parse rejects throws, and the object is then not
        /// created.
        /// </summary>
        public cPageDesgin()
        {
            FontConverter fc = new FontConverter();

            // The same key is read up to three times. The font comes from FontTools.getFont
            // applied to the stored text; otherwise a 12-point font built in code is used.
            if (SettingsAPI.getAppSettingValue("INVTFONT") != null && SettingsAPI.getAppSettingValue("INVTFONT").Trim() != "")
                ftArTitle = FontTools.getFont(SettingsAPI.getAppSettingValue("INVTFONT"));
            else
                ftArTitle = new System.Drawing.Font("", 12);

            if (SettingsAPI.getAppSettingValue("INVTEFONT") != null && SettingsAPI.getAppSettingValue("INVTEFONT").Trim() != "")
                ftEnTitle = FontTools.getFont(SettingsAPI.getAppSettingValue("INVTEFONT").Trim());
            else
                ftEnTitle = new System.Drawing.Font("", 12);

            // Both dimensions must be positive to use the configured logo size. Otherwise 110 by
            // 75 is used, so a zero width alone resets the height as well.
            if (AppSetting.LogoHight > 0 && AppSetting.LogoWidth > 0)
                LogoSize = new Size(AppSetting.LogoWidth, AppSetting.LogoHight);
            else
                LogoSize = new Size(110, 75);
            
            //
            // Footer
            //
            string value = SettingsAPI.getAppSettingValue("A4Ftr");
            // Footer switches: A4Ftr enables the footer, and the other flags choose which company
            // details Print_A4_Footer lays out on its row.
            if (value != null && value.Trim() != "")
                A4Ftr = bool.Parse(value);
            else
                A4Ftr = false;

            value = SettingsAPI.getAppSettingValue("A4FtrY");
            if (value != null && value.Trim() != "")
                A4FtrY = int.Parse(value);
            else
                A4FtrY = 1000;

            value = SettingsAPI.getAppSettingValue("A4FtAdd");
            if (value != null && value.Trim() != "")
                A4FtAdd = bool.Parse(value);
            else
                A4FtAdd = false;

            value = SettingsAPI.getAppSettingValue("A4FtPh");
            if (value != null && value.Trim() != "")
                A4FtPh = bool.Parse(value);
            else
                A4FtPh = false;

            value = SettingsAPI.getAppSettingValue("A4FtEm");
            if (value != null && value.Trim() != "")
                A4FtEm = bool.Parse(value);
            else
                A4FtEm = false;

            value = SettingsAPI.getAppSettingValue("A4FtRg");
            if (value != null && value.Trim() != "")
                A4FtRg = bool.Parse(value);
            else
                A4FtRg = false;

            //
            // QR
            //
            value = SettingsAPI.getAppSettingValue("QRHight");
            // Calling ToString() on a string returns the same text. The test therefore treats null
            // or whitespace-only text as unset, so a value of only spaces also takes the default.
            if (value != null && value.ToString().Trim() != "")
                QRHigth = int.Parse(value);
            else
                QRHigth = 100;

            value = SettingsAPI.getAppSettingValue("QRWidth");
            if (value != null && value.ToString().Trim() != "")
                QRWidth = int.Parse(value);
            else
                QRWidth = 100;

            value = SettingsAPI.getAppSettingValue("QRPixel");
            if (value != null && value.ToString().Trim() != "")
                QRPix = int.Parse(value);
            else
                QRPix = 35;

            // Unlike the other flags, the simplified-title flag defaults to true, while the
            // receipt stamp and end QR default to false.
            value = SettingsAPI.getAppSettingValue("A4SVAT");
            if (value != null && value.ToString().Trim() != "")
                SimpleVATTitle = bool.Parse(value);
            else
                SimpleVATTitle = true;

            value = SettingsAPI.getAppSettingValue("ckA4RS");
            if (value != null && value.ToString().Trim() != "")
                Rec_Stamp = bool.Parse(value);
            else
                Rec_Stamp = false;

            value = SettingsAPI.getAppSettingValue("A4QREND");
            if (value != null && value.ToString().Trim() != "")
                A4QREND = bool.Parse(value);
            else
                A4QREND = false;

            // strCenter centers text on the X passed to DrawString, and strRight (Far alignment)
            // makes text end at that X. Both are shared by all drawing methods and are never
            // changed after this point.
            strCenter = new StringFormat();
            strCenter.Alignment = StringAlignment.Center;

            strRight = new StringFormat();
            strRight.Alignment = StringAlignment.Far;

            // The four header fonts feed the custom A4, portrait A4, QR and notes headers. L1
            // fonts draw the company names and L2 fonts the lines below them; each defaults to 12
            // points when its key is blank.
            if (SettingsAPI.getAppSettingValue("hdArL1ft") != null && SettingsAPI.getAppSettingValue("hdArL1ft").Trim() != "")
                _HDL1ArFnt = FontTools.getFont(SettingsAPI.getAppSettingValue("hdArL1ft").Trim());
            else
                _HDL1ArFnt = new Font("", 12);

            if (SettingsAPI.getAppSettingValue("hdArL2ft") != null && SettingsAPI.getAppSettingValue("hdArL2ft").Trim() != "")
                _HDL2ArFnt = FontTools.getFont(SettingsAPI.getAppSettingValue("hdArL2ft").Trim());
            else
                _HDL2ArFnt = new Font("", 12);

            if (SettingsAPI.getAppSettingValue("hdEnL1ft") != null && SettingsAPI.getAppSettingValue("hdEnL1ft").Trim() != "")
                _HDL1EnFnt = FontTools.getFont(SettingsAPI.getAppSettingValue("hdEnL1ft").Trim());
            else
                _HDL1EnFnt = new Font("", 12);

            if (SettingsAPI.getAppSettingValue("hdEnL2ft") != null && SettingsAPI.getAppSettingValue("hdEnL2ft").Trim() != "")
                _HDL2EnFnt = FontTools.getFont(SettingsAPI.getAppSettingValue("hdEnL2ft").Trim());
            else
                _HDL2EnFnt = new Font("", 12);

            // HDLGOW and HDLGOH default to 75 wide by 110 high. Width and Height can be assigned
            // separately only because _HDLogoSize is a field; if it became a property, these lines
            // would not compile.
            value = SettingsAPI.getAppSettingValue("HDLGOW");
            if (value != null && value.ToString().Trim() != "")
                _HDLogoSize.Width = int.Parse(value);
            else
                _HDLogoSize.Width = 75;

            value = SettingsAPI.getAppSettingValue("HDLGOH");
            if (value != null && value.ToString().Trim() != "")
                _HDLogoSize.Height = int.Parse(value);
            else
                _HDLogoSize.Height = 110;

            // HDBRD only enables the frame of the custom A4 header; M_DrawBorder must also be
            // true.
            value = SettingsAPI.getAppSettingValue("HDBRD");
            if (value != null && value.ToString().Trim() != "")
                _HDBorder = bool.Parse(value);
            else
                _HDBorder = false;

            #region - Thermal Font -
            // The thermal fonts use string.IsNullOrEmpty, so unlike the checks above, a
            // whitespace-only value reaches FontTools.getFont instead of taking the bold 9-point
            // Times New Roman default.
            value = SettingsAPI.getAppSettingValue("TrIvComFt");
            if (!string.IsNullOrEmpty(value))
                CompanyNameFnt = FontTools.getFont(value.ToString());
            else
                CompanyNameFnt = new System.Drawing.Font("Times New Roman", 9, FontStyle.Bold);

            value = SettingsAPI.getAppSettingValue("TrIvAdrFt");
            if (!string.IsNullOrEmpty(value))
                AddressFnt = FontTools.getFont(value.ToString());
            else
                AddressFnt = new System.Drawing.Font("Times New Roman", 9, FontStyle.Bold);

            value = SettingsAPI.getAppSettingValue("TrIvPhsFnt");
            if (!string.IsNullOrEmpty(value))
                PhonesFnt = FontTools.getFont(value.ToString());
            else
                PhonesFnt = new System.Drawing.Font("Times New Roman", 9, FontStyle.Bold);

            value = SettingsAPI.getAppSettingValue("TrIvVATFt");
            if (!string.IsNullOrEmpty(value))
                VATFnt = FontTools.getFont(value.ToString());
            else
                VATFnt = new System.Drawing.Font("Times New Roman", 9, FontStyle.Bold);
            #endregion
            // Read last, after all fonts and sizes. Only the Arabic summary with an explicit _X
            // prints it.
            CurrName = Currency.printCurrency();
        }

        /// <summary>
        /// Starts the header at Y 10 and returns the Y below it. The thermal layouts begin drawing
        /// at that Y, while the A4 layouts place themselves from configured margins or fixed
        /// coordinates and ignore it. A paper type with no matching case leaves the result at 10
        /// with nothing drawn.
        /// </summary>
        public int Print_Supplier_Header(int Paper_Type, PrintPageEventArgs e)
        {           
            int Y = 10;
            
            switch (Paper_Type)
            {
                case (int)Paper_Custom.Thermal_58:
                    Y = Print_Thermal_Header(e, Y);
                    break;

                case (int)Paper_Custom.Thermal_58_Title:
                    Y = Print_Thermal_Header2(e, Y);
                    break;

                // Portrait A4 uses the configurable margins and fonts, and its returned height has
                // no extra padding added.
                case (int)Paper_Custom.A4:
                    Y = Print_A4_Header(e);
                    break;

                case (int)Paper_Custom.A4Landscap:
                    Y = Print_A4_Header_Landscap(e);
                    break;

                case (int)Paper_Custom.A4QR:
                    Y = Print_A4_Header_QR(e);
                    break;

                case (int)Paper_Custom.Thermal_58_2:
                    Y = Print_Thermal_Header3(e, Y);
                    break;

                // Both custom A4 cases share one layout. Passing true makes Load_Header_Margin
                // read the note margin keys instead of the header ones.
                case (int)Paper_Custom.Costom_A4:
                    Y = Print_Custom_A4_Header(e, false);
                    break;
                case (int)Paper_Custom.Costom_A4_2:
                    Y = Print_Custom_A4_Header(e, true);
                    break;
                // The notes header uses fixed coordinates and returns its own height plus 15,
                // independent of the starting Y.
                case (int)Paper_Custom.Custom_Notes:
                    Y = Print_Notes_Header(e);
                    break;
            }

            return Y;
        }
        /// <summary>
        /// Same dispatch, but the caller supplies the starting Y used by the thermal layouts.
        /// Custom_Notes and any other unlisted type return the given Y unchanged, with nothing
        /// drawn.
        /// </summary>
        public int Print_Supplier_Header(int Paper_Type, PrintPageEventArgs e, int Y)
        {
            switch (Paper_Type)
            {
                case (int)Paper_Custom.Thermal_58:
                    Y = Print_Thermal_Header(e, Y);
                    break;

                case (int)Paper_Custom.Thermal_58_Title:
                    Y = Print_Thermal_Header2(e, Y);
                    break;

                case (int)Paper_Custom.A4:
                    Y = Print_A4_Header(e);
                    break;

                case (int)Paper_Custom.A4Landscap:
                    Y = Print_A4_Header_Landscap(e);
                    break;

                case (int)Paper_Custom.A4QR:
                    Y = Print_A4_Header_QR(e);
                    break;
                case (int)Paper_Custom.Thermal_58_2:
                    Y = Print_Thermal_Header3(e, Y);
                    break;
                case (int)Paper_Custom.Costom_A4:
                    Y = Print_Custom_A4_Header(e, false);
                    break;
                case (int)Paper_Custom.Costom_A4_2:
                    Y = Print_Custom_A4_Header(e, true);
                    break;

            }

            return Y;
        }
        
        //
        // A4 - Invouice Summary
        //
        public int Print_A4_Invoice_Summary(PrintPageEventArgs e, int _Y)
        {
            // Portrait layout with fixed X positions: the user name is centered at 680 and the
            // four totals are right-aligned to end at X 200. Each line adds 25, so from _Y 500 the
            // totals end at 600, the paid line moves Y to 625 and the stamp row to 650.
            decimal DiscAmount = 0;

            // The discount shown is the amount InvoiceTools.getDiscAmount derives from DISCTYPE,
            // Transaction_Total and Transaction_Discount, not the raw discount field.
            DiscAmount = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);

            // The user name shares its row with the first total and adds no Y step of its own.
            e.Graphics.DrawString(TrHD.UserFullName + " :  المستخدم ", new Font("Traditional Arabic", 10), Brushes.Black, 680, _Y, strCenter);
            e.Graphics.DrawString("المجموع قبل الضريبة :" + TrHD.Transaction_Total.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, _Y, strRight);
            _Y += 25;
            e.Graphics.DrawString("الخصم :" + DiscAmount.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, _Y, strRight);
            _Y += 25;
            e.Graphics.DrawString("ضريبة القيمة المضافة : " + TrHD.VATLIN.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, _Y, strRight);
            _Y += 25;
            e.Graphics.DrawString("الصافي : " + TrHD.Transaction_Amount.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, _Y, strRight);
            _Y += 25;

            // FirstPayment and BALANCE use the format 0.#, with at most one decimal, so 150.25
            // prints as 150.3. The totals above use the n format, which adds group separators and
            // the current culture's decimal digits.
            if (FirstPayment > 0)
            {
                string S_Vouchers = "المدفوع : " + FirstPayment.ToString("0.#") + "       المتبقي : " + BALANCE.ToString("0.#");
                e.Graphics.DrawString(S_Vouchers, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 500, _Y, strCenter);
                _Y += 25;
            }

            if (Rec_Stamp)
            {
                e.Graphics.DrawString("المستلم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 700, _Y, strCenter);
                e.Graphics.DrawString("الختم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 100, _Y, strCenter);
                _Y += 25;
            }

            return _Y;
        }

        /// <summary>
        /// Variant that takes _X as the right edge of the totals and appends CurrName to each
        /// amount. It adds a line for the total after discount, Transaction_Total minus the
        /// computed discount, so its five lines add 125 before the optional QR, paid and stamp
        /// rows.
        /// </summary>
        public int Print_A4_Invoice_Summary(PrintPageEventArgs e, int _X, int _Y)
        {
            int PaperWidth = 0;
            // In landscape the paper's Height is the horizontal extent, so PaperWidth always holds
            // the printed width. The user name is right-aligned 100 units inside that width.
            if (e.PageSettings.Landscape)
                PaperWidth = e.PageSettings.PaperSize.Height;
            else
                PaperWidth = e.PageSettings.PaperSize.Width;

            decimal DiscAmount = 0;

            DiscAmount = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);

            e.Graphics.DrawString(TrHD.UserFullName + " :  المستخدم ", new Font("Traditional Arabic", 10), Brushes.Black, PaperWidth - 100, _Y, strRight);

            // _YY keeps the first row plus 15 as the QR's top edge, so the QR sits beside the
            // totals rather than below them.
            int _YY = _Y + 15;

            e.Graphics.DrawString("المجموع قبل الضريبة :" + TrHD.Transaction_Total.ToString("n") + " " + CurrName + " ", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y, strRight);
            _Y += 25;
            e.Graphics.DrawString("الخصم :" + DiscAmount.ToString("n") + " " + CurrName + " ", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y, strRight);
            _Y += 25;
            e.Graphics.DrawString("المجموع بعد الخصم  :" + (TrHD.Transaction_Total - DiscAmount).ToString("n") + " " + CurrName + " ", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y, strRight);
            _Y += 25;
            e.Graphics.DrawString("ضريبة القيمة المضافة : " + TrHD.VATLIN.ToString("n") + " " + CurrName + " ", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y, strRight);
            _Y += 25;
            e.Graphics.DrawString("الصافي : " + TrHD.Transaction_Amount.ToString("n") + " " + CurrName + " ", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y, strRight);
            _Y += 25;

            if (A4QREND)
            {
                // The QR needs A4QREND, a VAT operation according to
                // InvoiceTools.ISVATTRANSACTION, and VAT.VATOBJ.ISVAT. Inside this block, the
                // repeated operation test below is already satisfied.
                if (InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID) && VAT.VATOBJ.ISVAT)
                {
                    // The horizontal position centers LogoSize.Width on the page, not QRWidth. On
                    // an 800-wide page with the default width of 110, the QR's left edge is at
                    // 345.
                    int _QRX = PaperWidth / 2 - LogoSize.Width / 2;
                    if (InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID))
                    {
                        // Without AppSetting.ZATCA or a QR string, the payload is built as
                        // follows. Transaction_Dates is formatted with ####-##-## (12345678 gives
                        // 1234-56-78), followed by a T, the trimmed time and a Z. The net amount
                        // and VAT are added after rounding away from zero, so 2.345 becomes 2.35
                        // rather than the banker's-rounding result of 2.34.
                        if (!AppSetting.ZATCA || string.IsNullOrEmpty(QR))
                            e.Graphics.DrawImage(QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z", Math.Round(TrHD.Transaction_Amount, 2, MidpointRounding.AwayFromZero),
                                Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero)), _QRX, _YY, QRWidth, QRHigth);
                        else
                        {
                            Bitmap _QR = QRTool.CreateQR(QR);
                            e.Graphics.DrawImage(_QR, _QRX, _YY, QRWidth, QRHigth);
                        }
                    }
                    // _YY becomes an absolute floor of LogoSize.Height + 20, not an offset from
                    // where the summary began. With the default height of 75, _Y is raised only
                    // when the summary started above 95.
                    _YY = LogoSize.Height + 20;
                    if (_Y < _YY)
                        _Y = _YY;
                }
            }

            if (FirstPayment > 0)
            {
                string S_Vouchers = "المدفوع : " + FirstPayment.ToString("0.#") + "       المتبقي : " + BALANCE.ToString("0.#");
                e.Graphics.DrawString(S_Vouchers, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 500, _Y, strCenter);
                _Y += 25;
            }

            if (Rec_Stamp)
            {
                // The receiver label is centered 200 inside the landscape-aware width, and the
                // stamp label stays at X 100. Both share the row and add 25 together.
                e.Graphics.DrawString("المستلم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, PaperWidth - 200, _Y, strCenter);
                e.Graphics.DrawString("الختم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 100, _Y, strCenter);
                _Y += 25;
            }

            return _Y;
        }

        //
        // A4 - Invouice Summary
        // 
        public int Print_A4_Invoice_Summary_En(PrintPageEventArgs e, int _X, int _Y)
        {
            // English layout: the labels start at _X with the default left alignment, and the user
            // line is centered at X 100. The QR block below centers on PaperSize.Width whatever
            // the orientation.
            e.Graphics.DrawString("   User : " + TrHD.UserFullName, new Font("Traditional Arabic", 10), Brushes.Black, 100, _Y, strCenter);

            int _YY = _Y + 15;

            e.Graphics.DrawString("Total Before VAT :" + TrHD.Transaction_Total.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;

            // For DISCTYPE '%', the raw discount is shown as a percentage, so 10 prints as 10.00%.
            // A further line then gives the computed amount and adds another 25 to Y. Other
            // discount types print the raw value only.
            string discString = "Discount   :" + TrHD.Transaction_Discount.ToString("n");
            if (TrHD.DISCTYPE == '%')
               discString += TrHD.DISCTYPE.ToString();
            e.Graphics.DrawString(discString,
                new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;

            if (TrHD.DISCTYPE == '%')
            {
                e.Graphics.DrawString("Discount Amount : " + InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount).ToString("n") + "",
                new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
                _Y += 25;
            }

            e.Graphics.DrawString("VAT  : " + TrHD.VATLIN.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;
            e.Graphics.DrawString("Net Total  : " + TrHD.Transaction_Amount.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;

            if (A4QREND)
            {
                // Here the ISVAT check comes first and the operation test only decides whether a
                // QR is drawn. The _Y floor of LogoSize.Height + 20 applies whenever ISVAT is on.
                if (VAT.VATOBJ.ISVAT)
                {
                    int _QRX = e.PageSettings.PaperSize.Width / 2 - LogoSize.Width / 2;
                    if (InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID))
                    {
                        if (!AppSetting.ZATCA || string.IsNullOrEmpty(QR))
                            e.Graphics.DrawImage(QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z", Math.Round(TrHD.Transaction_Amount, 2, MidpointRounding.AwayFromZero),
                                Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero)), _QRX, _YY, QRWidth, QRHigth);
                        else
                        {
                            Bitmap _QR = QRTool.CreateQR(QR);
                            e.Graphics.DrawImage(_QR, _QRX, _YY, QRWidth, QRHigth);
                        }
                    }
                    _YY = LogoSize.Height + 20;
                    if (_Y < _YY)
                        _Y = _YY;
                }
            }

            if (FirstPayment > 0)
            {
                string S_Vouchers = "Paid : " + FirstPayment.ToString("0.#") + "       Balance : " + BALANCE.ToString("0.#");
                e.Graphics.DrawString(S_Vouchers, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 500, _Y, strCenter);
                _Y += 25;
            }

            if (Rec_Stamp)
            {
                e.Graphics.DrawString("Receiver", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 700, _Y, strCenter);
                e.Graphics.DrawString("Stamp", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 100, _Y, strCenter);
                _Y += 25;
            }

            return _Y;
        }
        //
        // A4 - Invouice Summary
        // 
        public int Print_A4_POSInvoice_Summary_En(PrintPageEventArgs e, int _X, int _Y)
        {
            // Same layout as Print_A4_Invoice_Summary_En, except that Net Total prints
            // Transaction_Amount plus VATLIN. An amount of 100 with VAT of 15 shows 115.00 here,
            // where the other English summary shows 100.00.
            e.Graphics.DrawString("   User : " + TrHD.UserFullName, new Font("Traditional Arabic", 10), Brushes.Black, 100, _Y, strCenter);

            int _YY = _Y + 15;

            e.Graphics.DrawString("Total Before VAT :" + TrHD.Transaction_Total.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;

            string discString = "Discount   :" + TrHD.Transaction_Discount.ToString("n");
            if (TrHD.DISCTYPE == '%')
               discString += TrHD.DISCTYPE.ToString();
            e.Graphics.DrawString(discString,
                new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;

            if (TrHD.DISCTYPE == '%')
            {
                e.Graphics.DrawString("Discount Amount : " + InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount).ToString("n") + "",
                new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
                _Y += 25;
            }

            e.Graphics.DrawString("VAT  : " + TrHD.VATLIN.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;
            e.Graphics.DrawString("Net Total  : " + (TrHD.Transaction_Amount + TrHD.VATLIN).ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, _X, _Y);
            _Y += 25;

            if (A4QREND)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    int _QRX = e.PageSettings.PaperSize.Width / 2 - LogoSize.Width / 2;
                    if (InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID))
                    {
                        if (!AppSetting.ZATCA || string.IsNullOrEmpty(QR))
                            e.Graphics.DrawImage(QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z", Math.Round(TrHD.Transaction_Amount, 2, MidpointRounding.AwayFromZero),
                                Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero)), _QRX, _YY, QRWidth, QRHigth);
                        else
                        {
                            Bitmap _QR = QRTool.CreateQR(QR);
                            e.Graphics.DrawImage(_QR, _QRX, _YY, QRWidth, QRHigth);
                        }
                    }
                    _YY = LogoSize.Height + 20;
                    if (_Y < _YY)
                        _Y = _YY;
                }
            }

            // The paid line is centered at X 500 and the stamp row uses fixed X positions of 700
            // and 100, both sized for portrait width.
            if (FirstPayment > 0)
            {
                string S_Vouchers = "Paid : " + FirstPayment.ToString("0.#") + "       Balance : " + BALANCE.ToString("0.#");
                e.Graphics.DrawString(S_Vouchers, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 500, _Y, strCenter);
                _Y += 25;
            }

            if (Rec_Stamp)
            {
                e.Graphics.DrawString("Receiver", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 700, _Y, strCenter);
                e.Graphics.DrawString("Stamp", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 100, _Y, strCenter);
                _Y += 25;
            }

            return _Y;
        }


        //
        // A4 - Invouice Header
        // 
        public int Print_A4_Invoice_Header(PrintPageEventArgs e, int _Y)
        {
            // Title block for Arabic A4 invoices. The title is centered on the landscape-aware
            // width and the payment type is placed at X 185. The date and time are right-aligned
            // 100 inside the right edge, followed by an optional reference and then
            // Book_ID/Transaction_No centered.
            int HeaderMargin = 0;
            int PaperWidth = 0;
            if (!e.PageSettings.Landscape)
                PaperWidth = e.PageSettings.PaperSize.Width;
            else
                PaperWidth = e.PageSettings.PaperSize.Height;

            HeaderMargin = PaperWidth - 100;

            if (InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID))
            {
                string _title = "";
                // With ISVAT on, operation 35 gets one Arabic prefix and operations 4, 20, 32 and
                // 34 get another. InvType 'T' then appends the full VAT invoice title, and any
                // other InvType appends the simplified one. With ISVAT off, the operation name is
                // used instead.
                if (VAT.VATOBJ.ISVAT)
                {
                    if (TrHD.Operation_ID == 35)
                        _title = " إشعار مدين ";
                    else if (TrHD.Operation_ID == 4 || TrHD.Operation_ID == 20 || TrHD.Operation_ID == 32 || TrHD.Operation_ID == 34)
                        _title = " إشعار دائن ";
                    if (TrHD.InvType == 'T')
                        _title += "فاتورة ضريبية";
                    else
                        _title += "فاتورة ضريبية مبسطة";
                }                    
                else
                    _title = TrHD.Operation_Name;
                e.Graphics.DrawString(_title, new System.Drawing.Font("Thoma", 14, FontStyle.Bold), System.Drawing.Brushes.Black, PaperWidth / 2, _Y, strCenter);
                e.Graphics.DrawString(InvoiceTools.GetPaymentType(TrHD.Operation_ID), new System.Drawing.Font("Times New Roman", 13, FontStyle.Bold), System.Drawing.Brushes.Black, 185, _Y + 10);
            }
            else
                e.Graphics.DrawString(TrHD.Operation_Name, new System.Drawing.Font("Traditional Arabic", 14, FontStyle.Bold), System.Drawing.Brushes.Black, PaperWidth / 2, _Y, strCenter);
            _Y += 25;
            e.Graphics.DrawString(TrHD.Transaction_Dates.ToString("####/##/##") + "  " + TrHD.Tim, new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, HeaderMargin, _Y, strRight);

            // Ref Number
            string _ref = "";
            // ourref takes priority over yorref; a null or blank ourref falls back to yorref. If
            // both are empty, no reference line is drawn and Y does not take the extra 10.
            if (TrHD.ourref != null && TrHD.ourref.Trim() != "")
                _ref = TrHD.ourref;
            else if (TrHD.yorref != null && TrHD.yorref.Trim() != "")
                _ref = TrHD.yorref;
            if (_ref.Trim() != "")
            {
                _Y += 10;
                e.Graphics.DrawString("الرقم المرجعي : " + _ref, new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 210, _Y);
            }

            // Y steps are 25 after the title, 10 more when there is a reference, 20 to the number
            // row and 20 after it, plus 10 on return. From 200, the result is 275 without a
            // reference and 285 with one.
            _Y += 20;
            e.Graphics.DrawString(TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, PaperWidth / 2, _Y, strCenter);
            _Y += 20;

            return _Y + 10;
        }

        /// <summary>
        /// Four-line block of date, invoice number, payment method and user, all drawn in the
        /// caller's font and stacked by their measured heights.
        /// </summary>
        public int Print_A4_Invoice_Header_Style2(PrintPageEventArgs e, int _Y, Font fnt)
        {
            int PaperWidth = 0;
            int HeaderMargin = 0;

            if (!e.PageSettings.Landscape)
                PaperWidth = e.PageSettings.PaperSize.Width;
            else
                PaperWidth = e.PageSettings.PaperSize.Height;

            string _dt = "التاريخ : " + TrHD.Transaction_Dates.ToString("####/##/##") + "  " + TrHD.Tim;
            string invID = "رقم الفاتورة : " + TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString();

            // Payment Type
            string payType = "طريقة السداد : "  + InvoiceTools.GetPaymentType(TrHD.Operation_ID);

            // Ref Number
            string _ref = "";
            if (TrHD.ourref != null && TrHD.ourref.Trim() != "")
                _ref = TrHD.ourref;
            else if (TrHD.yorref != null && TrHD.yorref.Trim() != "")
                _ref = TrHD.yorref;

            // User
            string _user = "";
            // Sales invoices, according to InvoiceTools.ISSALESINVOICE, label the user as the
            // seller. Every other operation uses the plain user label.
            if (InvoiceTools.ISSALESINVOICE(TrHD.Operation_ID))
            {
                _user = "اسم البائع : " + TrHD.UserFullName;
            }
            else
                _user = "اسم المستخدم : " + TrHD.UserFullName;

            List<string> allData = new List<string>();
            allData.Add(_dt);
            allData.Add(invID);
            allData.Add(payType);
            allData.Add(_user);

            // The widest of the four measured lines decides the shared X for the whole block.
            float maxwidth = 0;
            foreach(string S in allData)
            {
                float n = e.Graphics.MeasureString(S, fnt).Width;
                if (n > maxwidth)
                    maxwidth = n;
            }

            e.Graphics.DrawString(_dt, fnt, Brushes.Black,HeaderMargin, _Y, strRight);
            // With right alignment at maxwidth + 30, all lines end at the same X and the widest
            // one starts 30 units from the left. A 240-wide longest line puts that edge at 270.
            HeaderMargin = (int)maxwidth + 30;
            e.Graphics.DrawString(_dt, fnt, Brushes.Black,HeaderMargin, _Y, strRight);
            // Each row advances by its own measured height truncated to int, and 10 is added on
            // return.
            _Y += (int)e.Graphics.MeasureString(_dt, fnt).Height;
            e.Graphics.DrawString(invID, fnt, Brushes.Black,HeaderMargin, _Y, strRight);
            _Y += (int)e.Graphics.MeasureString(invID, fnt).Height;
            e.Graphics.DrawString(payType, fnt, Brushes.Black,HeaderMargin, _Y, strRight);
            _Y += (int)e.Graphics.MeasureString(payType, fnt).Height;
            e.Graphics.DrawString(_user, fnt, Brushes.Black,HeaderMargin, _Y, strRight);
            _Y += (int)e.Graphics.MeasureString(_user, fnt).Height;

            return _Y + 10;
        }

        /// <summary>
        /// The document title is centered on the landscape-aware width, with the branch from
        /// GSingleTone.companyinfo at X 80 on the same row. Only the title's measured height
        /// advances Y.
        /// </summary>
        public int Print_A4_Doc_Title_Style2(PrintPageEventArgs e, int _Y, Font fnt)
        {
            int ArabicMargin = 0;
            int PaperWidth = 0;

            if (!e.PageSettings.Landscape)
                PaperWidth = e.PageSettings.PaperSize.Width;
            else
                PaperWidth = e.PageSettings.PaperSize.Height;

            string _title = "";
            if (InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID))
            {
                // Here InvType picks the base title first, and operations 4 or 20 and operation 35
                // then append a note suffix; the ordering differs from Print_A4_Invoice_Header. A
                // null Operation_Name on a non-VAT operation becomes an empty title.
                if (VAT.VATOBJ.ISVAT)
                {
                    if (TrHD.InvType == 'T')
                        _title = "فاتورة ضريبية";
                    else
                        _title = "فاتورة ضريبية مبسطة";
                    if (TrHD.Operation_ID == 4 || TrHD.Operation_ID == 20)
                        _title += "- إشعار ضريبي دائن";
                    if (TrHD.Operation_ID == 35)
                        _title += "- إشعار ضريبي مدين";
                }
                else
                    _title = TrHD.Operation_Name;
            }
            else
                _title = TrHD.Operation_Name ?? "";
            e.Graphics.DrawString(_title, fnt, Brushes.Black, PaperWidth / 2, _Y, strCenter);

            string _branch = "الفرع : " + GSingleTone.companyinfo.Branch;
            e.Graphics.DrawString(_title, fnt, Brushes.Black, PaperWidth / 2, _Y, strCenter);
            e.Graphics.DrawString(_branch, fnt, Brushes.Black,80, _Y);

            _Y += (int)e.Graphics.MeasureString(_title, fnt).Height;

            return _Y + 10;
        }
        /// <summary>
        /// English title block with fixed X positions (400 for centered text, 185 for the payment
        /// type, 680 for the date) that assume portrait width. Operations 3, 4, 7, 20 and 35 get a
        /// VAT title chosen by SimpleVATTitle rather than by InvType.
        /// </summary>
        public int Print_A4_Invoice_Header_En(PrintPageEventArgs e, int _Y)
        {
            if ((TrHD.Operation_ID == 3 || TrHD.Operation_ID == 4 || TrHD.Operation_ID == 7 || TrHD.Operation_ID == 20) || TrHD.Operation_ID == 35)
            {
                if (SimpleVATTitle)
                    e.Graphics.DrawString("Simplified VAT Invoice - فاتورة ضريبية مبسطة", new System.Drawing.Font("Thoma", 14, FontStyle.Bold), System.Drawing.Brushes.Black, 400, _Y, strCenter);
                else
                    e.Graphics.DrawString("VAT Invoice - فاتورة ضريبية", new System.Drawing.Font("Thoma", 14, FontStyle.Bold), System.Drawing.Brushes.Black, 400, _Y, strCenter);

                string _PaymentType = "";
                // Operations 3 and 4 print Cash, and 7 and 20 print Credit. Operation 35 and any
                // other ID reaching this switch leave the payment text empty.
                switch (TrHD.Operation_ID)
                {
                    case 3:
                        _PaymentType = "Cash";
                        break;
                    case 4:
                        _PaymentType = "Cash";
                        break;
                    case 7:
                        _PaymentType = "Credit";
                        break;
                    case 20:
                        _PaymentType = "Credit";
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                }

                e.Graphics.DrawString(_PaymentType, new System.Drawing.Font("Times New Roman", 13, FontStyle.Bold), System.Drawing.Brushes.Black, 185, _Y + 10, strRight);
            }
            else
                e.Graphics.DrawString(TrHD.Operation_Name, new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 400, _Y, strCenter);
            _Y += 25;
            // The date row is drawn at the Y reached after the title, and a reference line, when
            // present, moves only 10 below it.
            e.Graphics.DrawString(TrHD.Transaction_Dates.ToString("####/##/##") + "  " + TrHD.Tim, new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 680, _Y, strCenter);
            // Ref Number
            string _ref = "";
            if (TrHD.ourref != null && TrHD.ourref.Trim() != "")
                _ref = TrHD.ourref;
            else if (TrHD.yorref != null && TrHD.yorref.Trim() != "")
                _ref = TrHD.yorref;
            if (_ref.Trim() != "")
            {
                _Y += 10;
                e.Graphics.DrawString("Refrance No : " + _ref, new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 210, _Y, strRight);
            }
            _Y += 20;
            // Operation 2 gets a "Debit VAT Note" line and 4 or 20 a "Credit VAT Note" line.
            // Either one adds 15 to the height.
            if (TrHD.Operation_ID == 2)
            {
                e.Graphics.DrawString("Debit VAT Note", new Font("Thoma", 12, FontStyle.Bold), Brushes.Black, 700, _Y, strRight);
                _Y += 15;
            }
            else if (TrHD.Operation_ID == 4 || TrHD.Operation_ID == 20)
            {
                e.Graphics.DrawString("Credit VAT Note", new Font("Thoma", 12, FontStyle.Bold), Brushes.Black, 700, _Y, strRight);
                _Y += 15;
            }
            e.Graphics.DrawString(TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString(), new System.Drawing.Font("Thoma", 12), System.Drawing.Brushes.Black, 400, _Y, strCenter);
            _Y += 20;

            return _Y + 10;
        }

        /// <summary>
        /// Bilingual header for the custom A4 papers. Arabic lines are right-aligned from the right
        /// margin and English lines left-aligned from the left margin, both starting at the top
        /// margin, with the logo centered between them. The return value is the English column's
        /// bottom, raised to the logo height when that is larger, plus 20.
        /// </summary>
        private int Print_Custom_A4_Header(PrintPageEventArgs e, bool IS_Note)
        {
            // Margins are reloaded on every call, which also discards the landscape additions made
            // on the previous call. The +50 and +30 below are therefore applied once per call
            // rather than accumulating.
            Load_Header_Margin(IS_Note);

            int _Y = _HDTopMargin;
            int HeaderPaper = 0;
            //-- - HEader Width
            if (!e.PageSettings.Landscape)
                HeaderPaper = e.PageSettings.PaperSize.Width;
            else
            {
                // Landscape uses the long edge as the header width and widens both margins before
                // any text is placed.
                HeaderPaper = e.PageSettings.PaperSize.Height;
                _HDRightMargin = _HDRightMargin + 50;
                _HDLeftMargin = _HDLeftMargin + 30;
            }

            // Print Ar Title
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt, System.Drawing.Brushes.Black, HeaderPaper - _HDRightMargin, _Y, strRight);
            _Y += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt).Height;
            // Print Ar Address 
            if (GSingleTone.CompanyNationalAddressAr == null || GSingleTone.CompanyNationalAddressAr.Count == 0)
            {
                // National address lines replace the single address when the list has entries. A
                // null or empty list uses Compony_Address instead.
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, _HDL2ArFnt, System.Drawing.Brushes.Black, HeaderPaper - _HDRightMargin, _Y, strRight);
                _Y += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Address, _HDL2ArFnt).Height;
            }
            else
            {
                foreach (string S in GSingleTone.CompanyNationalAddressAr)
                {
                    e.Graphics.DrawString(S, _HDL2ArFnt, System.Drawing.Brushes.Black, HeaderPaper - _HDRightMargin, _Y, strRight);
                    _Y += (int)e.Graphics.MeasureString(S, _HDL2ArFnt).Height;
                }
            }
            // Print Ar Phones , Fax
            string SFax = "";
            string SEED = "";
            // The phone line is skipped only when Compony_Phone1 is exactly empty. The fax is
            // joined onto the same line only when it is non-blank.
            if (GSingleTone.companyinfo.Compony_Phone1 != "")
            {
                string _TEL = "جوال :  " + GSingleTone.companyinfo.Compony_Phone1 + " ";
                if (GSingleTone.companyinfo.Compony_Fax.Trim() != "")
                {
                    SFax = "  فاكس   " + GSingleTone.companyinfo.Compony_Fax + " ";
                    _TEL = _TEL + " -  " + SFax;
                }
                e.Graphics.DrawString(_TEL, _HDL2ArFnt, System.Drawing.Brushes.Black, HeaderPaper - _HDRightMargin, _Y, strRight);
                _Y += (int)e.Graphics.MeasureString(_TEL, _HDL2ArFnt).Height;
            }
            // Print Ar Register 
            if (GSingleTone.companyinfo.RegisterNo.Trim() != "")
            {
                e.Graphics.DrawString("س.ت : " + GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt, System.Drawing.Brushes.Black, HeaderPaper - _HDRightMargin, _Y, strRight);
                _Y += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt).Height;
            }
            // Print Ar VAT Number 
            if (VAT.VATOBJ != null)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    string _VT = "الرقم الضريبي :" + VAT.VATOBJ.VATNO.Trim();
                    e.Graphics.DrawString(_VT, _HDL2ArFnt, System.Drawing.Brushes.Black, HeaderPaper - _HDRightMargin, _Y, strRight);
                    _Y += (int)e.Graphics.MeasureString(_VT, _HDL2ArFnt).Height;
                }
            }

            
            // Print En Title
            _Y = _HDTopMargin;
            // _Y was reset to the top margin just above, so from here on it tracks only the
            // English column; the Arabic column's bottom is not kept.
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Name, _HDL1EnFnt, System.Drawing.Brushes.Black, _HDLeftMargin, _Y);
            _Y += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Eng_Name, _HDL1EnFnt).Height;
            // Print En Address
            if (GSingleTone.CompanyNationalAddressEn == null || GSingleTone.CompanyNationalAddressEn.Count == 0)
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Address, _HDL2EnFnt, System.Drawing.Brushes.Black, _HDLeftMargin, _Y);
                _Y += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Eng_Address, _HDL2EnFnt).Height;
            }
            else
            {
                foreach (string S in GSingleTone.CompanyNationalAddressEn)
                {
                    e.Graphics.DrawString(S, _HDL2EnFnt, System.Drawing.Brushes.Black, _HDLeftMargin, _Y);
                    _Y += (int)e.Graphics.MeasureString(S, _HDL2EnFnt).Height;
                }
            }
            // Print Phones
            if (GSingleTone.companyinfo.Compony_Phone1 != "")
            {
                string _TEL = "Mobile :   " + GSingleTone.companyinfo.Compony_Phone1 + " ";
                if (GSingleTone.companyinfo.Compony_Fax.Trim() != "")
                {
                    SFax = "  FAX  :   " + GSingleTone.companyinfo.Compony_Fax + " ";
                    _TEL = _TEL + " -  " + SFax;
                }
                e.Graphics.DrawString(_TEL, _HDL2EnFnt, System.Drawing.Brushes.Black, _HDLeftMargin, _Y);
                _Y += (int)e.Graphics.MeasureString(_TEL, _HDL2EnFnt).Height;
            }
            // Print Register Number
            if (GSingleTone.companyinfo.RegisterNo.Trim() != "")
            {
                e.Graphics.DrawString("C.R : " + GSingleTone.companyinfo.RegisterNo, _HDL2EnFnt, System.Drawing.Brushes.Black, _HDLeftMargin, _Y);
                _Y += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.RegisterNo, _HDL2EnFnt).Height;
            }
            // Print VAT Number
            if (VAT.VATOBJ != null)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    string _VT = "VAT No: " + VAT.VATOBJ.VATNO.Trim();
                    e.Graphics.DrawString(_VT, _HDL2EnFnt, System.Drawing.Brushes.Black, _HDLeftMargin, _Y);
                    _Y += (int)e.Graphics.MeasureString(_VT, _HDL2EnFnt).Height;
                }
            }

            // A logo that fails to draw inside the try is ignored, and the header still returns
            // its text height.
            System.Drawing.Image _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);
            if (_NewImg !=null)
            {
                try
                {
                    // The logo is centered on the header width at the top margin. _Y is raised to
                    // the logo's height alone, not top margin plus height, so with a margin of 10
                    // and a 110-high logo the floor is 110.
                    int _X = HeaderPaper / 2 - _HDLogoSize.Width / 2;
                    e.Graphics.DrawImage(_NewImg, _X, _HDTopMargin, _HDLogoSize.Width, _HDLogoSize.Height);
                    if (_HDLogoSize.Height > _Y)
                        _Y = _HDLogoSize.Height;
                }
                catch
                {

                }
            }
            
            // Draw A4 Headerrectangle
            if (_HDBorder && M_DrawBorder)
                e.Graphics.DrawRectangle(System.Drawing.Pens.Black, _HDLeftMargin, _HDTopMargin, HeaderPaper - _HDRightMargin - _HDLeftMargin, _Y);

            // When drawn, the frame uses _Y as its height measured from the top margin. The extra
            // 20 separates the header from what follows.
            return _Y + 20;
        }

        private int Print_A4_Header_Landscap(PrintPageEventArgs e)
        {
            // Landscape header at fixed coordinates: Arabic text ends at X 1015 and English text
            // starts at X 52, on rows 28, 55 and 75. Phone and fax always go through
            // string.Format, so their labels print even when the values are empty.
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, ftArTitle, Brushes.Black, 1015, 28, strRight);
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Name, ftEnTitle, Brushes.Black, 52, 28);
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, new Font("Traditional Arabic", 11), Brushes.Black, 1015, 55, strRight);
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Address, new Font("Traditional Arabic", 11), Brushes.Black, 52, 55);

            string Arabic_Phone = string.Format("تلفون  {0}   - فاكس : {1}", GSingleTone.companyinfo.Compony_Phone1, GSingleTone.companyinfo.Compony_Fax);
            string English_Phone = string.Format("Phone : {0} - Fax : {1}", GSingleTone.companyinfo.Compony_Phone1, GSingleTone.companyinfo.Compony_Fax);

            e.Graphics.DrawString(Arabic_Phone, new Font("Traditional Arabic", 11), Brushes.Black, 1015, 75, strRight);
            e.Graphics.DrawString(English_Phone, new Font("Traditional Arabic", 11), Brushes.Black, 52, 75);

            //
            // Logo
            //
            System.Drawing.Image _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);
            // Without a logo the header height is 85; with one it is LogoSize.Height + 35, so the
            // default 75 gives 110. Header_H is set before DrawImage, so a drawing failure still
            // returns the logo-based height.
            int Header_H = 85;

            if (_NewImg != null)
            {
                try
                {
                    // The logo is centered on PaperSize.Height, which is the long edge in
                    // landscape.
                    int X = e.PageSettings.PaperSize.Height / 2 - LogoSize.Width / 2;
                    Header_H = LogoSize.Height + 35;
                    e.Graphics.DrawImage(_NewImg, X, 20, LogoSize.Width, LogoSize.Height);
                }
                catch
                {

                }
            }

            return Header_H;
        }

        // A4 Header
        private int Print_A4_Header(PrintPageEventArgs e)
        {
            // A4 header with the Arabic column tracked by Y1 and the English column by Y2, both
            // from the top margin. The return value is the taller column, raised to the logo
            // height, with no extra padding.
            Load_Header_Margin(false);

            // --- Get Logo
            System.Drawing.Image _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);

            // -- Page Width
            int PageWidth = 0;
            if (!e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Width;
            else
            {
                PageWidth = e.PageSettings.PaperSize.Height;
                _HDRightMargin = _HDRightMargin + 50;
                _HDLeftMargin = _HDLeftMargin + 30;
            }

            int Y1 = _HDTopMargin;
            int Y2 = _HDTopMargin;

            // Print Ar + En Title
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt, Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
            Y1 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt).Height;
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Name, _HDL1EnFnt, Brushes.Black, _HDLeftMargin, Y2);
            Y2 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Eng_Name, _HDL1EnFnt).Height;

            // Print Ar + En Address
            if (GSingleTone.CompanyNationalAddressAr == null || GSingleTone.CompanyNationalAddressAr.Count == 0)
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                Y1 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Address, _HDL2ArFnt).Height;
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Address, _HDL2EnFnt, Brushes.Black, _HDLeftMargin, Y2);
                Y2 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Eng_Address, _HDL2EnFnt).Height;
            }
            else
            {
                // The Arabic list decides the address source for both columns: when it has
                // entries, the English column prints CompanyNationalAddressEn instead of
                // Compony_Eng_Address.
                foreach (string S in GSingleTone.CompanyNationalAddressAr)
                {
                    e.Graphics.DrawString(S, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                    Y1 += (int)e.Graphics.MeasureString(S, _HDL2ArFnt).Height;
                }
                foreach (string S in GSingleTone.CompanyNationalAddressEn)
                {
                    e.Graphics.DrawString(S, _HDL2EnFnt, Brushes.Black, _HDLeftMargin, Y2);
                    Y2 += (int)e.Graphics.MeasureString(S, _HDL2EnFnt).Height;
                }
            }

            // Print Ar + En Phones and Tax Number            
            if (GSingleTone.companyinfo.Compony_Phone1 != "")
            {
                // Phone and fax labels are built in both languages together, and the fax part is
                // joined onto each phone line only when the fax is non-blank.
                string _TELAR = " تلفون  " + GSingleTone.companyinfo.Compony_Phone1 + " ";
                string _TELEN = " Phone :   " + GSingleTone.companyinfo.Compony_Phone1 + " ";
                string _FAXAR = "";
                string _FAXEN = "";
                if (GSingleTone.companyinfo.Compony_Fax.Trim() != "")
                {
                    _FAXAR = "  فاكس   " + GSingleTone.companyinfo.Compony_Fax + " ";
                    _FAXEN = "  FAX  :   " + GSingleTone.companyinfo.Compony_Fax + " ";
                    _TELAR = _TELAR + " -  " + _FAXAR;
                    _TELEN = _TELEN + " -  " + _FAXEN;
                }
                e.Graphics.DrawString(_TELAR, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                Y1 += (int)e.Graphics.MeasureString(_TELAR, _HDL2ArFnt).Height;
                e.Graphics.DrawString(_TELEN, _HDL2EnFnt, Brushes.Black, _HDLeftMargin, Y2);
                Y2 += (int)e.Graphics.MeasureString(_TELEN, _HDL2EnFnt).Height;
            }

            // The register number is printed without a label in both columns.
            if (GSingleTone.companyinfo.RegisterNo.Trim() != "")
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                Y1 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt).Height;
                e.Graphics.DrawString(GSingleTone.companyinfo.RegisterNo, _HDL2EnFnt, Brushes.Black, _HDLeftMargin, Y2);
                Y2 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.RegisterNo, _HDL2EnFnt).Height;
            }
            if (VAT.VATOBJ != null)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    string _VAT = "الرقم الضريبي :" + VAT.VATOBJ.VATNO.Trim();
                    e.Graphics.DrawString(_VAT, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                    Y1 += (int)e.Graphics.MeasureString(_VAT, _HDL2ArFnt).Height;
                    _VAT = "VAT No:" + VAT.VATOBJ.VATNO.Trim();
                    e.Graphics.DrawString(_VAT, _HDL2EnFnt, Brushes.Black, _HDLeftMargin, Y2);
                    Y2 += (int)e.Graphics.MeasureString(_VAT, _HDL2EnFnt).Height;
                }
            }

            //
            // Print Logo
            //
            int ArHeight = Math.Max(Y1, Y2);
            // For example, columns ending at 140 and 125 give 140, and a 150-high logo raises that
            // to 150. A logo drawing failure leaves the column maximum unchanged.
            if (_NewImg != null)
            {
                try
                {
                    int X = PageWidth / 2 - _HDLogoSize.Width / 2;
                    e.Graphics.DrawImage(_NewImg, X, _HDTopMargin, _HDLogoSize.Width, _HDLogoSize.Height);
                    if (_HDLogoSize.Height > ArHeight)
                        ArHeight = _HDLogoSize.Height;
                }
                catch
                {

                }
            }

            return ArHeight;
        }

        // A4 Header + QR
        private int Print_A4_Header_QR(PrintPageEventArgs e)
        {           
            // Arabic column only. The QR is placed at a fixed (52, 30), where the English column
            // would otherwise be, and the logo is centered on the page.
            Load_Header_Margin(false);

            // -- Page Width
            int PageWidth = 0;
            if (!e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Width;
            else
            {
                PageWidth = e.PageSettings.PaperSize.Height;
                _HDRightMargin = _HDRightMargin + 50;
                _HDLeftMargin = _HDLeftMargin + 30;
            }

            int Y1 = _HDTopMargin;

            // Print ArTitle
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt, Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
            // Only Y1 is tracked; the left side of the page is left for the QR drawn further down.
            Y1 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt).Height;

            // Print ArAddress
            if (GSingleTone.CompanyNationalAddressAr == null || GSingleTone.CompanyNationalAddressAr.Count == 0)
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                Y1 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, _HDL2ArFnt).Height;
            }
            else
            {
                foreach (string S in GSingleTone.CompanyNationalAddressAr)
                {
                    e.Graphics.DrawString(S, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                    Y1 += (int)e.Graphics.MeasureString(S, _HDL2ArFnt).Height;
                }
            }

            // Print Ar Phone Number and Fax and VAT Number 
            if (GSingleTone.companyinfo.Compony_Phone1 != "")
            {
                string _TELAR = " تلفون  " + GSingleTone.companyinfo.Compony_Phone1 + " ";
                string _TELEN = " Phone :   " + GSingleTone.companyinfo.Compony_Phone1 + " ";
                string _FAXAR = "";
                string _FAXEN = "";
                if (GSingleTone.companyinfo.Compony_Fax.Trim() != "")
                {
                    _FAXAR = "  فاكس   " + GSingleTone.companyinfo.Compony_Fax + " ";
                    _FAXEN = "  FAX  :   " + GSingleTone.companyinfo.Compony_Fax + " ";
                    _TELAR = _TELAR + " -  " + _FAXAR;
                    _TELEN = _TELEN + " -  " + _FAXEN;
                }
                e.Graphics.DrawString(_TELAR, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                Y1 += (int)e.Graphics.MeasureString(_TELAR, _HDL2ArFnt).Height;
            }

            if (GSingleTone.companyinfo.RegisterNo.Trim() != "")
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt, System.Drawing.Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                Y1 += (int)e.Graphics.MeasureString(GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt).Height;
            }
            if (VAT.VATOBJ != null)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    e.Graphics.DrawString("الرقم الضريبي :" + VAT.VATOBJ.VATNO.Trim(), new Font("Segoe UI", 8, FontStyle.Regular), Brushes.Black, PageWidth - _HDRightMargin, Y1, strRight);
                }
            }

            //
            // Logo
            //
            System.Drawing.Image _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);
            if (_NewImg != null)
            {
                try
                {
                    // The logo is centered using _HDLogoSize, and Y1 is raised to the logo height
                    // alone, measured from the page top.
                    int X = PageWidth / 2 - _HDLogoSize.Width / 2;
                    e.Graphics.DrawImage(_NewImg, X, _HDTopMargin, _HDLogoSize.Width, _HDLogoSize.Height);
                    if (_HDLogoSize.Height > Y1)
                        Y1 = _HDLogoSize.Height;
                }
                catch
                {

                }
            }


            //
            // QR Code
            //
            if (VAT.VATOBJ.ISVAT && TrHD != null)
            {
                // The QR is drawn only when ISVAT is on, TrHD is set and the operation counts as a
                // VAT transaction. It uses the same choice between the stored QR string and a
                // built payload as the summaries do.
                if ((InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID)))
                {
                    if (!AppSetting.ZATCA || string.IsNullOrEmpty(QR))
                        e.Graphics.DrawImage(QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z", Math.Round(TrHD.Transaction_Amount, 2, MidpointRounding.AwayFromZero),
                            Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero)), 52, 30, QRWidth, QRHigth);
                    else
                    {
                        Bitmap _QR = QRTool.CreateQR(QR);
                        e.Graphics.DrawImage(_QR, 52, 30, QRWidth, QRHigth);
                    }
                }
            }


            // The result is at least QRHigth + 15. With the default of 100, a column ending at 90
            // returns 115, while one ending at 130 returns 130.
            if (Y1 <= QRHigth)
                Y1 = QRHigth + 15;

            return Y1;
        }

        public int Print_Notes_Header(PrintPageEventArgs e)
        {
            // Notes header at fixed positions. English text sits near X 52 to 65 and is tracked by
            // Y3; Arabic text is right-aligned near X 750 to 778 and tracked by Y; the logo is
            // placed at (360, 35).
            int Y2 = 45;
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Name, _HDL1EnFnt, System.Drawing.Brushes.Black, 65, Y2);
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt, System.Drawing.Brushes.Black, 750, Y2, strRight);
            
            int Y = Y2 + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, _HDL1ArFnt).Height;
            int Y3 = Y2 + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Eng_Name, _HDL1EnFnt).Height;
            
            // Here the national address lists are the fallback, used only when the company address
            // is null or empty. The other headers use the opposite priority.
            if (string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Address))
            {
                foreach (string S in GSingleTone.CompanyNationalAddressAr)
                {
                    e.Graphics.DrawString(S, _HDL2ArFnt, System.Drawing.Brushes.Black, 777, Y, strRight);
                    Y = Y + (int)e.Graphics.MeasureString(S, _HDL2ArFnt).Height;
                }
            }else
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, _HDL2ArFnt, System.Drawing.Brushes.Black, 777, Y, strRight);
                Y = Y + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Address, _HDL2ArFnt).Height;
            }
            
            if (string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Eng_Address))
            {
                foreach (string S in GSingleTone.CompanyNationalAddressEn)
                {
                    e.Graphics.DrawString(S, _HDL2EnFnt, System.Drawing.Brushes.Black, 52, Y3);
                    Y3 = Y3 + (int)e.Graphics.MeasureString(S, _HDL2EnFnt).Height;
                }
            }else
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Address, _HDL2EnFnt, System.Drawing.Brushes.Black, 52, Y3);
                Y3 = Y3 + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Eng_Address, _HDL2EnFnt).Height;
            }

            if (!string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Phone1))
            {
                e.Graphics.DrawString("Tel:" + GSingleTone.companyinfo.Compony_Phone1, _HDL2EnFnt, System.Drawing.Brushes.Black, 60, Y3);
                // Each row advances by the measured height of the value without its label, and
                // each language column advances independently.
                Y3 = Y3 + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Phone1, _HDL2EnFnt).Height;
                e.Graphics.DrawString("هاتف:" + GSingleTone.companyinfo.Compony_Phone1, _HDL2ArFnt, System.Drawing.Brushes.Black, 778, Y, strRight);
                Y = Y + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Phone1, _HDL2ArFnt).Height;
            }
            if (!string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Fax))
            {
                e.Graphics.DrawString("Fax:" + GSingleTone.companyinfo.Compony_Fax, _HDL2EnFnt, System.Drawing.Brushes.Black, 60, Y3);
                Y3 = Y3 + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Fax, _HDL2EnFnt).Height;
                e.Graphics.DrawString("فاكس:" + GSingleTone.companyinfo.Compony_Fax, _HDL2ArFnt, System.Drawing.Brushes.Black, 778, Y, strRight);
                Y = Y + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Fax, _HDL2ArFnt).Height;
            }
            // The VAT number is printed whenever it is set, whether or not ISVAT is true.
            if (VAT.VATOBJ != null && !string.IsNullOrEmpty(VAT.VATOBJ.VATNO))
            {
                e.Graphics.DrawString("VAT No :" + VAT.VATOBJ.VATNO, _HDL2EnFnt, System.Drawing.Brushes.Black, 60, Y3);
                Y3 = Y3 + (int)e.Graphics.MeasureString(VAT.VATOBJ.VATNO, _HDL2EnFnt).Height;
                e.Graphics.DrawString("الرقم الضريبي :" + VAT.VATOBJ.VATNO, _HDL2ArFnt, System.Drawing.Brushes.Black, 778, Y, strRight);
                Y = Y + (int)e.Graphics.MeasureString(VAT.VATOBJ.VATNO, _HDL2ArFnt).Height;
            }
            if (!string.IsNullOrEmpty(GSingleTone.companyinfo.RegisterNo))
            {
                e.Graphics.DrawString("C.R :" + GSingleTone.companyinfo.RegisterNo, _HDL2EnFnt, System.Drawing.Brushes.Black, 60, Y3);
                Y3 = Y3 + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.RegisterNo, _HDL2EnFnt).Height;
                e.Graphics.DrawString("س . ت :" + GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt, System.Drawing.Brushes.Black, 778, Y, strRight);
                Y = Y + (int)e.Graphics.MeasureString(GSingleTone.companyinfo.RegisterNo, _HDL2ArFnt).Height;
            }

            //
            // Logo
            //
            int LogoTopMargin = 35;
            System.Drawing.Image _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);
            if (_NewImg != null)
                e.Graphics.DrawImage(_NewImg, 360, LogoTopMargin, LogoSize.Width, LogoSize.Height);
            // The return value is the taller column, at least 35 + LogoSize.Height, plus 15. With
            // the default 75-high logo that floor is 110, so the smallest possible return is 125.
            Y2 = Math.Max(Y, Y3);
            if (Y2 < LogoSize.Height + LogoTopMargin)
                Y2 = LogoSize.Height + LogoTopMargin;
            return Y2 + 15;
        }

        // Thermal Paper
        private int Print_Thermal_Header(PrintPageEventArgs e, int Y)
        {
            // 58 mm thermal layout: an optional centered logo, then the company name centered at X
            // 140, then the VAT number centered at 150 when ISVAT is on. Failures while loading or
            // drawing the logo are swallowed.
            System.Drawing.Image _NewImg = null;
            try
            {
                _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);
            }
            catch
            {
            }

            // -- Print Logo
            if (_NewImg != null)
            {
                try
                {
                    // Centering uses the paper width minus AppSetting.LGOHLM. With a width of 220,
                    // LGOHLM of 20 and a logo width of 110, the logo starts at 45.
                    int X = (e.PageSettings.PaperSize.Width - AppSetting.LGOHLM) / 2 - LogoSize.Width / 2;
                    e.Graphics.DrawImage(_NewImg, X, Y, LogoSize.Width, LogoSize.Height);
                }
                catch
                {

                }
            }
            // Y skips the logo height plus 15 whenever an image was loaded, even if drawing it
            // failed. From Y 10 with a 75-high logo, the name starts at 100.
            if (_NewImg != null)
                Y += LogoSize.Height + 15;
            else
                Y += 15;
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, CompanyNameFnt, System.Drawing.Brushes.Black, 140, Y, strCenter);
            System.Drawing.SizeF strarsize = e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, CompanyNameFnt);
            Y = Y + (int)strarsize.Height;
            if (VAT.VATOBJ != null)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    string _str = "الرقم الضريبي : " + VAT.VATOBJ.VATNO;
                    e.Graphics.DrawString(_str, VATFnt, System.Drawing.Brushes.Black, 150, Y, strCenter);
                    strarsize = e.Graphics.MeasureString(_str, VATFnt);
                    Y = Y + (int)strarsize.Height;
                }
            }
            // The return value adds 15 below the last measured line, whether that line was the
            // name or the VAT number.
            return Y + 15;
        }

        // Thermal Paper
        private int Print_Thermal_Header3(PrintPageEventArgs e, int Y)
        {
            // Side-by-side thermal layout: the logo at X AppSetting.LGOHLM and the text centered
            // at X 200 both start at the incoming Y.
            System.Drawing.Image _NewImg = null;
            try
            {
                _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);
            }
            catch
            {
            }

            // -- Print Logo            
            if (_NewImg != null)
            {
                try
                {
                    e.Graphics.DrawImage(_NewImg, AppSetting.LGOHLM, Y, LogoSize.Width, LogoSize.Height);
                }
                catch
                {

                }
            }

            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, CompanyNameFnt, System.Drawing.Brushes.Black, 200, Y, strCenter);
            System.Drawing.SizeF strhes = e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, CompanyNameFnt);
            Y = Y + (int)strhes.Height;
            // As in the A4 headers, a non-empty national address list replaces Compony_Address.
            // Each line is centered at X 200 in AddressFnt.
            if (GSingleTone.CompanyNationalAddressAr == null || GSingleTone.CompanyNationalAddressAr.Count == 0)
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, AddressFnt, System.Drawing.Brushes.Black, 200, Y, strCenter);
                strhes = e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Address, AddressFnt);
                Y = Y + (int)strhes.Height;
            }
            else
                foreach (string S in GSingleTone.CompanyNationalAddressAr)
                {
                    e.Graphics.DrawString(S, AddressFnt, System.Drawing.Brushes.Black, 200, Y, strCenter);
                    strhes = e.Graphics.MeasureString(S, AddressFnt);
                    Y = Y + (int)strhes.Height;
                }
            // The phone needs to be both non-null and non-blank. The VAT line that follows is
            // right-aligned to end at X 270.
            if (GSingleTone.companyinfo.Compony_Phone1 != null)
                if (GSingleTone.companyinfo.Compony_Phone1.Trim() != "")
                {
                    string _ph = GSingleTone.companyinfo.Compony_Phone1;
                    e.Graphics.DrawString(_ph, PhonesFnt, System.Drawing.Brushes.Black, 200, Y, strCenter);
                    strhes = e.Graphics.MeasureString(_ph, PhonesFnt);
                    Y = Y + (int)strhes.Height;
                }

            if (VAT.VATOBJ != null)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    string _str = "الرقم الضريبي : " + VAT.VATOBJ.VATNO;
                    e.Graphics.DrawString(_str, VATFnt, System.Drawing.Brushes.Black, 270, Y, strRight);
                    strhes = e.Graphics.MeasureString(_str, VATFnt);
                    Y = Y + (int)strhes.Height;
                }
            }
            // The floor is LogoSize.Height alone, after which 10 is added. A text block ending at
            // 60 with a 75-high logo returns 85.
            if (_NewImg != null)
                if (LogoSize.Height > Y)
                    Y = LogoSize.Height;
            return Y + 10;
        }

        // Thermal Paper
        private int Print_Thermal_Header2(PrintPageEventArgs e, int Y)
        {
            // Same flow as Print_Thermal_Header, except that the name uses ftArTitle and the VAT
            // line uses a fixed bold Arial 9 that advances a constant 15 rather than a measured
            // height.
            System.Drawing.Image _NewImg = null;

            try
            {
                _NewImg = new VALLEVEX.Tools.Images().getImage(GSingleTone.companyinfo.imgLogo);
            }
            catch
            {
            }

            // -- Print Logo
            if (_NewImg != null)
            {
                try
                {
                    int X = (e.PageSettings.PaperSize.Width - AppSetting.LGOHLM) / 2 - LogoSize.Width / 2;
                    e.Graphics.DrawImage(_NewImg, X, Y, LogoSize.Width, LogoSize.Height);
                }
                catch
                {

                }
            }

            if (_NewImg != null)
                Y += LogoSize.Height + 15;
            else
                Y += 15;
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, ftArTitle, System.Drawing.Brushes.Black, 140, Y, strCenter);
            System.Drawing.SizeF strarsize = e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, ftArTitle);
            Y = Y + (int)strarsize.Height;
            if (VAT.VATOBJ != null)
            {
                if (VAT.VATOBJ.ISVAT)
                {
                    e.Graphics.DrawString("الرقم الضريبي : " + VAT.VATOBJ.VATNO, new System.Drawing.Font("Arial", 9, FontStyle.Bold), System.Drawing.Brushes.Black, 150, Y, strCenter);
                    Y = Y + 15;
                }
            }
            
            return Y + 15;
        }

        // Print Footer
        public void Print_A4_Footer(PrintPageEventArgs e)
        {
            // Does nothing unless A4Ftr is set. It draws a rule 2 units wide across X 0 to 830 at
            // A4FtrY, then lays out the enabled items from right to left on one row 20 below the
            // rule.
            if (A4Ftr)
            {
                System.Drawing.Font fASZ = new System.Drawing.Font("Traditional Arabic", 10, FontStyle.Bold);
                int _A4Y = A4FtrY;
                Pen p = new Pen(Brushes.Black, 2);
                e.Graphics.DrawLine(p, 0, _A4Y, 830, _A4Y);
                _A4Y = _A4Y + 20;

                // d is the right edge of the next item, and each drawn item moves it left by its
                // width plus 10. A 200-wide address ending at 780 puts the phone's right edge at
                // 570. Items never wrap to a second row.
                int d = 780;
                string str = "";

                // Address
                if (A4FtAdd)
                {
                    if (GSingleTone.CompanyNationalAddressAr == null || GSingleTone.CompanyNationalAddressAr.Count == 0)
                    {                        
                        if (!string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Address))
                        {
                            str = " " + GSingleTone.companyinfo.Compony_Address.Trim() + " ";
                            e.Graphics.DrawString(str, fASZ, System.Drawing.Brushes.Black, d, _A4Y, strRight);
                            SizeF str2size = e.Graphics.MeasureString(str, fASZ);
                            d = d - (int)str2size.Width - 10;
                        }
                    }
                    else
                    {
                        // National address lines are joined with single spaces into one string.
                        // str starts empty here because the address is the first footer item.
                        foreach(string S in GSingleTone.CompanyNationalAddressAr)
                           str = str + S.Trim() + " ";
                        e.Graphics.DrawString(str, fASZ, System.Drawing.Brushes.Black, d, _A4Y, strRight);
                        SizeF str2size = e.Graphics.MeasureString(str, fASZ);
                        d = d - (int)str2size.Width - 10;
                    }
                }

                // Phones
                if (A4FtPh)
                {
                    if (GSingleTone.companyinfo.Compony_Phone1 != null && GSingleTone.companyinfo.Compony_Phone1 != "")
                    {
                        // Phone2 is appended after a dash only when it is non-blank. The whole
                        // phone item is skipped when Phone1 is null or empty.
                        str = GSingleTone.companyinfo.Compony_Phone1.Trim() + "  الإتصال ";
                        if (GSingleTone.companyinfo.Compony_Phone2 != null && GSingleTone.companyinfo.Compony_Phone2.Trim() != "")
                            str = str + "- " + GSingleTone.companyinfo.Compony_Phone2.Trim();
                        e.Graphics.DrawString(str, fASZ, System.Drawing.Brushes.Black, d, _A4Y, strRight);
                        SizeF str2size = e.Graphics.MeasureString(str, fASZ);
                        d = d - (int)str2size.Width - 10;
                    }
                }

                // Register
                if (A4FtRg)
                {
                    if (GSingleTone.companyinfo.RegisterNo != null && GSingleTone.companyinfo.RegisterNo.Trim() != "")
                    {
                        str = " " + GSingleTone.companyinfo.RegisterNo.Trim() + " : السجل التجاري  ";
                        e.Graphics.DrawString(str, fASZ, System.Drawing.Brushes.Black, d, _A4Y, strRight);
                        SizeF str2size = e.Graphics.MeasureString(str, fASZ);
                        d = d - (int)str2size.Width - 10;
                    }
                }

                // Email
                if (A4FtEm)
                {
                    if (GSingleTone.companyinfo.Email != null && GSingleTone.companyinfo.Email != "")
                    {
                        str = "Email : " + GSingleTone.companyinfo.Email.Trim();
                        e.Graphics.DrawString(str, fASZ, System.Drawing.Brushes.Black, d, _A4Y, strRight);
                        SizeF str2size = e.Graphics.MeasureString(str, fASZ);
                        d = d - (int)str2size.Width - 10;
                    }
                }

                // Web Site
                if (A4FtEm)
                {
                    if (GSingleTone.companyinfo.WebSite != null && GSingleTone.companyinfo.WebSite != "")
                    {
                        str = "WebSite : " + GSingleTone.companyinfo.WebSite.Trim();
                        e.Graphics.DrawString(str, fASZ, System.Drawing.Brushes.Black, d, _A4Y, strRight);
                        SizeF str2size = e.Graphics.MeasureString(str, fASZ);
                        d = d - (int)str2size.Width - 10;
                    }
                }

                // A non-blank AppSetting.SoL adds a 65-unit square QR link at X 15, starting 15
                // above the text row. The SoD caption, when present, goes at X 85.
                if (AppSetting.SoL.Trim() != "")
                {
                    e.Graphics.DrawImage(QRTool.CreateQRLink(AppSetting.SoL.Trim()), 15, (_A4Y - 15), 65, 65);
                    if (AppSetting.SoD.Trim() != "")
                    {                        
                        e.Graphics.DrawString(AppSetting.SoD.Trim(), fASZ, System.Drawing.Brushes.Black, 85, _A4Y);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the right, left and top header margins, defaulting each to 10. IS_Note switches to
        /// the note keys. Overwriting the fields on every call is what resets the landscape
        /// additions made by the callers.
        /// </summary>
        void Load_Header_Margin(bool IS_Note = false)
        {
            string margin1 = "hdrm";
            string margin2 = "hdlm";
            string margin3 = "hdtpm";
            if (IS_Note)
            {
                margin1 = "noterm";
                margin2 = "notelm";
                margin3 = "notetpm";
            }
            
            //
            // Load Margin Values
            //
            string value = SettingsAPI.getAppSettingValue(margin1);
            // A present but non-numeric margin makes int.Parse throw, which stops the header
            // drawing for that page.
            if (value != null && value.ToString().Trim() != "")
            {
                _HDRightMargin = int.Parse(value);
            }
            else
                _HDRightMargin = 10;

            value = SettingsAPI.getAppSettingValue(margin2);
            if (value != null && value.ToString().Trim() != "")
            {
                _HDLeftMargin = int.Parse(value);
            }
            else
                _HDLeftMargin = 10;

            value = SettingsAPI.getAppSettingValue(margin3);
            if (value != null && value.ToString().Trim() != "")
            {
                _HDTopMargin = int.Parse(value);
            }
            else
                _HDTopMargin = 10;
        }
        #region -- A4 Custom Header Properites --
            /// <summary>
            /// Header fonts assigned in the constructor; L1 fonts draw the company name line and L2
            /// fonts the lines beneath it in each language.
            /// </summary>
            Font _HDL1ArFnt;
            Font _HDL1EnFnt;
            Font _HDL2ArFnt;
            Font _HDL2EnFnt;
            /// <summary>
            /// The margins are overwritten by Load_Header_Margin and then widened by landscape
            /// callers, so their stored values reflect the last header drawn.
            /// </summary>
            int _HDTopMargin = 0;
            int _HDRightMargin = 0;
            int _HDLeftMargin = 0;
            Size _HDLogoSize = new Size();
            /// <summary>
            /// Set from HDBRD and checked together with M_DrawBorder only in
            /// Print_Custom_A4_Header.
            /// </summary>
            bool _HDBorder = false;
        #endregion

        #region -- Thermal Properites --
            /// <summary>
            /// Thermal fonts, each defaulting to bold 9-point Times New Roman. AddressFnt and
            /// PhonesFnt are read only by Print_Thermal_Header3, and CompanyNameFnt and VATFnt are
            /// shared by the first and third thermal layouts.
            /// </summary>
            protected Font CompanyNameFnt;
            protected Font AddressFnt;
            protected Font PhonesFnt;
            protected Font VATFnt;        

        #endregion
    }
}

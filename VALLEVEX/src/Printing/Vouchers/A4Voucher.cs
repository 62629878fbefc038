/*
 * Sets up the A4 voucher printer. The constructor fills inherited VoucherStruct fields from
 * application settings before anything prints. Paper is 830 by 1170 hundredths of an inch, and the
 * printer comes from rptA4Prt when that is non-empty. Header, body and two title fonts come from
 * settings, with built-in fallbacks. Margins, page header height, rows per page, footer position
 * and flags, landscape and top margin are read the same way, and a setting left empty keeps the
 * inherited value.
 */
using System.Drawing.Printing;


namespace VALLEVEX.Printing.Vouchers
{
    public class A4Voucher : VoucherStruct
    {

        public A4Voucher()
            : base()
        {

            pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 830, 1170);
            if (MCSetting.rptA4Prt != "") pd.PrinterSettings.PrinterName = MCSetting.rptA4Prt;
            string RIGHTMARGIN = SettingsAPI.getAppSettingValue("Voa4rm");
            string LEFTMARGIN = SettingsAPI.getAppSettingValue("Voa4lm");
            string FontVal = SettingsAPI.getAppSettingValue("a4Vctft");
            if (!string.IsNullOrEmpty(FontVal)) HederFont = FontTools.getFont(FontVal.ToString());
            else HederFont = new System.Drawing.Font("Traditional Arabic", 10, System.Drawing.FontStyle.Bold);

            FontVal = SettingsAPI.getAppSettingValue("a4Vcbft");
            if (!string.IsNullOrEmpty(FontVal)) BodyFont = FontTools.getFont(FontVal.ToString());
            else BodyFont = new System.Drawing.Font("Tahoma", 9);


            FontVal = SettingsAPI.getAppSettingValue("a4VcH1ft");
            if (!string.IsNullOrEmpty(FontVal)) RepTitle1Font = FontTools.getFont(FontVal.ToString());
            else RepTitle1Font = new System.Drawing.Font("Traditional Arabic", 11);

            FontVal = SettingsAPI.getAppSettingValue("a4VcH2ft");
            if (!string.IsNullOrEmpty(FontVal)) RepTitle2Font = FontTools.getFont(FontVal.ToString());
            else RepTitle2Font = new System.Drawing.Font("Traditional Arabic", 11);


            // TryParse puts 0 in a margin whose setting is missing or not a whole number.
            int.TryParse(RIGHTMARGIN, out RightMargin);
            int.TryParse(LEFTMARGIN, out LeftMargin);

            // These use int.Parse and bool.Parse, unlike the margins. A non-empty value that does
            // not parse throws out of the constructor, while empty values are skipped.
            FontVal = SettingsAPI.getAppSettingValue("VoA4PHD");
            if (!string.IsNullOrEmpty(FontVal)) VoA4PHD = int.Parse(FontVal.ToString());
            FontVal = SettingsAPI.getAppSettingValue("VoMXA4LN");
            if (!string.IsNullOrEmpty(FontVal)) ROWSPERPAGE = int.Parse(FontVal.ToString());
            FontVal = SettingsAPI.getAppSettingValue("VoA4FtrY");
            if (!string.IsNullOrEmpty(FontVal)) VoA4FtrY = int.Parse(FontVal.ToString());

            FontVal = SettingsAPI.getAppSettingValue("VoA4Ftr");
            if (!string.IsNullOrEmpty(FontVal)) VoA4Ftr = bool.Parse(FontVal.ToString());

            FontVal = SettingsAPI.getAppSettingValue("VoA4FtAdd");
            if (!string.IsNullOrEmpty(FontVal)) VoA4FtAdd = bool.Parse(FontVal.ToString());

            FontVal = SettingsAPI.getAppSettingValue("VoA4FtPh");
            if (!string.IsNullOrEmpty(FontVal)) VoA4FtPh = bool.Parse(FontVal.ToString());

            FontVal = SettingsAPI.getAppSettingValue("VoA4FtEm");
            if (!string.IsNullOrEmpty(FontVal)) VoA4FtEm = bool.Parse(FontVal.ToString());
            FontVal = SettingsAPI.getAppSettingValue("VoLandSp");
            if (!string.IsNullOrEmpty(FontVal)) LANDSCAPE = bool.Parse(FontVal.ToString());

            FontVal = SettingsAPI.getAppSettingValue("VoA4TPMRG");
            if (!string.IsNullOrEmpty(FontVal)) VoA4TPMRG = int.Parse(FontVal.ToString());
   
        }
    }


     
}

/*
 * Sets up the thermal report. The page is 320 wide and 100000 high in hundredths of an inch, and
 * the thermal printer is used when one is named. IsThermal is set, so rptStruct prints without a
 * preview and adds the printed-by footer. Fonts come from the trpt settings, each with a fixed
 * fallback font when its setting is empty.
 */
using System.Drawing.Printing;
using System.Drawing;
using VALLEVEX.Printing.TablePrinting;

namespace VALLEVEX.Printing
{
    public class rptThermalTemplate : rptStruct
    {
        public rptThermalTemplate()
        {
            
            pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320, 100000);
            if (MCSetting.rptThPrt != "")
                pd.PrinterSettings.PrinterName = MCSetting.rptThPrt;

            IsThermal = true;
                string rm = SettingsAPI.getAppSettingValue("trptrm");
                string lm = SettingsAPI.getAppSettingValue("trptlm");
                string ft = SettingsAPI.getAppSettingValue("trpttft");

                if (!string.IsNullOrEmpty(ft))
                    HederFont = FontTools.getFont(ft.ToString());
                else
                    HederFont = new Font("Traditional Arabic", 10, FontStyle.Bold);


                ft = SettingsAPI.getAppSettingValue("trptbft");
                if (!string.IsNullOrEmpty(ft))
                    BodyFont = FontTools.getFont(ft.ToString());
                else
                    BodyFont = new Font("Thoma", 9);

                ft = SettingsAPI.getAppSettingValue("trptH1ft");
                if (!string.IsNullOrEmpty(ft))
                    RepTitle1Font = FontTools.getFont(ft.ToString());
                else
                    RepTitle1Font = new Font("Traditional Arabic", 11);

                ft = SettingsAPI.getAppSettingValue("trptH2ft");
                if (!string.IsNullOrEmpty(ft))
                    RepTitle2Font = FontTools.getFont(ft.ToString());
                else
                    RepTitle2Font = new Font("Traditional Arabic", 11);

                // int.TryParse writes 0 when a setting is missing or is not a number, so the
                // margins then become zero. ROWSPERPAGE is not set here, unlike in the A4
                // template.
                int.TryParse(rm, out RightMargin);
                int.TryParse(lm, out LeftMargin);
            
        }
    }
}

/*
 * Sets up the A4 report. The paper is 830 by 1170 hundredths of an inch, and the printer is chosen
 * from isPdf and the machine settings. Four fonts are read from the a4rpt settings, and each falls
 * back to a fixed font when its setting is empty. Margins come from their own settings, and rows
 * per page come from AppSetting.rptA4rws.
 */
using VALLEVEX.Printing.TablePrinting;
using System.Drawing.Printing;
using System.Drawing;

namespace VALLEVEX.Printing
{
   public class rptA4Template:rptStruct
    {
       public rptA4Template()
       {
           pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 830, 1170);

           if (!isPdf)
           {
               // An empty setting leaves the document's default printer in place.
               if (MCSetting.rptA4Prt != "")
                   pd.PrinterSettings.PrinterName = MCSetting.rptA4Prt;
           }
           else
               pd.PrinterSettings.PrinterName = MCSetting.pdfPrinter;
                  
           {
               string rm = SettingsAPI.getAppSettingValue("trpa4rm");
               string lm = SettingsAPI.getAppSettingValue("trpa4lm");
               string ft = SettingsAPI.getAppSettingValue("a4rpttft");

               if (!string.IsNullOrEmpty(ft))
                   HederFont = FontTools.getFont(ft.ToString());
               else
                   HederFont = new Font("Traditional Arabic", 10, FontStyle.Bold);


               ft = SettingsAPI.getAppSettingValue("a4rptbft");
               if (!string.IsNullOrEmpty(ft))
                   BodyFont = FontTools.getFont(ft.ToString());
               else
                   BodyFont = new Font("Thoma", 9);

               ft = SettingsAPI.getAppSettingValue("a4rptH1ft");
               if (!string.IsNullOrEmpty(ft))
                   RepTitle1Font = FontTools.getFont(ft.ToString());
               else
                   RepTitle1Font = new Font("Traditional Arabic", 11);

               ft = SettingsAPI.getAppSettingValue("a4rptH2ft");
               if (!string.IsNullOrEmpty(ft))
                   RepTitle2Font = FontTools.getFont(ft.ToString());
               else
                   RepTitle2Font = new Font("Traditional Arabic", 11);

               // int.TryParse stores 0 when a setting is missing or is not a number, so a bad
               // value gives a zero margin.
               int.TryParse(rm, out RightMargin);
               int.TryParse(lm, out LeftMargin);
               ROWSPERPAGE = AppSetting.rptA4rws;
           }
       }


    }
}

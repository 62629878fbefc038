/*
 * Holds per-machine settings as static properties, which LoadSetting fills from the rows
 * SettingsAPI returns for one PC id, so readers see the most recent load. Each setting is looked
 * up by its exact name, and a missing row or a value equal to the setting's own name counts as
 * unset. Most unset settings get a default, but INVPRINTER, INVPAPER and CDINFO keep whatever they
 * held before.
 */
using System.ComponentModel;
using System.Collections.Generic;
namespace VALLEVEX
{
    public class MCSetting
    {
        /// <summary>
        /// One character, 'A' by default; LoadSetting uses char.Parse, which throws unless the
        /// trimmed value is exactly one character.
        /// </summary>
        public static char LANG { get; set; }
        public static string INVPRINTER { get; set; }
        public static string INVPAPER { get; set; }

        public static string CDINFO { get; set; }

        public static bool ISPOS { get; set; }
        
        public static string PONOTEPTR { get; set; }

        /// <summary>
        /// Read from the row named COMPNO, not Company_NO, and defaults to 1 when unset.
        /// </summary>
        public static int Company_NO { get; set; }


        [Description("Report Thermal Printer ")]
        public static string rptThPrt { get; set; }
        [Description("Report A4 Printer ")]
        public static string rptA4Prt { get; set; }

        public static string pdfPrinter { get; set; }
        public static string pdfPath { get; set; }

        public static bool enWhatsapp { get; set; }
        public static bool PdfOpt { get; set; }

        public static void LoadSetting(string PCID) {

            List<Entity.MCSettings> _list = SettingsAPI.ListMCSettings(PCID);
            Entity.MCSettings obj;
            // Find returns the first row with that name, so any later row with a duplicate name is
            // ignored.
            obj = _list.Find(x => x.SettingName == "LANG");
            if (obj != null && obj.SettingValue.Trim() != "LANG")
                LANG = char.Parse(obj.SettingValue.Trim());
            else
                LANG = 'A';
            // There is no else branch, so an unset INVPRINTER keeps its previous value when
            // LoadSetting runs again.
            obj = _list.Find(x => x.SettingName == "INVPRINTER");
            if (obj != null && obj.SettingValue.Trim() != "INVPRINTER")
                INVPRINTER = obj.SettingValue.Trim();
            obj = _list.Find(x => x.SettingName == "INVPAPER");
            if (obj != null && obj.SettingValue.Trim() != "INVPAPER")
                INVPAPER = obj.SettingValue.Trim();
            obj = _list.Find(x => x.SettingName == "CDINFO");
            if (obj != null && obj.SettingValue.Trim() != "CDINFO")
                CDINFO = obj.SettingValue.Trim();
            obj = _list.Find(x => x.SettingName == "ISPOS");
            if (obj != null && obj.SettingValue.Trim() != "ISPOS")
                ISPOS = bool.Parse(obj.SettingValue);
            else
                ISPOS = false;

            obj = _list.Find(x => x.SettingName == "PONOTEPTR");
            if (obj != null && obj.SettingValue.Trim() != "PONOTEPTR")
                PONOTEPTR = obj.SettingValue.Trim();
            else
                PONOTEPTR = "";
            obj = _list.Find(x => x.SettingName == "COMPNO");
            if (obj != null && obj.SettingValue.Trim() != "COMPNO")
                Company_NO =int.Parse( obj.SettingValue.Trim());
            else
                Company_NO = 1;
            obj = _list.Find(x => x.SettingName == "rptThPrt");
            if (obj != null && obj.SettingValue.Trim() != "rptThPrt")
                rptThPrt = obj.SettingValue.Trim();
            else
                rptThPrt = "";

            obj = _list.Find(x => x.SettingName == "rptA4Prt");
            if (obj != null && obj.SettingValue.Trim() != "rptA4Prt")
                rptA4Prt = obj.SettingValue.Trim();
            else
                rptA4Prt = "";


            obj = _list.Find(x => x.SettingName == "pdfPrinter");
            if (obj != null && obj.SettingValue.Trim() != "pdfPrinter")
                pdfPrinter = obj.SettingValue.Trim();
            else
                pdfPrinter = "";

            obj = _list.Find(x => x.SettingName == "pdfPath");
            if (obj != null && obj.SettingValue.Trim() != "pdfPath")
                pdfPath = obj.SettingValue.Trim();
            else
                pdfPath = "";

            // The row name is EnWhatsUp, and unlike the settings above only an empty value counts
            // as unset, so a value equal to the name would reach bool.Parse.
            obj = _list.Find(x => x.SettingName == "EnWhatsUp");
            if (obj != null && obj.SettingValue.Trim() != "")
                enWhatsapp = bool.Parse(obj.SettingValue);
            else
                enWhatsapp = false;

            obj = _list.Find(x => x.SettingName == "PdfOpt");
            if (obj != null && obj.SettingValue.Trim() != "")
                PdfOpt = bool.Parse(obj.SettingValue);
            else
                PdfOpt = false;

        }
    }
}

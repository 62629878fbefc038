/*
 * Holds process-wide session state in static members that forms, printing and data access read
 * directly. It stores the signed-in user, the database handle, the financial year range, the UI
 * language, the culture, company info, e-invoicing certificates and default account IDs. Nothing
 * here loads itself: each member keeps its initializer value until other code assigns it. LoggOff
 * clears only the user, the authorization flag, the year and the currency state; everything else
 * survives a log-off.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using VALLEVEX;
using Entity;
using DAL;
using DBCreator;
using System.Windows.Forms;
using DBCreator.VALLEVEX;
using IDataBase;
using Newtonsoft.Json;



namespace ZalveRix
{
    public static class cUserCookie
    {
        public static int CopyType = 0;
        public static List<UserPermissions> UserPermissions2;
        public static string APIURL = "";
        public static string APIID = "";
        public static string APIKey = "";
        


        
        public static int CurrDate = 0;
        public static bool Authorized = false;
        public static bool Activation_Status = false;
        public static string MCNO="";
        public static string PCID = "";
        public static string R_PCNO = "";
        public static string PCNO = "";
        public static int CustID = 0;
        public static int BR_ID = 0;
        public static IDataBase.IDataBase db ;
        public static User UserObj { get; set; }
        public static List <Entity.AppSetting> GenAppSetting;
        public static int AppNO    = 1;



        public static int Year = 0;
        public static int Start_Year = 0;
        public static int End_Year = 0;

       
        public static string BrName = "";
        /// <summary>
        /// Language code: 'A' means Arabic and 'E' means English, as checked by frmAbout. The
        /// default is Arabic.
        /// </summary>
        public static char Lang = 'A';
        public static char DatType = 'E';
        public static Entity.POCLSPRD Shift { get; set; }
        public static System.Globalization.CultureInfo Cult;
        private static System.Globalization.UmAlQuraCalendar Hc;
        private static System.Globalization.GregorianCalendar Gr;
        public static List<database> DataBasesList { get; set; }
        public static string[] SecKey = new string[] { "KEY_PART_1", "KEY_PART_2" };
        public static WhatsApp.Baileys WhatsApp { get; set; }

        /// <summary>
        /// This resets login state and calls Currency.Reset(). Company info, the database handle,
        /// the culture and the account IDs keep their values for the next login.
        /// </summary>
        public static void LoggOff()
        {
            Authorized = false;
            UserObj = null;
            Year = 0;
            Currency.Reset();
        }

        public static int isBlockSystem { get; set; }

        /// <summary>
        /// This builds an ar-SA culture using the Umm al-Qura calendar and installs it as both the
        /// formatting and UI culture. It changes only the calling thread, so it must run on the UI
        /// thread to affect forms.
        /// </summary>
        public static void useArabicCalender()
        {
              Cult = new System.Globalization.CultureInfo("ar-SA");
              Hc = new System.Globalization.UmAlQuraCalendar();
            Cult.DateTimeFormat.Calendar = Hc;
            System.Threading.Thread.CurrentThread.CurrentCulture = Cult;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Cult;
        }

        /// <summary>
        /// This is the English counterpart: en-US with the Gregorian calendar, again applied only
        /// to the calling thread. Cult is replaced on each call, so the last call wins.
        /// </summary>
        public static void useEnglishCalender()
        {
            Cult = new System.Globalization.CultureInfo("en-US");
            Gr = new System.Globalization.GregorianCalendar();
            Cult.DateTimeFormat.Calendar = Gr;
            System.Threading.Thread.CurrentThread.CurrentCulture = Cult;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Cult;
        }

        public static decimal ProfLosAmount { get; set; }
        public static ComponyInfo componyInfo { get; set; }
        public static CompanySetting CompanySetting { get; set; }

        public static Entity.Zatca.ZatcaCert ZCertificate { get; set; }
        public static Entity.Zatca.ZatcaAPI zatcaAPI { get; set; }
        public static Dictionary<int, bool> Extra_System = new Dictionary<int, bool> ();

        public static SALLA_Oauth2Info SallOaut { get; set; }

        #region Account
        /// <summary>
        /// These are default account and book IDs. They stay in use until other code reassigns
        /// them.
        /// </summary>
        public static int Box_Account_ID { get; set; } =197;
        public static int Sales_Account_ID { get; set; } = 145;
        public static int SalesReturn_Account_ID { get; set; } = 146;
        public static int Customer_Account_ID { get; set; } = 237;
        public static int Reservation_Book_NO { get; set; } = 2;
        #endregion
    }

}

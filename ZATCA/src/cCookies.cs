/*
 * Process-wide static settings and shared state that the other classes read. AppPath roots the
 * folder-based file lookups, rounding sets InvTool's decimals, ISystem switches the mode of
 * Fill_Items_Discount and ZatcaAPI selects the environment. The certificate fields feed
 * Certificate. Properties without a shown default start null or zero, so callers must assign them
 * before use.
 */
using System;

namespace ZATCA
{
    public class cCookies
    {
        /// <summary>
        /// Fill_Items_Discount spreads the header discount only when this is 'F'.
        /// </summary>
        public static char ISystem { get; set; } = 'N';
        /// <summary>
        /// 0-Developer API, 1-Simulation API, 2-Core API
        /// </summary>
        public static int ZatcaAPI { get; set; } = 0;
        public static int rounding { get; set; } = 2;
        public static int l_rounding { get; set; } = 2;

        public static String AppPath { get; set; }
        public static Decimal VATPER { get; set; }
        public static string CSR { get; set; }
        public static Entity.ResponseObject CCSID { get; set; }
        public static Chilkat.Cert XCert { get; set; }
        public static String Base64Certificate { get; set; }
        public static String PrivateKey { get; set; }
        public static Object Err { get; set; }
        public static String Secr { get; set; }
        public static void UnLookChilkat()
        {
            Chilkat.Global chilkat = new Chilkat.Global();
            bool success = chilkat.UnlockBundle("CHILKAT-UNLOCK-CODE");
            // On failure the error text goes to debug output and the method returns without
            // unlocking and without throwing.
            if (success != true)
            {
                System.Diagnostics.Debug.WriteLine(chilkat.LastErrorText);
                return;
            }
            int status = chilkat.UnlockStatus;
            // UnlockStatus 2 is reported as a purchased unlock; any other status after a
            // successful call is reported as trial mode.
            if (status == 2)
            {
                System.Diagnostics.Debug.WriteLine("Unlocked using purchased unlock code.");
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Unlocked in trial mode.");
            }
        }
        public static string getAPIDec()
        {
            string val = "";
            // Values outside 0 to 2 return an empty string.
            switch (ZatcaAPI)
            {
                case 0:
                    val = "Developer API";
                    break;
                case 1:
                    val = "simulation API";
                    break;
                case 2:
                    val = "Core API";
                    break;
            }
            return val;
        }
        /// <summary>
        /// Same mapping, keyed by the digit as text; any other string returns an empty string.
        /// </summary>
        public static string getAPIDec(string API)
        {
            string val = "";
            switch (API)
            {
                case "0":
                    val = "Developer API";
                    break;
                case "1":
                    val = "simulation API";
                    break;
                case "2":
                    val = "Core API";
                    break;
            }
            return val;
        }
        /// <summary>
        /// True for every value except 2, including 0 and out-of-range values.
        /// </summary>
        public static Boolean Is_Simulation() { if (ZatcaAPI == 2) return false; else return true; }
    }
}

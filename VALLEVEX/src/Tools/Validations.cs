using System.Linq;

namespace VALLEVEX.Tools
{
    public static class Validations
    {
        /// <summary>
        /// Error count (0 = valid) of an identification number by its scheme: "TIN", the VAT number
        /// (15 digits, first and last 3), or "CRN", the commercial registration (10 digits).
        /// </summary>
        public static int CheckIdentification(string ID, string Scheme)
        {
            int err = 0;
            if (ID == "" || !ID.All(char.IsDigit)) err++;
            if (Scheme == "TIN")
            {
                if (ID.Length != 15) err++;
                if (!ID.StartsWith("3") || !ID.EndsWith("3")) err++;
            }
            else if (Scheme == "CRN" && ID.Length != 10) err++;
            return err;
        }
    }
}

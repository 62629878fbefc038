/*
 * Signs a transaction header by joining its key fields into one text and computing an HMAC-SHA256
 * over it with a static Base64-decoded key, returning the hash as Base64.
 */
using Entity;
using System;
using System.Security.Cryptography;
using System.Text;

namespace VALLEVEX
{
    public class DigSig
    {
        private static string APIKey = "BASE64_HMAC_KEY_PLACEHOLDER";
        public static string getDigitalSigniture(TransactionsHD hdObj)
        {
            // The field order and separators form the signed text; any change to them alters every
            // signature, so stored signatures would no longer match.
            string Sig = string.Format("{0};{1};{2}:{3};{4};{5};{6}", hdObj.Operation_ID, hdObj.Transaction_No, hdObj.Transaction_Dates, hdObj.Tim, hdObj.Transaction_Amount, hdObj.VATLIN, hdObj.User_ID);

            //Sign the signature text
            string Encrypted = "";
            
            byte[] key = Convert.FromBase64String(APIKey);

            byte[] dataBytes = Encoding.UTF8.GetBytes(Sig);

            
            using (var hmac = new HMACSHA256(key))
            {
                byte[] hash = hmac.ComputeHash(dataBytes);
                Encrypted = Convert.ToBase64String(hash);
            }

            return Encrypted;
        }

    }
}

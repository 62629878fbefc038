/*
 * Symmetric text encryption. The constructor stretches a passphrase and salt with PBKDF2
 * (Rfc2898DeriveBytes) into an AES key and IV. Encrypt and Decrypt then each run a single AES
 * transform with that key and IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DBCreator.VALLEVEX
{
    /// <summary>
    /// AES with a key and IV derived from the key and salt; the text form is base64.
    /// </summary>
    public class Cryption
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        public Cryption(string key, string salt)
        {
            Rfc2898DeriveBytes d = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes(salt), 1000);
            // The key and then the IV are taken from one derived byte stream, so changing the
            // order or the byte counts makes existing ciphertexts undecryptable.
            this.key = d.GetBytes(32);
            iv = d.GetBytes(16);
        }

        public string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateEncryptor(key, iv))
            {
                // Null text is encrypted as if it were an empty string.
                byte[] b = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(t.TransformFinalBlock(b, 0, b.Length));
            }
        }

        public string Decrypt(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateDecryptor(key, iv))
            {
                // Input that is not valid base64 throws FormatException before any decryption
                // happens.
                byte[] b = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(t.TransformFinalBlock(b, 0, b.Length));
            }
        }
    }
}

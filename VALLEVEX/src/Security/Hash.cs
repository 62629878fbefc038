/*
 * Returns raw SHA-256 or MD5 digests of a string's UTF-8 bytes and turns a digest into text.
 */
using System.Security.Cryptography;
using System.Text;

namespace VALLEVEX.Security
{
    /// <summary>
    /// Hashes of a text's UTF-8 bytes; ByteArrayToString writes them as lower-case hex.
    /// </summary>
    public class Hash
    {
        public byte[] getSHA256Hash(string Text)
        {
            using (SHA256 h = SHA256.Create())
                return h.ComputeHash(Encoding.UTF8.GetBytes(Text));
        }

        public byte[] getMD5Hash(string Text)
        {
            using (MD5 h = MD5.Create())
                return h.ComputeHash(Encoding.UTF8.GetBytes(Text));
        }

        public string ByteArrayToString(byte[] Bytes)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte becomes two digits, so a 32-byte SHA-256 gives 64 characters; bytes 0x0A
            // and 0xFF give "0aff".
            foreach (byte b in Bytes)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}

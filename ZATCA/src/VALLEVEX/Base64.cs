namespace ZATCA.VALLEVEX
{
    public static class Base64
    {
        /// <summary>
        /// Base64 of the UTF-8 bytes of the text.
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(toEncode));
        }
    }
}

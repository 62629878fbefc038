/*
 * Collects tag-length-value records in an in-memory stream and returns them as one Base64 string.
 * Each WriteTlv appends after the previous record, so the call order sets the record order; Clear
 * starts a fresh, empty stream.
 */
using System;
using System.Text;
using System.IO;
using Greensoft.TlvLib;

namespace VALLEVEX
{
    public class TLV
    {
        MemoryStream ms = new MemoryStream();
        public TLV()
        {

        }

        public void WriteTlv(uint tag, string Value)
        {
            // Value is encoded as UTF-8, so the written length counts bytes, not characters.
            byte[] val = System.Text.UTF8Encoding.UTF8.GetBytes(Value);
            TlvEncoding.WriteTlv(ms, tag, val);
        }
        public string getBase64()
        {
            byte[] data = new byte[ms.Length];
            // Rewinds before reading so the whole stream is returned, not just what follows the
            // last write; an empty stream gives an empty string.
            ms.Position = 0;
            ms.Read(data, 0, data.Length);
            if (data != null && data.Length > 0)
                return Convert.ToBase64String(data);
            else
                return ""; 
        }

        public void Clear() 
        { 
            ms = new MemoryStream();
        }
    }
}

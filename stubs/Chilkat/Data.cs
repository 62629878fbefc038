// Stand-in for Chilkat: text file and byte buffer helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Chilkat
{
    public class StringBuilder
    {
        string text = "";

        public bool LoadFile(string path, string charset)
        {
            try { text = File.ReadAllText(path, Encoding.GetEncoding(charset)); return true; }
            catch { return false; }
        }

        public string GetAsString() => text;
    }

    public class BinData
    {
        internal List<byte> Data = new List<byte>();

        public bool LoadBinary(byte[] data) { Data = new List<byte>(data); return true; }

        public bool AppendString(string str, string charset)
        {
            Data.AddRange(Encoding.GetEncoding(charset).GetBytes(str));
            return true;
        }

        /// <summary>
        /// Only base64 is done here and other names give null; Chilkat's BinData also encodes hex
        /// and others.
        /// </summary>
        public string GetEncoded(string encoding) => encoding == "base64" ? Convert.ToBase64String(Data.ToArray()) : null;
    }
}

// Stand-in for Greensoft.TlvLib (not on NuGet): writes one BER-TLV entry (X.690 8.1),
// the tag's bytes without leading zeros, the length in short or long form, then the value.
using System.IO;

namespace Greensoft.TlvLib
{
    public static class TlvEncoding
    {
        public static void WriteTlv(Stream stream, uint tag, byte[] data)
        {
            for (int i = 3; i >= 0; i--)
                if (tag >> (8 * i) != 0 || i == 0)
                    stream.WriteByte((byte)(tag >> (8 * i)));
            uint len = (uint)data.Length;
            if (len > 0x7f)
            {
                int n = len > 0xffffff ? 4 : len > 0xffff ? 3 : len > 0xff ? 2 : 1;
                stream.WriteByte((byte)(0x80 | n));
                for (int i = n - 1; i >= 0; i--)
                    stream.WriteByte((byte)(len >> (8 * i)));
            }
            else
                stream.WriteByte((byte)len);
            stream.Write(data, 0, data.Length);
        }
    }
}

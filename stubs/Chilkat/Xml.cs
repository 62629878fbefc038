// Stand-in for Chilkat: an XML tree addressed by "a|b[1]|c" paths, which also reads and writes
// DER as Chilkat's ASN.1 XML (sequence, set, oid, asnOctets, octets, printable, utf8, ia5,
// contextSpecific with tag/constructed; any other universal type as base64 in "universal").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Org.BouncyCastle.Asn1;

namespace Chilkat
{
    /// <summary>
    /// Unlike Chilkat's Xml, which also loads, searches and writes out XML text, this stub only
    /// builds and reads a tree through tag paths, child content and attributes, plus the DER
    /// conversions.
    /// </summary>
    public class Xml
    {
        static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        { [0x30] = "sequence", [0x31] = "set", [0x04] = "asnOctets", [0x06] = "oid", [0x13] = "printable", [0x0C] = "utf8", [0x16] = "ia5" };

        string content;
        List<Xml> children = new List<Xml>();
        Dictionary<string, string> attrs = new Dictionary<string, string>();

        public string Tag { get; set; }

        public bool UpdateChildContent(string tagPath, string value)
        {
            At(tagPath, true).content = value;
            return true;
        }

        public bool UpdateAttrAt(string tagPath, bool autoCreate, string attrName, string attrValue)
        {
            var x = At(tagPath, autoCreate);
            if (x == null) return false;
            x.attrs[attrName] = attrValue;
            return true;
        }

        Xml At(string tagPath, bool autoCreate)
        {
            Xml x = this;
            foreach (string step in tagPath.Split('|'))
            {
                string[] p = step.Split('[', ']');
                int i = p.Length > 1 ? int.Parse(p[1]) : 0;
                var same = x.children.FindAll(c => c.Tag == p[0]);
                if (i < same.Count) { x = same[i]; continue; }
                if (!autoCreate) return null;
                var child = new Xml { Tag = p[0] };
                x.children.Add(child);
                x = child;
            }
            return x;
        }

        internal int Read(byte[] b, int p)
        {
            int t = b[p++], n = b[p++];
            if (n > 0x80) { int c = n & 0x7F; n = 0; while (c-- > 0) n = n << 8 | b[p++]; }
            var v = new byte[n];
            Array.Copy(b, p, v, 0, n);
            bool context = (t & 0xC0) == 0x80;
            Tag = context ? "contextSpecific" : Names.TryGetValue(t, out var name) ? name : "universal";
            if (context) { attrs["tag"] = (t & 0x1F).ToString(); attrs["constructed"] = (t & 0x20) != 0 ? "1" : "0"; }
            else if (Tag == "universal") attrs["tag"] = t.ToString();
            if ((t & 0x20) != 0) ReadChildren(v);
            else if (t == 0x04)
            {
                try { ReadChildren(v); }
                catch { children.Clear(); Tag = "octets"; content = Convert.ToBase64String(v); }
            }
            else if (t == 0x06) content = ((DerObjectIdentifier)Asn1Object.FromByteArray(Tlv(t, v))).Id;
            else if (t == 0x0C) content = Encoding.UTF8.GetString(v);
            else if (t == 0x13 || t == 0x16) content = Encoding.ASCII.GetString(v);
            else content = Convert.ToBase64String(v);
            return p + n;
        }

        void ReadChildren(byte[] v)
        {
            children.Clear();
            for (int q = 0; q < v.Length;)
            {
                var c = new Xml();
                q = c.Read(v, q);
                children.Add(c);
            }
        }

        internal byte[] Der()
        {
            if (Tag == "oid") return new DerObjectIdentifier(content).GetEncoded();
            int t = Tag == "contextSpecific" ? 0x80 | int.Parse(attrs["tag"]) | (attrs.TryGetValue("constructed", out var c) && c == "1" ? 0x20 : 0)
                : Tag == "universal" ? int.Parse(attrs["tag"]) : Tag == "octets" ? 0x04 : Names.First(x => x.Value == Tag).Key;
            byte[] v = (t & 0x20) != 0 || Tag == "asnOctets" ? children.SelectMany(x => x.Der()).ToArray()
                : Tag == "utf8" ? Encoding.UTF8.GetBytes(content)
                : Tag == "printable" || Tag == "ia5" ? Encoding.ASCII.GetBytes(content)
                : Convert.FromBase64String(content ?? "");
            return Tlv(t, v);
        }

        static byte[] Tlv(int t, byte[] v)
        {
            var r = new List<byte> { (byte)t };
            if (v.Length < 0x80) r.Add((byte)v.Length);
            else
            {
                var len = BitConverter.GetBytes(v.Length).Reverse().SkipWhile(x => x == 0).ToArray();
                r.Add((byte)(0x80 | len.Length));
                r.AddRange(len);
            }
            r.AddRange(v);
            return r.ToArray();
        }
    }
}

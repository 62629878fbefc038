// Stand-in for Chilkat: EC keys (generation, JWK and PEM) and certificates, done with BouncyCastle.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.X509;

namespace Chilkat
{
    public class Prng
    {
        internal SecureRandom Random = new SecureRandom();
    }

    public class Ecc
    {
        public bool LastMethodSuccess { get; private set; }

        public PrivateKey GenEccKey(string curveName, Prng prng)
        {
            var oid = ECNamedCurveTable.GetOid(curveName);
            LastMethodSuccess = oid != null;
            if (oid == null) return null;
            var gen = new ECKeyPairGenerator();
            gen.Init(new ECKeyGenerationParameters(oid, prng.Random));
            return new PrivateKey { Key = (ECPrivateKeyParameters)gen.GenerateKeyPair().Private };
        }
    }

    /// <summary>
    /// Holds EC keys only; Chilkat's PrivateKey also holds RSA and other key types, which every
    /// loader here turns down by returning false.
    /// </summary>
    public class PrivateKey
    {
        internal ECPrivateKeyParameters Key;

        internal ECPublicKeyParameters Public =>
            new ECPublicKeyParameters("EC", Key.Parameters.G.Multiply(Key.D).Normalize(), Key.PublicKeyParamSet);

        public string GetJwk()
        {
            var q = Public.Q;
            int n = (Key.Parameters.Curve.FieldSize + 7) / 8;
            return "{\"kty\":\"EC\",\"crv\":\"" + ECNamedCurveTable.GetName(Key.PublicKeyParamSet)
                + "\",\"x\":\"" + B64Url(q.AffineXCoord.ToBigInteger(), n) + "\",\"y\":\"" + B64Url(q.AffineYCoord.ToBigInteger(), n)
                + "\",\"d\":\"" + B64Url(Key.D, n) + "\"}";
        }

        public bool LoadJwk(string jwk)
        {
            try
            {
                var f = Regex.Matches(jwk, "\"(\\w+)\"\\s*:\\s*\"([^\"]*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
                string d = f["d"].Replace('-', '+').Replace('_', '/');
                d = d.PadRight(d.Length + (4 - d.Length % 4) % 4, '=');
                Key = new ECPrivateKeyParameters("EC", new BigInteger(1, Convert.FromBase64String(d)), ECNamedCurveTable.GetOid(f["crv"]));
                return true;
            }
            catch { return false; }
        }

        public bool LoadPem(string str) => LoadPem(str, null);

        public bool LoadPemFile(string path) => File.Exists(path) && LoadPem(File.ReadAllText(path), null);

        public bool LoadAnyFormat(BinData privKeyData, string password)
        {
            byte[] b = privKeyData.Data.ToArray();
            string s = Encoding.UTF8.GetString(b).Trim();
            if (s.StartsWith("{")) return LoadJwk(s);
            if (s.Contains("-----BEGIN")) return LoadPem(s, password);
            // Binary input is read only as unencrypted DER, and the password goes unused here;
            // Chilkat also opens password-protected DER with it.
            try { Key = (ECPrivateKeyParameters)PrivateKeyFactory.CreateKey(b); return true; }
            catch { return false; }
        }

        bool LoadPem(string pem, string password)
        {
            try
            {
                object o = new PemReader(new StringReader(pem), password == null ? null : new Password(password)).ReadObject();
                Key = (ECPrivateKeyParameters)(o is AsymmetricCipherKeyPair pair ? pair.Private : o);
                return Key != null;
            }
            catch { return false; }
        }

        static string B64Url(BigInteger v, int n) =>
            Convert.ToBase64String(BigIntegers.AsUnsignedByteArray(n, v)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        internal static string Pem(object o)
        {
            var sw = new StringWriter();
            var w = new PemWriter(sw);
            w.WriteObject(o);
            w.Writer.Flush();
            return sw.ToString();
        }

        class Password : IPasswordFinder
        {
            readonly string p;
            public Password(string p) { this.p = p; }
            public char[] GetPassword() => p.ToCharArray();
        }
    }

    public class Cert
    {
        X509Certificate cert;
        ECPrivateKeyParameters key;

        public bool LoadFromFile(string path)
        {
            try { return Load(File.ReadAllBytes(path)); }
            catch { return false; }
        }

        // Also takes base64 of base64 DER, the form the tax authority's binarySecurityToken comes in.
        public bool LoadFromBase64(string encodedCert)
        {
            try
            {
                byte[] b = Convert.FromBase64String(encodedCert);
                return Load(b) || Load(Convert.FromBase64String(Encoding.ASCII.GetString(b)));
            }
            catch { return false; }
        }

        bool Load(byte[] b)
        {
            try { cert = new X509CertificateParser().ReadCertificate(b); }
            catch { cert = null; }
            return cert != null;
        }

        public bool SetPrivateKey(PrivateKey privKey)
        {
            key = privKey.Key;
            return cert != null && key != null;
        }

        public string ExportCertPem() => cert == null ? null : PrivateKey.Pem(cert);

        public bool ExportCertPemFile(string path)
        {
            if (cert == null) return false;
            try { File.WriteAllText(path, ExportCertPem()); return true; }
            catch { return false; }
        }

        public string GetPrivateKeyPem() => key == null ? null : PrivateKey.Pem(new Pkcs8Generator(key));
    }
}

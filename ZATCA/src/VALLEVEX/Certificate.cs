/*
 * Produces Chilkat Cert objects with a private key attached, and each method takes certificate and
 * key from a different source: fixed files, folders under cCookies.AppPath, an Entity.CSR, or
 * shared cCookies values. Every method that returns a Cert loads the certificate, loads a separate
 * PrivateKey, then calls SetPrivateKey. The folder methods need cCookies.AppPath set first. Load2
 * reads cCookies.CCSID, and Load3 reads cCookies.Base64Certificate and PrivateKey and writes
 * cCookies.XCert.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Text;
using Chilkat;

namespace ZATCA.VALLEVEX
{
    public class Certificate
    {
        public static Cert Load()
        {
            Chilkat.Cert cert = new Cert();            
            cert.LoadFromFile(@"C:\Users\devuser\Desktop\MyCert\cert.pem");
            PrivateKey privKey;
            privKey = new PrivateKey();
            privKey.LoadPemFile(@"C:\Users\devuser\Desktop\MyCert\ec-secp256k1-priv-key.pem");
            cert.SetPrivateKey(privKey);
            return cert;
        }
        /// <summary>
        /// csr.Cer is a base64 certificate. csr.pk is base64 of the JWK text, as VALLEVEX.CSR.Create
        /// stores it, so it is decoded to text before LoadJwk.
        /// </summary>
        public static Cert Load(ZATCA.Entity.CSR csr)
        {
            Chilkat.Cert cert = new Cert();
            bool I;
            I = cert.LoadFromBase64(csr.Cer);            
            PrivateKey privKey;
            privKey = new PrivateKey();
            Chilkat.BinData fileData = new Chilkat.BinData();
            fileData.LoadBinary(System.Text.Encoding.UTF8.GetBytes(csr.pk));
            // Convert.FromBase64String throws FormatException when pk is not valid base64 and
            // ArgumentNullException when pk is null.
            string x = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(csr.pk));
            I = privKey.LoadJwk(x);
            I = cert.SetPrivateKey(privKey);
            return cert;
        }
        public static Cert Load2()
        {
            Chilkat.Cert cert = new Cert();
            bool I;
            // Requires cCookies.CCSID to be assigned; a null CCSID throws NullReferenceException
            // here.
            I = cert.LoadFromBase64(cCookies.CCSID.binarySecurityToken);
            PrivateKey privKey;
            privKey = new PrivateKey();
            privKey.LoadPemFile(@"C:\Users\devuser\Desktop\MyCert\PriviateKey.pem");
            cert.SetPrivateKey(privKey);
            return cert;
        }
        public static Cert Load3()
        {
            Chilkat.Cert cert = new Cert();

            bool I;
            I = cert.LoadFromBase64(cCookies.Base64Certificate);
            PrivateKey privKey;
            privKey = new PrivateKey();
            Chilkat.BinData fileData = new Chilkat.BinData();
            // The key text from cCookies.PrivateKey goes in as raw UTF-8 bytes, and LoadAnyFormat
            // reads it from there.
            fileData.LoadBinary(Encoding.UTF8.GetBytes(cCookies.PrivateKey));
            I = privKey.LoadAnyFormat(fileData, "123");
            I = cert.SetPrivateKey(privKey);
            string _cetPEM = cert.ExportCertPem();
            string _path = @"C:\Users\devuser\Desktop\MyCert\Test\";
            // Writes the certificate as a PEM file into a fixed folder as a side effect of
            // loading.
            I = cert.ExportCertPemFile(_path + "\\Cer.pem");
            string _kPEM = cert.GetPrivateKeyPem();

            // Publishes the loaded Cert in shared state, replacing any earlier value.
            cCookies.XCert = cert;
            return cert;
        }
        public static Cert LoadFromFolder()
        {
            Chilkat.Cert cert = new Cert();
            // Both files sit in DATA beneath cCookies.AppPath, so AppPath must be set before this
            // call.
            cert.LoadFromFile(cCookies.AppPath + "\\DATA\\cer.pem");
            PrivateKey privKey;
            privKey = new PrivateKey();
            privKey.LoadPemFile(cCookies.AppPath + "\\DATA\\key.pem");
            cert.SetPrivateKey(privKey);
            return cert;
        }
        public static String getBase64()
        {
            // Opens the certificate with exportable key storage; the export below with
            // X509ContentType.Cert writes only the certificate in DER form.
            X509Certificate2 cert = new X509Certificate2(cCookies.AppPath + "\\DATA\\cer.pem", "XXXXXXXXXXXXXX",
            X509KeyStorageFlags.Exportable);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("-----BEGIN CERTIFICATE-----");
            // InsertLineBreaks splits the base64 into 76-character lines, the PEM layout between
            // the BEGIN and END markers.
            builder.AppendLine(Convert.ToBase64String(cert.Export(X509ContentType.Cert, "XXXXXXXXXXXXXX"),
            Base64FormattingOptions.InsertLineBreaks));
            builder.AppendLine("-----END CERTIFICATE-----");
            // The whole PEM text, markers included, passes through Base64.EncodeTo64, and that
            // result is returned.
            return Base64.EncodeTo64(builder.ToString());
        }
        public static Cert LoadFromOnBoardingFolder()
        {
            Chilkat.Cert cert = new Cert();
            string _mode = "\\ONBOARDING\\";
            // Certificate and key both come from the ONBOARDING folder under cCookies.AppPath.
            cert.LoadFromFile(cCookies.AppPath + _mode + "cert.pem");
            PrivateKey privKey;
            privKey = new PrivateKey();
            privKey.LoadPemFile(cCookies.AppPath + "\\ONBOARDING\\key.pem");
            cert.SetPrivateKey(privKey);
            return cert;
        }
        public static void LoadFromOnBoardingFolder(out string strCer, out string strPK)
        {
            // Returns both PEM files as raw text; File.ReadAllText throws if either file is
            // missing.
            strCer = System.IO.File.ReadAllText(cCookies.AppPath + "\\ONBOARDING\\cert.pem");
            strPK = System.IO.File.ReadAllText(cCookies.AppPath + "\\ONBOARDING\\key.pem");
        }
    }
}

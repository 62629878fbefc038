/*
 * Signs a UBL invoice file in place. It loads the certificate and EC private key, computes the
 * invoice hash with XInvoiceTool, signs that hash, fills the template and appends it under
 * sac:SignatureInformation. It then hashes the inserted signed properties, writes that digest into
 * the empty second reference and saves. The properties digest must come last, because it covers
 * the signing time and certificate data placed in the document.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.Json;
using System.Xml;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace ZATCA.VALLEVEX
{
    /// <summary>
    /// Signs a saved UBL invoice in place with an enveloped XAdES signature: the invoice hash, its
    /// ECDSA signature, the certificate and the signed properties go into sac:SignatureInformation.
    /// OnBoarding, or a CerData without Cer (the onboarding samples), signs with ONBOARDING\cert.pem and key.pem.
    /// </summary>
    public class XDgSn
    {
        public bool OnBoarding { get; set; }
        public string XMLFILE { get; set; }

        public void SignXML(string xmlFile, Entity.CSR CerData)
        {
            string strCer, strPK;
            // A null CerData also takes the onboarding path, through the null-conditional check.
            if (OnBoarding || CerData?.Cer == null)
                Certificate.LoadFromOnBoardingFolder(out strCer, out strPK);
            else
            {
                strCer = CerData.Cer;
                // pk holds base64 of the key text, which ReadKey then parses as JWK or PEM.
                strPK = Encoding.UTF8.GetString(Convert.FromBase64String(CerData.pk));
            }
            X509Certificate cert = ReadCert(strCer);
            ECPrivateKeyParameters key = ReadKey(strPK);

            XmlDocument doc = XInvoiceTool.Load(File.ReadAllBytes(xmlFile));
            XmlNamespaceManager ns = XInvoiceTool.Ns(doc);
            // Taken before the signature is inserted. The hash leaves out UBLExtensions,
            // cac:Signature and the QR reference, so inserting the signature, and later the QR,
            // does not change it.
            byte[] hash = XInvoiceTool.Hash(doc);

            ISigner signer = SignerUtilities.GetSigner("SHA256withECDSA");
            signer.Init(true, key);
            // The signer is fed the 32 hash bytes and applies SHA-256 to them again before
            // signing.
            signer.BlockUpdate(hash, 0, hash.Length);
            string certB64 = Convert.ToBase64String(cert.GetEncoded());

            XmlDocumentFragment sig = doc.CreateDocumentFragment();
            // Placeholders 0 to 6 are filled in this order: invoice hash, signature value,
            // certificate, UTC signing time without fractions, certificate digest, issuer name in
            // reversed order and serial number. The certificate digest is taken over the ASCII
            // text of the base64 certificate.
            sig.InnerXml = string.Format(Template, Convert.ToBase64String(hash), Convert.ToBase64String(signer.GenerateSignature()), certB64,
                DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss"), HexHash(Encoding.ASCII.GetBytes(certB64)),
                cert.IssuerDN.ToString(true, X509Name.DefaultSymbols), cert.SerialNumber);
            // The file must already contain sac:SignatureInformation; otherwise the lookup returns
            // null and the append throws.
            doc.SelectSingleNode("//sac:SignatureInformation", ns).AppendChild(sig);

            // The signed properties are copied into a document of their own so that
            // canonicalisation covers only that subtree.
            XmlDocument props = XInvoiceTool.Load(Encoding.UTF8.GetBytes(doc.SelectSingleNode("//xades:SignedProperties", ns).OuterXml));
            doc.SelectSingleNode("//ds:Reference[@URI='#xadesSignedProperties']/ds:DigestValue", ns).InnerText = SignedPropertiesHash(props);
            File.WriteAllText(xmlFile, doc.OuterXml);
        }

        /// <summary>
        /// Base64 of the hex SHA-256, the form the specification gives for the certificate and
        /// signed-properties digests.
        /// </summary>
        internal static string HexHash(byte[] data)
        {
            // 32 digest bytes become 64 lower-case hex characters, and that text is what gets
            // base64-encoded.
            using (SHA256 sha = SHA256.Create())
                return Base64.EncodeTo64(string.Concat(sha.ComputeHash(data).Select(b => b.ToString("x2"))));
        }
        internal static string SignedPropertiesHash(XmlDocument props)
        {
            XmlDsigExcC14NTransform t = new XmlDsigExcC14NTransform();
            t.LoadInput(props);
            return HexHash(((MemoryStream)t.GetOutput(typeof(Stream))).ToArray());
        }
        /// <summary>
        /// PEM text, base64 DER, or base64 of base64 DER (the binarySecurityToken).
        /// </summary>
        internal static X509Certificate ReadCert(string cer)
        {
            // PEM text is recognised by its leading dashes and parsed as text.
            if (cer.StartsWith("-----")) return new X509CertificateParser().ReadCertificate(Encoding.ASCII.GetBytes(cer));
            byte[] b = Convert.FromBase64String(cer);
            // DER starts with the ASN.1 SEQUENCE byte 0x30. Any other first byte means the decoded
            // bytes are themselves base64 text, so they are decoded once more. An empty string
            // fails here.
            if (b[0] != 0x30) b = Convert.FromBase64String(Encoding.ASCII.GetString(b));
            return new X509CertificateParser().ReadCertificate(b);
        }
        /// <summary>
        /// The JWK text that CSR.Create stores, or PEM.
        /// </summary>
        private static ECPrivateKeyParameters ReadKey(string pk)
        {
            if (pk.TrimStart().StartsWith("{"))
            {
                JsonElement j = JsonDocument.Parse(pk).RootElement;
                // The JWK d value is base64url, so '-' and '_' become '+' and '/' and the padding
                // restores '='. A 43-character d gets (4 - 43 % 4) % 4 = 1 pad character, and a
                // length already divisible by 4 gets none.
                string d = j.GetProperty("d").GetString().Replace('-', '+').Replace('_', '/');
                // Sign 1 reads the bytes as a positive big-endian number. The curve comes from the
                // JWK crv name.
                return new ECPrivateKeyParameters("EC", new Org.BouncyCastle.Math.BigInteger(1, Convert.FromBase64String(d.PadRight(d.Length + (4 - d.Length % 4) % 4, '='))),
                    ECNamedCurveTable.GetOid(j.GetProperty("crv").GetString()));
            }
            object o = new PemReader(new StringReader(pk)).ReadObject();
            // A PEM private key may read as a key pair or as the private key alone; either way the
            // private parameters are returned.
            return (ECPrivateKeyParameters)(o is AsymmetricCipherKeyPair p ? p.Private : o);
        }

        /// <summary>
        /// The first reference's XPath transforms drop the same three parts that XInvoiceTool.Hash
        /// removes, so its digest matches that hash. The second reference's digest is left empty
        /// for SignXML to fill.
        /// </summary>
        private const string Template = "<ds:Signature xmlns:ds=\"http://www.w3.org/2000/09/xmldsig#\" Id=\"signature\">" +
            "<ds:SignedInfo><ds:CanonicalizationMethod Algorithm=\"http://www.w3.org/2006/12/xml-c14n11\"/>" +
            "<ds:SignatureMethod Algorithm=\"http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha256\"/>" +
            "<ds:Reference Id=\"invoiceSignedData\" URI=\"\"><ds:Transforms>" +
            "<ds:Transform Algorithm=\"http://www.w3.org/TR/1999/REC-xpath-19991116\"><ds:XPath>not(//ancestor-or-self::ext:UBLExtensions)</ds:XPath></ds:Transform>" +
            "<ds:Transform Algorithm=\"http://www.w3.org/TR/1999/REC-xpath-19991116\"><ds:XPath>not(//ancestor-or-self::cac:Signature)</ds:XPath></ds:Transform>" +
            "<ds:Transform Algorithm=\"http://www.w3.org/TR/1999/REC-xpath-19991116\"><ds:XPath>not(//ancestor-or-self::cac:AdditionalDocumentReference[cbc:ID='QR'])</ds:XPath></ds:Transform>" +
            "<ds:Transform Algorithm=\"http://www.w3.org/2006/12/xml-c14n11\"/></ds:Transforms>" +
            "<ds:DigestMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#sha256\"/><ds:DigestValue>{0}</ds:DigestValue></ds:Reference>" +
            "<ds:Reference Type=\"http://www.w3.org/2000/09/xmldsig#SignatureProperties\" URI=\"#xadesSignedProperties\">" +
            "<ds:DigestMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#sha256\"/><ds:DigestValue></ds:DigestValue></ds:Reference></ds:SignedInfo>" +
            "<ds:SignatureValue>{1}</ds:SignatureValue><ds:KeyInfo><ds:X509Data><ds:X509Certificate>{2}</ds:X509Certificate></ds:X509Data></ds:KeyInfo>" +
            "<ds:Object><xades:QualifyingProperties xmlns:xades=\"http://uri.etsi.org/01903/v1.3.2#\" Target=\"signature\">" +
            "<xades:SignedProperties Id=\"xadesSignedProperties\"><xades:SignedSignatureProperties><xades:SigningTime>{3}</xades:SigningTime>" +
            "<xades:SigningCertificate><xades:Cert><xades:CertDigest><ds:DigestMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#sha256\"/>" +
            "<ds:DigestValue>{4}</ds:DigestValue></xades:CertDigest><xades:IssuerSerial><ds:X509IssuerName>{5}</ds:X509IssuerName>" +
            "<ds:X509SerialNumber>{6}</ds:X509SerialNumber></xades:IssuerSerial></xades:Cert></xades:SigningCertificate>" +
            "</xades:SignedSignatureProperties></xades:SignedProperties></xades:QualifyingProperties></ds:Object></ds:Signature>";
    }
}

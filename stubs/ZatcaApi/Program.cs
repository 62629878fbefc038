// A stand-in for the tax authority's e-invoicing API, on 127.0.0.1, for trying the program here.
// usage: ZatcaApi.exe PORT       (a secp256k1 test CA is made at each start)
//   GET  anything   200: the service is reachable
//   POST compliance  {"csr": base64 of a PEM PKCS#10}: a certificate for the request's subject, key and
//        extensions, signed by the test CA; {requestID, dispositionMessage, binarySecurityToken (base64 of
//        the base64 DER), secret}
//   POST compliance/invoices, invoices/reporting/single, invoices/clearance/single
//        {invoiceHash, uuid, invoice (base64 XML)}, Basic token:secret of a certificate it issued (else 401).
//        Checked: a UBL Invoice root, the hash of the XML against the body and the signature's digest, the
//        signature against the certificate, the certificate against the CA, the certificate and signed-
//        properties digests, and for simplified invoices the QR (tags 1-9); a seller building number that is
//        not 4 digits gives the warning BR-KSA-37; reporting refuses a standard invoice and clearance a
//        simplified one (the InvoiceTypeCode's name: 01... standard, 02... simplified). Answer: 200 PASS,
//        202 WARNING or 400 ERROR with validationResults and reportingStatus or clearanceStatus; a cleared
//        invoice comes back as clearedInvoice with the authority's QR (tags 1-8) stamped in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

class Program
{
    static readonly SecureRandom Random = new SecureRandom();
    static AsymmetricCipherKeyPair ca;
    static X509Certificate caCert;

    static void Main(string[] args)
    {
        // The CA key pair is new at every start, and secrets are HMACs under its private key, so
        // tokens and secrets from an earlier run get 401, unlike the authority's service.
        var gen = new ECKeyPairGenerator();
        gen.Init(new ECKeyGenerationParameters(ECNamedCurveTable.GetOid("secp256k1"), Random));
        ca = gen.GenerateKeyPair();
        var name = new X509Name("DC=local,CN=TSTZEINVOICE-SubCA-1");
        caCert = Issue(name, ca.Public, null);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath.TrimEnd('/');
            Console.WriteLine(req.HttpMethod + " " + path);
            int status = 200;
            object answer = new { };
            try
            {
                if (req.HttpMethod == "POST")
                {
                    JObject body = JObject.Parse(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd());
                    // Compliance issues a certificate without asking for a one-time password,
                    // headers other than Authorization such as Accept-Version are ignored, and
                    // there is no production CSID path: like any other path outside these, it gets
                    // 404.
                    if (path.EndsWith("/compliance"))
                        answer = Compliance((string)body["csr"], ref status);
                    else if (!new[] { "/compliance/invoices", "/invoices/reporting/single", "/invoices/clearance/single" }.Any(path.EndsWith))
                        status = 404;
                    else if (!SignedIn(req.Headers["Authorization"]))
                        status = 401;
                    else
                        answer = Validate(body, path.EndsWith("/clearance/single"), path.EndsWith("/compliance/invoices"), ref status);
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = new { code = "500", message = e.Message };
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }

    static X509Certificate Issue(X509Name subject, AsymmetricKeyParameter key, X509Extensions extensions)
    {
        var g = new X509V3CertificateGenerator();
        g.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ValueOf(Random.NextLong() & long.MaxValue));
        g.SetIssuerDN(caCert?.SubjectDN ?? subject);
        g.SetSubjectDN(subject);
        g.SetNotBefore(DateTime.UtcNow.AddDays(-1));
        g.SetNotAfter(DateTime.UtcNow.AddYears(1));
        g.SetPublicKey(key);
        foreach (var oid in extensions?.ExtensionOids ?? Enumerable.Empty<Org.BouncyCastle.Asn1.DerObjectIdentifier>())
            g.AddExtension(oid, extensions.GetExtension(oid).IsCritical, extensions.GetExtension(oid).GetParsedValue());
        return g.Generate(new Asn1SignatureFactory("SHA256WITHECDSA", ca.Private));
    }

    static object Compliance(string csr, ref int status)
    {
        var p10 = new PemReader(new StringReader(Encoding.UTF8.GetString(Convert.FromBase64String(csr)))).ReadObject() as Pkcs10CertificationRequest;
        if (p10 == null || !p10.Verify())
        {
            status = 400;
            return new { code = "Invalid-CSR", message = "Invalid CSR" };
        }
        X509Certificate cert = Issue(p10.GetCertificationRequestInfo().Subject, p10.GetPublicKey(), p10.GetRequestedExtensions());
        string token = Convert.ToBase64String(Encoding.ASCII.GetBytes(Convert.ToBase64String(cert.GetEncoded())));
        return new { requestID = cert.SerialNumber.LongValue, dispositionMessage = "ISSUED", binarySecurityToken = token, secret = Secret(token) };
    }

    static string Secret(string token)
    {
        using (var h = new HMACSHA256(((ECPrivateKeyParameters)ca.Private).D.ToByteArrayUnsigned()))
            return Convert.ToBase64String(h.ComputeHash(Encoding.ASCII.GetBytes(token)));
    }

    static bool SignedIn(string authorization)
    {
        if (authorization == null || !authorization.StartsWith("Basic ")) return false;
        string[] p = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(':');
        return p.Length == 2 && p[1] == Secret(p[0]) && Trusted(Cert(Encoding.ASCII.GetString(Convert.FromBase64String(p[0]))));
    }

    static X509Certificate Cert(string b64) => new X509CertificateParser().ReadCertificate(Convert.FromBase64String(b64));

    static bool Trusted(X509Certificate cert)
    {
        try { cert.Verify(caCert.GetPublicKey()); return true; }
        catch (Exception) { return false; }
    }

    static object Validate(JObject body, bool clearance, bool compliance, ref int status)
    {
        var infos = new List<object>();
        var warnings = new List<object>();
        var errors = new List<object>();
        void Add(List<object> to, string type, string code, string category, string message) =>
            to.Add(new { type, code, category, message, status = type == "INFO" ? "PASS" : type });
        var doc = new XmlDocument { PreserveWhitespace = true };
        var ns = new XmlNamespaceManager(doc.NameTable);
        ns.AddNamespace("inv", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2");
        ns.AddNamespace("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
        ns.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
        ns.AddNamespace("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
        ns.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
        ns.AddNamespace("xades", "http://uri.etsi.org/01903/v1.3.2#");
        string X(string path) => doc.SelectSingleNode(path, ns)?.InnerText;
        string cleared = null;
        bool simplified = false;
        try { doc.Load(new MemoryStream(Convert.FromBase64String((string)body["invoice"]))); }
        catch (Exception) { }
        if (doc.SelectSingleNode("/inv:Invoice", ns) == null)
            Add(errors, "ERROR", "XSD_ZATCA_INVALID", "XSD validation", "The invoice is not a UBL 2.1 Invoice");
        else
        {
            Add(infos, "INFO", "XSD_ZATCA_VALID", "XSD validation", "Complied with UBL 2.1 standards in line with ZATCA specifications");
            simplified = (X("/inv:Invoice/cbc:InvoiceTypeCode/@name") ?? "").StartsWith("02");
            if (!compliance && clearance == simplified)
                Add(errors, "ERROR", "invoice-type", "INVOICE_TYPE_ERRORS", clearance
                    ? "A simplified invoice (name 02...) is reported, not cleared" : "A standard invoice (name 01...) is cleared, not reported");
            string hash = Convert.ToBase64String(InvoiceHash(doc, ns));
            if (hash != (string)body["invoiceHash"])
                Add(errors, "ERROR", "invalid-invoice-hash", "INVOICE_HASHING_ERRORS", "The invoice hash API body does not match the (calculated) Hash of the XML");
            if (hash != X("//ds:Reference[@Id='invoiceSignedData']/ds:DigestValue"))
                Add(errors, "ERROR", "invoice-digest", "SIGNATURE_ERRORS", "The signature's invoice digest does not match the (calculated) Hash of the XML");
            X509Certificate cert = null;
            try { cert = Cert(X("//ds:X509Certificate")); }
            catch (Exception) { }
            if (cert == null || !Trusted(cert))
                Add(errors, "ERROR", "certificate-issuer", "CERTIFICATE_ERRORS", "The signing certificate was not issued by the authority's CA");
            else
            {
                ISigner v = SignerUtilities.GetSigner("SHA256withECDSA");
                v.Init(false, cert.GetPublicKey());
                byte[] h = Convert.FromBase64String(hash);
                v.BlockUpdate(h, 0, h.Length);
                if (!v.VerifySignature(Convert.FromBase64String(X("//ds:SignatureValue") ?? "")))
                    Add(errors, "ERROR", "signature", "SIGNATURE_ERRORS", "The invoice signature does not verify with the certificate's public key");
                if (X("//xades:CertDigest/ds:DigestValue") != HexHash(Encoding.ASCII.GetBytes(X("//ds:X509Certificate"))))
                    Add(errors, "ERROR", "certificate-hashing", "CERTIFICATE_ERRORS", "Invalid certificate hashing");
                var props = new XmlDocument { PreserveWhitespace = true };
                props.LoadXml(doc.SelectSingleNode("//xades:SignedProperties", ns)?.OuterXml ?? "<x/>");
                var t = new XmlDsigExcC14NTransform();
                t.LoadInput(props);
                if (X("//ds:Reference[@URI='#xadesSignedProperties']/ds:DigestValue") != HexHash(((MemoryStream)t.GetOutput(typeof(Stream))).ToArray()))
                    Add(errors, "ERROR", "signed-properties-hashing", "CERTIFICATE_ERRORS", "Invalid signed properties hashing, SignedProperties with id='xadesSignedProperties'");
                var tags = new List<byte[]>
                {
                    Encoding.UTF8.GetBytes(X("/inv:Invoice/cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName") ?? ""),
                    Encoding.UTF8.GetBytes(X("/inv:Invoice/cac:AccountingSupplierParty/cac:Party/cac:PartyTaxScheme/cbc:CompanyID") ?? ""),
                    Encoding.UTF8.GetBytes(X("/inv:Invoice/cbc:IssueDate") + "T" + X("/inv:Invoice/cbc:IssueTime")),
                    Encoding.UTF8.GetBytes(X("/inv:Invoice/cac:LegalMonetaryTotal/cbc:TaxInclusiveAmount") ?? ""),
                    Encoding.UTF8.GetBytes(X("/inv:Invoice/cac:TaxTotal/cbc:TaxAmount") ?? ""),
                    Encoding.UTF8.GetBytes(hash),
                    Encoding.UTF8.GetBytes(X("//ds:SignatureValue") ?? ""),
                    cert.CertificateStructure.SubjectPublicKeyInfo.GetEncoded(),
                    cert.GetSignature()
                };
                string qrPath = "/inv:Invoice/cac:AdditionalDocumentReference[cbc:ID='QR']";
                if (simplified && X(qrPath) == null || simplified && X(qrPath + "/cac:Attachment/cbc:EmbeddedDocumentBinaryObject") != Tlv(tags))
                    Add(errors, "ERROR", "QRCODE_INVALID", "QRCODE_VALIDATION", "The QR code does not match the invoice (tags 1-9)");
                if (clearance && errors.Count == 0)
                {
                    XmlNode qr = doc.SelectSingleNode(qrPath, ns);
                    if (qr == null)
                    {
                        var pih = doc.SelectSingleNode("/inv:Invoice/cac:AdditionalDocumentReference[cbc:ID='PIH']", ns);
                        var f = doc.CreateDocumentFragment();
                        f.InnerXml = "<cac:AdditionalDocumentReference xmlns:cac=\"" + ns.LookupNamespace("cac") + "\" xmlns:cbc=\"" + ns.LookupNamespace("cbc")
                            + "\"><cbc:ID>QR</cbc:ID><cac:Attachment><cbc:EmbeddedDocumentBinaryObject mimeCode=\"text/plain\"/></cac:Attachment></cac:AdditionalDocumentReference>";
                        qr = pih.ParentNode.InsertAfter(f.FirstChild, pih);
                    }
                    qr.SelectSingleNode("cac:Attachment/cbc:EmbeddedDocumentBinaryObject", ns).InnerText = Tlv(tags.Take(8));
                    cleared = Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
                }
            }
            // The authority's service checks many more business rules; here BR-KSA-37 is the only
            // one, and it only ever warns.
            if (!Regex.IsMatch(X("/inv:Invoice/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:BuildingNumber") ?? "", @"^\d{4}$"))
                Add(warnings, "WARNING", "BR-KSA-37", "KSA", "[BR-KSA-37] The seller address building number must contain 4 digits.");
        }
        string result = errors.Count > 0 ? "ERROR" : warnings.Count > 0 ? "WARNING" : "PASS";
        status = errors.Count > 0 ? 400 : warnings.Count > 0 ? 202 : 200;
        bool cleared2 = clearance || compliance && !simplified;
        return new
        {
            validationResults = new { infoMessages = infos, warningMessages = warnings, errorMessages = errors, status = result },
            reportingStatus = cleared2 ? null : errors.Count > 0 ? "NOT_REPORTED" : "REPORTED",
            clearanceStatus = cleared2 ? errors.Count > 0 ? "NOT_CLEARED" : "CLEARED" : null,
            clearedInvoice = clearance ? cleared : null
        };
    }

    // The hash of the spec: without UBLExtensions, cac:Signature and the QR reference, canonicalized, SHA-256.
    static byte[] InvoiceHash(XmlDocument doc, XmlNamespaceManager ns)
    {
        var c = (XmlDocument)doc.Clone();
        foreach (XmlNode n in c.SelectNodes("//ext:UBLExtensions | //cac:Signature | //cac:AdditionalDocumentReference[cbc:ID='QR']", ns))
            n.ParentNode.RemoveChild(n);
        var t = new XmlDsigC14NTransform();
        t.LoadInput(c);
        using (var sha = SHA256.Create())
            return sha.ComputeHash((Stream)t.GetOutput(typeof(Stream)));
    }

    static string HexHash(byte[] data)
    {
        using (var sha = SHA256.Create())
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(string.Concat(sha.ComputeHash(data).Select(b => b.ToString("x2")))));
    }

    static string Tlv(IEnumerable<byte[]> tags)
    {
        var s = new MemoryStream();
        int tag = 1;
        foreach (byte[] v in tags)
        {
            s.WriteByte((byte)tag++);
            s.WriteByte((byte)v.Length);
            s.Write(v, 0, v.Length);
        }
        return Convert.ToBase64String(s.ToArray());
    }
}

// Stand-in for Chilkat: PKCS#10 requests with an extension request given as Chilkat ASN.1 XML, done with BouncyCastle.
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;

namespace Chilkat
{
    public class Csr
    {
        Pkcs10CertificationRequest loaded;
        byte[] extensionRequest;

        public string CommonName { get; set; }
        public string Country { get; set; }
        public string CompanyDivision { get; set; }
        public string Company { get; set; }
        public bool LastMethodSuccess { get; private set; }

        public bool LoadCsrPem(string csrPemStr)
        {
            try { loaded = new PemReader(new StringReader(csrPemStr)).ReadObject() as Pkcs10CertificationRequest; }
            catch { loaded = null; }
            return loaded != null;
        }

        public bool GetExtensionRequest(Xml extensionReqXml)
        {
            var attributes = loaded?.GetCertificationRequestInfo().Attributes;
            if (attributes == null) return false;
            foreach (Asn1Encodable a in attributes)
            {
                var attr = AttributePkcs.GetInstance(a);
                if (!attr.AttrType.Equals(PkcsObjectIdentifiers.Pkcs9AtExtensionRequest)) continue;
                extensionReqXml.Read(attr.AttrValues.GetEncoded(), 0);
                return true;
            }
            return false;
        }

        public bool SetExtensionRequest(Xml extensionReqXml)
        {
            try { extensionRequest = extensionReqXml.Der(); return true; }
            catch { return false; }
        }

        // Subject in the order C, OU, O, CN; signed with ECDSA over SHA-256.
        public string GenCsrPem(PrivateKey privKey)
        {
            try
            {
                var oids = new List<DerObjectIdentifier>();
                var values = new List<string>();
                void Add(DerObjectIdentifier oid, string value)
                {
                    if (string.IsNullOrEmpty(value)) return;
                    oids.Add(oid);
                    values.Add(value);
                }
                Add(X509Name.C, Country);
                Add(X509Name.OU, CompanyDivision);
                Add(X509Name.O, Company);
                Add(X509Name.CN, CommonName);
                var attributes = extensionRequest == null ? null
                    : new DerSet(new DerSequence(PkcsObjectIdentifiers.Pkcs9AtExtensionRequest, Asn1Object.FromByteArray(extensionRequest)));
                // Signs only with ECDSA over SHA-256, since PrivateKey here holds only EC keys;
                // Chilkat's Csr also signs with RSA keys and lets the hash algorithm be chosen.
                var req = new Pkcs10CertificationRequest(new Asn1SignatureFactory("SHA256WITHECDSA", privKey.Key),
                    new X509Name(oids, values), privKey.Public, attributes);
                LastMethodSuccess = true;
                return PrivateKey.Pem(req);
            }
            catch
            {
                LastMethodSuccess = false;
                return null;
            }
        }
    }
}

/*
 * Loads a UBL invoice with whitespace preserved and reads values from it. Its static helpers Load,
 * Ns and Hash are also used by the signer and the QR builder, so all three see the document the
 * same way. The base64 overloads replace the loaded document, so later calls read the last one
 * passed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace ZATCA.VALLEVEX
{
    /// <summary>
    /// Reads a signed UBL invoice: UUID, invoice hash, the whole file as base64 and the QR.
    /// "" opens no file, for the base64 overloads.
    /// </summary>
    public class XInvoiceTool
    {
        private string xmlFile;
        private XmlDocument doc;

        public XInvoiceTool(string xmlFile)
        {
            this.xmlFile = xmlFile;
            // With "" no document is loaded, so the parameterless readers need one of the base64
            // overloads first.
            if (xmlFile != "")
                doc = Load(File.ReadAllBytes(xmlFile));
        }
        public string getUUID() { return doc.SelectSingleNode("/*/cbc:UUID", Ns(doc)).InnerText; }
        public string getInvoiceHash() { return Convert.ToBase64String(Hash(doc)); }
        /// <summary>
        /// Reads the file again from disk, so it reflects what is saved now rather than the loaded
        /// document.
        /// </summary>
        public string getBase64() { return Convert.ToBase64String(File.ReadAllBytes(xmlFile)); }
        /// <summary>
        /// A missing QR reference gives "" rather than null.
        /// </summary>
        public string getQR() { return doc.SelectSingleNode(QRPath, Ns(doc))?.InnerText ?? ""; }
        public string getQR(string base64Xml) { doc = Load(Convert.FromBase64String(base64Xml)); return getQR(); }
        public string getInvoiceHash(string base64Xml) { doc = Load(Convert.FromBase64String(base64Xml)); return getInvoiceHash(); }

        internal const string QRPath = "/*/cac:AdditionalDocumentReference[cbc:ID='QR']/cac:Attachment/cbc:EmbeddedDocumentBinaryObject";

        internal static XmlDocument Load(byte[] xml)
        {
            // Preserving whitespace keeps the text nodes between elements, which canonicalisation
            // includes; dropping them would change the hash.
            XmlDocument d = new XmlDocument { PreserveWhitespace = true };
            d.Load(new MemoryStream(xml));
            return d;
        }
        internal static XmlNamespaceManager Ns(XmlDocument d)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(d.NameTable);
            ns.AddNamespace("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
            ns.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            ns.AddNamespace("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            ns.AddNamespace("sac", "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2");
            ns.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            ns.AddNamespace("xades", "http://uri.etsi.org/01903/v1.3.2#");
            return ns;
        }
        /// <summary>
        /// SHA-256 of the canonical invoice without UBLExtensions, cac:Signature and the QR reference.
        /// </summary>
        internal static byte[] Hash(XmlDocument d)
        {
            // Strips a clone so that the caller's document keeps its signature and QR.
            XmlDocument c = (XmlDocument)d.Clone();
            foreach (XmlNode n in c.SelectNodes("//ext:UBLExtensions | //cac:Signature | //cac:AdditionalDocumentReference[cbc:ID='QR']", Ns(c)))
                n.ParentNode.RemoveChild(n);
            // Inclusive canonicalisation without comments, then SHA-256 of its output, so the
            // result is always 32 bytes.
            return C14N(c, new XmlDsigC14NTransform());
        }
        internal static byte[] C14N(XmlDocument d, Transform t)
        {
            t.LoadInput(d);
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash((Stream)t.GetOutput(typeof(Stream)));
        }
    }
}

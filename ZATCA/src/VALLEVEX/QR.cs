/*
 * Builds the invoice's QR payload from an already signed UBL file and writes it back into that
 * file. Values come from the company data and from XPath reads of the signed invoice and its
 * certificate. They are joined as tag-length-value bytes, base64-encoded and inserted as a new
 * reference element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Org.BouncyCastle.X509;
using ZATCA.Entity.Shared;

namespace ZATCA.VALLEVEX
{
    /// <summary>
    /// Phase-2 QR: tags 1-8 (tag 9, the certificate's signature, for simplified invoices), each one
    /// byte tag, one byte length and the value, taken from the signed file. The base64 of the
    /// whole goes into the file as the QR AdditionalDocumentReference, right after PIH.
    /// </summary>
    public static class QR
    {
        public static string Create(CompanyInfo CompInfo, TrHD hd, string xmlFile)
        {
            XmlDocument doc = XInvoiceTool.Load(File.ReadAllBytes(xmlFile));
            XmlNamespaceManager ns = XInvoiceTool.Ns(doc);
            // Each path must match a node, and a missing one throws. The file must therefore
            // already hold the signature, the certificate and the totals.
            Func<string, string> x = p => doc.SelectSingleNode(p, ns).InnerText;
            X509Certificate cert = XDgSn.ReadCert(x("//ds:X509Certificate"));

            MemoryStream tlv = new MemoryStream();
            List<byte[]> tags = new List<byte[]>
            {
                Encoding.UTF8.GetBytes(CompInfo.Compony_Name),
                Encoding.UTF8.GetBytes(CompInfo.VATNO),
                Encoding.UTF8.GetBytes(x("/*/cbc:IssueDate") + "T" + x("/*/cbc:IssueTime")),
                Encoding.UTF8.GetBytes(x("/*/cac:LegalMonetaryTotal/cbc:TaxInclusiveAmount")),
                Encoding.UTF8.GetBytes(x("/*/cac:TaxTotal/cbc:TaxAmount")),
                Encoding.UTF8.GetBytes(x("//ds:Reference[@Id='invoiceSignedData']/ds:DigestValue")),
                Encoding.UTF8.GetBytes(x("//ds:SignatureValue")),
                cert.CertificateStructure.SubjectPublicKeyInfo.GetEncoded()
            };
            if (doc.SelectSingleNode("/*/cbc:InvoiceTypeCode/@name", ns).Value.StartsWith("02"))
                tags.Add(cert.GetSignature());
            // The tag is the list position plus one, so the list's order fixes the numbering; a
            // value "ABC" at position 0 is written as bytes 01 03 41 42 43. A length is one byte,
            // so each value is expected to be at most 255 bytes.
            for (int i = 0; i < tags.Count; i++)
            {
                tlv.WriteByte((byte)(i + 1));
                tlv.WriteByte((byte)tags[i].Length);
                tlv.Write(tags[i], 0, tags[i].Length);
            }
            string qr = Convert.ToBase64String(tlv.ToArray());

            string cac = ns.LookupNamespace("cac"), cbc = ns.LookupNamespace("cbc");
            XmlElement adr = doc.CreateElement("cac", "AdditionalDocumentReference", cac);
            adr.AppendChild(doc.CreateElement("cbc", "ID", cbc)).InnerText = "QR";
            XmlElement bin = (XmlElement)adr.AppendChild(doc.CreateElement("cac", "Attachment", cac)).AppendChild(doc.CreateElement("cbc", "EmbeddedDocumentBinaryObject", cbc));
            bin.SetAttribute("mimeCode", "text/plain");
            bin.InnerText = qr;
            // The QR reference is left out of the invoice hash and out of the signature's
            // transforms, so adding it after signing keeps both digests valid. A file without a
            // PIH reference fails here.
            XmlNode pih = doc.SelectSingleNode("/*/cac:AdditionalDocumentReference[cbc:ID='PIH']", ns);
            pih.ParentNode.InsertAfter(adr, pih);
            File.WriteAllText(xmlFile, doc.OuterXml);
            return qr;
        }
    }
}

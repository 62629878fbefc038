// Stand-in for UblSharp (not served by NuGet): the UBL 2.1 Invoice root and its Save, written by XmlSerializer.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp
{
    static class Ns
    {
        internal const string Inv = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2",
            Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2",
            Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2",
            Ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
    }
    class CacAttribute : XmlElementAttribute { public CacAttribute() { Namespace = Ns.Cac; } }
    class CbcAttribute : XmlElementAttribute { public CbcAttribute() { Namespace = Ns.Cbc; } }
    class ExtAttribute : XmlElementAttribute { public ExtAttribute() { Namespace = Ns.Ext; } }

    /// <summary>
    /// Only these Invoice children exist here, each a public field; other UBL 2.1 Invoice elements,
    /// such as the due date, can't be set or written.
    /// </summary>
    [XmlRoot("Invoice", Namespace = Ns.Inv)]
    public class InvoiceType
    {
        [XmlNamespaceDeclarations] public XmlSerializerNamespaces Xmlns;
        [XmlArray(Namespace = Ns.Ext), XmlArrayItem("UBLExtension", Namespace = Ns.Ext)] public List<UBLExtensionType> UBLExtensions;
        [Cbc] public IdentifierType ProfileID, ID, UUID;
        [Cbc] public DateType IssueDate;
        [Cbc] public TimeType IssueTime;
        [Cbc] public CodeType InvoiceTypeCode;
        [Cbc] public List<TextType> Note;
        [Cbc] public CodeType DocumentCurrencyCode, TaxCurrencyCode;
        [Cac] public OrderReferenceType OrderReference;
        [Cac] public List<BillingReferenceType> BillingReference;
        [Cac] public List<DocumentReferenceType> ContractDocumentReference, AdditionalDocumentReference;
        [Cac] public List<SignatureType> Signature;
        [Cac] public SupplierPartyType AccountingSupplierParty;
        [Cac] public CustomerPartyType AccountingCustomerParty;
        [Cac] public List<DeliveryType> Delivery;
        [Cac] public List<PaymentMeansType> PaymentMeans;
        [Cac] public List<AllowanceChargeType> AllowanceCharge;
        [Cac] public List<TaxTotalType> TaxTotal;
        [Cac] public MonetaryTotalType LegalMonetaryTotal;
        [Cac] public List<InvoiceLineType> InvoiceLine;

        public void Save(string fileName)
        {
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, IndentChars = "\t", NamespaceHandling = NamespaceHandling.OmitDuplicates };
            using (var stream = File.CreateText(fileName))
            using (var writer = XmlWriter.Create(stream, settings))
                new XmlSerializer(typeof(InvoiceType)).Serialize(writer, this, Xmlns);
        }
    }
}

namespace UblSharp.CommonExtensionComponents
{
    public class UBLExtensionType
    {
        [Cbc] public NameType Name;
        [Ext] public IdentifierType ExtensionURI;
        [Ext] public XmlElement ExtensionContent;
    }
}

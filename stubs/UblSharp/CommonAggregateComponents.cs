// Stand-in for UblSharp: the UBL common aggregate components (cac) that ZATCA fills, in UBL 2.1 element order.
using System.Collections.Generic;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp.CommonAggregateComponents
{
    /// <summary>
    /// Each aggregate holds only the UBL 2.1 elements listed here, as public fields, so any other
    /// element the schema allows for it can be neither set nor serialized.
    /// </summary>
    public class OrderReferenceType { [Cbc] public IdentifierType ID; }
    public class BillingReferenceType { [Cac] public DocumentReferenceType InvoiceDocumentReference; }
    public class DocumentReferenceType
    {
        [Cbc] public IdentifierType ID, UUID;
        [Cac] public AttachmentType Attachment;
    }
    public class AttachmentType { [Cbc] public BinaryObjectType EmbeddedDocumentBinaryObject; }
    public class SignatureType
    {
        [Cbc] public IdentifierType ID;
        [Cbc] public TextType SignatureMethod;
    }
    public class SupplierPartyType { [Cac] public PartyType Party; }
    public class CustomerPartyType { [Cac] public PartyType Party; }
    public class PartyType
    {
        [Cac] public List<PartyIdentificationType> PartyIdentification;
        [Cac] public AddressType PostalAddress;
        [Cac] public List<PartyTaxSchemeType> PartyTaxScheme;
        [Cac] public List<PartyLegalEntityType> PartyLegalEntity;
    }
    public class PartyIdentificationType { [Cbc] public IdentifierType ID; }
    public class AddressType
    {
        [Cbc] public NameType StreetName, AdditionalStreetName;
        [Cbc] public TextType BuildingNumber, PlotIdentification;
        [Cbc] public NameType CitySubdivisionName, CityName;
        [Cbc] public TextType PostalZone, CountrySubentity;
        [Cac] public CountryType Country;
    }
    public class PostalAddressType { }
    public class CountryType { [Cbc] public CodeType IdentificationCode; }
    public class PartyTaxSchemeType
    {
        [Cbc] public IdentifierType CompanyID;
        [Cac] public TaxSchemeType TaxScheme;
    }
    public class TaxSchemeType { [Cbc] public IdentifierType ID; }
    public class PartyLegalEntityType { [Cbc] public NameType RegistrationName; }
    public class DeliveryType { [Cbc] public DateType ActualDeliveryDate; }
    public class PaymentMeansType
    {
        [Cbc] public CodeType PaymentMeansCode;
        [Cbc] public List<TextType> InstructionNote;
    }
    public class AllowanceChargeType
    {
        [Cbc] public IndicatorType ChargeIndicator;
        [Cbc] public List<TextType> AllowanceChargeReason;
        [Cbc] public AmountType Amount;
        [Cac] public List<TaxCategoryType> TaxCategory;
    }
    public class TaxTotalType
    {
        [Cbc] public AmountType TaxAmount, RoundingAmount;
        [Cac] public List<TaxSubtotalType> TaxSubtotal;
    }
    public class TaxSubtotalType
    {
        [Cbc] public AmountType TaxableAmount, TaxAmount;
        [Cac] public TaxCategoryType TaxCategory;
    }
    public class TaxCategoryType
    {
        [Cbc] public IdentifierType ID;
        [Cbc] public NumericType Percent;
        [Cbc] public CodeType TaxExemptionReasonCode;
        [Cbc] public List<TextType> TaxExemptionReason;
        [Cac] public TaxSchemeType TaxScheme;
    }
    public class MonetaryTotalType
    {
        [Cbc] public AmountType LineExtensionAmount, TaxExclusiveAmount, TaxInclusiveAmount, AllowanceTotalAmount, PayableAmount;
    }
    public class InvoiceLineType
    {
        [Cbc] public IdentifierType ID;
        [Cbc] public QuantityType InvoicedQuantity;
        [Cbc] public AmountType LineExtensionAmount;
        [Cac] public List<TaxTotalType> TaxTotal;
        [Cac] public ItemType Item;
        [Cac] public PriceType Price;
    }
    public class CommercialAssemblyType { }
    public class ItemType
    {
        [Cbc] public NameType Name;
        [Cac] public List<TaxCategoryType> ClassifiedTaxCategory;
    }
    public class PriceType { [Cbc] public AmountType PriceAmount; }
}

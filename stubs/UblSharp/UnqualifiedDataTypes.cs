// Stand-in for UblSharp: the UBL unqualified data types that ZATCA fills, with the implicit conversions it relies on.
using System.Xml.Serialization;

namespace UblSharp.UnqualifiedDataTypes
{
    public class TextType
    {
        [XmlText] public string Value;
        public static implicit operator TextType(string value) => value == null ? null : new TextType { Value = value };
    }
    public class NameType : TextType
    {
        public static implicit operator NameType(string value) => value == null ? null : new NameType { Value = value };
    }
    /// <summary>
    /// Of the several scheme attributes UBL 2.1 allows on an identifier, only schemeID is kept.
    /// </summary>
    public class IdentifierType
    {
        [XmlAttribute] public string schemeID;
        [XmlText] public string Value;
        public static implicit operator IdentifierType(string value) => value == null ? null : new IdentifierType { Value = value };
    }
    public class CodeType
    {
        [XmlAttribute] public string name;
        [XmlText] public string Value;
        public static implicit operator CodeType(string value) => value == null ? null : new CodeType { Value = value };
    }
    public class DateType
    {
        [XmlText] public string ValueString;
        public static implicit operator DateType(string value) => string.IsNullOrEmpty(value) ? null : new DateType { ValueString = value };
    }
    public class TimeType
    {
        [XmlText] public string ValueString;
    }
    public class AmountType
    {
        [XmlAttribute] public string currencyID;
        [XmlText] public decimal Value;
    }
    public class QuantityType
    {
        [XmlAttribute] public string unitCode;
        [XmlText] public decimal Value;
    }
    public class NumericType
    {
        [XmlText] public decimal Value;
        public static implicit operator NumericType(decimal value) => new NumericType { Value = value };
    }
    public class IndicatorType
    {
        [XmlText] public bool Value;
    }
    public class BinaryObjectType
    {
        [XmlAttribute] public string mimeCode;
        [XmlText] public byte[] Value;
    }
}

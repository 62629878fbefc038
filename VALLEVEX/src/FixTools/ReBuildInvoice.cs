/*
 * Reads line items back out of a Base64-encoded UBL invoice. DecodeBase64ToXml yields UTF-8 text
 * and LoadUbl parses it. ExtractLines or ExtractLines_SAFE then map every InvoiceLine element, at
 * any depth and in document order, to a UblInvoiceLine. Elements are matched by local name only,
 * so namespace prefixes do not matter. A missing required element makes First throw
 * InvalidOperationException, and a malformed number makes Parse throw FormatException, ending the
 * whole extraction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;
using DAL;
using DBCreator;
using Entity;

namespace VALLEVEX.FixTools
{
    public class ReBuildInvoice
    {
        /// <summary>
        /// UBL namespaces for the invoice, aggregate components and basic components.
        /// </summary>
        private XNamespace ns = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        private XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        private XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        // ------------------------------------------------------------
        // Decode Base64 UBL → XML text
        // ------------------------------------------------------------
        public static string DecodeBase64ToXml(string base64)
        {
            // Throws FormatException when the text is not valid Base64.
            byte[] data = Convert.FromBase64String(base64);
            return System.Text.Encoding.UTF8.GetString(data);
        }

        // ------------------------------------------------------------
        // Load UBL XML → XDocument
        // ------------------------------------------------------------
        public static XDocument LoadUbl(string xml)
        {
            // Malformed XML raises XmlException here.
            return XDocument.Parse(xml);
        }

        /// <summary>
        /// Values of one invoice line; LineGross is filled from the line's RoundingAmount element.
        /// </summary>
        public class UblInvoiceLine
        {
            public int LineNo { get; set; }
            public string ItemName { get; set; }
            public decimal Qty { get; set; }
            public decimal Price { get; set; }
            public decimal LineNet { get; set; }
            public decimal VatAmount { get; set; }
            public decimal LineGross { get; set; }
            public decimal TaxPercent { get; set; }
        }



        // ------------------------------------------------------------
        // Extract invoice lines from UBL `XDocument`
        // ------------------------------------------------------------
        public static List<UblInvoiceLine> ExtractLines(XDocument doc)
        {
            XNamespace ns =
                "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";

            XNamespace cac =
                "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";

            XNamespace cbc =
                "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";


            // ID, InvoicedQuantity and LineExtensionAmount must be direct children of the line.
            // PriceAmount, TaxAmount, RoundingAmount, Name and Percent are taken as the first
            // match at any depth, so a nested element that appears earlier wins. Numbers parse
            // with the current culture's separators, and a missing or unreadable Percent gives
            // TaxPercent 0.
            return doc.Descendants()
            .Where(x => x.Name.LocalName == "InvoiceLine")
            .Select(x => new UblInvoiceLine
            {
                LineNo = int.Parse(
                    x.Elements().First(e => e.Name.LocalName == "ID").Value),

                Qty = decimal.Parse(
                    x.Elements().First(e => e.Name.LocalName == "InvoicedQuantity").Value),

                Price = decimal.Parse(
                    x.Descendants().First(e => e.Name.LocalName == "PriceAmount").Value),

                LineNet = decimal.Parse(
                    x.Elements().First(e => e.Name.LocalName == "LineExtensionAmount").Value),

                VatAmount = decimal.Parse(
                    x.Descendants().First(e => e.Name.LocalName == "TaxAmount").Value),

                LineGross = decimal.Parse(
                    x.Descendants().First(e => e.Name.LocalName == "RoundingAmount").Value),

                ItemName = x.Descendants()
                            .First(e => e.Name.LocalName == "Name")
                            .Value,
                TaxPercent = (x.Descendants()
                                        .FirstOrDefault(e => e.Name.LocalName == "Percent") is XElement tax &&
                                        decimal.TryParse(tax.Value, out var p)) ? p : 0
            })
            .ToList();


        }


        /// <summary>
        /// Same as ExtractLines except that ItemName and TaxPercent follow fixed paths through
        /// direct children: Item/Name and Item/ClassifiedTaxCategory/Percent. No Item gives a null
        /// ItemName and a TaxPercent of 0, but an Item without a Name still throws.
        /// </summary>
        public static List<UblInvoiceLine> ExtractLines_SAFE(XDocument doc)
        {
            // The other six fields are read exactly as in ExtractLines and throw the same way.
            return doc.Descendants()
                .Where(x => x.Name.LocalName == "InvoiceLine")
                .Select(x => new UblInvoiceLine
                {
                    // ------------------------------
                    // LineNo
                    // ------------------------------
                    LineNo = int.Parse(
                        x.Elements().First(e => e.Name.LocalName == "ID").Value),

                    // ------------------------------
                    // Qty
                    // ------------------------------
                    Qty = decimal.Parse(
                        x.Elements().First(e => e.Name.LocalName == "InvoicedQuantity").Value),

                    // ------------------------------
                    // Price
                    // ------------------------------
                    Price = decimal.Parse(
                        x.Descendants().First(e => e.Name.LocalName == "PriceAmount").Value),

                    // ------------------------------
                    // LineNet
                    // ------------------------------
                    LineNet = decimal.Parse(
                        x.Elements().First(e => e.Name.LocalName == "LineExtensionAmount").Value),

                    // ------------------------------
                    // VatAmount
                    // ------------------------------
                    VatAmount = decimal.Parse(
                        x.Descendants().First(e => e.Name.LocalName == "TaxAmount").Value),

                    // ------------------------------
                    // LineGross
                    // ------------------------------
                    LineGross = decimal.Parse(
                        x.Descendants().First(e => e.Name.LocalName == "RoundingAmount").Value),

                    // ------------------------------
                    // ItemName
                    // ------------------------------
                    ItemName = x.Elements()
                        .FirstOrDefault(e => e.Name.LocalName == "Item")
                        ?.Elements()
                        .First(e => e.Name.LocalName == "Name")
                        .Value,

                    // ------------------------------
                    // TaxPercent
                    // ------------------------------
                    TaxPercent = (
                        x.Elements()
                            .FirstOrDefault(e => e.Name.LocalName == "Item")
                            ?.Elements()
                            .FirstOrDefault(e => e.Name.LocalName == "ClassifiedTaxCategory")
                            ?.Elements()
                            .FirstOrDefault(e => e.Name.LocalName == "Percent")
                        is XElement pct &&
                        decimal.TryParse(pct.Value, out var p)
                    ) ? p : 0
                })
                .ToList();


        }
    }
}

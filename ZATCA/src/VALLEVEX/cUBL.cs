/*
 * Turns one invoice header (hd), its detail lines (dt) and the seller's CompInfo into a UBL
 * InvoiceType, saves it as XML, signs it, and reads the signed file back into an Invoice that is
 * either submitted through WebAPI or returned to the caller. Create drives the build: it first
 * runs InvTool.Fill_Invoice_Totals, then reads the totals left on InvTool for the tax and monetary
 * sections, and uses the helper methods below for lines, VAT breakdown, customer and signature
 * extension. The hd, dt and CompInfo properties must be set before CreateXML or CreateEInvoice is
 * called, because the helpers read the properties rather than their own arguments in several
 * places. Each path is fixed: build, save, sign, optional QR, extract, then submit or return.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using ZATCA.API;
using ZATCA.Entity;
using ZATCA.Entity.Shared;
using UblSharp;
using UblSharp.CommonExtensionComponents;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace ZATCA.VALLEVEX
{
    /// <summary>
    /// Carries the invoice inputs as settable properties so one instance can be filled once and
    /// then passed to CreateXML or CreateEInvoice.
    /// </summary>
    public class cUBL
    {
        public validationModel Msg;
        /// <summary>
        /// Header row of the invoice; its number, UUID, date, time, movement, discount and customer
        /// fields all feed the XML.
        /// </summary>
        public TrHD hd { get; set; }
        /// <summary>
        /// Detail rows; getInvDt rounds each row's PRIC in place, so callers see the rounded prices
        /// after Create runs.
        /// </summary>
        public List<TrDT> dt { get; set; }
        /// <summary>
        /// Seller data used for the supplier party and passed to QR.Create.
        /// </summary>
        public CompanyInfo CompInfo { get; set; }
        public string XMLPATH {  get; set; }
        /// <summary>
        /// Handed to InvTool.Fill_Invoice_Totals as its calculation mode; defaults to 1 unless the
        /// caller changes it before Create runs.
        /// </summary>
        public int TotalCalMethod { get; set; } = 1;
        /// <summary>
        /// Builds, signs and submits an invoice, blocking until the WebAPI call finishes, then
        /// returns the message that call left on WebAPI.Msg.
        /// </summary>
        public validationModel CreateXML(int ISSYEAR,int MOVMNT,int BOOKNO,int INVNO,char INVTYPE,string PIH,int ICV,bool Check, bool OnBoarding,Entity.CSR CerData)
        {
            string xmlFile="";
            

            // The file name joins ISSYEAR, MOVMNT and INVNO with no separator, so values 23, 1 and
            // 15 give "23115.xml" under EINV, or under ONBOARDING when OnBoarding is true.
            if (!OnBoarding) 
                xmlFile = cCookies.AppPath + "\\EINV\\" + $"{ISSYEAR}{MOVMNT}{INVNO}.xml";
            else
                xmlFile = cCookies.AppPath + "\\ONBOARDING\\" + $"{ISSYEAR}{MOVMNT}{INVNO}.xml";

            // Create uses the hd and dt properties, so they must already hold the invoice to send.
            var invoiceType = Create(hd, dt, PIH,ICV,INVTYPE,TotalCalMethod);

            // The unsigned XML is written to disk first because the signer and every later step
            // work from the file path rather than the object.
            invoiceType.Save(xmlFile);

            XDgSn dgsn = new XDgSn();
            dgsn.OnBoarding = OnBoarding;
            dgsn.XMLFILE = xmlFile;

            // Later steps reopen the same path, so they read whatever content SignXML leaves in
            // that file.
            dgsn.SignXML(xmlFile,CerData);

            // Only INVTYPE 'S' gets a QR here, which matches the reporting branch below; other
            // types go through clearance without one.
            if (INVTYPE == 'S')
            {
                QR.Create(CompInfo, hd, xmlFile);
            }

            Invoice invoice = new Invoice();

            // The uuid, hash, base64 body and QR are all taken from the signed file, so they
            // describe exactly what is sent.
            XInvoiceTool invTool = new XInvoiceTool(xmlFile);
            invoice.uuid = invTool.getUUID(); ;
            invoice.invoiceHash = invTool.getInvoiceHash();
            invoice.invoice = invTool.getBase64();
            invoice.QR = invTool.getQR();

            // Onboarding runs only the check call; otherwise 'S' invoices are reported and every
            // other type is sent for clearance. Wait() makes each call synchronous.
            if (OnBoarding)
                WebAPI.CheckAsync(invoice).Wait();
            else
            {
                if(INVTYPE=='S')
                WebAPI.ReportAsync(invoice).Wait();
                else
                WebAPI.ClearanceAsync2(invoice).Wait();
            }
            
            // Read after Wait has returned, so it holds the outcome of the call just made.
            return WebAPI.Msg;
        }
        /// <summary>
        /// Same build-save-sign sequence as CreateXML, but it always writes under EINV, always
        /// creates the QR, and returns the Invoice without contacting WebAPI.
        /// </summary>
        public Invoice CreateEInvoice(int ISSYEAR, int MOVMNT, int BOOKNO, int INVNO, string PIH, int ICV, char INVTYPE, Entity.CSR CerData)
        {
            string xmlFile = "";


            xmlFile = cCookies.AppPath + "\\EINV\\" + $"{ISSYEAR}{MOVMNT}{INVNO}.xml";
            
            

            var invoiceType = Create(hd, dt, PIH, ICV, INVTYPE,TotalCalMethod);

            invoiceType.Save(xmlFile);

            Invoice invoice = new Invoice();
            // OnBoarding is left at its default here, unlike CreateXML, which sets it before
            // signing.
            XDgSn dgsn = new XDgSn();           
            dgsn.XMLFILE = xmlFile;

            dgsn.SignXML(xmlFile, CerData);

            // The QR comes from the return value of QR.Create rather than from reading the signed
            // file as CreateXML does.
            invoice.QR = QR.Create(CompInfo, hd, xmlFile);

            XInvoiceTool invTool = new XInvoiceTool(xmlFile);
            invoice.uuid = invTool.getUUID();
            invoice.invoiceHash = invTool.getInvoiceHash();
            invoice.invoice = invTool.getBase64();

            return invoice;
           
        }
      
        /// <summary>
        /// Totals must be filled before any section that reads InvTool values is built; the order
        /// of the later assignments only affects readability, not values.
        /// </summary>
        public InvoiceType  Create(TrHD hd, List<TrDT> dt, string PIH, int ICV, char INVTYPE, int TotalsCalMethod)
        {
            // Sets InvTool.TaxAmount, LineExtensionAmount, TaxExclusiveAmount, TaxInclusiveAmount
            // and VATAMT, which the TaxTotal, LegalMonetaryTotal and getVATBreak sections read
            // later.
            InvTool.Fill_Invoice_Totals(TotalsCalMethod, hd, dt);

            InvoiceType invoice = new InvoiceType();


            // Reserves the XAdES extension slot, holding the signature skeleton from CreateExt,
            // that the signing step works against.
            invoice.UBLExtensions = new List<UBLExtensionType>
                {
                    new UBLExtensionType
                    {
                        ExtensionURI= "urn:oasis:names:specification:ubl:dsig:enveloped:xades",
                        ExtensionContent=CreateExt(),
                        Name=""
                    }
                }
            ;


            invoice.ProfileID = "reporting:1.0";
            invoice.ID = new IdentifierType { Value = hd.INVNO.ToString() };
            invoice.UUID = new IdentifierType { Value = hd.UUID };
            // The # mask groups digits, so an eight-digit value such as 12345678 becomes
            // "1234-56-78"; the same format is reused for the delivery date.
            invoice.IssueDate = new DateType { ValueString = hd.ISSDAT.ToString("####-##-##") };
            // TIM is trimmed and suffixed with Z, so it must already be an hh:mm:ss string for the
            // result to be a valid xs:time.
            invoice.IssueTime = new TimeType { ValueString = hd.TIM.Trim()+"Z"};
            // The type code depends on both the movement number and INVTYPE; the billing reference
            // check below relies on its Value.
            invoice.InvoiceTypeCode = UBLTool.getCODE(hd.MOVMNT, INVTYPE);
            invoice.Note = new List<TextType> { new TextType() { Value= hd.REMARK } };
            invoice.DocumentCurrencyCode = new CodeType { Value = "SAR" };
            invoice.TaxCurrencyCode = new CodeType { Value = "SAR" };
            invoice.OrderReference = new OrderReferenceType { ID ="" };
            // Any code other than 388 gets a billing reference whose ID is hd.ourref, pointing at
            // the document being adjusted.
            if (invoice.InvoiceTypeCode.Value != "388")
            {
                invoice.BillingReference = new List<BillingReferenceType>
                {
                    new BillingReferenceType
                    {
                        InvoiceDocumentReference = new DocumentReferenceType
                        {
                            ID = hd.ourref
                        }
                    }
                };
            }
            invoice.ContractDocumentReference = new List<DocumentReferenceType>
            {
                new DocumentReferenceType
                {
                    ID=""
                }
            };
            // ICV is carried in the UUID element of the "ICV" reference, and PIH is carried as an
            // embedded attachment of the "PIH" reference.
            invoice.AdditionalDocumentReference = new List<DocumentReferenceType>
                {
                    new DocumentReferenceType
                    {
                        ID="ICV",
                        UUID=ICV.ToString()
                    },
                    new DocumentReferenceType
                    {
                        ID="PIH",
                        Attachment= new AttachmentType
                        {
                            EmbeddedDocumentBinaryObject = new UblSharp.UnqualifiedDataTypes.BinaryObjectType
                            {
                                mimeCode="text/plain",
                                Value = System.Convert.FromBase64String(PIH)
                            }
                        }
                    }
                };

            invoice.Signature = new List<SignatureType>
                {
                    new SignatureType
                    {
                        // This ID must equal the ReferencedSignatureID text written in CreateExt,
                        // which links the signature block to the extension.
                        ID="urn:oasis:names:specification:ubl:signature:Invoice",
                        SignatureMethod= new UblSharp.UnqualifiedDataTypes.TextType { Value = "urn:oasis:names:specification:ubl:dsig:enveloped:xades" }
                    }
                };

            // Seller details come entirely from CompInfo; AdditionalStreetName and
            // CountrySubentity are written as empty values, and the country is fixed to SA.
            invoice.AccountingSupplierParty = new SupplierPartyType
            {
                Party = new PartyType
                {
                    PartyIdentification = new List<PartyIdentificationType>
                    {
                        new PartyIdentificationType
                        {
                            ID= new IdentifierType
                            {
                                schemeID="CRN",
                                Value = CompInfo.RegisterNo
                            }
                        }
                    },
                    PostalAddress = new AddressType
                    {
                        StreetName=CompInfo.StreetName,
                        AdditionalStreetName="",
                        BuildingNumber = CompInfo.BuildingNumber,

                        PlotIdentification = CompInfo.PlotIdentification,
                        CitySubdivisionName = CompInfo.CitySubdivisionName,
                        CityName = CompInfo.CityName,
                        PostalZone = CompInfo.PostalZone,
                        CountrySubentity = "",
                        Country= new CountryType
                        {
                            IdentificationCode="SA"
                        }
                    },
                    PartyTaxScheme = new List<PartyTaxSchemeType>
                    {
                        new PartyTaxSchemeType
                        {
                            CompanyID=CompInfo.VATNO,
                            TaxScheme = new TaxSchemeType
                            {
                                ID="VAT"
                            }
                        }
                    },
                    PartyLegalEntity = new List<PartyLegalEntityType>
                        {
                            new PartyLegalEntityType
                            {
                                RegistrationName=CompInfo.Compony_Name
                            }
                        }
                }
            };

            invoice.AccountingCustomerParty = getCustomerParty();

            invoice.Delivery = new List<DeliveryType>
        {
            new DeliveryType
            {
                ActualDeliveryDate=hd.ISSDAT.ToString("####-##-##")
            }
        };

            string INSTRUCTIONNOTE = "";
            // Only return movements get a note: movement 99 gives "Return", any other return
            // movement gives "Cancelation", and non-returns keep an empty note.
            if (UBLTool.IS_Return(hd.MOVMNT))
            {
                if (hd.MOVMNT == 99)
                    INSTRUCTIONNOTE = "Return";
                else
                    INSTRUCTIONNOTE = "Cancelation";
            }

            invoice.PaymentMeans = new List<PaymentMeansType>
        {
            new PaymentMeansType
            {
                PaymentMeansCode=UBLTool.getPayment(hd),
                InstructionNote=new List<TextType>
                {
                    new TextType
                    {
                        Value=INSTRUCTIONNOTE
                    }
                }
            }
        };
           
            invoice.AllowanceCharge = UBLTool.getAllowanceChargeType(dt);

            // Two TaxTotal entries carry the same amount; only the second has the per-category
            // subtotals from getVATBreak.
            invoice.TaxTotal = new List<TaxTotalType>
        {
            new TaxTotalType
            {
                TaxAmount = new AmountType { Value = InvTool.TaxAmount, currencyID = "SAR" }


            },
            new TaxTotalType
            {
                TaxAmount = new AmountType { Value = InvTool.TaxAmount, currencyID = "SAR" },
                TaxSubtotal=getVATBreak(hd,dt)
            }
        };             



            invoice.LegalMonetaryTotal = new MonetaryTotalType
            {
                LineExtensionAmount = new AmountType { Value = InvTool.LineExtensionAmount, currencyID = "SAR" },
                TaxExclusiveAmount = new AmountType { Value = InvTool.TaxExclusiveAmount, currencyID = "SAR" },
                TaxInclusiveAmount = new AmountType { Value = InvTool.TaxInclusiveAmount, currencyID = "SAR" },
                AllowanceTotalAmount = new AmountType { Value = Math.Round(hd.DISAMT,cCookies.rounding ), currencyID = "SAR" },
                PayableAmount = new AmountType { Value = InvTool.TaxInclusiveAmount, currencyID = "SAR" }
            };




            invoice.InvoiceLine = getInvDt(dt);




          // Declares the cac, cbc and ext prefixes on the root so the serializer writes short
          // prefixed element names.
          invoice.Xmlns=new XmlSerializerNamespaces(new [] {

              new XmlQualifiedName("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"),
              new XmlQualifiedName("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"),
              new XmlQualifiedName("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2")
          });

            return invoice;
        }
        /// <summary>
        /// Builds the sig:UBLDocumentSignatures fragment with one SignatureInformation holding the
        /// signature ID and the Invoice signature reference; the element belongs to its own
        /// XmlDocument, not to the invoice.
        /// </summary>
        private XmlElement CreateExt()
        {
            XmlDocument doc=new XmlDocument();

            XmlElement UBLDocumentSignatures=doc.CreateElement("sig", "UBLDocumentSignatures", "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2");

            // The namespace declarations are set as explicit attributes so that every prefix used
            // inside, including sbc, is declared on this root element.
            UBLDocumentSignatures.SetAttribute("xmlns:sig", "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2");
            UBLDocumentSignatures.SetAttribute("xmlns:sac", "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2");
            UBLDocumentSignatures.SetAttribute("xmlns:sbc", "urn:oasis:names:specification:ubl:schema:xsd:SignatureBasicComponents-2");
            UBLDocumentSignatures.SetAttribute("xmlns:cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");

            doc.AppendChild(UBLDocumentSignatures);

            XmlElement SignatureInformation = doc.CreateElement("sac", "SignatureInformation", "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2");

            UBLDocumentSignatures.AppendChild(SignatureInformation);
            
            
            XmlElement sbcID = doc.CreateElement("cbc", "ID", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");

            sbcID.InnerText = "urn:oasis:names:specification:ubl:signature:1";

            SignatureInformation.AppendChild(sbcID);

            XmlElement sbcReferencedSignatureID = doc.CreateElement("sbc", "ReferencedSignatureID", "urn:oasis:names:specification:ubl:schema:xsd:SignatureBasicComponents-2");

            sbcReferencedSignatureID.InnerText = "urn:oasis:names:specification:ubl:signature:Invoice";

            SignatureInformation.AppendChild(sbcReferencedSignatureID);

            string x=UBLDocumentSignatures.OuterXml;

            return UBLDocumentSignatures;

        }      
    /// <summary>
    /// Produces one InvoiceLineType per TrDT in list order, computing line net and tax from the
    /// rounded price; an empty dt yields an empty list.
    /// </summary>
    public List<InvoiceLineType> getInvDt(List<TrDT> dt)
        {


            List<InvoiceLineType> invoiceLine = new List<InvoiceLineType>();

            foreach (TrDT d in dt)
            {
               
                // Rounds the caller's TrDT price in place before any line math, so the extension,
                // tax and price elements all use the same value.
                d.PRIC = Math.Round(d.PRIC, cCookies.rounding, MidpointRounding.AwayFromZero);

                decimal LineExtAmt = 0;
                decimal LineTax = 0;
                // Example with rounding 2: PRIC 10.125 becomes 10.13; quantity 3 gives 30.39; VAT
                // 15 gives 4.5585, which rounds to 4.56; the RoundingAmount below is then 34.95.
                LineExtAmt = Math.Round(d.PRIC * d.ITMQTY, cCookies.rounding, MidpointRounding.AwayFromZero);
                LineTax = Math.Round(LineExtAmt * d.VAT / 100, cCookies.rounding, MidpointRounding.AwayFromZero);

                // The category code and percent for the line come from UBLTool based on the row,
                // not from d.VAT directly.
                VAT vat = UBLTool.getLineVATCat(d);

                var invLine = new InvoiceLineType
                {
                    ID = new IdentifierType { Value = d.INVLN.ToString() },
                    InvoicedQuantity = new QuantityType { Value = d.ITMQTY, unitCode = "pc" },
                    LineExtensionAmount = new AmountType { Value = Math.Round(LineExtAmt,cCookies.l_rounding), currencyID = "SAR" },
                    TaxTotal = new List<TaxTotalType>
                {
                    new TaxTotalType
                    {
                        // Amounts already rounded to cCookies.rounding are rounded again to
                        // l_rounding, so the written precision follows l_rounding.
                        TaxAmount= new AmountType{ Value = Math.Round(LineTax,cCookies.l_rounding),currencyID="SAR"  },
                        RoundingAmount=new AmountType{ Value=Math.Round(LineExtAmt+LineTax,cCookies.rounding),currencyID="SAR"}
                    }
                },
                    Item = new ItemType
                    {
                        Name = d.ITMNAME,
                        ClassifiedTaxCategory = new List<TaxCategoryType>
                    {
                        new TaxCategoryType
                        {
                            ID=vat.TypeCode,
                            Percent=vat.Percentage,
                            TaxScheme=new TaxSchemeType
                            {
                                ID="VAT"
                            }
                        }
                    }
                    },
                    Price = new PriceType
                    {
                        PriceAmount = new AmountType { Value = Math.Round(d.PRIC, cCookies.l_rounding), currencyID = "SAR" }
                    }
                };
                invoiceLine.Add(invLine);





            }
            return invoiceLine;
        }
        /// <summary>
        /// Returns up to two subtotals: standard rate when InvTool.VATAMT is positive and zero rate
        /// when getZeroVAT is positive; when both are zero the list is empty.
        /// </summary>
        public List<TaxSubtotalType> getVATBreak(TrHD hd, List<TrDT> dt)
        {
            decimal VATAmount = 0;

            // The taxable base depends on cCookies.ISystem: 'M' subtracts the header discount
            // (VATAMT 1000 and DISAMT 50 give 950), 'F' uses VATAMT as is, and any other value
            // leaves it at 0.
            if (cCookies.ISystem == 'M') VATAmount = (InvTool.VATAMT - hd.DISAMT);
            else if (cCookies.ISystem == 'F') VATAmount = (InvTool.VATAMT);
            

            List<TaxSubtotalType> vatBreak = new List<TaxSubtotalType>();
            var v1 = new TaxSubtotalType
            {
                TaxableAmount = new AmountType { Value = Math.Round(VATAmount, cCookies.rounding), currencyID = "SAR" },
                TaxAmount = new AmountType { Value = InvTool.TaxAmount, currencyID = "SAR" },

                TaxCategory = new TaxCategoryType
                {
                    ID = "S",
                    Percent = 15,
                    TaxScheme = new TaxSchemeType
                    {
                        ID = "VAT"
                    }
                }
            };
            // The zero-rated subtotal always uses exemption code VATEX-SA-35 with the medicines
            // reason, whatever the goods on the lines are.
            var v2 = new TaxSubtotalType
            {
                TaxableAmount = new AmountType { Value = Math.Round(UBLTool.getZeroVAT(dt, hd), cCookies.rounding), currencyID = "SAR" },
                TaxAmount = new AmountType { Value = 0, currencyID = "SAR" },

                TaxCategory = new TaxCategoryType
                {
                    ID = "Z",
                    Percent = 0,
                    TaxExemptionReasonCode = "VATEX-SA-35",
                    TaxExemptionReason = new List<TextType> { "Medicines and medical equipment" },
                    TaxScheme = new TaxSchemeType
                    {
                        ID = "VAT"
                    }
                }
            };
            if (InvTool.VATAMT > 0)
                vatBreak.Add(v1);
            // getZeroVAT is called a second time here, so it must give the same result for the
            // same hd and dt.
            if (UBLTool.getZeroVAT(dt, hd) > 0)
                vatBreak.Add(v2);

            return vatBreak;
        }
        /// <summary>
        /// Uses the same two conditions as getVATBreak but reads the hd and dt properties and omits
        /// amounts and exemption reasons.
        /// </summary>
        public List<TaxCategoryType> getTaxCategoryType()
        {
            List<TaxCategoryType> taxCategoryType = new List<TaxCategoryType>();
            var tx1 = new TaxCategoryType
            {
                ID = "S",
                Percent = 15,
                TaxScheme = new TaxSchemeType
                {
                    ID = "VAT"
                }
            };
            var tx2 = new TaxCategoryType
            {
                ID = "Z",
                Percent = 0,
                TaxScheme = new TaxSchemeType
                {
                    ID = "VAT"
                }
            };
            if(InvTool.VATAMT>0)
                taxCategoryType.Add(tx1);
            if (UBLTool.getZeroVAT(dt, hd) > 0)
                taxCategoryType.Add(tx2);

            return taxCategoryType;
        }
        /// <summary>
        /// Builds the buyer party from hd. IdentificationCode must be non-null because Trim is
        /// called on it.
        /// </summary>
        public CustomerPartyType getCustomerParty()
        {
            var party = new PartyType();
            // Outside the "TIN" case, the customer number is written as a party identification
            // under the given scheme, and only when it is non-empty.
            if (hd.IdentificationCode.Trim() != "TIN")
            {
                if (!string.IsNullOrEmpty(hd.Customer_VATNO))
                    party.PartyIdentification = new List<PartyIdentificationType>
                    {
                        new PartyIdentificationType
                        {
                            ID = new IdentifierType
                            {
                                schemeID = hd.IdentificationCode,
                                Value = hd.Customer_VATNO
                            }
                        }
                    };
            }

            party.PostalAddress = new AddressType
            {
                StreetName = hd.StreetName,
                BuildingNumber = hd.BuildingNumber,

                PlotIdentification = hd.PlotIdentification,
                CitySubdivisionName = hd.CitySubdivisionName,
                CityName = hd.CityName,
                PostalZone = hd.PostalZone,
                Country = new CountryType
                {
                    IdentificationCode = "SA"
                }
            };
            // For "TIN" the same Customer_VATNO goes into the tax scheme as a VAT company ID
            // instead of the identification list, so the number appears in exactly one of the two
            // places.
            if (hd.IdentificationCode.Trim() == "TIN")
                party.PartyTaxScheme = new List<PartyTaxSchemeType>
            {
                new PartyTaxSchemeType
                {
                    CompanyID = hd.Customer_VATNO,
                    TaxScheme = new TaxSchemeType
                    {
                        ID = "VAT"
                    }
                }
            };
            party.PartyLegalEntity = new List<PartyLegalEntityType>
                {
                    new PartyLegalEntityType
                    {
                        RegistrationName=hd.Customer_Name
                    }
                };


            return new CustomerPartyType
            {
                Party = party
            };
        }
    }
}

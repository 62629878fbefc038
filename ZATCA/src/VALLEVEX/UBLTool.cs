/*
 * Maps a transaction's movement code, header and line data onto UBL invoice values: the invoice
 * type code and its transaction-name flags, the payment means code, whether the movement is a
 * return, a line's VAT category, the zero-rated net total and the document-level discount entries.
 * Every method is static and reads only its arguments plus cCookies.ISystem ('M' or 'F') and
 * cCookies.rounding, so those must be set before any call. getCODE and getNoteValute both route
 * through getInvoiceTypeValue, so the movement-to-type mapping lives in one place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZATCA.VALLEVEX;
using ZATCA.Entity;
using ZATCA.Entity.Shared;
using UblSharp;
using UblSharp.UnqualifiedDataTypes;
using PostalAddressType = UblSharp.CommonAggregateComponents.PostalAddressType;
using CommercialAssemblyType = UblSharp.CommonAggregateComponents.CommercialAssemblyType;
using AllowanceChargeType = UblSharp.CommonAggregateComponents.AllowanceChargeType;
using TaxCategoryType = UblSharp.CommonAggregateComponents.TaxCategoryType;

namespace ZATCA.VALLEVEX
{
    public static class UBLTool
    {

        #region UBLClass
        /// <summary>
        /// INVTYPE 'T' gives name "0100000" and 'S' gives "0200000"; any other character leaves
        /// name empty. The value comes from getInvoiceTypeValue, so an unmapped movement yields an
        /// empty Value. For example, MOVMNT 31 in system 'M' with 'T' gives name 0100000 and value
        /// 388.
        /// </summary>
        public static CodeType getCODE(int MOVMNT, char INVTYPE)
        {
            CodeType tp = null;

            String name = ""; //---> 0100000 or 0200000

            String val = "";  //--> Invoice type

            switch (INVTYPE)
            {
                case 'T': name = "0100000"; break;
                case 'S': name = "0200000"; break;
                default:
                    break;
            }
            val = getInvoiceTypeValue(MOVMNT);// ---> 388 or 381 or 383
            CodeType uB = new()
            {
                name = name,
                Value = val
            };
            tp = uB;
            return tp;
        }

        /// <summary>
        /// Starts from "10" and overrides it only for the listed movements, so unknown movements,
        /// or a system other than 'M' or 'F', return "10". A card amount above zero selects "48"
        /// for movement 31 in 'M' and movement 3 in 'F'; a zero or negative CARDAMT keeps "10".
        /// </summary>
        public static string getPayment(TrHD hd)
        {
            string rt = "10"; //--> 30 --> //Credit transfer // 48 --> // Bank card

            if (cCookies.ISystem == 'M')
            {
                switch (hd.MOVMNT)
                {

                    case 31: if (hd.CARDAMT > 0) rt = "48"; else rt = "10"; break;   //  فاتورة ضريبية - نقدي
                    case 21: rt = "10"; break; //  مرتجع - نقدي
                    case 34:  // فاتورة ضريبية - اجل
                        rt = "30"; break;

                    case 24:   // مرتجع - اجل
                        rt = "30"; break;

                    default:
                        break;
                }

            }
            else if (cCookies.ISystem == 'F')
            {

                switch (hd.MOVMNT)
                {
                    case 3:
                        if (hd.CARDAMT > 0) rt = "48"; // // Bank card
                        else rt = "10";
                        break;


                    case 4:    //   فاتورة ضريبية مبسطة - نقدي
                        rt = "10"; break; // //payment method = cash (10)

                    case 7:
                        rt = "30"; break;

                    case 20:   // فاتورة ضريبية - آجل   
                        rt = "30"; break;

                    default:
                        break;
                }

            }

            return rt;
        }
        /// <summary>
        /// In 'M', 31 and 34 map to 388, 21 and 24 to 381, and 99 to 383. In 'F', 3 and 7 map to
        /// 388, 4, 20 and 21 to 381, and 35 to 383. Any other movement, or another system, returns
        /// an empty string.
        /// </summary>
        private static String getInvoiceTypeValue(int MOVMNT) // 388 or 381 or 383
        {
            string rt = "";

            if (cCookies.ISystem == 'M')
            {
                if (MOVMNT == 31) rt = "388"; // --> Invoice

                // This chain is separate from the check above; for 31 none of its branches match,
                // so the "388" already set stays.
                if (MOVMNT == 34)
                    rt = "388";
                else if (MOVMNT == 21)
                    rt = "381"; //  مرتجع  - نقدي
                else if (MOVMNT == 24) // مرتجع  - اجل
                    rt = "381";
                else if (MOVMNT == 99) rt = "383"; // --> Debit noteS
            }
            else if (cCookies.ISystem == 'F')
            {
                if (MOVMNT == 3 || MOVMNT == 7) //  فاتورة ضريبية -  نقدي, فاتورة ضريبية - اجل
                    rt = "388";   //TAX INVOICE
                else if (MOVMNT == 4 || MOVMNT == 20 || MOVMNT == 21)
                    rt = "381"; //Credit Notes
                else if (MOVMNT == 35) rt = "383"; // --> Debit noteS

            }

            return rt;
        }
        /// <summary>
        /// The movements flagged here are exactly those that getInvoiceTypeValue maps to 381 or 383
        /// in the same system, so the return flag and the note type agree.
        /// </summary>
        public static bool IS_Return(int MOVMNT)
        {
            bool rt = false;
            if (cCookies.ISystem == 'M')
            {

                if (MOVMNT == 21 || MOVMNT == 99 || MOVMNT == 24) rt = true;
            }
            else if (cCookies.ISystem == 'F')
            {
                if (MOVMNT == 4 || MOVMNT == 20 || MOVMNT == 21 || MOVMNT == 35) rt = true;

            }
            return rt;
        }

        /// <summary>
        /// Only a rate of exactly 0 gets "Z"; any nonzero rate, including rates other than 15, gets
        /// "S".
        /// </summary>
        public static VAT getLineVATCat(TrDT dt)
        {
            VAT vat = new VAT();
            vat.Percentage = dt.VAT;
            if (vat.Percentage == 0) vat.TypeCode = "Z";

            else vat.TypeCode = "S";

            return vat;
        }
        /// <summary>
        /// Each zero-VAT line adds price × quantity minus discount × quantity, with each product
        /// rounded away from zero to cCookies.rounding. For example, with rounding 2, PRIC 10.005,
        /// ITMQTY 1 and DISAMT 1, the line gives 10.01 − 1.00 = 9.01.
        /// </summary>
        public static decimal getZeroVAT(List<TrDT> lst, TrHD hd)
        {
            int rounding = cCookies.rounding;
            decimal vatZero = 0;
            foreach (TrDT dt in lst)
            {
                if (dt.VAT == 0)
                {
                    decimal vatD = Math.Round(dt.PRIC * dt.ITMQTY, rounding, MidpointRounding.AwayFromZero);

                    decimal sub = Math.Round(dt.DISAMT * dt.ITMQTY, rounding, MidpointRounding.AwayFromZero);


                    vatZero = vatZero + vatD - sub;
                }
            }

            // The total is rounded again so the result has the same number of decimals as each
            // term.
            return Math.Round(vatZero, rounding, MidpointRounding.AwayFromZero);
        }


        public static string getNoteValute(int MOVMNT)
        {

            return getInvoiceTypeValue(MOVMNT);
        }

        public static List<AllowanceChargeType> getAllowanceChargeType(List<TrDT> dt)
        {
            //If no --> nothingWhen mixed "O" AND "S", you MUST use a separate AllowanceCharge for each VAT-category

            int rounding = cCookies.rounding;
            // Discounts are grouped only for lines at exactly 15 and exactly 0 percent; lines at
            // any other rate reach neither total. Each group sums DISAMT × ITMQTY first and rounds
            // once, unlike getZeroVAT, which rounds per line.
            decimal vatS = Math.Round(dt.Where(x => x.VAT == 15).Sum(x => x.DISAMT * x.ITMQTY), rounding, MidpointRounding.AwayFromZero);

            decimal vatZero = Math.Round(dt.Where(x => x.VAT == 0).Sum(x => x.DISAMT * x.ITMQTY), rounding, MidpointRounding.AwayFromZero);


            List<AllowanceChargeType> lstAll = new List<AllowanceChargeType>();

            // An entry is added only when its group total is positive. An invoice without
            // discounts therefore gets an empty list, and the list holds at most two entries, with
            // S before Z.
            if (vatS > 0)
                lstAll.Add(new AllowanceChargeType()
                {
                    ChargeIndicator = new IndicatorType { Value = false }, //ChargeIndicator	capit FALSE -->  Discount 
                    AllowanceChargeReason = new()
                    {
                        new() { Value = "discount" }  // the reason for a charge - Optional!
                    },
                    Amount = new() { Value = vatS,currencyID = "SAR" },
                    TaxCategory = new()
                    {
                      new TaxCategoryType
                      {
                      // This ID and percent pair matches the "S" category that getLineVATCat gives
                      // lines at 15.
                      ID = "S",
                      Percent = 15,
                      TaxScheme = new() { ID = "VAT" },   // Value added tax
                      }
                    }
                });


            if (vatZero > 0)
                lstAll.Add(new AllowanceChargeType()
                {
                    ChargeIndicator = new IndicatorType { Value = false }, //ChargeIndicator	capit FALSE -->  Discount 
                    AllowanceChargeReason = new()
                    {
                        new(){Value = "discount" }  // the reason for a charge - Optional!
                    },
                    Amount = new() { Value = vatZero,currencyID = "SAR" },
                    TaxCategory = new()
                    {
                      new TaxCategoryType
                      {
                        // The zero-rated allowance always carries exemption code VATEX-SA-35 and
                        // its text, whatever the zero-rated lines actually are.
                        ID = "Z",
                        Percent = 0,
                   
                        TaxExemptionReasonCode= new() { Value="VATEX-SA-35" },
                        TaxExemptionReason= new()
                        {
                           new() { Value = "Medicines and medical equipment"}
                        }, 
                      
                      TaxScheme = new() { ID = "VAT" },   // Value added tax
                      }
                    }
                });

            return lstAll;
        }

        #endregion

    }
}

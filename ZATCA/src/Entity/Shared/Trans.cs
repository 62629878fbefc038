/*
 * Header and line records for a transaction that InvTool reads and partly rewrites. Its totals
 * methods round TrDT.PRIC in place, set each line's DISAMT and overwrite TrHD.VATAMT.
 */
using System;

namespace ZATCA.Entity.Shared
{
    public class TrDT
    {
        public int INVLN { get; set; }
        public String ITMCODE { get; set; }
        public String BARCODE { get; set; }
        public Decimal ITMQTY { get; set; }
        public Decimal PRIC { get; set; }
        public Decimal SPRIC { get; set; }
        /// <summary>
        /// Per-unit discount; RecalculateDiscount overwrites it with the line's allocated discount
        /// divided by ITMQTY, unrounded.
        /// </summary>
        public Decimal DISAMT { get; set; }
        public String ITMNAME { get; set; }
        /// <summary>
        /// Rate in percent: Method2 divides it by 100, and any value above zero marks the line as
        /// taxable.
        /// </summary>
        public Decimal VAT { get; set; }
        public Decimal VATAMT { get; set; }
    }

    public class TrHD
    {
        public int INVNO { get; set; }
        public int ISSDAT { get; set; }
        public String REMARK { get; set; }
        /// <summary>
        /// Method1 uses this as the line extension amount; Fill_Items_Discount divides by it in 'F'
        /// mode.
        /// </summary>
        public Decimal TOTAL { get; set; }
        public Decimal DISAMT { get; set; }
        public Decimal VATLIN { get; set; }
        /// <summary>
        /// InvTool writes the rounded net value of the taxable lines here, not a tax figure.
        /// </summary>
        public Decimal VATAMT { get; set; }
        public String TIM { get; set; }
        public int MOVMNT { get; set; }
        public String UUID { get; set; }
        public Decimal CARDAMT { get; set; }
        public Decimal CASHAMT { get; set; }
        public String ourref { get; set; }
        public char InvType { get; set; }
        public String Customer_Name { get; set; }
        public String Customer_VATNO { get; set; }
        public String IdentificationCode { get; set; }
        public String BuildingNumber { get; set; }
        public String StreetName { get; set; }
        public String AdditionalStreetName { get; set; }
        public String PlotIdentification { get; set; }
        public String CitySubdivisionName { get; set; }
        public String CityName { get; set; }
        public String PostalZone { get; set; }
    }
}

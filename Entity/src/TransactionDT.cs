/*
 * One line of a transaction: item id and code, Arabic and English descriptions and units,
 * warehouse, serial and batch numbers, cost, price, quantities, total, discount, VAT, bonus,
 * minimum price and a second tax. It carries the same Operation_ID, Transaction_ID and year keys
 * as the header.
 */
using System;

namespace Entity
{
    public class TransactionDT
    {
        public int ID { get; set; }
        public int Item_ID { get; set; }
        public int INVLN { get; set; }
        public int Operation_ID { get; set; }
        public int Transaction_ID { get; set; }
        public int ISSYEAR { get; set; }
        public int ISSDAT { get; set; }
        public int INVNO { get; set; }
        public int WH_NO { get; set; }
        /// <summary>
        /// Expired and isSent are ints, not bools, so any integer can be stored in them.
        /// </summary>
        public int Expired { get; set; }
        public int isSent { get; set; }
        public string Item_Code { get; set; }
        public string ItemDescription { get; set; }
        public string ItemDescription_En { get; set; }
        public string UnitName { get; set; }
        public string En_UnitName { get; set; }
        public string Item_Note { get; set; }
        public string WH_DESC { get; set; }
        public string Item_SN { get; set; }
        public string Item_BN { get; set; }
        public string RegisterNO { get; set; }
        public decimal Item_Cost { get; set; }
        public decimal Item_Price { get; set; }
        public decimal Item_qty { get; set; }
        public decimal Unit_Qty { get; set; }
        public decimal Item_Total { get; set; }
        public decimal Item_Discount { get; set; }
        public decimal VAT { get; set; }
        public decimal VATAMT { get; set; }
        public decimal bonus { get; set; }
        public decimal Item_Min_Price { get; set; }
        public decimal TAX1 { get; set; }
        public decimal TAX1LIN { get; set; }
        /// <summary>
        /// S_Date and E_Date stay DateTime.MinValue until they are assigned.
        /// </summary>
        public DateTime S_Date { get; set; }
        public DateTime E_Date { get; set; }
    }
}

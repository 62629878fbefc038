/*
 * Header of one stored transaction. It holds the year, operation, book, company, machine, ids and
 * numbers; totals, discount, VAT and a second tax; the cash, card and transfer split and the paid
 * amount; the posting flag, user, UUID and references. It also links to the customer, supplier,
 * accounts, payment method, salesman, shift, cost center, currency, car and driver.
 */
namespace Entity
{
    public class TransactionsHD
    {
        public int issyear { get; set; }
        public int Operation_ID { get; set; }
        public string Operation_Name { get; set; }
        public int Book_ID { get; set; }
        public int Company_No { get; set; }
        public string MCNO { get; set; }
        public int Transaction_ID { get; set; }
        public int Transaction_No { get; set; }
        public int Transaction_Dates { get; set; }
        /// <summary>
        /// Tim is a string while Transaction_Dates is an int, and nothing here relates the two.
        /// </summary>
        public string Tim { get; set; }
        public int Br_ID { get; set; }
        public string Transaction_Title { get; set; }
        public string Tr_Note { get; set; }
        public decimal Transaction_Total { get; set; }
        public decimal Transaction_Discount { get; set; }
        public decimal Transaction_Amount { get; set; }
        public decimal VATLIN { get; set; }
        public decimal VATAMT { get; set; }
        public decimal TAX1 { get; set; }
        public decimal TAX1AMT { get; set; }
        /// <summary>
        /// Cash_Amount, Card_Amount and Transfare_Amount are separate figures; this class does not
        /// check that they add up to Transaction_Amount or PAID.
        /// </summary>
        public decimal Cash_Amount { get; set; }
        public decimal Card_Amount { get; set; }
        public decimal Transfare_Amount { get; set; }
        public decimal PAID { get; set; }
        public bool IsPosted { get; set; }
        public int User_ID { get; set; }
        public string UUID { get; set; }
        /// <summary>
        /// InvType and DISCTYPE are chars and hold '\0' until they are set.
        /// </summary>
        public char InvType { get; set; }
        public char DISCTYPE { get; set; }
        public string ourref { get; set; }
        public string yorref { get; set; }
        public string SALNAME { get; set; }
        public int Customer_ID { get; set; }
        public int supplier_id { get; set; }
        public int Cr_Account_ID { get; set; }
        public int Dt_Account_ID { get; set; }
        public int Method_ID { get; set; }
        public int Ref_ID { get; set; }
        public int SALCODE { get; set; }
        public int shift { get; set; }
        public int shiftDAY { get; set; }
        public int CostCenterNo { get; set; }
        public int Currency_ID { get; set; }
        public string Transfare_Ref { get; set; }
        public string ExNote { get; set; }
        public string UserFullName { get; set; }
        public string PROCODE { get; set; }
        public string PRODESC { get; set; }
        public int CarID { get; set; }
        public int DriverID { get; set; }
        /// <summary>
        /// The account, customer and user names sit beside their ids as plain copies, so changing
        /// an id does not update its name.
        /// </summary>
        public int Cr_Account_NO { get; set; }
        public string Cr_Account_Name { get; set; }
        public string Dt_Account_Name { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Mobile { get; set; }
        public string Customer_VATNO { get; set; }
        public int OrderNo { get; set; }
    }
}

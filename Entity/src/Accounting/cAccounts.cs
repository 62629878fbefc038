/*
 * Chart-of-accounts entry with Arabic and English names, the isMain, levelid and parentid fields,
 * credit permission and limit, Debit and Credit amounts, a one-character state, and the holder's
 * VAT number, identification and address parts.
 */
namespace Entity.Accounting
{
    public class cAccounts
    {
        public int Account_ID { get; set; }
        public int Account_Number { get; set; }
        public string Account_Name { get; set; }
        public string Account_Name_En { get; set; }
        public bool isMain { get; set; }
        public int levelid { get; set; }
        public int parentid { get; set; }
        public bool CR_ALLOW { get; set; }
        /// <summary>
        /// CR_LMT is a plain decimal, and nothing in this class compares it with Debit, Credit or
        /// CR_ALLOW.
        /// </summary>
        public decimal CR_LMT { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        /// <summary>
        /// Account_State is a char and holds '\0' until it is set.
        /// </summary>
        public char Account_State { get; set; }
        public string VATNO { get; set; }
        public string Mobile_Number { get; set; }
        public string IdentificationCode { get; set; }
        public string BuildingNumber { get; set; }
        public string StreetName { get; set; }
        public string PlotIdentification { get; set; }
        public string CitySubdivisionName { get; set; }
        public string PostalZone { get; set; }
        public string CityName { get; set; }
        public string Address { get; set; }
    }
}

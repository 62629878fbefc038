/*
 * One voucher line: a debit or credit amount against an account number and name, with description,
 * reference, VAT number and VAT name.
 */
namespace Entity
{
    public class AccVoucher
    {
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }
        public int Account_Numbber { get; set; }
        public string Account_Name { get; set; }
        public string Transaction_Desc { get; set; }
        public string REF { get; set; }
        public string VATNO { get; set; }
        public string VATNAME { get; set; }
    }
}

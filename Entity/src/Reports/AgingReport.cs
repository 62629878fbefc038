/*
 * One account's row in an aging report, with amounts in bands named 0–30, 31–60, 61–90 and over
 * 90, plus Balance.
 */
namespace Entity.Reports
{
    public class AgingReport
    {
        public int AccountID { get; set; }
        public int AccountNumber { get; set; }
        public string AccountName { get; set; }
        public decimal P0_30 { get; set; }
        public decimal P31_60 { get; set; }
        public decimal P61_90 { get; set; }
        public decimal Over_90 { get; set; }
        public decimal Balance { get; set; }
    }
}

/*
 * One ledger report line: an integer transaction date, Arabic operation name, book and transaction
 * numbers, credit and debit amounts, method type, title, and the user's id and full name.
 */
namespace Entity.Reports
{
    public class AccountReport
    {
        public int Transaction_Dates { get; set; }
        public string Operation_Ar_Name { get; set; }
        public int Book_ID { get; set; }
        public int Transaction_No { get; set; }
        public decimal Cr { get; set; }
        public decimal Db { get; set; }
        public string Method_Type { get; set; }
        public string Transaction_Title { get; set; }
        public int User_ID { get; set; }
        public string Full_Name { get; set; }
    }
}

/*
 * Debit and credit account ids, numbers and names for one book.
 */
namespace Entity.Book
{
    public class BooksAccount
    {
        public int Db_ID { get; set; }
        public int Db_Acc_No { get; set; }
        public string Db_Acc_Name { get; set; }
        public int Cr_ID { get; set; }
        public int Cr_Acc_No { get; set; }
        public string Cr_Acc_Name { get; set; }
    }
}

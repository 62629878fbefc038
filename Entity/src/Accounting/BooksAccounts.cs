/*
 * Holds one row that pairs a book and movement with a credit account and a debit account, each
 * given by ID, number and name, plus a price type and a company number.
 */
using System.ComponentModel;

namespace Entity.Accounting
{
    public class BooksAccounts
    {
        [Browsable(false)]
        public int BOOK { get; set; }

        [Browsable(false)]
        public int MOVMNT { get; set; }

        public string MOVMNTDESC { get; set; }
        
        [Browsable(false)]
        public int Cr_ACC_ID { get; set; }
        public int Cr_ACC_Number { get; set; }
        public string Cr_ACC_Name { get; set; }

        [Browsable(false)]
        public int Db_ACC_ID { get; set; }
        public int Db_ACC_Number { get; set; }
        public string Db_ACC_Name { get; set; }

        public string PRICETYPE { get; set; }

        [Browsable(false)]
        public int Company_no { get; set; }
    }
}

/*
 * Finds a book's debit and credit accounts in BooksTable, keyed by operation, book and company. It
 * joins AccountsTable twice to add each account's number and name.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class Books
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The debit and credit accounts of the book, with their numbers and names, or null.</summary>
        public Entity.Book.BooksAccount getBookAccount(Entity.Books book)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Operation_ID", book.Operation_ID), new SqlParameter("@Book_ID", book.Book_ID), new SqlParameter("@Company_NO", book.Company_NO) };
            // Both joins are left joins, so a book whose Db_ID or Cr_ID has no account row is
            // still returned, with a null number and name for that side.
            return DALHelper.RowMap.First<Entity.Book.BooksAccount>(helper.executeQuery("select B.Db_ID, D.Account_Number As Db_Acc_No, D.Account_Name As Db_Acc_Name, B.Cr_ID, C.Account_Number As Cr_Acc_No, C.Account_Name As Cr_Acc_Name"
                + " from BooksTable B left join AccountsTable D on D.Account_ID = B.Db_ID left join AccountsTable C on C.Account_ID = B.Cr_ID"
                + " where B.Operation_ID = @Operation_ID and B.Book_ID = @Book_ID and B.Company_NO = @Company_NO", pl));
        }
    }
}

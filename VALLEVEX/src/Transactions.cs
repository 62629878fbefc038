/*
 * Declares Show_Transaction, which takes a movement, a book and an invoice number and has an empty
 * body.
 */
using Entity;
using System.Windows.Forms;
using DAL;




namespace VALLEVEX
{
    public class Transactions
    {
        public static void Show_Transaction(int MOVMNT,int BOOK,int INVNO)
        {
        }

      
    }
}

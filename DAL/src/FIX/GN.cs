using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.FIX
{
    /// <summary>
    /// Integrity checks of a year's documents and of the item codes on the lines. Each list has
    /// Transaction_No, Operation_ID, Book_ID and issyear; each count is its list's length.
    /// </summary>
    public class GN
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        DataTable List(string where, int ISSYEAR, int Company_No = 0)
        {
            return helper.executeQuery("SELECT Transaction_No, Operation_ID, Book_ID, issyear FROM TransactionsTable T WHERE issyear = @Y AND " + where + " ORDER BY Operation_ID, Transaction_No",
                new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@C", Company_No) });
        }

        /// <summary>Invoices of the company whose total differs from the sum of their lines.</summary>
        public DataTable ListInvHDDTDiff(int Company_No, int ISSYEAR)
        {
            return List("Company_No = @C AND Operation_ID IN (1, 2, 3, 4, 7, 20, 26, 27) AND ABS(Transaction_Total"
                + " - (SELECT ISNULL(SUM(D.Item_Total), 0) FROM TransactionsDetails D WHERE D.Transaction_ID = T.Transaction_ID)) > 0.01", ISSYEAR, Company_No);
        }

        public int getInvHDDTDiffCount(int Company_No, int ISSYEAR)
        {
            return ListInvHDDTDiff(Company_No, ISSYEAR).Rows.Count;
        }

        /// <summary>Documents of the operations that go to the accounts, still unposted.</summary>
        public DataTable getNotPosted(int ISSYEAR)
        {
            return List("IsPosted = 0 AND Operation_ID IN (1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12, 20, 21, 25)", ISSYEAR);
        }

        public int getNotPostedCount(int ISSYEAR)
        {
            return getNotPosted(ISSYEAR).Rows.Count;
        }

        /// <summary>Quotations (operation 10) posted to the accounts.</summary>
        public DataTable getQutationError(int ISSYEAR)
        {
            return List("IsPosted = 1 AND Operation_ID = 10", ISSYEAR);
        }

        public int getQutationErrorCount(int ISSYEAR)
        {
            return getQutationError(ISSYEAR).Rows.Count;
        }

        /// <summary>Item_Code and Item_ID of lines whose code is not a unit code of their item.</summary>
        public DataTable ListItemCodeErr()
        {
            return helper.executeQuery("SELECT DISTINCT D.Item_Code, D.Item_ID FROM TransactionsDetails D WHERE NOT EXISTS"
                + " (SELECT B.ID FROM Barcodes B WHERE B.barcode = D.Item_Code AND B.Item_ID = D.Item_ID)");
        }

        public int getItemCodeErr()
        {
            return ListItemCodeErr().Rows.Count;
        }
    }
}

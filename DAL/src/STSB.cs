using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// The stock update of the document forms: rebuilds ItemStock, in base units per warehouse,
    /// from every line of the items concerned. Receipts (1, 4, 8, 18, 20, 24, 26, 28) add and
    /// issues (2, 3, 7, 19, 21, 23, 27) take away.
    /// </summary>
    public class STSB
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public int INVNO { get; set; }
        public int ISSYEAR { get; set; }
        public int MOVMNT { get; set; }

        /// <summary>The items on the document INVNO of MOVMNT in ISSYEAR.</summary>
        public void UpdateStock()
        {
            Rebuild("SELECT D.Item_ID FROM TransactionsDetails D, TransactionsTable T WHERE D.Transaction_ID = T.Transaction_ID"
                + " AND T.Transaction_No = @NO AND T.issyear = @Y AND T.Operation_ID = @M",
                new SqlParameter("@NO", INVNO), new SqlParameter("@Y", ISSYEAR), new SqlParameter("@M", MOVMNT));
        }

        public void UpdateItemStock(int Item_ID)
        {
            Rebuild("SELECT @ID", new SqlParameter("@ID", Item_ID));
        }

        void Rebuild(string items, params SqlParameter[] p)
        {
            helper.executeNonQuery("DELETE FROM ItemStock WHERE Item_ID IN (" + items + ")", new List<SqlParameter>(p));
            helper.executeNonQuery("INSERT INTO ItemStock (Item_ID, WH_NO, Stock) SELECT Item_ID, WH_NO, SUM(Item_qty * Unit_Qty"
                + " * CASE WHEN Operation_ID IN (1, 4, 8, 18, 20, 24, 26, 28) THEN 1 WHEN Operation_ID IN (2, 3, 7, 19, 21, 23, 27) THEN -1 ELSE 0 END)"
                + " FROM TransactionsDetails WHERE Item_ID IN (" + items + ") GROUP BY Item_ID, WH_NO", new List<SqlParameter>(p));
        }
    }
}

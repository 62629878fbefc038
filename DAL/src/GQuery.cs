using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class GQuery
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The base-unit price of the item's last sale (3 or 7) to the customer, or on the account,
        /// for a unit of QtyCnt base units; 0 when there is none.
        /// </summary>
        public decimal getLastSalesPrice(int CustomerID, int Account_ID, string ITMCODE, decimal QtyCnt)
        {
            return Convert.ToDecimal(helper.executeScalar("SELECT TOP 1 D.Item_Price * @Q FROM TransactionsDetails D, TransactionsTable T, Barcodes B"
                + " WHERE D.Transaction_ID = T.Transaction_ID AND D.Item_ID = B.Item_ID AND B.barcode = @C AND T.Operation_ID IN (3, 7)"
                + " AND (T.Customer_ID = @CU AND @CU > 0 OR T.Cr_Account_ID = @A) ORDER BY T.Transaction_Dates DESC, D.ID DESC",
                new List<SqlParameter> { new SqlParameter("@Q", QtyCnt), new SqlParameter("@C", ITMCODE), new SqlParameter("@CU", CustomerID), new SqlParameter("@A", Account_ID) }));
        }
    }
}

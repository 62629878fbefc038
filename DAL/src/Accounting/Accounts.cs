/*
 * Reads the chart of accounts from AccountsTable: one account by number or by ID, or every account
 * in Account_Number order. Each method sends a parameterized query through the shared helper and
 * passes the result table to RowMap to map into cAccounts.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Entity.Accounting;

namespace DAL.Accounting
{
    /// <summary>
    /// The chart of accounts.
    /// </summary>
    public class Accounts
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The account of acc.Account_Number, or null.</summary>
        public cAccounts getAccount(cAccounts acc)
        {
            // Only Account_Number is read from acc; its other fields play no part in the lookup.
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Account_Number", acc.Account_Number) };
            return DALHelper.RowMap.First<cAccounts>(helper.executeQuery("select * from AccountsTable where Account_Number = @Account_Number", pl));
        }

        /// <summary>The account of that ID, or null.</summary>
        public cAccounts getAccount(int Account_ID)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Account_ID", Account_ID) };
            return DALHelper.RowMap.First<cAccounts>(helper.executeQuery("select * from AccountsTable where Account_ID = @Account_ID", pl));
        }

        public List<cAccounts> ListAll()
        {
            return DALHelper.RowMap.ToList<cAccounts>(helper.executeQuery("select * from AccountsTable order by Account_Number"));
        }
    }
}

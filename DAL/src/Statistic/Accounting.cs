using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.Reports.Statistic
{
    /// <summary>
    /// Customer balances for the aging report. The customers are the accounts on the Cr side of
    /// the year's credit sales (operation 7); a balance is Cr less Db of the posted documents.
    /// </summary>
    public class Accounting
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        const string Customers = " FROM QLedger Q, AccountsTable A WHERE Q.Account_ID = A.Account_ID AND Q.issyear = @Y"
            + " AND A.Account_ID IN (SELECT Cr_Account_ID FROM TransactionsTable WHERE Operation_ID = 7 AND issyear = @Y)";

        /// <summary>Account_ID, Account_Number, Account_Name and Balance of customers who owe.</summary>
        public DataTable ListCustomerWithBalance(int ISSYEAR)
        {
            return helper.executeQuery("SELECT A.Account_ID, A.Account_Number, A.Account_Name, SUM(Q.Cr - Q.Db) AS Balance" + Customers
                + " GROUP BY A.Account_ID, A.Account_Number, A.Account_Name HAVING SUM(Q.Cr - Q.Db) > 0", new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR) });
        }

        /// <summary>ACCID, ISSDAT (a date), CR and TDays (its age today) of each document on a customer's Cr side.</summary>
        public DataTable ListCustomerWithBalanceTransactions(int ISSYEAR)
        {
            DataTable src = helper.executeQuery("SELECT Q.Account_ID, Q.Transaction_Dates, Q.Cr" + Customers + " AND Q.Cr > 0", new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR) });
            DataTable dt = new DataTable();
            dt.Columns.Add("ACCID", typeof(int));
            dt.Columns.Add("ISSDAT", typeof(DateTime));
            dt.Columns.Add("CR", typeof(decimal));
            dt.Columns.Add("TDays", typeof(int));
            foreach (DataRow r in src.Rows)
            {
                DateTime d = DateTime.ParseExact(r["Transaction_Dates"].ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                dt.Rows.Add(r["Account_ID"], d, r["Cr"], (DateTime.Today - d).Days);
            }
            return dt;
        }
    }
}

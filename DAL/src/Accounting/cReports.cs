using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.Accounting
{
    /// <summary>
    /// Account balances from the posted documents (view QLedger): Cr is the side where the account
    /// is Cr_Account_ID, Db where it is Dt_Account_ID. A main account covers every account whose
    /// number starts with its own less the trailing zeros.
    /// </summary>
    public class cReports
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        DataTable Sums(string where, params SqlParameter[] p)
        {
            return helper.executeQuery("SELECT ISNULL(SUM(Q.Cr), 0) AS Cr, ISNULL(SUM(Q.Db), 0) AS Db FROM QLedger Q, AccountsTable A WHERE Q.Account_ID = A.Account_ID AND " + where,
                new List<SqlParameter>(p));
        }

        static SqlParameter Number(int AccNo, bool ISMAIN)
        {
            return new SqlParameter("@N", ISMAIN ? AccNo.ToString().TrimEnd('0') + "%" : AccNo.ToString());
        }

        // 'A' keeps to the year; any other system covers every year.
        decimal Balance(string where, SqlParameter acc, char SystemType, int ISSYEAR)
        {
            DataRow r = Sums(where + " AND (@S <> 'A' OR Q.issyear = @Y)", acc, new SqlParameter("@S", SystemType.ToString()), new SqlParameter("@Y", ISSYEAR)).Rows[0];
            return System.Convert.ToDecimal(r["Cr"]) - System.Convert.ToDecimal(r["Db"]);
        }

        /// <summary>The account's Debit (Db) and Credit (Cr) sums.</summary>
        public Entity.Accounting.cAccounts getAccountBalance(int ISSYEAR, int Account_ID, char SystemType)
        {
            DataRow r = Sums("A.Account_ID = @ID AND (@S <> 'A' OR Q.issyear = @Y)", new SqlParameter("@ID", Account_ID), new SqlParameter("@S", SystemType.ToString()), new SqlParameter("@Y", ISSYEAR)).Rows[0];
            return new Entity.Accounting.cAccounts { Account_ID = Account_ID, Debit = System.Convert.ToDecimal(r["Db"]), Credit = System.Convert.ToDecimal(r["Cr"]) };
        }

        /// <summary>Cr less Db of the account.</summary>
        public decimal getAccountBalance(Entity.Accounting.cAccounts Acc, int ISSYEAR, char SystemType)
        {
            return Balance("A.Account_ID = @ID", new SqlParameter("@ID", Acc.Account_ID), SystemType, ISSYEAR);
        }

        public decimal getBalance(Entity.Accounting.cAccounts Acc, char SystemType, int ISSYEAR)
        {
            return getAccountBalance(Acc, ISSYEAR, SystemType);
        }

        /// <summary>Cr less Db of the main account and all beneath it.</summary>
        public decimal getMainAccountBalance(Entity.Accounting.cAccounts Acc, char SystemType, int ISSYEAR)
        {
            return Balance("CONVERT(varchar, A.Account_Number) LIKE @N", Number(Acc.Account_Number, true), SystemType, ISSYEAR);
        }

        /// <summary>
        /// What the customer has paid in beyond what it took, on the customers' main account: Db
        /// less Cr of its documents there, as an object with Balance.
        /// </summary>
        public object getBalance(int Account_ID, int ISSYEAR, int CustomerID)
        {
            DataRow r = Sums("A.Account_ID = @ID AND Q.issyear = @Y AND Q.Customer_ID = @CU", new SqlParameter("@ID", Account_ID), new SqlParameter("@Y", ISSYEAR), new SqlParameter("@CU", CustomerID)).Rows[0];
            return new { Balance = System.Convert.ToDecimal(r["Db"]) - System.Convert.ToDecimal(r["Cr"]) };
        }

        /// <summary>The opening entries (operation 13) between the dates.</summary>
        public DataTable getAccountOpiningBalance(int AccNo, bool ISMAIN, int FDATE, int TDATE)
        {
            return Sums("CONVERT(varchar, A.Account_Number) LIKE @N AND Q.Operation_ID = 13 AND Q.Transaction_Dates BETWEEN @F AND @T",
                Number(AccNo, ISMAIN), new SqlParameter("@F", FDATE), new SqlParameter("@T", TDATE));
        }

        /// <summary>Everything of the year before FDATE.</summary>
        public DataTable getAccountOpiningBalance(int ISSYEAR, int AccNo, bool ISMAIN, int FDATE)
        {
            return Sums("CONVERT(varchar, A.Account_Number) LIKE @N AND Q.issyear = @Y AND Q.Transaction_Dates < @F",
                Number(AccNo, ISMAIN), new SqlParameter("@Y", ISSYEAR), new SqlParameter("@F", FDATE));
        }

        /// <summary>The movement between the dates, opening entries aside.</summary>
        public DataTable getAccountTransactionBalance(int AccNo, bool ISMAIN, int FDATE, int TDATE)
        {
            return Sums("CONVERT(varchar, A.Account_Number) LIKE @N AND Q.Operation_ID <> 13 AND Q.Transaction_Dates BETWEEN @F AND @T",
                Number(AccNo, ISMAIN), new SqlParameter("@F", FDATE), new SqlParameter("@T", TDATE));
        }
    }
}

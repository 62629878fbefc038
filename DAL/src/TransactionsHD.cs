/*
 * Stores and reads document headers in TransactionsTable. getNewTransactionNO gives the next
 * number, and Save inserts or updates a header through the Cols list. The lookups find headers by
 * number, reference, machine or date range, using the Select prefix to add the names of the
 * operation, accounts, customer and user. The remaining queries report number ranges, the newest
 * document and whether a document is posted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DALHelper;

namespace DAL
{
    /// <summary>
    /// Document headers: numbering, saving, lookups and the posting state.
    /// </summary>
    public class TransactionsHD
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// These are the columns written on insert and update. Transaction_ID is left out because
        /// it is the update key and the insert's returned identity.
        /// </summary>
        const string Cols = "Transaction_No,Operation_ID,Book_ID,issyear,Transaction_Dates,shift,shiftDAY,Tim,Company_No,MCNO,Br_ID,User_ID,Transaction_Title,Tr_Note,"
            + "Transaction_Amount,Transaction_Discount,DISCTYPE,Transaction_Total,VATLIN,VATAMT,TAX1,TAX1AMT,Cash_Amount,Card_Amount,Transfare_Amount,PAID,Transfare_Ref,"
            + "Dt_Account_ID,Cr_Account_ID,Customer_ID,supplier_id,yorref,ourref,IsPosted,InvType,UUID,Method_ID,Ref_ID,Currency_ID,SALCODE,SALNAME,CostCenterNo,ExNote,"
            + "PROCODE,PRODESC,CarID,DriverID,OrderNo";

        // The header with the names of its operation, accounts, customer and user.
        const string Select = "SELECT T.*, O.Operation_Ar_Name AS Operation_Name, D.Account_Name AS Dt_Account_Name, C.Account_Name AS Cr_Account_Name,"
            + " C.Account_Number AS Cr_Account_NO, CU.Customer_Name, U.Full_Name AS UserFullName FROM TransactionsTable T"
            + " LEFT JOIN OperationsTable O ON O.Operation_ID = T.Operation_ID LEFT JOIN AccountsTable D ON D.Account_ID = T.Dt_Account_ID"
            + " LEFT JOIN AccountsTable C ON C.Account_ID = T.Cr_Account_ID LEFT JOIN CustomersTable CU ON CU.Customer_ID = T.Customer_ID"
            + " LEFT JOIN UsersTable U ON U.ID = T.User_ID WHERE ";

        /// <summary>The next number of the year, operation, book and company.</summary>
        public int getNewTransactionNO(Entity.TransactionsHD hd)
        {
            // Numbering runs per year, operation, book and company, without regard to machine.
            object o = helper.executeScalar("SELECT MAX(Transaction_No) FROM TransactionsTable WHERE issyear = @issyear AND Operation_ID = @Operation_ID"
                + " AND Book_ID = @Book_ID AND Company_No = @Company_No", RowMap.Params(hd, "issyear,Operation_ID,Book_ID,Company_No"));
            // A null result gives 1; otherwise the result is the highest number plus one, e.g. 41
            // gives 42.
            return o == null ? 1 : Convert.ToInt32(o) + 1;
        }

        /// <summary>Inserts a header with ID 0 and returns the new ID; any other ID is updated.</summary>
        public int Save(Entity.TransactionsHD hd)
        {
            if (hd.Transaction_ID > 0)
            {
                // A Transaction_ID of zero or below falls through to the insert. The update keys
                // on Transaction_ID, which is why it is added to the parameter list.
                helper.executeNonQuery(RowMap.Update("TransactionsTable", Cols, "Transaction_ID"), RowMap.Params(hd, Cols + ",Transaction_ID"));
                return hd.Transaction_ID;
            }
            // RowMap.Insert produces a @Curr_DT placeholder that is swapped for GETDATE(), so the
            // server stamps the insert time and no Curr_DT parameter is needed; Params therefore
            // gets Cols alone. The update path leaves Curr_DT as it was first written.
            string sql = RowMap.Insert("TransactionsTable", Cols + ",Curr_DT").Replace("@Curr_DT", "GETDATE()") + " SELECT SCOPE_IDENTITY()";
            // SCOPE_IDENTITY, run in the same batch, returns the new Transaction_ID;
            // hd.Transaction_ID itself is not set here.
            return Convert.ToInt32(helper.executeScalar(sql, RowMap.Params(hd, Cols)));
        }

        public Entity.MaxMin getMaxMin(int ISSYEAR, int MOVMNT, int BOOK, string MCNO, int Company_No)
        {
            // ISNULL turns the no-document case into 0 for both values. Unlike
            // getNewTransactionNO, this range is also limited to one machine, whose MCNO is sent
            // as text.
            DataTable dt = helper.executeQuery("SELECT ISNULL(MAX(Transaction_No), 0) AS Max, ISNULL(MIN(Transaction_No), 0) AS Min FROM TransactionsTable"
                + " WHERE issyear = @Y AND Operation_ID = @M AND Book_ID = @B AND MCNO = @MC AND Company_No = @C",
                new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@M", MOVMNT), new SqlParameter("@B", BOOK), new SqlParameter("@MC", MCNO), new SqlParameter("@C", Company_No) });
            return RowMap.First<Entity.MaxMin>(dt);
        }

        /// <summary>The newest document of an operation and invoice type, with its machine.</summary>
        public Entity.MaxMin getMaxTrans(int ISSYEAR, int MOVMNT, int BOOK, int Company_No, char InvType)
        {
            // TOP 1 with descending Transaction_No gives the highest number. InvType is sent as a
            // one-character string.
            DataTable dt = helper.executeQuery("SELECT TOP 1 Transaction_No AS Max, Operation_ID AS MOVMNT, MCNO FROM TransactionsTable WHERE issyear = @Y AND Operation_ID = @M"
                + " AND Book_ID = @B AND Company_No = @C AND InvType = @T ORDER BY Transaction_No DESC",
                new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@M", MOVMNT), new SqlParameter("@B", BOOK), new SqlParameter("@C", Company_No), new SqlParameter("@T", InvType.ToString()) });
            return RowMap.First<Entity.MaxMin>(dt);
        }

        /// <summary>An unknown number gives an empty header (Transaction_ID 0), never null.</summary>
        public Entity.TransactionsHD getHD(int ISSYEAR, int MOVMNT, int BOOK, int NO)
        {
            // Select ends in WHERE, so the conditions follow it directly. No company or machine
            // filter applies here.
            return RowMap.First<Entity.TransactionsHD>(helper.executeQuery(Select + "T.issyear = @Y AND T.Operation_ID = @M AND T.Book_ID = @B AND T.Transaction_No = @N",
                new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@M", MOVMNT), new SqlParameter("@B", BOOK), new SqlParameter("@N", NO) })) ?? new Entity.TransactionsHD();
        }

        /// <summary>By year, operation, machine and number, in any book.</summary>
        public Entity.TransactionsHD getByNumber(Entity.TransactionsHD hd)
        {
            // The four keys are read from hd's own fields; Book_ID is not part of the match.
            return RowMap.First<Entity.TransactionsHD>(helper.executeQuery(Select + "T.issyear = @issyear AND T.Operation_ID = @Operation_ID AND T.MCNO = @MCNO"
                + " AND T.Transaction_No = @Transaction_No", RowMap.Params(hd, "issyear,Operation_ID,MCNO,Transaction_No")));
        }

        /// <summary>The documents of an operation and book that refer to Ref_ID.</summary>
        public List<Entity.TransactionsHD> getHDByRef(int ISSYEAR, int MOVMNT, int BOOK, int Ref_ID)
        {
            // Rows with the same number are kept in Transaction_ID order.
            return RowMap.ToList<Entity.TransactionsHD>(helper.executeQuery(Select + "T.issyear = @Y AND T.Operation_ID = @M AND T.Book_ID = @B AND T.Ref_ID = @R ORDER BY T.Transaction_No, T.Transaction_ID",
                new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@M", MOVMNT), new SqlParameter("@B", BOOK), new SqlParameter("@R", Ref_ID) }));
        }

        /// <summary>The invoices of one operation issued on a machine between two dates.</summary>
        public List<Entity.TransactionsHD> ListSalesInvoice(int FDate, int TDate, int MCNO, string MOVMNT)
        {
            // BETWEEN makes both dates inclusive. MCNO is sent as text, while FDate and TDate go
            // as ints.
            return RowMap.ToList<Entity.TransactionsHD>(helper.executeQuery(Select + "T.Transaction_Dates BETWEEN @F AND @T AND T.MCNO = @MC AND T.Operation_ID = @M ORDER BY T.Transaction_ID",
                new List<SqlParameter> { new SqlParameter("@F", FDate), new SqlParameter("@T", TDate), new SqlParameter("@MC", MCNO.ToString()), new SqlParameter("@M", MOVMNT) }));
        }

        /// <summary>Whether the document has been posted to the accounts.</summary>
        public bool getJLPosted(int ISSYEAR, int TrID)
        {
            // If the helper returns null, Convert.ToBoolean gives false; a bit value becomes its
            // bool.
            return Convert.ToBoolean(helper.executeScalar("SELECT IsPosted FROM TransactionsTable WHERE issyear = @Y AND Transaction_ID = @ID",
                new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@ID", TrID) }));
        }

        public bool getJLPosted(int ISSYEAR, int MOVMNT, int BOOK, int TrNO)
        {
            // This gives the same answer, found through the document's number, operation and book
            // instead of its ID.
            return Convert.ToBoolean(helper.executeScalar("SELECT IsPosted FROM TransactionsTable WHERE issyear = @Y AND Operation_ID = @M AND Book_ID = @B AND Transaction_No = @N",
                new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@M", MOVMNT), new SqlParameter("@B", BOOK), new SqlParameter("@N", TrNO) }));
        }
    }
}

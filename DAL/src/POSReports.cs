using System.Collections.Generic;
using System.Data.SqlClient;
using DALHelper;

namespace DAL.Reports
{
    public class POSReports
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// A machine's documents of one shift day, one row per operation. Each null argument drops
        /// its filter: the dates, the user, the branch and the shift (null covers the whole day). The
        /// operations have Arabic names only, whatever Lang is.
        /// </summary>
        public List<Entity.DTO.Reports.POSSummary> getPOS_CashierSummary(char Lang, int ISSYEAR, int shftDAY, int? FDATE, int? TDATE, int? User_ID, int? Br_ID, string MCNO, int? Shift)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Y", ISSYEAR), new SqlParameter("@D", shftDAY), new SqlParameter("@MC", MCNO) };
            foreach (var p in new[] { ("@F", FDATE), ("@T", TDATE), ("@U", User_ID), ("@B", Br_ID), ("@S", Shift) })
                pl.Add(new SqlParameter(p.Item1, (object)p.Item2 ?? System.DBNull.Value));
            return RowMap.ToList<Entity.DTO.Reports.POSSummary>(helper.executeQuery("SELECT O.Operation_Ar_Name AS Operation_Name, T.Operation_ID AS MOVMNT, O.BOX_Affect,"
                + " SUM(T.Transaction_Total) AS Total, SUM(T.Transaction_Discount) AS Discount, SUM(T.VATLIN) AS VATLIN, SUM(T.TAX1AMT) AS TAX1AMT,"
                + " SUM(T.Transaction_Amount + T.VATLIN + T.TAX1AMT) AS Net, SUM(T.Cash_Amount) AS Cash_Amount, SUM(T.Card_Amount) AS Card_Amount,"
                + " SUM(T.Transfare_Amount) AS Transfare_Amount FROM TransactionsTable T, OperationsTable O WHERE T.Operation_ID = O.Operation_ID"
                + " AND T.issyear = @Y AND T.shiftDAY = @D AND T.MCNO = @MC AND (@F IS NULL OR T.Transaction_Dates >= @F) AND (@T IS NULL OR T.Transaction_Dates <= @T)"
                + " AND (@U IS NULL OR T.User_ID = @U) AND (@B IS NULL OR T.Br_ID = @B) AND (@S IS NULL OR T.shift = @S)"
                + " GROUP BY O.Operation_Ar_Name, T.Operation_ID, O.BOX_Affect ORDER BY T.Operation_ID", pl));
        }
    }
}

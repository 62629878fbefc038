/*
 * Seeds a shared database once with accounts, one customer, one supplier, seven transactions and a
 * user log entry. Each TransactionsReport query is then checked against totals worked out by hand
 * from those rows. Transaction_Total is stored as amount plus VAT, so some reports show the bare
 * amount (100 for the cash sale) and others the total (115). Returns come out negated in totals,
 * so operations 3 and 4 give 115 − 23 = 92.
 */
using System.Data;
using System.Linq;
using DAL.Reports;
using Xunit;
using static ZalveRix.Tests.DatabaseFixture;

namespace ZalveRix.Tests
{
    /// <summary>
    /// The reports of 008 on a small set of April 2031 transactions: a cash sale and its return
    /// on the 5th, a credit sale, a cash purchase and a receipt on the 6th, a credit purchase of the
    /// same supplier on the 7th and a cash return to it on the 8th.
    /// </summary>
    [Collection("db")]
    public class DalReportsTests
    {
        /// <summary>
        /// Static because xUnit builds a new instance for each test; with the lock it makes the
        /// seeding run once per process.
        /// </summary>
        private static bool seeded;
        private readonly TransactionsReport rpt = new TransactionsReport();
        private const int From = 20310401, To = 20310430;

        public DalReportsTests(DatabaseFixture f)
        {
            lock (typeof(DalReportsTests))
            {
                if (seeded) return;
                seeded = true;
                f.Exec("INSERT INTO AccountsTable (Account_Number, Account_Name) VALUES (1101, N'Box'), (4101, N'Sales'), (1201, N'Customer A'), (5101, N'Purchases'), (2201, N'Supplier B')");
                f.Exec("INSERT INTO CustomersTable (Customer_Name) VALUES (N'Customer A')");
                f.Exec("INSERT INTO SuppliersTable (SupplierName) VALUES (N'Supplier B')");
                // Accounts are looked up by Account_Number and Transaction_Total is @p5 + @p6. @p9
                // and @p10 are the customer and supplier IDs, with 0 for none and 1 for the only
                // customer and supplier inserted above.
                string ins = "INSERT INTO TransactionsTable (Transaction_No, Operation_ID, issyear, Transaction_Dates, shiftDAY, Transaction_Title, Transaction_Amount, VATLIN, Transaction_Total, Dt_Account_ID, Cr_Account_ID, Customer_ID, supplier_id, User_ID, IsPosted, yorref, ourref)"
                    + " VALUES (@p0, @p1, 2031, @p2, @p3, @p4, @p5, @p6, @p5 + @p6, (SELECT Account_ID FROM AccountsTable WHERE Account_Number = @p7), (SELECT Account_ID FROM AccountsTable WHERE Account_Number = @p8), @p9, @p10, 1, 1, 'Y', 'O')";
                // Seeded totals: cash sale 115, return 23, credit sale 230, purchase 57.5, receipt
                // 80, credit purchase 46, purchase return 11.5.
                f.Exec(ins, 1, 3, 20310405, 310405, "cash sale", 100m, 15m, 1101, 4101, 0, 0);
                f.Exec(ins, 1, 4, 20310405, 310405, "return", 20m, 3m, 4101, 1101, 0, 0);
                f.Exec(ins, 1, 7, 20310406, 310406, "credit sale", 200m, 30m, 1201, 4101, 1, 0);
                f.Exec(ins, 1, 26, 20310406, 310406, "purchase", 50m, 7.5m, 5101, 1101, 0, 1);
                f.Exec(ins, 1, 5, 20310406, 310406, "receipt", 80m, 0m, 1101, 1201, 1, 0);
                f.Exec(ins, 1, 1, 20310407, 310407, "credit purchase", 40m, 6m, 5101, 2201, 0, 1);
                f.Exec(ins, 1, 27, 20310408, 310408, "purchase return", 10m, 1.5m, 1101, 5101, 0, 1);
                f.Exec("INSERT INTO UserLogs (UserID, MCNO, Action_ID, DT, LogNote, Form_Title) VALUES (1, 'M1', 2, @p0, 'n1', 'frmTransfare')", new System.DateTime(2031, 4, 5, 10, 11, 12));
            }
        }

        [Fact]
        public void User_log_report_gives_the_day_and_time_within_the_range()
        {
            // Only user 1's entry on the 5th exists, so a range starting on the 6th must give
            // nothing.
            object row = Assert.Single(new UserLog().getLogReport(1, From, To));
            Assert.Equal("2031-04-05", Get(row, "Date").ToString());
            Assert.Equal("10:11:12", Get(row, "Time").ToString());
            Assert.Equal("حفظ", Get(row, "Action_Desc"));
            Assert.Empty(new UserLog().getLogReport(1, 20310406, To));
        }

        [Fact]
        public void Journal_lists_both_sides_and_its_summary_groups_them()
        {
            // Operation 3 is the cash sale alone, and both of its sides carry the amount without
            // VAT, 100.
            DataTable dt = rpt.getReport(3, From, To);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(100m, dt.Select("account_Name = 'Box'").Sum(r => (decimal)r["Db"]));
            Assert.Equal(100m, dt.Select("account_Name = 'Sales'").Sum(r => (decimal)r["Cr"]));
            Assert.Equal(2, rpt.getSummaryReport(3, From, To).Rows.Count);
        }

        [Fact]
        public void Daily_notes_sum_each_account_and_name_the_operation_and_title()
        {
            DataTable all = rpt.getDailyNote(20310405);
            // The 5th holds the cash sale and its return, two sides each, giving four rows. The
            // note text joins the operation name and the title.
            Assert.Equal(4, all.Rows.Count);
            DataRow box = Assert.Single(rpt.getDalyAccountNote(20310405, 1101).Select("Notes = 'فاتورة مبيعات نقدية cash sale'"));
            Assert.Equal(100m, box["Db"]);
        }

        [Fact]
        public void Account_balance_sums_strictly_before_the_date()
        {
            // Box before the 6th has debit 100 from the cash sale and credit 20 from its return.
            // The purchase and the receipt on the 6th are left out.
            DataRow r = rpt.getAccountBalance(1101, 20310406, 2031, 'A').Rows[0];
            Assert.Equal(100m, r["Db"]);
            Assert.Equal(20m, r["Cr"]);
        }

        [Fact]
        public void Customer_statement_holds_the_customers_documents()
        {
            // Customer 1 has the credit sale at 230 with VAT and the receipt at 80.
            var lst = rpt.getCustomerTransaction(1, From, To);
            Assert.Equal(new[] { 230m, 80m }, lst.Select(o => (decimal)Get(o, "NetCost")).OrderByDescending(x => x));
        }

        [Fact]
        public void User_and_day_totals_negate_returns()
        {
            var lst = rpt.getUsersTransactions("3,4", 0, From, To);
            // The cash sale adds 115 and its return takes off 23.
            Assert.Equal(115m - 23m, lst.Sum(o => (decimal)Get(o, "Net")));
            Assert.Equal(92m, rpt.getDayTransactions("3,4", 20310405).Sum(o => (decimal)Get(o, "Net")));
        }

        [Fact]
        public void Cash_box_summary_ends_with_the_box_total()
        {
            // A cash sale brings money into the box, its return and a cash purchase take it out.
            var lst = rpt.getTransactionsSummary(new DAL.TransactionsHD().getHD(2031, 3, 1, 1).Dt_Account_ID, "3,4,26", false, From, To);
            // The box account comes from the cash sale's debit side. The last row totals 115 − 23
            // − 57.5 = 34.5.
            Assert.Equal("== الصندوق==", Get(lst.Last(), "Tile"));
            Assert.Equal(115m - 23m - 57.5m, (decimal)Get(lst.Last(), "Total"));
        }

        [Fact]
        public void Daily_summary_counts_the_fixed_operations_only()
        {
            var lst = rpt.getDailySummaryReport(1, 2031, From, To);
            // Of the seven seeded operations only 3, 4, 5 and 7 appear, and the first row holds
            // the cash sale's 115.
            Assert.Equal(new[] { 3, 4, 5, 7 }, lst.Select(o => System.Convert.ToInt32(Get(o, "MOVMNT"))));
            Assert.Equal(115m, (decimal)Get(lst[0], "Amount"));
        }

        [Fact]
        public void Daily_sales_list_and_its_procedure_agree()
        {
            // Its Operation 2 takes 3, 4, 7 and 20, the sales.
            var inline = rpt.getDailyTransactionReport(2, From, To, true, true, true);
            var sp = rpt.getDailyTransactionReportSP(2, From, To, true, true, true);
            // Operations 3, 4 and 7 were seeded, giving three rows and 115 + 230 − 23 = 322. The
            // stored procedure must return the same sum.
            Assert.Equal(3, inline.Count);
            Assert.Equal(115m + 230m - 23m, inline.Sum(o => (decimal)Get(o, "Total")));
            Assert.Equal(inline.Sum(o => (decimal)Get(o, "Total")), sp.Sum(o => (decimal)Get(o, "Total")));
        }

        [Fact]
        public void Day_summary_details_take_the_side_by_operation()
        {
            var lst = rpt.ListDaySummaryTrans(From, To, 1);
            // Only 26, 5, 1 and 27 come back, in date order. Each names its debit account, except
            // the purchase return 27, which names Purchases from its credit side.
            Assert.Equal("26 Purchases,5 Box,1 Purchases,27 Purchases", string.Join(",", lst.Select(d => d.MOVMNT + " " + d.Account)));
        }

        [Fact]
        public void Supplier_purchases_and_returns_end_with_a_totals_row()
        {
            DataTable dt = rpt.getSupplierCashPurchase(1, From, To);
            // The totals row has an empty Operation_ID, which is why its joined text starts with a
            // space. Its net is 57.5 + 46 − 11.5 = 92.
            Assert.Equal(new[] { "26 فاتورة مشتريات نقدية", "1 فاتورة مشتريات آجلة", "27 مرتجع مشتريات نقدي", " الإجمالي" },
                dt.Rows.Cast<DataRow>().Select(r => r["Operation_ID"] + " " + r["OperationName"]));
            Assert.Equal(57.5m + 46m - 11.5m, dt.Rows[3]["NetTotalWithVAT"]);
        }

        [Fact]
        public void Display_account_prefers_customer_then_supplier_then_the_account()
        {
            var hd = new DAL.TransactionsHD();
            // The ID list ends with a comma. The cash sale has no customer or supplier and shows
            // Sales; the credit sale shows Customer A and the purchase shows Supplier B.
            var lst = rpt.getTransAccountsDet(string.Join(",", hd.getHD(2031, 3, 1, 1).Transaction_ID, hd.getHD(2031, 7, 1, 1).Transaction_ID, hd.getHD(2031, 26, 1, 1).Transaction_ID) + ",");
            Assert.Equal(new[] { "Sales", "Customer A", "Supplier B" }, lst.OrderBy(o => (int)Get(o, "ID")).Select(o => Get(o, "Accounts").ToString()));
        }
    }
}

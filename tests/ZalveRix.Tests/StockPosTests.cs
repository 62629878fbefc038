/*
 * Integration tests write transaction headers and lines through the DAL, rebuild stock, and then
 * read back stock, POS summaries, shifts, promotions, balances, maintenance lists and the user
 * log. They use the database that DatabaseFixture shares with the "db" collection. Each test keeps
 * to its own issue year and machine, so rows that other tests leave do not change its figures. The
 * constructor points GSingleTone.db at the fixture's connection and reloads AppSetting before each
 * test. Several tests then set one AppSetting flag before calling the code that reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DAL;
using Entity;
using Xunit;
using static ZalveRix.Tests.DatabaseFixture;

namespace ZalveRix.Tests
{
    /// <summary>
    /// Transactions, stock, POS shifts and reports, promotions, balances, maintenance and the user
    /// log against the stand-in. Each test keeps to its own year (2041 and on) and machine.
    /// </summary>
    [Collection("db")]
    public class StockPosTests
    {
        private readonly DatabaseFixture f;
        private readonly DAL.TransactionsHD hdDal = new DAL.TransactionsHD();
        private readonly TransactionsDT dtDal = new TransactionsDT();

        public StockPosTests(DatabaseFixture f)
        {
            this.f = f;
            VALLEVEX.GSingleTone.db = f.db;
            VALLEVEX.AppSetting.Load_Settings();
        }

        /// <summary>
        /// Saves a header with Book_ID and Company_No 1, puts the amount in both Transaction_Amount
        /// and Transaction_Total, and defaults to machine "9"; dt and cr are account ids. The
        /// returned id is what detail lines need as their Transaction_ID.
        /// </summary>
        private int Save(int year, int op, int no, int date, decimal amount, int dt = 0, int cr = 0, bool posted = true, string mcno = "9", int day = 0, int shift = 0)
        {
            return hdDal.Save(new Entity.TransactionsHD { issyear = year, Operation_ID = op, Book_ID = 1, Company_No = 1, Transaction_No = no, Transaction_Dates = date,
                Transaction_Amount = amount, Transaction_Total = amount, Dt_Account_ID = dt, Cr_Account_ID = cr, IsPosted = posted, MCNO = mcno, shiftDAY = day, shift = shift });
        }

        /// <summary>
        /// Rows[0] throws when no account has that number, so each caller first inserts the account
        /// or uses a seeded one.
        /// </summary>
        private static int Account(int number)
        {
            return Convert.ToInt32(new DALHelper.cSQLHelper(cSingletone.db).executeQuery("SELECT Account_ID FROM AccountsTable WHERE Account_Number = " + number).Rows[0][0]);
        }

        /// <summary>
        /// Returns today minus daysAgo as a yyyyMMdd integer; Day(1) is yesterday and Day(-1) is
        /// tomorrow.
        /// </summary>
        private static int Day(int daysAgo)
        {
            return int.Parse(DateTime.Today.AddDays(-daysAgo).ToString("yyyyMMdd"));
        }

        [Fact]
        public void Transfer_header_and_lines_are_saved_read_back_and_move_the_stock()
        {
            item carton = new Item().ItemQuery("6281000000028");
            Assert.Equal(12m, carton.QtyinUnite);
            Assert.Equal("كرتون", carton.UnitName);
            int buy = Save(2041, 1, 1, 20410102, 22);
            // Two cartons of 12 put 24 pieces into warehouse 1 once UpdateStock applies invoice 1
            // of movement 1.
            dtDal.Save(new TransactionDT { Transaction_ID = buy, Operation_ID = 1, ISSYEAR = 2041, Item_ID = carton.ID, Item_Code = carton.ItemCode, Item_qty = 2, Unit_Qty = 12, Item_Price = 0.5m, WH_NO = 1 });
            new STSB { INVNO = 1, ISSYEAR = 2041, MOVMNT = 1 }.UpdateStock();

            // Takes the next free number for movement 22 in 2041; since it is the only such
            // document on machine 9, it is both Max and Min below.
            int no = hdDal.getNewTransactionNO(new Entity.TransactionsHD { issyear = 2041, Operation_ID = 22, Book_ID = 1, Company_No = 1 });
            int tr = Save(2041, 22, no, 20410103, 2.5m);
            // The 5 pieces move as two lines under one header: movement 23 on warehouse 1 and
            // movement 24 on warehouse 2.
            foreach (int op in new[] { 23, 24 })
                dtDal.Save(new TransactionDT { Transaction_ID = tr, Operation_ID = op, ISSYEAR = 2041, INVNO = no, Item_ID = carton.ID, Item_Code = "6281000000011", Item_qty = 5, Unit_Qty = 1, Item_Price = 0.5m, Item_Total = 2.5m, WH_NO = op == 23 ? 1 : 2 });
            new STSB { INVNO = no, ISSYEAR = 2041, MOVMNT = 22 }.UpdateStock();

            MaxMin mm = hdDal.getMaxMin(2041, 22, 1, "9", 1);
            Assert.Equal(new[] { no, no }, new[] { mm.Max, mm.Min });
            Assert.Equal(2.5m, hdDal.getHD(2041, 22, 1, no).Transaction_Amount);
            TransactionDT line = Assert.Single(dtDal.getTransactionDetails(tr, 23));
            Assert.Equal("Piece", line.En_UnitName);
            Assert.Equal("المستودع الرئيسي", line.WH_DESC);
            Assert.Equal(2, new DAL.wherehouses().getWHFromTransaction(tr, 24).wh_no);
            // Warehouse 1 holds 24 − 5 = 19, and warehouse 2 holds the 5 moved in.
            Assert.Equal(19m, new Item().getItemStock(1, carton.ID));
            Assert.Equal(5m, new Item().getItemStock(2, carton.ID));

            // Deleting only the movement 24 lines and rebuilding the item's stock takes warehouse
            // 2 back to 0, and no warehouse is left for that movement.
            dtDal.delete(tr, 24);
            new STSB().UpdateItemStock(carton.ID);
            Assert.Equal(0m, new Item().getItemStock(2, carton.ID));
            Assert.Null(new DAL.wherehouses().getWHFromTransaction(tr, 24));
        }

        [Fact]
        public void Stock_check_refuses_more_than_the_warehouse_holds()
        {
            item cheese = new Item().ItemQuery("10001");
            int rc = Save(2044, 18, 1, 20440110, 0);
            dtDal.Save(new TransactionDT { Transaction_ID = rc, Operation_ID = 18, ISSYEAR = 2044, Item_ID = cheese.ID, Item_Code = "10001", Item_qty = 7.5m, Unit_Qty = 1, WH_NO = 1 });
            new STSB { INVNO = 1, ISSYEAR = 2044, MOVMNT = 18 }.UpdateStock();
            // With ZEROSTOCK on and 7.5 received into warehouse 1, asking for exactly 7.5 passes
            // and 8 fails; warehouse 2, which holds none, refuses even 1.
            VALLEVEX.AppSetting.ZEROSTOCK = true;
            Assert.True(VALLEVEX.InvoiceTools.CheckStock(3, cheese.ID, 1, 7.5m));
            Assert.False(VALLEVEX.InvoiceTools.CheckStock(3, cheese.ID, 1, 8));
            Assert.False(VALLEVEX.InvoiceTools.CheckStock(7, cheese.ID, 2, 1));
            RulesTests.CloseToasts();
        }

        [Fact]
        public void Cashier_summary_of_a_shift_day_gives_cash_card_and_transfer()
        {
            // Machine 7, day 410410: shift 1 has a movement 5 of 100 (60 cash, 40 card) and
            // another of 50 by transfer; shift 2 has a movement 6 of 30.
            hdDal.Save(new Entity.TransactionsHD { issyear = 2041, Operation_ID = 5, Transaction_No = 1, Transaction_Dates = 20410410, Transaction_Amount = 100, Cash_Amount = 60, Card_Amount = 40, MCNO = "7", shiftDAY = 410410, shift = 1, Book_ID = 1, Company_No = 1 });
            hdDal.Save(new Entity.TransactionsHD { issyear = 2041, Operation_ID = 5, Transaction_No = 2, Transaction_Dates = 20410410, Transaction_Amount = 50, Transfare_Amount = 50, MCNO = "7", shiftDAY = 410410, shift = 1, Book_ID = 1, Company_No = 1 });
            hdDal.Save(new Entity.TransactionsHD { issyear = 2041, Operation_ID = 6, Transaction_No = 1, Transaction_Dates = 20410410, Transaction_Amount = 30, MCNO = "7", shiftDAY = 410410, shift = 2, Book_ID = 1, Company_No = 1 });
            var rep = new DAL.Reports.POSReports();

            var day = rep.getPOS_CashierSummary('A', 2041, 410410, null, null, null, null, "7", null);
            Assert.Equal(new[] { 5, 6 }, day.Select(r => r.MOVMNT));
            var cs = VALLEVEX.Report.Calculations.CalculatePaymentSummary(day);
            // The movement 6 amount comes off cash and total: cash 60 − 30 = 30, and total 100 +
            // 50 − 30 = 120.
            Assert.Equal(new[] { 30m, 40m, 50m, 120m }, new[] { cs.Cash, cs.Card, cs.Transfer, cs.Total });

            // Limited to shift 1, the movement 6 row drops out, so cash stays 60.
            cs = VALLEVEX.Report.Calculations.CalculatePaymentSummary(rep.getPOS_CashierSummary('A', 2041, 410410, null, null, null, null, "7", 1));
            Assert.Equal(new[] { 60m, 40m, 50m }, new[] { cs.Cash, cs.Card, cs.Transfer });
        }

        [Fact]
        public void Shift_is_opened_at_login_and_validated_until_its_business_day_ends()
        {
            VALLEVEX.AppSetting.POAUTOSFT = true;
            DateTime now = new DateTime(2044, 3, 1, 10, 0, 0);
            // A login on 20440301 opens shift 1 of day 440301; the shift year comes out as 2044
            // from the date, though 2043 is passed in.
            var r = VALLEVEX.POSShiftManager.PrepareLoginShift(41, 20440301, 2043, now);
            Assert.True(r.Success);
            Assert.Equal(new[] { 1, 440301, 2044, 20440301 }, new[] { r.Shift, r.ShiftDay, r.ShiftYear, r.ShiftIssueDate });
            Assert.Equal(1, VALLEVEX.POSShiftManager.PrepareLoginShift(41, 20440301, 2043, now.AddHours(5)).Shift);
            // At 02:00 the next day (10:00 + 16 h) the shift is still valid, but at 10:00 the next
            // day it is not.
            Assert.True(VALLEVEX.POSShiftManager.ValidateCurrentShift(41, 2044, 440301, 1, now.AddHours(16)).Success);
            Assert.False(VALLEVEX.POSShiftManager.ValidateCurrentShift(41, 2044, 440301, 1, now.AddDays(1)).Success);
            // The next day's login starts at shift 1 of day 440302, and getShift with -1 no longer
            // returns the day 440301 shift.
            var next = VALLEVEX.POSShiftManager.PrepareLoginShift(41, 20440302, 2044, now.AddDays(1));
            Assert.Equal(new[] { 1, 440302 }, new[] { next.Shift, next.ShiftDay });
            Assert.Null(new DAL.POCLSPRD().getShift(2044, 440301, 41, -1));
        }

        [Fact]
        public void Active_promotion_overrides_the_sales_and_minimum_price()
        {
            // 'week' runs from yesterday to tomorrow at 33, and 'old' ended in 2020 at 20; the
            // detail insert gives item 10001 one row in each.
            f.Exec("INSERT INTO STPROHD (PRODESC, FDATE, TDATE) VALUES ('week', @p0, @p1)", Day(1), Day(-1));
            f.Exec("INSERT INTO STPROHD (PRODESC, FDATE, TDATE) VALUES ('old', 20200101, 20200131)");
            f.Exec("INSERT INTO STPRODT (PRONO, ITMCODE, PROPRIC) SELECT PRONO, '10001', CASE PRODESC WHEN 'week' THEN 33 ELSE 20 END FROM STPROHD");
            VALLEVEX.PROMO.LoadPromo();
            item cheese = new Item().ItemQuery("10001");
            VALLEVEX.PROMO.getPromo(cheese);
            // Only the current promotion applies: 33 replaces both prices, and ItemNote2 marks the
            // item.
            Assert.Equal(new[] { 33m, 33m }, new[] { cheese.SalesPrice, cheese.MinPrice });
            Assert.Equal("عرض", cheese.ItemNote2);
            item water = new Item().ItemQuery("6281000000011");
            VALLEVEX.PROMO.getPromo(water);
            Assert.Equal(1m, water.SalesPrice);
        }

        [Fact]
        public void Scale_barcode_gives_the_item_and_the_weighed_quantity()
        {
            item itm = new VALLEVEX.ITEMS().getItem("5510001080007", 1);
            Assert.Equal("جبن أبيض", itm.ItemDescription);
            Assert.Equal(2m, itm.ITMQTY);
        }

        [Fact]
        public void Posted_document_is_reported_and_locked_for_editing()
        {
            int posted = Save(2044, 3, 5, 20440105, 10);
            Save(2044, 3, 6, 20440105, 10, posted: false);
            // With pvedpst on, posted 3/5 cannot be edited and unposted 3/6 can; Can_Edit is
            // called both by header id and by year, movement, book and number.
            VALLEVEX.AppSetting.pvedpst = true;
            Assert.False(VALLEVEX.TransactionsTool.Can_Edit(2044, posted));
            Assert.True(VALLEVEX.TransactionsTool.Can_Edit(2044, 3, 1, 6));
            ToolStripStatusLabel lbl = new ToolStripStatusLabel();
            VALLEVEX.TransactionsTool.JLPostingStatus(lbl, hdDal.getJLPosted(2044, 3, 1, 5));
            Assert.Equal("مرحلة", lbl.Text);
        }

        [Fact]
        public void New_account_number_follows_the_last_child_of_its_parent()
        {
            f.Exec("INSERT INTO AccountsTable (Account_Number, Account_Name, isMain, levelid) VALUES (8000, 'Assets 8', 1, 1)");
            int p = Account(8000);
            f.Exec("INSERT INTO AccountsTable (Account_Number, Account_Name, isMain, levelid, parentid) VALUES (8100, 'Cash 8', 1, 2, @p0), (8200, 'Banks 8', 1, 2, @p0)", p);
            f.Exec("INSERT INTO AccountsTable (Account_Number, Account_Name, levelid, parentid) VALUES (8101, 'Box 8', 3, @p0)", Account(8100));
            VALLEVEX.AppSetting.TrAccLn = 4;
            var chart = new VALLEVEX.Accounting.cAccounts("Co");
            // A new number follows the parent's last child at that level: after 8200 comes 8300,
            // and after leaf 8101 comes 8102. 8200 has no children, so its first main child gets
            // 8210.
            Assert.Equal(8300, chart.GenerateAccountNumber(p, true, 2));
            Assert.Equal(8102, chart.GenerateAccountNumber(Account(8100), false, 3));
            Assert.Equal(8210, chart.GenerateAccountNumber(Account(8200), true, 3));
            // The 50 credited to leaf 8101 appears as the balance of 8000, two levels up.
            Save(2044, 5, 8, 20440108, 50, cr: Account(8101));
            Assert.Equal(50m, chart.getAccountBalance(chart.getAccountsByID(p), 2044));
        }

        [Fact]
        public void Trial_balance_fills_opening_movement_closing_and_totals()
        {
            // The 500 on 20410101 debits 7101 and credits 7201, and the 200 in March goes the
            // other way; the unposted 900 shows in no figure.
            f.Exec("INSERT INTO AccountsTable (Account_Number, Account_Name) VALUES (7101, 'Box 7'), (7201, 'Capital 7')");
            Save(2041, 13, 1, 20410101, 500, Account(7101), Account(7201));
            Save(2041, 5, 9, 20410305, 200, Account(7201), Account(7101));
            Save(2041, 5, 10, 20410306, 900, Account(7201), Account(7101), posted: false);
            var rows = new List<Entity.Accounting.TrailBalance> { new Entity.Accounting.TrailBalance { Account_Number = 7101 },
                new Entity.Accounting.TrailBalance { Account_Number = 7201 }, new Entity.Accounting.TrailBalance { Account_Number = 7000, ISMAIN = true } };
            // For March, 'O' fills the F columns from before FDATE, 'T' fills the movement up to
            // TDATE, and Calcolate_Balance nets the two.
            var rep = new VALLEVEX.Accounting.Report { FDATE = 20410301, TDATE = 20410331 };
            foreach (var r in rows)
            {
                rep.Fill_Balance(2041, r, 'O');
                rep.Fill_Balance(2041, r, 'T');
                rep.Calcolate_Balance(r);
            }
            rep.Calcolate_Totals(rows);
            // 7101 shows an opening debit of 500, a March credit of 200 and a closing debit of
            // 300.
            Assert.Equal(new[] { 0m, 500m, 200m, 0m, 0m, 300m }, new[] { rows[0].FCr, rows[0].FDb, rows[0].TCr, rows[0].TDb, rows[0].BCr, rows[0].BDb });
            Assert.Equal(new[] { 500m, 500m, 200m, 200m, 0m, 0m }, new[] { rows[2].FCr, rows[2].FDb, rows[2].TCr, rows[2].TDb, rows[2].BCr, rows[2].BDb });
            // rows[3] exists only because Calcolate_Totals adds a totals row; its closing 300/300
            // is 7101's debit against 7201's credit.
            Assert.Equal(new[] { 300m, 300m }, new[] { rows[3].BCr, rows[3].BDb });
            var F = new Entity.Accounting.TrailBalance { Account_Number = 7101 };
            // 'F' picks up the 500 only once FDATE is moved back to that entry's date, 20410101.
            rep.Fill_Balance(2041, F, 'F');
            Assert.Equal(0m, F.FDb);
            rep.FDATE = 20410101;
            rep.Fill_Balance(2041, F, 'F');
            Assert.Equal(500m, F.FDb);
        }

        [Fact]
        public void Aging_buckets_what_the_seeded_customer_still_owes_oldest_settled_first()
        {
            int cust = Account(12010001);
            // Credits of 300, 200 and 100 (100, 45 and 10 days ago) and a debit of 250 leave 350
            // owed.
            Save(2042, 7, 1, Day(100), 300, cr: cust);
            Save(2042, 7, 2, Day(45), 200, cr: cust);
            Save(2042, 7, 3, Day(10), 100, cr: cust);
            Save(2042, 5, 1, Day(5), 250, dt: cust);
            var row = Assert.Single(new VALLEVEX.Report.AgingReport(2042).Generate_Report());
            Assert.Equal("عميل آجل", row.AccountName);
            // The 250 settles the oldest debt first: 300 − 250 leaves 50 over 90 days, 200 stays
            // in 31–60, and 100 stays in 0–30.
            Assert.Equal(new[] { 100m, 200m, 0m, 50m, 350m }, new[] { row.P0_30, row.P31_60, row.P61_90, row.Over_90, row.Balance });
        }

        [Fact]
        public void Maintenance_counts_and_lists_the_seeded_faults()
        {
            // 3/1 has a header of 100 over a line of 90; 3/2 balances but uses an unknown item
            // code; 5/1 is unposted; 10/1 has no lines.
            int inv = Save(2043, 3, 1, 20430101, 100);
            dtDal.Save(new TransactionDT { Transaction_ID = inv, Operation_ID = 3, ISSYEAR = 2043, Item_ID = 1, Item_Code = "6281000000011", Item_qty = 90, Unit_Qty = 1, Item_Total = 90 });
            int ok = Save(2043, 3, 2, 20430101, 15);
            dtDal.Save(new TransactionDT { Transaction_ID = ok, Operation_ID = 3, ISSYEAR = 2043, Item_ID = 1, Item_Code = "BAD-CODE", Item_qty = 1, Unit_Qty = 1, Item_Total = 15 });
            Save(2043, 5, 1, 20430102, 10, posted: false);
            Save(2043, 10, 1, 20430103, 10);
            Assert.Equal(3, VALLEVEX.Maintenance.getErrorsCount(2043));
            // Only 3/1, 5/1 and 10/1 are listed; 3/2 shows up in the item-code list instead.
            Assert.Equal(new[] { "3/1", "5/1", "10/1" }, VALLEVEX.Maintenance.ListErrList(2043).Select(o => Get(o, "opid") + "/" + Get(o, "id")));
            Assert.Contains(VALLEVEX.Maintenance.getItemsCodeErrList(), o => Get(o, "code").ToString() == "BAD-CODE" && Convert.ToInt32(Get(o, "pid")) == 1);
            // getItemsCodeErr takes no year, so rows from other tests can add to it; hence the
            // check is at least 1.
            Assert.True(VALLEVEX.Maintenance.getItemsCodeErr() >= 1);
        }

        [Fact]
        public void User_log_row_is_written_with_the_servers_time()
        {
            VALLEVEX.UserLog.Create(new UserLogs { UserID = 1, MCNO = "9", Action_ID = 2, Form_Title = "frmTransfare", LogNote = "log-41" });
            // The note log-41 picks this row out from any other rows of user 1 today, and Date
            // must be today as yyyy-MM-dd.
            var row = Assert.Single(new DAL.Reports.UserLog().getLogReport(1, Day(0), Day(0)), o => Get(o, "Note").ToString() == "log-41");
            Assert.Equal("حفظ", Get(row, "Action_Desc"));
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Get(row, "Date"));
        }
    }
}

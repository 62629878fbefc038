/*
 * Checks the pricing, default account, credit, stock, return, cost popup, shift and reservation
 * rules of the VALLEVEX tools against the shared database. Each test first writes its own rows
 * through three helpers. Doc saves a posted header and returns its ID, Line attaches a one-unit
 * detail line to such an ID, and Account inserts an account and returns its generated ID. The test
 * then calls the tool and compares its results. The class is in the "db" collection, so its tests
 * never run alongside the other database tests, and the rows and static settings one test leaves
 * behind are still there for the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Entity;
using VALLEVEX;
using Xunit;
using cAccounts = Entity.Accounting.cAccounts;
using AppSetting = VALLEVEX.AppSetting;

namespace ZalveRix.Tests
{
    /// <summary>
    /// The invoice, credit, stock, return, shift and voucher rules of 007 on the stand-in. Rows use
    /// the years 2045 and 2046, the machine 42 and the accounts 91xx and 92xx.
    /// </summary>
    [Collection("db")]
    public class RulesTests
    {
        private readonly DatabaseFixture f;
        private readonly DAL.TransactionsHD hdDal = new DAL.TransactionsHD();

        /// <summary>
        /// xUnit builds a new instance for every test, so the stored settings are read back into
        /// AppSetting before each one.
        /// </summary>
        public RulesTests(DatabaseFixture f)
        {
            this.f = f;
            // Set first, so that the settings load below works on the fixture's database.
            GSingleTone.db = f.db;
            AppSetting.Load_Settings();
        }

        /// <summary>Closes the toasts this thread showed, so that no window outlives its test.</summary>
        public static void CloseToasts()
        {
            // Toasts are recognised as top-most borderless forms. ToList takes a copy first,
            // because closing a form removes it from Application.OpenForms and would break an
            // enumeration of that collection.
            foreach (Form t in Application.OpenForms.Cast<Form>().Where(x => x.TopMost && x.FormBorderStyle == FormBorderStyle.None).ToList())
                t.Close();
        }

        /// <summary>
        /// Dates are yyyyMMdd integers, so date / 10000 leaves the four-digit year that goes into
        /// issyear. Every header is posted, on book 1, company 1 and machine "42", and dt, cr and
        /// cust stay 0 unless given. The value Save returns is what Line takes as the
        /// Transaction_ID.
        /// </summary>
        private int Doc(int op, int no, int date, decimal amount, int dt = 0, int cr = 0, int cust = 0)
        {
            return hdDal.Save(new Entity.TransactionsHD { issyear = date / 10000, Operation_ID = op, Book_ID = 1, Company_No = 1, Transaction_No = no, Transaction_Dates = date,
                Transaction_Amount = amount, Dt_Account_ID = dt, Cr_Account_ID = cr, Customer_ID = cust, IsPosted = true, MCNO = "42" });
        }

        /// <summary>
        /// Looks the item up by its code and saves one unit of it at the given price. Unit_Qty is
        /// copied from the QtyinUnite of the item found.
        /// </summary>
        private void Line(int tr, int op, int date, string code, decimal price)
        {
            item i = new DAL.Item().ItemQuery(code);
            new DAL.TransactionsDT().Save(new TransactionDT { Transaction_ID = tr, Operation_ID = op, ISSYEAR = date / 10000, ISSDAT = date, Item_ID = i.ID, Item_Code = code, Item_qty = 1, Unit_Qty = i.QtyinUnite, Item_Price = price });
        }

        /// <summary>
        /// Inserts the account with CR_ALLOW and CR_LMT taken from allow and limit, then reads it
        /// back by number to learn the ID the database gave it. The number must therefore not
        /// already be used by another row.
        /// </summary>
        private int Account(int number, bool allow = false, decimal limit = 0)
        {
            f.Exec("INSERT INTO AccountsTable (Account_Number, Account_Name, CR_ALLOW, CR_LMT) VALUES (@p0, 'A', @p1, @p2)", number, allow, limit);
            return new DAL.Accounting.Accounts().getAccount(new cAccounts { Account_Number = number }).Account_ID;
        }

        [Fact]
        public void Line_price_default_account_and_minimum_price_follow_the_movement()
        {
            // Stores a line at 27 on operation 1 for code 10001 and one at 0.6 on operation 26 for
            // the other barcode, so the price lookups below have movements to find.
            Line(Doc(1, 1, 20450101, 27), 1, 20450101, "10001", 27);
            Line(Doc(26, 1, 20450102, 0.6m), 26, 20450102, "6281000000011", 0.6m);
            InvoiceTools it = new InvoiceTools();
            item cheese = new DAL.Item().ItemQuery("10001"), carton = new DAL.Item().ItemQuery("6281000000028");
            // The seven calls are compared in order with the seven expected prices after rounding
            // to two places. The first returns the 27 just stored on operation 1, and the last, on
            // operation 5, is expected to give 0.
            Assert.Equal(new[] { 27m, 7.2m, 11m, 10.5m, 7.2m, 25m, 0m }, new[] { it.getInvoicePirce(cheese, 1, null), it.getInvoicePirce(carton, 26, ""),
                it.getInvoicePirce(carton, 3, null), it.getInvoicePirce(carton, 7, "HSPrice"), it.getInvoicePirce(carton, 4, "PurchasePrice"),
                it.getInvoicePirce(cheese, 8, null), it.getInvoicePirce(cheese, 5, null) }.Select(d => Math.Round(d, 2)));

            // Only the debit and credit fields are set. Operation 1 is expected to take the debit
            // side (ID 1) with allow true, operation 3 the credit side (ID 2) with allow false,
            // and operation 13 neither, giving Account_ID 0.
            var book = new Entity.Book.BooksAccount { Db_ID = 1, Db_Acc_No = 10, Cr_ID = 2, Cr_Acc_No = 20 };
            Assert.Equal(1, it.getDefaultAccount(book, 1, out bool allow).Account_ID);
            Assert.True(allow);
            Assert.Equal(2, it.getDefaultAccount(book, 3, out allow).Account_ID);
            Assert.False(allow);
            Assert.Equal(0, it.getDefaultAccount(book, 13, out allow).Account_ID);

            // Promotions are loaded before asking for the minimum price of three of one barcode
            // and two of the other; both lines carry Item_ID 1.
            PROMO.LoadPromo();
            var lines = new List<TransactionDT> { new TransactionDT { Item_ID = 1, Item_Code = "6281000000011", Item_qty = 3 }, new TransactionDT { Item_ID = 1, Item_Code = "6281000000028", Item_qty = 2 } };
            Assert.Equal(22.7m, it.getMinItemsPrice(lines));
        }

        [Fact]
        public void Credit_limit_counts_the_new_invoice_and_a_deposit_customer_may_spend_what_it_paid_in()
        {
            // Account 9101 allows credit up to 1000 and gets an 800 invoice on operation 7 on its
            // credit side. Account 9102 allows no credit and gets a 100 operation-5 document on
            // its debit side.
            int limited = Account(9101, true, 1000), cash = Account(9102);
            Doc(7, 1, 20450201, 800, cr: limited);
            Doc(5, 1, 20450202, 100, dt: cash);
            // Turns the balance check on before any of the calls below.
            AppSetting.CRBLC = true;
            cAccounts acc = new DAL.Accounting.Accounts().getAccount(limited), acc2 = new DAL.Accounting.Accounts().getAccount(cash);
            Assert.True(InvoiceTools.Can_Select_Account(acc, 7, 'A', 2045));
            // Worked limit: the 800 already on the account plus 150 is 950, inside 1000, while
            // plus 300 is 1100, over it. So the amount being saved is counted together with the
            // balance.
            Assert.True(InvoiceTools.Check_Account_Balance_BeforeSave(acc, 7, 'A', 2045, 150));
            Assert.False(InvoiceTools.Check_Account_Balance_BeforeSave(acc, 7, 'A', 2045, 300));
            Assert.True(InvoiceTools.Can_Select_Account(acc2, 7, 'A', 2045));
            // The account without credit can still be chosen, but it refuses even an amount of 1.
            Assert.False(InvoiceTools.Check_Account_Balance_BeforeSave(acc2, 7, 'A', 2045, 1));
            Doc(7, 2, 20450203, 400, cr: limited);
            // acc was read before this 400 invoice, so this refusal, with 1200 now against 1000,
            // shows the balance is taken from the database at call time. Operation 3 on the same
            // account is still allowed.
            Assert.False(InvoiceTools.Can_Select_Account(acc, 7, 'A', 2045));
            Assert.True(InvoiceTools.Can_Select_Account(acc, 3, 'A', 2045));

            int main = Account(9100);
            // MCustAcc holds the number of account 9100. Customer 77 paid 500 into it and spent
            // 200, leaving 300, so 300 passes and 301 fails. On account 9102, which MCustAcc does
            // not name, even 5000 passes.
            AppSetting.MCustAcc = "9100";
            Doc(5, 2, 20450204, 500, dt: main, cust: 77);
            Doc(7, 3, 20450205, 200, cr: main, cust: 77);
            Assert.True(CustomersTools.Check_Customer_Limit(2045, main, 77, 300));
            Assert.False(CustomersTools.Check_Customer_Limit(2045, main, 77, 301));
            Assert.True(CustomersTools.Check_Customer_Limit(2045, cash, 77, 5000));
        }

        [Fact]
        public void Stock_rules_and_returns_are_measured_in_base_units()
        {
            // With ZEROSTOCK on, operations 3, 7 and 21 are expected to be stock-checked and 2 and
            // 4 not. PURRETSTK then adds operation 27.
            AppSetting.ZEROSTOCK = true;
            Assert.Equal(new[] { true, true, true, false, false }, new[] { 3, 7, 21, 2, 4 }.Select(InvoiceTools.CheckStockByMOVMNT));
            AppSetting.PURRETSTK = true;
            Assert.True(InvoiceTools.CheckStockByMOVMNT(27));
            // An ordinary item with 5 in stock may take 5 but not 6. A service item passes
            // whatever its stock, and with ZEROSTOCK off even stock 0 passes for 6.
            Assert.True(InvoiceTools.CheckStock(3, new item { Stock = 5 }, 5));
            Assert.False(InvoiceTools.CheckStock(3, new item { Stock = 5 }, 6));
            Assert.True(InvoiceTools.CheckStock(3, new item { isService = true }, 6));
            Assert.True(InvoiceTools.CheckStock(3, 3, 1, 100));
            AppSetting.ZEROSTOCK = false;
            Assert.True(InvoiceTools.CheckStock(3, new item { Stock = 0 }, 6));
            // Closes any toast the checks above left open before the return checks begin.
            CloseToasts();

            // Quantities count in base units, Item_qty × Unit_Qty. Item 1 was sold as 2 × 12 = 24
            // and 10 were returned before, leaving 14. The new return asks for 1 × 12 + 3 × 1 =
            // 15, so item 1 is flagged. Item 2 asks for 1 of the 1 sold and passes, while item 3
            // never appears in the source and is flagged.
            var source = new List<TransactionDT> { new TransactionDT { Item_ID = 1, Item_qty = 2, Unit_Qty = 12 }, new TransactionDT { Item_ID = 2, Item_qty = 1, Unit_Qty = 1 } };
            var before = new List<TransactionsReturns> { new TransactionsReturns { Item_ID = 1, Qty = 10, QtyCnt = 1 } };
            var now = new List<TransactionDT> { new TransactionDT { Item_ID = 1, Item_qty = 1, Unit_Qty = 12 }, new TransactionDT { Item_ID = 1, Item_qty = 3, Unit_Qty = 1 },
                new TransactionDT { Item_ID = 2, Item_qty = 1, Unit_Qty = 1 }, new TransactionDT { Item_ID = 3, Item_qty = 1, Unit_Qty = 1 } };
            Assert.Equal(new[] { 1, 3 }, InvoiceTools.CheckItemsToReturn(source, before, now).Select(l => l.Item_ID));
            // Dropping the 3-unit line leaves 12 of item 1, within the 14, so only item 3 remains
            // flagged.
            now.RemoveAt(1);
            Assert.Equal(new[] { 3 }, InvoiceTools.CheckItemsToReturn(source, before, now).Select(l => l.Item_ID));
        }

        [Fact]
        public void Cost_toast_shows_prices_with_VAT_and_the_accounts_last_sales_price()
        {
            int acc = Account(9103);
            // A sale on operation 7 at 42, credited to the account, gives that account a last
            // sales price for the popup.
            Line(Doc(7, 4, 20450301, 42, cr: acc), 7, 20450301, "10001", 42);
            InvoiceTools.ShowPopCost("10001", 1, 0, acc, true);
            // The toast is the most recently opened form and holds its text in its first control.
            // It is read before CloseToasts closes it.
            string text = Application.OpenForms.Cast<Form>().Last().Controls[0].Text;
            CloseToasts();
            // 48.30 is the last sales price 42 with 15% added; 40.25 and 28.75 are likewise 35 and
            // 25 with 15% added.
            Assert.Contains("40.25", text);
            Assert.Contains("28.75", text);
            Assert.Contains("48.30", text);
        }

        [Fact]
        public void Day_close_mode_refuses_a_closed_day_and_a_day_left_open()
        {
            // POCLSDAY turns the day-close mode on, and Lang 'E' makes the messages compared below
            // English. Lang is static and is set back to '\0' at the end.
            AppSetting.POCLSDAY = true;
            VALLEVEX.POSTools.Lang = 'E';
            DateTime now = new DateTime(2045, 3, 1, 10, 0, 0);
            // The first login of a day opens shift 1. ShiftDay is the login date without its first
            // two digits, and ShiftYear is the value passed in.
            var r = POSShiftManager.PrepareLoginShift(42, 20450301, 1466, now);
            Assert.Equal(new[] { 1, 450301, 1466 }, new[] { r.Shift, r.ShiftDay, r.ShiftYear });
            Assert.True(POSShiftManager.ValidateCurrentShift(42, 1466, 450301, 1, now).Success);
            // getPOSDAT with 2 now gives the day just opened.
            Assert.Equal(20450301, VALLEVEX.POSTools.getPOSDAT(2, "42"));
            // A login on the next day is refused while the earlier day is still open.
            Assert.Equal("Sorry .. There is Opened Day before this Date ", POSShiftManager.PrepareLoginShift(42, 20450302, 1466, now.AddDays(1)).Message);
            // Once the day is marked closed in the table, both the shift check and a new login on
            // that day are refused, and getPOSDAT gives the same day for 1 and 2.
            f.Exec("UPDATE POCLSDAY SET CLOSED = 1 WHERE MCNO = '42' AND shftDAY = 450301");
            Assert.False(POSShiftManager.ValidateCurrentShift(42, 1466, 450301, 1, now).Success);
            Assert.Equal("Sorry .. This Date is Closed", POSShiftManager.PrepareLoginShift(42, 20450301, 1466, now).Message);
            Assert.Equal(VALLEVEX.POSTools.getPOSDAT(1, "42"), VALLEVEX.POSTools.getPOSDAT(2, "42"));

            // Given as the string "P-42", the machine does not validate.
            Assert.False(POSShiftManager.ValidateCurrentShift("P-42", 1466, 450301, 1, now).Success);
            AppSetting.POCLSDAY = false;
            AppSetting.POAUTOSFT = true;
            AppSetting.PODAYEND = 30;
            Assert.Throws<InvalidOperationException>(() => POSShiftManager.PrepareLoginShift(42, 20450301, 2045, now));
            VALLEVEX.POSTools.Lang = '\0';
        }

        [Fact]
        public void Reservation_note_and_voucher_post_the_earnest_and_the_sale_and_a_cancellation_reverses_them()
        {
            // The three static accounts of ReservationsTools point at fresh accounts. They are put
            // back to 0 at the end so later tests do not post to them.
            ReservationsTools.Box_Account_ID = Account(9201);
            int cust = ReservationsTools.Customer_Account_ID = Account(9202);
            ReservationsTools.Sales_Account_ID = Account(9203);
            var notes = new VALLEVEX.Accounting.Notes { MCNO = "42", Company_No = 1, ISSYEAR = 2046, UserInfo = new User { ID = 1 }, VAT_ACC_ID = Account(9204) };
            var hd = new Entity.Reservations.cReservationsHD { Reservation_No = 31, Reservation_Date = new DateTime(2046, 2, 3), Customer = new Customer { Customer_Name = "R" },
                Reservation_Earnest = 300, Reservation_Amount = 1000, VATLIN = 150, Cash_Amount = 300 };
            // The note for a new reservation writes one operation-5 document referenced by
            // reservation 31. It credits the box and debits the customer with the 300 earnest on
            // the reservation date. It also writes operation-12 vouchers of 1150, 1000 and 150:
            // the amount plus VAT, the amount, and the VAT.
            notes.Create_Reservation_Note(hd, true);
            var note = Assert.Single(hdDal.getHDByRef(2046, 5, 2, 31));
            Assert.Equal(new[] { ReservationsTools.Box_Account_ID, cust, 20460203 }, new[] { note.Cr_Account_ID, note.Dt_Account_ID, note.Transaction_Dates });
            Assert.Equal(300m, note.Transaction_Amount);
            Assert.Equal(new[] { 1150m, 1000m, 150m }, hdDal.getHDByRef(2046, 12, 2, 31).Select(v => v.Transaction_Amount));

            // The cancellation adds three more vouchers, six in all. The customer then has 1450,
            // that is 1150 + 300, on both the debit and the credit side.
            notes.Create_Reservation_Note(hd, false);
            Assert.Equal(6, hdDal.getHDByRef(2046, 12, 2, 31).Count);
            cAccounts bal = new DAL.Accounting.cReports().getAccountBalance(2046, cust, 'A');
            Assert.Equal(new[] { 1450m, 1450m }, new[] { bal.Debit, bal.Credit });

            // A receipt paid by method 4 is expected to credit the BANKTRACC account 55 and debit
            // the selected customer, with all 150 as transfer and nothing as cash.
            NotesTool.Selectable_Account = new cAccounts { Account_ID = cust };
            AppSetting.BANKTRACC = new cAccounts { Account_ID = 55 };
            var receipt = new Entity.TransactionsHD { Operation_ID = 5, Transaction_Amount = 150 };
            NotesTool.Set_Account_PaymentMethod(receipt, new Entity.PaymentMethods.cPaymentMethods { Method_ID = 4 });
            Assert.Equal(new[] { 55m, cust, 150m, 0m }, new[] { receipt.Cr_Account_ID, receipt.Dt_Account_ID, receipt.Transfare_Amount, receipt.Cash_Amount });
            var payment = new Entity.TransactionsHD { Operation_ID = 6, Transaction_Amount = 80 };
            // In the simple form, a payment by method 2 debits the default box and credits the
            // customer. IS_Simple_Form is static and is switched off again right after.
            NotesTool.IS_Simple_Form = true;
            NotesTool.Default_User_BOX = ReservationsTools.Box_Account_ID;
            NotesTool.Set_Account_PaymentMethod(payment, new Entity.PaymentMethods.cPaymentMethods { Method_ID = 2 });
            NotesTool.IS_Simple_Form = false;
            Assert.Equal(new[] { cust, ReservationsTools.Box_Account_ID }, new[] { payment.Cr_Account_ID, payment.Dt_Account_ID });

            // an earnest paid by transfer goes to the bank even when the user has a box of his own
            notes.UserInfo.Box_Acc_ID = Account(9205);
            // A new reservation number, so its earnest note is found on its own.
            hd.Reservation_No = 32;
            hd.Transfare_Amount = 300;
            notes.Create_Reservation_Note(hd, true);
            Assert.Equal(55, Assert.Single(hdDal.getHDByRef(2046, 5, 2, 32)).Cr_Account_ID);
            ReservationsTools.Box_Account_ID = ReservationsTools.Customer_Account_ID = ReservationsTools.Sales_Account_ID = NotesTool.Default_User_BOX = 0;
        }
    }
}

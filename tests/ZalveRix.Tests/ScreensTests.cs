/*
 * Drives the transfer, POS report, about, registration and database-update screens by calling
 * their non-public handlers through reflection. Each test then checks the on-screen text, the
 * saved rows and the stock levels in the shared test database. The constructor runs before every
 * test and resets the static session and settings to year 2048 on machine 51. It seeds warehouses,
 * an item and POS headers once per process. Two tests start stub executables under mono, read the
 * port each one reports, and kill them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DBCreator.GUI;
using DBCreator.VALLEVEX;
using GUIPOS.GUI.Reports;
using POS.Reports;
using Xunit;
using ZalveRix.GUI.Transactions;

namespace ZalveRix.Tests
{
    /// <summary>
    /// The screens that the main window opens, driven through their own handlers as a user's
    /// clicks would. Their documents are of year 2048 on machine 51, warehouses 51 and 52.
    /// </summary>
    [Collection("db")]
    public class ScreensTests
    {
        /// <summary>
        /// Static so that seeding survives across the separate instances xUnit creates for each
        /// test; the lock below guards it.
        /// </summary>
        private static bool seeded;
        /// <summary>
        /// Fixture shared by the "db" collection, whose tests xUnit does not run in parallel with
        /// each other.
        /// </summary>
        private readonly DatabaseFixture f;

        /// <summary>
        /// Runs before every test, so the session values that some tests change (year, machine) are
        /// restored each time; only the seeding is done once.
        /// </summary>
        public ScreensTests(DatabaseFixture f)
        {
            this.f = f;
            // Both static database holders point at the fixture's database, so code reading either
            // one uses it.
            VALLEVEX.GSingleTone.db = cUserCookie.db = f.db;
            VALLEVEX.GSingleTone.LANG = 'A';
            VALLEVEX.GSingleTone.getCompanyInfo();
            // Settings are loaded first and then the two print values are overwritten, so the
            // loaded values cannot replace them.
            VALLEVEX.AppSetting.Load_Settings();
            VALLEVEX.AppSetting.prtdlg = false;
            VALLEVEX.MCSetting.rptThPrt = "PDF";
            cUserCookie.componyInfo = new Entity.ComponyInfo { Company_No = 1 };
            // CurrDate 20480110 and shift day 480110 match the seeded headers, which are dated
            // 20480110 and nearly all carry shift day 480110.
            cUserCookie.Year = 2048; cUserCookie.CurrDate = 20480110; cUserCookie.MCNO = "51"; cUserCookie.Lang = 'A';
            cUserCookie.UserObj = new Entity.User { ID = 1, Full_Name = "admin" };
            cUserCookie.Shift = new Entity.POCLSPRD { Shift = 1, shftDAY = 480110 };
            VALLEVEX.cPermissionsTool.UserPermissionList = new DAL.Users().getPermissions(1);
            // Locking on the type stops two constructors from seeding at once; the early return
            // still leaves the session set up above.
            lock (typeof(ScreensTests))
            {
                if (seeded) return;
                seeded = true;
                f.Exec("INSERT INTO Wherehouses (wh_no, wh_desc) VALUES (51, N'WH 51'), (52, N'WH 52')");
                f.Exec("INSERT INTO ItemsTable (ItemDescription, ItemBPrice) VALUES (N'Screens item', 2.5)");
                // SELECT MAX(Item_ID) ties barcode SCR51 to the item just inserted, the one with
                // the highest ID.
                f.Exec("INSERT INTO Barcodes (Item_ID, barcode, Unit_ID, QtyinUnite) SELECT MAX(Item_ID), 'SCR51', 1, 1 FROM ItemsTable");
                DAL.TransactionsHD hd = new DAL.TransactionsHD();
                // Machine 51 headers: two of operation 5 on shift 1 (100 split 60 cash and 40
                // card, and 50 by transfer), one of operation 6 for 30 on shift 2, and one of
                // operation 5 for 7 cash dated 20480110 but with shift day 480105.
                foreach (var t in new[] { new { op = 5, no = 1, amt = 100m, cash = 60m, card = 40m, tr = 0m, shift = 1 },
                    new { op = 5, no = 2, amt = 50m, cash = 0m, card = 0m, tr = 50m, shift = 1 }, new { op = 6, no = 1, amt = 30m, cash = 0m, card = 0m, tr = 0m, shift = 2 }, new { op = 5, no = 3, amt = 7m, cash = 7m, card = 0m, tr = 0m, shift = 0 } })
                    hd.Save(new Entity.TransactionsHD { issyear = 2048, Operation_ID = t.op, Book_ID = 1, Company_No = 1, Transaction_No = t.no, Transaction_Dates = 20480110,
                        Transaction_Amount = t.amt, Cash_Amount = t.cash, Card_Amount = t.card, Transfare_Amount = t.tr, MCNO = "51", shiftDAY = t.shift == 0 ? 480105 : 480110, shift = t.shift });
                // Till 53 sold 100 + 15 VAT in cash and took 20 + 3 back.
                foreach (var t in new[] { new { op = 3, amt = 100m, vat = 15m }, new { op = 4, amt = 20m, vat = 3m } })
                    hd.Save(new Entity.TransactionsHD { issyear = 2048, Operation_ID = t.op, Book_ID = 1, Company_No = 1, Transaction_No = 1, Transaction_Dates = 20480110,
                        Transaction_Amount = t.amt, VATLIN = t.vat, Transaction_Total = t.amt + t.vat, Cash_Amount = t.amt + t.vat, MCNO = "53", shiftDAY = 480110, shift = 1 });
            }
        }

        private static T Field<T>(object frm, string name)
        {
            // Reads a private instance field by name; GetField returns null for a wrong name, so
            // the call then throws NullReferenceException.
            return (T)frm.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        private static void Click(object frm, string handler, object sender = null, EventArgs e = null)
        {
            // Invokes a private handler with (sender, e), using EventArgs.Empty when e is null;
            // exceptions from the handler arrive wrapped in TargetInvocationException.
            frm.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { sender, e ?? EventArgs.Empty });
        }

        private static string[] Totals(Form frm)
        {
            // Order is cash, card, transfer, net; the report tests compare against arrays in this
            // order.
            return new[] { "txtCashTotal", "txtCardTotal", "txtTransfare", "txtNet" }.Select(n => Field<TextBox>(frm, n).Text).ToArray();
        }

        // Types into a box and presses Enter on it.
        private static void Enter(frmTransfare frm, string box, string text, string handler)
        {
            TextBox txt = Field<TextBox>(frm, box);
            txt.Text = text;
            // The box goes as sender and Return as the key, as a real Enter press on that box
            // would send.
            Click(frm, handler, txt, new KeyEventArgs(Keys.Return));
        }

        private static void Operation(frmTransfare frm, string button)
        {
            // Form_Operation is public and takes the pressed button as sender, so the button field
            // itself is passed.
            frm.Form_Operation(Field<Button>(frm, button), EventArgs.Empty);
        }

        private static int LastTransfer()
        {
            // Highest transfer number of year 2048, book 1, machine 51; the first test expects 0
            // before anything is saved.
            return new DAL.TransactionsHD().getMaxMin(2048, 22, 1, "51", 1).Max;
        }

        private static decimal[] Stock(int item)
        {
            // Index 0 is warehouse 51, the source in these tests; index 1 is warehouse 52, the
            // destination.
            return new[] { new DAL.Item().getItemStock(51, item), new DAL.Item().getItemStock(52, item) };
        }

        // Machine 51 holds no transfer of 2048 until this test saves the first one.
        [Fact]
        public void Transfer_is_entered_saved_browsed_and_its_voucher_printed()
        {
            Assert.Equal(0, LastTransfer());
            frmTransfare frm = new frmTransfare();
            frm.Show();
            Operation(frm, "btnNew");
            // Browsing to the first record before anything is saved leaves the line list empty.
            Click(frm, "Navegate", Field<Button>(frm, "btnFirstRecord"));
            Assert.Empty(Field<List<Entity.TransactionDT>>(frm, "SLST"));
            Operation(frm, "btnNew");
            Enter(frm, "txtSWHNO", "51", "Fill_Wherehouse");
            Enter(frm, "txtDWHNO", "52", "Fill_Wherehouse");
            Field<TextBox>(frm, "txtTitle").Text = "to the shop";
            // The same item is entered twice, with quantities 4 then 6, giving two lines.
            foreach (string qty in new[] { "4", "6" })
            {
                Enter(frm, "txtITMCODE", "SCR51", "txtITMCODE_KeyDown");
                Enter(frm, "txtITMQTY", qty, "txtITMQTY_KeyDown");
            }
            // (4 + 6) × 2.5 item price = 25.00.
            Assert.Equal("25.00", Field<TextBox>(frm, "txtTotal").Text);
            // The lines' grid keeps its format through each add: the line number stays hidden.
            Assert.False(Field<DataGridView>(frm, "dgTransactionsDT").Columns["INVLN"].Visible);
            Operation(frm, "btnSave");
            // The transfer just saved is now the highest number on machine 51.
            int no = LastTransfer();
            int itm = new DAL.Item().ItemQuery("SCR51").ID;
            // Ten units leave warehouse 51 and arrive in 52: -10 and +10.
            Assert.Equal(new[] { -10m, 10m }, Stock(itm));
            Click(frm, "Navegate", Field<Button>(frm, "btnFirstRecord"));
            Assert.Equal(no.ToString(), Field<TextBox>(frm, "txtTransactionNo").Text);
            Assert.Equal(2, Field<List<Entity.TransactionDT>>(frm, "SLST").Count);
            frm.Close();

            frm = new frmTransfare();
            frm.Show();
            // A freshly opened screen shows the last transfer, the one just saved, with its
            // warehouses and title.
            Assert.Equal(no.ToString(), Field<TextBox>(frm, "txtTransactionNo").Text);
            Assert.Equal(new[] { "51", "52", "to the shop" }, new[] { "txtSWHNO", "txtDWHNO", "txtTitle" }.Select(n => Field<TextBox>(frm, n).Text));
            Assert.Equal(2, Field<DataGridView>(frm, "dgTransactionsDT").Rows.Count);
            // The print goes to PDF without a dialog because of the settings made in the
            // constructor; its text must hold "WH 52:52".
            string pdf = Printed.Pdf(() => Operation(frm, "btnPrint"));
            Assert.Contains("WH 52:52", pdf);

            // A stored line is deleted with its incoming twin, then the transfer is saved again.
            // The current row is the first, the line of 4.
            Operation(frm, "btnEdit");
            // Double-click takes the current row and the delete handler then removes it.
            Click(frm, "dgTransactionsDT_DoubleClick");
            Click(frm, "btnSDelete_Click");
            // Stock moves on the delete itself, before saving: 10 − 4 = 6 each way.
            Assert.Equal(new[] { -6m, 6m }, Stock(itm));
            Operation(frm, "btnSave");
            Entity.TransactionsHD hd = new DAL.TransactionsHD().getHD(2048, 22, 1, no);
            // 6 × 2.5 = 15.00, both on screen and in the stored header.
            Assert.Equal("15.00", Field<TextBox>(frm, "txtTotal").Text);
            Assert.Equal(15m, hd.Transaction_Amount);
            // The remaining line is stored twice under the header: operation 23 on warehouse 51
            // and operation 24 on warehouse 52, each of quantity 6.
            Assert.Equal(new[] { "23:51:6", "24:52:6" }, new[] { 23, 24 }.SelectMany(op => new DAL.TransactionsDT().getTransactionDetails(hd.Transaction_ID, op))
                .Select(d => d.Operation_ID + ":" + d.WH_NO + ":" + d.Item_qty.ToString("0")));
            // Saving after the delete does not move stock a second time.
            Assert.Equal(new[] { -6m, 6m }, Stock(itm));
            frm.Close();

            // Opened on its number, the transfer browses as well.
            frm = new frmTransfare(2048, 22, 1, no);
            frm.Show();
            // From the opened transfer, the last-record button lands on it again, since it is the
            // latest.
            Click(frm, "Navegate", Field<Button>(frm, "btnLastRecord"));
            Assert.Equal(no.ToString(), Field<TextBox>(frm, "txtTransactionNo").Text);
            frm.Close();
        }

        // A transfer of 2047 on machine 54, opened on its number in 2048, is edited in its own year; a line
        // whose cost box was cleared is added at cost 0.
        [Fact]
        public void Transfer_of_a_past_year_is_saved_in_its_year()
        {
            // A separate item, SCR47, so this test's stock starts from zero regardless of SCR51.
            f.Exec("INSERT INTO ItemsTable (ItemDescription, ItemBPrice) VALUES (N'Past item', 2.5)");
            f.Exec("INSERT INTO Barcodes (Item_ID, barcode, Unit_ID, QtyinUnite) SELECT MAX(Item_ID), 'SCR47', 1, 1 FROM ItemsTable");
            // Year and machine are changed in the static session; the constructor restores them
            // for the next test.
            cUserCookie.Year = 2047; cUserCookie.MCNO = "54";
            frmTransfare frm = new frmTransfare();
            // The local function captures the variable frm, not its value, so after frm is
            // reassigned below it drives the second form.
            void New(string qty)
            {
                Operation(frm, "btnNew");
                Enter(frm, "txtSWHNO", "51", "Fill_Wherehouse");
                Enter(frm, "txtDWHNO", "52", "Fill_Wherehouse");
                Enter(frm, "txtITMCODE", "SCR47", "txtITMCODE_KeyDown");
                Enter(frm, "txtITMQTY", qty, "txtITMQTY_KeyDown");
                Operation(frm, "btnSave");
            }
            frm.Show();
            New("2");
            frm.Close();
            // Number of the 2047 transfer just saved on machine 54.
            int no = new DAL.TransactionsHD().getMaxMin(2047, 22, 1, "54", 1).Max;

            // The session returns to 2048 while the transfer opened next stays of 2047.
            cUserCookie.Year = 2048;
            VALLEVEX.AppSetting.whtrpric = true;
            frm = new frmTransfare(2047, 22, 1, no);
            frm.Show();
            Operation(frm, "btnEdit");
            Enter(frm, "txtITMCODE", "SCR47", "txtITMCODE_KeyDown");
            // Emptying the cost box makes the new line cost 0, so the header amount stays 2 × 2.5
            // = 5.
            Field<TextBox>(frm, "txtITMCST").Text = "";
            Enter(frm, "txtITMQTY", "3", "txtITMQTY_KeyDown");
            Operation(frm, "btnSave");
            Assert.Equal(5m, new DAL.TransactionsHD().getHD(2047, 22, 1, no).Transaction_Amount);
            Assert.Equal(no.ToString(), Field<TextBox>(frm, "txtTransactionNo").Text);
            Assert.Equal(2, Field<List<Entity.TransactionDT>>(frm, "SLST").Count);
            // 2 + 3 = 5 units moved, though only the first line carried a cost.
            Assert.Equal(new[] { -5m, 5m }, Stock(new DAL.Item().ItemQuery("SCR47").ID));
            // A new transfer made there is of 2048, and the screen shows it once saved.
            New("1");
            Assert.Equal(new DAL.TransactionsHD().getMaxMin(2048, 22, 1, "54", 1).Max.ToString(), Field<TextBox>(frm, "txtTransactionNo").Text);
            Assert.Single(Field<List<Entity.TransactionDT>>(frm, "SLST"));
            Assert.Equal(new[] { -6m, 6m }, Stock(new DAL.Item().ItemQuery("SCR47").ID));
            frm.Close();
        }

        [Fact]
        public void Transfer_without_lines_is_refused()
        {
            int before = LastTransfer();
            frmTransfare frm = new frmTransfare();
            frm.Show();
            Operation(frm, "btnNew");
            Enter(frm, "txtSWHNO", "51", "Fill_Wherehouse");
            Enter(frm, "txtDWHNO", "52", "Fill_Wherehouse");
            Operation(frm, "btnSave");
            // No new number appears, so nothing was saved.
            Assert.Equal(before, LastTransfer());
            frm.Close();
        }

        [Fact]
        public void POS_day_and_shift_reports_total_the_payments_and_print_them()
        {
            frmDayReport day = new frmDayReport(2);
            day.Show();
            // The expected figures match the seeded machine 51 rows: cash 60 − 30 = 30, card 40,
            // transfer 50, net 100 + 50 − 30 = 120; the 7 of shift day 480105 is left out.
            Assert.Equal(new[] { "30.00", "40.00", "50.00", "120.00" }, Totals(day));
            Assert.Contains("120.00", Printed.Pdf(() => Click(day, "btnPrint_Click")));
            day.Close();

            frmDayReport shift = new frmDayReport(1);
            shift.Show();
            // Argument 1 keeps only shift 1, so the 30 of shift 2 drops out: cash 60 and net 150.
            Assert.Equal(new[] { "60.00", "40.00", "50.00", "150.00" }, Totals(shift));
            Assert.Contains("150.00", Printed.Pdf(() => Click(shift, "btnPrint_Click")));
            shift.Close();
        }

        [Fact]
        public void Cashier_summary_of_the_day_and_of_the_shift()
        {
            rptPOS day = new rptPOS();
            day.Show();
            Assert.Equal("تقرير اليوم", day.Text);
            // Without RType the net matches the day figures above.
            Assert.Equal("120.00", Totals(day)[3]);
            day.Close();

            // RType = 1 gives the same shift figures as frmDayReport(1).
            rptPOS shift = new rptPOS { RType = 1 };
            shift.Show();
            Assert.Equal("تقرير الفترة", shift.Text);
            Assert.Equal(new[] { "60.00", "40.00", "50.00", "150.00" }, Totals(shift));
            shift.Close();

            // The sale's cash comes into the box and the return's goes out.
            cUserCookie.MCNO = "53";
            rptPOS till = new rptPOS();
            till.Show();
            // (100 + 15) − (20 + 3) = 92, all of it cash.
            Assert.Equal(new[] { "92.00", "0.00", "0.00", "92.00" }, Totals(till));
            till.Close();
        }

        [Fact]
        public void Cash_box_summary_of_a_shift_day_keeps_to_that_day()
        {
            List<object> rows = new DAL.Reports.TransactionsReport().getTransactionsSummary(0, "5,6", true, 20480110, 480110);
            // The last row's Total for date 20480110 and shift day 480110 is 100 + 50 − 30 = 120,
            // without the 7 of shift day 480105.
            Assert.Equal(120m, (decimal)DatabaseFixture.Get(rows.Last(), "Total"));
        }

        [Fact]
        public void About_an_unactivated_copy_offers_registration_which_the_API_refuses()
        {
            // The constructor does not reset Activation_Status, so it stays false after this test.
            cUserCookie.Activation_Status = false;
            frmAbout about = new frmAbout();
            about.Show();
            Assert.Equal("تسجيل النسخة", Field<Label>(about, "lblRegistration").Text);
            Assert.False(Field<LinkLabel>(about, "lblContract").Visible);
            about.Close();

            // Binding to port 0 lets the OS choose a free port, which is read and then released so
            // the stub can listen on it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int apiPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Process api = Start("VendorApi", apiPort + " cid ckey \"" + Path.GetTempPath() + "\"");
            try
            {
                // Waits until the stub reports that it is listening, so the registration request
                // does not race its start.
                Listening(api);
                cUserCookie.APIURL = "http://127.0.0.1:" + apiPort + "/"; cUserCookie.APIID = "cid"; cUserCookie.APIKey = "ckey";
                AppSecurity.GUI.frmRegistration reg = new AppSecurity.GUI.frmRegistration();
                reg.Show();
                Field<TextBox>(reg, "txtRegCode").Text = "ANY-CODE";
                Click(reg, "btnRegister_Click");
                Assert.Equal("عفوا لم يقبل الخادم بيانات التسجيل", Field<Label>(reg, "lblStatus").Text);
                // After the refusal the copy is still not activated.
                Assert.False(cUserCookie.Activation_Status);
                reg.Close();
            }
            finally
            {
                // Killed in finally so the stub does not outlive a failed assertion.
                api.Kill();
            }
        }

        private static Process Start(string exe, string args)
        {
            // Stubs run under mono from stubs/<exe>/bin/Debug below the fixture's root;
            // UseShellExecute must be false for standard output to be redirected, which Listening
            // reads.
            return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(DatabaseFixture.Root, "stubs", exe, "bin", "Debug", exe + ".exe") + "\" " + args)
            { UseShellExecute = false, RedirectStandardOutput = true });
        }

        private static string Listening(Process p)
        {
            string line;
            // Skips output until a line starting with "listening"; if the stream ends first, line
            // is null and Substring throws.
            while ((line = p.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
            // Returns the text after the last colon, so a line ending in ":5000" gives "5000".
            return line.Substring(line.LastIndexOf(':') + 1);
        }

        [Fact]
        public void Database_update_loads_the_scripts_from_the_API_and_runs_them_on_a_new_database()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int apiPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string file = Path.GetTempFileName();
            // The database stub gets a temporary file, which is deleted in finally; its port comes
            // from its "listening" line.
            Process sql = Start("SqlServer", "0 sa Upd.Pass1 \"" + file + "\"");
            Process api = Start("VendorApi", apiPort + " cid ckey \"" + Path.Combine(DatabaseFixture.Root, "DBCreator", "SQL") + "\"");
            try
            {
                // The server name uses the SQL Server "host,port" form with the port the stub
                // prints.
                database db = new database { ConType = 'S', serverName = "127.0.0.1," + Listening(sql), databaseName = "Upd", username = "sa", password = "Upd.Pass1" };
                Listening(api);
                frmUpdate frm = new frmUpdate(db, 1);
                frm.Show();
                dynamic cfg = new ExpandoObject();
                cfg.APIURL = "http://127.0.0.1:" + apiPort + "/"; cfg.APIID = "cid"; cfg.APIKEY = "ckey";
                // AppConfig is replaced through reflection before loading, so the load uses the
                // stub's URL, id and key.
                typeof(frmUpdate).GetField("AppConfig", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, (object)cfg);

                Click(frm, "btnLoadData_Click");
                Button btnUpdate = Field<Button>(frm, "btnUpdate");
                // The wait lasts at most 200 × 50 ms = 10 s, pumping the message loop with
                // DoEvents until btnUpdate becomes enabled.
                for (int i = 0; i < 200 && !btnUpdate.Enabled; i++) { Application.DoEvents(); Thread.Sleep(50); }
                Assert.True(btnUpdate.Enabled);

                Click(frm, "btnCreateData_Click");
                ListBox log = Field<ListBox>(frm, "lstLog");
                // One log entry per script file in DBCreator/SQL, the folder the API stub was
                // given.
                Assert.Equal(Directory.GetFiles(Path.Combine(DatabaseFixture.Root, "DBCreator", "SQL")).Length, log.Items.Count);
                Assert.All(log.Items.Cast<string>(), s => Assert.EndsWith("Status : Done.. ", s));
                // The users table of the new database holds rows once the scripts have run.
                Assert.True(Convert.ToInt32(new DALHelper.cSQLHelper(db).executeScalar("SELECT COUNT(*) FROM UsersTable", new List<SqlParameter>())) > 0);
                frm.Close();
            }
            finally
            {
                // Both stubs are killed and the temporary file removed even when an assertion
                // fails.
                sql.Kill(); api.Kill();
                File.Delete(file);
            }
        }
    }
}

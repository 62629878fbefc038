/*
 * Tests the e-invoice data layer and features that share its database: monitoring counts and
 * heartbeat, the background alert, the hash chain, cleared invoices, certificates, fitness
 * freezes, RASD drug movements, reservation invoicing and manufacturing costs. All classes in the
 * db collection share one database. Counts are therefore compared before and after, not as
 * absolute values, and each test uses its own machine number. Row builds a sales invoice (MOVMNT
 * 3) dated 20320105.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity.Manufacturing.ViewModels;
using VALLEVEX.Manufacturing;
using Xunit;
using static ZalveRix.Tests.DatabaseFixture;

namespace ZalveRix.Tests
{
    /// <summary>
    /// E-invoice records and their monitoring, reservations, fitness, RASD and manufacturing
    /// costs. Rows use the years 2032 and 2034 and machine numbers 70 to 79.
    /// </summary>
    [Collection("db")]
    public class EInvoiceRecordsTests
    {
        private readonly DatabaseFixture f;
        private readonly DAL.ZATCA.EInvoice dal = new DAL.ZATCA.EInvoice();

        public EInvoiceRecordsTests(DatabaseFixture f)
        {
            this.f = f;
        }

        private static Entity.Zatca.EInvoice Row(string MCNO, int INVNO, int ICV, char INVTYPE)
        {
            // UIID is uuid-MCNO-INVNO and INVHASH is h plus INVNO, which later assertions match
            // against.
            return new Entity.Zatca.EInvoice { ISSYEAR = 2032, ISSDAT = 20320105, MOVMNT = "3", INVNO = INVNO, MCNO = MCNO, UIID = "uuid-" + MCNO + "-" + INVNO, INVHASH = "h" + INVNO, ICV = ICV, QR = "qr", INVOICE = "PD94", INVTYPE = INVTYPE };
        }

        [Fact]
        public void An_einvoice_is_saved_listed_unsent_and_marked_sent()
        {
            var mon = new DAL.Monitoring.EInvoice();
            // Counts are taken first because other tests may already have saved invoices.
            Assert.True(mon.TryGetInvoiceCounts(out long sent0, out long pending0));
            dal.Save(Row("70", 1, 1, 'S'));

            Entity.Zatca.EInvoice row = Assert.Single(dal.ListVATINVOICE("70", '0'));
            Assert.Equal(("3", "uuid-70-1", "h1", 'S', false), (row.MOVMNT, row.UIID, row.INVHASH, row.INVTYPE, row.STATUS));
            Assert.Contains("70", dal.ListMC());
            // The alert lists machine 70 on its invoice day but not on the day before.
            Assert.Contains(dal.NotSentAlart(2032, 20320105), x => x.MCNO == "70");
            Assert.DoesNotContain(dal.NotSentAlart(2032, 20320104), x => x.MCNO == "70");
            Assert.True(mon.TryGetInvoiceCounts(out long sent1, out long pending1));
            Assert.Equal((sent0, pending0 + 1), (sent1, pending1));

            // The UUID is given in upper case yet the row is still found, so the match does not
            // depend on case. The pending count then drops by one and the sent count rises by one.
            dal.Change_Status(2032, 1, "UUID-70-1", '1', 0, 2);
            Assert.Empty(dal.ListVATINVOICE("70", '0'));
            Assert.True(dal.getEInvoice(2032, 3, 20320105, 70, 1).STATUS);
            Assert.True(mon.TryGetInvoiceCounts(out long sent2, out long pending2));
            Assert.Equal((sent0 + 1, pending0), (sent2, pending2));
        }

        [Fact]
        public async System.Threading.Tasks.Task The_monitoring_heartbeat_carries_the_invoice_counts()
        {
            // Picks a free port for the API the same way the fixture does.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var api = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", string.Format("\"{0}/stubs/VendorApi/bin/Debug/VendorApi.exe\" {1} id78 key78 \"{0}/DBCreator/SQL\" REG-78", Root, port)) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Reading the first output line makes sure the API has started before requests go
                // to it.
                api.StandardOutput.ReadLine();
                // CustID 78 is tied to PC-78 here, and the API was launched with REG-78; both must
                // come back in the heartbeat.
                f.Exec("INSERT INTO Certificates (PC_NO, CustID) VALUES ('PC-78', 78)");
                dal.Save(Row("78", 1, 1, 'S'));
                Assert.True(new DAL.Monitoring.EInvoice().TryGetInvoiceCounts(out long sent, out long pending));

                var m = new VALLEVEX.Monitoring.SystemMonitoring { PCID = "PC-78" };
                m.LoadMonitoringConfiguration();
                // These private fields are set after LoadMonitoringConfiguration, so the heartbeat
                // goes to the local API with the id and key it was started with.
                foreach (var v in new[] { ("_monitoringApiUrl", "http://127.0.0.1:" + port + "/"), ("_monitoringApiId", "id78"), ("_monitoringApiKey", "key78") })
                    typeof(VALLEVEX.Monitoring.SystemMonitoring).GetField(v.Item1, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(m, v.Item2);
                await m.SendMonitoringHeartbeatAsync();

                var web = new System.Net.WebClient();
                web.Headers.Add("ClientId", "id78");
                web.Headers.Add("ClientKey", "key78");
                // The _received route returns what the API was sent. The ClientAppMonitoring post
                // must carry the counts read just before sending.
                var got = Newtonsoft.Json.Linq.JArray.Parse(web.DownloadString("http://127.0.0.1:" + port + "/_received"));
                var beat = Newtonsoft.Json.Linq.JObject.Parse((string)got.Single(x => (string)x["Route"] == "POST ClientAppMonitoring")["Body"]);
                Assert.Equal((78, "PC-78", "REG-78", sent, pending), ((int)beat["CustID"], (string)beat["PCNO"], (string)beat["RegCode"], (long)beat["SentInvoiceCount"], (long)beat["PendingInvoiceCount"]));
            }
            finally
            {
                // Killing the process in finally leaves no API running after a failed assertion.
                api.Kill();
            }
        }

        [Fact]
        public void The_background_check_warns_of_unsent_and_uncleared_invoices()
        {
            // Year 2034 keeps these three rows out of the other tests' counts. Two rows are type S
            // and one is T.
            foreach (var r in new[] { Row("79", 1, 1, 'S'), Row("79", 2, 2, 'S'), Row("79", 3, 3, 'T') })
            {
                r.ISSYEAR = 2034;
                dal.Save(r);
            }
            // A shown form and the DoEvents loop below give the notification a message loop to
            // appear on while the task runs.
            var host = new System.Windows.Forms.Form();
            host.Show();
            // AppSetting.ZATCA is static, so finally sets it back to false.
            VALLEVEX.AppSetting.ZATCA = true;
            try
            {
                var t = VALLEVEX.ZATCA.Notifications.StartZatcaBackgroundCheck(2034, 20340110, 0);
                while (!t.IsCompleted) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                // The notification is found among open forms by its text. The counts 2 and 1 match
                // the two S rows and the one T row.
                var toast = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(x => x.Controls.Count > 0 && x.Controls[0].Text.Contains("من الفواتير المبسطة"));
                string text = toast.Controls[0].Text;
                Assert.Contains("يوجد عدد 2 من الفواتير المبسطة", text);
                Assert.Contains("يوجد عدد 1 من الفواتير الضريبية", text);
                toast.Close();
            }
            finally
            {
                VALLEVEX.AppSetting.ZATCA = false;
                host.Close();
            }
        }

        [Fact]
        public void The_first_previous_invoice_is_the_seed_hash_and_the_chain_follows_the_machine()
        {
            // Machine 71 has no invoice yet, so the previous invoice is a seed with ICV 0. Its
            // hash is the Base64 of the hex SHA-256 of the character 0, computed below.
            Entity.Zatca.EInvoice pre = dal.getPreviceInvoice(2032, 20320105, "71", "3");
            Assert.Equal(0, pre.ICV);
            Assert.Equal("NWZlY2ViNjZmZmM4NmYzOGQ5NTI3ODZjNmQ2OTZjNzljMmRiYzIzOWRkNGU5MWI0NjcyOWQ3M2EyN2ZiNTdlOQ==", pre.INVHASH);
            string hex = string.Concat(new System.Security.Cryptography.SHA256Managed().ComputeHash(new byte[] { (byte)'0' }).Select(b => b.ToString("x2")));
            Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(hex)), pre.INVHASH);

            dal.Save(Row("71", 5, pre.ICV + 1, 'S'));
            dal.Save(Row("71", 6, pre.ICV + 2, 'T'));
            // A later year, date and movement still return invoice 6 with ICV 2 and hash h6, so
            // the chain follows the machine number.
            pre = dal.getPreviceInvoice(2033, 20330101, "71", "4");
            Assert.Equal((2, "h6"), (pre.ICV, pre.INVHASH));
        }

        [Fact]
        public void A_cleared_invoice_reads_back_and_a_rejected_one_is_not_cleared()
        {
            dal.Save(Row("72", 1, 1, 'T'));
            // Nothing has been cleared before ClearedInvoice.Save, so the lookup gives null.
            Assert.Null(new DAL.ZATCA.ClearedInvoice().getEInvoice(2032, 3, 20320105, 72, 1));
            new DAL.ZATCA.ClearedInvoice().Save(2032, 3, 72, 20320105, 1, "ch", "Y2xlYXJlZA==", "PASS", "cqr");
            Entity.Zatca.EInvoice c = new DAL.ZATCA.ClearedInvoice().getEInvoice(2032, 3, 20320105, 72, 1);
            // Invoice, QR and hash come from the cleared record, and the UUID comes from the saved
            // e-invoice.
            Assert.Equal(("Y2xlYXJlZA==", "cqr", "ch", "uuid-72-1"), (c.INVOICE, c.QR, c.INVHASH, c.UIID));

            dal.Save(Row("72", 2, 2, 'T'));
            // With 1 and 0 as the last two arguments the status stays false, unlike 0 and 2 in the
            // first test.
            dal.Change_Status(2032, 2, "uuid-72-2", '1', 1, 0);
            Assert.False(dal.getEInvoice(2032, 3, 20320105, 72, 2).STATUS);
            // Saving a message for the rejected invoice has no assertion; it only has to run
            // without throwing.
            new DAL.ZATCA.ZatacMessages().Save(new Entity.Zatca.ZatacMessages { ISSYEAR = 2032, ISSDAT = 20320105, MCNO = 72, INVNO = 2, MOVMNT = 3, category = "c", code = "BR-01", message = "m", MType = 'E' });
        }

        [Fact]
        public void The_active_environment_the_machines_certificate_and_the_kitchen_printers_load()
        {
            // The database as built has API_ID 0 as its active environment.
            Assert.Equal(0, new DAL.ZATCA.ZatcaAPI().getActiveAPI().API_ID);
            var certs = new DAL.ZATCA.ZatcaCert();
            Assert.Null(certs.LoadCerificate("73", 0));
            f.Exec("INSERT INTO ZatcaCert (MCNO, API_ID, CERTIFICATE, SECRET, PRIVATEKEY) VALUES ('73', 0, 'TUlJ', 's1', 'eyJr')");
            Entity.Zatca.ZatcaCert cert = certs.LoadCerificate("73", 0);
            Assert.Equal(("TUlJ", "s1", "eyJr"), (cert.CERTIFICATE, cert.SECRET, cert.PRIVATEKEY));
            // A certificate belongs to one machine and one API_ID, so asking for API_ID 2 gives
            // null.
            Assert.Null(certs.LoadCerificate("73", 2));
            // Group 1 with the PDF printer comes from the database scripts, not from this test.
            Assert.Contains(new DAL.GroupsPrinter().lst(), x => x.Group_ID == 1 && x.Printer_Name == "PDF");
        }

        [Fact]
        public void A_frozen_membership_is_not_valid_and_gives_its_remaining_days()
        {
            DateTime t = DateTime.Today;
            // Member 701 has a 12-day freeze running from five days ago to seven days ahead, plus
            // an older 4-day one. Member 702 has only the old period, recorded as 15 days.
            f.Exec("INSERT INTO MembersFreez (Member_ID, S_Date, E_Date, Days) VALUES (701, @p0, @p1, 12), (701, @p2, @p3, 4), (702, @p2, @p3, 15)", t.AddDays(-5), t.AddDays(7), t.AddDays(-60), t.AddDays(-56));
            var frozen = new Entity.Fitness.Members { ID = 701, S_Date = t.AddDays(-30), E_Date = t.AddDays(-10) };
            Assert.False(VALLEVEX.Fitness.Tools.CheckSubscription(frozen));
            // The active freeze ends in 7 days and its 12 days are reported; the older 4 days are
            // not added.
            Assert.Equal((7, 12), (VALLEVEX.Fitness.Tools.StopReminig, VALLEVEX.Fitness.Tools.Member_Stop_Days));

            var member = new Entity.Fitness.Members { ID = 702, S_Date = t.AddDays(-90), E_Date = t.AddDays(-10) };
            // 702's E_Date is ten days past, yet with its freeze over the check is true. Its 15
            // days are reported with none remaining.
            Assert.True(VALLEVEX.Fitness.Tools.CheckSubscription(member));
            Assert.Equal((0, 15), (VALLEVEX.Fitness.Tools.StopReminig, VALLEVEX.Fitness.Tools.Member_Stop_Days));
            // A subscription that starts tomorrow is not valid.
            Assert.False(VALLEVEX.Fitness.Tools.CheckSubscription(new Entity.Fitness.Members { ID = 703, S_Date = t.AddDays(1), E_Date = t.AddDays(30) }));
        }

        [Fact]
        public void Pending_drug_movements_list_until_notified()
        {
            // Two pending movements for invoice 74 of operation 3, differing in GTIN, batch and
            // serial.
            f.Exec("INSERT INTO RSDTransactions (ISSYEAR, MOVMNT, INVNO, GLN, Prescription, GTIN, BN, SN, XD) VALUES (2032, 3, 74, '', 'P1', '06285074001', 'B1', 'S1', '20331231'), (2032, 3, 74, '', 'P1', '06285074002', 'B2', 'S2', '0')");
            var rsd = new DAL.RSD.Services();
            List<object> lst = rsd.ListOperations(2032, 3, 74);
            Assert.Equal(new[] { "06285074001", "06285074002" }, lst.Select(x => Get(x, "GTIN")));
            Assert.Equal(3, Get(lst[0], "MOVMNT"));
            // Notifying the first movement removes it from the pending list, while the list
            // without arguments still holds the second.
            rsd.Add_Notification((int)Get(lst[0], "TrID"), "N-1", "10201");
            Assert.Equal("06285074002", Get(Assert.Single(rsd.ListOperations(2032, 3, 74)), "GTIN"));
            Assert.Contains(rsd.ListOperations(), x => (string)Get(x, "GTIN") == "06285074002");
        }

        [Fact]
        public void A_reservation_becomes_a_credit_invoice_with_its_total()
        {
            // Lines are inserted out of LNNO order, and find returns them by LNNO. 2 × 50 + 10 × 3
            // = 130; less the 10 discount that gives 120, and VAT 18 is 15% of 120.
            f.Exec("INSERT INTO ReservationsDT (Reservation_No, LNNO, ItemCode, ItemDesc, ItemUnit, ItemQty, ItemPrice, VAT) VALUES (7601, 2, 'R2', 'Chairs', 'Pc', 10, 3, 15), (7601, 1, 'R1', 'Hall', 'Day', 2, 50, 15)");
            var hd = new Entity.Reservations.cReservationsHD { Reservation_No = 7601, User_ID = 1, Reservation_Total = 130, Reservation_Discount = 10, Reservation_Amount = 120, VATLIN = 18, DISC_TYPE = '=' };
            List<Entity.Reservations.ReservationsDT> lines = new DAL.Reservation.cReservationDT().find(new Entity.Reservations.ReservationsDT { Reservation_No = 7601 });
            Assert.Equal(new[] { "R1", "R2" }, lines.Select(x => x.ItemCode));
            Assert.Equal(130m, VALLEVEX.ReservationsTools.Cal_Total(lines));

            // The number is read before CreateInvoice so the invoice it makes can be fetched by
            // it. This needs no other credit invoice to be numbered in between.
            int no = new DAL.TransactionsHD().getNewTransactionNO(new Entity.TransactionsHD { Operation_ID = 7, issyear = 2032, Book_ID = 1, Company_No = 1 });
            VALLEVEX.ReservationsTools.CreateInvoice(hd, 2032, 20320110, "76", 15);
            Entity.TransactionsHD inv = new DAL.TransactionsHD().getHD(2032, 7, 1, no);
            Assert.Equal((130m, 10m, 120m, 18m, 20320110, "76", '='), (inv.Transaction_Total, inv.Transaction_Discount, inv.Transaction_Amount, inv.VATAMT, inv.Transaction_Dates, inv.MCNO, inv.DISCTYPE));
            List<Entity.TransactionDT> dts = new DAL.TransactionsDT().getTransactionDetails(inv.Transaction_ID);
            // Each line keeps its item, quantity, price and line number from the reservation.
            Assert.Equal(new[] { ("R1", 2m, 50m, 1), ("R2", 10m, 3m, 2) }, dts.OrderBy(x => x.INVLN).Select(x => (x.Item_Code, x.Item_qty, x.Item_Price, x.INVLN)));
            Assert.Equal(130m, dts.Sum(x => x.Item_qty * x.Item_Price));
        }

        [Fact]
        public void Reservation_accounts_load_only_when_all_four_are_set()
        {
            // Before any settings exist, the box account stays 0.
            VALLEVEX.ReservationsTools.Prepare_Rerervtion();
            Assert.Equal(0, VALLEVEX.ReservationsTools.Box_Account_ID);
            f.Exec("INSERT INTO SystemsAccountSettings (System_ID, ID, Account_ID) VALUES (2, 1, 701), (2, 2, 702), (2, 3, 703)");
            // With only three of the four System 2 settings present, the loader is expected to
            // throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => VALLEVEX.ReservationsTools.Prepare_Rerervtion());
            f.Exec("INSERT INTO SystemsAccountSettings (System_ID, ID, Account_ID) VALUES (2, 4, 704)");
            VALLEVEX.ReservationsTools.Prepare_Rerervtion();
            // IDs 1 to 4 map in order to the box, sales, sales return and customer accounts.
            Assert.Equal((701, 702, 703, 704), (VALLEVEX.ReservationsTools.Box_Account_ID, VALLEVEX.ReservationsTools.Sales_Account_ID, VALLEVEX.ReservationsTools.SalesReturn_Account_ID, VALLEVEX.ReservationsTools.Customer_Account_ID));
        }

        [Fact]
        public void A_bill_of_materials_and_a_production_order_are_costed()
        {
            var bom = new BOMVM
            {
                Materials = new List<BOMMaterialVM> { new BOMMaterialVM { Qty = 2, EstimatedCost = 1.5m }, new BOMMaterialVM { Qty = 0.5m, EstimatedCost = 4 } },
                Expenses = new List<ExpenseVM> { new ExpenseVM { Amount = 0.75m } }
            };
            // Material cost is 2 × 1.5 + 0.5 × 4 = 5; adding 0.75 of expenses gives a unit cost of
            // 5.75.
            BOMCalculator.Calcolate(bom);
            Assert.Equal((5m, 0.75m, 5.75m), (bom.MaterialCost, bom.ExpenseCost, bom.UnitCost));

            var order = new ProductionOrderFull
            {
                Header = new ProductionOrderHeaderVM { Qty = 10 },
                Materials = new List<ProductionOrderMaterialVM> { new ProductionOrderMaterialVM { BOM_Qty = 2, AvgCost = 2.5m } },
                BOMExpenses = new List<ExpenseVM> { new ExpenseVM { Amount = 1 } },
                ExtraExpenses = new List<ExpenseVM> { new ExpenseVM { Amount = 20 }, new ExpenseVM { Amount = -3 } }
            };
            ProductionOrderSummary s = ProductionOrderCalculator.Calculate(order);
            // Materials come to 2 × 2.5 × 10 = 50 and BOM expenses to 1 × 10 = 10. Extras count as
            // 20 with the −3 left out, so the total is 80 and the unit cost 80 / 10 = 8.
            Assert.Equal((50m, 10m, 20m, 80m, 8m), (s.MaterialCost, s.BOMExpenseCost, s.ExtraExpenseCost, s.TotalCost, s.UnitCost));
            order.Header.Qty = 0;
            s = ProductionOrderCalculator.Calculate(order);
            // With quantity 0 the total is the 20 of extras, and the unit cost is the per-unit 2 ×
            // 2.5 + 1 = 6.
            Assert.Equal((20m, 6m), (s.TotalCost, s.UnitCost));
        }
    }
}

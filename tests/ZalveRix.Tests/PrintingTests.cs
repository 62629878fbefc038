/*
 * Runs each print-template family on the seeded database and checks the output, either as PDF text
 * through Printed.Pdf or as preview pages through Printed.Preview. The constructor sets the global
 * state the templates read: database, Arabic language, company info, settings, no print dialog,
 * and the "PDF" printer for A4 and thermal reports. All tests share the "db" collection fixture,
 * so PrinterSettings and ItemsTable rows written here are not undone by these tests. The pixel
 * checks compare two previews of one template that differ in a single input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Entity;
using Entity.Reservations;
using VALLEVEX.Printing;
using VALLEVEX.Printing.Invoice;
using VALLEVEX.Printing.Reports;
using Xunit;

namespace ZalveRix.Tests
{
    /// <summary>
    /// Each print job family through a template's own Print on the seeded data: what reaches the
    /// PDF queue (pdftotext: Latin text and numbers), or the pages a preview of the job gives.
    /// </summary>
    [Collection("db")]
    public class PrintingTests
    {
        /// <summary>
        /// The shared database fixture; Exec runs raw SQL against it.
        /// </summary>
        private readonly DatabaseFixture f;
        public PrintingTests(DatabaseFixture f)
        {
            this.f = f;
            // A company as its settings screen saves it: fax and website filled in.
            f.Exec("UPDATE CompanyTable SET Compony_Phone2 = N'0110000002', Compony_Fax = N'0110000001', WebSite = N'www.example.com' WHERE Company_No = 1");
            // The UPDATE runs first and the database is assigned before getCompanyInfo and
            // Load_Settings, which both run against it.
            VALLEVEX.GSingleTone.db = f.db;
            VALLEVEX.GSingleTone.LANG = 'A';
            VALLEVEX.GSingleTone.getCompanyInfo();
            VALLEVEX.AppSetting.Load_Settings();
            // This workstation: no print preview, reports to the PDF queue.
            VALLEVEX.AppSetting.prtdlg = false;
            // One chained assignment points both the A4 and the thermal report printer at the PDF
            // queue.
            VALLEVEX.MCSetting.rptA4Prt = VALLEVEX.MCSetting.rptThPrt = "PDF";
        }

        /// <summary>
        /// Totals are consistent: 150 plus 22.5 VAT gives 172.5, all paid in cash. Dates are
        /// yyyymmdd integers (20310504), and the printed number appears as Book_ID/Transaction_No,
        /// for example "1/4711".
        /// </summary>
        static TransactionsHD Header(int op, int no) => new TransactionsHD
        {
            Operation_ID = op, Book_ID = 1, Transaction_No = no, Transaction_Dates = 20310504, Tim = "10:30", Transaction_Title = "", UserFullName = "admin",
            Transaction_Total = 150m, VATLIN = 22.5m, Transaction_Amount = 172.5m, Cash_Amount = 172.5m, DISCTYPE = 'V'
        };

        // A grid on its screen, as the program prints it.
        static DataGridView OnForm(DataGridView g) { new Form().Controls.Add(g); g.CreateControl(); return g; }

        /// <summary>
        /// The columns carry the invoice screen's names; values are strings. Pen is 2 × 50 plus 15%
        /// = 115 and Book is 1 × 50 plus 15% = 57.5, together the header's 172.5.
        /// </summary>
        static DataGridView Grid()
        {
            DataGridView g = new DataGridView();
            foreach (string c in new[] { "NO", "Item_Code", "Description", "Qty", "UnitName", "Price", "VAT", "RegisterNO", "Total" }) g.Columns.Add(c, c);
            g.Rows.Add("1", "A100", "Pen", "2", "PC", "50", "15", "", "115");
            g.Rows.Add("2", "B200", "Book", "1", "PC", "50", "15", "", "57.5");
            return g;
        }

        /// <summary>
        /// These are the same two items as typed lines; VATAMT 7.5 is 15% of the unit price 50.
        /// </summary>
        static List<TransactionDT> Lines() => new List<TransactionDT>
        {
            new TransactionDT { Item_ID = 1, Item_Code = "A100", ItemDescription = "Pen", ItemDescription_En = "Pen", UnitName = "PC", Item_Note = "", Item_qty = 2, Item_Price = 50, VAT = 15, VATAMT = 7.5m },
            new TransactionDT { Item_ID = 2, Item_Code = "B200", ItemDescription = "Book", ItemDescription_En = "Book", UnitName = "PC", Item_Note = "", Item_qty = 1, Item_Price = 50, VAT = 15, VATAMT = 7.5m },
        };

        /// <summary>
        /// The number of pages a preview produced.
        /// </summary>
        static int Pages(PreviewPrintController c) => c.GetPreviewPageInfo().Length;

        [Fact]
        public void A4_VAT_invoice_prints_its_number_lines_and_total()
        {
            cA4VAT t = new cA4VAT { TrHD = Header(3, 4711), PrinterName = "PDF" };
            // A blank row, and a line without item code after it: the later line still prints.
            DataGridView g = Grid();
            // Inserting one blank row at index 1 moves Book to index 2, whose item code is cleared
            // next.
            g.Rows.Insert(1, 1);
            g["Item_Code", 2].Value = null;
            // Line totals print with two decimals: 115.00 and 57.50, and 172.50 for the amount.
            string text = Printed.Pdf(() => t.Print(g));
            Assert.Contains("1/4711", text);
            Assert.Contains("115.00", text);
            Assert.Contains("57.50", text);
            Assert.Contains("172.50", text);
            // cA4VAT2 adds the VAT to the amount in its summary (195.00); printed again, the same.
            cA4VAT2 t2 = new cA4VAT2 { TrHD = Header(3, 4711), PrinterName = "PDF", TrDt = Lines() };
            // The first print's text is dropped; only the second run is checked.
            Printed.Pdf(() => t2.Print(t2.TrDt));
            Assert.Contains("195.00", Printed.Pdf(() => t2.Print(t2.TrDt)));
            // The quotation's VAT note takes the line below its validity note (y 909), not the same line.
            System.Drawing.Bitmap Quote(decimal vat)
            {
                // Each call builds a fresh quotation that differs only in VATLIN, previews it, and
                // returns the last page's bitmap.
                var q = new cElmenoQutationVAT { TrHD = Header(3, 4711), PrinterName = "PDF", Customer = new Customer { Customer_Mobile = "", Customer_Address = "" } };
                q.TrHD.VATLIN = vat;
                PreviewPrintController c = Printed.Preview(q);
                q.Print(Grid());
                return (System.Drawing.Bitmap)c.GetPreviewPageInfo().Last().Image;
            }
            System.Drawing.Bitmap with = Quote(22.5m), without = Quote(0);
            // Counts the pixels that differ between the two renders in columns 200 to 709, from
            // row top up to bottom minus 1.
            int Changed(int top, int bottom) => Enumerable.Range(top, bottom - top).Sum(y => Enumerable.Range(200, 510).Count(x => with.GetPixel(x, y) != without.GetPixel(x, y)));
            // Rows 905 to 939 are identical, so the validity-note band is untouched; rows 944 to
            // 974 differ, so the VAT note lands below it.
            Assert.Equal(0, Changed(905, 940));
            Assert.NotEqual(0, Changed(944, 975));
        }

        [Fact]
        public void Dot_matrix_form_prints_the_lines_with_VAT_and_the_totals_page()
        {
            // The totals page ends the job and rewinds it, so the same form prints again in full.
            cGarvarex t = new cGarvarex { TrHD = Header(3, 4712), PrinterName = "PDF", Customer = new Customer { Customer_Name = "Cash", Customer_Address = "" } };
            // One instance is printed twice; both runs must contain both item codes.
            foreach (int run in new[] { 1, 2 })
            {
                string text = Printed.Pdf(() => t.Print(Grid()));
                Assert.Contains("A100", text);
                Assert.Contains("B200", text);
            }
            // The invoice screen's grid, and a table of its columns, print on a form or a receipt.
            DataGridView full = Grid();
            // The table copies the grid's column names, so each template reads the same fields
            // from either source.
            foreach (string c in new[] { "Item_ID", "Tra_ID", "VATAMT", "Units", "Note" }) full.Columns.Add(c, c);
            DataTable table = new DataTable();
            foreach (DataGridViewColumn c in full.Columns) table.Columns.Add(c.Name);
            // The grid keeps its new-row placeholder (AllowUserToAddRows defaults to true), so
            // that row is skipped; Item_ID is filled from NO.
            foreach (DataGridViewRow r in full.Rows)
                if (!r.IsNewRow)
                {
                    r.Cells["Item_ID"].Value = r.Cells["NO"].Value;
                    table.Rows.Add(r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
                }
            // Each template is paired with a text its output must contain, from the item code or
            // line total to the 150.00 subtotal.
            foreach (var (p, line) in new (cPrintInvoice, string)[] { (new Brinetec(), "B200"), (new BrineTec3(), "57.5"), (new Elvalia(), "57.5"), (new BrinetecPOS(), "B200"), (new c320VAT2(), "150.00") })
            {
                p.TrHD = Header(3, 4712); p.PrinterName = "PDF"; p.Customer = new Customer { Customer_Name = "Cash", Customer_Address = "" };
                Assert.Contains(line, Printed.Pdf(() => p.Print(table)));
            }
            var pos = new BrinetecPOS { TrHD = Header(3, 4712), PrinterName = "PDF", Customer = new Customer { Customer_Name = "Cash", Customer_Address = "" } };
            // BrinetecPOS also accepts the grid itself, not only the table.
            Assert.Contains("B200", Printed.Pdf(() => pos.Print(full)));
        }

        [Fact]
        public void Thermal_receipt_prints_every_line_and_the_net()
        {
            // A line without item code and one without description before the last: the job ends and prints the last.
            List<TransactionDT> lines = Lines();
            lines.InsertRange(1, new[] { new TransactionDT { ItemDescription = "x", Item_qty = 1, Item_Price = 1 }, new TransactionDT { Item_Code = "C300", Item_qty = 1, Item_Price = 1 } });
            foreach (cPrintInvoice t in new cPrintInvoice[] {
                new c320VAT2 { TrHD = Header(3, 4713), PrinterName = "PDF" },
                new pelnemex { TrHD = Header(3, 4713), PrinterName = "PDF" },
                new c320VAT3 { TrHD = Header(3, 4713), PrinterName = "PDF" },
                new pelnemex3 { TrHD = Header(3, 4713), PrinterName = "PDF" },
                new ResInvoice2 { TrHD = Header(3, 4713), PrinterName = "PDF" } })
            {
                // Each template runs under the 10-page limit, so one that keeps producing pages
                // fails instead of hanging the test.
                Printed.Bounded(t);
                string text = Printed.Pdf(() => t.Print(lines));
                Assert.Contains("115.00", text);
                Assert.Contains("57.50", text);
                Assert.Contains("172.50", text);
            }
        }

        [Fact]
        public void Restaurant_receipt_and_kitchen_ticket_print_the_order()
        {
            // The restaurant receipt shows the header's amount, 172.50.
            string text = Printed.Pdf(() => new ResInvoice { TrHD = Header(3, 4714), PrinterName = "PDF" }.Print(Lines()));
            Assert.Contains("172.50", text);
            // A new item in group 1 with barcode K-1 on unit 1; its identity is assigned by the
            // database and read back below.
            f.Exec("INSERT INTO ItemsTable (ItemDescription, ItemDescription_En, GroupID) VALUES (N'Kebab', N'Kebab', 1)");
            f.Exec("INSERT INTO Barcodes (Item_ID, barcode, Unit_ID) SELECT Item_ID, N'K-1', 1 FROM ItemsTable WHERE ItemDescription = N'Kebab'");
            int id = Convert.ToInt32(new DALHelper.cSQLHelper(f.db).executeScalar("SELECT Item_ID FROM ItemsTable WHERE ItemDescription = N'Kebab'", new List<System.Data.SqlClient.SqlParameter>()));
            ResKitchen k = new ResKitchen { TrHD = Header(3, 4714) };
            k.TrDt = new List<TransactionDT> { new TransactionDT { Item_ID = id, Item_qty = 3, Item_Note = "no onion" } };
            // The ticket must show the item's description, looked up from its Item_ID, and the
            // transaction number.
            string ticket = Printed.Pdf(() => k.Print_By_Groups());
            Assert.Contains("Kebab", ticket);
            Assert.Contains("4714", ticket);
        }

        [Fact]
        public void Account_statement_and_VAT_details_print_their_rows()
        {
            // Created by name, as the dispatcher does (the class is internal).
            var acc = (cReportPrinting)VALLEVEX.LoadDll.Load("VALLEVEX", "VALLEVEX.Printing.Reports.A4AccountStatment");
            // The report period is 20310501 to 20310531 as yyyymmdd integers, covering the row
            // dated 20310504.
            acc.PrinterName = "PDF"; acc.FDATE = 20310501; acc.TDATE = 20310531;
            acc.AccountReportList = new List<Entity.Reports.AccountReport> {
                new Entity.Reports.AccountReport { Transaction_Dates = 20310504, Operation_Ar_Name = "x", Book_ID = 1, Transaction_No = 88, Cr = 0, Db = 240.25m, Method_Type = "Cash", Transaction_Title = "T1", Full_Name = "admin" } };
            string text = Printed.Pdf(() => acc.Print());
            Assert.Contains("240.25", text);
            // The cash-box summary on the roll keeps its 40th row, far below a sheet's length.
            var box = new cThermalSummary { PrinterName = "PDF", FDATE = 20310501, TDATE = 20310531 };
            // Cr runs from 1001 to 1040, so finding "1040" proves the last of the 40 rows printed.
            box.AccountReportList = Enumerable.Range(1, 40).Select(i => new Entity.Reports.AccountReport { Transaction_Dates = 20310504, Operation_Ar_Name = "x", Book_ID = 1, Transaction_No = i, Cr = 1000 + i, Method_Type = "Cash", Transaction_Title = "T" }).ToList();
            Assert.Contains("1040", Printed.Pdf(() => box.Print()));
            DataTable vat = new DataTable();
            foreach (string c in new[] { "Cr", "Db", "Operation_Ar_Name", "Transaction_Dates", "INVNO", "ACCOUNT", "VATNO" }) vat.Columns.Add(c);
            // One VAT row with Db 34.5 and the customer's VAT number.
            vat.Rows.Add("0", "34.5", "Sales", "20310504", "991", "Client", "300000000000003");
            var v = new VATDetails { PrinterName = "PDF", dtVAT = vat, FDATE = 20310501, TDATE = 20310531 };
            string vtext = Printed.Pdf(() => v.Print());
            Assert.Contains("300000000000003", vtext);
            Assert.Contains("34.5", vtext);
            // Printed again, the net is the same, not doubled.
            string again = Printed.Pdf(() => v.Print());
            // 69.00 would be 2 × 34.50, the total if the first print's sum carried into the
            // second.
            Assert.Contains("34.50", again);
            Assert.DoesNotContain("69.00", again);
        }

        [Fact]
        public void Daily_account_note_continues_on_a_second_page()
        {
            DataTable dt = new DataTable();
            foreach (string col in new[] { "Cr", "Db", "Balance", "Notes" }) dt.Columns.Add(col);
            // 60 rows do not fit one page, so the preview must show exactly 2.
            for (int i = 0; i < 60; i++) dt.Rows.Add("10", "0", "10", "n" + i);
            var n = new rptDailyAccountNote { PrinterName = "PDF", dt = dt, FDATE = 20310504, TTitle = "Daily" };
            PreviewPrintController c = Printed.Preview(n);
            n.Print();
            Assert.Equal(2, Pages(c));
        }

        [Fact]
        public void Stock_and_profit_reports_print_quantities_and_totals()
        {
            DataTable st = new DataTable();
            foreach (string c in new[] { "Code", "Desc", "Qty", "Cost", "Amount" }) st.Columns.Add(c);
            // A quantity of 4 at a cost of 12.5 gives an amount of 50.
            st.Rows.Add("A100", "Pen", "4", "12.5", "50");
            string text = Printed.Pdf(() => new StockReport { PrinterName = "PDF", dtReport = st, ReportTitleLIN1 = "Stock", ReportTitleLIN2 = "" }.Print());
            Assert.Contains("12.50", text);
            Assert.Contains("50.00", text);
            DataTable pr = new DataTable();
            foreach (string c in new[] { "Transaction_No", "Transaction_Dates", "Sales_Total", "Transaction_Discount", "Cost_Total" }) pr.Columns.Add(c);
            // Profit is sales minus discount minus cost: 300 − 0 − 120 = 180 here; with the next
            // row's 100 the total is 280.00.
            pr.Rows.Add("77", "20310504", "300", "0", "120");
            // An invoice without cost counts it as 0: its 100 of sales are profit too.
            pr.Rows.Add("78", "20310504", "100", "0", "");
            string ptext = Printed.Pdf(() => new InvoiceProfit { PrinterName = "PDF", dtReport = pr, ReportTitleLIN1 = "Profit", ReportTitleLIN2 = "" }.Print());
            Assert.Contains("180", ptext);
            Assert.Contains("280.00", ptext);
        }

        [Fact]
        public void Table_report_prints_the_grid_on_A4_and_on_thermal_paper()
        {
            DataGridView g = new DataGridView();
            g.Columns.Add("a", "Item"); g.Columns.Add("b", "Qty");
            for (int i = 0; i < 60; i++) g.Rows.Add("row" + i, i.ToString());
            // Set after the rows are added, so no placeholder row remains to print.
            g.AllowUserToAddRows = false;
            var a4 = new rptA4Template { ReportTitle = "Report", ReportPeriod = "2031" };
            a4.dg = OnForm(g);
            PreviewPrintController c = Printed.Preview(a4);
            a4.Print();
            // On a form, 60 rows at 28 a page split 28 + 28 + 4, giving 3 pages.
            Assert.Equal(3, Pages(c));
            // 25 rows a page on the roll too.
            var th = new rptThermalTemplate { ReportTitle = "Report", ReportPeriod = "2031" };
            th.dg = g;
            string text = Printed.Pdf(() => th.Print());
            // The title prints once a page, so its count is the page count: 60 rows at 25 a page
            // split 25 + 25 + 10.
            Assert.Equal(3, text.Split(new[] { "Report" }, StringSplitOptions.None).Length - 1);
            // A blank row between filled ones takes one of the 28 slots a page, and the last filled row
            // still prints: 56 filled rows and the blank one take 3 pages.
            g.Rows.Insert(10, 1);
            while (g.Rows.Count > 57) g.Rows.RemoveAt(57);
            // After the insert and trim there are 57 rows: 56 filled and 1 blank, split 28 + 28 +
            // 1 over 3 pages.
            c = Printed.Preview(a4);
            a4.Print();
            Assert.Equal(3, Pages(c));
        }

        [Fact]
        public void Labels_and_shelf_tag_print_barcode_description_and_price()
        {
            // AppSetting values set before the templates are asked for their size.
            VALLEVEX.AppSetting.SFW = 600; VALLEVEX.AppSetting.SFH = 300;
            foreach (VALLEVEX.Printing.Lables.cPrintLable l in new VALLEVEX.Printing.Lables.cPrintLable[] { new VALLEVEX.Printing.Lables.c50X25(), new VALLEVEX.Printing.Lables.cShelfPrice() })
            {
                // The label form's way: its own document sized by the layout, one label a page.
                PrintDocument pd = new PrintDocument();
                pd.PrinterSettings.PrinterName = "PDF";
                pd.DefaultPageSettings.PaperSize = l.getSize();
                // Each page draws one label from the barcode, description, price and two flags.
                pd.PrintPage += (s, e) => l.Print(e, pd, "6281000000017", "Tea", 9.75m, true, true);
                PreviewPrintController c = new PreviewPrintController();
                pd.PrintController = c;
                pd.Print();
                var page = (System.Drawing.Bitmap)c.GetPreviewPageInfo().Single().Image;
                // The page takes the label's own width from getSize.
                Assert.Equal(l.getSize().Width, c.GetPreviewPageInfo()[0].PhysicalSize.Width);
                int dark = 0;
                for (int x = 0; x < page.Width; x++) for (int y = 0; y < page.Height; y++) if (page.GetPixel(x, y).GetBrightness() < 0.5) dark++;
                // More than 1% of the pixels darker than brightness 0.5 counts as drawn.
                Assert.True(dark > page.Width * page.Height / 100, "drawn");
            }
        }

        [Fact]
        public void Item_notes_label_prints_the_item_and_its_notes()
        {
            VALLEVEX.AppSetting.LDscW = 600; VALLEVEX.AppSetting.LDscH = 400; VALLEVEX.AppSetting.LDscName = true;
            var n = new VALLEVEX.Printing.ItemNotes.Custom { Item_Desc = "Olive oil", ItemNotes = "Keep cool\r\nBest before 2032", PrinterName = "PDF", Copies = 1 };
            // With LDscW 600 and LDscH 400 the label is wider than it is tall.
            Assert.True(n.getSize().Width > n.getSize().Height);
            string text = Printed.Pdf(() => n.Print());
            Assert.Contains("Olive oil", text);
            // "Best" sits on the second line of the CRLF notes, so multi-line notes print past the
            // first line.
            Assert.Contains("Best", text);
        }

        [Fact]
        public void Receipt_voucher_and_VAT_expense_journal_print_amount_and_lines()
        {
            var r = new VALLEVEX.Printing.Notice.C320Notice { PrinterName = "PDF", MOVMNT = 5, BOOKNO = 1, INVNO = 345, DATE = 20310504, Amount = 99.5m, DbAccName = "Client", Note = "on account", UserFullName = "admin" };
            string text = Printed.Pdf(() => r.Print());
            // The voucher number prints as BOOKNO/INVNO, here "1/345".
            Assert.Contains("1/345", text);
            Assert.Contains("99.5", text);
            var s = new VALLEVEX.Printing.cPrinterSettings { SettObj = new Entity.Printing.cPrinterSettings { PrDcTyID = 9, MOVMNT = 25 } };
            f.Exec("DELETE FROM PrinterSettings WHERE PrDcTyID = 9");
            // No row exists for type 9, so the dispatcher returns a default notice class, cast to
            // cNoticePrinting.
            var j = (VALLEVEX.Printing.Notice.cNoticePrinting)s.Fill_Printer_Settngs();
            j.PrinterName = "PDF"; j.BOOKNO = 1; j.INVNO = 346; j.DATE = 20310504; j.TTitle = "VAT";
            j.lst = new List<AccVoucher> { new AccVoucher { Debit = 15m, Credit = 0, Account_Numbber = 1201, Account_Name = "VAT", Transaction_Desc = "fuel", REF = "F-9", VATNO = "300000000000003", VATNAME = "Fuel Co" } };
            string jtext = Printed.Pdf(() => j.Print());
            Assert.Contains("F-9", jtext);
            Assert.Contains("300000000000003", jtext);
            // Rows past the bottom margin continue on a second page.
            j.lst = Enumerable.Repeat(j.lst[0], 60).ToList();
            PreviewPrintController jc = Printed.Preview(j);
            j.Print();
            Assert.True(Pages(jc) > 1);
        }

        [Fact]
        public void Accounting_voucher_prints_the_grid_and_its_number()
        {
            DataGridView g = new DataGridView { AllowUserToAddRows = false };
            g.Columns.Add("a", "Account"); g.Columns.Add("b", "Debit"); g.Columns.Add("c", "Credit");
            g.Rows.Add("Cash", "500.00", "0.00"); g.Rows.Add("Sales", "0.00", "500.00");
            var v = new VALLEVEX.Printing.Vouchers.A4Voucher { MOVMNT = "Journal", TRNO = "1/61", ISSDAT = 20310504, PrinterName = "PDF" };
            v.dg = OnForm(g);
            PreviewPrintController c = Printed.Preview(v);
            v.Print();
            // On a form, two rows fit a single page.
            Assert.Single(c.GetPreviewPageInfo());
            v = new VALLEVEX.Printing.Vouchers.A4Voucher { MOVMNT = "Journal", TRNO = "1/61", ISSDAT = 20310504, PrinterName = "PDF" };
            v.dg = g;
            string text = Printed.Pdf(() => v.Print());
            Assert.Contains("(1/61)", text);
            // ISSDAT 20310504 prints day first: 04-05-2031.
            Assert.Contains("04-05-2031", text);
        }

        [Fact]
        public void Reservation_invoice_and_lists_print_the_reservation()
        {
            var hd = new cReservationsHD { Reservation_No = 512, Reservation_Date = new DateTime(2031, 5, 4), Reservation_Delivery = new DateTime(2031, 5, 6), Customer = new Customer { Customer_Name = "Sara", Customer_Mobile = "0500000000" },
                Reservation_Note = "", Reservation_Total = 100, Reservation_Amount = 115, VATLIN = 15, Reservation_Earnest = 40, DISC_TYPE = 'V', Transfare_Ref = "" };
            var dt = new List<ReservationsDT> { new ReservationsDT { ItemCode = "R1", ItemDesc = "Hall", ItemUnit = "Day", ItemQty = 1, ItemPrice = 100, VAT = 15 } };
            // The thermal reservation invoice shows the reservation number.
            string text = Printed.Pdf(() => new VALLEVEX.Printing.Reservations.Thermal { TrHD = hd, PrinterName = "PDF" }.Print(dt));
            Assert.Contains("512", text);
            string list = Printed.Pdf(() => new VALLEVEX.Printing.Reservations.ThermalList { ISSDAT = 20310504, lst = new List<Reservation> { new Reservation { HDObj = hd, DTLst = dt } } }.Print());
            Assert.Contains("0500000000", list);
            string a4 = Printed.Pdf(() => new VALLEVEX.Printing.Reservations.A4ReservationList { PrinterName = "PDF", FDate = new DateTime(2031, 5, 1), TDate = new DateTime(2031, 5, 31), ReservationList = new List<cReservationsHD> { hd } }.Print());
            Assert.Contains("Sara", a4);
        }

        [Fact]
        public void Dispatcher_picks_the_class_of_a_movement_and_falls_back_to_its_default()
        {
            // This row for type 1, movement 7, book 2 names the class, printer and 2 copies; the
            // dispatcher builds that class and copies the printer and count onto it.
            f.Exec("INSERT INTO PrinterSettings (PrDcTyID, MOVMNT, BOOKNO, Class, PrinterName, copies) VALUES (1, 7, 2, 'VALLEVEX.Printing.Invoice.c320VAT2', 'PDF', 2)");
            var s = new VALLEVEX.Printing.cPrinterSettings { SettObj = new Entity.Printing.cPrinterSettings { PrDcTyID = 1, MOVMNT = 7, BOOKNO = 2 } };
            var t = (cPrintInvoice)s.Fill_Printer_Settngs();
            Assert.IsType<c320VAT2>(t);
            Assert.Equal("PDF", t.PrinterName);
            Assert.Equal(2, t.copies);
            // A cash sale and a cash purchase, saved, take the seeded A4 form; without VAT each is titled
            // with its operation's name (pdftotext keeps the start of the Arabic).
            DAL.TransactionsHD hd = new DAL.TransactionsHD();
            // VAT is switched off so the form prints the operation titles; the finally block sets
            // it back to true.
            VALLEVEX.VAT.VATOBJ.ISVAT = false;
            try
            {
                // Operations 3 and 26, each with the start of its Arabic title as pdftotext
                // extracts it.
                foreach (var d in new[] { new { op = 3, title = "فاتورة مبيعا" }, new { op = 26, title = "فاتورة مش" } })
                {
                    TransactionsHD doc = Header(d.op, 4716);
                    // The header is saved with issyear 2031, then read back by year, operation,
                    // book 1 and number 4716, so the form prints the stored row.
                    doc.issyear = 2031;
                    hd.Save(doc);
                    s.SettObj = new Entity.Printing.cPrinterSettings { PrDcTyID = 1, MOVMNT = d.op, BOOKNO = 1 };
                    cA4VAT a4 = Assert.IsType<cA4VAT>(s.Fill_Printer_Settngs());
                    a4.TrHD = hd.getHD(2031, d.op, 1, 4716);
                    Assert.Contains(d.title, Printed.Pdf(() => a4.Print(Grid())));
                }
            }
            finally { VALLEVEX.VAT.VATOBJ.ISVAT = true; }
            s.SettObj = new Entity.Printing.cPrinterSettings { PrDcTyID = 4, MOVMNT = 5 };
            f.Exec("DELETE FROM PrinterSettings WHERE PrDcTyID = 4");
            // With no row for type 4, the dispatcher falls back to its default class and writes
            // "PDF" into SettObj.PrinterName.
            Assert.IsType<VALLEVEX.Printing.Notice.HA4RePyNotice>(s.Fill_Printer_Settngs());
            Assert.Equal("PDF", s.SettObj.PrinterName);
            s.SettObj = new Entity.Printing.cPrinterSettings { PrDcTyID = 6 };
            f.Exec("DELETE FROM PrinterSettings WHERE PrDcTyID = 6");
            // Type 6 with no row falls back to the A4 reservation form.
            Assert.IsType<VALLEVEX.Printing.Reservations.cA4>(s.Fill_Printer_Settngs());
        }

        [Fact]
        public void Tax_invoice_chosen_by_the_printer_settings_prints_landscape()
        {
            // This row for type 1, movement 3, book 5 selects cA4TAXCust on the PDF printer.
            f.Exec("INSERT INTO PrinterSettings (PrDcTyID, MOVMNT, BOOKNO, Class, PrinterName, copies) VALUES (1, 3, 5, 'VALLEVEX.Printing.Invoice.cA4TAXCust', 'PDF', 1)");
            cPrintInvoice Template()
            {
                var p = (cPrintInvoice)new VALLEVEX.Printing.cPrinterSettings { SettObj = new Entity.Printing.cPrinterSettings { PrDcTyID = 1, MOVMNT = 3, BOOKNO = 5 } }.Fill_Printer_Settngs();
                p.TrHD = Header(3, 4712);
                p.Customer = new Customer();
                return p;
            }
            var t = Template();
            PreviewPrintController two = Printed.Preview(t);
            var landscape = new List<bool>();
            ((PrintDocument)typeof(cPrintInvoice).GetField("pd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(t)).PrintPage += (o, e) => landscape.Add(e.PageSettings.Landscape);
            t.Print(OnForm(Grid()));
            Assert.Equal(new[] { true }, landscape);
            // The VAT amount column holds the line's VAT: 2 at 50 print the same 15.00 there as 1 at 100.
            t = Template();
            PreviewPrintController one = Printed.Preview(t);
            DataGridView g = Grid();
            // Row 0 becomes 1 × 100 instead of 2 × 50; the region x 0 to 479, y 340 to 409 must
            // still match between the two pages.
            g["Qty", 0].Value = "1";
            g["Price", 0].Value = "100";
            t.Print(OnForm(g));
            var a = (System.Drawing.Bitmap)two.GetPreviewPageInfo()[0].Image;
            var b = (System.Drawing.Bitmap)one.GetPreviewPageInfo()[0].Image;
            // The rows left of the quantity and price columns are the same on both pages.
            Assert.Equal(0, Enumerable.Range(0, 480).Sum(x => Enumerable.Range(340, 70).Count(y => a.GetPixel(x, y) != b.GetPixel(x, y))));
        }

        [Fact]
        public void Daily_user_summary_prints_a_block_per_user()
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "User_Name", "NetSales", "CreditSales", "ReceiptAmount", "PaymentAmount" }) dt.Columns.Add(c);
            // Two users, so the summary must print one block for each.
            dt.Rows.Add("Ali", 1200.5m, 300m, 50m, 20m);
            dt.Rows.Add("Omar", 99.5m, 0m, 0m, 0m);
            // The helper takes the table, the value "7" and a date string, and prints to the queue
            // named "PDF".
            string text = Printed.Pdf(() => new ThermalPrinterHelper(dt, "7", "2031-05-04").Print("PDF"));
            Assert.Contains("Ali", text);
            Assert.Contains("Omar", text);
        }
    }
}

/*
 * Tests the program's e-invoicing end to end against the shared test database and the local ZATCA
 * API fixture. Each test that saves invoices uses its own machine number, so its invoices,
 * certificates and messages stay apart in the shared tables. Machine onboards through the fixture
 * and stores the certificate row that the program's setting loader reads, so it has to run before
 * any Create call that should produce an invoice. The constructor sets the static program state
 * (database, settings, company info, the ZATCA switch), and Dispose turns e-invoicing off again.
 * Small helpers build the same sale header, two lines and buyer for every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Org.BouncyCastle.Security;
using VALLEVEX;
using VALLEVEX.ZATCA;
using Xunit;
using ZATCA;
using ZATCA.Entity.Shared;
using ZATCA.VALLEVEX;

namespace ZalveRix.Tests
{
    /// <summary>
    /// The program's e-invoicing on the seeded company and settings, against the API stand-in.
    /// Machines 81 to 89 of the year 2035, each onboarded on the stand-in with its certificate
    /// saved as the program keeps it.
    /// </summary>
    [Collection("db")]
    public class ZatcaEInvoiceTests : IClassFixture<ZatcaApiFixture>, IDisposable
    {
        /// <summary>
        /// Shared database fixture of the "db" collection; its db is copied into the static
        /// GSingleTone.db, which the program code reads.
        /// </summary>
        private readonly DatabaseFixture f;
        private readonly ZatcaApiFixture api;
        /// <summary>
        /// Data layer used to read the saved e-invoice rows back, independent of the
        /// VALLEVEX.ZATCA.EInvoice object that wrote them.
        /// </summary>
        private readonly DAL.ZATCA.EInvoice dal = new DAL.ZATCA.EInvoice();

        public ZatcaEInvoiceTests(DatabaseFixture f, ZatcaApiFixture api)
        {
            this.f = f;
            this.api = api;
            // xUnit builds a new instance for every test, so this static state is reset before
            // each one, including AppPath, which one test sets to a temporary folder and then to
            // null.
            GSingleTone.db = f.db;
            AppSetting.Load_Settings();
            GSingleTone.getCompanyInfo();
            AppSetting.ZATCA = true;
            Cookies.AppPath = cCookies.AppPath;
        }

        public void Dispose()
        {
            // Leaves e-invoicing off so later tests in the same collection do not create invoices
            // by accident.
            AppSetting.ZATCA = false;
        }

        /// <summary>
        /// Onboards a fresh certificate for the machine and returns it parsed, so a test can verify
        /// signatures with its public key.
        /// </summary>
        private async Task<Org.BouncyCastle.X509.X509Certificate> Machine(string MCNO)
        {
            var o = await new ZatcaCoreTests(api).Onboard();
            // API_ID 0 and the machine number are what Load_Zatca_Setting looks up; the secret and
            // private key come from the same onboarding result.
            f.Exec("INSERT INTO ZatcaCert (MCNO, API_ID, CERTIFICATE, SECRET, PRIVATEKEY) VALUES (@p0, 0, @p1, @p2, @p3)", MCNO, o.Ccsid.binarySecurityToken, o.Ccsid.secret, o.Csr.pk);
            // Mono refuses X509Certificate2.Import, the last step; the settings and certificate are loaded before it
            Assert.Throws<PlatformNotSupportedException>(() => Cookies.Load_Zatca_Setting(MCNO));
            // The stored certificate is base64 of ASCII text that is itself base64 of the DER
            // bytes, so it is decoded twice before parsing.
            return new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(Convert.FromBase64String(Encoding.ASCII.GetString(Convert.FromBase64String(Cookies.ZCertificate.CERTIFICATE))));
        }

        /// <summary>
        /// Type 'T' maps to operation 7 and any other type to 3. The totals agree with Lines: 2×30
        /// + 4×10 = 100, less 10 discount is 90, 15% VAT on 90 is 13.50, and 90 + 13.50 = 103.50
        /// cash.
        /// </summary>
        private static Entity.TransactionsHD Sale(string MCNO, int no, char type)
        {
            return new Entity.TransactionsHD
            {
                issyear = 2035, Operation_ID = type == 'T' ? 7 : 3, Transaction_No = no, Transaction_Dates = 20350105, Tim = "09:30:00", MCNO = MCNO, UUID = Guid.NewGuid().ToString(),
                InvType = type, DISCTYPE = '=', Transaction_Total = 100.00m, Transaction_Discount = 10.00m, VATLIN = 13.50m, Cash_Amount = 103.50m, ourref = ""
            };
        }

        private static List<Entity.TransactionDT> Lines()
        {
            return new List<Entity.TransactionDT>
            {
                new Entity.TransactionDT { INVLN = 1, Item_ID = 1, Item_Code = "A1", ItemDescription = "Tea", Item_qty = 2, Item_Price = 30, VAT = 15 },
                new Entity.TransactionDT { INVLN = 2, Item_ID = 2, Item_Code = "B2", ItemDescription = "Cups", Item_qty = 4, Item_Price = 10, VAT = 15 }
            };
        }

        /// <summary>
        /// A buyer with a full national address and VAT number, needed for the standard ('T')
        /// invoices.
        /// </summary>
        private static Entity.Customer Buyer() => new Entity.Customer { Customer_ID = 9, Customer_Name = "Buyer Co", VATNO = "311111111100003", IdentificationCode = "", BuildingNumber = "1111", StreetName = "Olaya St", PlotIdentification = "2222", CitySubdivisionName = "Olaya", PostalZone = "12222", CityName = "Riyadh" };

        /// <summary>
        /// Decodes a base64 invoice back to its XML text for string checks.
        /// </summary>
        private static string Xml(string b64) => Encoding.UTF8.GetString(Convert.FromBase64String(b64));

        /// <summary>
        /// Returns the machine's saved API messages as (code, type) pairs in insert order; MCNO
        /// must parse as an integer or int.Parse throws.
        /// </summary>
        private List<(string, string)> Messages(string MCNO)
        {
            DataTable dt = new DALHelper.cSQLHelper(f.db).executeQuery("SELECT code, MType FROM ZatacMessages WHERE MCNO = @MC ORDER BY ID",
                new List<System.Data.SqlClient.SqlParameter> { new System.Data.SqlClient.SqlParameter("@MC", int.Parse(MCNO)) });
            return dt.Rows.Cast<DataRow>().Select(r => (r["code"].ToString(), r["MType"].ToString())).ToList();
        }

        [Fact]
        public async Task A_sale_is_signed_with_the_machines_certificate_and_chained_to_its_last_invoice()
        {
            var cert = await Machine("81");
            // Invoice 1 only exists so that invoice 2 has a predecessor whose hash it must carry.
            var first = new VALLEVEX.ZATCA.EInvoice().Create(Sale("81", 1, 'S'), Lines(), new Entity.Accounting.cAccounts(), null);
            Entity.TransactionsHD hd = Sale("81", 2, 'S');
            var inv = new VALLEVEX.ZATCA.EInvoice().Create(hd, Lines(), new Entity.Accounting.cAccounts(), null);

            Entity.Zatca.EInvoice row = dal.getEInvoice(2035, 3, 20350105, 81, 2);
            // The saved row matches the returned invoice exactly; ICV is 2 for the machine's
            // second invoice, and STATUS stays false until the invoice is sent.
            Assert.Equal((hd.UUID, inv.invoiceHash, inv.QR, inv.invoice, 2, 'S', false), (row.UIID, row.INVHASH, row.QR, row.INVOICE, row.ICV, row.INVTYPE, row.STATUS));
            XInvoiceTool tool = new XInvoiceTool("");
            // Recomputing the hash from the stored XML proves the saved document is the one that
            // was hashed.
            Assert.Equal(inv.invoiceHash, tool.getInvoiceHash(row.INVOICE));
            Assert.Equal((hd.UUID, inv.QR), (tool.getUUID(), tool.getQR(row.INVOICE)));
            // The counter value 2 sits in the cbc:UUID element that follows the ICV identifier.
            Assert.Matches(@"<cbc:ID>ICV</cbc:ID>\s*<cbc:UUID>2</cbc:UUID>", Xml(row.INVOICE));
            // Chaining: the first invoice's hash is embedded as the previous-invoice hash of the
            // second.
            Assert.Contains(">" + first.invoiceHash + "</cbc:EmbeddedDocumentBinaryObject>", Xml(row.INVOICE));

            // the seller is the company and the settings' VAT number; the signature verifies with the machine's certificate
            Dictionary<int, byte[]> qr = ZatcaCoreTests.Tlv(inv.QR);
            // QR tags 1 to 5 are seller name, VAT number, timestamp from Transaction_Dates and
            // Tim, total with VAT 103.50 and VAT 13.50.
            Assert.Equal(new[] { "شركة المثال التجارية", "300000000000003", "2035-01-05T09:30:00Z", "103.50", "13.50" }, Enumerable.Range(1, 5).Select(i => Encoding.UTF8.GetString(qr[i])));
            var v = SignerUtilities.GetSigner("SHA256withECDSA");
            v.Init(false, cert.GetPublicKey());
            // Tag 7 of the QR holds the signature as base64 text; it is checked over the decoded
            // invoice-hash bytes with the machine certificate's key.
            byte[] hash = Convert.FromBase64String(inv.invoiceHash);
            v.BlockUpdate(hash, 0, hash.Length);
            Assert.True(v.VerifySignature(Convert.FromBase64String(Encoding.ASCII.GetString(qr[7]))));
        }

        [Fact]
        public async Task The_background_reporter_sends_the_unsent_simplified_invoices_and_keeps_the_warnings()
        {
            await Machine("82");
            // The company's building number is changed before the invoices are built, and the
            // reporter later saves BR-KSA-37 for this machine as a warning.
            Cookies.CompInfo.BuildingNumber = "12";
            new VALLEVEX.ZATCA.EInvoice().Create(Sale("82", 1, 'S'), Lines(), new Entity.Accounting.cAccounts(), null);
            new VALLEVEX.ZATCA.EInvoice().Create(Sale("82", 1, 'T'), Lines(), null, Buyer());
            // Only the simplified ('S') invoice is listed as unsent for reporting; the standard
            // one goes through clearance instead.
            Assert.Equal('S', Assert.Single(dal.ListVATINVOICE("82", '0')).INVTYPE);

            // The count can exceed one, since unsent rows of other machines in the shared database
            // are sent in the same run.
            Assert.True(await new Reporter().Run() >= 1);

            Assert.Empty(dal.ListVATINVOICE("82", '0'));
            Assert.True(dal.getEInvoice(2035, 3, 20350105, 82, 1).STATUS);
            // A warning does not stop reporting: the invoice is marked sent and only the warning
            // code is kept.
            Assert.Equal(new[] { ("BR-KSA-37", "W") }, Messages("82"));
            // the standard invoice is left unsent for clearance
            Assert.Equal('T', Assert.Single(dal.NotSentAlart(2035, 20350105), x => x.MCNO == "82").INVTYPE);
        }

        [Fact]
        public async Task A_standard_invoice_is_cleared_and_a_tampered_one_rejected_with_its_errors_saved()
        {
            await Machine("83");
            var buyer = Buyer();
            Entity.TransactionsHD hd = Sale("83", 1, 'T');
            var inv = new VALLEVEX.ZATCA.EInvoice().Create(hd, Lines(), null, buyer);
            Assert.Contains("<cbc:CompanyID>311111111100003</cbc:CompanyID>", Xml(inv.invoice));

            // Clearance updates and returns the same invoice object rather than a new one.
            Assert.Same(inv, await new VALLEVEX.ZATCA.EInvoice().Clearance(hd, inv));
            Assert.True(inv.CLEARED);

            var back = new VALLEVEX.ZATCA.EInvoice().getEInvoice('T', 2035, 7, 20350105, 83, 1);
            Assert.True(back.CLEARED);
            Assert.Equal((inv.invoiceHash, inv.QR, hd.UUID), (back.invoiceHash, back.QR, back.uuid));
            // The reloaded cleared XML carries a QR element, and hash, QR and UUID match what
            // Create produced.
            Assert.Contains("<cbc:ID>QR</cbc:ID>", Xml(back.invoice));
            Assert.True(dal.getEInvoice(2035, 7, 20350105, 83, 1).STATUS);

            Entity.TransactionsHD hd2 = Sale("83", 2, 'T');
            var bad = new VALLEVEX.ZATCA.EInvoice().Create(hd2, Lines(), null, buyer);
            // Changing a line's text after hashing makes the stored hash, digest and signature
            // disagree with the body.
            bad.invoice = Convert.ToBase64String(Encoding.UTF8.GetBytes(Xml(bad.invoice).Replace(">Cups<", ">Mugs<")));
            Assert.Same(bad, await new VALLEVEX.ZATCA.EInvoice().Clearance(hd2, bad));
            Assert.False(bad.CLEARED);
            Assert.StartsWith("The invoice hash API body does not match", bad.ErrMsg);
            Assert.False(dal.getEInvoice(2035, 7, 20350105, 83, 2).STATUS);
            // All three API errors are saved in order with type "E", and the row stays unsent.
            Assert.Equal(new[] { ("invalid-invoice-hash", "E"), ("invoice-digest", "E"), ("signature", "E") }, Messages("83"));
            Assert.False(new VALLEVEX.ZATCA.EInvoice().getEInvoice('T', 2035, 7, 20350105, 83, 2).CLEARED);
        }

        [Fact]
        public async Task The_onboarding_samples_are_signed_with_the_onboarding_certificate_and_pass_the_compliance_check()
        {
            var o = await new ZatcaCoreTests(api).Onboard();
            // The onboarding certificate is put in cCookies so the compliance checks run under it.
            cCookies.CCSID = o.Ccsid;
            Chilkat.PrivateKey key = new Chilkat.PrivateKey();
            key.LoadJwk(Encoding.UTF8.GetString(Convert.FromBase64String(o.Csr.pk)));
            Chilkat.Cert cert = new Chilkat.Cert();
            cert.LoadFromBase64(o.Ccsid.binarySecurityToken);
            cert.SetPrivateKey(key);
            // The sample invoices are signed with the certificate and key PEM files written into
            // the ONBOARDING folder under AppPath.
            Directory.CreateDirectory(cCookies.AppPath + "\\ONBOARDING");
            File.WriteAllText(cCookies.AppPath + "\\ONBOARDING\\cert.pem", cert.ExportCertPem());
            File.WriteAllText(cCookies.AppPath + "\\ONBOARDING\\key.pem", cert.GetPrivateKeyPem());

            var samples = new Onboarding { compony = GSingleTone.companyinfo, VATObj = VAT.VATOBJ }.CreateMockInvoice(new List<char> { 'S', 'T' }, 2035, 20350105);

            // Three samples per invoice type are expected for the two requested types.
            Assert.Equal(6, samples.Count);
            foreach (var s in samples)
            {
                // Each sample must pass the compliance check with no error messages.
                await WebAPI.CheckAsync(s);
                Assert.Empty(WebAPI.Msg.validationResults.errorMessages);
            }
            // Reads the text just before the closing InvoiceTypeCode tag; the samples come in the
            // order shown.
            Assert.Equal(new[] { "388", "388", "381", "383", "381", "383" }, samples.Select(s => Xml(s.invoice).Split(new[] { "</cbc:InvoiceTypeCode>" }, StringSplitOptions.None)[0].Split('>').Last()));
        }

        [Fact]
        public void The_setup_check_makes_the_invoice_folder_and_wants_valid_registration_and_VAT_numbers()
        {
            // A new empty temporary folder, so the first Check finds neither the invoice folder
            // nor ONBOARDING.
            Cookies.AppPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Cookies.CompInfo = GSingleTone.companyinfo;
            Cookies.VATOBJ = VAT.VATOBJ;
            // The first call creates the invoice folder but fails because ONBOARDING is missing;
            // Errs records both outcomes in order.
            Assert.False(ZatcaSetting.Check());
            Assert.Equal(new[] { "تم إنشاء مجلد الفواتير بنجاح", "الرجاء التأكد من مجلد الشهادات الأساسي" }, ZatcaSetting.Errs);
            Directory.CreateDirectory(Cookies.AppPath + "\\ONBOARDING");
            // Passes once ONBOARDING exists, using the seeded company info and VAT settings.
            Assert.True(ZatcaSetting.Check());
            Assert.True(ZatcaSetting.CheckTerminal());

            Cookies.CompInfo = new Entity.ComponyInfo { RegisterNo = "10100" };
            Cookies.VATOBJ = new Entity.VAT { VATNO = "300000000000004" };
            // A company with this registration number and this VAT number fails Check with one
            // message for each, while CheckTerminal still passes.
            Assert.False(ZatcaSetting.Check());
            Assert.Equal(new[] { "الرجاء التحقق من السجل التجاري", "الرجاء التحقق من إدخال رقم ضريبي صحيحح" }, ZatcaSetting.Errs);
            Assert.True(ZatcaSetting.CheckTerminal());
            Cookies.AppPath = null;
            Cookies.VATOBJ = null;
            // With AppPath and VATOBJ cleared, CheckTerminal fails with the two messages below.
            Assert.False(ZatcaSetting.CheckTerminal());
            Assert.Equal(new[] { "النظام يحتاج لإعادة تشغيل", "الرجاء التحقق من  الرقم الضريبي" }, ZatcaSetting.Errs);
        }

        [Fact]
        public void Totals_spread_the_discount_by_largest_remainder_and_the_codes_follow_the_operation()
        {
            // Sets the system flag that the totals code reads.
            cCookies.ISystem = 'F';
            List<TrDT> dt = new[] { 15, 15, 0 }.Select(v => new TrDT { ITMQTY = 1, PRIC = 10, VAT = v }).ToList();
            // Three lines of 10 each (two at 15% VAT, one at 0%) with a discount of 10.
            TrHD hd = new TrHD { TOTAL = 30, DISAMT = 10, VATLIN = 3 };

            InvTool.Fill_Invoice_Totals(2, hd, dt);
            // 10/3 gives 3.333 per line; rounding to 3.33 leaves 0.01, which goes to the first
            // line, so the shares still add up to 10.
            Assert.Equal(new[] { 3.34m, 3.33m, 3.33m }, dt.Select(x => x.DISAMT));
            Assert.Equal((30m, 20m, 2.00m, 22.00m, 13.33m), (InvTool.LineExtensionAmount, InvTool.TaxExclusiveAmount, InvTool.TaxAmount, InvTool.TaxInclusiveAmount, hd.VATAMT));
            // The zero-rated line's net: 10 − 3.33 = 6.67.
            Assert.Equal(6.67m, UBLTool.getZeroVAT(dt, hd));
            // Discount grouped by VAT category: standard-rated 3.34 + 3.33 = 6.67 and zero-rated
            // 3.33.
            Assert.Equal(new[] { ("S", 6.67m), ("Z", 3.33m) }, UBLTool.getAllowanceChargeType(dt).Select(a => (a.TaxCategory[0].ID.Value, a.Amount.Value)));
            // method 1 keeps the header's tax
            InvTool.Fill_Invoice_Totals(1, hd, dt);
            // Method 1 uses the header's VATLIN of 3, so 20 + 3 = 23.
            Assert.Equal((3m, 23m), (InvTool.TaxAmount, InvTool.TaxInclusiveAmount));

            // Document codes and names depend only on the operation and the invoice type.
            Assert.Equal(new[] { "388", "381", "388", "381", "383" }, new[] { 3, 4, 7, 20, 35 }.Select(m => UBLTool.getCODE(m, 'T').Value));
            Assert.Equal(("0200000", "0100000"), (UBLTool.getCODE(3, 'S').name, UBLTool.getCODE(3, 'T').name));
            // The payment code depends on the operation and on whether a card amount is present.
            Assert.Equal(new[] { "48", "10", "10", "30" }, new[] { new TrHD { MOVMNT = 3, CARDAMT = 5 }, new TrHD { MOVMNT = 3 }, new TrHD { MOVMNT = 4 }, new TrHD { MOVMNT = 20 } }.Select(UBLTool.getPayment));
            Assert.Equal(new[] { false, true, false, true, true }, new[] { 3, 4, 7, 20, 35 }.Select(UBLTool.IS_Return));
            Assert.Equal("Z", UBLTool.getLineVATCat(dt[2]).TypeCode);

            // a return line takes no share, and the shares still add up to the discount
            dt = new[] { 1, 1, -1 }.Select(q => new TrDT { ITMQTY = q, PRIC = q > 0 ? 10 : 5, VAT = 15 }).ToList();
            // Only lines with positive quantity share the discount: 10 split over two lines of 10
            // gives 5.00 each, and the return line gets 0.
            InvTool.Fill_Invoice_Totals(2, new TrHD { DISAMT = 10 }, dt);
            Assert.Equal(new[] { 5.00m, 5.00m, 0m }, dt.Select(x => x.DISAMT));
        }

        [Fact]
        public async Task No_invoice_without_e_invoicing_a_VAT_operation_or_a_certificate_and_nothing_sent_offline()
        {
            Cookies.ZCertificate = null;
            // No certificate row exists for machine 89 yet, so the loader returns null and leaves
            // ZCertificate unset.
            Assert.Null(Cookies.Load_Zatca_Setting("89"));
            Assert.Null(Cookies.ZCertificate);
            Assert.Null(new VALLEVEX.ZATCA.EInvoice().Create(Sale("89", 1, 'S'), Lines(), new Entity.Accounting.cAccounts(), null));
            await Machine("89");
            Entity.TransactionsHD hd = Sale("89", 1, 'S');
            // Even with a certificate, operation 5 produces no invoice.
            hd.Operation_ID = 5;
            Assert.Null(new VALLEVEX.ZATCA.EInvoice().Create(hd, Lines(), new Entity.Accounting.cAccounts(), null));
            AppSetting.ZATCA = false;
            // With e-invoicing off, neither Create nor the setting loader does anything, and no
            // row is saved.
            Assert.Null(new VALLEVEX.ZATCA.EInvoice().Create(Sale("89", 1, 'S'), Lines(), new Entity.Accounting.cAccounts(), null));
            Assert.Null(Cookies.Load_Zatca_Setting("89"));
            Assert.Null(dal.getEInvoice(2035, 3, 20350105, 89, 1));

            // A discount of 50 on a single line of 10 is expected to throw instead of being
            // spread.
            Assert.Throws<InvalidOperationException>(() => InvTool.Fill_Invoice_Totals(2, new TrHD { DISAMT = 50 }, new List<TrDT> { new TrDT { ITMQTY = 1, PRIC = 10, VAT = 15 } }));
            // Nothing listens on port 1, so every API call fails: Clearance returns null and the
            // reporter sends nothing.
            WebAPI.URL = "http://127.0.0.1:1/";
            try
            {
                Assert.Null(await new VALLEVEX.ZATCA.EInvoice().Clearance(Sale("89", 2, 'T'), new ZATCA.Entity.Invoice()));
                Assert.Equal(0, await new Reporter().Run());
            }
            finally
            {
                // The URL is static, so it is restored even if an assertion fails, keeping later
                // tests on the API fixture.
                WebAPI.URL = api.Url;
            }
        }
    }
}

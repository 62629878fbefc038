/*
 * Tests the ZATCA e-invoicing code end to end against a local ZatcaApi process that
 * ZatcaApiFixture starts. They onboard a CSR for a compliance CSID, sign simplified and standard
 * invoices, read their XML and QR back, and report, clear or compliance-check them over HTTP. The
 * fixture runs one server per test class and sets the static WebAPI.URL and cCookies paths that
 * every test shares. Each test calls Onboard first and stores the CSID in cCookies.CCSID before
 * calling WebAPI, whose static Msg and ValidationResult hold the last response.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;
using ZATCA;
using ZATCA.Entity;
using ZATCA.Entity.Shared;
using ZATCA.VALLEVEX;

namespace ZalveRix.Tests
{
    /// <summary>Starts the tax authority's API stand-in on a free loopback port and points WebAPI at it.</summary>
    public sealed class ZatcaApiFixture : IDisposable
    {
        private readonly Process server;
        public readonly string Url;

        public ZatcaApiFixture()
        {
            // Binding port 0 makes the OS pick a free loopback port; the port is read, released,
            // and then passed to the server on its command line.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(DatabaseFixture.Root, "stubs", "ZatcaApi", "bin", "Debug", "ZatcaApi.exe") + "\" " + port)
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            // Blocks until the server prints a line starting with "listening"; if output ends
            // first, line is null and the assertion fails.
            while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
            Assert.NotNull(line);
            Url = "http://127.0.0.1:" + port + "/e-invoicing/developer-portal";
            // WebAPI.URL is static, so every test in the class talks to this server unless it
            // changes the URL and restores it.
            WebAPI.URL = Url;
            // Each fixture gets a fresh temp folder; later reads of saved invoices build paths as
            // AppPath + "\\EINV" too, so the two spellings must match.
            cCookies.AppPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cCookies.AppPath + "\\EINV");
            cCookies.ISystem = 'F';
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, and that
            // case is ignored.
            try { server.Kill(); } catch (InvalidOperationException) { }
        }
    }

    public class ZatcaCoreTests : IClassFixture<ZatcaApiFixture>
    {
        /// <summary>
        /// Passed unchanged to every CreateEInvoice and CreateXML call below.
        /// </summary>
        private const string FirstPIH = "NWZlY2ViNjZmZmM4NmYzOGQ5NTI3ODZjNmQ2OTZjNzljMmRiYzIzOWRkNGU5MWI0NjcyOWQ3M2EyN2ZiNTdlOQ==";
        private readonly ZatcaApiFixture f;

        public ZatcaCoreTests(ZatcaApiFixture f) { this.f = f; }

        /// <summary>CSR.Create from the template shipped next to the exe, then the compliance CSID from the stand-in.</summary>
        internal async Task<Entity_CSR> Onboard()
        {
            // CSR.Create needs the template CSR.csr in AppPath, so the built copy is copied there
            // first, overwriting any copy from an earlier test.
            File.Copy(Path.Combine(DatabaseFixture.Root, "ZalveRix", "bin", "Debug", "CSR.csr"), cCookies.AppPath + "\\CSR.csr", true);

            ZATCA.Entity.CSR csr = new ZATCA.VALLEVEX.CSR().Create("PC-7", "Main Branch", "EGS-1", "Riyadh", "399999999900003", "Test Trading", 1);
            using (HttpClient http = new HttpClient())
            {
                // Posts the CSR as JSON {csr} to the compliance endpoint and returns the
                // deserialized CSID with the CSR, whose pk the signing tests reuse.
                HttpResponseMessage res = await http.PostAsync(f.Url + "/compliance", new StringContent(JsonConvert.SerializeObject(new { csr = csr.csr }), Encoding.UTF8, "application/json"));
                ResponseObject ccsid = JsonConvert.DeserializeObject<ResponseObject>(await res.Content.ReadAsStringAsync());
                return new Entity_CSR { Csr = csr, Ccsid = ccsid };
            }
        }
        internal class Entity_CSR { public ZATCA.Entity.CSR Csr; public ResponseObject Ccsid; }

        /// <summary>
        /// The lines total 2 × 30 + 4 × 10 = 100, VAT at 15% gives 15, and 115 is paid in cash; the
        /// XML and QR assertions expect these figures. Only buildingNo varies between tests.
        /// </summary>
        private static cUBL Sale(string uuid, string buildingNo)
        {
            return new cUBL
            {
                hd = new TrHD
                {
                    INVNO = 17, ISSDAT = 20240305, TIM = "10:15:00", MOVMNT = 3, UUID = uuid, TOTAL = 100.00m, VATLIN = 15.00m, CASHAMT = 115.00m,
                    ourref = "", InvType = 'S', Customer_Name = "Cash customer", IdentificationCode = "NAT", Customer_VATNO = ""
                },
                dt = new List<TrDT>
                {
                    new TrDT { INVLN = 1, ITMCODE = "A1", ITMNAME = "Tea", ITMQTY = 2, PRIC = 30m, VAT = 15 },
                    new TrDT { INVLN = 2, ITMCODE = "B2", ITMNAME = "Cups", ITMQTY = 4, PRIC = 10m, VAT = 15 }
                },
                CompInfo = new CompanyInfo
                {
                    Compony_Name = "Test Trading", VATNO = "399999999900003", RegisterNo = "1010010000", StreetName = "King Fahd", BuildingNumber = buildingNo,
                    PlotIdentification = "1234", CitySubdivisionName = "Olaya", CityName = "Riyadh", PostalZone = "12211"
                }
            };
        }

        /// <summary>
        /// Reads the QR as tag-length-value bytes: byte i is the tag, byte i+1 the length, and the
        /// value follows, so the next tag starts 2 + length further on. A one-byte length caps
        /// values at 255 bytes, a repeated tag keeps its last value, and truncated data throws.
        /// </summary>
        internal static Dictionary<int, byte[]> Tlv(string qr)
        {
            byte[] b = Convert.FromBase64String(qr);
            Dictionary<int, byte[]> tags = new Dictionary<int, byte[]>();
            for (int i = 0; i < b.Length; i += 2 + b[i + 1])
                tags[b[i]] = b.Skip(i + 2).Take(b[i + 1]).ToArray();
            return tags;
        }

        [Fact]
        public async Task Csr_from_the_template_gets_a_certificate_for_its_key_and_device()
        {
            Entity_CSR o = await Onboard();

            Assert.Equal("ISSUED", o.Ccsid.dispositionMessage);
            // The token is Base64 of ASCII text that is itself Base64 of the DER certificate, so
            // it is decoded twice.
            X509Certificate cert = new X509CertificateParser().ReadCertificate(Convert.FromBase64String(Encoding.ASCII.GetString(Convert.FromBase64String(o.Ccsid.binarySecurityToken))));
            Assert.Equal("EGS-1", cert.SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.CN)[0]);
            Assert.Equal("Main Branch", cert.SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.OU)[0]);
            // not the core API: the template name of the simulation and developer environments
            Assert.Contains("PREZATCA-Code-Signing", Encoding.ASCII.GetString(cert.GetExtensionValue(new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.3.6.1.4.1.311.20.2")).GetOctets()));
            string san = Encoding.UTF8.GetString(cert.GetExtensionValue(Org.BouncyCastle.Asn1.X509.X509Extensions.SubjectAlternativeName).GetOctets());
            // The device name PC-7 passed to Create and the VAT number must both appear in the
            // subject alternative name.
            Assert.Contains("1-melteRo|2-V01|3-PC-7", san);
            Assert.Contains("399999999900003", san);
            // the first commit's loader takes the token as it comes, with the key as CSR.Create keeps it
            Assert.StartsWith("-----BEGIN CERTIFICATE-----", Certificate.Load(new ZATCA.Entity.CSR { Cer = o.Ccsid.binarySecurityToken, pk = o.Csr.pk }).ExportCertPem());
        }

        [Fact]
        public async Task Simplified_invoice_signed_read_back_and_reported_and_a_tampered_copy_refused()
        {
            Entity_CSR o = await Onboard();
            cCookies.CCSID = o.Ccsid;
            string uuid = Guid.NewGuid().ToString();

            // CreateEInvoice signs with the compliance certificate and the key CSR.Create
            // produced, and also saves the XML under EINV, where XInvoiceTool reads it below.
            Invoice inv = Sale(uuid, "1234").CreateEInvoice(2024, 3, 1, 17, FirstPIH, 1, 'S', new ZATCA.Entity.CSR { Cer = o.Ccsid.binarySecurityToken, pk = o.Csr.pk });

            Assert.Equal(uuid, inv.uuid);
            string xml = Encoding.UTF8.GetString(Convert.FromBase64String(inv.invoice));
            Assert.Contains("<ds:DigestValue>" + inv.invoiceHash + "</ds:DigestValue>", xml);
            Assert.Contains("<cbc:TaxInclusiveAmount currencyID=\"SAR\">115.00</cbc:TaxInclusiveAmount>", xml);
            Assert.Equal(inv.QR, new XInvoiceTool(cCookies.AppPath + "\\EINV\\2024317.xml").getQR());
            // the signature verifies with the certificate's key, over the invoice hash
            X509Certificate cert = new X509CertificateParser().ReadCertificate(Convert.FromBase64String(xml.Split(new[] { "X509Certificate>" }, StringSplitOptions.None)[1].Split('<')[0]));
            var v = SignerUtilities.GetSigner("SHA256withECDSA");
            v.Init(false, cert.GetPublicKey());
            byte[] hash = Convert.FromBase64String(inv.invoiceHash);
            v.BlockUpdate(hash, 0, hash.Length);
            Dictionary<int, byte[]> qr = Tlv(inv.QR);
            // Tag 7 holds the signature as Base64 ASCII; it must verify with SHA256withECDSA over
            // the decoded invoice hash bytes, not over the XML.
            Assert.True(v.VerifySignature(Convert.FromBase64String(Encoding.ASCII.GetString(qr[7]))));
            Assert.Equal("Test Trading", Encoding.UTF8.GetString(qr[1]));
            Assert.Equal("2024-03-05T10:15:00Z", Encoding.UTF8.GetString(qr[3]));
            Assert.Equal("115.00", Encoding.UTF8.GetString(qr[4]));
            Assert.Equal("15.00", Encoding.UTF8.GetString(qr[5]));
            Assert.Equal(inv.invoiceHash, Encoding.UTF8.GetString(qr[6]));
            // Tags 8 and 9 carry the certificate's public key info and its signature as raw bytes,
            // compared byte for byte.
            Assert.Equal(cert.CertificateStructure.SubjectPublicKeyInfo.GetEncoded(), qr[8]);
            Assert.Equal(cert.GetSignature(), qr[9]);

            ZATCA.API.InvoiceResultModel2.Root ok = await WebAPI.ReportAsync2(inv);
            Assert.Equal("PASS", ok.validationResults.status);
            Assert.Equal("REPORTED", ok.reportingStatus);
            Assert.Empty(ok.validationResults.errorMessages);

            // Renaming one item in the XML without re-signing breaks the hash, digest, signature
            // and QR checks, which are reported in that order.
            inv.invoice = Convert.ToBase64String(Encoding.UTF8.GetBytes(xml.Replace(">Cups<", ">Mugs<")));
            ZATCA.API.InvoiceResultModel2.Root bad = await WebAPI.ReportAsync2(inv);
            Assert.Equal("NOT_REPORTED", bad.reportingStatus);
            Assert.Equal(new[] { "invalid-invoice-hash", "invoice-digest", "signature", "QRCODE_INVALID" }, bad.validationResults.errorMessages.Select(e => e.code));
            // WebAPI.Msg keeps the last response, so the first error's status is read from there.
            Assert.Equal("ERROR", WebAPI.Msg.validationResults.errorMessages[0].status);
        }

        [Fact]
        public async Task Standard_invoice_cleared_with_the_authority_QR_and_a_building_number_warning()
        {
            Entity_CSR o = await Onboard();
            cCookies.CCSID = o.Ccsid;
            cUBL sale = Sale(Guid.NewGuid().ToString(), "12");
            // Switching to a standard invoice takes type 'T', a TIN buyer with a VAT number, and
            // movement 7; building number 12 instead of 1234 is the one other difference from
            // Sale's defaults.
            sale.hd.InvType = 'T';
            sale.hd.IdentificationCode = "TIN";
            sale.hd.Customer_VATNO = "300000000000003";
            sale.hd.MOVMNT = 7;

            Invoice inv = sale.CreateEInvoice(2024, 7, 1, 18, FirstPIH, 2, 'T', new ZATCA.Entity.CSR { Cer = o.Ccsid.binarySecurityToken, pk = o.Csr.pk });
            ZATCA.Entity.API.ClearedInvoiceResultModel res = await WebAPI.ClearanceAsync2(inv);

            Assert.Equal("CLEARED", res.clearanceStatus);
            Assert.Equal("PASS", res.validationResults.infoMessages[0].status);
            Assert.Equal("BR-KSA-37", WebAPI.ValidationResult.validationResults.warningMessages.Single().code);
            XInvoiceTool tool = new XInvoiceTool("");
            Assert.Equal(inv.invoiceHash, tool.getInvoiceHash(res.clearedInvoice));
            // a standard invoice carries tags 1-8 only; the authority's agrees with the local one
            Assert.Equal(8, Tlv(inv.QR).Count);
            Assert.Equal(inv.QR, tool.getQR(res.clearedInvoice));
        }

        [Fact]
        public async Task Onboarding_invoice_signed_with_the_onboarding_folder_passes_the_compliance_check()
        {
            Entity_CSR o = await Onboard();
            cCookies.CCSID = o.Ccsid;
            Directory.CreateDirectory(cCookies.AppPath + "\\ONBOARDING");
            Chilkat.PrivateKey key = new Chilkat.PrivateKey();
            // The stored pk is Base64 of a JWK; once attached to the certificate, it is written
            // out as the key.pem and cert.pem files in the ONBOARDING folder.
            key.LoadJwk(Encoding.UTF8.GetString(Convert.FromBase64String(o.Csr.pk)));
            Chilkat.Cert cert = new Chilkat.Cert();
            cert.LoadFromBase64(o.Ccsid.binarySecurityToken);
            cert.SetPrivateKey(key);
            File.WriteAllText(cCookies.AppPath + "\\ONBOARDING\\cert.pem", cert.ExportCertPem());
            File.WriteAllText(cCookies.AppPath + "\\ONBOARDING\\key.pem", cert.GetPrivateKeyPem());
            // the first commit's loader of that folder now reads the key file (LoadPemFile, not LoadPem of the path)
            Assert.Equal(cert.GetPrivateKeyPem(), Certificate.LoadFromOnBoardingFolder().GetPrivateKeyPem());

            // CreateXML returns the very object it stores in WebAPI.Msg, and the compliance check
            // must report no errors or warnings.
            ZATCA.API.validationModel msg = Sale(Guid.NewGuid().ToString(), "1234").CreateXML(2024, 3, 1, 19, 'S', FirstPIH, 3, true, true, null);

            Assert.Same(WebAPI.Msg, msg);
            Assert.Equal("XSD_ZATCA_VALID", msg.validationResults.infoMessages[0].code);
            Assert.Empty(msg.validationResults.errorMessages);
            Assert.Empty(msg.validationResults.warningMessages);
        }

        [Fact]
        public async Task Unknown_credentials_get_no_answer_and_a_closed_port_is_unreachable()
        {
            Entity_CSR o = await Onboard();
            // Keeps the real certificate token but uses a wrong secret, so the server is reachable
            // yet refuses the sign-in.
            cCookies.CCSID = new ResponseObject { binarySecurityToken = o.Ccsid.binarySecurityToken, secret = "not-the-secret" };

            Assert.True(await WebAPI.CanReachZatcaAsync());
            // a refused sign-in (401) is no answer: the Reporter leaves the invoice to the next pass
            Assert.Null(await WebAPI.ReportAsync2(new Invoice { invoiceHash = "", uuid = "", invoice = "" }));
            // A refused call also leaves WebAPI.Msg null.
            Assert.Null(WebAPI.Msg);

            // Port 1 on loopback is expected to be closed; the URL is restored in finally because
            // every other test reads the static value.
            WebAPI.URL = "http://127.0.0.1:1/";
            try { Assert.False(await WebAPI.CanReachZatcaAsync()); }
            finally { WebAPI.URL = f.Url; }
        }
    }
}

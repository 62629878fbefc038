/*
 * Runs the program's clients against stub servers started as child processes: the notifications
 * hub, the WhatsApp gateway over HTTP, and the drug-tracking web service against rows seeded in
 * the shared database. StandIn reserves a free loopback port and launches the stub with it. It
 * then blocks until the stub reports that it is listening, so every test talks to a live server,
 * and disposing the StandIn kills the process. The tests belong to the db collection, so they
 * share one DatabaseFixture and do not run in parallel with the other database tests.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using VALLEVEX;
using VALLEVEX.Notifications;
using Xunit;

namespace ZalveRix.Tests
{
    [Collection("db")]
    public class OutsideServersTests
    {
        private readonly DatabaseFixture f;

        /// <summary>
        /// xUnit injects the collection's single DatabaseFixture instance here.
        /// </summary>
        public OutsideServersTests(DatabaseFixture f)
        {
            this.f = f;
        }

        [Fact]
        public async Task Notify_from_the_hub_raises_NotifyReceived()
        {
            // The empty argument string means the hub stub gets only its port.
            using (var hub = new StandIn("dotnet", "NotificationsHub", "NotificationsHub.dll", ""))
            using (var client = new NotificationsClient())
            {
                // TrySetResult ignores any later notification instead of throwing on a second
                // completion.
                var got = new TaskCompletionSource<NotificationPayload>();
                client.NotifyReceived += (s, p) => got.TrySetResult(p);
                // Connecting before the POST means the handler is attached and the client is
                // listening when the hub pushes.
                await client.ConnectAsync(hub.Url + "hub");
                Assert.True(client.IsConnected);
                await new HttpClient().PostAsync(hub.Url + "notify", new StringContent(
                    "{\"title\":\"Stock\",\"message\":\"الصنف نفد\",\"tag\":\"item-7\",\"ts\":\"2025-03-01T08:30:00Z\"}", Encoding.UTF8, "application/json"));
                // WhenAny returns whichever task finishes first; Assert.Same checks that it was
                // the notification and not the 20-second delay.
                Assert.Same(got.Task, await Task.WhenAny(got.Task, Task.Delay(20000)));
                // Result does not block, because the assertion above proved the task complete.
                NotificationPayload n = got.Task.Result;
                Assert.Equal(new[] { "Stock", "الصنف نفد", "item-7" }, new[] { n.Title, n.Message, n.Tag });
                // ToUniversalTime makes the check independent of the machine's time zone, whatever
                // kind Ts was parsed with.
                Assert.Equal(new DateTime(2025, 3, 1, 8, 30, 0, DateTimeKind.Utc), n.Ts.ToUniversalTime());
                await client.DisconnectAsync();
            }
        }

        [Fact]
        public void Message_and_file_are_sent_through_the_WhatsApp_gateway()
        {
            // The two extra arguments are the client ID and key the stub accepts; the same pair is
            // put into AppSetting below.
            using (var wa = new StandIn("mono", "WhatsAppGateway", "WhatsAppGateway.exe", "wa-test wa-key"))
            {
                string file = Path.Combine(Path.GetTempPath(), "statement-15.pdf");
                // Any content works here: the check at the end is that the gateway receives
                // exactly these bytes.
                File.WriteAllBytes(file, new byte[] { 37, 80, 68, 70 });
                AppSetting.waAPI = wa.Url; AppSetting.waClientID = "wa-test"; AppSetting.waSecKey = "wa-key";
                // The current context is saved so the finally block can put it back; otherwise the
                // WinForms context would remain on this thread.
                SynchronizationContext old = SynchronizationContext.Current;
                // Completions posted to this context run on this thread when Application.DoEvents
                // pumps messages below.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try
                {
                    // both calls end in a toast on the calling thread, as on a screen
                    WhatsAppTool.SendMsg("966500000015", "فاتورة رقم 15");
                    WhatsAppTool.SendFile("966500000015", file, "كشف حساب");
                    // A toast is recognised as an open form whose only control has text starting
                    // with the Arabic WhatsApp label.
                    Func<Form[]> toasts = () => Application.OpenForms.Cast<Form>().Where(x => x.Controls.Count == 1 && x.Controls[0].Text.StartsWith("واتس اب")).ToArray();
                    // This pumps messages at most 400 times with 50 ms sleeps, about 20 seconds,
                    // stopping once both toasts exist.
                    for (int i = 0; i < 400 && toasts().Length < 2; i++) { Application.DoEvents(); Thread.Sleep(50); }
                    // Assert.All passes on an empty set, so the count check after it is what
                    // proves both toasts appeared.
                    Assert.All(toasts(), x => Assert.EndsWith("تمت عملية الإرسال بنجاح", x.Controls[0].Text));
                    Assert.Equal(2, toasts().Length);
                    // The toasts are closed so they do not stay in Application.OpenForms for later
                    // tests.
                    foreach (Form x in toasts()) x.Close();
                }
                finally { SynchronizationContext.SetSynchronizationContext(old); }

                // the two sends run at once, so they may arrive in either order
                JArray got = JArray.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(wa.Url + "_received"));
                // Single throws unless exactly one recorded request has the key, so each send must
                // arrive exactly once.
                JToken msg = got.Single(x => x["message"] != null), pdf = got.Single(x => x["file"] != null);
                Assert.Equal(new[] { "966500000015", "فاتورة رقم 15" }, new[] { (string)msg["mobile"], (string)msg["message"] });
                Assert.Equal(new[] { "966500000015", "statement-15.pdf", "كشف حساب" }, new[] { (string)pdf["mobile"], (string)pdf["fileName"], (string)pdf["caption"] });
                // The file travels Base64-encoded, and it must decode to the bytes written above.
                Assert.Equal(File.ReadAllBytes(file), Convert.FromBase64String((string)pdf["file"]));
            }
        }

        [Fact]
        public void Drug_sale_is_synced_and_its_notification_stored()
        {
            // the stand-in takes the seeded login (rsd_usr, rsd_psrd)
            using (var rasd = new StandIn("mono", "RasdService", "RasdService.exe", "local-rasd local-rasd-pass"))
            {
                // Three rows in year 2033 for invoice 81 are seeded: movement 1 for S81, then
                // movement 3 for S81 with expiry 20341231 and for S82 with XD '0'.
                f.Exec("INSERT INTO RSDTransactions (ISSYEAR, MOVMNT, INVNO, GLN, Prescription, GTIN, BN, SN, XD) VALUES " +
                    "(2033, 1, 81, '', '', '06285074001137', 'B81', 'S81', '20341231'), (2033, 3, 81, '', 'RX81', '06285074001137', 'B81', 'S81', '20341231'), (2033, 3, 81, '', 'RX81', '06285074001137', 'B81', 'S82', '0')");
                var svc = new VALLEVEX.RSD.Services();
                ((RSDLib.RSD)typeof(VALLEVEX.RSD.Services).GetField("rsdServices", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(svc)).URL = rasd.Url + "ws";
                // Each call syncs the rows of one year, movement and invoice number, so movement 1
                // and movement 3 need separate calls.
                svc.SyncData(2033, 1, 81);
                svc.SyncData(2033, 3, 81);

                DataTable dt = new DALHelper.cSQLHelper(f.db).executeQuery("SELECT MOVMNT, SN, NOTIFICATIONID, RC FROM RSDTransactions WHERE ISSYEAR = 2033 ORDER BY TrID");
                // Both S81 rows get RC 00000, while the S82 row ends in a bare space, so its RC is
                // empty or null because DBNull concatenates as an empty string.
                Assert.Equal(new[] { "1 S81 00000", "3 S81 00000", "3 S82 " }, dt.Rows.Cast<DataRow>().Select(r => r["MOVMNT"] + " " + r["SN"] + " " + r["RC"]));
                // Each synced row carries its own notification ID, and the S82 row gets none.
                Assert.NotEqual(dt.Rows[0]["NOTIFICATIONID"], dt.Rows[1]["NOTIFICATIONID"]);
                Assert.False(string.IsNullOrEmpty(dt.Rows[1]["NOTIFICATIONID"] as string));
                Assert.Equal(DBNull.Value, dt.Rows[2]["NOTIFICATIONID"]);
            }
        }
    }

    /// <summary>Runs a server of stubs/ on a free loopback port until disposed.</summary>
    sealed class StandIn : IDisposable
    {
        readonly Process p;
        public readonly string Url;

        public StandIn(string runner, string stub, string file, string args)
        {
            // Port 0 lets the OS choose a free port; the listener is stopped right away so the
            // stub can bind the same port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            // The stub's path is quoted so a root with spaces survives, and the port and extra
            // arguments follow it.
            p = Process.Start(new ProcessStartInfo(runner, string.Format("\"{0}\" {1} {2}",
                Path.Combine(DatabaseFixture.Root, "stubs", stub, "bin", "Debug", file), port, args))
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            // Startup output is skipped until a line starts with listening; a null line means the
            // stub exited first, which the assertion catches.
            while ((line = p.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
            Assert.NotNull(line);
            // Standard output keeps being drained in the background, so a full pipe cannot stall
            // the stub.
            p.StandardOutput.ReadToEndAsync();
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, and that
            // case is ignored.
            try { p.Kill(); } catch (InvalidOperationException) { }
        }
    }
}

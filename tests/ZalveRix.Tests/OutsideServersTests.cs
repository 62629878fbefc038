using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RSDLib.Entity;
using VALLEVEX.Notifications;
using Xunit;

namespace ZalveRix.Tests
{
    public class OutsideServersTests
    {
        [Fact]
        public async Task Notify_from_the_hub_raises_NotifyReceived()
        {
            using (var hub = new StandIn("dotnet", "NotificationsHub", "NotificationsHub.dll", ""))
            using (var client = new NotificationsClient())
            {
                var got = new TaskCompletionSource<NotificationPayload>();
                client.NotifyReceived += (s, p) => got.TrySetResult(p);
                await client.ConnectAsync(hub.Url + "hub");
                Assert.True(client.IsConnected);
                await new HttpClient().PostAsync(hub.Url + "notify", new StringContent(
                    "{\"title\":\"Stock\",\"message\":\"الصنف نفد\",\"tag\":\"item-7\",\"ts\":\"2025-03-01T08:30:00Z\"}", Encoding.UTF8, "application/json"));
                Assert.Same(got.Task, await Task.WhenAny(got.Task, Task.Delay(20000)));
                NotificationPayload n = got.Task.Result;
                Assert.Equal(new[] { "Stock", "الصنف نفد", "item-7" }, new[] { n.Title, n.Message, n.Tag });
                Assert.Equal(new DateTime(2025, 3, 1, 8, 30, 0, DateTimeKind.Utc), n.Ts.ToUniversalTime());
                await client.DisconnectAsync();
            }
        }

        [Fact]
        public async Task Message_and_file_are_sent_through_the_WhatsApp_gateway()
        {
            using (var wa = new StandIn("mono", "WhatsAppGateway", "WhatsAppGateway.exe", "wa-test wa-key"))
            {
                string file = Path.Combine(Path.GetTempPath(), "statement-15.pdf");
                File.WriteAllBytes(file, new byte[] { 37, 80, 68, 70 });
                var baileys = new WhatsApp.Baileys(wa.Url, "wa-test", "wa-key");
                Assert.Equal(1, (int)(await baileys.Check())["Code"]);
                Assert.True(await baileys.SendMessage("966500000015", "فاتورة رقم 15"));
                Assert.True(await baileys.SendFile("966500000015", file, "كشف حساب"));
                Assert.False(await baileys.SendMessage("", "no one"));
                Assert.Equal(0, (int)(await new WhatsApp.Baileys(wa.Url, "wa-test", "other").Check())["Code"]);

                JArray got = JArray.Parse(await new HttpClient().GetStringAsync(wa.Url + "_received"));
                Assert.Equal(2, got.Count);
                Assert.Equal("فاتورة رقم 15", (string)got[0]["message"]);
                Assert.Equal(new[] { "966500000015", "statement-15.pdf", "كشف حساب" }, new[] { (string)got[1]["mobile"], (string)got[1]["fileName"], (string)got[1]["caption"] });
                Assert.Equal(File.ReadAllBytes(file), Convert.FromBase64String((string)got[1]["file"]));
            }
        }

        [Fact]
        public void Accepted_pack_is_sold_once_and_each_call_gets_a_notification()
        {
            using (var rasd = new StandIn("mono", "RasdService", "RasdService.exe", "rsd-user rsd-pass"))
            {
                var rsd = new RSDLib.RSD { UserName = "rsd-user", Password = "rsd-pass", URL = rasd.Url + "ws" };
                Func<List<PRODUCT>> pack = () => new List<PRODUCT> { new PRODUCT { GTIN = "06285074001137", SN = "SN15", BN = "B1", XD = new RSDLib.VALLEVEX.Tools().getGS1Date("301200") } };
                ResponseMsg accept = rsd.Accept(pack()), sale = rsd.PharmacySale("0000000000000", "", "", DateTime.Now, "RX15", pack()),
                    again = rsd.PharmacySale("0000000000000", "", "", DateTime.Now, "RX16", pack());
                Assert.Equal(new[] { "00000", "00000", "10302" }, new[] { accept.PRODUCTLIST[0].RC, sale.PRODUCTLIST[0].RC, again.PRODUCTLIST[0].RC });
                Assert.Equal(3, new[] { accept.NOTIFICATIONID, sale.NOTIFICATIONID, again.NOTIFICATIONID }.Distinct().Count());
                Assert.Equal("00000", rsd.PharmacySaleCancel("0000000000000", "RX15", pack()).PRODUCTLIST[0].RC);

                pack = () => new List<PRODUCT> { new PRODUCT { GTIN = "06285074001136", SN = "SN16", BN = "B1", XD = "2030-12-31" } };
                Assert.Equal("10201", rsd.Accept(pack()).PRODUCTLIST[0].RC);
                rsd.Password = "wrong";
                Assert.Null(rsd.Return("6285074000001", pack()).NOTIFICATIONID);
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
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            p = Process.Start(new ProcessStartInfo(runner, string.Format("\"{0}\" {1} {2}",
                Path.Combine(DatabaseFixture.Root, "stubs", stub, "bin", "Debug", file), port, args))
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            while ((line = p.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
            Assert.NotNull(line);
            p.StandardOutput.ReadToEndAsync();
        }

        public void Dispose()
        {
            try { p.Kill(); } catch (InvalidOperationException) { }
        }
    }
}

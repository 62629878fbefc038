using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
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

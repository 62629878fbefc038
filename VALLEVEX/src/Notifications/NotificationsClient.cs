/*
 * Wraps a SignalR hub connection that receives "notify" messages and re-raises them as
 * NotifyReceived events. Connection changes are reported through StatusChanged and an optional log
 * callback. ConnectAsync first tears down any live connection, then builds a new one with
 * automatic reconnect and an optional access token provider, wires its handlers and starts it.
 * DisconnectAsync stops and disposes the connection, then forgets it. The single _hub field is the
 * only state: each connect replaces it, and IsConnected reads it.
 */
using Microsoft.AspNetCore.SignalR.Client;

using System;
using System.Net;
using System.Threading.Tasks;

namespace VALLEVEX.Notifications
{
    public sealed class NotificationsClient : INotificationsClient
    {
        private HubConnection _hub;
        private readonly Action<string> _log;

        public NotificationsClient(Action<string> log = null)
        {
            _log = log;

            // 🔐 إلزام TLS 1.2
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        public event EventHandler<NotificationPayload> NotifyReceived;
        public event EventHandler<string> StatusChanged;

        public bool IsConnected => _hub?.State == HubConnectionState.Connected;

        public async Task ConnectAsync(string hubUrl, Func<Task<string>> accessTokenProvider = null)
        {
            // A connection that is not fully disconnected is stopped before _hub is replaced, so
            // the old handlers stop raising events on this client.
            if (_hub != null && _hub.State != HubConnectionState.Disconnected)
                await DisconnectAsync();

            var builder = new HubConnectionBuilder()
                .WithUrl(hubUrl, options =>
                {
                    if (accessTokenProvider != null)
                        options.AccessTokenProvider = accessTokenProvider;
                })
                .WithAutomaticReconnect();

            _hub = builder.Build();

            _hub.On<NotificationPayload>("notify", payload =>
            {
                _log?.Invoke($"Notify: {payload}");
                NotifyReceived?.Invoke(this, payload);
            });

            _hub.Reconnecting += ex =>
            {
                StatusChanged?.Invoke(this, "…جارٍ إعادة الاتصال");
                _log?.Invoke($"Reconnecting… {ex?.Message}");
                return Task.CompletedTask;
            };

            _hub.Reconnected += connId =>
            {
                StatusChanged?.Invoke(this, "✔ تم الاتصال مجددًا");
                _log?.Invoke($"Reconnected. Id={connId}");
                return Task.CompletedTask;
            };

            _hub.Closed += ex =>
            {
                StatusChanged?.Invoke(this, "✖ تم إغلاق الاتصال");
                _log?.Invoke($"Closed. {ex?.Message}");
                return Task.CompletedTask;
            };

            await _hub.StartAsync();
            StatusChanged?.Invoke(this, "✔ متصل بالهَب");
            _log?.Invoke("Connected.");
        }

        public async Task DisconnectAsync()
        {
            if (_hub != null)
            {
                try
                {
                    await _hub.StopAsync();
                    await _hub.DisposeAsync();
                }
                finally
                {
                    // Cleared in finally so that a failed stop still leaves the next ConnectAsync
                    // to build a fresh connection.
                    _hub = null;
                }
            }
        }

        public void Dispose()
        {
            // Dispose returns without waiting for the disconnect to finish.
            _ = DisconnectAsync();
        }
    }
}

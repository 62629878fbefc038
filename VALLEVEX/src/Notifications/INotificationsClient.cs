/*
 * Disposable client contract: connect to a hub URL with an optional async token provider, then
 * receive notifications and status strings through events.
 */
using System;
using System.Threading.Tasks;

namespace VALLEVEX.Notifications
{
    public interface INotificationsClient : IDisposable
    {
        event EventHandler<NotificationPayload> NotifyReceived;
        event EventHandler<string> StatusChanged;
        bool IsConnected { get; }
        Task ConnectAsync(string hubUrl, Func<Task<string>> accessTokenProvider = null);
        Task DisconnectAsync();
    }
}

/*
 * Carries one notification's title, message and tag, plus a UTC timestamp that defaults to
 * creation time. ToString formats them as one log line.
 */
using System;

namespace VALLEVEX.Notifications
{
    public class NotificationPayload
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Tag { get; set; }
        public DateTime Ts { get; set; } = DateTime.UtcNow;

        public override string ToString() => $"[{Ts:yyyy-MM-dd HH:mm:ss}] {Title}: {Message} ({Tag})";
    }
}

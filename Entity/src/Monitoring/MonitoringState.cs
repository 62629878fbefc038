/*
 * Local monitoring state: an initialized flag, the sent-invoice count and a nullable last sync
 * time.
 */
using System;

namespace Entity.Monitoring
{
    public class MonitoringState
    {
        public bool Initialized { get; set; }
        public long SentInvoiceCount { get; set; }
        public DateTime? LastSyncAtUtc { get; set; }
    }
}

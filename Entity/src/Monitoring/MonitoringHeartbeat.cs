/*
 * Status report of one installation: customer, PC and app numbers, registration code, a nullable
 * UTC time of the last sync, and counts of sent and pending invoices.
 */
using System;

namespace Entity.Monitoring
{
    public class MonitoringHeartbeat
    {
        public int CustID { get; set; }
        public string PCNO { get; set; }
        public int AppNO { get; set; }
        public string RegCode { get; set; }
        public DateTime? LastSyncAtUtc { get; set; }
        public long SentInvoiceCount { get; set; }
        public long PendingInvoiceCount { get; set; }
    }
}

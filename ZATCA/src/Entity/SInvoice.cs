/*
 * Serializable holder of an invoice's hash, UUID, body and QR text.
 */
using System;

namespace ZATCA.Entity
{
    [Serializable]
    public class SInvoice
    {
        public String invoiceHash { get; set; }
        public String uuid { get; set; }
        public String invoice { get; set; }
        public String QR { get; set; }
    }
}

/*
 * Holds one invoice's hash, UUID, body and QR text, with a cleared flag starting false and an
 * empty error message.
 */
using System;

namespace ZATCA.Entity
{
    public class Invoice
    {
        public bool CLEARED { get; set; } = false;
        public string ErrMsg { get; set; } = "";
        public String invoiceHash { get; set; }
        public String uuid { get; set; }
        public String invoice { get; set; }
        public String QR { get; set; }
    }
}

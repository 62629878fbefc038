/*
 * Holds an invoice hash and status, keeping warnings and errors as untyped object lists.
 */
using System.Collections.Generic;

namespace ZATCA.Entity
{
    public class InvoiceResponce
    {
        public string invoiceHash { get; set; }
        public string status { get; set; }
        public List<object> warnings { get; set; }
        public List<object> errors { get; set; }
    }
}

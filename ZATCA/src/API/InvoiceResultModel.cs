/*
 * Plain holder for an invoice result: hash, status, and lists of WarningModel and ErrorModel
 * entries.
 */
using System.Collections.Generic;

namespace ZATCA.API
{
    public class InvoiceResultModel
    {
        public string invoiceHash { get; set; }
        public string status { get; set; }
        public List<WarningModel> warnings {get; set;}
        public List<ErrorModel> errors { get; set;}
    }
}

/*
 * Plain data holder for a cleared-invoice result: hash, cleared invoice text, status, and lists of
 * warnings and errors.
 */
using System.Collections.Generic;

namespace ZATCA.API
{
    public class CleardInvoiceResultModel
    {
        public string invoiceHash { get; set; }
        public string clearedInvoice { get; set; }
        public string status { get; set; }
        public List<WarningModel> warnings { get; set; }
        public List<ErrorModel> errors {get; set;}
    }
}

using System.Collections.Generic;

namespace ZATCA.API
{
    /// <summary>
    /// Reporting reply with the hash, the status, and typed warning and error lists.
    /// </summary>
    public class InvoiceResultModel
    {
        public string invoiceHash { get; set; }
        public string status { get; set; }
        public List<WarningModel> warning {get; set;}
        public List<ErrorModel> erros { get; set;}
    }
}

/*
 * Holds a cleared-invoice result: clearance status, cleared invoice text, validation results, and
 * warning and error lists that reuse the ZATCA.API WarningModel and ErrorModel types.
 */
using System.Collections.Generic;
using ZATCA.API;

namespace ZATCA.Entity.API
{
    public class ClearedInvoiceResultModel
    {
        public string clearanceStatus { get; set; }
        public string clearedInvoice { get; set; }
        public validationResults validationResults { get; set; }
        public List<WarningModel> warningMessages { get; set; }
        public List<ErrorModel> errorMessages { get; set; }
    }

    /// <summary>
    /// Lowercase type named like the property that holds it; it carries only info messages.
    /// </summary>
    public class validationResults
    {
        public List<infoMessages> infoMessages { get; set; }
    }

    public class infoMessages
    {
        public string type { get; set; }
        public string code { get; set; }
        public string category { get; set; }
        public string message { get; set; }
        public string status { get; set; }
    }
}

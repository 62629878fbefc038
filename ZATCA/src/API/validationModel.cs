/*
 * Wraps a ValidationResult, whose info, warning and error lists all use MessageModel. It also
 * holds reporting, clearance and two QR status strings, unlike the split message types in
 * InvoiceResultModel2.
 */
using System.Collections.Generic;

namespace ZATCA.API
{
    public class validationModel
    {
        public ValidationResult validationResults { get; set; }
    }
    
    public class ValidationResult
    {
        public List<MessageModel> infoMessages { get; set; }
        public List<MessageModel> warningMessages { get; set; }
        public List<MessageModel> errorMessages { get; set; }
        public string reportingStatus { get; set; }
        public string clearanceStatus { get; set; }
        public string qrSellertStatus { get; set; }
        public string qrBuyertStatus { get; set; }
    }
}

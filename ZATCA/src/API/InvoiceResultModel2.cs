/*
 * Groups three nested data classes, and the outer class has no members of its own. Root carries a
 * ValidationResults and a reporting status. ValidationResults carries the info, warning and error
 * lists plus an overall status.
 */
using System.Collections.Generic;

namespace ZATCA.API
{
    public class InvoiceResultModel2
    {
        /// <summary>
        /// Declares the same five string properties as MessageModel, as a nested type.
        /// </summary>
        public class InfoMessage
        {
            public string type { get; set; }
            public string code { get; set; }
            public string category { get; set; }
            public string message { get; set; }
            public string status { get; set; }
        }

        public class Root
        {
            public ValidationResults validationResults { get; set; }
            public string reportingStatus { get; set; }
        }

        public class ValidationResults
        {
            public List<InfoMessage> infoMessages { get; set; }
            public List<WarningModel> warningMessages { get; set; }
            public List<ErrorModel> errorMessages { get; set; }
            public string status { get; set; }
        }
    }
}

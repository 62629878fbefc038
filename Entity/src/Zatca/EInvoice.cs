/*
 * One stored e-invoice as DAL.ZATCA.EInvoice reads and writes it. MOVMNT and MCNO are text here,
 * and STATUS is the flag Fill derives from the stored status and error count.
 */
namespace Entity.Zatca
{
    public class EInvoice
    {
        public int ISSYEAR { get; set; }
        public int ISSDAT { get; set; }
        public string MOVMNT { get; set; }
        public int INVNO { get; set; }
        public string MCNO { get; set; }
        public string UIID { get; set; }
        public string INVHASH { get; set; }
        public int ICV { get; set; }
        public string QR { get; set; }
        public string INVOICE { get; set; }
        public char INVTYPE { get; set; }
        public bool STATUS { get; set; }
    }
}

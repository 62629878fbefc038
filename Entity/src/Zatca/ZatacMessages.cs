/*
 * One message tied to an invoice by year, date, machine, invoice number and movement, with a
 * category, code, text and a one-character MType.
 */
namespace Entity.Zatca
{
    public class ZatacMessages
    {
        public int ISSYEAR { get; set; }
        public int ISSDAT { get; set; }
        public int MCNO { get; set; }
        public int INVNO { get; set; }
        public int MOVMNT { get; set; }
        public string category { get; set; }
        public string code { get; set; }
        public string message { get; set; }
        public char MType { get; set; }
    }
}

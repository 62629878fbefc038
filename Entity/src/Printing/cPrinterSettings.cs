/*
 * Pairs a document type, movement and book number with a printer name, a Class string and a copy
 * count.
 */
namespace Entity.Printing
{
    public class cPrinterSettings
    {
        public int PrDcTyID { get; set; }
        public int MOVMNT { get; set; }
        public int BOOKNO { get; set; }
        public string Class { get; set; }
        public string PrinterName { get; set; }
        public short copies { get; set; }
    }
}

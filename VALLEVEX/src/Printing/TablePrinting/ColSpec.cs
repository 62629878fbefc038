/*
 * Holds one table column's layout; the table drawing code reads its Width, Header and header
 * StringFormat.
 */
namespace VALLEVEX.Printing.TablePrinting
{
    public class ColSpec
    {
        public int X { get; set; }
        public int INX { get; set; }
        public int Width { get; set; }
        public string Header { get; set; }
        public System.Drawing.StringFormat strAlignment { get; set; }
    }
}

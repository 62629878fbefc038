/*
 * A barcode with two unit prices and a second item note.
 */
namespace Entity
{
    public class Barcode
    {
        public string barcode { get; set; }
        public decimal untspric { get; set; }
        public decimal untmspric { get; set; }
        public string ItemNote2 { get; set; }
    }
}

/*
 * Holds a VAT percentage with its type code string.
 */
namespace ZATCA.Entity
{
    public class VAT
    {
        public decimal Percentage { get; set; }
        public string TypeCode { get; set; }
    }
}

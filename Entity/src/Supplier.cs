/*
 * A supplier with name, VAT number, mobile and address.
 */
namespace Entity
{
    public class Supplier
    {
        public string SupplierName { get; set; }
        public string VATNO { get; set; }
        public string SupplierMobile { get; set; }
        public string SupplierAddress { get; set; }
    }
}

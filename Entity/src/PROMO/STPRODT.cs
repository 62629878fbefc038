/*
 * Promotion line: an item code and its promotional price.
 */
namespace Entity.PROMO
{
    public class STPRODT
    {
        public string ITMCODE { get; set; }
        public decimal PROPRIC { get; set; }
    }
}

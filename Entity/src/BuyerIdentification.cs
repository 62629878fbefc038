/*
 * A buyer identification code with Arabic and English descriptions.
 */
namespace Entity
{
    public class BuyerIdentification
    {
        public string code { get; set; }
        public string DescAr { get; set; }
        public string DescEn { get; set; }
    }
}

/*
 * Currency with Arabic and English names, symbol, display font name, exchange rate and an info id;
 * Ex_Rate is 0 until set.
 */
namespace Entity
{
    public class Currencies
    {
        public string Currency_Name { get; set; }
        public string Currency_Name_En { get; set; }
        public string Currency_Symbol { get; set; }
        public string curFont { get; set; }
        public decimal Ex_Rate { get; set; }
        public int CurrInfoID { get; set; }
    }
}

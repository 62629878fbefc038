/*
 * A tax with an on flag, percentage, description and account number.
 */
namespace Entity
{
    public class TAX
    {
        public bool ISTAX { get; set; }
        public decimal Percentage { get; set; }
        public string Desc { get; set; }
        public int ACCNO { get; set; }
    }
}

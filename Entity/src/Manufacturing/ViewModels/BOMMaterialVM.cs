/*
 * A bill-of-materials material line: quantity and estimated cost.
 */
namespace Entity.Manufacturing.ViewModels
{
    public class BOMMaterialVM
    {
        public decimal Qty { get; set; }
        public decimal EstimatedCost { get; set; }
    }
}

/*
 * Production order header; only the quantity is carried here.
 */
namespace Entity.Manufacturing.ViewModels
{
    public class ProductionOrderHeaderVM
    {
        public decimal Qty { get; set; }
    }
}

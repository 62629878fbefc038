/*
 * Production order material line: quantity from the bill of materials and average cost.
 */
namespace Entity.Manufacturing.ViewModels
{
    public class ProductionOrderMaterialVM
    {
        public decimal BOM_Qty { get; set; }
        public decimal AvgCost { get; set; }
    }
}

/*
 * Cost breakdown of a production order: material, BOM expense, extra expense, total and unit cost,
 * each stored as given.
 */
namespace Entity.Manufacturing.ViewModels
{
    public class ProductionOrderSummary
    {
        public decimal MaterialCost { get; set; }
        public decimal BOMExpenseCost { get; set; }
        public decimal ExtraExpenseCost { get; set; }
        public decimal TotalCost { get; set; }
        public decimal UnitCost { get; set; }
    }
}

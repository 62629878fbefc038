/*
 * Costs a production order from per-unit bill-of-materials figures and order-level extra expenses.
 */
using Entity.Manufacturing;
using Entity.Manufacturing.ViewModels;

namespace VALLEVEX.Manufacturing
{
    public class ProductionOrderCalculator
    {
        /// <summary>
        /// Material and BOM expense sums are per unit and are multiplied by the header quantity.
        /// Extra expenses are order totals, spread back per unit. Example: materials 5, BOM
        /// expenses 2, extras 30, quantity 10 give 50, 20, 30, total 100, and unit cost 5+2+3 = 10.
        /// With quantity 0 the totals become just the extras, and the unit cost leaves them out.
        /// </summary>
        public static ProductionOrderSummary Calculate(ProductionOrderFull order)
        {
            decimal matCost = 0;
            decimal bomExpCost = 0;
            decimal extraExpCost = 0;

            // 1) المواد
            foreach (var m in order.Materials)
            {
                matCost += m.BOM_Qty * m.AvgCost;
            }

            // 2) BOM Expenses
            foreach (var e in order.BOMExpenses)
            {
                bomExpCost += e.Amount;
            }

            // 3) Extra Expenses
            foreach (var x in order.ExtraExpenses)
            {
                // Zero and negative amounts are left out of the sum.
                if (x.Amount > 0)          // نتجاهل BaseExpense
                    extraExpCost += x.Amount;
            }

            decimal totalOrderQty = order.Header.Qty;

            return new ProductionOrderSummary
            {
                MaterialCost = matCost * totalOrderQty,
                BOMExpenseCost = bomExpCost * totalOrderQty,
                ExtraExpenseCost = extraExpCost,

                TotalCost =
                    (matCost * totalOrderQty) +
                    (bomExpCost * totalOrderQty) +
                    extraExpCost,

                UnitCost =
                    matCost +
                    bomExpCost +
                    (totalOrderQty > 0 ? (extraExpCost / totalOrderQty) : 0)
            };
        }
    }
}

/*
 * Totals a bill of materials' costs back onto its view model. Each material adds quantity times
 * estimated cost, and the expenses add their amounts. The sum gives the unit cost.
 */
using Entity.Manufacturing;
using Entity.Manufacturing.ViewModels;
using System.Linq;

namespace VALLEVEX.Manufacturing
{
    public class BOMCalculator
    {
        /// <summary>
        /// Does nothing for a null view, so the earlier cost values stay.
        /// </summary>
        public static void Calcolate(BOMVM view)
        {
            if (view == null) return;

            // Materials
            view.MaterialCost = view.Materials.Sum(x => x.Qty * x.EstimatedCost);

            // Expenses
            view.ExpenseCost = view.Expenses.Sum(x => x.Amount);

            // Final
            view.UnitCost = view.MaterialCost + view.ExpenseCost;
        }
    }
}

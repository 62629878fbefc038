/*
 * Bill-of-materials view: material and expense lists, both null until assigned, plus material,
 * expense and unit cost figures.
 */
using System.Collections.Generic;

namespace Entity.Manufacturing.ViewModels
{
    public class BOMVM
    {
        public List<BOMMaterialVM> Materials { get; set; }
        public List<ExpenseVM> Expenses { get; set; }
        public decimal MaterialCost { get; set; }
        public decimal ExpenseCost { get; set; }
        public decimal UnitCost { get; set; }
    }
}

/*
 * Full production order: header, material lines, expenses from the bill of materials and extra
 * expenses; the lists are null until assigned.
 */
using System.Collections.Generic;

namespace Entity.Manufacturing.ViewModels
{
    public class ProductionOrderFull
    {
        public ProductionOrderHeaderVM Header { get; set; }
        public List<ProductionOrderMaterialVM> Materials { get; set; }
        public List<ExpenseVM> BOMExpenses { get; set; }
        public List<ExpenseVM> ExtraExpenses { get; set; }
    }
}

/*
 * A single expense line that holds only its amount.
 */
namespace Entity.Manufacturing.ViewModels
{
    public class ExpenseVM
    {
        public decimal Amount { get; set; }
    }
}

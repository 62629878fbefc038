/*
 * A returned item: its id, a quantity and a count quantity.
 */
namespace Entity
{
    public class TransactionsReturns
    {
        public int Item_ID { get; set; }
        public decimal Qty { get; set; }
        public decimal QtyCnt { get; set; }
    }
}

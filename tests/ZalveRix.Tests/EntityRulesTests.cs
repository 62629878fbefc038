using Entity.DTO.POS;
using Xunit;

namespace ZalveRix.Tests
{
    public class EntityRulesTests
    {
        [Fact]
        public void Cashier_total_is_cash_plus_card_plus_transfer_after_refunds()
        {
            // The POS summary adds "+" rows and subtracts "-" rows into the three kinds; the
            // day and shift reports show Total as the box's net.
            var cs = new CasherSummary { Cash = 150m, Card = -20m, Transfer = 30.5m };
            Assert.Equal(160.5m, cs.Total);
        }
    }
}

using System.Data;
using VALLEVEX.Printing.Reports;
using Xunit;

namespace ZalveRix.Tests
{
    [Collection("db")]
    public class PrintingTests
    {
        private readonly DatabaseFixture f;
        public PrintingTests(DatabaseFixture f) { this.f = f; }

        [Fact]
        public void Daily_user_summary_prints_a_block_per_user()
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "User_Name", "NetSales", "CreditSales", "ReceiptAmount", "PaymentAmount" }) dt.Columns.Add(c);
            dt.Rows.Add("Ali", 1200.5m, 300m, 50m, 20m);
            dt.Rows.Add("Omar", 99.5m, 0m, 0m, 0m);
            string text = Printed.Pdf(() => new ThermalPrinterHelper(dt, "7", "2031-05-04").Print("PDF"));
            Assert.Contains("Ali", text);
            Assert.Contains("Omar", text);
        }
    }
}

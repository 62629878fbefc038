/*
 * Tests small VALLEVEX helpers: the cash-drawer command sent to the print queue, the expiry-date
 * mask and check, restyling a form with bundled fonts, and VAT price arithmetic. Tests that change
 * static AppSetting or VAT values save them first and restore them in finally, so later tests see
 * the original settings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VALLEVEX;
using Xunit;

namespace ZalveRix.Tests
{
    public class VallevexToolsTests
    {
        [Fact]
        public void Cash_drawer_kick_goes_to_the_queue_raw_and_byte_for_byte()
        {
            // An lp ahead on PATH keeps what it is given, as the CUPS queue would receive it.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // A shell script named lp writes its arguments to args and its standard input to data.
            // It needs /bin/sh and chmod, so this test runs only on a Unix-like system.
            File.WriteAllText(Path.Combine(dir, "lp"), "#!/bin/sh\necho \"$@\" > " + dir + "/args\ncat > " + dir + "/data\n");
            Process.Start("chmod", "+x " + dir + "/lp").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the temp folder first on PATH makes Open_Darawers start this lp; PATH is put
            // back in finally even if the call throws.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try { new Terminals { Printer_Name = "POS80" }.Open_Darawers(); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }

            // The queue name comes from Printer_Name, and the job is sent raw so the bytes below
            // arrive unaltered and in full.
            Assert.Equal("-s -o raw -d POS80", File.ReadAllText(Path.Combine(dir, "args")).Trim());
            Assert.Equal(new byte[] { 0x1B, (byte)'p', 0x00, 0x19, 0xFF }, File.ReadAllBytes(Path.Combine(dir, "data")));
        }

        [Fact]
        public void Expiry_mask_follows_the_setting_and_dates_are_checked_by_part()
        {
            bool rsd = AppSetting.rsd_sys;
            string fmt = AppSetting.ExpFrmt;
            try
            {
                AppSetting.rsd_sys = false;
                AppSetting.ExpFrmt = "YYYYMM";
                // With rsd_sys off, the mask follows ExpFrmt, so YYYYMM becomes ####/##; month 13
                // and a string missing its month are both refused.
                Assert.Equal("####/##", DateTools.getExpireationFormat());
                Assert.True(DateTools.ValidateExpDate("202612"));
                Assert.False(DateTools.ValidateExpDate("202613"));
                Assert.False(DateTools.ValidateExpDate("2026"));
                AppSetting.rsd_sys = true;
                // With rsd_sys on, the mask is ##/##/## whatever ExpFrmt says.
                Assert.Equal("##/##/##", DateTools.getExpireationFormat());
            }
            finally
            {
                AppSetting.rsd_sys = rsd;
                AppSetting.ExpFrmt = fmt;
            }
        }

        [Fact]
        public void Fonts_shipped_beside_the_program_restyle_a_form_in_Cairo()
        {
            using (var f = new Form())
            {
                // The form's own content: under Mono a Font of a private collection has no height
                // (libgdiplus), which a Form's font change and painting ask for.
                var body = new Panel();
                var grid = new DataGridView();
                body.Controls.AddRange(new Control[] { new Label(), new Button { Font = new Font("DejaVu Sans", 14, FontStyle.Bold) }, grid });
                f.Controls.Add(body);
                // Apply walks the panel's nested controls, including a DataGridView's default and
                // header cell styles.
                FontManager.Apply(body);

                Assert.All(new[] { body.Controls[0].Font, body.Controls[1].Font, grid.DefaultCellStyle.Font }, ft => Assert.Equal("Cairo", ft.FontFamily.Name));
                // The button keeps its size and weight; grid headers are made bold.
                Assert.Equal(FontStyle.Bold, body.Controls[1].Font.Style);
                Assert.Equal(14f, body.Controls[1].Font.Size);
                Assert.Equal(FontStyle.Bold, grid.ColumnHeadersDefaultCellStyle.Font.Style);
            }
        }

        [Fact]
        public void Vat_prices_add_the_rate_unless_the_price_holds_it()
        {
            Entity.VAT vat = VAT.VATOBJ;
            bool inc = AppSetting.SalesPriceIncVAT;
            try
            {
                VAT.VATOBJ = new Entity.VAT { ISVAT = true, VATPER = 15 };
                AppSetting.SalesPriceIncVAT = false;
                // With prices exclusive of VAT, 100 at 15% gives 100 × 1.15 = 115, an item with
                // ISVAT false stays at 100, and getPriceBeforeVAT turns 115 back into 100.
                Assert.Equal(115m, VAT.getPrice(new Entity.item { SalesPrice = 100, ISVAT = true }));
                Assert.Equal(100m, VAT.getPrice(new Entity.item { SalesPrice = 100, ISVAT = false }));
                Assert.Equal(100m, VAT.getPriceBeforeVAT(115m));
                AppSetting.SalesPriceIncVAT = true;
                // Once SalesPriceIncVAT is on, the price already holds the VAT and is returned as
                // is.
                Assert.Equal(100m, VAT.getPrice(new Entity.item { SalesPrice = 100, ISVAT = true }));
            }
            finally
            {
                VAT.VATOBJ = vat;
                AppSetting.SalesPriceIncVAT = inc;
            }
        }
    }
}

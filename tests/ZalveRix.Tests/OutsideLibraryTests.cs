/*
 * Tests two outside-library paths through the program's own tools: the TLV writer with QRTool's QR
 * bitmap, and ExcelTools2's export of a grid into an xlsx file that ClosedXML reads back. The QR
 * part swaps the global company, VAT and culture state and restores all three in a finally block,
 * so later tests see the originals even when the assertion fails. The export part writes into a
 * new temp folder, reads the single workbook found there, and deletes the folder before the next
 * export.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using VALLEVEX;
using Xunit;

namespace ZalveRix.Tests
{
    public class OutsideLibraryTests
    {
        [Fact]
        public void Phase_one_QR_text_is_tag_length_value_in_Base64()
        {
            // the tax authority's own example, written as QRTool writes tags 1 to 5
            var tlv = new TLV();
            // Each WriteTlv appends to the same buffer, and getBase64 encodes the whole buffer, so
            // the tags must go in this order for the text to match.
            tlv.WriteTlv(1, "Bobs Records");
            tlv.WriteTlv(2, "310122393500003");
            tlv.WriteTlv(3, "2022-04-25T15:30:00Z");
            tlv.WriteTlv(4, 1000.00m.ToString());
            tlv.WriteTlv(5, 150.00m.ToString());
            string example = "AQxCb2JzIFJlY29yZHMCDzMxMDEyMjM5MzUwMDAwMwMUMjAyMi0wNC0yNVQxNTozMDowMFoEBzEwMDAuMDAFBjE1MC4wMA==";
            Assert.Equal(example, tlv.getBase64());

            // QRTool writes the amounts with a point under a culture that writes a comma
            var (company, vat, culture) = (GSingleTone.companyinfo, VAT.VATOBJ, Thread.CurrentThread.CurrentCulture);
            // These globals supply the seller name and VAT number to the three-argument CreateQR,
            // so its fields match tags 1 and 2 of the example.
            GSingleTone.companyinfo = new Entity.ComponyInfo { Compony_Name = "Bobs Records" };
            VAT.VATOBJ = new Entity.VAT { VATNO = "310122393500003" };
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // Bitmap has no value equality, so the two QR images are compared as PNG bytes; equal
            // bytes mean equal pixels.
            Func<Bitmap, byte[]> png = b => { using (var m = new MemoryStream()) { b.Save(m, ImageFormat.Png); return m.ToArray(); } };
            try
            {
                // Equal images show that the three-argument overload builds the same text as the
                // example, with 1000.00 and 150.00 written with a point even under de-DE.
                Assert.Equal(png(QRTool.CreateQR(example)), png(QRTool.CreateQR("2022-04-25T15:30:00Z", 1000.00m, 150.00m)));
            }
            finally
            {
                (GSingleTone.companyinfo, VAT.VATOBJ, Thread.CurrentThread.CurrentCulture) = (company, vat, culture);
            }

            // Clear empties the buffer, so only the next entry is encoded.
            tlv.Clear();
            tlv.WriteTlv(1, "شركة");
            // The decoded bytes are compared rather than the Base64 text, which checks the exact
            // tag, length and value bytes written for a non-Latin value.
            Assert.Equal(new byte[] { 1, 8, 0xd8, 0xb4, 0xd8, 0xb1, 0xd9, 0x83, 0xd8, 0xa9 }, Convert.FromBase64String(tlv.getBase64()));
        }

        [Fact]
        public void Grid_exported_with_title_reads_back_from_the_xlsx()
        {
            // With no new-row placeholder, only the one added row is exported.
            var dgv = new DataGridView { AllowUserToAddRows = false };
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Item", ValueType = typeof(string) });
            // The header row expected below is Item, Date, Total, so a hidden column is left out
            // and the later columns shift left.
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Cost", ValueType = typeof(decimal), Visible = false });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Date", ValueType = typeof(int) });
            // The int 20240115 under this mask formats as "2024/01/15".
            dgv.Columns[2].DefaultCellStyle.Format = "####/##/##";
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Total", ValueType = typeof(decimal) });
            dgv.Rows.Add("Tea", 3m, 20240115, 12.5m);
            // A GUID folder name keeps parallel or repeated runs from reading each other's files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            // the file is saved, then handed to explorer.exe, which is not here
            Assert.Throws<Win32Exception>(() => new ExcelTools2 { FilePath = dir }.Export(dgv, "Sales", "الربع الأول"));

            // The export leaves exactly one xlsx here, because the folder is new and is deleted
            // after each check.
            using (var wb = new XLWorkbook(Directory.GetFiles(dir, "*.xlsx")[0]))
            {
                // Layout: title in row 1, merged across the visible columns, subtitle in row 2,
                // date-time line in row 3, row 4 blank, headers in row 5, data from row 6.
                var ws = wb.Worksheet("Sheet01");
                Assert.Equal("Sales", ws.Cell("A1").GetString());
                Assert.True(ws.Range("A1:C1").IsMerged());
                Assert.Equal("الربع الأول", ws.Cell("A2").GetString());
                Assert.StartsWith("التاريخ والوقت :", ws.Cell("A3").GetString());
                Assert.True(ws.Row(4).IsEmpty());
                Assert.Equal(new[] { "Item", "Date", "Total" }, new[] { ws.Cell("A5").GetString(), ws.Cell("B5").GetString(), ws.Cell("C5").GetString() });
                Assert.Equal("Tea", ws.Cell("A6").GetString());
                // ClosedXML reads the formatted text "2024/01/15" back into a date
                Assert.Equal(new DateTime(2024, 1, 15), ws.Cell("B6").GetDateTime());
                // The Total cell holds a number, not the text "12.5".
                Assert.Equal(12.5, ws.Cell("C6").GetDouble());
            }
            // Deleting the folder makes the next GetFiles find only the second export's file.
            Directory.Delete(dir, true);

            // Past 26 columns the letters go on with AA and AB.
            var wide = new DataGridView { AllowUserToAddRows = false };
            // There are 28 visible columns, so the title merges across A1:AB1, and columns 27 and
            // 28 take the letters AA and AB.
            for (int i = 1; i <= 28; i++) wide.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "C" + i, ValueType = typeof(string) });
            wide.Rows.Add(Enumerable.Range(1, 28).Select(i => (object)("v" + i)).ToArray());
            Assert.Throws<Win32Exception>(() => new ExcelTools2 { FilePath = dir }.Export(wide, "Wide", ""));
            using (var wb = new XLWorkbook(Directory.GetFiles(dir, "*.xlsx")[0]))
            {
                var ws = wb.Worksheet("Sheet01");
                Assert.True(ws.Range("A1:AB1").IsMerged());
                // The header and data rows stay at 5 and 6 with an empty subtitle.
                Assert.Equal(new[] { "C27", "C28", "v28" }, new[] { ws.Cell("AA5").GetString(), ws.Cell("AB5").GetString(), ws.Cell("AB6").GetString() });
            }
            Directory.Delete(dir, true);
        }
    }
}

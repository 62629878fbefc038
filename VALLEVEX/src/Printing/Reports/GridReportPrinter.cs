/*
 * Previews or prints a ReportDocument through PrintDocument with 40-unit margins. Each PrintPage
 * call builds a fresh PrintCanvas on that page's Graphics and margin bounds. It listens for
 * NewPageRequired, then draws the title block, the table and the summary in that order. If the
 * canvas raises the event during the page, another page is requested. The table's CurrentRow
 * carries progress between pages and is reset to 0 after the last page, so the same printer object
 * can preview and then print from the first row.
 */
using VALLEVEX.Printing.Core;
using VALLEVEX.Printing.Core.Application.Printing.Core;
using VALLEVEX.Printing.Reports.PEntity;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
namespace VALLEVEX.Printing.Reports
{
    public  class GridReportPrinter
    {
        /// <summary>
        /// The same report object is used for every page; its Table.CurrentRow is the paging
        /// cursor.
        /// </summary>
        private readonly ReportDocument _report;
        private PrintCanvas _canvas;

        /// <summary>
        /// Cleared at the start of every page, and only Canvas_NewPageRequired sets it to true.
        /// </summary>
        private bool _hasMorePages;

        private readonly PrintTheme _theme = new PrintTheme();

        public GridReportPrinter(ReportDocument report)
        {
            _report = report;
        }

        private void Document_PrintPage(
             object sender,
             PrintPageEventArgs e)
        {
            _hasMorePages = false;

            // A new canvas is needed per page because Graphics and bounds belong to that page's
            // event. The handler is attached to this new canvas.
            _canvas = new PrintCanvas(
                e.Graphics,
                e.MarginBounds,
                _theme);

            _canvas.NewPageRequired +=
                Canvas_NewPageRequired;

            // The order matters: each part starts at the _canvas.Y the previous one left. The
            // title block is drawn on every page.
            DrawHeader(); // نرسم الهيدر
            DrawBody();
            DrawSummary();

            e.HasMorePages = _hasMorePages;

            // Rewinding the cursor lets a later Preview or Print start from the first row again.
            if (!e.HasMorePages)
            {
                _report.Table.CurrentRow = 0;
            }
        }

        private void Canvas_NewPageRequired()
        {
            _hasMorePages = true;
        }

        private void DrawBody()
        {
            _canvas.DrawTable(_report.Table, true);
        }
       
        private void DrawHeader()
        {
            var titleRect = new RectangleF(
                _canvas.Bounds.Left,
                _canvas.Y,
                _canvas.Bounds.Width,
                35f);

            _canvas.DrawText(
                _report.Header.Title,
                titleRect,
                PrintAlignment.Center,
                _canvas.Theme.TitleFont);

            _canvas.Y += 40f;

            if (!string.IsNullOrWhiteSpace(_report.Header.SubTitle))
            {
                var subRect = new RectangleF(
                    _canvas.Bounds.Left,
                    _canvas.Y,
                    _canvas.Bounds.Width,
                    25f);

                _canvas.DrawText(
                    _report.Header.SubTitle,
                    subRect,
                    PrintAlignment.Center);

                _canvas.Y += 25f;
            }

            // عرض معلومات الفلترة
            if (!string.IsNullOrWhiteSpace(_report.Header.FilterDescription))
            {
                var filterRect = new RectangleF(
                    _canvas.Bounds.Left,
                    _canvas.Y,
                    _canvas.Bounds.Width,
                    25f);

                _canvas.DrawText(
                    _report.Header.FilterDescription,
                    filterRect,
                    PrintAlignment.Center);

                _canvas.Y += 30f;
            }
        }
        private void DrawSummary()
        {
            if (_report.Summary.Count == 0)
                return;

            // Reserves Count×25+30 units: 3 items need 105, covering the 10 after the rule, 75 for
            // the lines and 20 to spare. If EnsureSpaceForBlock returns false, no part of the
            // summary is drawn on this page.
            if (!_canvas.EnsureSpaceForBlock(
                    _report.Summary.Count * 25 + 30))
                return;

            _canvas.DrawLine(
                _canvas.Bounds.Left,
                _canvas.Y,
                _canvas.Bounds.Right,
                _canvas.Y);

            _canvas.Y += 10;

            foreach (var item in _report.Summary)
            {
                _canvas.DrawLabelValue(
                    item.Caption,
                    item.Value,
                    new RectangleF(
                        _canvas.Bounds.Left,
                        _canvas.Y,
                        _canvas.Bounds.Width,
                        25));

                _canvas.Y += 25;
            }
        }
        /// <summary>
        /// Draws the table with its header row, the same call DrawBody makes.
        /// </summary>
        private void PrintGrid()
        {
            _canvas.DrawTable(_report.Table, showHeader: true);
        }

        /// <summary>
        /// Opens a maximised modal preview. The dialog renders pages through the same handler, so
        /// the CurrentRow reset matters before any following Print.
        /// </summary>
        public void Preview()
        {
            var document = new PrintDocument();
            document.DefaultPageSettings.Margins =
                new Margins(40, 40, 40, 40);

            document.PrintPage += Document_PrintPage;

            var preview = new System.Windows.Forms.PrintPreviewDialog();
            preview.Document = document;
            preview.WindowState =
                System.Windows.Forms.FormWindowState.Maximized;

            preview.ShowDialog();
        }
        /// <summary>
        /// Sends the document to the default printer without a dialog.
        /// </summary>
        public void Print()
        {
            var document = new PrintDocument();
            document.DefaultPageSettings.Margins =
                new Margins(40, 40, 40, 40);

            document.PrintPage += Document_PrintPage;
            document.Print();
        }
    }
}

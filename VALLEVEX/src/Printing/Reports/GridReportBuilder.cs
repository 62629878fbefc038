/*
 * Turns a DataGridView into a ReportDocument whose PrintTable holds the visible column headers,
 * their on-screen widths and each row's formatted cell values. Columns and cells are both filtered
 * by visibility and walked in grid.Columns order, so every row lines up with the headers. The
 * widths are then scaled so they add up to 700. The report's header and summary are left as the
 * ReportDocument constructor leaves them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALLEVEX.Printing.Core;
using VALLEVEX.Printing.Reports.PEntity;
namespace VALLEVEX.Printing.Reports
{
    using PrintTable = Core.PrintTable;
    public class GridReportBuilder
    {
        public ReportDocument Build(
    System.Windows.Forms.DataGridView grid)
        {
            if (grid == null)
                throw new ArgumentNullException(nameof(grid));

            var report = new ReportDocument();
            report.Table = new PrintTable();

            BuildColumns(grid, report.Table);
            BuildRows(grid, report.Table);

            NormalizeColumnWidths(report.Table);

            return report;
        }

        private void BuildColumns(
            System.Windows.Forms.DataGridView grid,
            PrintTable table)
        {
            foreach (System.Windows.Forms.DataGridViewColumn column in grid.Columns)
            {
                if (!column.Visible)
                    continue;

                // The header and width are added together so Columns and ColumnWidths always have
                // the same length.
                table.Columns.Add(column.HeaderText);
                //تحديد عرض العمود من الشاشة
                table.ColumnWidths.Add(column.Width);
            }
        }

        private void BuildRows(
            System.Windows.Forms.DataGridView grid,
            PrintTable table)
        {
            foreach (System.Windows.Forms.DataGridViewRow row in grid.Rows)
            {
                // Skips the grid's empty new-row placeholder.
                if (row.IsNewRow)
                    continue;

                var values = new List<object>();

                foreach (System.Windows.Forms.DataGridViewColumn column in grid.Columns)
                {
                    if (!column.Visible)
                        continue;

                    // FormattedValue is the text as the grid shows it, so column formatting
                    // carries into the printout.
                    object value = row.Cells[column.Index].FormattedValue;
                    values.Add(value);
                }

                table.Rows.Add(values);
            }
        }

        private void NormalizeColumnWidths(PrintTable table)
        {
            // Scales widths proportionally to a total of 700. For example, 100 and 300 sum to 400
            // and become 175 and 525. With no visible columns the sum is 0 and nothing is changed.
            float totalWidth = table.ColumnWidths.Sum();

            if (totalWidth <= 0)
                return;

            for (int i = 0; i < table.ColumnWidths.Count; i++)
            {
                table.ColumnWidths[i] =
                    (table.ColumnWidths[i] / totalWidth) * 700f;
            }
        }

        /// <summary>
        /// Returns true only for these boxed numeric types. A numeric string, or a type such as
        /// uint, returns false.
        /// </summary>
        private bool IsNumeric(object value)
        {
            return value is byte ||
                   value is short ||
                   value is int ||
                   value is long ||
                   value is float ||
                   value is double ||
                   value is decimal;
        }
    }
}

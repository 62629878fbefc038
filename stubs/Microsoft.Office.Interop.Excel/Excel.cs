// Stand-in for the Excel interop assembly. Excel is a host program that can't run here:
// a workbook keeps its cells in memory and saves nothing; PasteSpecial puts the clipboard's
// text (tab-separated columns, one line a row) at the selected cell.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public class Workbooks
    {
        public Workbook Add(object Template) => new Workbook();
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }

    public class Sheets
    {
        readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };

        /// <summary>
        /// Only a number works here: a sheet name, which Excel also accepts, makes Convert.ToInt32
        /// throw.
        /// </summary>
        public object this[object Index] => sheets[Convert.ToInt32(Index) - 1];
    }

    public class Worksheet
    {
        internal readonly Dictionary<(int, int), object> values = new Dictionary<(int, int), object>();
        internal Range selection;

        public Range Cells => new Range(this, 1, 1);

        /// <summary>
        /// All the arguments are ignored; in Excel, Format chooses which clipboard format is
        /// pasted.
        /// </summary>
        public void PasteSpecial(object Format, object Link, object DisplayAsIcon, object IconFileName, object IconIndex, object IconLabel, object NoHTMLFormatting)
        {
            var at = selection ?? Cells;
            string[] rows = Clipboard.GetText().TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            for (int r = 0; r < rows.Length; r++)
            {
                string[] cols = rows[r].Split('\t');
                for (int c = 0; c < cols.Length; c++)
                    values[(at.Row + r, at.Column + c)] = cols[c];
            }
        }
    }

    public class Range
    {
        readonly Worksheet sheet;
        internal readonly int Row, Column;

        internal Range(Worksheet sheet, int row, int column)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
        }

        public object this[object RowIndex, object ColumnIndex] =>
            new Range(sheet, Row + Convert.ToInt32(RowIndex) - 1, Column + Convert.ToInt32(ColumnIndex) - 1);

        public object Select()
        {
            sheet.selection = this;
            return true;
        }
    }
}

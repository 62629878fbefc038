using System.Collections.Generic;

namespace VALLEVEX.Printing.Core
{
    /// <summary>
    /// Table of a ReportDocument. CurrentRow is the next row to print and carries across pages.
    /// </summary>
    public class PrintTable
    {
        public List<string> Columns { get; set; } = new List<string>();
        public List<float> ColumnWidths { get; set; } = new List<float>();
        public List<List<object>> Rows { get; set; } = new List<List<object>>();
        public int CurrentRow { get; set; }
    }
}

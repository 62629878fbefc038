/*
 * Exports the visible contents of a DataGridView to an .xlsx file with ClosedXML and then opens
 * the saved file through Explorer. Both Export overloads first flatten the grid into a DataTable
 * with CreateDataTable and create FilePath if it is missing, then build a workbook. The plain
 * overload adds the table as a single sheet and falls back to a tmp folder if saving fails. The
 * titled overload lays out a header block and writes each cell itself. FilePath must be set before
 * either call.
 */
using ClosedXML.Excel;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace VALLEVEX
{
    public class ExcelTools2
    {
        /// <summary>
        /// Folder that receives the exported workbooks; it is created on demand, and each file is
        /// named from the current time.
        /// </summary>
        public string FilePath { set; get; }


        /// <summary>
        /// Writes the whole table as the sheet ExData, and ClosedXML builds the header row from the
        /// column names.
        /// </summary>
        public void Export(DataGridView dgv)
        {
            DataTable dt = CreateDataTable(dgv);
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }
            using (XLWorkbook wb = new XLWorkbook())
            {
                wb.Worksheets.Add(dt, "ExData");
                string _FileName1 = FilePath + "\\" + DateTime.Now.ToString("yyyyMMddmmss") + ".xlsx";
                // If saving into FilePath throws, the same workbook is saved again under a tmp
                // folder beside the executable; a failure there reaches the caller.
                try
                {
                    wb.SaveAs(_FileName1);
                }
                catch (Exception)
                {
                    string st = Application.StartupPath + "\\tmp";
                    if (!Directory.Exists(st))
                        Directory.CreateDirectory(st);
                    _FileName1 = st + "\\" + DateTime.Now.ToString("yyyyMMddmmss") + ".xlsx";
                    wb.SaveAs(_FileName1);

                }

                // Explorer is given the full file path, so the workbook opens in whatever program
                // is linked to .xlsx files.
                System.Diagnostics.Process.Start("explorer.exe", _FileName1);
            }
        }

        /// <summary>
        /// Builds a report layout across as many columns as the table has. Row 1 holds Title, row 2
        /// holds Period and row 3 holds the export date and time, each merged across. Row 4 is
        /// blank, row 5 has the bold light-blue headers and data starts at row 6. With 3 columns
        /// and 2 rows, the headers fill A5:C5 and the data fills rows 6 and 7.
        /// </summary>
        public void Export(DataGridView dgv,string Title, string Period)
        {
            DataTable dt = CreateDataTable(dgv);
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }

            using (XLWorkbook wb = new XLWorkbook())
            {
                // First output column number; every column letter is st plus a zero-based offset,
                // so 1 starts the table at column A.
                int st = 1;
                var sheet1 = wb.Worksheets.Add("Sheet01");

                // The end column is 1 ('A') plus the column count minus one, named by its letters.
                // For example, 4 columns gives "A1:D1" and 28 gives "A1:AB1".
                var rang3 = sheet1.Range(string.Format("A{0}:{1}{0}", 1, XLHelper.GetColumnLetterFromNumber(st + (dt.Columns.Count - 1))));
                rang3.Style.Font.Bold = true;
                rang3.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                rang3.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                rang3.Merge();
                rang3.Value = Title;

                var rang1 = sheet1.Range(string.Format("A{0}:{1}{0}", 2, XLHelper.GetColumnLetterFromNumber(st + (dt.Columns.Count - 1))));
               
                rang1.Merge();
                rang1.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                rang1.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                rang1.Value = string.Format( "{0}",Period);

                var range = sheet1.Range(string.Format("A{0}:{1}{0}", 3, XLHelper.GetColumnLetterFromNumber(st + (dt.Columns.Count - 1))));
                range.Merge();
                range.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                range.Value = string.Format("التاريخ والوقت :{0}", DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
                
                range.Style.Font.FontSize = 6;

                // Inserting a row below row 3 and clearing row 4's borders leaves an unbordered
                // gap between the time stamp and the headers.
                sheet1.Row(3).InsertRowsBelow(1);
                sheet1.Row(4).Style.Border.OutsideBorder = XLBorderStyleValues.None;
                sheet1.Row(4).Style.Border.RightBorder = XLBorderStyleValues.None;
                sheet1.Row(4).Style.Border.LeftBorder = XLBorderStyleValues.None;
                
                int rowIndex = 5;
                int rowColum = 0;

                foreach (DataColumn col in dt.Columns)
                {
                    
                    sheet1.Cell(string.Format("{0}{1}", XLHelper.GetColumnLetterFromNumber(st + rowColum), rowIndex)).Value = col.ColumnName;
                    sheet1.Cell(string.Format("{0}{1}", XLHelper.GetColumnLetterFromNumber(st + rowColum), rowIndex)).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                    sheet1.Cell(string.Format("{0}{1}", XLHelper.GetColumnLetterFromNumber(st + rowColum), rowIndex)).Style.Fill.BackgroundColor = XLColor.LightBlue;
                    sheet1.Cell(string.Format("{0}{1}", XLHelper.GetColumnLetterFromNumber(st + rowColum), rowIndex)).Style.Font.Bold = true;
                    rowColum++;
                }
                rowIndex++;

                // Values are copied by position from ItemArray, so each row's order matches the
                // header order written above.
                foreach (DataRow dr in dt.Rows)
                {
                    int ColumID = 0;
                    foreach (var cel in dr.ItemArray)
                    {
                        sheet1.Cell(string.Format("{0}{1}", XLHelper.GetColumnLetterFromNumber(st + ColumID), rowIndex)).Value = cel;
                        sheet1.Cell(string.Format("{0}{1}", XLHelper.GetColumnLetterFromNumber(st + ColumID), rowIndex)).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                        ColumID++;
                    }
                    rowIndex++;
                }
                // Unlike the other overload, a failed save here is not retried elsewhere, and the
                // exception reaches the caller.
                string _FileName = FilePath + "\\" + DateTime.Now.ToString("yyyyMMddmmss") + ".xlsx";
                wb.SaveAs(_FileName);
                System.Diagnostics.Process.Start("explorer.exe", _FileName);
            }
        }

        /// <summary>
        /// Copies only visible columns and uses their header text as column names, so two visible
        /// columns with the same header make Columns.Add throw. Columns with a date mask format are
        /// typed as string so they can hold the displayed text; the rest keep the grid column's
        /// value type.
        /// </summary>
        private DataTable CreateDataTable(DataGridView dgV)
        {
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn col in dgV.Columns)
            {
                if (col.Visible)
                {
                    if (col.DefaultCellStyle.Format == "####/##/##" || col.DefaultCellStyle.Format =="####-##-##")
                        dt.Columns.Add(col.HeaderText, Type.GetType("System.String"));

                    else
                        dt.Columns.Add(col.HeaderText, col.ValueType);
                }
            }
            // Each grid row first adds an empty DataRow and then fills it; i counts only visible
            // cells, so it lines up with the visible-only columns.
            foreach (DataGridViewRow row in dgV.Rows)
            {
                dt.Rows.Add();
                int i = 0;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Visible)
                    {
                        // A value that cannot be stored, for example text the column type rejects,
                        // is dropped and that cell stays empty, but i still advances.
                        try
                        {
                            if (cell.Value != null && cell.Visible.ToString().Trim() != "")
                            {
                                // Text that shows a slash or dash, such as a formatted date, is
                                // stored as displayed; anything else stores the raw value's
                                // string, which the DataTable converts to the column type.
                                if (cell.FormattedValue.ToString().Contains("/") || cell.FormattedValue.ToString().Contains ("-"))
                                    dt.Rows[dt.Rows.Count - 1][i] = cell.FormattedValue.ToString();
                                else
                                    dt.Rows[dt.Rows.Count - 1][i] = cell.Value.ToString();
                            }

                        }
                        catch { }
                        
                        i++;
                    }
                }
            }
            return dt;
        }
    }
}

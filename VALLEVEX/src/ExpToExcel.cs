/*
 * Sends a DataGridView to a new, visible Excel instance by copying every cell to the clipboard and
 * pasting it through Office COM interop. dg must be set before Export is called.
 */
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace VALLEVEX
{
   public class ExpToExcel
    {
        public DataGridView dg { set; get; }
        private void copyAlltoClipboard()
        {
            // If the grid yields no clipboard content, the clipboard is left unchanged.
            dg.SelectAll();
            DataObject dataObj = dg.GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }

        public void Export()
        {
            copyAlltoClipboard();
            Microsoft.Office.Interop.Excel.Application xlexcel;
            Workbook xlWorkBook;
            Worksheet xlWorkSheet;
           object misValue = System.Reflection.Missing.Value;
            xlexcel = new Microsoft.Office.Interop.Excel.Application();
            xlexcel.Visible = true;
            xlWorkBook = xlexcel.Workbooks.Add(misValue);

             xlWorkSheet = (Worksheet)xlWorkBook.Worksheets[1];
            // Cell A1 is selected first so the paste lands at the top-left corner of the first
            // sheet.
            Range CR = (Range)xlWorkSheet.Cells[1, 1];
            CR.Select();
            xlWorkSheet.PasteSpecial(CR, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);


        }
    }
}

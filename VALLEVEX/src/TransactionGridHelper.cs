/*
 * Reads a grid cell by column name and row index and converts it without throwing on an empty or
 * unparsable value. A null cell gives "" for strings, and a failed parse gives 0.
 */
using System.Windows.Forms;

namespace VALLEVEX
{
    public class TransactionGridHelper
    {
        public static string GetString(DataGridView Grid, int Row, string Column)
        {
            return Grid[Column, Row].Value?.ToString() ?? "";
        }

        public static decimal GetDecimal(DataGridView Grid, int Row, string Column)
        {
            decimal _Decimal = 0;

            // TryParse follows the current culture's number format, and on failure _Decimal is 0.
            decimal.TryParse(Grid[Column, Row].Value?.ToString(), out _Decimal);

            return _Decimal;
        }

        public static int GetInt(DataGridView Grid, int Row, string Column)
        {
            int _int = 0;

            int.TryParse(Grid[Column, Row].Value?.ToString(), out _int);

            return _int;

        }
    }
}

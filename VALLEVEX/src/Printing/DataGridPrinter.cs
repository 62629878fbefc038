/*
 * Declares a printer class with no members beyond an empty parameterless constructor.
 */
namespace VALLEVEX.Printing
{
    public class DataGridPrinter
    {
        public DataGridPrinter()
        {
        }
    }
}

/*
 * Alignment choices for printing, numbered Left 0, Center 1, Right 2.
 */
namespace VALLEVEX.Printing.Core
{
    public enum PrintAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }
}

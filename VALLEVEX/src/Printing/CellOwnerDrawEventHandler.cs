/*
 * Delegate taking a sender and DGVCellDrawingEventArgs, used as an event handler type.
 */
namespace VALLEVEX.Printing
{
    public delegate void CellOwnerDrawEventHandler(object sender, DGVCellDrawingEventArgs e);
}

/*
 * Toast placements: the four corners numbered 0 to 3, then Center as 4.
 */
namespace VALLEVEX.ToastV2
{
    public enum ToastPosition
    {
        BottomRight = 0,
        BottomLeft = 1,
        TopRight = 2,
        TopLeft = 3,
        Center = 4,
    }
}

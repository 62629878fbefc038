/*
 * Toast close modes: Auto as 0 and Manual as 1.
 */
namespace VALLEVEX.ToastV2
{
    public enum ToastCloseMode
    {
        Auto = 0,
        Manual = 1,
    }
}

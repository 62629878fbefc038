/*
 * Toast kinds from Info as 0 through Success and Warning to Error as 3.
 */
namespace VALLEVEX.ToastV2
{
    public enum ToastType
    {
        Info = 0,
        Success = 1,
        Warning = 2,
        Error = 3,
    }
}

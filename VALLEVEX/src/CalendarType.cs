/*
 * Names the calendar systems, Gregorian as 0 and Hijri as 1.
 */
namespace VALLEVEX
{
    public enum CalendarType
    {
        Gregorian = 0,
        Hijri = 1,
    }
}

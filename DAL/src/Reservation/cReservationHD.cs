/*
 * Declares cReservationHD, a class with no members or state.
 */
namespace DAL.Reservation
{
    public class cReservationHD
    {
    }
}

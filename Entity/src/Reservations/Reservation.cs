/*
 * A reservation header together with its detail lines.
 */
using System.Collections.Generic;

namespace Entity.Reservations
{
    public class Reservation
    {
        public cReservationsHD HDObj { get; set; }
        public List<ReservationsDT> DTLst { get; set; }
    }
}

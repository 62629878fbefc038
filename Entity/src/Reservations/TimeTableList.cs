/*
 * A date with its number of reservations.
 */
using System;

namespace Entity.Reservations
{
    public class TimeTableList
    {
        public DateTime Dat { get; set; }
        public int ResCount { get; set; }
    }
}

/*
 * Member id with start and end dates, both MinValue until set.
 */
using System;

namespace Entity.Fitness
{
    public class Members
    {
        public int ID { get; set; }
        public DateTime S_Date { get; set; }
        public DateTime E_Date { get; set; }
    }
}

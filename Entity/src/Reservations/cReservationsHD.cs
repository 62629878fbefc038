/*
 * Reservation header: number, dates, user, customer, note, totals, discount, VAT, earnest, the
 * cash, card and transfer split, discount type and transfer reference.
 */
using System;

namespace Entity.Reservations
{
    public class cReservationsHD
    {
        public int Reservation_No { get; set; }
        public DateTime Reservation_Date { get; set; }
        public DateTime Reservation_Delivery { get; set; }
        public int User_ID { get; set; }
        /// <summary>
        /// Customer is null until it is assigned.
        /// </summary>
        public Customer Customer { get; set; }
        public string Reservation_Note { get; set; }
        public decimal Reservation_Total { get; set; }
        public decimal Reservation_Discount { get; set; }
        public decimal Reservation_Amount { get; set; }
        public decimal VATLIN { get; set; }
        public decimal Reservation_Earnest { get; set; }
        public decimal Cash_Amount { get; set; }
        public decimal Card_Amount { get; set; }
        public decimal Transfare_Amount { get; set; }
        /// <summary>
        /// DISC_TYPE is a char and holds '\0' until it is set.
        /// </summary>
        public char DISC_TYPE { get; set; }
        public string Transfare_Ref { get; set; }
    }
}

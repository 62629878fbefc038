/*
 * Reads the lines of one reservation from ReservationsDT and maps each row by hand into a
 * ReservationsDT entity. Only the filter's Reservation_No is used.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Entity.Reservations;

namespace DAL.Reservation
{
    public class cReservationDT
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The lines of the filter's reservation, in line order.
        /// </summary>
        public List<ReservationsDT> find(ReservationsDT obj)
        {
            List<ReservationsDT> lst = new List<ReservationsDT>();
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@Reservation_No", obj.Reservation_No));
            DataTable dt = helper.executeQuery("select * from ReservationsDT where Reservation_No = @Reservation_No order by LNNO", pl);
            // Each cast needs a non-null column of exactly that type, int or decimal, or the loop
            // throws. Null text columns become empty strings through ToString.
            foreach (DataRow row in dt.Rows)
                lst.Add(new ReservationsDT()
                {
                    Reservation_No = (int)row["Reservation_No"],
                    LNNO = (int)row["LNNO"],
                    ItemCode = row["ItemCode"].ToString(),
                    ItemDesc = row["ItemDesc"].ToString(),
                    ItemUnit = row["ItemUnit"].ToString(),
                    ItemQty = (decimal)row["ItemQty"],
                    ItemPrice = (decimal)row["ItemPrice"],
                    VAT = (decimal)row["VAT"]
                });
            return lst;
        }
    }
}

/*
 * A static helper draws a restaurant order's service block starting at a given y and returns the y
 * to continue from. Callers can therefore stack it under the invoice header. It draws the service
 * name in English and Arabic, then details chosen by Service_Type. Type 1 gets section, seat and
 * worker, first in Arabic and then in English. Type 3 gets district, mobile and an optional
 * address. Types 4 and 5 get only the worker name. Any other type gets nothing beyond the name
 * line.
 */
using Entity;
using Entity.Restaurants;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Invoice
{
    class PrintOrderService
    {
        /// <summary>
        /// Either object may be null, and the missing part is skipped but the spacing is still
        /// added. The returned y is therefore at least Y+35. Type 1 returns Y+50. Type 3 returns
        /// Y+65 with an address and Y+35 without one.
        /// </summary>
        public static int print(PrintPageEventArgs e, RestaurantService Service, OrderService ActiveServiceDetails,int Y)
        {
            StringFormat myStringFormat = new StringFormat();
            myStringFormat.Alignment = StringAlignment.Center;
            StringFormat drawFormat2 = new StringFormat();
            drawFormat2.Alignment = StringAlignment.Far;
            if (Service != null)
                e.Graphics.DrawString(Service.Service_Desc_En  + " - " + Service.Service_Desc_Ar, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 160, Y+0, myStringFormat);

            Y += 15;
            if(ActiveServiceDetails!=null)
            {
                // Falls back to the Arabic name when the English one is null or empty. Only types
                // 4 and 5 use this combined value.
                string sWorker = ActiveServiceDetails.Worker_Name_En;
                if (String.IsNullOrEmpty(sWorker))
                    sWorker = ActiveServiceDetails.Worker_Name_Ar;

                switch (ActiveServiceDetails.Service_Type)
                {
                    case 1:
                        e.Graphics.DrawString(ActiveServiceDetails.Section_Name_Ar, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 280, Y + 0, drawFormat2);
                        e.Graphics.DrawString(ActiveServiceDetails.Seat_Desc_Ar, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 150, Y, myStringFormat);
                        // Worker names go at x 10 with the default near alignment. Type 1 prints
                        // the Arabic and English names separately instead of sWorker.
                        e.Graphics.DrawString(ActiveServiceDetails.Worker_Name_Ar, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 010, Y);
                        Y += 15;
                        e.Graphics.DrawString(ActiveServiceDetails.Section_Name_En, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 280, Y + 0, drawFormat2);
                        e.Graphics.DrawString(ActiveServiceDetails.Seat_Desc_En, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 150, Y, myStringFormat);
                        e.Graphics.DrawString(ActiveServiceDetails.Worker_Name_En, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 010, Y);
                        break;
                    case 3:
                        
                        e.Graphics.DrawString(ActiveServiceDetails.District_Name_Ar + " " + ActiveServiceDetails.District_Name_En, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 280, Y, drawFormat2);
                        e.Graphics.DrawString(ActiveServiceDetails.Customer_Mobile, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 010, Y);

                        // The address line appears only when it is not blank. It adds 30: 15
                        // before the line and 15 after it.
                        if (ActiveServiceDetails.Customer_Address != null && ActiveServiceDetails.Customer_Address.Trim() != "")
                        {
                            Y += 15;
                            e.Graphics.DrawString(ActiveServiceDetails.Customer_Address, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 280, Y, drawFormat2);
                            Y += 15;
                        }
                        break;
                    case 4: e.Graphics.DrawString(sWorker, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 010, Y); break;
                    case 5: e.Graphics.DrawString(sWorker, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 010, Y); break;
                }
            }
            // Leaves a 20-unit gap under the block before the caller's next content.
            return Y + 20;
        }
    }
}

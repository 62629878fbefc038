/*
 * Prints the reservation list for the FDate–TDate range as a paged report. The constructor wires
 * BeginPrint, which applies PrinterName, and PrintPage, which picks a drawing routine by
 * GSingleTone.LANG. Ar draws up to 25 reservations per page from ReservationList and keeps its
 * place in CINX between PrintPage calls, so one Print call walks the whole list and leaves CINX
 * back at 0.
 */
namespace VALLEVEX.Printing.Reservations
{
    using VALLEVEX.Properties;
    using VALLEVEX.Tools;
    using System;
    using System.Drawing;
    using System.Drawing.Printing;

    public class A4ReservationList : cReportPrinting
    {
        /// <summary>
        /// Index of the next reservation to draw; it survives across PrintPage calls and is reset
        /// to 0 once the list is exhausted.
        /// </summary>
        int CINX=0;
        public A4ReservationList()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }
        public override void Print()
        {
            pd.Print();
        }
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }
        void Print_Doc(object sender, PrintPageEventArgs e)
        {
            switch (GSingleTone.LANG)
            {
                case 'A': Ar(e); break;
                case 'E': En(e); break;
                default: Ar(e); break;
            }
        }
        private void Ar(PrintPageEventArgs e)
        {
            // Requests another page up front, and the check after the loop turns this off once the
            // last reservation is drawn. With an empty list the flag stays false, so a single page
            // holds only the headings.
            if(CINX < ReservationList.Count) e.HasMorePages = true;
            strCenter.Alignment= StringAlignment.Center;
            StringFormat strRtange = new StringFormat();
            strRtange.Alignment = StringAlignment.Far;

            cPageDesgin st =new cPageDesgin();
            st.Print_Supplier_Header(3,e);
            Image Hd=Resources.ReserListHD;
            Image DT=Resources.ReserListDT;
            // The header image is drawn at 150 and rows begin 25 below it, at 175.
            int y = 150;
            e.Graphics.DrawImage(Hd, 0, y);
            y += 25;

            string ds = string.Format( "قائمة الحجوزات  خلال الفترة {0:yyyy/MM/dd} إلى {1:yyyy/MM/dd}",FDate,TDate);
            e.Graphics.DrawString(ds,
                                             new Font("Traditional Arabic",14, FontStyle.Bold)
                                             , Brushes.Black, 400, 120, strCenter);
            // Each row is 18 high, so 25 rows span 450; e.g. 60 reservations print as pages of 25,
            // 25 and 10.
            for (int i=0;  i < 25; i++)
            {
                if (CINX >= ReservationList.Count) break;
                e.Graphics.DrawImage(DT, 0, y);
                e.Graphics.DrawString((CINX + 1).ToString(), new Font("Traditional Arabic", 9),
                    Brushes.Black, 752, y, strCenter);
                e.Graphics.DrawString(ReservationList[CINX].Reservation_No.ToString(), new Font("Traditional Arabic", 9),
                    Brushes.Black, 710, y, strCenter);
                e.Graphics.DrawString(ReservationList[CINX].Reservation_Delivery.ToString("yyyy/MM/dd"), new Font("Traditional Arabic", 9),
                    Brushes.Black, 644, y, strCenter);
                e.Graphics.DrawString(ReservationList[CINX].Reservation_Delivery.ToString("hh:mm"), new Font("Traditional Arabic", 9),
                    Brushes.Black, 582, y, strCenter);
                // The name is right-aligned so it ends at x 552, while the other cells are centred
                // on their x.
                e.Graphics.DrawString(ReservationList[CINX].Customer.Customer_Name, new Font("Traditional Arabic", 9),
                    Brushes.Black, 552, y, strRtange);
                e.Graphics.DrawString(ReservationList[CINX].Customer.Customer_Mobile, new Font("Traditional Arabic", 9),
                    Brushes.Black, 281, y, strCenter);
                e.Graphics.DrawString(ReservationList[CINX].Reservation_Total.ToString(), new Font("Traditional Arabic", 9),
                Brushes.Black, 186, y, strCenter);
                e.Graphics.DrawString(ReservationList[CINX].Reservation_Earnest.ToString(), new Font("Traditional Arabic", 9),
                    Brushes.Black, 104, y, strCenter);
                y += 18;
                CINX++;
            }
            // Resetting CINX lets the same instance print the list again from the start.
            if (CINX >= ReservationList.Count)
            {
                e.HasMorePages = false;
                CINX = 0;
            }
        }

        private void En(PrintPageEventArgs e)
        {
        }
    }
}

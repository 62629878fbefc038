/*
 * Prints a summary list of several reservations on a 320-wide thermal roll. The caller sets ISSDAT
 * and lst, then calls Print. Each PrintPage call draws ISSDAT as a heading and up to ten
 * reservation blocks. CINX lets each page resume where the last one stopped and is reset after the
 * last block.
 */
using BarcodeLib;
using Entity.Reservations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using System.Windows.Forms;


namespace VALLEVEX.Printing.Reservations
{
    public class ThermalList
    {
        /// <summary>
        /// Integer printed as each page's heading through the digit-grouping format ####-##-##.
        /// </summary>
        public int ISSDAT { get; set; }
        public List<Reservation> lst { get; set; }
        PrintDocument pd = new PrintDocument();
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        StringFormat strLift = new StringFormat();
        /// <summary>
        /// Index of the next reservation; it survives page calls and returns to 0 when the list is
        /// done, so Print can run again.
        /// </summary>
        int CINX = 0;
        public ThermalList()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            strLift.Alignment = StringAlignment.Near;

            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);

        }

        void Print_Doc(object sender, PrintPageEventArgs e)
        {


            int Y = 10;
            e.Graphics.DrawString(ISSDAT.ToString("####-##-##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 150, 10, strCenter);
            Y += 15;
            // Each block is 60 units tall: number and delivery date, customer name and mobile, the
            // item descriptions joined with " - " (trailing separator included), and a dashed
            // rule.
            for (int i = 0; i < 10; i++)
            {
                if (CINX >= lst.Count) break;

                e.Graphics.DrawString(string.Format("رقم الحجز {0}", lst[CINX].HDObj.Reservation_No), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                e.Graphics.DrawString("تاريخ الحجز " + lst[CINX].HDObj.Reservation_Delivery.ToString("yyyy-MM-dd"), new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 10, Y, strLift);
                Y += 15;
                e.Graphics.DrawString(lst[CINX].HDObj.Customer.Customer_Name, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                e.Graphics.DrawString(lst[CINX].HDObj.Customer.Customer_Mobile, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 10, Y, strLift);
                Y += 15;
                string ItemList = "";
                foreach (ReservationsDT r in lst[CINX].DTLst)
                    ItemList += r.ItemDesc.Trim() + " - ";
                e.Graphics.DrawString(ItemList, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                Y += 10;
                e.Graphics.DrawString("----------------------------", new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 160, Y, strCenter);
                Y += 20;
                CINX++;
            }

            // Decided after drawing, so a list of exactly 10 fits on one page.
            if (CINX < lst.Count) e.HasMorePages = true;
            else
            {
                e.HasMorePages = false;
                CINX = 0;
            }

        }

        /// <summary>
        /// Sets only the paper size. No printer name is set, so the PrintDocument's own printer
        /// settings apply.
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320, 100000);
        }
        public void Print()
        {
            pd.Print();
        }
    }
}

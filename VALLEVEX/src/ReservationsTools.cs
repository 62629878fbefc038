/*
 * Holds reservation helpers: account IDs loaded from system-account settings, a popup that
 * summarises a reservation, a line total, and the conversion of a saved reservation into a
 * transaction header plus detail rows. Prepare_Rerervtion must run before anything reads the four
 * static account IDs, which otherwise stay at 0. CreateInvoice reads the reservation's lines
 * through the DAL and asks the header DAL for a new number. It then saves the header to get its ID
 * and saves one detail per line under that ID. SettingsAPI is a thin pass-through to the
 * AppSettings and MCSettings DALs, and TAX and other classes use it.
 */
using Greensoft.TlvLib;
using System.Collections.Generic;
using System.Drawing;
using Tulpep.NotificationWindow;
using Entity.Reservations;
using DAL.Reservation;
using DAL;
using Entity;

namespace VALLEVEX
{
    public class ReservationsTools
    {

        /// <summary>
        /// رقم الحساب الخاص بالصناديق
        /// </summary>
        public static int Box_Account_ID  { get; set; }

        /// <summary>
        /// رقم الحساب الخاص بالمبيعات
        /// </summary>
        public static int Sales_Account_ID { get; set; }

        /// <summary>
        /// رقم الحساب الخاص بالمردود
        /// </summary>
        public static int SalesReturn_Account_ID { get; set; }

        /// <summary>
        /// رقم الحساب الخاص بالعملاء
        /// </summary>
        public static int Customer_Account_ID { get; set; }

        public static void Show_Details(Entity.Reservations.cReservationsHD hd)
        {
            // The popup is right-to-left and titled with the customer's name, so hd.Customer must
            // be loaded before this call.
            PopupNotifier Notifier = new PopupNotifier()
            {
                BodyColor = System.Drawing.Color.LightYellow,
                Size = new Size(250, 100),
                IsRightToLeft = true,
                ContentFont = new Font("",         // اسم الخط
                                       11F,        // حجم الخط
                                       FontStyle.Bold), // نوع الخط (عريض)
                TitleText = hd.Customer.Customer_Name
            };



            string Message = "رقم الجوال  : " + hd.Customer.Customer_Mobile + " \n";
            // The delivery date is always written in the fixed yyyy-MM-dd pattern, whatever the
            // culture's usual date pattern.
            Message += "تاريخ  : " + hd.Reservation_Delivery.ToString("yyyy-MM-dd") + " \n";
            Message += string.Format("العربون  : {0} \n", hd.Reservation_Earnest);
            Notifier.ContentText = Message;
            Notifier.Popup();
        }

        public static void Prepare_Rerervtion()
        {
            Entity.Settings.SystemsAccountSettings _Fltr = new Entity.Settings.SystemsAccountSettings();
            DAL.Settings.SystemsAccountSettings _DAL = new DAL.Settings.SystemsAccountSettings();
            // Restricts the settings query to rows for system 2; the rows are then picked out by
            // their own ID.
            _Fltr.System_ID = 2;

            List<Entity.Settings.SystemsAccountSettings> _Lst = _DAL.List(_Fltr);
            // With no rows, the four account IDs keep whatever values they already held.
            if (_Lst.Count > 0)
            {
                // Each Find picks a row by setting ID: 1 goes to the box account, 2 to sales, 3 to
                // sales return and 4 to customer.
                Box_Account_ID = _Lst.Find(x => x.ID == 1).Account_ID;
                Sales_Account_ID= _Lst.Find(x => x.ID == 2).Account_ID;
                SalesReturn_Account_ID = _Lst.Find(x => x.ID == 3).Account_ID;
                Customer_Account_ID= _Lst.Find(x => x.ID == 4).Account_ID;
            }
        }

        public static decimal Cal_Total(List<Entity.Reservations.ReservationsDT> lst)
        {
            // Sums ItemPrice × ItemQty over all lines, and an empty list gives 0; for example,
            // lines of 10.50 × 2 and 4 × 3 give 21 + 12 = 33.
            decimal _Total = 0;
            foreach (Entity.Reservations.ReservationsDT item in lst)
                _Total += (item.ItemPrice * item.ItemQty);

            return _Total;
        }
        public static void CreateInvoice(Entity.Reservations.cReservationsHD hd,int ISSYEAR,int ISSDAT,string MCNO,decimal VAT)
        {            
            DAL.Reservation.cReservationDT _DTDAL = new DAL.Reservation.cReservationDT();
            // Loads the detail lines by reservation number only; the header totals below are not
            // recomputed from them.
            List<Entity.Reservations.ReservationsDT> _DT = _DTDAL.find(new Entity.Reservations.ReservationsDT() {Reservation_No= hd.Reservation_No });

            DAL.TransactionsHD _HdDAL = new DAL.TransactionsHD();
            DAL.TransactionsDT _DtDAL = new DAL.TransactionsDT();

            Entity.TransactionsHD transactionsHD = new Entity.TransactionsHD();
            // Asks for the next number in the series keyed by operation 7, the given year, book 1,
            // MCNO and company 1; the header below is written with the same keys so the saved
            // record sits in that series.
            int IVNO = _HdDAL.getNewTransactionNO(new Entity.TransactionsHD() {Operation_ID = 7,issyear=ISSYEAR,Book_ID=1, MCNO=MCNO,Company_No=1 });

            transactionsHD.Transaction_No = IVNO;
            transactionsHD.Operation_ID = 7;
            transactionsHD.issyear = ISSYEAR;
            transactionsHD.Transaction_Dates = ISSDAT;
            transactionsHD.User_ID = hd.User_ID;
            // Total, discount, VAT amount and discount type are copied from the reservation header
            // as they are, not derived from the lines.
            transactionsHD.Transaction_Total = hd.Reservation_Total;
            transactionsHD.Transaction_Discount = hd.Reservation_Discount;
            transactionsHD.Transaction_Amount = hd.Reservation_Amount;
            transactionsHD.VATAMT = hd.VATLIN;
            transactionsHD.DISCTYPE = hd.DISC_TYPE;
            
            transactionsHD.MCNO = MCNO;
            transactionsHD.Company_No = 1;
            transactionsHD.Book_ID  = 1;
            transactionsHD.Company_No = 1;

            // Save returns the new header's ID, which every detail row needs in Transaction_ID, so
            // the header must be saved before the loop.
            int TransactionID = _HdDAL.Save(transactionsHD);

            // Writes one transaction line per reservation line, carrying that line's LNNO as INVLN
            // and the header's number as INVNO.
            foreach (Entity.Reservations.ReservationsDT dt in _DT)
            {
                Entity.TransactionDT _dt = new Entity.TransactionDT();
                _dt.Transaction_ID = TransactionID;
                _dt.ISSYEAR = ISSYEAR;
                _dt.ISSDAT = ISSDAT;
                _dt.Operation_ID = 7;
                _dt.INVLN = dt.LNNO;
                _dt.INVNO= IVNO;
                _dt.Item_Code = dt.ItemCode;
                _dt.Item_ID = 0;
                _dt.Item_Price = dt.ItemPrice;
                // The VAT argument is written to every line as VAT, while VATAMT comes from each
                // reservation line's own VAT value.
                _dt.VAT = VAT;
                _dt.VATAMT= dt.VAT;
                _dt.Item_qty = dt.ItemQty;
                _dt.UnitName = dt.ItemUnit;
                _dt.Unit_Qty = 1;
                _dt.ItemDescription = dt.ItemDesc;
                _DtDAL.Save(_dt);
            }
        }
    }

    public static class SettingsAPI
    {
        /// <summary>
        /// Static and process-wide; nothing in this class sets or reads it.
        /// </summary>
        public static string PCID { get; set; }

        public static  List<Entity.AppSetting> ListAppSettings()
        {
            DAL.AppSettings _DAL = new DAL.AppSettings();
            return _DAL.List(); 
        }

        public static List<Entity.MCSettings> ListMCSettings(string _PCID)
        {
            DAL.MCSettings _DAL = new DAL.MCSettings();
            return _DAL.ListSetting(_PCID); 
        }

        public static string getAppSettingValue(string SettingName)
        {
            DAL.AppSettings _DAL = new DAL.AppSettings();
            Entity.AppSetting _Filter = new Entity.AppSetting();
            _Filter.SettingName= SettingName;
            // Passes a filter that holds only the setting name and returns the SettingValue of
            // whatever object the DAL gives back.
            _Filter = _DAL.getValue(_Filter);
            return _Filter.SettingValue;
        }

        public static bool setMCSettingValue(Entity.MCSettings setting)
        {
            DAL.MCSettings _DAL = new DAL.MCSettings();
            // Returns the DAL's Save result unchanged.
            return _DAL.Save(setting);
        }


    }
}

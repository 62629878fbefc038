/*
 * Records reservation payments as posted ledger transactions through DAL.TransactionsHD.
 * Create_Reservation_Note writes one note through Create_Auto_Note, using operation 5 when
 * creating and 6 otherwise. When AppSetting.GUIAUTOVOT is on, it hands that same saved header
 * object to Create_Auto_Voucher, which turns it into operation 12 voucher rows. The session
 * properties, above all UserInfo, must be set before either call, because every note copies them
 * and UserInfo is read directly.
 */
using DAL;
using DAL.Reservation;
using DBCreator;
using Entity;
using System;
using System.Collections.Generic;

namespace VALLEVEX.Accounting
{
    public class Notes
    {
        DAL.TransactionsHD TrHDDAL = new DAL.TransactionsHD();
        DAL.Reservation.cReservationHD ResHDDAL = new DAL.Reservation.cReservationHD();
        /// <summary>
        /// Defaults to 2 and is copied into Book_ID of every note; voucher rows keep it because
        /// they reuse the note's header.
        /// </summary>
        public int BOOKNO { get; set; } = 2;

        public int shift { get; set; }
        public int shiftDAY { get; set; }
        public string MCNO { get; set; }
        public int Company_No { get; set; }
        public int ISSYEAR;
        public User UserInfo { get; set; }
        /// <summary>
        /// Account used for the VAT rows of a voucher, which are added only when VAT.VATOBJ.ISVAT
        /// is true.
        /// </summary>
        public int VAT_ACC_ID { get; set; }
        public int CurDate { get; set; }

        public void Create_Reservation_Note(Entity.Reservations.cReservationsHD hd,bool isCreate)
        {
            Entity.TransactionsHD tr_hd = null;
            // isFinising is false here, so the note's amount is the reservation earnest.
            if (isCreate) tr_hd = Create_Auto_Note(hd, 5,false);
            else tr_hd = Create_Auto_Note(hd, 6, false);
            // The voucher overwrites tr_hd in place, so after this call tr_hd holds the last
            // voucher row's values rather than the note's.
            if (AppSetting.GUIAUTOVOT) Create_Auto_Voucher(tr_hd, hd, isCreate);
        }
        public Entity.TransactionsHD Create_Auto_Note(Entity.Reservations.cReservationsHD hd,int MOVMNT,bool isFinising)
        {
            Entity.TransactionsHD TrHD = new Entity.TransactionsHD();
            TrHD.shift = shift;
            TrHD.shiftDAY = shiftDAY;
            TrHD.Operation_ID = MOVMNT;
            TrHD.Book_ID = BOOKNO;
            TrHD.MCNO = MCNO;
            TrHD.Br_ID = AppSetting.BR_ID;
            TrHD.Company_No = Company_No;
            // Parsing the "yyyyMMdd" text as an int gives an eight-digit number whose numeric
            // order matches date order.
            string TrDate = hd.Reservation_Date.ToString("yyyyMMdd");
            TrHD.Transaction_Dates = int.Parse(TrDate);
            TrHD.issyear = ISSYEAR;
            // The whole header is passed in only after operation, book, branch, company and year
            // are filled, so those assignments must come first.
            TrHD.Transaction_No = TrHDDAL.getNewTransactionNO(TrHD);
            TrHD.Ref_ID = hd.Reservation_No;
            string Title = "";
            int CrAcc = 0, DbAcc = 0;
            // Any MOVMNT other than 5 or 6 leaves both accounts at 0 and the title empty.
            switch (MOVMNT)
            {
                // Money that came by transfer is credited to the bank transfer account when one
                // with a positive ID is configured, otherwise to the bank account; without a
                // transfer it goes to the general box account.
                case 5: if (hd.Transfare_Amount >0)
                    {
                        if (AppSetting.BANKTRACC?.Account_ID > 0)
                            CrAcc = AppSetting.BANKTRACC.Account_ID;
                        else
                            CrAcc = AppSetting.BANKACC.Account_ID;
                    }
                    else CrAcc = ReservationsTools.Box_Account_ID; 
                        // Despite its indentation this line is outside the else and runs for every
                        // operation 5 note, so the customer account is always debited.
                        DbAcc = ReservationsTools.Customer_Account_ID;
                    // This runs after the transfer check; a user's own box account replaces only the
                    // general box account, not the bank account.
                    if (hd.Transfare_Amount <= 0 && UserInfo.Box_Acc_ID > 0) CrAcc = UserInfo.Box_Acc_ID;
                    // isFinising picks the closing-and-delivery title instead of the earnest
                    // title.
                    if (!isFinising) Title = string.Format("مقدم ححز رقم  {0} مدفوعة من قبل {1}", hd.Reservation_No, hd.Customer.Customer_Name);
                    else Title = string.Format("إقفال وتسليم طلبية رقم {0} مدفوعة من قبل {1}", hd.Reservation_No, hd.Customer.Customer_Name);
                    break;
                // Cancellation mirrors operation 5: the customer is credited and the box debited,
                // with the user's own box account taking precedence when set.
                case 6: CrAcc = ReservationsTools.Customer_Account_ID;
                    DbAcc = ReservationsTools.Box_Account_ID; 
                    if (UserInfo.Box_Acc_ID > 0) DbAcc = UserInfo.Box_Acc_ID;
                    Title = string.Format("إلغاء حجز رقم  {0} مدفوعة من قبل {1} ", hd.Reservation_No, hd.Customer.Customer_Name); break;
            }


            TrHD.Cr_Account_ID = CrAcc;
            TrHD.Dt_Account_ID = DbAcc ;
            TrHD.Transaction_Title =Title;
            TrHD.Transaction_Discount = 0;
            // Initial and cancel notes carry the earnest. Finishing an operation 5 note carries
            // the remainder, e.g. Reservation_Total 1000 plus VATLIN 150 minus earnest 200 gives
            // 950.
            if (!isFinising||MOVMNT==6)
            {
                TrHD.Transaction_Total = hd.Reservation_Earnest;
                TrHD.Transaction_Amount = hd.Reservation_Earnest;
            }
            else
            {
                TrHD.Transaction_Total = hd.Reservation_Total + hd.VATLIN - hd.Reservation_Earnest;
                TrHD.Transaction_Amount = hd.Reservation_Total + hd.VATLIN - hd.Reservation_Earnest;
            }
            TrHD.Currency_ID = 0;
            TrHD.Tr_Note = "";
            TrHD.User_ID = UserInfo.ID;
            TrHD.IsPosted = true;
            TrHD.Method_ID = 0;
            TrHD.Tim = System.DateTime.Now.ToString(AppSetting.TimFT);
            TrHD.Customer_ID = hd.Customer.Customer_ID;
            TrHD.Cash_Amount = hd.Cash_Amount;
            TrHD.Card_Amount = hd.Card_Amount;
            TrHD.Transfare_Amount = hd.Transfare_Amount;
            TrHD.Transfare_Ref = hd.Transfare_Ref;
            // The saved header is returned so the caller can reuse it for the voucher.
            TrHDDAL.Save(TrHD);
            return TrHD;
        }

        /// <summary>
        /// Reuses the note header: it sets operation 12, zeroes cash and card, and takes one new
        /// transaction number. For each row it then overwrites accounts, title and amounts and
        /// saves again, so all rows share that number. On create the customer row is on the credit
        /// side and the sales and VAT rows on the debit side; otherwise the sides swap. With
        /// Reservation_Amount 1000 and VATLIN 150 the rows are 1150, 1000 and, only when ISVAT,
        /// 150.
        /// </summary>
        public void Create_Auto_Voucher(Entity.TransactionsHD TrHD, Entity.Reservations.cReservationsHD hd,bool isCreate)
        {
            TrHD.Operation_ID = 12;
            TrHD.Card_Amount = 0;
            TrHD.Cash_Amount = 0;
            TrHD.Transaction_No = TrHDDAL.getNewTransactionNO(TrHD);
            List<NoteLines> vouchLines = new List<NoteLines>();
            TrHD.Method_ID = 0;
            if (isCreate)
            {
                vouchLines.Add(new NoteLines() { CrAcc = ReservationsTools.Customer_Account_ID, DbAcc = 0, Desc = string.Format("حجز رقم {0}", hd.Reservation_No), Amount = hd.Reservation_Amount + hd.VATLIN });
                vouchLines.Add(new NoteLines() { CrAcc = 0, DbAcc = ReservationsTools.Sales_Account_ID, Desc = string.Format("حجز رقم {0}", hd.Reservation_No), Amount = hd.Reservation_Amount });
                if (VAT.VATOBJ.ISVAT)
                {
                    vouchLines.Add(new NoteLines() { CrAcc = 0, DbAcc = VAT_ACC_ID, Desc = string.Format("ضريبة للحجز رقم  {0}", hd.Reservation_No), Amount = hd.VATLIN });
                }
            }
            else
            {
                vouchLines.Add(new NoteLines() { CrAcc = 0, DbAcc = ReservationsTools.Customer_Account_ID, Desc = string.Format("إلغاء حجز رقم  {0}", hd.Reservation_No), Amount = hd.Reservation_Amount + hd.VATLIN });
                vouchLines.Add(new NoteLines() { CrAcc = ReservationsTools.Sales_Account_ID, DbAcc = 0, Desc = string.Format("إلغاء حجز رقم {0}", hd.Reservation_No), Amount = hd.Reservation_Amount });
                if (VAT.VATOBJ.ISVAT)
                {
                    vouchLines.Add(new NoteLines() { CrAcc = VAT_ACC_ID, DbAcc = 0, Desc = string.Format("إلغاء ضريبة حجز رقم  {0}", hd.Reservation_No), Amount = hd.VATLIN });
                }

            }
            foreach (NoteLines tmp in vouchLines)
            {
                TrHD.Cr_Account_ID = tmp.CrAcc;
                TrHD.Dt_Account_ID = tmp.DbAcc;
                TrHD.Transaction_Title = tmp.Desc;
                TrHD.Transaction_Total = tmp.Amount;
                TrHD.Transaction_Amount = tmp.Amount;
                TrHDDAL.Save(TrHD);
            }
        }

    }

    /// <summary>
    /// One voucher row: one side holds an account ID and the other side holds 0.
    /// </summary>
    public class NoteLines
    {
        public int CrAcc { get; set; }
        public int DbAcc { get; set; }
        public string Desc { get; set; }
        public decimal Amount { get; set; }
    }
}

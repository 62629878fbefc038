/*
 * Holds the data and print settings shared by the reservation invoice printers. The constructor
 * loads five invoice text lines, the right and left margins, QR code dimensions, a totals font and
 * the currency name, so these values are fixed when the object is built. A derived printer such as
 * cA4 wires its own handlers to pd, and its Print overloads store their input in a field
 * (dgTransactionDetails, dt or TrDt) before starting pd.Print. The page handler then reads TrHD,
 * TrDt and the properties set here.
 */
namespace VALLEVEX.Printing.Reservations
{
    using VALLEVEX.Tools;
    using Entity;
    using Entity.Reservations;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    public abstract class cPrintInvoice
    {
        public List<TransactionsHD> ReciptList;
        public cReservationsHD TrHD;
        public List<ReservationsDT> TrDt;
        protected Font HeaderFont, BodyFont, TotalsFont;
        public string CurrName { get; set; }
        protected StringFormat strCenter = new StringFormat();
        protected StringFormat strRight = new StringFormat();
        protected StringFormat strLift = new StringFormat();
        public int RMargin = 0;
        public int LMargin = 0;
        protected cPageDesgin stObj = new cPageDesgin();
        protected PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Tracks CurrentPage and CurrentLine across PrintPage calls; a derived printer has to
        /// reset them after the last page so that a later print starts again at page 1.
        /// </summary>
        protected cPageDisplay prSetting = new cPageDisplay();
        protected VALLEVEX.Tools.cTools TooObj = new cTools();
        protected Font InvHDft;
        private string _PrinterName, _TrasName, _TTitle,
            _AccNO, _AccName;
        private int _INVNO, _MOVMNT, _BOOKNO, _DATE;
        protected int QRWidth, QRHigth, QRPix;
        /// <summary>
        /// Zero means the printer's own copy count is left unchanged, because cA4 applies copies
        /// only when it is positive.
        /// </summary>
        private short _copies = 0;
        /// <summary>
        /// PTotal is a running total that cA4 adds to for each item line and prints as a page
        /// subtotal.
        /// </summary>
        private decimal _TTotal = 0, _TDisc = 0, _TNet = 0, _PTotal = 0;
        private int _PageNo;
        public abstract void Print(DataGridView dg);
        public abstract void Print(DataTable dt);
        public DataGridView dgTransactionDetails;
        public DataTable dt;
        public cPrintInvoice()
        {
            LINE1 = SettingsAPI.getAppSettingValue("INVLIN01");
            LINE2 = SettingsAPI.getAppSettingValue("INVLIN02");
            LINE3 = SettingsAPI.getAppSettingValue("INVLIN03");
            LINE4 = SettingsAPI.getAppSettingValue("INVLIN04");
            LINE5 = SettingsAPI.getAppSettingValue("INVLIN05");
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            strLift.Alignment = StringAlignment.Near;
            string r = SettingsAPI.getAppSettingValue("tinvrm");
            // Null or empty keeps the initial 0. A non-numeric value also gives 0, since TryParse
            // zeroes its out argument on failure.
            if (r != null && r != "") int.TryParse(r, out RMargin);
            r = SettingsAPI.getAppSettingValue("tinvlm");
            if (r != null && r != "") int.TryParse(r, out LMargin);
            r = SettingsAPI.getAppSettingValue("QRHight");
            // Unlike the margins, these use int.Parse, so a non-numeric setting throws a
            // FormatException. Only null or blank falls back to the defaults of 100, 100 and 35
            // pixels.
            if (r != null && r.ToString().Trim() != "") QRHigth = int.Parse(r);
            else QRHigth = 100;
            r = SettingsAPI.getAppSettingValue("QRWidth");
            if (r != null && r.ToString().Trim() != "") QRWidth = int.Parse(r);
            else QRWidth = 100;
            r = SettingsAPI.getAppSettingValue("QRPixel");
            if (r != null && r.ToString().Trim() != "") QRPix = int.Parse(r);
            else QRPix = 35;
            r = SettingsAPI.getAppSettingValue("TrInvTsFt");
            // The setting text is handed to FontTools.getFont; without it the totals use Times New
            // Roman 9 bold.
            if (!string.IsNullOrEmpty(r))
                TotalsFont = FontTools.getFont(r.ToString());
            else TotalsFont = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
            CurrName = Currency.printCurrency();
        }
        public string PrinterName { get { return _PrinterName; } set { _PrinterName = value; } }
        public short copies { get { return _copies; } set { _copies = value; } }
        public string TrasName { get { return _TrasName; } set { _TrasName = value; } }
        public string TTitle { get { return _TTitle; } set { _TTitle = value; } }
        public string AccNo { get { return _AccNO; } set { _AccNO = value; } }
        public string AccName { get { return _AccName; } set { _AccName = value; } }
        public int INVNO { get { return _INVNO; } set { _INVNO = value; } }
        public int MOVMNT { get { return _MOVMNT; } set { _MOVMNT = value; } }
        public int BOOKNO { get { return _BOOKNO; } set { _BOOKNO = value; } }
        public int DATE { get { return _DATE; } set { _DATE = value; } }
        public decimal TTotal { get { return _TTotal; } set { _TTotal = value; } }
        public decimal TDisc { get { return _TDisc; } set { _TDisc = value; } }
        public decimal TNet { get { return _TNet; } set { _TNet = value; } }
        public decimal PTotal { get { return _PTotal; } set { _PTotal = value; } }
        public int PageNo { get { return _PageNo; } set { _PageNo = value; } }

        public string ReservationNote { get; set; }
        public DateTime DelevaryDate { get; set; }
        public DateTime ReservationDate { get; set; }
        public decimal Paid { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Mobile { get; set; }
        public abstract void Print(List<ReservationsDT> lst);
        public string LINE1 { get; set; }
        public string LINE2 { get; set; }
        public string LINE3 { get; set; }
        public string LINE4 { get; set; }
        public string LINE5 { get; set; }
    }
}

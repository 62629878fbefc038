/*
 * Base for list reports. It carries the report data (account or reservation lists), the
 * FDate–TDate range and the printer name, plus the PrintDocument and string formats that a derived
 * report wires up and draws with.
 */
namespace VALLEVEX.Printing.Reservations
{
    using VALLEVEX.Tools;
    using Entity.Reports;
    using Entity.Reservations;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;

    public abstract class cReportPrinting
    {
        public List<AccountReport> AccountReportList { get; set; }
        public List<cReservationsHD> ReservationList { get; set; }
        public abstract void Print();

        private string _PrinterName;
        public string PrinterName { get => _PrinterName; set => _PrinterName = value; }
        public DateTime FDate { get; set; }
        public DateTime TDate { get; set; }

        protected cPageDesgin stObj = new cPageDesgin();
        protected PrintDocument pd = new PrintDocument();
        protected cPageDisplay prSetting = new cPageDisplay();
        protected VALLEVEX.Tools.cTools TooObj = new cTools();

        /// <summary>
        /// Alignments are left at their defaults here; A4ReservationList sets them in its
        /// constructor.
        /// </summary>
        protected StringFormat strCenter = new StringFormat();
        protected StringFormat strRight = new StringFormat();
    }
}

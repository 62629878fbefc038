/*
 * Abstract base for the thermal cash-box reports: it holds the inputs a caller sets before
 * printing and the drawing objects the reports share. Every instance owns one PrintDocument.
 * Subclasses hook their BeginPrint and PrintPage handlers onto it in their constructors and start
 * the job from Print. Field initializers run before any constructor body, so pd and the string
 * formats already exist when a subclass constructor uses them.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Entity.Reports;

namespace VALLEVEX.Printing.Reports
{
    public  abstract  class cReportPrinting
    {
        public DataTable dtVAT { get; set; }
        public DataTable dt0VAT { get; set; }
        public decimal VATPURCH { get; set; }
        public decimal VATSALES { get; set; }
        public decimal VAT0PURCH { get; set; }
        public decimal VAT0SALES { get; set; }
        private string _PrinterName;

        /// <summary>
        /// In the box report, 0 selects the summary layout and any other value the detailed one.
        /// </summary>
        public int ReportType { get; set; }
        /// <summary>
        /// Entries drawn by the reports. It must be set before Print, because the reports loop over
        /// it without a null check.
        /// </summary>
        public List<AccountReport> AccountReportList { get; set; }
      
        /// <summary>
        /// Read by the subclasses' BeginPrint handlers, so it can be changed at any time before
        /// Print is called.
        /// </summary>
        public string  PrinterName{
            get { return _PrinterName; }
            set { _PrinterName = value; }
        }
 
       public DataTable dt { get; set; }
       public DataTable dtRecept { get; set; }
       public DataTable dtPayment { get; set; }
       public DataTable dtPurchase { get; set; }
       public DataTable dtPurReturn { get; set; }

       public bool DTSales;
       public bool DTSalesReturn;
       public bool DTCreditSales;
       public bool DTRecept;
       public bool DTPayment;
       
         private string _TrasName;
        private string _TTitle;
        private string _CrAccNO;
        private string _DbAccNO;
        private string _CrAccName;
        private string _DbAccName;
        private int _INVNO;
        private int _MOVMNT;
        private int _BOOKNO;
        private int _FDATE;
        private int _TDATE;
        private string _Note;
        private decimal _Amount;
        private decimal _TCr;
        private decimal _TDb;
        public string TrasName 
        {
              get { return _TrasName; }
              set { _TrasName = value; }
        }
        public string TTitle
        {
              get { return _TTitle; }
              set { _TTitle = value; }
        }
        public string CrAccNo
        {
              get { return _CrAccNO; }
              set { _CrAccNO = value; }
        }
        public string DbAccNo
        {
              get { return _DbAccNO; }
              set { _DbAccNO = value; }
        }
        public string CrAccName
        {
              get { return _CrAccName; }
              set { _CrAccName = value; }
        }
        public string DbAccName
        {
              get { return _DbAccName; }
              set { _DbAccName = value; }
        }        
        public int INVNO
        {
              get { return _INVNO; }
              set { _INVNO = value; }
        }
        public int MOVMNT
        {
              get { return _MOVMNT; }
              set { _MOVMNT = value; }
        }
        public int BOOKNO
        {
              get { return _BOOKNO; }
              set { _BOOKNO = value; }
        }
        /// <summary>
        /// FDATE and TDATE are printed as plain integers in the report title.
        /// </summary>
        public int FDATE
        {
              get { return _FDATE; }
              set { _FDATE = value; }
        }
        
        public int TDATE
        {
              get { return _TDATE; }
              set { _TDATE = value; }
        }      
        public string Note
        {
              get { return _Note; }
              set { _Note = value; }
        }
        public decimal Amount
        {
              get { return _Amount; }
              set { _Amount = value; }
        }
        /// <summary>
        /// ToCr and ToDb are not derived from AccountReportList. The reports print ToCr minus ToDb
        /// as the total, so the printed figure is whatever the caller puts here.
        /// </summary>
        public decimal ToCr
        {
              get { return _TCr; }
              set { _TCr = value; }
        }
        public decimal ToDb
        {
              get { return _TDb; }
              set { _TDb = value; }
        }        
        /// <summary>
        /// Its Print_Supplier_Header is called first on each thermal page. The reports ignore its
        /// return value and start at fixed y positions.
        /// </summary>
        protected  cPageDesgin stObj=new cPageDesgin();
        protected PrintDocument pd = new PrintDocument();
        protected cPageDisplay prSetting = new cPageDisplay();
        protected   VALLEVEX.Tools.cTools TooObj = new VALLEVEX.Tools.cTools();
        /// <summary>
        /// Created with default alignment; the subclass constructors set Center and Far on them.
        /// </summary>
        protected StringFormat strCenter = new StringFormat();
        protected StringFormat strRight = new StringFormat();

      public abstract void  Print();
    }
}

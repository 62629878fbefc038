/*
 * Base class for the report printers. Each instance holds one PrintDocument, one page designer and
 * two shared string formats, plus the inputs a caller sets before calling Print: printer name,
 * data table or object list, titles and numeric date fields. Subclasses attach their own
 * BeginPrint and PrintPage handlers to pd and implement Print.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using DAL;

namespace VALLEVEX.Printing.Reports
{
    public abstract class PrintReport
    {
        protected StringFormat strCenter ;
        protected StringFormat strRight;
        public abstract void Print();
        protected PrintDocument pd = new PrintDocument();
        protected cPageDesgin pageDesign = new cPageDesgin();

        public string PrinterName { get; set; }
        public DataTable dtReport { get; set; }
        public List<Object> lstReport { get; set; }

        public int FDATE { get; set; }
        public int TDATE { get; set; }
        public string ReportTitleLIN1 { get; set; }
        public string ReportTitleLIN2 { get; set; }
        public string OperationName { get; set; }

        public string BOOKNO { get; set; }
        public string MCNO { get; set; }
        public int ISSDAT     { get; set; }

        public decimal Cash_Total { get; set; }
        public decimal Card_Total { get; set; }
        public bool PrintAccounts { get; set; }
        public int SHIFT { get; set; }
        /// <summary>
        /// This constructor runs before any subclass constructor body, so strCenter and strRight
        /// already exist when subclasses set their alignment.
        /// </summary>
        public PrintReport()
        {
            strCenter = new StringFormat();
            strCenter.Alignment = StringAlignment.Center;

            strRight = new StringFormat();
            strRight.Alignment = StringAlignment.Far; 
        }
    }
}

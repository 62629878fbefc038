/*
 * Shows the current machine's cashier payment summary for the current shift day in a grid with
 * cash, card, transfer and total boxes, and prints it on a thermal template. The constructor
 * stores the report type and sets all labels and titles in the user's language. Load fetches the
 * rows, fills the total boxes and binds the grid, then renames and hides columns. Printing reads
 * the totals back from those boxes, so they must be filled first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DAL.Reports;
using VALLEVEX;
using VALLEVEX.Printing;
using Entity.DTO.POS;
using Entity.DTO.Reports;
using cSingleTone = ZalveRix.cUserCookie;
using TablePrinting = VALLEVEX.Printing.TablePrinting;

namespace POS.Reports
{
    public partial class frmDayReport : ParentForm
    {
        private string strTransaction;
        /// <summary>
        /// 1 filters the data to the current shift; 2 gives the daily title; any other value gives
        /// the shift title and no shift filter.
        /// </summary>
        public int RType { get; set; }

        private POSReports reportDAL = new POSReports();
        private List<POSSummary> RepList = null;

        /// <summary>
        /// These stay empty when the language is neither 'A' nor 'E', and the controls keep their
        /// designer text.
        /// </summary>
        private string strCash = "", strCard = "", strTotal = "", strVAT = "", strNet = "", strDate = "",
                       strMCNO = "", strTransfare = "", strDayReport = "", strShiftReport = "", strShiftNo = "", strTitle = "";

        public frmDayReport(int RType)
        {
            InitializeComponent();
            this.RType = RType;
            // Must run after InitializeComponent because it writes control text, and after RType
            // is set because the title depends on it.
            PreLanguange();
            this.Text = strTitle;
            // Replaces the fixed title text that PreLanguange wrote with the full title that
            // includes the machine number.
            lblReportTitle.Text = strTitle;
        }

        private void frmDayReport_Load(object sender, EventArgs e)
        {
            lblDate.Text = VALLEVEX.POSShiftManager.FromShiftDay(cSingleTone.Shift.shftDAY.ToString());
            dtResult.BackgroundColor = this.BackColor;

            // Only type 1 passes the current shift number. Other types pass null, so the whole
            // shift day is included.
            if (RType == 1)
                RepList = reportDAL.getPOS_CashierSummary(cSingleTone.Lang, cSingleTone.Year, cSingleTone.Shift.shftDAY, null, null, null, null, cSingleTone.MCNO, cSingleTone.Shift.Shift);
            else
                RepList = reportDAL.getPOS_CashierSummary(cSingleTone.Lang, cSingleTone.Year, cSingleTone.Shift.shftDAY, null, null, null, null, cSingleTone.MCNO, null);

            // Totals are computed from the list itself, not from the grid, so they do not depend
            // on which columns are shown.
            Cal_Total(RepList);
            dtResult.DataSource = RepList;
            // Columns only exist once DataSource is set, so formatting has to come after binding.
            DGFormat();
        }

        private void DGFormat()
        {
            // Lifted comparison: a null list gives null, which is not greater than 0, so
            // formatting is skipped for both null and empty results. Column names must match the
            // POSSummary property names the grid generates.
            if (RepList?.Count > 0)
            {
                dtResult.Columns["Operation_Name"].HeaderText = strTransaction;
                dtResult.Columns["Operation_Name"].Width = 85;

                dtResult.Columns["Total"].HeaderText = strTotal;
                dtResult.Columns["Total"].Width = 75;
                dtResult.Columns["Total"].DefaultCellStyle.Format = "n";

                dtResult.Columns["VATLIN"].HeaderText = strVAT;
                dtResult.Columns["VATLIN"].Width = 85;
                dtResult.Columns["VATLIN"].DefaultCellStyle.Format = "n";

                dtResult.Columns["Net"].HeaderText = strNet;
                dtResult.Columns["Net"].Width = 75;
                dtResult.Columns["Net"].DefaultCellStyle.Format = "n";

                dtResult.Columns["Cash_Amount"].HeaderText = strCash;
                dtResult.Columns["Cash_Amount"].Width = 75;
                dtResult.Columns["Cash_Amount"].DefaultCellStyle.Format = "n";

                dtResult.Columns["Card_Amount"].HeaderText = strCard;
                dtResult.Columns["Card_Amount"].Width = 75;
                dtResult.Columns["Card_Amount"].DefaultCellStyle.Format = "n";

                dtResult.Columns["Transfare_Amount"].HeaderText = strTransfare;
                dtResult.Columns["Transfare_Amount"].Width = 75;
                dtResult.Columns["Transfare_Amount"].DefaultCellStyle.Format = "n";

                // These columns stay bound and are only hidden from view.
                dtResult.Columns["TAX1AMT"].Visible = false;
                dtResult.Columns["Total"].Visible = false;
                dtResult.Columns["VATLIN"].Visible = false;
                dtResult.Columns["Discount"].Visible = false;
                dtResult.Columns["MOVMNT"].Visible = false;
                dtResult.Columns["BOX_Affect"].Visible = false;
            }
        }

        private void btnExit_Click(object sender, EventArgs e) => Close();

        private void btnPrint_Click(object sender, EventArgs e)
        {
            rptStruct rs = new rptThermalTemplate();

            rs.dg = dtResult;
            rs.ReportTitle = strTitle;
            // The date is the text already shown in lblDate, so Load must have run before
            // printing.
            rs.ReportPeriod = " " + strDate + "  : " + lblDate.Text ;

            var summaryLines = new List<TablePrinting.SummaryLine>();

            Font boldFont = new Font("Times New Roman", 12, FontStyle.Bold);

            // The totals were written with "n2" in the current culture, for example 1234.5 becomes
            // "1,234.50". decimal.Parse accepts the group separator in that culture, so the value
            // converts back to 1234.50.
            summaryLines.Add(new TablePrinting.SummaryLine
            {
                Line = string.Format("{0}  : {1:n}", strCash, decimal.Parse(txtCashTotal.Text)),
                fnt = boldFont
            });

            summaryLines.Add(new TablePrinting.SummaryLine
            {
                Line = string.Format("{0}  : {1:n}", strCard, decimal.Parse(txtCardTotal.Text)),
                fnt = boldFont
            });
            summaryLines.Add(new TablePrinting.SummaryLine
            {
                Line = string.Format("{0}  : {1:n}", strTransfare, decimal.Parse(txtTransfare.Text)),
                fnt = boldFont
            });
            // Labelled with the Net caption, but txtNet holds the summary's Total.
            summaryLines.Add(new TablePrinting.SummaryLine
            {
                Line = string.Format("{0} : {1:n}", strNet, decimal.Parse(txtNet.Text)),
                fnt = boldFont
            });
            rs.SummaryLines = summaryLines;
            // Assumes a logged-in user object is present.
            rs.PrintingUser = cSingleTone.UserObj.Full_Name;
            rs.Print();
        }

        private void Cal_Total(List<POSSummary> RepList)
        {
            CasherSummary summary = VALLEVEX.Report.Calculations.CalculatePaymentSummary(RepList);

            // Two decimal places with group separators; btnPrint_Click parses these strings back
            // into numbers.
            txtCashTotal.Text = summary.Cash.ToString("n2");
            txtCardTotal.Text = summary.Card.ToString("n2");
            txtTransfare.Text = summary.Transfer.ToString("n2");
            txtNet.Text = summary.Total.ToString("n2");
        }

        private void PreLanguange()
        {
            switch (cSingleTone.Lang)
            {
                // Arabic keeps the designer's right-to-left layout and sets only the text.
                case 'A':
                    strDate = "التاريخ"; strMCNO = "رقم الكاشير "; strDayReport = "تقرير اليوم"; strShiftReport = "تقرير الفترة"; strShiftNo = "رقم الشفت";
                    strCash = "نقد"; strCard = "بطاقة"; strTotal = "المجموع"; strVAT = "الضريبة"; strNet = "الإجمالي"; strTransaction = "العملية"; strTransfare = "تحويل";
                    lblCard.Text = "بطاقة"; lblCash.Text = "النقد"; lblTotal.Text = "المجموع"; strlblDate.Text = "التاريخ"; lblReportTitle.Text = "التقرير اليومي للجهاز رقم :";
                    lblTransfare.Text = "تحويل "; btnPrint.Text = "طباعة"; gbTotal.Text = "الإجمالي";
                    if (RType == 2) strTitle = "التقرير اليومي للجهاز رقم # " + cSingleTone.MCNO;
                    else strTitle = string.Format("تقرير الشفت - {0}  للجهاز رقم # {1}", cSingleTone.Shift.Shift, cSingleTone.MCNO);
                    break;

                // English switches the form, the summary panel and the grid to left-to-right
                // before setting the text.
                case 'E':
                    this.RightToLeft = RightToLeft.No;
                    pnlSummary.RightToLeft = RightToLeft.No;
                    dtResult.RightToLeft = RightToLeft.No;
                    strCash = "Cash"; strCard = "Card"; strTotal = "Total"; strVAT = "VAT"; strNet = "Net"; strTransaction = "Transactions";
                    lblCard.Text = "Card"; lblCash.Text = "Cash"; lblTotal.Text = "Total"; strlblDate.Text = "Date"; lblReportTitle.Text = "Daily Report For POS NO ";
                    strTransfare = "Transfer"; lblTransfare.Text = "Transfer "; btnPrint.Text = "Print"; gbTotal.Text = "Summary";
                    if (RType == 2) strTitle = "Daily Report for MCNO. # " + cSingleTone.MCNO;
                    else strTitle = string.Format("Shift Report - {0} for MCNO # {1}", cSingleTone.Shift.Shift, cSingleTone.MCNO);
                    break;
            }
        }
    }
}

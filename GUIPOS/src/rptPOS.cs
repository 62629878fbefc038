/*
 * Shows one terminal's takings for the current shift day, optionally narrowed to the current
 * shift, as a grid of per-operation rows with cash, card, transfer and net totals, and prints them
 * on a thermal template. The constructor builds the controls and fills the language string fields.
 * Load then picks shift or day mode from RType, fetches POSSummary rows, writes the totals into
 * read-only text boxes, binds the rows to the grid and relabels its columns. The print handler
 * reads the grid, the caption, lblDate and those totals text boxes, so it depends on Load having
 * run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Entity.DTO.Reports;
using DAL.Reports;
using cSingletone = ZalveRix.cUserCookie;
using VALLEVEX.Printing;
using VALLEVEX.Printing.TablePrinting;
using VALLEVEX;
using GUIPOS.Properties;
using Entity.DTO.POS;
using VALLEVEX.Report;

namespace GUIPOS.GUI.Reports
{
    /// <summary>
    /// A report form showing per-operation cash, card and transfer amounts for this terminal's
    /// current shift day, with their totals. It can print to a thermal receipt template.
    /// </summary>
    public class rptPOS : ParentForm
    {
        private GroupBox gbTotals;
        private Label lblTotal;
        private TextBox txtNet;
        private TextBox txtCashTotal;
        private Label lblCash;
        private Label lblCard;
        private TextBox txtCardTotal;
        private Button btnPrint;
        private DataGridView dtResult;
        private Button btnExit;
        private Label lblMCNO;
        private Label lblReportTitle;
        private Label lblDate;
        private Label lblstrDate;
        private Label lblSheft;
        private StatusStrip statusStrip1;
        /// <summary>
        /// A FlowLayoutPanel places the cash, card and transfer label/box pairs in the order they
        /// were added, and the flow direction follows its RightToLeft setting.
        /// </summary>
        private FlowLayoutPanel pnlSummary;
        private Label lblTransfare;
        private TextBox txtTransfare;

        /// <summary>
        /// 1 selects the shift report, filtered to the current shift; any other value gives the
        /// whole-day report. Load reads it, so a caller must set it before the form is shown.
        /// </summary>
        public int RType { get; set; }

        /// <summary>
        /// One data-access instance per form; only Load calls it.
        /// </summary>
        POSReports reportDAL = new POSReports();
        /// <summary>
        /// Stays null until Load assigns the fetched rows, which is why DGFormat guards against
        /// null.
        /// </summary>
        List<POSSummary> RepList = null;

        /// <summary>
        /// These header and label strings are filled only by PrePareLang. For an unhandled language
        /// they stay empty, so grid headers and printed summary labels come out blank.
        /// </summary>
        string strTransaction = "";
        string strTotals = "";
        string strVAT = "";
        string strNet = "";
        string strCash = "";
        string strCard = "";
        string strPeriod = "";
        string strDay = "";
        string ShftNo = "";
        string strDate = "";

        string strPOSNO = "";
        string strTransfare = "";

        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it and only the base
        /// disposal runs.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public rptPOS()
        {
            InitializeComponent();
            // This must run after InitializeComponent because it overwrites control texts, and
            // before the caption is set because it fills strPeriod and strDay.
            PrePareLang();
            RType = RType; //Default Day
        }

        /// <summary>
        /// Form Load
        /// Summary POS Report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rptPOS_Load(object sender, EventArgs e)
        {
            // RType 1 is shift mode: it sets the shift caption and reveals the shift label, which
            // the designer leaves hidden.
            if (RType == 1)
            {
                this.Text = strPeriod;
                // Gives the localized shift caption, two spaces, then the shift number; for shift
                // 3 that is " " + ShftNo + "  3".
                lblSheft.Text = string.Format(" {0}  {1}", ShftNo, cSingletone.Shift.Shift);
                lblSheft.Visible = true;
            }
            else
                this.Text = strDay;
            // The shift day is passed as its string form. The print handler reuses this label's
            // text for the report period.
            lblDate.Text = POSShiftManager.FromShiftDay(cSingletone.Shift.shftDAY.ToString());
            // The same terminal number is also sent to the printed header.
            lblMCNO.Text = cSingletone.MCNO;

            // The grid background matches the form, so the unused grid area does not show as a
            // separate block.
            dtResult.BackgroundColor = this.BackColor;
            // Both calls share the terminal and shift day. Only the shift report passes the
            // current shift number; the day report passes null there, so it covers every shift of
            // that day.
            if (RType == 1)            
                RepList = reportDAL.getPOS_CashierSummary(cSingletone.Lang, cSingletone.Year, cSingletone.Shift.shftDAY, null, null, null, null, cSingletone.MCNO, cSingletone.Shift.Shift);
            else
                RepList = reportDAL.getPOS_CashierSummary(cSingletone.Lang, cSingletone.Year, cSingletone.Shift.shftDAY, null, null, null, null, cSingletone.MCNO, null);

            // Totals are computed before binding, so they are set even though DGFormat skips an
            // empty list.
            Cal_Total(RepList);

            // The grid builds its columns from the POSSummary properties when the data source is
            // set. DGFormat must therefore run after this line, and the column names it uses must
            // match those properties.
            dtResult.DataSource = RepList;
            DGFormat();
            Change_Layout();

        }

        /// <summary>
        /// Format Detail Datagrid
        /// </summary>
        private void DGFormat()
        {
            // A null or empty list leaves the grid unformatted, since "?.Count > 0" is false for
            // null.
            if (RepList?.Count > 0)
            {
                // The string indexer returns null for an unknown column name, so renaming a
                // POSSummary property makes these lines throw a NullReferenceException.
                dtResult.Columns["Operation_Name"].HeaderText = strTransaction;
                dtResult.Columns["Operation_Name"].Width = 85;

                dtResult.Columns["Total"].HeaderText = strTotals;
                dtResult.Columns["Total"].Width = 75;
                // The "n" format applies the culture's default decimal digits and grouping; with
                // en-US, 1234.5 shows as "1,234.50".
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

                // Total and VATLIN get headers and formats above but are hidden here, so those
                // settings matter only if they are made visible again.
                dtResult.Columns["Total"].Visible = false;
                dtResult.Columns["VATLIN"].Visible = false;
                dtResult.Columns["Discount"].Visible = false;

                dtResult.Columns["MOVMNT"].Visible = false;
                dtResult.Columns["BOX_Affect"].Visible = false;
                dtResult.Columns["TAX1AMT"].Visible = false;

            }
        }

        /// <summary>
        /// Print POS Report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Print Repot Function
            rptStruct Report = new rptThermalTemplate();
            // The template is handed the grid control itself, so it prints whatever rows and
            // columns dtResult holds at click time.
            Report.dg = dtResult;
            // The title is the form caption that Load chose from strPeriod or strDay,
            // so it follows the language set in PrePareLang.
            Report.ReportTitle      = this.Text;
            Report.MCNO             = cSingletone.MCNO;
            // This is the current shift number even in day mode, because it does not check RType.
            Report.ShiftNO          = cSingletone.Shift.Shift.ToString();
            // This gives, for example, " Date  : " followed by the shift-day text shown in
            // lblDate.
            Report.ReportPeriod     = " " + strDate +"  : " + lblDate.Text;
            Report.PrintingUser     = cSingletone.UserObj.Full_Name;
            // An application setting chooses whether the template prints in table form.
            Report.isTableReport    = AppSetting.thrTbRep;

            // Summary lines are added in a fixed order: cash, card, transfer, then net.
            List<SummaryLine> Lines = new List<SummaryLine>();
            
            // One bold font object is shared by all four summary lines.
            Font fnt = new Font("Times New Roman", 12, FontStyle.Bold);

            // The totals are read back from the text boxes that Cal_Total filled with "n2".
            // decimal.Parse uses the current culture and accepts its group separators, so 1234.5
            // shown as "1,234.50" parses back to 1234.50.
            Lines.Add(new SummaryLine() { Line = string.Format("{0}  : {1:n}", strCash, decimal.Parse(txtCashTotal.Text)), fnt = fnt });
            Lines.Add(new SummaryLine() { Line = string.Format("{0}  : {1:n}", strCard, decimal.Parse(txtCardTotal.Text)), fnt = fnt });
            Lines.Add(new SummaryLine() { Line = string.Format("{0}  : {1:n}", strTransfare, decimal.Parse(txtTransfare.Text)), fnt = fnt });
            Lines.Add(new SummaryLine() { Line = string.Format("{0} : {1:n}", strNet, decimal.Parse(txtNet.Text)), fnt = fnt });
            Report.SummaryLines = Lines;
            Report.Print();
        }

        /// <summary>
        /// Calculate POS Totals
        /// </summary>
        /// <param name="RepList">Report List</param>
        private void Cal_Total(List<POSSummary> RepList)
        {
            // Totals come from the shared calculation rather than from the grid, so hidden columns
            // do not affect them.
            CasherSummary Summary = Calculations.CalculatePaymentSummary(RepList);
            // "n2" always shows two decimals with current-culture grouping. The print handler
            // depends on this text staying parseable.
            txtCashTotal.Text = Summary.Cash.ToString("n2");
            // Each payment type goes to its own box; Summary.Total goes to txtNet, which sits
            // beside lblTotal.
            txtCardTotal.Text = Summary.Card.ToString("n2");
            txtTransfare.Text = Summary.Transfer.ToString("n2");
            txtNet.Text = Summary.Total.ToString("n2");
        }



        /// <summary>
        /// Exit Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // btnExit also has DialogResult Cancel, so a form opened with ShowDialog returns
            // Cancel. Close also covers the case where the form was shown modeless.
            Close();
        }

        /// <summary>
        /// Sets control texts, reading direction and the string fields used later for the caption,
        /// grid headers and printout, based on cSingletone.Lang.
        /// </summary>
        private void PrePareLang()
        {
            // Any language code other than 'A' or 'E' keeps the designer's Arabic texts and leaves
            // the header and caption strings empty.
            switch (cSingletone.Lang)
            {
                case 'A':
                    // RightToLeftLayout mirrors the form only while RightToLeft is Yes, so the two
                    // are set together.
                    this.RightToLeft = RightToLeft.Yes;
                    this.RightToLeftLayout = true;
                    lblReportTitle.Text = "التقرير اليومي للجهاز رقم : ";
                    lblCard.Text = "بطاقة";
                    lblCash.Text = "النقد";
                    lblTotal.Text = "المجموع";
                    lblstrDate.Text = "التاريخ";
                    btnPrint.Text = "طباعة";

                    // The field values below feed the caption, grid headers and print lines; the
                    // control texts above are shown directly.
                    strPOSNO = "رقم الكاشير ";
                    strDate = "التاريخ";
                    ShftNo = "رقم الفترة"; 
                    strPeriod = "تقرير الفترة";
                    strDay = "تقرير اليوم";
                    strTransaction = "العملية";
                    strTotals = "المجموع";
                    strVAT = "الضريبة";
                    strNet = "الإجمالي";
                    strCash = "نقد";
                    strCard = "بطاقة";                    
                    strTransfare = "تحويل";

                    gbTotals.Text = "الإجمالي";

                    break;
                case 'E':
                    this.RightToLeft = RightToLeft.No;
                    this.RightToLeftLayout = false;
                    // The panel is set explicitly so the cash, card and transfer pairs flow left
                    // to right in the English layout.
                    pnlSummary.RightToLeft = RightToLeft.No;
                    lblReportTitle.Text = "Daily Report fro POS NO : ";
                    lblCard.Text = "CARD";
                    lblCash.Text = "CASH";
                    lblTotal.Text = "Total";
                    lblstrDate.Text = "Date";
                    btnPrint.Text = "Print";

                    strPOSNO = "Casher NO";
                    strDate = "Date";
                    ShftNo = "Shfit No"; 
                    strPeriod = "Shfit Report";
                    strDay = "Day Report";
                    strTransaction = "Transactions";
                    strTotals = "Total";
                    strVAT = "VAT";
                    strNet = "NET";
                    strCash = "CASH";
                    strCard = "CARD";
                    strTransfare ="Transfare";
                    gbTotals.Text = "Totals";
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Standard disposal: managed components are released only when disposing is true, then the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions every control and attaches the Load, print and exit handlers. The
        /// starting texts here are Arabic; PrePareLang replaces most of them right afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            gbTotals = new GroupBox();
            pnlSummary = new FlowLayoutPanel();
            this.lblCash = new System.Windows.Forms.Label();
            this.txtCashTotal = new System.Windows.Forms.TextBox();
            lblCard = new Label();
            txtCardTotal = new System.Windows.Forms.TextBox();
            lblTransfare = new System.Windows.Forms.Label();
            this.txtTransfare = new System.Windows.Forms.TextBox();
            this.txtNet = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dtResult = new System.Windows.Forms.DataGridView();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblMCNO = new System.Windows.Forms.Label();
            this.lblReportTitle = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblstrDate = new System.Windows.Forms.Label();
            this.lblSheft = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            gbTotals.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtResult)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTotals
            // 
            this.gbTotals.Controls.Add(this.pnlSummary);
            this.gbTotals.Controls.Add(this.txtNet);
            this.gbTotals.Controls.Add(this.lblTotal);
            this.gbTotals.Location = new System.Drawing.Point(12, 257);
            this.gbTotals.Name = "gbTotals";
            this.gbTotals.Size = new System.Drawing.Size(529, 84);
            this.gbTotals.TabIndex = 107;
            this.gbTotals.TabStop = false;
            this.gbTotals.Text = "إجمالي ";
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.lblCash);
            this.pnlSummary.Controls.Add(this.txtCashTotal);
            this.pnlSummary.Controls.Add(this.lblCard);
            this.pnlSummary.Controls.Add(this.txtCardTotal);
            this.pnlSummary.Controls.Add(this.lblTransfare);
            this.pnlSummary.Controls.Add(this.txtTransfare);
            this.pnlSummary.Location = new System.Drawing.Point(16, 17);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(513, 28);
            this.pnlSummary.TabIndex = 108;
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblCash.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(0)), ((byte)(0)));
            this.lblCash.Location = new System.Drawing.Point(459, 0);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(51, 21);
            this.lblCash.TabIndex = 93;
            this.lblCash.Text = "النقد : ";
            // 
            // txtCashTotal
            // 
            this.txtCashTotal.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(231)), ((byte)(255)));
            this.txtCashTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCashTotal.Location = new System.Drawing.Point(359, 3);
            this.txtCashTotal.Name = "txtCashTotal";
            this.txtCashTotal.ReadOnly = true;
            this.txtCashTotal.Size = new System.Drawing.Size(94, 20);
            this.txtCashTotal.TabIndex = 92;
            this.txtCashTotal.TabStop = false;
            this.txtCashTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCard
            // 
            this.lblCard.AutoSize = true;
            this.lblCard.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblCard.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(0)), ((byte)(0)));
            this.lblCard.Location = new System.Drawing.Point(289, 0);
            this.lblCard.Name = "lblCard";
            this.lblCard.Size = new System.Drawing.Size(64, 21);
            this.lblCard.TabIndex = 94;
            this.lblCard.Text = "البطاقة :";
            // 
            // txtCardTotal
            // 
            this.txtCardTotal.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(231)), ((byte)(255)));
            this.txtCardTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCardTotal.Location = new System.Drawing.Point(187, 3);
            this.txtCardTotal.Name = "txtCardTotal";
            this.txtCardTotal.ReadOnly = true;
            this.txtCardTotal.Size = new System.Drawing.Size(96, 20);
            this.txtCardTotal.TabIndex = 91;
            this.txtCardTotal.TabStop = false;
            this.txtCardTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTransfare
            // 
            this.lblTransfare.AutoSize = true;
            this.lblTransfare.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTransfare.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(0)), ((byte)(0)));
            this.lblTransfare.Location = new System.Drawing.Point(125, 0);
            this.lblTransfare.Name = "lblTransfare";
            this.lblTransfare.Size = new System.Drawing.Size(56, 21);
            this.lblTransfare.TabIndex = 98;
            this.lblTransfare.Text = "تحويل :";
            // 
            // txtTransfare
            // 
            this.txtTransfare.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(231)), ((byte)(255)));
            this.txtTransfare.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTransfare.Location = new System.Drawing.Point(23, 3);
            this.txtTransfare.Name = "txtTransfare";
            this.txtTransfare.ReadOnly = true;
            this.txtTransfare.Size = new System.Drawing.Size(96, 20);
            this.txtTransfare.TabIndex = 97;
            this.txtTransfare.TabStop = false;
            this.txtTransfare.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtNet
            // 
            this.txtNet.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(231)), ((byte)(255)));
            this.txtNet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNet.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtNet.Location = new System.Drawing.Point(201, 58);
            this.txtNet.Name = "txtNet";
            this.txtNet.ReadOnly = true;
            this.txtNet.Size = new System.Drawing.Size(96, 18);
            this.txtNet.TabIndex = 95;
            this.txtNet.TabStop = false;
            this.txtNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(0)), ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(296, 56);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(70, 21);
            this.lblTotal.TabIndex = 96;
            this.lblTotal.Text = "المجموع :";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(231)), ((byte)(255)));
            this.btnPrint.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnPrint.ForeColor = System.Drawing.Color.Navy;
            this.btnPrint.Image = global::GUIPOS.Properties.Resources.Print32;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.Location = new System.Drawing.Point(441, 59);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 37);
            this.btnPrint.TabIndex = 104;
            this.btnPrint.Text = "طباعة";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dtResult
            // 
            this.dtResult.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(231)), ((byte)(255)));
            this.dtResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtResult.Location = new System.Drawing.Point(12, 102);
            this.dtResult.Name = "dtResult";
            this.dtResult.ReadOnly = true;
            this.dtResult.RowHeadersVisible = false;
            this.dtResult.Size = new System.Drawing.Size(529, 150);
            this.dtResult.TabIndex = 103;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(231)), ((byte)(255)));
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Image = global::GUIPOS.Properties.Resources.exit;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExit.Location = new System.Drawing.Point(464, 341);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(78, 29);
            this.btnExit.TabIndex = 102;
            this.btnExit.Text = "Esc";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblMCNO
            // 
            this.lblMCNO.AutoSize = true;
            this.lblMCNO.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblMCNO.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(0)), ((byte)(0)));
            this.lblMCNO.Location = new System.Drawing.Point(207, 44);
            this.lblMCNO.Name = "lblMCNO";
            this.lblMCNO.Size = new System.Drawing.Size(24, 21);
            this.lblMCNO.TabIndex = 101;
            this.lblMCNO.Text = "00";
            // 
            // lblReportTitle
            // 
            this.lblReportTitle.AutoSize = true;
            this.lblReportTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblReportTitle.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(64)));
            this.lblReportTitle.Location = new System.Drawing.Point(8, 44);
            this.lblReportTitle.Name = "lblReportTitle";
            this.lblReportTitle.Size = new System.Drawing.Size(180, 21);
            this.lblReportTitle.TabIndex = 100;
            this.lblReportTitle.Text = "التقرير اليومي للجهاز رقم : ";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDate.ForeColor = System.Drawing.Color.Navy;
            this.lblDate.Location = new System.Drawing.Point(449, 8);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(19, 19);
            this.lblDate.TabIndex = 99;
            this.lblDate.Text = "//";
            // 
            // lblstrDate
            // 
            this.lblstrDate.AutoSize = true;
            this.lblstrDate.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblstrDate.ForeColor = System.Drawing.Color.Navy;
            this.lblstrDate.Location = new System.Drawing.Point(377, 8);
            this.lblstrDate.Name = "lblstrDate";
            this.lblstrDate.Size = new System.Drawing.Size(54, 19);
            this.lblstrDate.TabIndex = 98;
            this.lblstrDate.Text = "التاريخ :";
            // 
            // lblSheft
            // 
            this.lblSheft.AutoSize = true;
            this.lblSheft.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSheft.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(64)));
            this.lblSheft.Location = new System.Drawing.Point(240, 44);
            this.lblSheft.Name = "lblSheft";
            this.lblSheft.Size = new System.Drawing.Size(24, 21);
            this.lblSheft.TabIndex = 106;
            this.lblSheft.Text = "00";
            this.lblSheft.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 373);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(554, 22);
            this.statusStrip1.TabIndex = 105;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // rptPOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 395);
            this.Controls.Add(this.gbTotals);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dtResult);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblMCNO);
            this.Controls.Add(this.lblReportTitle);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblstrDate);
            this.Controls.Add(this.lblSheft);
            this.Controls.Add(this.statusStrip1);
            this.Name = "rptPOS";
            this.Text = "تقرير النقطة";
            this.Load += new System.EventHandler(this.rptPOS_Load);
            this.gbTotals.ResumeLayout(false);
            this.gbTotals.PerformLayout();
            this.pnlSummary.ResumeLayout(false);
            this.pnlSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Form for moving stock from one warehouse to another: the user picks a source and a destination
 * warehouse, adds item rows with quantities and costs, and saves them under one transaction
 * header. Rows live in SLST, which is bound to the grid and rebound by RefresBinding after every
 * change, while Cal_Cost keeps the total quantity and amount labels in step. Saving writes the
 * header, then writes each row twice, once as movement 23 against the source warehouse and once as
 * movement 24 against the destination, and then reloads the saved transfer. The base form's New,
 * Save, Edit, Print and related buttons all reach FNew, FSave, FEdit and FPrint through dO, and
 * Navegate browses stored transfers within the MaxMin number range.
 */
using DAL;
using VALLEVEX;
using VALLEVEX.Printing.Invoice;
using Entity;
using ZalveRix.CustomControl;
using ZalveRix.Items;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AppSetting = VALLEVEX.AppSetting;
using TransactionsHD = Entity.TransactionsHD;
using wherehouses = Entity.wherehouses;

namespace ZalveRix.GUI.Transactions
{
    public partial class frmTransfare : frmParent
    {
        #region Private Dclaration
        /// <summary>
        /// Item lookups and per-warehouse stock queries; FSave creates its own local instance with
        /// the same name.
        /// </summary>
        private Item ITMDAL = new Item();
        private item ITMOBJ = new item();
        DAL.TransactionsHD HDDAL = new DAL.TransactionsHD();
        MaxMin MaxMin;
        TransactionsDT DTDAL = new TransactionsDT();
        /// <summary>
        /// Rows of the open transfer, bound to the grid; a row's list index matches its grid row
        /// index.
        /// </summary>
        List<TransactionDT> SLST = new List<TransactionDT>();
        /// <summary>
        /// Only ever reset to an empty list by FClear.
        /// </summary>
        List<TransactionDT> DLST = new List<TransactionDT>();
        VALLEVEX.Tools.cTools tooObj = new VALLEVEX.Tools.cTools();
        /// <summary>
        /// Set by the numbered constructor; the header queries and FSave use book 1.
        /// </summary>
        int BOOKNO = 1;
        DAL.wherehouses whDAL = new DAL.wherehouses();
        private item itm = null;
        /// <summary>
        /// Movement number of the header; the rows are saved under 23 (source side) and 24
        /// (destination side). Movement 18 changes focus in findITM.
        /// </summary>
        public int MOVMNT = 22;
        /// <summary>
        /// Zero means the current year: Fill_Transaction replaces it with cUserCookie.Year before
        /// loading.
        /// </summary>
        int ISSYEAR = 0;
        TransactionsHD HDObj = new TransactionsHD();
        wherehouses sourceWH;
        wherehouses DistWH;
        /// <summary>
        /// Row picked by a grid double-click, waiting for the delete button.
        /// </summary>
        TransactionDT ActiveSITM = null;
        #endregion
        #region Constructure
        /// <summary>
        /// Default entry: after the controls are built, PrePare opens the newest transfer of the
        /// current year.
        /// </summary>
        public frmTransfare()
        {
            InitializeComponent();
            PrePare();
        }
        /// <summary>
        /// Opens one given transfer: the browse range is read for the given year, then that number
        /// is loaded.
        /// </summary>
        public frmTransfare(int ISSYEAR, int MOVMNT, int BOOK, int NO)
        {
            InitializeComponent();
            this.MOVMNT = MOVMNT;
            this.ISSYEAR = ISSYEAR;
            BOOKNO = BOOK;
            MaxMin = HDDAL.getMaxMin(ISSYEAR, MOVMNT, 1, cUserCookie.MCNO, cUserCookie.componyInfo.Company_No);
            Fill_Transaction(NO);
        }
        private void Fill_WH()
        {
        }
        #endregion
        /// <summary>
        /// Inputs stay locked until New or Edit. The cost box is editable for movement 22 only when
        /// the whtrpric setting is on.
        /// </summary>
        private void frmTransfare_Load(object sender, EventArgs e)
        {
            FControl(false);
            dt.ChangeBackground(this.BackColor);
            dt.CalenderType = AppSetting.CALENDER;
            dt.setDateAdInt(cUserCookie.CurrDate);
            dgTransactionsDT.DataSource = SLST;
            FormatDG(dgTransactionsDT);
            Verify_Permission();
            txtExpired.Visible = AppSetting.Expired;
            if (MOVMNT == 22)
                txtITMCST.ReadOnly = !AppSetting.whtrpric;
        }
        #region Declartion
        /// <summary>
        /// Bound to KeyDown of both warehouse number boxes. KeyDown is raised before the pressed
        /// key reaches the text, so the lookup uses the text as it stood before this key; a typed 3
        /// is looked up on the next key such as Return. Non-numeric text gives number 0. The box's
        /// Tag, S or D from the designer, picks which warehouse is set.
        /// </summary>
        private void Fill_Wherehouse(object sender, KeyEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            int NO = 0;
            int.TryParse(txt.Text, out NO);
            wherehouses whObj = whDAL.getWherehouse(NO);

            switch (txt.Tag.ToString().Trim())
            {
                case "S":
                    sourceWH = whObj;
                    txtSWHDESC.Text = whObj.wh_desc;
                    // Focus moves on to the destination box only once a real source warehouse
                    // (number above 0) is found.
                    if (whObj.wh_no > 0)
                        txtDWHNO.Focus();
                    break;
                case "D":
                    DistWH = whObj;
                    txtDWHDESC.Text = whObj.wh_desc;
                    break;
                default:
                    break;
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Return looks the typed code up. F5 opens the item search dialog, which fills Msg passed
        /// by ref; when a code comes back, code and expiry are copied in and the sent TAB leaves
        /// the box, so the Leave handler runs findITM.
        /// </summary>
        private void txtITMCODE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                findITM(sender);
            else if (e.KeyCode == Keys.F5)
            {
                Items.cMessenger Msg = new Items.cMessenger();
                ZalveRix.Items.frmItemSearch f = new ZalveRix.Items.frmItemSearch(ref Msg, 1);
                f.ShowDialog();
                if (!Msg.Item_Code.Trim().Equals(""))
                {
                    txtITMCODE.Text = Msg.Item_Code.Trim();
                    txtExpired.Text = Msg.Expiration.ToString();
                    SendKeys.Send("{TAB}");
                }
            }
        }
        /// <summary>
        /// Columns are generated from TransactionDT property names, so this must run after every
        /// rebind; the names here must match those properties. Prices and totals use the "n" number
        /// format.
        /// </summary>
        private void FormatDG(DataGridView dg)
        {
            dg.Columns["INVLN"].Visible = false;
            dg.Columns["ItemDescription_En"].Visible = false;
            dg.Columns["En_UnitName"].Visible = false;
            dg.Columns["VATAMT"].Visible = false;
            dg.Columns["Item_Note"].Visible = false;
            dg.Columns["Item_Code"].HeaderText = "الكود";
            dg.Columns["Item_Code"].Width = 100;
            dg.Columns["ItemDescription"].HeaderText = "الوصف";
            dg.Columns["ItemDescription"].Width = 250;
            dg.Columns["UnitName"].HeaderText = "الوحدة";
            dg.Columns["UnitName"].Width = 55;
            dg.Columns["Unit_Qty"].HeaderText = "الشد";
            dg.Columns["Unit_Qty"].Width = 55;
            dg.Columns["Item_qty"].HeaderText = "الكمية";
            dg.Columns["Item_qty"].Width = 65;

            dg.Columns["Item_Price"].HeaderText = "التكلفة";
            dg.Columns["Item_Price"].Width = 65;
            dg.Columns["Item_Price"].DefaultCellStyle.Format = "n";

            dg.Columns["Item_Total"].HeaderText = "الإجمالي";
            dg.Columns["Item_Total"].Width = 85;
            dg.Columns["Item_Total"].DefaultCellStyle.Format = "n";
            dg.Columns["Expired"].HeaderText = "الإنتهاء";
            dg.Columns["Expired"].Width = 85;
            dg.Columns["WH_DESC"].Visible = false;
        }
        /// <summary>
        /// Runs on Return and on leaving the code box. A found item (ID above 0) fills description,
        /// unit and cost; the cost is written with the "n" format that Add parses back. The expiry
        /// typed or returned by the F5 search is parsed (0 if empty) and stored on the item. An
        /// unknown code clears the entry area.
        /// </summary>
        private void findITM(object sender)
        {
            TextBox txt = (TextBox)sender;
            if (!txt.Text.Trim().Equals(""))
            {
                itm = ITMDAL.ItemQuery(txt.Text.Trim());
                if (itm != null && itm.ID > 0)
                {
                    txtITMCODE.Text = itm.ItemCode.Trim();
                    txtITMDesc.Text = itm.ItemDescription.Trim();
                    txtUNT.Text = itm.UnitName;
                    txtITMCST.Text = itm.ItemBPrice.ToString("n");
                    // For movement 18 the cost is entered next; otherwise the quantity is.
                    if (MOVMNT == 18)
                        txtITMCST.Focus();
                    else
                        txtITMQTY.Focus();
                    int Expires = 0;
                    int.TryParse(txtExpired.Text, out Expires);
                    itm.Expired = Expires;
                }
                else
                    ClearITM();
            }
        }
        #endregion  
        #region Items 
        private void txtSITMCODE_Leave(object sender, EventArgs e)
        {
            findITM(sender);
        }
        /// <summary>
        /// Resets the entry area and drops the found item, so AddItem does nothing until another
        /// code is found.
        /// </summary>
        private void ClearITM()
        {
            itm = null;
            txtITMDesc.Text = "";
            txtITMCST.Text = "0";
            txtITMQTY.Text = "0";
            txtITMCODE.Text = "";
            txtITMCODE.SelectAll();
            txtExpired.Text = "";
            txtITMCODE.Focus();
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        /// <summary>
        /// A row is added only for a found item, a quantity above 0, and, when zero-stock checking
        /// is on, enough stock in the source warehouse.
        /// </summary>
        private void AddItem()
        {
            if (itm != null && itm.ID > 0)
            {
                decimal QTY = 0;
                decimal.TryParse(txtITMQTY.Text, out QTY);
                if (QTY > 0 && CheckQty())
                    Add(itm, QTY);
            }
        }
        /// <summary>
        /// Builds a row from the found item and the typed quantity. The local dt hides the date
        /// control field of the same name within this method. The line number is one past the row
        /// count, so with 2 rows the new row gets 3.
        /// </summary>
        private void Add(item ITM, decimal QTY)
        {
            TransactionDT dt = new TransactionDT();
            dt.Item_ID = ITM.ID;
            dt.Item_Code = ITM.ItemCode;
            dt.ItemDescription = ITM.ItemDescription;
            // The cost text was formatted with "n" in findITM, so it is parsed with the same
            // current culture.
            // A cleared or non-numeric cost counts as 0.
            decimal CST = 0;
            decimal.TryParse(txtITMCST.Text, out CST);
            dt.Item_Cost = CST;
            dt.Item_Price = CST;
            dt.Item_qty = QTY;
            dt.UnitName = itm.UnitName;
            dt.Unit_Qty = itm.QtyinUnite;
            dt.Item_Total = QTY * dt.Item_Price;
            dt.Item_Note = "";
            dt.Expired = itm.Expired;
            dt.INVLN = SLST.Count + 1;
            SLST.Add(dt);
            Cal_Cost();
            ClearITM();
            RefresBinding();
        }
        /// <summary>
        /// Like the other overload, but quantity and price are taken from the item object itself
        /// and the header's movement is stored on the row.
        /// </summary>
        private void Add(item ITM)
        {
            TransactionDT dt = new TransactionDT();
            dt.Item_ID = ITM.ID;
            dt.Item_Code = ITM.ItemCode;
            dt.ItemDescription = ITM.ItemDescription;
            dt.Item_Cost = ITM.ItemPrice;
            dt.Item_Price = ITM.ItemPrice;
            dt.Item_qty = ITM.ITMQTY;
            dt.UnitName = ITM.UnitName;
            dt.Unit_Qty = ITM.QtyinUnite;
            dt.Item_Total = ITM.ITMQTY * dt.Item_Price;
            dt.Item_Note = "";
            dt.Expired = itm.Expired;
            dt.INVLN = SLST.Count + 1;
            dt.Operation_ID = MOVMNT;
            SLST.Add(dt);
            Cal_Cost();
            ClearITM();
            RefresBinding();
        }

        /// <summary>
        /// Recomputes every row total from Item_Cost, not Item_Price. Example: rows 3 × 2.50 and 2
        /// × 4 give totals 7.50 and 8, so the quantity label shows 5.00 and the total 15.50 in the
        /// "n" format.
        /// </summary>
        private void Cal_Cost()
        {
            decimal TOTAL = 0;
            decimal QTY = 0;
            foreach (TransactionDT row in SLST)
            {
                row.Item_Total = row.Item_qty * row.Item_Cost;
                TOTAL += row.Item_Total;
                QTY += row.Item_qty;
            }
            lblQty.Text = QTY.ToString("n");
            txtTotal.Text = TOTAL.ToString("n");
            RefresBinding();
        }
        public void RefresBinding()
        {
            // A fresh BindingSource is assigned because a plain List raises no change events.
            // Rebinding is what makes added or removed rows appear; it generates the columns
            // anew, so they are formatted again.
            BindingSource source = new BindingSource();
            source.DataSource = SLST;
            dgTransactionsDT.DataSource = source;
            FormatDG(dgTransactionsDT);
        }
        #endregion  

        /// <summary>
        /// Return in the quantity box adds the row, same as the Add button.
        /// </summary>
        private void txtITMQTY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                AddItem();
        }

        /// <summary>
        /// All bottom buttons share this handler; the base form's Form_Operation chooses the
        /// action.
        /// </summary>
        private void dO(object sender, EventArgs e)
        {
            Form_Operation(sender, e);
        }
        /// <summary>
        /// Unlocks the inputs, clears everything, and shows the next number for the current year,
        /// this movement and book 1; date and time are set to now.
        /// </summary>
        public override void FNew()
        {
            FControl(true);
            FClear();
            txtTransactionNo.Text = HDDAL.getNewTransactionNO(new TransactionsHD() { issyear = cUserCookie.Year, Operation_ID = MOVMNT, Book_ID = 1, Company_No = cUserCookie.componyInfo.Company_No, MCNO = cUserCookie.MCNO }).ToString();
            dt.setDateAdInt(cUserCookie.CurrDate);
            dt.setTime(DateTime.Now.ToString(AppSetting.TimFT));
        }
        /// <summary>
        /// Does nothing unless FValidate passes. A header with no ID gets a fresh number; a loaded
        /// one keeps its own. The total is parsed back from the text Cal_Cost wrote, and the header
        /// is stored as posted.
        /// </summary>
        public override void FSave()
        {
            if (FValidate())
            {
                HDObj.Book_ID = 1;
                HDObj.Operation_ID = MOVMNT;
                if (HDObj.Transaction_ID == 0)
                {
                    HDObj.Transaction_No = HDDAL.getNewTransactionNO(new TransactionsHD() { issyear = cUserCookie.Year, Operation_ID = MOVMNT, Book_ID = 1, Company_No = cUserCookie.componyInfo.Company_No, MCNO = cUserCookie.MCNO });
                    txtTransactionNo.Text = HDObj.Transaction_No.ToString();
                    // A new header takes the current year that its number was drawn in; a stored
                    // header keeps its own year.
                    HDObj.issyear = cUserCookie.Year;
                }
                HDObj.Transaction_No = int.Parse(txtTransactionNo.Text);
                HDObj.Transaction_Dates = dt.getDateAsInt();
                HDObj.Tim = dt.getTimeByFormat(AppSetting.TimFT);
                HDObj.Br_ID = AppSetting.BR_ID;
                HDObj.Transaction_Title = txtTitle.Text;
                HDObj.Tr_Note = "";
                decimal AMT = 0;
                decimal.TryParse(txtTotal.Text, out AMT);
                HDObj.Transaction_Amount = AMT;
                HDObj.IsPosted = true;
                HDObj.MCNO = cUserCookie.MCNO;
                HDObj.Company_No = cUserCookie.componyInfo.Company_No;
                HDObj.User_ID = cUserCookie.UserObj.ID;
                // The returned ID links every row written below to this header.
                int TrID = HDDAL.Save(HDObj);
                //Log
                UserLog.Create(new UserLogs()
                {
                    UserID = cUserCookie.UserObj.ID,
                    MCNO = cUserCookie.MCNO,
                    Action_ID = 2,
                    Form_Title = this.Text,
                    LogNote = txtTransactionNo.Text
                });
                Item ITMDAL = new Item();
                // Source side: each row is stored as movement 23 against the source warehouse, and
                // its returned ID is kept on the row.
                foreach (TransactionDT dt in SLST)
                {
                    dt.Transaction_ID = TrID;
                    dt.ISSYEAR = HDObj.issyear;
                    dt.ISSDAT = HDObj.Transaction_Dates;
                    dt.INVNO = HDObj.Transaction_No;
                    dt.Operation_ID = 23;
                    dt.WH_NO = sourceWH.wh_no;
                    dt.WH_DESC = sourceWH.wh_desc;

                    dt.ID = DTDAL.Save(dt);
                }
                // Destination rows of this header are deleted first, then written again from SLST,
                // so an edited transfer holds one destination row per list row.
                DTDAL.delete(TrID, 24);
                foreach (TransactionDT dt in SLST)
                {
                    // The ID kept from the source save is cleared before the same object is saved
                    // as a destination row.
                    dt.ID = 0;
                    dt.Transaction_ID = TrID;
                    dt.ISSYEAR = HDObj.issyear;
                    dt.ISSDAT = HDObj.Transaction_Dates;
                    dt.INVNO = HDObj.Transaction_No;
                    dt.Operation_ID = 24;
                    dt.WH_NO = DistWH.wh_no;
                    dt.WH_DESC = DistWH.wh_desc;
                    DTDAL.Save(dt);
                }
                // The number range of the header's year is read again, so that browsing and the
                // reload below reach the transfer just saved.
                ISSYEAR = HDObj.issyear;
                MaxMin = HDDAL.getMaxMin(ISSYEAR, MOVMNT, 1, cUserCookie.MCNO, cUserCookie.componyInfo.Company_No);
                Fill_Transaction(HDObj.Transaction_No);
                User_Message.Show("تمت العملية بنجاح", null, VALLEVEX.ToastV2.ToastType.Success);
                // The shared stock object is given the number, year and movement of this transfer
                // before its stock is recomputed.
                STSB.INVNO = HDObj.Transaction_No;
                STSB.ISSYEAR = HDObj.issyear;
                STSB.MOVMNT = HDObj.Operation_ID;
                STSB.UpdateStock();
                FControl(false);
            }
        }
        /// <summary>
        /// Only unlocks the inputs; changes are written by FSave.
        /// </summary>
        public override void FEdit()
        {
            FControl(true);
        }
        /// <summary>
        /// The warehouses become empty objects with number 0, so FValidate fails until both are
        /// chosen. Fill_HD leaves the boxes alone here because the new header has no ID.
        /// </summary>
        private void FClear()
        {
            HDObj = new TransactionsHD();
            SLST = new List<TransactionDT>();
            DLST = new List<TransactionDT>();
            sourceWH = new wherehouses();
            DistWH = new wherehouses();
            txtDWHDESC.Text = "";
            txtDWHNO.Text = "";
            txtSWHDESC.Text = "";
            txtSWHNO.Text = "";
            btnSDelete.Visible = false;
            ActiveSITM = null;
            txtTitle.Text = "";
            lblQty.Text = "00.00";
            txtTotal.Text = "00";
            Fill_HD();
            RefresBinding();
        }
        /// <summary>
        /// Locks or unlocks every input area together; true while creating or editing, false while
        /// browsing.
        /// </summary>
        private void FControl(bool Status)
        {
            gbItems.Enabled = Status;
            gbWherehouse.Enabled = Status;
            dgTransactionsDT.Enabled = Status;
            txtTitle.Enabled = Status;
            dt.Enabled = Status;
            txtTransactionNo.Enabled = Status;
        }
        /// <summary>
        /// Prints the open transfer to the default printer named by a new PrinterSettings, with
        /// both warehouses, the header and the rows.
        /// </summary>
        public override void FPrint()
        {
            System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();

            cPrintInvoice Print = new StockTrans();
            Print.FromWherehouse = sourceWH;
            Print.ToWherehouse = DistWH;
            Print.PrinterName = ps.PrinterName;
            Print.TrHD = HDObj;
            Print.TrDt = SLST;
            Print.Print(SLST);

        }
        /// <summary>
        /// Each failed check adds 1 to the flag; saving needs at least one row and source and
        /// destination warehouses with nonzero numbers.
        /// </summary>
        private bool FValidate()
        {
            int flag = 0;
            if (DLST == null && DLST.Count == 0)
                flag++;
            if (SLST == null || SLST.Count == 0)
                flag++;
            if (sourceWH == null || sourceWH.wh_no == 0)
                flag++;
            if (DistWH == null || DistWH.wh_no == 0)
                flag++;
            if (flag == 0)
                return true;
            else return false;
        }
        /// <summary>
        /// Loads the highest transfer number of the current year; with none stored the form stays
        /// empty.
        /// </summary>
        private void PrePare()
        {
            MaxMin = HDDAL.getMaxMin(cUserCookie.Year, MOVMNT, 1, cUserCookie.MCNO, cUserCookie.componyInfo.Company_No);
            if (MaxMin.Max > 0)
                Fill_Transaction(MaxMin.Max);
        }
        /// <summary>
        /// Clears first so nothing of the previous transfer remains. Rows are read from the
        /// movement 23 side only; the source warehouse is read from the 23 rows and the destination
        /// from the 24 rows, and either box stays empty when nothing is found.
        /// </summary>
        private void Fill_Transaction(int NO)
        {
            FClear();
            if (ISSYEAR == 0) ISSYEAR = cUserCookie.Year;
            HDObj = HDDAL.getHD(ISSYEAR, MOVMNT, 1, NO);
            Fill_HD();
            List<TransactionDT> lst = DTDAL.getTransactionDetails(HDObj.Transaction_ID, 23);
            Fill_DT(lst);
            sourceWH = whDAL.getWHFromTransaction(HDObj.Transaction_ID, 23);
            if (sourceWH != null)
            {
                txtSWHDESC.Text = sourceWH.wh_desc;
                txtSWHNO.Text = sourceWH.wh_no.ToString();
            }
            DistWH = whDAL.getWHFromTransaction(HDObj.Transaction_ID, 24);
            if (DistWH != null)
            {
                txtDWHDESC.Text = DistWH.wh_desc;
                txtDWHNO.Text = DistWH.wh_no.ToString();
            }
            FControl(false);
        }
        /// <summary>
        /// Fills the header boxes only for a stored header (ID above 0).
        /// </summary>
        private void Fill_HD()
        {
            if (HDObj != null && HDObj.Transaction_ID > 0)
            {
                txtTransactionNo.Text = HDObj.Transaction_No.ToString();
                dt.setTime(HDObj.Tim);
                dt.setDateAdInt(HDObj.Transaction_Dates);
                txtTotal.Text = HDObj.Transaction_Amount.ToString("n");
                txtTitle.Text = HDObj.Transaction_Title;
            }
        }

        private void btnBackward_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The grid row index is used as the SLST index, which holds because the grid is bound
        /// straight to SLST. When no cell is current the exception is caught and nothing is picked.
        /// </summary>
        private void dgTransactionsDT_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnSDelete.Visible = true;
                ActiveSITM = SLST[dgTransactionsDT.CurrentCell.RowIndex];
            }
            catch { }
        }
        /// <summary>
        /// A stored row (ID above 0) is deleted from the database and its item's stock recomputed
        /// at once, before any save; an unsaved row is only removed from the list. Totals are then
        /// recomputed.
        /// </summary>
        private void btnSDelete_Click(object sender, EventArgs e)
        {
            if (ActiveSITM != null)
            {
                if (ActiveSITM.ID > 0)
                {
                    DTDAL.Delete(ActiveSITM);
                    STSB.UpdateItemStock(ActiveSITM.Item_ID);
                }
                SLST.Remove(ActiveSITM);
                ActiveSITM = null;
                RefresBinding();
                btnSDelete.Visible = false;
                Cal_Cost();
            }
        }
        /// <summary>
        /// The number box must hold a number. The button Tag picks the step: "-" and "+" move by
        /// one inside the MaxMin range, "--" and "++" jump to its ends. Example: Min 1, Max 5,
        /// current 3: "-" loads 2, "+" loads 4; at 5, "+" does nothing and "++" reloads 5.
        /// </summary>
        private void Navegate(object sender, EventArgs e)
        {
            int NO = int.Parse(txtTransactionNo.Text);
            Button btnTag = (Button)sender;
            string arg = btnTag.Tag.ToString().Trim();
            switch (arg)
            {
                case "-":
                    if (NO > MaxMin.Min)
                        Fill_Transaction(NO - 1);
                    break;
                case "--":
                    Fill_Transaction(MaxMin.Min);
                    break;
                case "+":
                    if (NO < MaxMin.Max)
                        Fill_Transaction(NO + 1);
                    break;
                case "++":
                    Fill_Transaction(MaxMin.Max);
                    break;
                default:
                    break;
            }
        }

        private void txtITMCODE_Leave(object sender, EventArgs e)
        {
            findITM(sender);
        }
        /// <summary>
        /// Replaces the list object itself, so later changes go to the list just loaded.
        /// </summary>
        private void Fill_DT(List<TransactionDT> lst)
        {
            SLST = lst;
            RefresBinding();
        }
        /// <summary>
        /// Only enforced when ZEROSTOCK is on. Quantities are compared in base units: rows already
        /// in the list plus the new quantity times units per pack must not exceed the source
        /// warehouse stock. Example: on hand 100, listed 2 × 12 = 24, new 7 × 12 = 84; 108 &gt;
        /// 100, so the quantity is reset to 0 and false is returned.
        /// </summary>
        private bool CheckQty()
        {
            if (AppSetting.ZEROSTOCK)
            {
                decimal OnHand = 0;
                decimal QTY = 0;
                decimal.TryParse(txtITMQTY.Text, out QTY);
                OnHand = ITMDAL.getItemStock(sourceWH.wh_no, itm.ID);
                if ((getItemInvQty(itm.ID) + (QTY * itm.QtyinUnite)) > OnHand)
                {
                    txtITMQTY.Text = "0";
                    User_Message.Show("عفوا لا يوجد رصيد كافي في " + sourceWH.wh_desc, null, VALLEVEX.ToastV2.ToastType.Error);
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }
        /// <summary>
        /// Sums quantity times pack size over every listed row of the item, so repeated rows of one
        /// item all count against stock.
        /// </summary>
        private decimal getItemInvQty(int ITMID)
        {
            decimal c = 0;
            foreach (var item in SLST)
            {
                if (item.Item_ID == ITMID)
                    c = c + (item.Item_qty * item.Unit_Qty);
            }
            return c;
        }
    }
}

namespace ZalveRix.GUI.Transactions
{
    partial class frmTransfare
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.dt = new ZalveRix.CustomControl.DateTimeControl();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.pn2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLastRecord = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.pn1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBackward = new System.Windows.Forms.Button();
            this.btnFirstRecord = new System.Windows.Forms.Button();
            this.txtTransactionNo = new System.Windows.Forms.TextBox();
            this.gbItems = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtExpired = new System.Windows.Forms.TextBox();
            this.btnSDelete = new System.Windows.Forms.Button();
            this.txtUNT = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtITMQTY = new System.Windows.Forms.TextBox();
            this.txtITMCST = new System.Windows.Forms.TextBox();
            this.txtITMDesc = new System.Windows.Forms.TextBox();
            this.txtITMCODE = new System.Windows.Forms.TextBox();
            this.gbWherehouse = new System.Windows.Forms.GroupBox();
            this.txtSWHNO = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSWHDESC = new System.Windows.Forms.TextBox();
            this.txtDWHDESC = new System.Windows.Forms.TextBox();
            this.txtDWHNO = new System.Windows.Forms.TextBox();
            this.dgTransactionsDT = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblQty = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.pn2.SuspendLayout();
            this.pn1.SuspendLayout();
            this.gbItems.SuspendLayout();
            this.gbWherehouse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTransactionsDT)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblTitle.Location = new System.Drawing.Point(340, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(84, 19);
            this.lblTitle.TabIndex = 132;
            this.lblTitle.Text = "تحويل داخلي";
            // 
            // dt
            // 
            this.dt.CalenderType = '\0';
            this.dt.Date = new System.DateTime(0L);
            this.dt.Location = new System.Drawing.Point(495, 28);
            this.dt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dt.Name = "dt";
            this.dt.Size = new System.Drawing.Size(196, 29);
            this.dt.TabIndex = 1;
            this.dt.ValidateStatus = true;
            // 
            // txtTitle
            // 
            this.txtTitle.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTitle.Location = new System.Drawing.Point(192, 32);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(275, 22);
            this.txtTitle.TabIndex = 0;
            // 
            // pn2
            // 
            this.pn2.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.pn2.Controls.Add(this.btnLastRecord);
            this.pn2.Controls.Add(this.btnForward);
            this.pn2.Location = new System.Drawing.Point(726, 1);
            this.pn2.Name = "pn2";
            this.pn2.Size = new System.Drawing.Size(77, 35);
            this.pn2.TabIndex = 135;
            // 
            // btnLastRecord
            // 
            this.btnLastRecord.BackColor = System.Drawing.Color.FromArgb(116, 116, 112);
            this.btnLastRecord.Image = ZalveRix.Properties.Resources._2leftarrow;
            this.btnLastRecord.Location = new System.Drawing.Point(43, 3);
            this.btnLastRecord.Name = "btnLastRecord";
            this.btnLastRecord.Size = new System.Drawing.Size(31, 27);
            this.btnLastRecord.TabIndex = 18;
            this.btnLastRecord.TabStop = false;
            this.btnLastRecord.Tag = "++";
            this.btnLastRecord.UseVisualStyleBackColor = false;
            this.btnLastRecord.Click += new System.EventHandler(this.Navegate);
            // 
            // btnForward
            // 
            this.btnForward.BackColor = System.Drawing.Color.FromArgb(116, 116, 112);
            this.btnForward.Image = ZalveRix.Properties.Resources._1leftarrow1;
            this.btnForward.Location = new System.Drawing.Point(6, 3);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(31, 27);
            this.btnForward.TabIndex = 17;
            this.btnForward.TabStop = false;
            this.btnForward.Tag = "+";
            this.btnForward.UseVisualStyleBackColor = false;
            this.btnForward.Click += new System.EventHandler(this.Navegate);
            // 
            // pn1
            // 
            this.pn1.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.pn1.Controls.Add(this.btnBackward);
            this.pn1.Controls.Add(this.btnFirstRecord);
            this.pn1.Location = new System.Drawing.Point(1, 0);
            this.pn1.Name = "pn1";
            this.pn1.Size = new System.Drawing.Size(75, 32);
            this.pn1.TabIndex = 134;
            // 
            // btnBackward
            // 
            this.btnBackward.BackColor = System.Drawing.Color.FromArgb(116, 116, 112);
            this.btnBackward.Image = ZalveRix.Properties.Resources._1rightarrow1;
            this.btnBackward.Location = new System.Drawing.Point(41, 3);
            this.btnBackward.Name = "btnBackward";
            this.btnBackward.Size = new System.Drawing.Size(31, 27);
            this.btnBackward.TabIndex = 16;
            this.btnBackward.TabStop = false;
            this.btnBackward.Tag = "-";
            this.btnBackward.UseVisualStyleBackColor = false;
            this.btnBackward.Click += new System.EventHandler(this.Navegate);
            // 
            // btnFirstRecord
            // 
            this.btnFirstRecord.BackColor = System.Drawing.Color.FromArgb(116, 116, 112);
            this.btnFirstRecord.Image = ZalveRix.Properties.Resources._2rightarrow;
            this.btnFirstRecord.Location = new System.Drawing.Point(5, 3);
            this.btnFirstRecord.Name = "btnFirstRecord";
            this.btnFirstRecord.Size = new System.Drawing.Size(30, 27);
            this.btnFirstRecord.TabIndex = 20;
            this.btnFirstRecord.TabStop = false;
            this.btnFirstRecord.Tag = "--";
            this.btnFirstRecord.UseVisualStyleBackColor = false;
            this.btnFirstRecord.Click += new System.EventHandler(this.Navegate);
            // 
            // txtTransactionNo
            // 
            this.txtTransactionNo.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtTransactionNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTransactionNo.Location = new System.Drawing.Point(82, 11);
            this.txtTransactionNo.Name = "txtTransactionNo";
            this.txtTransactionNo.ReadOnly = true;
            this.txtTransactionNo.Size = new System.Drawing.Size(49, 22);
            this.txtTransactionNo.TabIndex = 0;
            this.txtTransactionNo.TabStop = false;
            this.txtTransactionNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // gbItems
            // 
            this.gbItems.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.gbItems.Controls.Add(this.label6);
            this.gbItems.Controls.Add(this.label5);
            this.gbItems.Controls.Add(this.label4);
            this.gbItems.Controls.Add(this.txtExpired);
            this.gbItems.Controls.Add(this.btnSDelete);
            this.gbItems.Controls.Add(this.txtUNT);
            this.gbItems.Controls.Add(this.btnAdd);
            this.gbItems.Controls.Add(this.txtITMQTY);
            this.gbItems.Controls.Add(this.txtITMCST);
            this.gbItems.Controls.Add(this.txtITMDesc);
            this.gbItems.Controls.Add(this.txtITMCODE);
            this.gbItems.Location = new System.Drawing.Point(13, 126);
            this.gbItems.Name = "gbItems";
            this.gbItems.Size = new System.Drawing.Size(779, 56);
            this.gbItems.TabIndex = 4;
            this.gbItems.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Navy;
            this.label6.Location = new System.Drawing.Point(220, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 41;
            this.label6.Text = "الكمية";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Navy;
            this.label5.Location = new System.Drawing.Point(282, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 40;
            this.label5.Text = "الوحدة";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(351, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "السعر";
            // 
            // txtExpired
            // 
            this.txtExpired.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtExpired.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExpired.Location = new System.Drawing.Point(153, 21);
            this.txtExpired.Name = "txtExpired";
            this.txtExpired.Size = new System.Drawing.Size(56, 22);
            this.txtExpired.TabIndex = 38;
            this.txtExpired.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnSDelete
            // 
            this.btnSDelete.BackColor = System.Drawing.Color.FromArgb(116, 116, 112);
            this.btnSDelete.ForeColor = System.Drawing.Color.Maroon;
            this.btnSDelete.Image = ZalveRix.Properties.Resources.delete16;
            this.btnSDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSDelete.Location = new System.Drawing.Point(77, 12);
            this.btnSDelete.Name = "btnSDelete";
            this.btnSDelete.Size = new System.Drawing.Size(70, 42);
            this.btnSDelete.TabIndex = 1;
            this.btnSDelete.TabStop = false;
            this.btnSDelete.Tag = "Delete";
            this.btnSDelete.Text = "حذف";
            this.btnSDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSDelete.UseVisualStyleBackColor = false;
            this.btnSDelete.Visible = false;
            this.btnSDelete.Click += new System.EventHandler(this.btnSDelete_Click);
            // 
            // txtUNT
            // 
            this.txtUNT.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtUNT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUNT.Location = new System.Drawing.Point(270, 21);
            this.txtUNT.Name = "txtUNT";
            this.txtUNT.ReadOnly = true;
            this.txtUNT.Size = new System.Drawing.Size(63, 22);
            this.txtUNT.TabIndex = 3;
            this.txtUNT.TabStop = false;
            this.txtUNT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(116, 116, 112);
            this.btnAdd.ForeColor = System.Drawing.Color.Maroon;
            this.btnAdd.Image = ZalveRix.Properties.Resources.add16;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.Location = new System.Drawing.Point(5, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 42);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.TabStop = false;
            this.btnAdd.Tag = "Add";
            this.btnAdd.Text = "إضافة";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtITMQTY
            // 
            this.txtITMQTY.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtITMQTY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtITMQTY.Location = new System.Drawing.Point(211, 21);
            this.txtITMQTY.Name = "txtITMQTY";
            this.txtITMQTY.Size = new System.Drawing.Size(56, 22);
            this.txtITMQTY.TabIndex = 4;
            this.txtITMQTY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtITMQTY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtITMQTY_KeyDown);
            // 
            // txtITMCST
            // 
            this.txtITMCST.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtITMCST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtITMCST.Location = new System.Drawing.Point(337, 21);
            this.txtITMCST.Name = "txtITMCST";
            this.txtITMCST.ReadOnly = true;
            this.txtITMCST.Size = new System.Drawing.Size(63, 22);
            this.txtITMCST.TabIndex = 2;
            this.txtITMCST.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtITMDesc
            // 
            this.txtITMDesc.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtITMDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtITMDesc.Location = new System.Drawing.Point(404, 21);
            this.txtITMDesc.Name = "txtITMDesc";
            this.txtITMDesc.ReadOnly = true;
            this.txtITMDesc.Size = new System.Drawing.Size(238, 22);
            this.txtITMDesc.TabIndex = 1;
            this.txtITMDesc.TabStop = false;
            // 
            // txtITMCODE
            // 
            this.txtITMCODE.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtITMCODE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtITMCODE.Location = new System.Drawing.Point(648, 21);
            this.txtITMCODE.Name = "txtITMCODE";
            this.txtITMCODE.Size = new System.Drawing.Size(126, 22);
            this.txtITMCODE.TabIndex = 0;
            this.txtITMCODE.Tag = "S";
            this.txtITMCODE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtITMCODE_KeyDown);
            this.txtITMCODE.Leave += new System.EventHandler(this.txtITMCODE_Leave);
            // 
            // gbWherehouse
            // 
            this.gbWherehouse.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.gbWherehouse.Controls.Add(this.txtSWHNO);
            this.gbWherehouse.Controls.Add(this.label3);
            this.gbWherehouse.Controls.Add(this.label2);
            this.gbWherehouse.Controls.Add(this.txtSWHDESC);
            this.gbWherehouse.Controls.Add(this.txtDWHDESC);
            this.gbWherehouse.Controls.Add(this.txtDWHNO);
            this.gbWherehouse.Location = new System.Drawing.Point(18, 70);
            this.gbWherehouse.Name = "gbWherehouse";
            this.gbWherehouse.Size = new System.Drawing.Size(774, 47);
            this.gbWherehouse.TabIndex = 3;
            this.gbWherehouse.TabStop = false;
            this.gbWherehouse.Text = "بيانات المستودعات";
            // 
            // txtSWHNO
            // 
            this.txtSWHNO.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtSWHNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSWHNO.Location = new System.Drawing.Point(616, 16);
            this.txtSWHNO.Name = "txtSWHNO";
            this.txtSWHNO.Size = new System.Drawing.Size(32, 22);
            this.txtSWHNO.TabIndex = 0;
            this.txtSWHNO.Tag = "S";
            this.txtSWHNO.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Fill_Wherehouse);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.label3.Location = new System.Drawing.Point(281, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 19);
            this.label3.TabIndex = 146;
            this.label3.Text = "إلى :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.label2.Location = new System.Drawing.Point(652, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 19);
            this.label2.TabIndex = 145;
            this.label2.Text = "من :";
            // 
            // txtSWHDESC
            // 
            this.txtSWHDESC.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtSWHDESC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSWHDESC.Location = new System.Drawing.Point(395, 16);
            this.txtSWHDESC.Name = "txtSWHDESC";
            this.txtSWHDESC.ReadOnly = true;
            this.txtSWHDESC.Size = new System.Drawing.Size(215, 22);
            this.txtSWHDESC.TabIndex = 2;
            this.txtSWHDESC.TabStop = false;
            // 
            // txtDWHDESC
            // 
            this.txtDWHDESC.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtDWHDESC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDWHDESC.Location = new System.Drawing.Point(25, 16);
            this.txtDWHDESC.Name = "txtDWHDESC";
            this.txtDWHDESC.ReadOnly = true;
            this.txtDWHDESC.Size = new System.Drawing.Size(215, 22);
            this.txtDWHDESC.TabIndex = 1;
            this.txtDWHDESC.TabStop = false;
            // 
            // txtDWHNO
            // 
            this.txtDWHNO.BackColor = System.Drawing.Color.FromArgb(226, 222, 209);
            this.txtDWHNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDWHNO.Location = new System.Drawing.Point(245, 16);
            this.txtDWHNO.Name = "txtDWHNO";
            this.txtDWHNO.Size = new System.Drawing.Size(32, 22);
            this.txtDWHNO.TabIndex = 1;
            this.txtDWHNO.Tag = "D";
            this.txtDWHNO.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Fill_Wherehouse);
            // 
            // dgTransactionsDT
            // 
            this.dgTransactionsDT.BackgroundColor = System.Drawing.Color.FromArgb(226, 222, 208);
            this.dgTransactionsDT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTransactionsDT.EnableHeadersVisualStyles = false;
            this.dgTransactionsDT.Location = new System.Drawing.Point(11, 194);
            this.dgTransactionsDT.Name = "dgTransactionsDT";
            this.dgTransactionsDT.ReadOnly = true;
            this.dgTransactionsDT.RowHeadersVisible = false;
            this.dgTransactionsDT.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTransactionsDT.Size = new System.Drawing.Size(781, 207);
            this.dgTransactionsDT.TabIndex = 3;
            this.dgTransactionsDT.DoubleClick += new System.EventHandler(this.dgTransactionsDT_DoubleClick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnNew);
            this.flowLayoutPanel1.Controls.Add(this.btnSave);
            this.flowLayoutPanel1.Controls.Add(this.btnEdit);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnSearch);
            this.flowLayoutPanel1.Controls.Add(this.btnPrint);
            this.flowLayoutPanel1.Controls.Add(this.btnExit);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(92, 431);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(629, 51);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // btnNew
            // 
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNew.Location = new System.Drawing.Point(543, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(83, 44);
            this.btnNew.TabIndex = 0;
            this.btnNew.TabStop = false;
            this.btnNew.Tag = "New";
            this.btnNew.Text = "F1";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.dO);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.Location = new System.Drawing.Point(454, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(83, 44);
            this.btnSave.TabIndex = 1;
            this.btnSave.TabStop = false;
            this.btnSave.Tag = "Save";
            this.btnSave.Text = "F2";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.dO);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEdit.Location = new System.Drawing.Point(365, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(83, 44);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.TabStop = false;
            this.btnEdit.Tag = "Edit";
            this.btnEdit.Text = "F3";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.dO);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.Location = new System.Drawing.Point(276, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 44);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "F4";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.dO);
            // 
            // btnSearch
            // 
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.Location = new System.Drawing.Point(187, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(83, 44);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.TabStop = false;
            this.btnSearch.Tag = "Search";
            this.btnSearch.Text = "F7";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.dO);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.Location = new System.Drawing.Point(98, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(83, 44);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.TabStop = false;
            this.btnPrint.Tag = "Print";
            this.btnPrint.Text = "F8";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.dO);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExit.Location = new System.Drawing.Point(9, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(83, 44);
            this.btnExit.TabIndex = 65;
            this.btnExit.TabStop = false;
            this.btnExit.Tag = "Exit";
            this.btnExit.Text = "خروج";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.dO);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(25, 401);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 19);
            this.label1.TabIndex = 144;
            this.label1.Text = "إجمالي الكمية :";
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Location = new System.Drawing.Point(125, 403);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(30, 13);
            this.lblQty.TabIndex = 143;
            this.lblQty.Text = "00.00";
            // 
            // txtTotal
            // 
            this.txtTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotal.Location = new System.Drawing.Point(717, 405);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(77, 22);
            this.txtTotal.TabIndex = 6;
            this.txtTotal.TabStop = false;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // frmTransfare
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(804, 512);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblQty);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.dgTransactionsDT);
            this.Controls.Add(this.gbItems);
            this.Controls.Add(this.dt);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.pn2);
            this.Controls.Add(this.pn1);
            this.Controls.Add(this.txtTransactionNo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gbWherehouse);
            this.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.Name = "frmTransfare";
            this.Text = "تحويل داخلي";
            this.Load += new System.EventHandler(this.frmTransfare_Load);
            this.Controls.SetChildIndex(this.gbWherehouse, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.txtTransactionNo, 0);
            this.Controls.SetChildIndex(this.pn1, 0);
            this.Controls.SetChildIndex(this.pn2, 0);
            this.Controls.SetChildIndex(this.txtTitle, 0);
            this.Controls.SetChildIndex(this.dt, 0);
            this.Controls.SetChildIndex(this.gbItems, 0);
            this.Controls.SetChildIndex(this.dgTransactionsDT, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.txtTotal, 0);
            this.Controls.SetChildIndex(this.lblQty, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.pn2.ResumeLayout(false);
            this.pn1.ResumeLayout(false);
            this.gbItems.ResumeLayout(false);
            this.gbItems.PerformLayout();
            this.gbWherehouse.ResumeLayout(false);
            this.gbWherehouse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTransactionsDT)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private ZalveRix.CustomControl.DateTimeControl dt;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.FlowLayoutPanel pn2;
        private System.Windows.Forms.Button btnLastRecord;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.FlowLayoutPanel pn1;
        private System.Windows.Forms.Button btnBackward;
        private System.Windows.Forms.Button btnFirstRecord;
        private System.Windows.Forms.TextBox txtTransactionNo;
        private System.Windows.Forms.GroupBox gbItems;
        private System.Windows.Forms.TextBox txtExpired;
        private System.Windows.Forms.Button btnSDelete;
        private System.Windows.Forms.TextBox txtUNT;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtITMQTY;
        private System.Windows.Forms.TextBox txtITMCST;
        private System.Windows.Forms.TextBox txtITMDesc;
        private System.Windows.Forms.TextBox txtITMCODE;
        private System.Windows.Forms.GroupBox gbWherehouse;
        private System.Windows.Forms.TextBox txtSWHDESC;
        private System.Windows.Forms.TextBox txtSWHNO;
        private System.Windows.Forms.TextBox txtDWHDESC;
        private System.Windows.Forms.TextBox txtDWHNO;
        private System.Windows.Forms.DataGridView dgTransactionsDT;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
    }
}

namespace DBCreator.GUI
{
    partial class frmUpdate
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbConnectToServer = new System.Windows.Forms.GroupBox();
            this.btnLoadData = new System.Windows.Forms.Button();
            this.txtWebServerState = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tr = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.bParLoading = new System.Windows.Forms.ToolStripProgressBar();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnCreateUpdateFile = new System.Windows.Forms.Button();
            this.gbConnectToServer.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbConnectToServer
            // 
            this.gbConnectToServer.Controls.Add(this.btnLoadData);
            this.gbConnectToServer.Controls.Add(this.txtWebServerState);
            this.gbConnectToServer.Controls.Add(this.label6);
            this.gbConnectToServer.Location = new System.Drawing.Point(8, 12);
            this.gbConnectToServer.Name = "gbConnectToServer";
            this.gbConnectToServer.Size = new System.Drawing.Size(391, 49);
            this.gbConnectToServer.TabIndex = 55;
            this.gbConnectToServer.TabStop = false;
            this.gbConnectToServer.Text = "خادم البرنامج";
            // 
            // btnLoadData
            // 
            this.btnLoadData.BackColor = System.Drawing.Color.LightYellow;
            this.btnLoadData.ForeColor = System.Drawing.Color.Maroon;
            this.btnLoadData.Image = global::SyvaVex.DBCreator.Properties.Resources.download16;
            this.btnLoadData.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLoadData.Location = new System.Drawing.Point(10, 13);
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(75, 27);
            this.btnLoadData.TabIndex = 7;
            this.btnLoadData.Text = "تحميل";
            this.btnLoadData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLoadData.UseVisualStyleBackColor = false;
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // txtWebServerState
            // 
            this.txtWebServerState.BackColor = System.Drawing.Color.LightYellow;
            this.txtWebServerState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWebServerState.Location = new System.Drawing.Point(91, 17);
            this.txtWebServerState.Name = "txtWebServerState";
            this.txtWebServerState.ReadOnly = true;
            this.txtWebServerState.Size = new System.Drawing.Size(221, 20);
            this.txtWebServerState.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Maroon;
            this.label6.Location = new System.Drawing.Point(318, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "الحالة :";
            // 
            // tr
            // 
            this.tr.Interval = 3000;
            this.tr.Tick += new System.EventHandler(this.tr_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMessage,
            this.bParLoading});
            this.statusStrip1.Location = new System.Drawing.Point(0, 457);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(409, 24);
            this.statusStrip1.TabIndex = 60;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(394, 19);
            this.lblMessage.Spring = true;
            this.lblMessage.Text = "          ";
            // 
            // bParLoading
            // 
            this.bParLoading.Name = "bParLoading";
            this.bParLoading.Size = new System.Drawing.Size(100, 18);
            this.bParLoading.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.bParLoading.Value = 100;
            this.bParLoading.Visible = false;
            // 
            // lstLog
            // 
            this.lstLog.BackColor = System.Drawing.Color.LightYellow;
            this.lstLog.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.lstLog.FormattingEnabled = true;
            this.lstLog.Location = new System.Drawing.Point(9, 117);
            this.lstLog.Name = "lstLog";
            this.lstLog.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lstLog.Size = new System.Drawing.Size(388, 290);
            this.lstLog.TabIndex = 62;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightYellow;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = global::SyvaVex.DBCreator.Properties.Resources.exit32;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.Location = new System.Drawing.Point(314, 412);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 42);
            this.btnClose.TabIndex = 61;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "خروج";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.LightYellow;
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Image = global::SyvaVex.DBCreator.Properties.Resources.wisIcon32;
            this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpdate.Location = new System.Drawing.Point(8, 67);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(391, 44);
            this.btnUpdate.TabIndex = 58;
            this.btnUpdate.Text = "بدء عملية التحديث";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnCreateData_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.lblInfo.Location = new System.Drawing.Point(164, 412);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(25, 13);
            this.lblInfo.TabIndex = 63;
            this.lblInfo.Text = "      ";
            // 
            // btnCreateUpdateFile
            // 
            this.btnCreateUpdateFile.BackColor = System.Drawing.Color.LightYellow;
            this.btnCreateUpdateFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCreateUpdateFile.ForeColor = System.Drawing.Color.Maroon;
            this.btnCreateUpdateFile.Image = global::SyvaVex.DBCreator.Properties.Resources.download16;
            this.btnCreateUpdateFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCreateUpdateFile.Location = new System.Drawing.Point(9, 414);
            this.btnCreateUpdateFile.Name = "btnCreateUpdateFile";
            this.btnCreateUpdateFile.Size = new System.Drawing.Size(93, 25);
            this.btnCreateUpdateFile.TabIndex = 64;
            this.btnCreateUpdateFile.Text = "Create File";
            this.btnCreateUpdateFile.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnCreateUpdateFile.UseVisualStyleBackColor = false;
            this.btnCreateUpdateFile.Visible = false;
            this.btnCreateUpdateFile.Click += new System.EventHandler(this.btnCreateUpdateFile_Click);
            // 
            // frmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(409, 481);
            this.ControlBox = false;
            this.Controls.Add(this.btnCreateUpdateFile);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lstLog);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.gbConnectToServer);
            this.Name = "frmUpdate";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "تحديث قاعدة البيانات";
            this.Load += new System.EventHandler(this.frmUpdate_Load);
            this.gbConnectToServer.ResumeLayout(false);
            this.gbConnectToServer.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbConnectToServer;
        private System.Windows.Forms.Button btnLoadData;
        private System.Windows.Forms.TextBox txtWebServerState;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Timer tr;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblMessage;
        private System.Windows.Forms.ListBox lstLog;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnCreateUpdateFile;
        private System.Windows.Forms.ToolStripProgressBar bParLoading;
    }
}

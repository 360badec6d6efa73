namespace MDMS
{
    partial class FormAccounts
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccounts));
            this.dgvAccounts = new System.Windows.Forms.DataGridView();
            this.cmsAccounts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unhideAllColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblAccounts = new System.Windows.Forms.Label();
            this.lblHistory = new System.Windows.Forms.Label();
            this.rtbNotes = new System.Windows.Forms.RichTextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFilters = new System.Windows.Forms.Panel();
            this.pnlServiceInfoBox = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblRateCode = new System.Windows.Forms.Label();
            this.pnlUtilities = new System.Windows.Forms.Panel();
            this.pnlRow4 = new System.Windows.Forms.Panel();
            this.pbStatus4 = new System.Windows.Forms.PictureBox();
            this.pbService4 = new System.Windows.Forms.PictureBox();
            this.lblUtility4 = new System.Windows.Forms.Label();
            this.lblRate4 = new System.Windows.Forms.Label();
            this.pnlRow3 = new System.Windows.Forms.Panel();
            this.pbStatus3 = new System.Windows.Forms.PictureBox();
            this.pbService3 = new System.Windows.Forms.PictureBox();
            this.lblUtility3 = new System.Windows.Forms.Label();
            this.lblRate3 = new System.Windows.Forms.Label();
            this.pnlRow2 = new System.Windows.Forms.Panel();
            this.pbStatus2 = new System.Windows.Forms.PictureBox();
            this.pbService2 = new System.Windows.Forms.PictureBox();
            this.lblUtility2 = new System.Windows.Forms.Label();
            this.lblRate2 = new System.Windows.Forms.Label();
            this.pnlRow1 = new System.Windows.Forms.Panel();
            this.pbStatus1 = new System.Windows.Forms.PictureBox();
            this.pbService1 = new System.Windows.Forms.PictureBox();
            this.lblUtility1 = new System.Windows.Forms.Label();
            this.lblRate1 = new System.Windows.Forms.Label();
            this.lblMeterNo2 = new System.Windows.Forms.Label();
            this.lblMeterNo1 = new System.Windows.Forms.Label();
            this.lblServiceId = new System.Windows.Forms.Label();
            this.lblService = new System.Windows.Forms.Label();
            this.lblServiceAddr = new System.Windows.Forms.Label();
            this.btnClearFilters = new System.Windows.Forms.Button();
            this.btnSaveNotes = new System.Windows.Forms.Button();
            this.btnEditNotes = new System.Windows.Forms.Button();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.pnlServiceInfo = new System.Windows.Forms.Panel();
            this.pnlHistory = new System.Windows.Forms.Panel();
            this.btnEnlarge = new System.Windows.Forms.Button();
            this.dgvHistory = new MDMS.UsageGridView();
            this.pnlAccounts = new System.Windows.Forms.Panel();
            this.btnShowInactive = new System.Windows.Forms.Button();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.phtxtSearchAll = new MDMS.PlaceholderTextBox();
            this.pnlContactInfo = new System.Windows.Forms.Panel();
            this.txtContact = new System.Windows.Forms.RichTextBox();
            this.lblContact = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRefresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).BeginInit();
            this.cmsAccounts.SuspendLayout();
            this.pnlServiceInfoBox.SuspendLayout();
            this.pnlUtilities.SuspendLayout();
            this.pnlRow4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService4)).BeginInit();
            this.pnlRow3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService3)).BeginInit();
            this.pnlRow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService2)).BeginInit();
            this.pnlRow1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService1)).BeginInit();
            this.pnlNotes.SuspendLayout();
            this.pnlServiceInfo.SuspendLayout();
            this.pnlHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.pnlAccounts.SuspendLayout();
            this.pnlContactInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAccounts
            // 
            this.dgvAccounts.AllowUserToAddRows = false;
            this.dgvAccounts.AllowUserToDeleteRows = false;
            this.dgvAccounts.AllowUserToOrderColumns = true;
            this.dgvAccounts.AllowUserToResizeRows = false;
            this.dgvAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAccounts.ContextMenuStrip = this.cmsAccounts;
            this.dgvAccounts.Location = new System.Drawing.Point(0, 59);
            this.dgvAccounts.Name = "dgvAccounts";
            this.dgvAccounts.ReadOnly = true;
            this.dgvAccounts.RowHeadersVisible = false;
            this.dgvAccounts.Size = new System.Drawing.Size(1703, 475);
            this.dgvAccounts.TabIndex = 0;
            this.dgvAccounts.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAccounts_CellMouseDoubleClick);
            this.dgvAccounts.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvAccounts_ColumnDisplayIndexChanged);
            this.dgvAccounts.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvAccounts_ColumnWidthChanged);
            this.dgvAccounts.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvAccounts_Scroll);
            this.dgvAccounts.SelectionChanged += new System.EventHandler(this.dgvAccounts_SelectionChanged);
            this.dgvAccounts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvAccounts_MouseDown);
            // 
            // cmsAccounts
            // 
            this.cmsAccounts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.hideColumnToolStripMenuItem,
            this.unhideAllColumnsToolStripMenuItem});
            this.cmsAccounts.Name = "cmsAccounts";
            this.cmsAccounts.Size = new System.Drawing.Size(181, 70);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // hideColumnToolStripMenuItem
            // 
            this.hideColumnToolStripMenuItem.Name = "hideColumnToolStripMenuItem";
            this.hideColumnToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.hideColumnToolStripMenuItem.Text = "Hide Column";
            this.hideColumnToolStripMenuItem.Click += new System.EventHandler(this.hideColumnToolStripMenuItem_Click);
            // 
            // unhideAllColumnsToolStripMenuItem
            // 
            this.unhideAllColumnsToolStripMenuItem.Enabled = false;
            this.unhideAllColumnsToolStripMenuItem.Name = "unhideAllColumnsToolStripMenuItem";
            this.unhideAllColumnsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.unhideAllColumnsToolStripMenuItem.Text = "Unhide All Columns";
            this.unhideAllColumnsToolStripMenuItem.Click += new System.EventHandler(this.unhideAllColumnsToolStripMenuItem_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(1640, 922);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 26);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblAccounts
            // 
            this.lblAccounts.AutoSize = true;
            this.lblAccounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccounts.Location = new System.Drawing.Point(3, 6);
            this.lblAccounts.Name = "lblAccounts";
            this.lblAccounts.Size = new System.Drawing.Size(89, 24);
            this.lblAccounts.TabIndex = 2;
            this.lblAccounts.Text = "Accounts";
            // 
            // lblHistory
            // 
            this.lblHistory.AutoSize = true;
            this.lblHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHistory.Location = new System.Drawing.Point(3, 0);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Size = new System.Drawing.Size(67, 24);
            this.lblHistory.TabIndex = 2;
            this.lblHistory.Text = "History";
            // 
            // rtbNotes
            // 
            this.rtbNotes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtbNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbNotes.Location = new System.Drawing.Point(0, 30);
            this.rtbNotes.Name = "rtbNotes";
            this.rtbNotes.ReadOnly = true;
            this.rtbNotes.Size = new System.Drawing.Size(394, 92);
            this.rtbNotes.TabIndex = 5;
            this.rtbNotes.Text = "";
            this.rtbNotes.TextChanged += new System.EventHandler(this.rtbNotes_TextChanged);
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotes.Location = new System.Drawing.Point(3, 5);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(59, 24);
            this.lblNotes.TabIndex = 2;
            this.lblNotes.Text = "Notes";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "Service Info";
            // 
            // pnlFilters
            // 
            this.pnlFilters.Location = new System.Drawing.Point(0, 33);
            this.pnlFilters.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Size = new System.Drawing.Size(1703, 25);
            this.pnlFilters.TabIndex = 6;
            // 
            // pnlServiceInfoBox
            // 
            this.pnlServiceInfoBox.BackColor = System.Drawing.Color.White;
            this.pnlServiceInfoBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlServiceInfoBox.Controls.Add(this.lblStatus);
            this.pnlServiceInfoBox.Controls.Add(this.lblRateCode);
            this.pnlServiceInfoBox.Controls.Add(this.pnlUtilities);
            this.pnlServiceInfoBox.Controls.Add(this.lblMeterNo2);
            this.pnlServiceInfoBox.Controls.Add(this.lblMeterNo1);
            this.pnlServiceInfoBox.Controls.Add(this.lblServiceId);
            this.pnlServiceInfoBox.Controls.Add(this.lblService);
            this.pnlServiceInfoBox.Controls.Add(this.lblServiceAddr);
            this.pnlServiceInfoBox.Location = new System.Drawing.Point(0, 33);
            this.pnlServiceInfoBox.Name = "pnlServiceInfoBox";
            this.pnlServiceInfoBox.Size = new System.Drawing.Size(347, 228);
            this.pnlServiceInfoBox.TabIndex = 12;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(284, 67);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(56, 20);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Status";
            // 
            // lblRateCode
            // 
            this.lblRateCode.AutoSize = true;
            this.lblRateCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRateCode.Location = new System.Drawing.Point(178, 67);
            this.lblRateCode.Name = "lblRateCode";
            this.lblRateCode.Size = new System.Drawing.Size(86, 20);
            this.lblRateCode.TabIndex = 0;
            this.lblRateCode.Text = "Rate Code";
            // 
            // pnlUtilities
            // 
            this.pnlUtilities.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUtilities.Controls.Add(this.pnlRow4);
            this.pnlUtilities.Controls.Add(this.pnlRow3);
            this.pnlUtilities.Controls.Add(this.pnlRow2);
            this.pnlUtilities.Controls.Add(this.pnlRow1);
            this.pnlUtilities.Location = new System.Drawing.Point(-1, 88);
            this.pnlUtilities.Name = "pnlUtilities";
            this.pnlUtilities.Size = new System.Drawing.Size(347, 139);
            this.pnlUtilities.TabIndex = 1;
            // 
            // pnlRow4
            // 
            this.pnlRow4.Controls.Add(this.pbStatus4);
            this.pnlRow4.Controls.Add(this.pbService4);
            this.pnlRow4.Controls.Add(this.lblUtility4);
            this.pnlRow4.Controls.Add(this.lblRate4);
            this.pnlRow4.Location = new System.Drawing.Point(-1, 103);
            this.pnlRow4.Name = "pnlRow4";
            this.pnlRow4.Size = new System.Drawing.Size(347, 26);
            this.pnlRow4.TabIndex = 2;
            this.pnlRow4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pnlRow4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbStatus4
            // 
            this.pbStatus4.BackColor = System.Drawing.Color.Transparent;
            this.pbStatus4.Image = global::MDMS.Properties.Resources.icons8_status_32;
            this.pbStatus4.Location = new System.Drawing.Point(318, 3);
            this.pbStatus4.Name = "pbStatus4";
            this.pbStatus4.Size = new System.Drawing.Size(20, 20);
            this.pbStatus4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatus4.TabIndex = 1;
            this.pbStatus4.TabStop = false;
            this.pbStatus4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbStatus4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbService4
            // 
            this.pbService4.BackColor = System.Drawing.Color.Transparent;
            this.pbService4.Image = global::MDMS.Properties.Resources.icons8_water_32;
            this.pbService4.Location = new System.Drawing.Point(9, 3);
            this.pbService4.Name = "pbService4";
            this.pbService4.Size = new System.Drawing.Size(20, 20);
            this.pbService4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbService4.TabIndex = 1;
            this.pbService4.TabStop = false;
            this.pbService4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbService4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblUtility4
            // 
            this.lblUtility4.AutoSize = true;
            this.lblUtility4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUtility4.Location = new System.Drawing.Point(35, 3);
            this.lblUtility4.Name = "lblUtility4";
            this.lblUtility4.Size = new System.Drawing.Size(52, 20);
            this.lblUtility4.TabIndex = 0;
            this.lblUtility4.Text = "Water";
            this.lblUtility4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblUtility4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblRate4
            // 
            this.lblRate4.AutoSize = true;
            this.lblRate4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate4.Location = new System.Drawing.Point(180, 3);
            this.lblRate4.Name = "lblRate4";
            this.lblRate4.Size = new System.Drawing.Size(33, 20);
            this.lblRate4.TabIndex = 0;
            this.lblRate4.Text = "W1";
            this.lblRate4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblRate4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pnlRow3
            // 
            this.pnlRow3.Controls.Add(this.pbStatus3);
            this.pnlRow3.Controls.Add(this.pbService3);
            this.pnlRow3.Controls.Add(this.lblUtility3);
            this.pnlRow3.Controls.Add(this.lblRate3);
            this.pnlRow3.Location = new System.Drawing.Point(-1, 71);
            this.pnlRow3.Name = "pnlRow3";
            this.pnlRow3.Size = new System.Drawing.Size(347, 26);
            this.pnlRow3.TabIndex = 2;
            this.pnlRow3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pnlRow3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbStatus3
            // 
            this.pbStatus3.BackColor = System.Drawing.Color.Transparent;
            this.pbStatus3.Image = global::MDMS.Properties.Resources.icons8_status_32;
            this.pbStatus3.Location = new System.Drawing.Point(318, 3);
            this.pbStatus3.Name = "pbStatus3";
            this.pbStatus3.Size = new System.Drawing.Size(20, 20);
            this.pbStatus3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatus3.TabIndex = 1;
            this.pbStatus3.TabStop = false;
            this.pbStatus3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbStatus3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbService3
            // 
            this.pbService3.BackColor = System.Drawing.Color.Transparent;
            this.pbService3.Image = global::MDMS.Properties.Resources.icons8_water_32;
            this.pbService3.Location = new System.Drawing.Point(9, 3);
            this.pbService3.Name = "pbService3";
            this.pbService3.Size = new System.Drawing.Size(20, 20);
            this.pbService3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbService3.TabIndex = 1;
            this.pbService3.TabStop = false;
            this.pbService3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbService3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblUtility3
            // 
            this.lblUtility3.AutoSize = true;
            this.lblUtility3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUtility3.Location = new System.Drawing.Point(35, 3);
            this.lblUtility3.Name = "lblUtility3";
            this.lblUtility3.Size = new System.Drawing.Size(52, 20);
            this.lblUtility3.TabIndex = 0;
            this.lblUtility3.Text = "Water";
            this.lblUtility3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblUtility3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblRate3
            // 
            this.lblRate3.AutoSize = true;
            this.lblRate3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate3.Location = new System.Drawing.Point(180, 3);
            this.lblRate3.Name = "lblRate3";
            this.lblRate3.Size = new System.Drawing.Size(33, 20);
            this.lblRate3.TabIndex = 0;
            this.lblRate3.Text = "W1";
            this.lblRate3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblRate3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pnlRow2
            // 
            this.pnlRow2.Controls.Add(this.pbStatus2);
            this.pnlRow2.Controls.Add(this.pbService2);
            this.pnlRow2.Controls.Add(this.lblUtility2);
            this.pnlRow2.Controls.Add(this.lblRate2);
            this.pnlRow2.Location = new System.Drawing.Point(-1, 39);
            this.pnlRow2.Name = "pnlRow2";
            this.pnlRow2.Size = new System.Drawing.Size(347, 26);
            this.pnlRow2.TabIndex = 2;
            this.pnlRow2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pnlRow2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbStatus2
            // 
            this.pbStatus2.BackColor = System.Drawing.Color.Transparent;
            this.pbStatus2.Image = global::MDMS.Properties.Resources.icons8_status_32;
            this.pbStatus2.Location = new System.Drawing.Point(318, 3);
            this.pbStatus2.Name = "pbStatus2";
            this.pbStatus2.Size = new System.Drawing.Size(20, 20);
            this.pbStatus2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatus2.TabIndex = 1;
            this.pbStatus2.TabStop = false;
            this.pbStatus2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbStatus2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbService2
            // 
            this.pbService2.BackColor = System.Drawing.Color.Transparent;
            this.pbService2.Image = global::MDMS.Properties.Resources.icons8_water_32;
            this.pbService2.Location = new System.Drawing.Point(9, 3);
            this.pbService2.Name = "pbService2";
            this.pbService2.Size = new System.Drawing.Size(20, 20);
            this.pbService2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbService2.TabIndex = 1;
            this.pbService2.TabStop = false;
            this.pbService2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbService2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblUtility2
            // 
            this.lblUtility2.AutoSize = true;
            this.lblUtility2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUtility2.Location = new System.Drawing.Point(35, 3);
            this.lblUtility2.Name = "lblUtility2";
            this.lblUtility2.Size = new System.Drawing.Size(52, 20);
            this.lblUtility2.TabIndex = 0;
            this.lblUtility2.Text = "Water";
            this.lblUtility2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblUtility2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblRate2
            // 
            this.lblRate2.AutoSize = true;
            this.lblRate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate2.Location = new System.Drawing.Point(180, 3);
            this.lblRate2.Name = "lblRate2";
            this.lblRate2.Size = new System.Drawing.Size(33, 20);
            this.lblRate2.TabIndex = 0;
            this.lblRate2.Text = "W1";
            this.lblRate2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblRate2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pnlRow1
            // 
            this.pnlRow1.Controls.Add(this.pbStatus1);
            this.pnlRow1.Controls.Add(this.pbService1);
            this.pnlRow1.Controls.Add(this.lblUtility1);
            this.pnlRow1.Controls.Add(this.lblRate1);
            this.pnlRow1.Location = new System.Drawing.Point(-1, 7);
            this.pnlRow1.Name = "pnlRow1";
            this.pnlRow1.Size = new System.Drawing.Size(347, 26);
            this.pnlRow1.TabIndex = 2;
            this.pnlRow1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pnlRow1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbStatus1
            // 
            this.pbStatus1.BackColor = System.Drawing.Color.Transparent;
            this.pbStatus1.Image = global::MDMS.Properties.Resources.icons8_status_32;
            this.pbStatus1.Location = new System.Drawing.Point(318, 3);
            this.pbStatus1.Name = "pbStatus1";
            this.pbStatus1.Size = new System.Drawing.Size(20, 20);
            this.pbStatus1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatus1.TabIndex = 1;
            this.pbStatus1.TabStop = false;
            this.pbStatus1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbStatus1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // pbService1
            // 
            this.pbService1.BackColor = System.Drawing.Color.Transparent;
            this.pbService1.Image = global::MDMS.Properties.Resources.icons8_water_32;
            this.pbService1.Location = new System.Drawing.Point(9, 3);
            this.pbService1.Name = "pbService1";
            this.pbService1.Size = new System.Drawing.Size(20, 20);
            this.pbService1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbService1.TabIndex = 1;
            this.pbService1.TabStop = false;
            this.pbService1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.pbService1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblUtility1
            // 
            this.lblUtility1.AutoSize = true;
            this.lblUtility1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUtility1.Location = new System.Drawing.Point(35, 3);
            this.lblUtility1.Name = "lblUtility1";
            this.lblUtility1.Size = new System.Drawing.Size(52, 20);
            this.lblUtility1.TabIndex = 0;
            this.lblUtility1.Text = "Water";
            this.lblUtility1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblUtility1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblRate1
            // 
            this.lblRate1.AutoSize = true;
            this.lblRate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate1.Location = new System.Drawing.Point(180, 3);
            this.lblRate1.Name = "lblRate1";
            this.lblRate1.Size = new System.Drawing.Size(33, 20);
            this.lblRate1.TabIndex = 0;
            this.lblRate1.Text = "W1";
            this.lblRate1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseClick);
            this.lblRate1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlRow_MouseDoubleClick);
            // 
            // lblMeterNo2
            // 
            this.lblMeterNo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeterNo2.Location = new System.Drawing.Point(238, 40);
            this.lblMeterNo2.Name = "lblMeterNo2";
            this.lblMeterNo2.Size = new System.Drawing.Size(102, 20);
            this.lblMeterNo2.TabIndex = 0;
            this.lblMeterNo2.Text = "12345678";
            this.lblMeterNo2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip.SetToolTip(this.lblMeterNo2, "Sewer meter number");
            // 
            // lblMeterNo1
            // 
            this.lblMeterNo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeterNo1.Location = new System.Drawing.Point(238, 20);
            this.lblMeterNo1.Name = "lblMeterNo1";
            this.lblMeterNo1.Size = new System.Drawing.Size(102, 20);
            this.lblMeterNo1.TabIndex = 0;
            this.lblMeterNo1.Text = "12345678";
            this.lblMeterNo1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip.SetToolTip(this.lblMeterNo1, "Water meter number");
            // 
            // lblServiceId
            // 
            this.lblServiceId.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceId.Location = new System.Drawing.Point(234, 0);
            this.lblServiceId.Name = "lblServiceId";
            this.lblServiceId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblServiceId.Size = new System.Drawing.Size(106, 20);
            this.lblServiceId.TabIndex = 0;
            this.lblServiceId.Text = "1995-0000";
            this.lblServiceId.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip.SetToolTip(this.lblServiceId, "Service ID");
            // 
            // lblService
            // 
            this.lblService.AutoSize = true;
            this.lblService.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblService.Location = new System.Drawing.Point(33, 67);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(61, 20);
            this.lblService.TabIndex = 0;
            this.lblService.Text = "Service";
            // 
            // lblServiceAddr
            // 
            this.lblServiceAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceAddr.Location = new System.Drawing.Point(3, 9);
            this.lblServiceAddr.Name = "lblServiceAddr";
            this.lblServiceAddr.Size = new System.Drawing.Size(225, 20);
            this.lblServiceAddr.TabIndex = 0;
            this.lblServiceAddr.Text = "123 N STREET";
            this.toolTip.SetToolTip(this.lblServiceAddr, "Service address");
            // 
            // btnClearFilters
            // 
            this.btnClearFilters.BackColor = System.Drawing.Color.Transparent;
            this.btnClearFilters.BackgroundImage = global::MDMS.Properties.Resources.icons8_clear_filters_32;
            this.btnClearFilters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClearFilters.FlatAppearance.BorderSize = 0;
            this.btnClearFilters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearFilters.Location = new System.Drawing.Point(1184, 6);
            this.btnClearFilters.Name = "btnClearFilters";
            this.btnClearFilters.Size = new System.Drawing.Size(28, 28);
            this.btnClearFilters.TabIndex = 11;
            this.btnClearFilters.TabStop = false;
            this.toolTip.SetToolTip(this.btnClearFilters, "Clear all search filters");
            this.btnClearFilters.UseVisualStyleBackColor = false;
            this.btnClearFilters.Click += new System.EventHandler(this.btnClearFilters_Click);
            // 
            // btnSaveNotes
            // 
            this.btnSaveNotes.BackColor = System.Drawing.SystemColors.HighlightText;
            this.btnSaveNotes.BackgroundImage = global::MDMS.Properties.Resources.icons8_save_32;
            this.btnSaveNotes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveNotes.FlatAppearance.BorderSize = 0;
            this.btnSaveNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveNotes.Location = new System.Drawing.Point(363, 91);
            this.btnSaveNotes.Name = "btnSaveNotes";
            this.btnSaveNotes.Size = new System.Drawing.Size(28, 28);
            this.btnSaveNotes.TabIndex = 11;
            this.btnSaveNotes.UseVisualStyleBackColor = false;
            this.btnSaveNotes.Click += new System.EventHandler(this.btnSaveNotes_Click);
            // 
            // btnEditNotes
            // 
            this.btnEditNotes.BackColor = System.Drawing.Color.Transparent;
            this.btnEditNotes.BackgroundImage = global::MDMS.Properties.Resources.icons8_edit_32;
            this.btnEditNotes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditNotes.FlatAppearance.BorderSize = 0;
            this.btnEditNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditNotes.Location = new System.Drawing.Point(366, 0);
            this.btnEditNotes.Name = "btnEditNotes";
            this.btnEditNotes.Size = new System.Drawing.Size(28, 28);
            this.btnEditNotes.TabIndex = 11;
            this.toolTip.SetToolTip(this.btnEditNotes, "Edit customer notes");
            this.btnEditNotes.UseVisualStyleBackColor = false;
            this.btnEditNotes.Click += new System.EventHandler(this.btnEditNotes_Click);
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.lblNotes);
            this.pnlNotes.Controls.Add(this.btnEditNotes);
            this.pnlNotes.Controls.Add(this.btnSaveNotes);
            this.pnlNotes.Controls.Add(this.rtbNotes);
            this.pnlNotes.Location = new System.Drawing.Point(929, 826);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(394, 122);
            this.pnlNotes.TabIndex = 13;
            // 
            // pnlServiceInfo
            // 
            this.pnlServiceInfo.Controls.Add(this.label1);
            this.pnlServiceInfo.Controls.Add(this.pnlServiceInfoBox);
            this.pnlServiceInfo.Location = new System.Drawing.Point(1368, 579);
            this.pnlServiceInfo.Name = "pnlServiceInfo";
            this.pnlServiceInfo.Size = new System.Drawing.Size(347, 263);
            this.pnlServiceInfo.TabIndex = 14;
            // 
            // pnlHistory
            // 
            this.pnlHistory.Controls.Add(this.btnEnlarge);
            this.pnlHistory.Controls.Add(this.dgvHistory);
            this.pnlHistory.Controls.Add(this.lblHistory);
            this.pnlHistory.Location = new System.Drawing.Point(12, 579);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.Size = new System.Drawing.Size(864, 372);
            this.pnlHistory.TabIndex = 15;
            // 
            // btnEnlarge
            // 
            this.btnEnlarge.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnlarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnlarge.Location = new System.Drawing.Point(750, 343);
            this.btnEnlarge.Name = "btnEnlarge";
            this.btnEnlarge.Size = new System.Drawing.Size(114, 26);
            this.btnEnlarge.TabIndex = 18;
            this.btnEnlarge.Text = "Enlarge";
            this.toolTip.SetToolTip(this.btnEnlarge, "Open usage history in another window");
            this.btnEnlarge.UseVisualStyleBackColor = false;
            this.btnEnlarge.Click += new System.EventHandler(this.btnEnlarge_Click);
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToResizeColumns = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.HiddenColumns = null;
            this.dgvHistory.Location = new System.Drawing.Point(0, 27);
            this.dgvHistory.MultiSelect = false;
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new System.Drawing.Size(864, 314);
            this.dgvHistory.TabIndex = 18;
            // 
            // pnlAccounts
            // 
            this.pnlAccounts.Controls.Add(this.btnRefresh);
            this.pnlAccounts.Controls.Add(this.btnShowInactive);
            this.pnlAccounts.Controls.Add(this.lblRecordCount);
            this.pnlAccounts.Controls.Add(this.dgvAccounts);
            this.pnlAccounts.Controls.Add(this.lblAccounts);
            this.pnlAccounts.Controls.Add(this.pnlFilters);
            this.pnlAccounts.Controls.Add(this.phtxtSearchAll);
            this.pnlAccounts.Controls.Add(this.btnClearFilters);
            this.pnlAccounts.Location = new System.Drawing.Point(12, 4);
            this.pnlAccounts.Name = "pnlAccounts";
            this.pnlAccounts.Size = new System.Drawing.Size(1703, 569);
            this.pnlAccounts.TabIndex = 16;
            // 
            // btnShowInactive
            // 
            this.btnShowInactive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnShowInactive.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowInactive.Location = new System.Drawing.Point(1589, 537);
            this.btnShowInactive.Name = "btnShowInactive";
            this.btnShowInactive.Size = new System.Drawing.Size(114, 26);
            this.btnShowInactive.TabIndex = 18;
            this.btnShowInactive.Text = "Show Inactive";
            this.toolTip.SetToolTip(this.btnShowInactive, "Toggle between types of accounts stored");
            this.btnShowInactive.UseVisualStyleBackColor = false;
            this.btnShowInactive.Click += new System.EventHandler(this.btnShowInactive_Click);
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.AutoSize = true;
            this.lblRecordCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecordCount.Location = new System.Drawing.Point(3, 537);
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblRecordCount.Size = new System.Drawing.Size(93, 18);
            this.lblRecordCount.TabIndex = 17;
            this.lblRecordCount.Text = "999 Records";
            // 
            // phtxtSearchAll
            // 
            this.phtxtSearchAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.phtxtSearchAll.ForeColor = System.Drawing.SystemColors.GrayText;
            this.phtxtSearchAll.IsLocked = false;
            this.phtxtSearchAll.Location = new System.Drawing.Point(524, 7);
            this.phtxtSearchAll.Name = "phtxtSearchAll";
            this.phtxtSearchAll.Placeholder = "Search All...";
            this.phtxtSearchAll.PlaceholderColor = System.Drawing.SystemColors.GrayText;
            this.phtxtSearchAll.Size = new System.Drawing.Size(654, 24);
            this.phtxtSearchAll.TabIndex = 10;
            this.phtxtSearchAll.TabStop = false;
            this.phtxtSearchAll.Text = "Search All...";
            this.toolTip.SetToolTip(this.phtxtSearchAll, "Search through all columns");
            this.phtxtSearchAll.TextChanged += new System.EventHandler(this.phtxtSearchAll_TextChanged);
            this.phtxtSearchAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFilter_KeyDown);
            // 
            // pnlContactInfo
            // 
            this.pnlContactInfo.Controls.Add(this.txtContact);
            this.pnlContactInfo.Controls.Add(this.lblContact);
            this.pnlContactInfo.Location = new System.Drawing.Point(929, 579);
            this.pnlContactInfo.Name = "pnlContactInfo";
            this.pnlContactInfo.Size = new System.Drawing.Size(397, 231);
            this.pnlContactInfo.TabIndex = 17;
            // 
            // txtContact
            // 
            this.txtContact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtContact.Location = new System.Drawing.Point(3, 27);
            this.txtContact.Name = "txtContact";
            this.txtContact.ReadOnly = true;
            this.txtContact.Size = new System.Drawing.Size(391, 201);
            this.txtContact.TabIndex = 3;
            this.txtContact.Text = "";
            // 
            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContact.Location = new System.Drawing.Point(3, 0);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(108, 24);
            this.lblContact.TabIndex = 2;
            this.lblContact.Text = "Contact Info";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.BackgroundImage = global::MDMS.Properties.Resources.icons8_backup_24;
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(1672, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 28);
            this.btnRefresh.TabIndex = 19;
            this.btnRefresh.TabStop = false;
            this.toolTip.SetToolTip(this.btnRefresh, "Clear all search filters");
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // FormAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1728, 951);
            this.Controls.Add(this.pnlContactInfo);
            this.Controls.Add(this.pnlAccounts);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlHistory);
            this.Controls.Add(this.pnlServiceInfo);
            this.Controls.Add(this.pnlNotes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAccounts";
            this.Text = "Accounts";
            this.Load += new System.EventHandler(this.Accounts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).EndInit();
            this.cmsAccounts.ResumeLayout(false);
            this.pnlServiceInfoBox.ResumeLayout(false);
            this.pnlServiceInfoBox.PerformLayout();
            this.pnlUtilities.ResumeLayout(false);
            this.pnlRow4.ResumeLayout(false);
            this.pnlRow4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService4)).EndInit();
            this.pnlRow3.ResumeLayout(false);
            this.pnlRow3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService3)).EndInit();
            this.pnlRow2.ResumeLayout(false);
            this.pnlRow2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService2)).EndInit();
            this.pnlRow1.ResumeLayout(false);
            this.pnlRow1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbService1)).EndInit();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.pnlServiceInfo.ResumeLayout(false);
            this.pnlServiceInfo.PerformLayout();
            this.pnlHistory.ResumeLayout(false);
            this.pnlHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.pnlAccounts.ResumeLayout(false);
            this.pnlAccounts.PerformLayout();
            this.pnlContactInfo.ResumeLayout(false);
            this.pnlContactInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvAccounts;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblAccounts;
        private System.Windows.Forms.Label lblHistory;
        private System.Windows.Forms.ContextMenuStrip cmsAccounts;
        private System.Windows.Forms.ToolStripMenuItem hideColumnToolStripMenuItem;
        private System.Windows.Forms.RichTextBox rtbNotes;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFilters;
        private PlaceholderTextBox phtxtSearchAll;
        private System.Windows.Forms.Button btnEditNotes;
        private System.Windows.Forms.Button btnSaveNotes;
        private System.Windows.Forms.Button btnClearFilters;
        private System.Windows.Forms.Panel pnlServiceInfoBox;
        private System.Windows.Forms.Label lblServiceAddr;
        private System.Windows.Forms.Label lblServiceId;
        private System.Windows.Forms.Label lblMeterNo1;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.Panel pnlUtilities;
        private System.Windows.Forms.Label lblRateCode;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel pnlNotes;
        private System.Windows.Forms.Panel pnlServiceInfo;
        private System.Windows.Forms.Panel pnlHistory;
        private System.Windows.Forms.Panel pnlAccounts;
        private System.Windows.Forms.ToolStripMenuItem unhideAllColumnsToolStripMenuItem;
        private System.Windows.Forms.Label lblRecordCount;
        private System.Windows.Forms.Button btnShowInactive;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.Label lblRate1;
        private System.Windows.Forms.Label lblUtility1;
        private System.Windows.Forms.PictureBox pbService1;
        private System.Windows.Forms.PictureBox pbStatus1;
        private System.Windows.Forms.Panel pnlRow1;
        private System.Windows.Forms.Label lblRate2;
        private System.Windows.Forms.Label lblUtility2;
        private System.Windows.Forms.PictureBox pbService2;
        private System.Windows.Forms.PictureBox pbStatus2;
        private System.Windows.Forms.Panel pnlRow2;
        private System.Windows.Forms.Label lblRate3;
        private System.Windows.Forms.Label lblUtility3;
        private System.Windows.Forms.PictureBox pbService3;
        private System.Windows.Forms.PictureBox pbStatus3;
        private System.Windows.Forms.Panel pnlRow3;
        private System.Windows.Forms.Label lblRate4;
        private System.Windows.Forms.Label lblUtility4;
        private System.Windows.Forms.PictureBox pbService4;
        private System.Windows.Forms.PictureBox pbStatus4;
        private System.Windows.Forms.Panel pnlRow4;
        private System.Windows.Forms.Label lblMeterNo2;
        private System.Windows.Forms.Panel pnlContactInfo;
        private System.Windows.Forms.RichTextBox txtContact;
        private System.Windows.Forms.Label lblContact;
        private UsageGridView dgvHistory;
        private System.Windows.Forms.Button btnEnlarge;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnRefresh;
    }
}

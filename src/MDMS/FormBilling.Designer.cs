namespace MDMS
{
    partial class FormBilling
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnEstimate;

        private System.Windows.Forms.Label lblReadingType;
        private System.Windows.Forms.RadioButton rbtnPhysical;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnPrintRoutes;
        private System.Windows.Forms.Button btnVerifyEdit;
        private System.Windows.Forms.Button btnCalcBills;
        private System.Windows.Forms.DataGridView dgvUpload;
        private System.Windows.Forms.Label lblDisplay;
        private System.Windows.Forms.Label lblErrorCount;
        private System.Windows.Forms.Label lblRoute;
        private System.Windows.Forms.PictureBox pbDisplay;
        private System.Windows.Forms.Button btnEstimateAllUpload;
        private System.Windows.Forms.ToolTip tooltip;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem penaltiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shutoffsToolStripMenuItem;
        private System.Windows.Forms.Button btnEstimateAll;
        private System.Windows.Forms.DataGridView dgvVerify;
        private System.Windows.Forms.Button btnDisposeErrors;
        private System.Windows.Forms.Button btnManualEntry;
        private System.Windows.Forms.ContextMenuStrip cmsTableFunctions;
        private System.Windows.Forms.ToolStripMenuItem removeRowToolStripMenuItem;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnLegend;
        private System.Windows.Forms.Panel pnlLegend;
        private System.Windows.Forms.Button btnManualUpload;
        private System.Windows.Forms.Button btnCloseBillCycle;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBilling));
            this.rbtnEstimate = new System.Windows.Forms.RadioButton();
            this.lblReadingType = new System.Windows.Forms.Label();
            this.rbtnPhysical = new System.Windows.Forms.RadioButton();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvUpload = new System.Windows.Forms.DataGridView();
            this.cmsTableFunctions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.lblRoute = new System.Windows.Forms.Label();
            this.btnEstimateAllUpload = new System.Windows.Forms.Button();
            this.pbDisplay = new System.Windows.Forms.PictureBox();
            this.btnPrintRoutes = new System.Windows.Forms.Button();
            this.btnCalcBills = new System.Windows.Forms.Button();
            this.btnVerifyEdit = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.btnDisposeErrors = new System.Windows.Forms.Button();
            this.btnManualEntry = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnLegend = new System.Windows.Forms.Button();
            this.btnCloseBillCycle = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.penaltiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shutoffsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEstimateAll = new System.Windows.Forms.Button();
            this.dgvVerify = new System.Windows.Forms.DataGridView();
            this.pnlLegend = new System.Windows.Forms.Panel();
            this.btnManualUpload = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).BeginInit();
            this.cmsTableFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVerify)).BeginInit();
            this.SuspendLayout();
            // 
            // rbtnEstimate
            // 
            this.rbtnEstimate.AutoSize = true;
            this.rbtnEstimate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnEstimate.Location = new System.Drawing.Point(208, 282);
            this.rbtnEstimate.Name = "rbtnEstimate";
            this.rbtnEstimate.Size = new System.Drawing.Size(90, 24);
            this.rbtnEstimate.TabIndex = 2;
            this.rbtnEstimate.Text = "Estimate";
            this.tooltip.SetToolTip(this.rbtnEstimate, "Estimate usage for this cycle");
            this.rbtnEstimate.UseVisualStyleBackColor = true;
            this.rbtnEstimate.CheckedChanged += new System.EventHandler(this.rbtnEstimate_CheckedChanged);
            // 
            // lblReadingType
            // 
            this.lblReadingType.AutoSize = true;
            this.lblReadingType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadingType.Location = new System.Drawing.Point(125, 238);
            this.lblReadingType.Name = "lblReadingType";
            this.lblReadingType.Size = new System.Drawing.Size(134, 24);
            this.lblReadingType.TabIndex = 999;
            this.lblReadingType.Text = "Reading Type:";
            this.tooltip.SetToolTip(this.lblReadingType, "The type of input for the account usages of this cycle");
            // 
            // rbtnPhysical
            // 
            this.rbtnPhysical.AutoSize = true;
            this.rbtnPhysical.Checked = true;
            this.rbtnPhysical.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnPhysical.Location = new System.Drawing.Point(92, 282);
            this.rbtnPhysical.Name = "rbtnPhysical";
            this.rbtnPhysical.Size = new System.Drawing.Size(84, 24);
            this.rbtnPhysical.TabIndex = 1;
            this.rbtnPhysical.TabStop = true;
            this.rbtnPhysical.Text = "Physical";
            this.tooltip.SetToolTip(this.rbtnPhysical, "Physical meter readings from a probe");
            this.rbtnPhysical.UseVisualStyleBackColor = true;
            this.rbtnPhysical.CheckedChanged += new System.EventHandler(this.rbtnPhysical_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(1640, 922);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 26);
            this.btnClose.TabIndex = 999;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvUpload
            // 
            this.dgvUpload.AllowUserToAddRows = false;
            this.dgvUpload.AllowUserToDeleteRows = false;
            this.dgvUpload.AllowUserToResizeRows = false;
            this.dgvUpload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUpload.Location = new System.Drawing.Point(451, 53);
            this.dgvUpload.Name = "dgvUpload";
            this.dgvUpload.Size = new System.Drawing.Size(1265, 846);
            this.dgvUpload.TabIndex = 4;
            this.dgvUpload.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpload_CellValueChanged);
            this.dgvUpload.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvAny_DataBindingComplete);
            this.dgvUpload.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvAny_RowPostPaint);
            // 
            // cmsTableFunctions
            // 
            this.cmsTableFunctions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeRowToolStripMenuItem});
            this.cmsTableFunctions.Name = "cmsTableFunctions";
            this.cmsTableFunctions.Size = new System.Drawing.Size(144, 26);
            // 
            // removeRowToolStripMenuItem
            // 
            this.removeRowToolStripMenuItem.Name = "removeRowToolStripMenuItem";
            this.removeRowToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.removeRowToolStripMenuItem.Text = "Remove Row";
            this.removeRowToolStripMenuItem.Click += new System.EventHandler(this.removeRowToolStripMenuItem_Click);
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplay.Location = new System.Drawing.Point(477, 26);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(160, 24);
            this.lblDisplay.TabIndex = 999;
            this.lblDisplay.Text = "View CSV Upload";
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorCount.Location = new System.Drawing.Point(1575, 901);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(141, 18);
            this.lblErrorCount.TabIndex = 999;
            this.lblErrorCount.Text = "Error Count: 0";
            this.lblErrorCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.tooltip.SetToolTip(this.lblErrorCount, "Errors are highlighted in red");
            // 
            // lblRoute
            // 
            this.lblRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoute.Location = new System.Drawing.Point(909, 32);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(447, 18);
            this.lblRoute.TabIndex = 999;
            this.lblRoute.Text = "Route: 1";
            this.lblRoute.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tooltip.SetToolTip(this.lblRoute, "Detected route numbers from data");
            // 
            // btnEstimateAllUpload
            // 
            this.btnEstimateAllUpload.BackColor = System.Drawing.SystemColors.Window;
            this.btnEstimateAllUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEstimateAllUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEstimateAllUpload.Location = new System.Drawing.Point(451, 905);
            this.btnEstimateAllUpload.Name = "btnEstimateAllUpload";
            this.btnEstimateAllUpload.Size = new System.Drawing.Size(186, 38);
            this.btnEstimateAllUpload.TabIndex = 999;
            this.btnEstimateAllUpload.TabStop = false;
            this.btnEstimateAllUpload.Text = "Estimate All Missing";
            this.btnEstimateAllUpload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnEstimateAllUpload, "Estimate only missing data");
            this.btnEstimateAllUpload.UseVisualStyleBackColor = false;
            this.btnEstimateAllUpload.Click += new System.EventHandler(this.btnEstimateAllUpload_Click);
            // 
            // pbDisplay
            // 
            this.pbDisplay.BackColor = System.Drawing.Color.Transparent;
            this.pbDisplay.Image = global::MDMS.Properties.Resources.icons8_upload_file_32;
            this.pbDisplay.Location = new System.Drawing.Point(451, 26);
            this.pbDisplay.Name = "pbDisplay";
            this.pbDisplay.Size = new System.Drawing.Size(24, 24);
            this.pbDisplay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDisplay.TabIndex = 5;
            this.pbDisplay.TabStop = false;
            // 
            // btnPrintRoutes
            // 
            this.btnPrintRoutes.BackColor = System.Drawing.SystemColors.Window;
            this.btnPrintRoutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintRoutes.Image = global::MDMS.Properties.Resources.icons8_pages_32;
            this.btnPrintRoutes.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintRoutes.Location = new System.Drawing.Point(112, 93);
            this.btnPrintRoutes.Name = "btnPrintRoutes";
            this.btnPrintRoutes.Size = new System.Drawing.Size(167, 38);
            this.btnPrintRoutes.TabIndex = 0;
            this.btnPrintRoutes.Text = "Print Route Sheets";
            this.btnPrintRoutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrintRoutes.UseVisualStyleBackColor = false;
            this.btnPrintRoutes.Click += new System.EventHandler(this.btnPrintRoutes_Click);
            // 
            // btnCalcBills
            // 
            this.btnCalcBills.BackColor = System.Drawing.SystemColors.Window;
            this.btnCalcBills.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalcBills.Image = global::MDMS.Properties.Resources.icons8_calculator_32;
            this.btnCalcBills.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCalcBills.Location = new System.Drawing.Point(112, 571);
            this.btnCalcBills.Name = "btnCalcBills";
            this.btnCalcBills.Size = new System.Drawing.Size(167, 38);
            this.btnCalcBills.TabIndex = 6;
            this.btnCalcBills.Text = "Calculate Bills";
            this.btnCalcBills.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnCalcBills, "Calculate the charge for each account and send to QuickBooks");
            this.btnCalcBills.UseVisualStyleBackColor = false;
            this.btnCalcBills.Click += new System.EventHandler(this.btnCalcBills_Click);
            // 
            // btnVerifyEdit
            // 
            this.btnVerifyEdit.BackColor = System.Drawing.SystemColors.Window;
            this.btnVerifyEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerifyEdit.Image = global::MDMS.Properties.Resources.icons8_edit_32;
            this.btnVerifyEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerifyEdit.Location = new System.Drawing.Point(112, 483);
            this.btnVerifyEdit.Name = "btnVerifyEdit";
            this.btnVerifyEdit.Size = new System.Drawing.Size(167, 38);
            this.btnVerifyEdit.TabIndex = 5;
            this.btnVerifyEdit.Text = "Verify && Edit";
            this.btnVerifyEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnVerifyEdit, "Preview the data before calculating bills");
            this.btnVerifyEdit.UseVisualStyleBackColor = false;
            this.btnVerifyEdit.Click += new System.EventHandler(this.btnVerifyEdit_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.SystemColors.Window;
            this.btnUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpload.Image = global::MDMS.Properties.Resources.icons8_upload_file_32;
            this.btnUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpload.Location = new System.Drawing.Point(112, 395);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(167, 38);
            this.btnUpload.TabIndex = 4;
            this.btnUpload.Text = "Upload CSV";
            this.btnUpload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnUpload, "Upload physical meter readings from probe");
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnDisposeErrors
            // 
            this.btnDisposeErrors.BackColor = System.Drawing.SystemColors.Window;
            this.btnDisposeErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisposeErrors.Image = global::MDMS.Properties.Resources.icons8_x_32;
            this.btnDisposeErrors.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDisposeErrors.Location = new System.Drawing.Point(112, 439);
            this.btnDisposeErrors.Name = "btnDisposeErrors";
            this.btnDisposeErrors.Size = new System.Drawing.Size(167, 38);
            this.btnDisposeErrors.TabIndex = 4;
            this.btnDisposeErrors.Text = "Dispose Errors";
            this.btnDisposeErrors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnDisposeErrors, "Remove errors from upload");
            this.btnDisposeErrors.UseVisualStyleBackColor = false;
            this.btnDisposeErrors.Click += new System.EventHandler(this.btnDisposeErrors_Click);
            // 
            // btnManualEntry
            // 
            this.btnManualEntry.BackColor = System.Drawing.SystemColors.Window;
            this.btnManualEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManualEntry.Image = global::MDMS.Properties.Resources.icons8_edit_32;
            this.btnManualEntry.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnManualEntry.Location = new System.Drawing.Point(913, 905);
            this.btnManualEntry.Name = "btnManualEntry";
            this.btnManualEntry.Size = new System.Drawing.Size(167, 38);
            this.btnManualEntry.TabIndex = 999;
            this.btnManualEntry.TabStop = false;
            this.btnManualEntry.Text = "Add Manual Entry";
            this.btnManualEntry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnManualEntry, "Enter manually read data into Upload");
            this.btnManualEntry.UseVisualStyleBackColor = false;
            this.btnManualEntry.Click += new System.EventHandler(this.btnManualEntry_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.Window;
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Image = global::MDMS.Properties.Resources.icons8_cancel_32;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.Location = new System.Drawing.Point(1086, 905);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(112, 38);
            this.btnClear.TabIndex = 999;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Clear All";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnClear, "Reset this progress");
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnLegend
            // 
            this.btnLegend.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLegend.Location = new System.Drawing.Point(1631, 26);
            this.btnLegend.Name = "btnLegend";
            this.btnLegend.Size = new System.Drawing.Size(85, 26);
            this.btnLegend.TabIndex = 999;
            this.btnLegend.TabStop = false;
            this.btnLegend.Text = "Legend";
            this.tooltip.SetToolTip(this.btnLegend, "View or change color codes");
            this.btnLegend.UseVisualStyleBackColor = true;
            this.btnLegend.Click += new System.EventHandler(this.btnLegend_Click);
            // 
            // btnCloseBillCycle
            // 
            this.btnCloseBillCycle.BackColor = System.Drawing.SystemColors.Window;
            this.btnCloseBillCycle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseBillCycle.Image = global::MDMS.Properties.Resources.icons8_status_32;
            this.btnCloseBillCycle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCloseBillCycle.Location = new System.Drawing.Point(112, 861);
            this.btnCloseBillCycle.Name = "btnCloseBillCycle";
            this.btnCloseBillCycle.Size = new System.Drawing.Size(167, 38);
            this.btnCloseBillCycle.TabIndex = 1000;
            this.btnCloseBillCycle.Text = "Close Bill Cycle";
            this.btnCloseBillCycle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltip.SetToolTip(this.btnCloseBillCycle, "Calculate the charge for each account and send to QuickBooks");
            this.btnCloseBillCycle.UseVisualStyleBackColor = false;
            this.btnCloseBillCycle.Click += new System.EventHandler(this.btnCloseBillCycle_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.penaltiesToolStripMenuItem,
            this.interestToolStripMenuItem,
            this.shutoffsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1884, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "msBilling";
            this.menuStrip1.Visible = false;
            // 
            // penaltiesToolStripMenuItem
            // 
            this.penaltiesToolStripMenuItem.Name = "penaltiesToolStripMenuItem";
            this.penaltiesToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.penaltiesToolStripMenuItem.Text = "Penalties";
            // 
            // interestToolStripMenuItem
            // 
            this.interestToolStripMenuItem.Name = "interestToolStripMenuItem";
            this.interestToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.interestToolStripMenuItem.Text = "Interest";
            // 
            // shutoffsToolStripMenuItem
            // 
            this.shutoffsToolStripMenuItem.Name = "shutoffsToolStripMenuItem";
            this.shutoffsToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.shutoffsToolStripMenuItem.Text = "Shutoffs";
            // 
            // btnEstimateAll
            // 
            this.btnEstimateAll.BackColor = System.Drawing.SystemColors.Window;
            this.btnEstimateAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEstimateAll.Image = global::MDMS.Properties.Resources.icons8_calculator_32;
            this.btnEstimateAll.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEstimateAll.Location = new System.Drawing.Point(112, 395);
            this.btnEstimateAll.Name = "btnEstimateAll";
            this.btnEstimateAll.Size = new System.Drawing.Size(167, 38);
            this.btnEstimateAll.TabIndex = 3;
            this.btnEstimateAll.Text = "Estimate All";
            this.btnEstimateAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEstimateAll.UseVisualStyleBackColor = false;
            this.btnEstimateAll.Click += new System.EventHandler(this.btnEstimateAll_Click);
            // 
            // dgvVerify
            // 
            this.dgvVerify.AllowUserToAddRows = false;
            this.dgvVerify.AllowUserToDeleteRows = false;
            this.dgvVerify.AllowUserToResizeRows = false;
            this.dgvVerify.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVerify.ContextMenuStrip = this.cmsTableFunctions;
            this.dgvVerify.Location = new System.Drawing.Point(451, 53);
            this.dgvVerify.Name = "dgvVerify";
            this.dgvVerify.ReadOnly = true;
            this.dgvVerify.Size = new System.Drawing.Size(1265, 846);
            this.dgvVerify.TabIndex = 8;
            this.dgvVerify.TabStop = false;
            this.dgvVerify.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVerify_CellDoubleClick);
            this.dgvVerify.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvVerify_CellFormatting);
            this.dgvVerify.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVerify_CellValueChanged);
            this.dgvVerify.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvAny_DataBindingComplete);
            this.dgvVerify.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvAny_RowPostPaint);
            this.dgvVerify.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvVerify_MouseDown);
            // 
            // pnlLegend
            // 
            this.pnlLegend.Location = new System.Drawing.Point(1611, 30);
            this.pnlLegend.Name = "pnlLegend";
            this.pnlLegend.Size = new System.Drawing.Size(20, 20);
            this.pnlLegend.TabIndex = 999;
            // 
            // btnManualUpload
            // 
            this.btnManualUpload.BackColor = System.Drawing.SystemColors.Window;
            this.btnManualUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManualUpload.Image = global::MDMS.Properties.Resources.icons8_edit_32;
            this.btnManualUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnManualUpload.Location = new System.Drawing.Point(112, 351);
            this.btnManualUpload.Name = "btnManualUpload";
            this.btnManualUpload.Size = new System.Drawing.Size(167, 38);
            this.btnManualUpload.TabIndex = 3;
            this.btnManualUpload.Text = "Manual Entries";
            this.btnManualUpload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnManualUpload.UseVisualStyleBackColor = false;
            this.btnManualUpload.Click += new System.EventHandler(this.btnManualUpload_Click);
            // 
            // FormBilling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1728, 951);
            this.Controls.Add(this.btnCloseBillCycle);
            this.Controls.Add(this.pnlLegend);
            this.Controls.Add(this.btnLegend);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.dgvVerify);
            this.Controls.Add(this.pbDisplay);
            this.Controls.Add(this.dgvUpload);
            this.Controls.Add(this.btnPrintRoutes);
            this.Controls.Add(this.btnCalcBills);
            this.Controls.Add(this.btnDisposeErrors);
            this.Controls.Add(this.btnManualEntry);
            this.Controls.Add(this.btnVerifyEdit);
            this.Controls.Add(this.btnEstimateAllUpload);
            this.Controls.Add(this.btnManualUpload);
            this.Controls.Add(this.btnEstimateAll);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblRoute);
            this.Controls.Add(this.lblErrorCount);
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.lblReadingType);
            this.Controls.Add(this.rbtnPhysical);
            this.Controls.Add(this.rbtnEstimate);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormBilling";
            this.Text = "Billing";
            this.Load += new System.EventHandler(this.Billing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpload)).EndInit();
            this.cmsTableFunctions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVerify)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.ComponentModel.IContainer components;
    }
}

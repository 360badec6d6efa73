namespace MDMS
{
    partial class FormAcctHistory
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAcctHistory));
            this.lblAcctNo = new System.Windows.Forms.Label();
            this.dgvHistory = new MDMS.UsageGridView();
            this.pnlServiceInfo = new System.Windows.Forms.Panel();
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblServiceId = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRateCode = new System.Windows.Forms.Label();
            this.pnlServiceInfoBox = new System.Windows.Forms.Panel();
            this.lblMeterNo2 = new System.Windows.Forms.Label();
            this.lblMeterNo1 = new System.Windows.Forms.Label();
            this.lblServiceAddr = new System.Windows.Forms.Label();
            this.lblService = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.pnlServiceInfo.SuspendLayout();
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
            this.pnlServiceInfoBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAcctNo
            // 
            this.lblAcctNo.AutoSize = true;
            this.lblAcctNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAcctNo.Location = new System.Drawing.Point(8, 15);
            this.lblAcctNo.Name = "lblAcctNo";
            this.lblAcctNo.Size = new System.Drawing.Size(165, 24);
            this.lblAcctNo.TabIndex = 3;
            this.lblAcctNo.Text = "Account #: 000100";
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToResizeColumns = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHistory.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvHistory.HiddenColumns = null;
            this.dgvHistory.Location = new System.Drawing.Point(12, 188);
            this.dgvHistory.MultiSelect = false;
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new System.Drawing.Size(920, 481);
            this.dgvHistory.TabIndex = 4;
            // 
            // pnlServiceInfo
            // 
            this.pnlServiceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlServiceInfo.Controls.Add(this.pnlUtilities);
            this.pnlServiceInfo.Controls.Add(this.lblStatus);
            this.pnlServiceInfo.Controls.Add(this.lblServiceId);
            this.pnlServiceInfo.Controls.Add(this.label1);
            this.pnlServiceInfo.Controls.Add(this.lblRateCode);
            this.pnlServiceInfo.Controls.Add(this.pnlServiceInfoBox);
            this.pnlServiceInfo.Controls.Add(this.lblService);
            this.pnlServiceInfo.Location = new System.Drawing.Point(302, 9);
            this.pnlServiceInfo.Name = "pnlServiceInfo";
            this.pnlServiceInfo.Size = new System.Drawing.Size(630, 173);
            this.pnlServiceInfo.TabIndex = 15;
            // 
            // pnlUtilities
            // 
            this.pnlUtilities.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUtilities.Controls.Add(this.pnlRow4);
            this.pnlUtilities.Controls.Add(this.pnlRow3);
            this.pnlUtilities.Controls.Add(this.pnlRow2);
            this.pnlUtilities.Controls.Add(this.pnlRow1);
            this.pnlUtilities.Location = new System.Drawing.Point(281, 33);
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
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(567, 10);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(56, 20);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Status";
            // 
            // lblServiceId
            // 
            this.lblServiceId.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceId.Location = new System.Drawing.Point(169, 10);
            this.lblServiceId.Name = "lblServiceId";
            this.lblServiceId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblServiceId.Size = new System.Drawing.Size(106, 20);
            this.lblServiceId.TabIndex = 0;
            this.lblServiceId.Text = "1995-0000";
            this.lblServiceId.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            // lblRateCode
            // 
            this.lblRateCode.AutoSize = true;
            this.lblRateCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRateCode.Location = new System.Drawing.Point(461, 10);
            this.lblRateCode.Name = "lblRateCode";
            this.lblRateCode.Size = new System.Drawing.Size(86, 20);
            this.lblRateCode.TabIndex = 0;
            this.lblRateCode.Text = "Rate Code";
            // 
            // pnlServiceInfoBox
            // 
            this.pnlServiceInfoBox.BackColor = System.Drawing.Color.White;
            this.pnlServiceInfoBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlServiceInfoBox.Controls.Add(this.lblMeterNo2);
            this.pnlServiceInfoBox.Controls.Add(this.lblMeterNo1);
            this.pnlServiceInfoBox.Controls.Add(this.lblServiceAddr);
            this.pnlServiceInfoBox.Location = new System.Drawing.Point(7, 33);
            this.pnlServiceInfoBox.Name = "pnlServiceInfoBox";
            this.pnlServiceInfoBox.Size = new System.Drawing.Size(621, 139);
            this.pnlServiceInfoBox.TabIndex = 12;
            // 
            // lblMeterNo2
            // 
            this.lblMeterNo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeterNo2.Location = new System.Drawing.Point(165, 42);
            this.lblMeterNo2.Name = "lblMeterNo2";
            this.lblMeterNo2.Size = new System.Drawing.Size(102, 20);
            this.lblMeterNo2.TabIndex = 0;
            this.lblMeterNo2.Text = "12345678";
            this.lblMeterNo2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMeterNo1
            // 
            this.lblMeterNo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeterNo1.Location = new System.Drawing.Point(165, 10);
            this.lblMeterNo1.Name = "lblMeterNo1";
            this.lblMeterNo1.Size = new System.Drawing.Size(102, 20);
            this.lblMeterNo1.TabIndex = 0;
            this.lblMeterNo1.Text = "12345678";
            this.lblMeterNo1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblServiceAddr
            // 
            this.lblServiceAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceAddr.Location = new System.Drawing.Point(3, 109);
            this.lblServiceAddr.Name = "lblServiceAddr";
            this.lblServiceAddr.Size = new System.Drawing.Size(264, 20);
            this.lblServiceAddr.TabIndex = 0;
            this.lblServiceAddr.Text = "123 N STREET";
            // 
            // lblService
            // 
            this.lblService.AutoSize = true;
            this.lblService.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblService.Location = new System.Drawing.Point(316, 10);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(61, 20);
            this.lblService.TabIndex = 0;
            this.lblService.Text = "Service";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(12, 149);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(83, 24);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Last First";
            // 
            // FormAcctHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(944, 681);
            this.Controls.Add(this.pnlServiceInfo);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblAcctNo);
            this.Controls.Add(this.dgvHistory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormAcctHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Account History";
            this.Load += new System.EventHandler(this.AcctHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.pnlServiceInfo.ResumeLayout(false);
            this.pnlServiceInfo.PerformLayout();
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
            this.pnlServiceInfoBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblAcctNo;
        private UsageGridView dgvHistory;
        private System.Windows.Forms.Panel pnlServiceInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlServiceInfoBox;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblRateCode;
        private System.Windows.Forms.Panel pnlUtilities;
        private System.Windows.Forms.Panel pnlRow4;
        private System.Windows.Forms.PictureBox pbStatus4;
        private System.Windows.Forms.PictureBox pbService4;
        private System.Windows.Forms.Label lblUtility4;
        private System.Windows.Forms.Label lblRate4;
        private System.Windows.Forms.Panel pnlRow3;
        private System.Windows.Forms.PictureBox pbStatus3;
        private System.Windows.Forms.PictureBox pbService3;
        private System.Windows.Forms.Label lblUtility3;
        private System.Windows.Forms.Label lblRate3;
        private System.Windows.Forms.Panel pnlRow2;
        private System.Windows.Forms.PictureBox pbStatus2;
        private System.Windows.Forms.PictureBox pbService2;
        private System.Windows.Forms.Label lblUtility2;
        private System.Windows.Forms.Label lblRate2;
        private System.Windows.Forms.Panel pnlRow1;
        private System.Windows.Forms.PictureBox pbStatus1;
        private System.Windows.Forms.PictureBox pbService1;
        private System.Windows.Forms.Label lblUtility1;
        private System.Windows.Forms.Label lblRate1;
        private System.Windows.Forms.Label lblMeterNo2;
        private System.Windows.Forms.Label lblMeterNo1;
        private System.Windows.Forms.Label lblServiceId;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.Label lblServiceAddr;
        private System.Windows.Forms.Label lblName;
    }
}

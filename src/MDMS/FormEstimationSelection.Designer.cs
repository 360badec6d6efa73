using System.Drawing;

namespace MDMS
{
	partial class FormEstimationSelection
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
			this.lblSelectRoutes = new System.Windows.Forms.Label();
			this.msEstimate = new System.Windows.Forms.MenuStrip();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ddRange = new System.Windows.Forms.ComboBox();
			this.lblDateRange = new System.Windows.Forms.Label();
			this.txtStartDate = new System.Windows.Forms.TextBox();
			this.txtEndDate = new System.Windows.Forms.TextBox();
			this.lblHyphen = new System.Windows.Forms.Label();
			this.btnCalculate = new System.Windows.Forms.Button();
			this.txtReadDate = new System.Windows.Forms.MaskedTextBox();
			this.lblReadDate = new System.Windows.Forms.Label();
			this.lblAdjust = new System.Windows.Forms.Label();
			this.txtAdjust = new System.Windows.Forms.TextBox();
			this.lblPercentSign = new System.Windows.Forms.Label();
			this.pnlRoutes = new MDMS.RouteSelectionPanel();
			this.btnOkay = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.msEstimate.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSelectRoutes
			// 
			this.lblSelectRoutes.AutoSize = true;
			this.lblSelectRoutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSelectRoutes.Location = new System.Drawing.Point(12, 43);
			this.lblSelectRoutes.Name = "lblSelectRoutes";
			this.lblSelectRoutes.Size = new System.Drawing.Size(126, 24);
			this.lblSelectRoutes.TabIndex = 3;
			this.lblSelectRoutes.Text = "Select Routes";
			this.toolTip.SetToolTip(this.lblSelectRoutes, "Select routes to estimate usages for");
			// 
			// msEstimate
			// 
			this.msEstimate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
			this.msEstimate.Location = new System.Drawing.Point(0, 0);
			this.msEstimate.Name = "msEstimate";
			this.msEstimate.Size = new System.Drawing.Size(556, 24);
			this.msEstimate.TabIndex = 4;
			this.msEstimate.Text = "menuStrip1";
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Image = global::MDMS.Properties.Resources.icons8_settings_32;
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
			this.optionsToolStripMenuItem.Text = "Options";
			// 
			// ddRange
			// 
			this.ddRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ddRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ddRange.FormattingEnabled = true;
			this.ddRange.Items.AddRange(new object[] {
            "Last 4 years",
            "Last 5 years",
            "Last 6 years"});
			this.ddRange.Location = new System.Drawing.Point(293, 70);
			this.ddRange.Name = "ddRange";
			this.ddRange.Size = new System.Drawing.Size(207, 26);
			this.ddRange.TabIndex = 5;
			// 
			// lblDateRange
			// 
			this.lblDateRange.AutoSize = true;
			this.lblDateRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDateRange.Location = new System.Drawing.Point(342, 44);
			this.lblDateRange.Name = "lblDateRange";
			this.lblDateRange.Size = new System.Drawing.Size(109, 24);
			this.lblDateRange.TabIndex = 3;
			this.lblDateRange.Text = "Date Range";
			this.lblDateRange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip.SetToolTip(this.lblDateRange, "How far back to look when calculating estimates");
			// 
			// txtStartDate
			// 
			this.txtStartDate.Enabled = false;
			this.txtStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtStartDate.Location = new System.Drawing.Point(293, 102);
			this.txtStartDate.Name = "txtStartDate";
			this.txtStartDate.Size = new System.Drawing.Size(90, 24);
			this.txtStartDate.TabIndex = 6;
			this.txtStartDate.Text = "01/01/2022";
			this.txtStartDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtEndDate
			// 
			this.txtEndDate.Enabled = false;
			this.txtEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtEndDate.Location = new System.Drawing.Point(410, 102);
			this.txtEndDate.Name = "txtEndDate";
			this.txtEndDate.Size = new System.Drawing.Size(90, 24);
			this.txtEndDate.TabIndex = 6;
			this.txtEndDate.Text = "01/01/2025";
			this.txtEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblHyphen
			// 
			this.lblHyphen.AutoSize = true;
			this.lblHyphen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHyphen.Location = new System.Drawing.Point(389, 103);
			this.lblHyphen.Name = "lblHyphen";
			this.lblHyphen.Size = new System.Drawing.Size(16, 24);
			this.lblHyphen.TabIndex = 3;
			this.lblHyphen.Text = "-";
			// 
			// btnCalculate
			// 
			this.btnCalculate.BackColor = System.Drawing.SystemColors.Window;
			this.btnCalculate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCalculate.Image = global::MDMS.Properties.Resources.icons8_calculator_32;
			this.btnCalculate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnCalculate.Location = new System.Drawing.Point(311, 322);
			this.btnCalculate.Name = "btnCalculate";
			this.btnCalculate.Size = new System.Drawing.Size(179, 40);
			this.btnCalculate.TabIndex = 7;
			this.btnCalculate.Text = "Calculate Estimates";
			this.btnCalculate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.btnCalculate, "Preview the bills before sending invoices to QuickBooks");
			this.btnCalculate.UseVisualStyleBackColor = false;
			this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
			// 
			// txtReadDate
			// 
			this.txtReadDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtReadDate.Location = new System.Drawing.Point(328, 185);
			this.txtReadDate.Mask = "00/00/0000";
			this.txtReadDate.Name = "txtReadDate";
			this.txtReadDate.Size = new System.Drawing.Size(144, 26);
			this.txtReadDate.TabIndex = 9;
			this.txtReadDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtReadDate.ValidatingType = typeof(System.DateTime);
			// 
			// lblReadDate
			// 
			this.lblReadDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblReadDate.Location = new System.Drawing.Point(346, 159);
			this.lblReadDate.Name = "lblReadDate";
			this.lblReadDate.Size = new System.Drawing.Size(103, 23);
			this.lblReadDate.TabIndex = 10;
			this.lblReadDate.Text = "Read Date";
			this.lblReadDate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip.SetToolTip(this.lblReadDate, "What date these estimates will show in usage history");
			// 
			// lblAdjust
			// 
			this.lblAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAdjust.Location = new System.Drawing.Point(289, 245);
			this.lblAdjust.Name = "lblAdjust";
			this.lblAdjust.Size = new System.Drawing.Size(211, 23);
			this.lblAdjust.TabIndex = 10;
			this.lblAdjust.Text = "Adjustment Factor";
			this.lblAdjust.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip.SetToolTip(this.lblAdjust, "Estimation buffering.\r\nIncrease estimations by X% or decreases by X% if negative" +
					" value entered");
			// 
			// txtAdjust
			// 
			this.txtAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAdjust.Location = new System.Drawing.Point(346, 271);
			this.txtAdjust.Name = "txtAdjust";
			this.txtAdjust.Size = new System.Drawing.Size(103, 26);
			this.txtAdjust.TabIndex = 11;
			this.txtAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblPercentSign
			// 
			this.lblPercentSign.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPercentSign.Location = new System.Drawing.Point(450, 273);
			this.lblPercentSign.Name = "lblPercentSign";
			this.lblPercentSign.Size = new System.Drawing.Size(40, 23);
			this.lblPercentSign.TabIndex = 10;
			this.lblPercentSign.Text = "%";
			// 
			// pnlRoutes
			// 
			this.pnlRoutes.Location = new System.Drawing.Point(16, 69);
			this.pnlRoutes.Name = "pnlRoutes";
			this.pnlRoutes.Size = new System.Drawing.Size(148, 220);
			this.pnlRoutes.TabIndex = 8;
			// 
			// btnOkay
			// 
			this.btnOkay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOkay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOkay.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOkay.Location = new System.Drawing.Point(377, 325);
			this.btnOkay.Name = "btnOkay";
			this.btnOkay.Size = new System.Drawing.Size(59, 37);
			this.btnOkay.TabIndex = 7;
			this.btnOkay.Text = "OK";
			this.btnOkay.UseVisualStyleBackColor = false;
			this.btnOkay.Visible = false;
			this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
			// 
			// FormEstimationSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(556, 374);
			this.Controls.Add(this.txtAdjust);
			this.Controls.Add(this.lblPercentSign);
			this.Controls.Add(this.lblAdjust);
			this.Controls.Add(this.lblReadDate);
			this.Controls.Add(this.txtReadDate);
			this.Controls.Add(this.pnlRoutes);
			this.Controls.Add(this.btnCalculate);
			this.Controls.Add(this.txtEndDate);
			this.Controls.Add(this.txtStartDate);
			this.Controls.Add(this.ddRange);
			this.Controls.Add(this.lblHyphen);
			this.Controls.Add(this.lblDateRange);
			this.Controls.Add(this.lblSelectRoutes);
			this.Controls.Add(this.msEstimate);
			this.Controls.Add(this.btnOkay);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MainMenuStrip = this.msEstimate;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEstimationSelection";
			this.Text = "Estimate Options";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormEstimationSelection_Load);
			this.msEstimate.ResumeLayout(false);
			this.msEstimate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Label lblSelectRoutes;
		private System.Windows.Forms.MenuStrip msEstimate;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ComboBox ddRange;
		private System.Windows.Forms.Label lblDateRange;
		private System.Windows.Forms.TextBox txtStartDate;
		private System.Windows.Forms.TextBox txtEndDate;
		private System.Windows.Forms.Label lblHyphen;
		private System.Windows.Forms.Button btnCalculate;
		private RouteSelectionPanel pnlRoutes;
		private System.Windows.Forms.MaskedTextBox txtReadDate;
		private System.Windows.Forms.Label lblReadDate;
		private System.Windows.Forms.Label lblAdjust;
		private System.Windows.Forms.TextBox txtAdjust;
		private System.Windows.Forms.Label lblPercentSign;
		private System.Windows.Forms.Button btnOkay;
		private System.Windows.Forms.ToolTip toolTip;
	}
}

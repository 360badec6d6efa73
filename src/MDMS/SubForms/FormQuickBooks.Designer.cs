namespace MDMS.SubForms
{
    partial class FormQuickBooks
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuickBooks));
            this.lblSelectRoutes = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlRoutes = new MDMS.RouteSelectionPanel();
            this.cbMerge = new System.Windows.Forms.CheckBox();
            this.btnInit = new System.Windows.Forms.Button();
            this.btnValidateCustomers = new System.Windows.Forms.Button();
            this.lblValidate = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelectRoutes
            // 
            this.lblSelectRoutes.AutoSize = true;
            this.lblSelectRoutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectRoutes.Location = new System.Drawing.Point(3, 0);
            this.lblSelectRoutes.Name = "lblSelectRoutes";
            this.lblSelectRoutes.Size = new System.Drawing.Size(126, 24);
            this.lblSelectRoutes.TabIndex = 5;
            this.lblSelectRoutes.Text = "Select Routes";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pnlRoutes);
            this.panel1.Controls.Add(this.cbMerge);
            this.panel1.Controls.Add(this.btnInit);
            this.panel1.Controls.Add(this.btnValidateCustomers);
            this.panel1.Controls.Add(this.lblSelectRoutes);
            this.panel1.Location = new System.Drawing.Point(12, 39);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(180, 396);
            this.panel1.TabIndex = 6;
            // 
            // pnlRoutes
            // 
            this.pnlRoutes.Location = new System.Drawing.Point(7, 26);
            this.pnlRoutes.Name = "pnlRoutes";
            this.pnlRoutes.Size = new System.Drawing.Size(148, 220);
            this.pnlRoutes.TabIndex = 7;
            // 
            // cbMerge
            // 
            this.cbMerge.AutoSize = true;
            this.cbMerge.Checked = true;
            this.cbMerge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMerge.Enabled = false;
            this.cbMerge.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMerge.Location = new System.Drawing.Point(20, 327);
            this.cbMerge.Name = "cbMerge";
            this.cbMerge.Size = new System.Drawing.Size(135, 22);
            this.cbMerge.TabIndex = 7;
            this.cbMerge.Text = "Merge Accounts";
            this.toolTip.SetToolTip(this.cbMerge, resources.GetString("cbMerge.ToolTip"));
            this.cbMerge.UseVisualStyleBackColor = true;
            // 
            // btnInit
            // 
            this.btnInit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnInit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInit.Location = new System.Drawing.Point(7, 355);
            this.btnInit.Name = "btnInit";
            this.btnInit.Size = new System.Drawing.Size(148, 36);
            this.btnInit.TabIndex = 6;
            this.btnInit.Text = "Initialize";
            this.btnInit.UseVisualStyleBackColor = true;
            this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // btnValidateCustomers
            // 
            this.btnValidateCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnValidateCustomers.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidateCustomers.Location = new System.Drawing.Point(7, 253);
            this.btnValidateCustomers.Name = "btnValidateCustomers";
            this.btnValidateCustomers.Size = new System.Drawing.Size(148, 36);
            this.btnValidateCustomers.TabIndex = 6;
            this.btnValidateCustomers.Text = "Validate";
            this.btnValidateCustomers.UseVisualStyleBackColor = true;
            this.btnValidateCustomers.Click += new System.EventHandler(this.btnValidateCustomers_Click);
            // 
            // lblValidate
            // 
            this.lblValidate.AutoSize = true;
            this.lblValidate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValidate.Location = new System.Drawing.Point(16, 13);
            this.lblValidate.Name = "lblValidate";
            this.lblValidate.Size = new System.Drawing.Size(172, 24);
            this.lblValidate.TabIndex = 5;
            this.lblValidate.Text = "Validate Customers";
            // 
            // FormQuickBooks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 447);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblValidate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuickBooks";
            this.Text = "QuickBooks Options";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormQuickBooks_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSelectRoutes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnValidateCustomers;
        private System.Windows.Forms.Label lblValidate;
        private System.Windows.Forms.Button btnInit;
        private System.Windows.Forms.CheckBox cbMerge;
        private System.Windows.Forms.ToolTip toolTip;
        private MDMS.RouteSelectionPanel pnlRoutes;
    }
}

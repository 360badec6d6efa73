namespace MDMS
{
    partial class FormPrintRoutes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSelectRoutes;
        private System.Windows.Forms.Label lblSelectService;
        private System.Windows.Forms.Panel pnlServiceBoxes;
        private System.Windows.Forms.Button btnPrintPreview;
        private RouteSelectionPanel pnlRouteBoxes;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintRoutes));
            this.lblSelectRoutes = new System.Windows.Forms.Label();
            this.lblSelectService = new System.Windows.Forms.Label();
            this.pnlServiceBoxes = new System.Windows.Forms.Panel();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.pnlRouteBoxes = new MDMS.RouteSelectionPanel();
            this.SuspendLayout();
            // 
            // lblSelectRoutes
            // 
            this.lblSelectRoutes.AutoSize = true;
            this.lblSelectRoutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectRoutes.Location = new System.Drawing.Point(12, 9);
            this.lblSelectRoutes.Name = "lblSelectRoutes";
            this.lblSelectRoutes.Size = new System.Drawing.Size(126, 24);
            this.lblSelectRoutes.TabIndex = 1;
            this.lblSelectRoutes.Text = "Select Routes";
            // 
            // lblSelectService
            // 
            this.lblSelectService.AutoSize = true;
            this.lblSelectService.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectService.Location = new System.Drawing.Point(198, 9);
            this.lblSelectService.Name = "lblSelectService";
            this.lblSelectService.Size = new System.Drawing.Size(130, 24);
            this.lblSelectService.TabIndex = 1;
            this.lblSelectService.Text = "Select Service";
            // 
            // pnlServiceBoxes
            // 
            this.pnlServiceBoxes.AutoScroll = true;
            this.pnlServiceBoxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlServiceBoxes.Location = new System.Drawing.Point(202, 36);
            this.pnlServiceBoxes.Name = "pnlServiceBoxes";
            this.pnlServiceBoxes.Size = new System.Drawing.Size(148, 193);
            this.pnlServiceBoxes.TabIndex = 0;
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.BackColor = System.Drawing.SystemColors.Window;
            this.btnPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintPreview.Image = global::MDMS.Properties.Resources.icons8_print_32;
            this.btnPrintPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintPreview.Location = new System.Drawing.Point(216, 241);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(134, 34);
            this.btnPrintPreview.TabIndex = 4;
            this.btnPrintPreview.Text = "Print Preview";
            this.btnPrintPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrintPreview.UseVisualStyleBackColor = false;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // pnlRouteBoxes
            // 
            this.pnlRouteBoxes.Location = new System.Drawing.Point(16, 35);
            this.pnlRouteBoxes.Name = "pnlRouteBoxes";
            this.pnlRouteBoxes.Size = new System.Drawing.Size(148, 193);
            this.pnlRouteBoxes.TabIndex = 5;
            // 
            // FormPrintRoutes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(362, 287);
            this.Controls.Add(this.pnlRouteBoxes);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.lblSelectService);
            this.Controls.Add(this.lblSelectRoutes);
            this.Controls.Add(this.pnlServiceBoxes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintRoutes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Route Sheets";
            this.Load += new System.EventHandler(this.PrintRoutes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

namespace MDMS.SubForms
{
    partial class FormViewTable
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
            this.dgvTable = new System.Windows.Forms.DataGridView();
            this.ddColumns = new System.Windows.Forms.ComboBox();
            this.lblColumn = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblEquals = new System.Windows.Forms.Label();
            this.lblRecords = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.archiveRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtFilter = new MDMS.PlaceholderTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTable
            // 
            this.dgvTable.AllowUserToAddRows = false;
            this.dgvTable.AllowUserToDeleteRows = false;
            this.dgvTable.AllowUserToOrderColumns = true;
            this.dgvTable.AllowUserToResizeRows = false;
            this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable.ContextMenuStrip = this.contextMenuStrip;
            this.dgvTable.Location = new System.Drawing.Point(12, 12);
            this.dgvTable.Name = "dgvTable";
            this.dgvTable.ReadOnly = true;
            this.dgvTable.Size = new System.Drawing.Size(920, 615);
            this.dgvTable.TabIndex = 0;
            this.dgvTable.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvTable_RowPostPaint);
            this.dgvTable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvTable_MouseDown);
            // 
            // ddColumns
            // 
            this.ddColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddColumns.FormattingEnabled = true;
            this.ddColumns.Location = new System.Drawing.Point(62, 651);
            this.ddColumns.Name = "ddColumns";
            this.ddColumns.Size = new System.Drawing.Size(164, 26);
            this.ddColumns.TabIndex = 1;
            // 
            // lblColumn
            // 
            this.lblColumn.AutoSize = true;
            this.lblColumn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumn.Location = new System.Drawing.Point(62, 630);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(64, 18);
            this.lblColumn.TabIndex = 2;
            this.lblColumn.Text = "Column:";
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilter.Location = new System.Drawing.Point(12, 654);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(44, 18);
            this.lblFilter.TabIndex = 2;
            this.lblFilter.Text = "Filter:";
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValue.Location = new System.Drawing.Point(268, 630);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(48, 18);
            this.lblValue.TabIndex = 2;
            this.lblValue.Text = "Value:";
            // 
            // lblEquals
            // 
            this.lblEquals.AutoSize = true;
            this.lblEquals.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEquals.Location = new System.Drawing.Point(240, 652);
            this.lblEquals.Name = "lblEquals";
            this.lblEquals.Size = new System.Drawing.Size(21, 24);
            this.lblEquals.TabIndex = 2;
            this.lblEquals.Text = "=";
            // 
            // lblRecords
            // 
            this.lblRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecords.Location = new System.Drawing.Point(832, 630);
            this.lblRecords.Name = "lblRecords";
            this.lblRecords.Size = new System.Drawing.Size(100, 23);
            this.lblRecords.TabIndex = 4;
            this.lblRecords.Text = "999";
            this.lblRecords.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip.SetToolTip(this.lblRecords, "Record count");
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archiveRowToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(141, 26);
            // 
            // archiveRowToolStripMenuItem
            // 
            this.archiveRowToolStripMenuItem.Name = "archiveRowToolStripMenuItem";
            this.archiveRowToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.archiveRowToolStripMenuItem.Text = "Archive Row";
            this.archiveRowToolStripMenuItem.Click += new System.EventHandler(this.archiveRowToolStripMenuItem_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilter.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtFilter.IsLocked = false;
            this.txtFilter.Location = new System.Drawing.Point(271, 651);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Placeholder = "Filter";
            this.txtFilter.PlaceholderColor = System.Drawing.SystemColors.GrayText;
            this.txtFilter.Size = new System.Drawing.Size(164, 24);
            this.txtFilter.TabIndex = 3;
            this.txtFilter.Text = "Filter";
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // FormViewTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 681);
            this.Controls.Add(this.lblRecords);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.lblEquals);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.ddColumns);
            this.Controls.Add(this.dgvTable);
            this.Name = "FormViewTable";
            this.Text = "View Table";
            this.Load += new System.EventHandler(this.FormViewTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvTable;
        private System.Windows.Forms.ComboBox ddColumns;
        private System.Windows.Forms.Label lblColumn;
        private System.Windows.Forms.Label lblFilter;
        private MDMS.PlaceholderTextBox txtFilter;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblEquals;
        private System.Windows.Forms.Label lblRecords;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem archiveRowToolStripMenuItem;
    }
}

namespace MDMS
{
  partial class FormPreviewBills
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
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.dgvBills = new System.Windows.Forms.DataGridView();
      this.btnHistory = new System.Windows.Forms.Button();
      this.lblNotes = new System.Windows.Forms.Label();
      this.rtbNotes = new System.Windows.Forms.RichTextBox();
      this.dgvTransactions = new System.Windows.Forms.DataGridView();
      this.lblPostDate = new System.Windows.Forms.Label();
      this.txtPostDate = new System.Windows.Forms.TextBox();
      this.lblDueDate = new System.Windows.Forms.Label();
      this.txtDueDate = new System.Windows.Forms.TextBox();
      this.lblAcctNo = new System.Windows.Forms.Label();
      this.lblServId = new System.Windows.Forms.Label();
      this.btnPost = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.lblName = new System.Windows.Forms.Label();
      this.lblTotal = new System.Windows.Forms.Label();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).BeginInit();
      this.SuspendLayout();
      // 
      // dgvBills
      // 
      this.dgvBills.AllowUserToAddRows = false;
      this.dgvBills.AllowUserToDeleteRows = false;
      this.dgvBills.AllowUserToResizeColumns = false;
      this.dgvBills.AllowUserToResizeRows = false;
      this.dgvBills.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvBills.Location = new System.Drawing.Point(12, 12);
      this.dgvBills.MultiSelect = false;
      this.dgvBills.Name = "dgvBills";
      this.dgvBills.ReadOnly = true;
      this.dgvBills.RowHeadersVisible = false;
      this.dgvBills.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvBills.Size = new System.Drawing.Size(1224, 559);
      this.dgvBills.TabIndex = 0;
      this.dgvBills.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvBills_CellFormatting);
      this.dgvBills.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvBills_DataBindingComplete);
      this.dgvBills.SelectionChanged += new System.EventHandler(this.dgvBills_SelectionChanged);
      // 
      // btnHistory
      // 
      this.btnHistory.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnHistory.Location = new System.Drawing.Point(1149, 572);
      this.btnHistory.Name = "btnHistory";
      this.btnHistory.Size = new System.Drawing.Size(87, 28);
      this.btnHistory.TabIndex = 19;
      this.btnHistory.TabStop = false;
      this.btnHistory.Text = "History";
      this.toolTip.SetToolTip(this.btnHistory, "View usage history of account");
      this.btnHistory.UseVisualStyleBackColor = false;
      this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
      // 
      // lblNotes
      // 
      this.lblNotes.AutoSize = true;
      this.lblNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblNotes.Location = new System.Drawing.Point(12, 682);
      this.lblNotes.Name = "lblNotes";
      this.lblNotes.Size = new System.Drawing.Size(59, 24);
      this.lblNotes.TabIndex = 2;
      this.lblNotes.Text = "Notes";
      // 
      // rtbNotes
      // 
      this.rtbNotes.BackColor = System.Drawing.Color.WhiteSmoke;
      this.rtbNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.rtbNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rtbNotes.Location = new System.Drawing.Point(12, 709);
      this.rtbNotes.Name = "rtbNotes";
      this.rtbNotes.ReadOnly = true;
      this.rtbNotes.Size = new System.Drawing.Size(347, 170);
      this.rtbNotes.TabIndex = 5;
      this.rtbNotes.TabStop = false;
      this.rtbNotes.Text = "";
      this.toolTip.SetToolTip(this.rtbNotes, "Customer notes");
      // 
      // dgvTransactions
      // 
      this.dgvTransactions.AllowUserToAddRows = false;
      this.dgvTransactions.AllowUserToDeleteRows = false;
      this.dgvTransactions.AllowUserToResizeColumns = false;
      this.dgvTransactions.AllowUserToResizeRows = false;
      this.dgvTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvTransactions.Location = new System.Drawing.Point(403, 709);
      this.dgvTransactions.MultiSelect = false;
      this.dgvTransactions.Name = "dgvTransactions";
      this.dgvTransactions.ReadOnly = true;
      this.dgvTransactions.RowHeadersVisible = false;
      this.dgvTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvTransactions.Size = new System.Drawing.Size(833, 170);
      this.dgvTransactions.TabIndex = 20;
      // 
      // lblPostDate
      // 
      this.lblPostDate.AutoSize = true;
      this.lblPostDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblPostDate.Location = new System.Drawing.Point(400, 641);
      this.lblPostDate.Name = "lblPostDate";
      this.lblPostDate.Size = new System.Drawing.Size(78, 18);
      this.lblPostDate.TabIndex = 21;
      this.lblPostDate.Text = "Post Date:";
      // 
      // txtPostDate
      // 
      this.txtPostDate.Enabled = false;
      this.txtPostDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtPostDate.Location = new System.Drawing.Point(484, 637);
      this.txtPostDate.Name = "txtPostDate";
      this.txtPostDate.Size = new System.Drawing.Size(121, 26);
      this.txtPostDate.TabIndex = 22;
      this.txtPostDate.TabStop = false;
      this.txtPostDate.Text = "1/1/1999";
      this.txtPostDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // lblDueDate
      // 
      this.lblDueDate.AutoSize = true;
      this.lblDueDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDueDate.Location = new System.Drawing.Point(400, 673);
      this.lblDueDate.Name = "lblDueDate";
      this.lblDueDate.Size = new System.Drawing.Size(74, 18);
      this.lblDueDate.TabIndex = 21;
      this.lblDueDate.Text = "Due Date:";
      // 
      // txtDueDate
      // 
      this.txtDueDate.Enabled = false;
      this.txtDueDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDueDate.Location = new System.Drawing.Point(484, 669);
      this.txtDueDate.Name = "txtDueDate";
      this.txtDueDate.Size = new System.Drawing.Size(121, 26);
      this.txtDueDate.TabIndex = 22;
      this.txtDueDate.TabStop = false;
      this.txtDueDate.Text = "1/1/1999";
      this.txtDueDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // lblAcctNo
      // 
      this.lblAcctNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAcctNo.Location = new System.Drawing.Point(1092, 637);
      this.lblAcctNo.Name = "lblAcctNo";
      this.lblAcctNo.Size = new System.Drawing.Size(144, 24);
      this.lblAcctNo.TabIndex = 21;
      this.lblAcctNo.Text = "000100";
      this.lblAcctNo.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.toolTip.SetToolTip(this.lblAcctNo, "Account number");
      // 
      // lblServId
      // 
      this.lblServId.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblServId.Location = new System.Drawing.Point(1092, 669);
      this.lblServId.Name = "lblServId";
      this.lblServId.Size = new System.Drawing.Size(144, 24);
      this.lblServId.TabIndex = 21;
      this.lblServId.Text = "1995-00";
      this.lblServId.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.toolTip.SetToolTip(this.lblServId, "Service ID");
      // 
      // btnPost
      // 
      this.btnPost.BackColor = System.Drawing.Color.Gainsboro;
      this.btnPost.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnPost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnPost.Location = new System.Drawing.Point(1056, 885);
      this.btnPost.Name = "btnPost";
      this.btnPost.Size = new System.Drawing.Size(87, 28);
      this.btnPost.TabIndex = 19;
      this.btnPost.TabStop = false;
      this.btnPost.Text = "Post";
      this.toolTip.SetToolTip(this.btnPost, "Send invoices to QuickBooks");
      this.btnPost.UseVisualStyleBackColor = false;
      this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
      // 
      // btnOk
      // 
      this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnOk.Location = new System.Drawing.Point(1149, 885);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(87, 28);
      this.btnOk.TabIndex = 19;
      this.btnOk.TabStop = false;
      this.btnOk.Text = "Cancel";
      this.toolTip.SetToolTip(this.btnOk, "Exit without sending bills to QuickBooks");
      this.btnOk.UseVisualStyleBackColor = false;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // lblName
      // 
      this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblName.Location = new System.Drawing.Point(611, 669);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(475, 24);
      this.lblName.TabIndex = 21;
      this.lblName.Text = "Last First";
      this.lblName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.toolTip.SetToolTip(this.lblName, "Last, First");
      // 
      // lblTotal
      // 
      this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTotal.Location = new System.Drawing.Point(399, 882);
      this.lblTotal.Name = "lblTotal";
      this.lblTotal.Size = new System.Drawing.Size(144, 24);
      this.lblTotal.TabIndex = 21;
      this.lblTotal.Text = "Total: 00.00";
      // 
      // FormPreviewBills
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1248, 924);
      this.Controls.Add(this.txtDueDate);
      this.Controls.Add(this.lblDueDate);
      this.Controls.Add(this.txtPostDate);
      this.Controls.Add(this.lblPostDate);
      this.Controls.Add(this.lblTotal);
      this.Controls.Add(this.lblServId);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.lblAcctNo);
      this.Controls.Add(this.dgvTransactions);
      this.Controls.Add(this.lblNotes);
      this.Controls.Add(this.rtbNotes);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnPost);
      this.Controls.Add(this.btnHistory);
      this.Controls.Add(this.dgvBills);
      this.Name = "FormPreviewBills";
      this.Text = "Calculate Bills";
      this.Load += new System.EventHandler(this.FormPreviewBills_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.DataGridView dgvBills;
    private System.Windows.Forms.Button btnHistory;
    private System.Windows.Forms.Label lblNotes;
    private System.Windows.Forms.RichTextBox rtbNotes;
    private System.Windows.Forms.DataGridView dgvTransactions;
    private System.Windows.Forms.Label lblPostDate;
    private System.Windows.Forms.TextBox txtPostDate;
    private System.Windows.Forms.Label lblDueDate;
    private System.Windows.Forms.TextBox txtDueDate;
    private System.Windows.Forms.Label lblAcctNo;
    private System.Windows.Forms.Label lblServId;
    private System.Windows.Forms.Button btnPost;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblTotal;
    private System.Windows.Forms.ToolTip toolTip;
  }
}

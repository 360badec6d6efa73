/*
 * Collects transaction, posting and due dates, prices every row of a supplied reading table, and
 * opens a bill preview with the result. The Load handler fills in default dates. The Calculate
 * click checks the dates, disables the owning FormBilling's Calc button and calls CalculateBills.
 * CalculateBills reads active rate codes through QueryAllRateCodes, adds a CHARGE to each row,
 * records usage through BillCycle and removes rows whose accounts BillCycle reports as duplicates.
 * The form must be shown with a FormBilling as its Owner, because the click handler casts Owner to
 * that type and shows the preview under it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace MDMS
{
    public class FormCalcBills : Form
    {
        /// <summary>
        /// Reading rows to bill; CalculateBills reads ACCT_NO, DIFF, SERV_ID, ROUTE_NO, CUR_DATE,
        /// DATE, UTILITY, RATE_CODE, METER_NO, MASTER_MET, CUR_READ and READING from each row.
        /// </summary>
        private DataTable editData;

        public FormCalcBills(DataTable editData)
        {
            InitializeComponent();
            this.editData = editData;
        }

        private void FormCalcBills_Load(object sender, EventArgs e)
        {
            // The transaction date box is disabled in the designer, so it always keeps today's
            // date. The due date defaults to 25 days after today, so a 03/10/2024 start gives
            // 04/04/2024.
            txtTransDate.Text = DateTime.Now.Date.ToString("MM/dd/yyyy");
            txtPostDate.Text = DateTime.Now.Date.ToString("MM/dd/yyyy");
            txtDueDate.Text = DateTime.Now.Date.AddDays(25).ToString("MM/dd/yyyy");

            // Queued with BeginInvoke so the select-all runs after Load has returned, leaving the
            // post date highlighted and ready to be typed over.
            BeginInvoke((MethodInvoker)(() => { this.txtPostDate.SelectAll(); }));
        }
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // Index 0 holds the transaction date, 1 the post date and 2 the due date;
            // CalculateBills and FormPreviewBills both rely on this order.
            DateTime[] dateArr = new DateTime[3];

            // Check if dates are valid and year is greater than 1995
            if (
                !DateTime.TryParse(txtTransDate.Text, out dateArr[0]) ||
                !DateTime.TryParse(txtPostDate.Text, out dateArr[1]) ||
                !DateTime.TryParse(txtDueDate.Text,  out dateArr[2]) ||
                dateArr[0].Year <= 1995 || dateArr[1].Year <= 1995 || dateArr[2].Year <= 1995
            )
            {
                // Reached on an incomplete mask such as "03/  /2024", which TryParse rejects, or
                // on any year up to 1995, such as 12/31/1995.
                MessageBox.Show("One or more invalid dates!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Disable the Calc button on FormBilling
            (this.Owner as FormBilling).DisableCalcButton();

            // Calculate bills and fill the DataTable with accounts
            DataTable newRawData = this.CalculateBills(dateArr);
            
            // A null result means the duplicate check returned null. The form closes without a
            // preview, and this handler does not re-enable the owner's Calc button.
            if (newRawData == null)
            {
                this.Close();
                return;
            }
            
            // Create and show new FormPreviewBills with the new DataTable
            var previewBills = new FormPreviewBills(newRawData, dateArr, false);
            // The preview is owned by this form's Owner, so it stays open after this form closes
            // below.
            previewBills.Center(this);
            previewBills.Show(this.Owner);

            // Close the FormCalcBills form
            this.Close();
        }

        private DataTable CalculateBills(DateTime[] dates)
        {
            // editData is the caller's table, not a copy, so the CHARGE column and the row
            // deletions below also change the DataTable that was passed into the constructor.
            // Columns.Add throws if CHARGE already exists, so this runs only once per table.
            editData.Columns.Add("CHARGE", typeof(float));

            // The rate codes are loaded once, before the loop, instead of with one query per row.
            var allRateCodes = QueryAllRateCodes();

            foreach (DataRow row in editData.Rows)
            {
                // If the account is missing from the active rate codes, the allRateCodes indexer
                // throws KeyNotFoundException. A DIFF that is empty or not an integer leaves usage
                // at 0.
                string accountNo = row["ACCT_NO"].ToString();

                // Use usage value from the DIFF column
                _ = int.TryParse(row["DIFF"].ToString(), out int usage);

                // Create the invoice
                var invoice = new Invoice
                (
                    row["SERV_ID"].ToString(), accountNo, "AC",
                    row["ROUTE_NO"].ToString(),
                    dates[0], dates[1], dates[2],
                    allRateCodes[accountNo],
                    null, null, usage
                );

                // Dates that fail to parse are left as DateTime.MinValue.
                _ = DateTime.TryParse(row["CUR_DATE"].ToString(), out DateTime curDate);
                _ = DateTime.TryParse(row["DATE"].ToString(), out DateTime oldDate);

                BillCycle.AddUsageRow(
                    row["UTILITY"].ToString(), row["SERV_ID"].ToString(),
                    accountNo, row["RATE_CODE"].ToString(),
                    usage.ToString(), usage.ToString(),
                    row["METER_NO"].ToString(), row["MASTER_MET"].ToString(),
                    row["CUR_READ"].ToString(), row["READING"].ToString(),
                    BillCycle.GetCycle(), dates[0], curDate, oldDate
                );

                // Stored in the float CHARGE column that was added above.
                row["CHARGE"] = invoice.Amount;
            }

            // Check for duplicates and remove from DataTable
            var duplicates = BillCycle.CheckForDuplicates();
            // Returning null here skips StoreUsageTable, so no usage is stored for this run.
            if (duplicates == null) return null;

            if (duplicates.Count > 0)
            {
                for (int counter = 0; counter < editData.Rows.Count; counter++)
                {
                    // Matches on the account number alone, so every row for a duplicated account
                    // is removed.
                    if (duplicates.Contains(editData.Rows[counter]["ACCT_NO"].ToString()))
                    {
                        editData.Rows[counter].Delete();
                    }
                }
                // Commits the Delete calls so the marked rows leave the table before it is
                // returned.
                editData.AcceptChanges();
            }

            // Runs only after the duplicate check succeeds.
            BillCycle.StoreUsageTable();
            return editData;
        }


        /// <summary>
        /// Maps each active account number to all of its rate codes, in reader order. For example,
        /// two ACTIVE rows for account 100, with codes R1 and R2, yield 100 → [R1, R2].
        /// </summary>
        private Dictionary<string, List<string>> QueryAllRateCodes()
        {
            Dictionary<string, List<string>> rateCodesDict = new Dictionary<string, List<string>>();

            string sqlQuery = "SELECT ACCT_NO, RATE_CODE FROM utilityImport WHERE SERV_STAT = 'ACTIVE'";

            using (SqlConnection sqlConn = new SqlConnection(DatabaseHelper.connectionString))
            using (SqlCommand command = new SqlCommand(sqlQuery, sqlConn))
            {
                sqlConn.Open();

                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        string accountNo = reader["ACCT_NO"].ToString();
                        string rateCode = reader["RATE_CODE"].ToString();

                        // The first row for an account creates its list; later rows append to it.
                        if (!rateCodesDict.ContainsKey(accountNo))
                            rateCodesDict[accountNo] = new List<string>();

                        rateCodesDict[accountNo].Add(rateCode);
                    }
            }

            return rateCodesDict;
        }

        #region DATATEXTBOX
        /// <summary>
        /// Shared Enter handler for the post and due date boxes. The select-all is deferred so it
        /// runs after focus handling finishes.
        /// </summary>
        private void txtAny_Enter(object sender, EventArgs e)
        {
            var txt = sender as MaskedTextBox;
            txt.BeginInvoke((MethodInvoker)(() => { txt.SelectAll(); }));
        }
        #endregion


        #region DESIGN
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when disposing is true, not during finalization.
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
            this.lblPostDate = new System.Windows.Forms.Label();
            this.lblTransDate = new System.Windows.Forms.Label();
            this.lblDueDate = new System.Windows.Forms.Label();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.txtTransDate = new System.Windows.Forms.MaskedTextBox();
            this.txtPostDate = new System.Windows.Forms.MaskedTextBox();
            this.txtDueDate = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            //
            // lblPostDate
            //
            this.lblPostDate.AutoSize = true;
            this.lblPostDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F,System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPostDate.Location = new System.Drawing.Point(199, 40);
            this.lblPostDate.Name = "lblPostDate";
            this.lblPostDate.Size = new System.Drawing.Size(78, 18);
            this.lblPostDate.TabIndex = 1;
            this.lblPostDate.Text = "Post Date:";
            //
            // lblTransDate
            //
            this.lblTransDate.AutoSize = true;
            this.lblTransDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F,System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransDate.Location = new System.Drawing.Point(53, 40);
            this.lblTransDate.Name = "lblTransDate";
            this.lblTransDate.Size = new System.Drawing.Size(85, 18);
            this.lblTransDate.TabIndex = 1;
            this.lblTransDate.Text = "Trans Date:";
            //
            // lblDueDate
            //
            this.lblDueDate.AutoSize = true;
            this.lblDueDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDueDate.Location = new System.Drawing.Point(345, 40);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(74, 18);
            this.lblDueDate.TabIndex = 1;
            this.lblDueDate.Text = "Due Date:";
            //
            // btnCalculate
            //
            this.btnCalculate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F,System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculate.Location = new System.Drawing.Point(222, 122);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(97, 33);
            this.btnCalculate.TabIndex = 3;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            //
            // txtTransDate
            //
            this.txtTransDate.Enabled = false;
            this.txtTransDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F,System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTransDate.Location = new System.Drawing.Point(56, 61);
            this.txtTransDate.Mask = "00/00/0000";
            this.txtTransDate.Name = "txtTransDate";
            this.txtTransDate.Size = new System.Drawing.Size(140, 26);
            this.txtTransDate.TabIndex = 0;
            this.txtTransDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTransDate.ValidatingType = typeof(System.DateTime);
            //
            // txtPostDate
            //
            this.txtPostDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPostDate.Location = new System.Drawing.Point(202, 61);
            this.txtPostDate.Mask = "00/00/0000";
            this.txtPostDate.Name = "txtPostDate";
            this.txtPostDate.Size = new System.Drawing.Size(140, 26);
            this.txtPostDate.TabIndex = 1;
            this.txtPostDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPostDate.ValidatingType = typeof(System.DateTime);
            this.txtPostDate.Enter += new System.EventHandler(this.txtAny_Enter);
            //
            // txtDueDate
            //
            this.txtDueDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F,System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDueDate.Location = new System.Drawing.Point(348, 61);
            this.txtDueDate.Mask = "00/00/0000";
            this.txtDueDate.Name = "txtDueDate";
            this.txtDueDate.Size = new System.Drawing.Size(140, 26);
            this.txtDueDate.TabIndex = 2;
            this.txtDueDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDueDate.ValidatingType = typeof(System.DateTime);
            this.txtDueDate.Enter += new System.EventHandler(this.txtAny_Enter);
            //
            // FormCalcBills
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 158);
            this.Controls.Add(this.txtDueDate);
            this.Controls.Add(this.txtPostDate);
            this.Controls.Add(this.txtTransDate);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblDueDate);
            this.Controls.Add(this.lblTransDate);
            this.Controls.Add(this.lblPostDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalcBills";
            this.Text = "Bill Settings";
            this.Load += new System.EventHandler(this.FormCalcBills_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls; the text boxes use a 00/00/0000 mask and are parsed in
        /// btnCalculate_Click.
        /// </summary>
        private System.Windows.Forms.Label lblPostDate;
        private System.Windows.Forms.Label lblTransDate;
        private System.Windows.Forms.Label lblDueDate;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.MaskedTextBox txtTransDate;
        private System.Windows.Forms.MaskedTextBox txtPostDate;
        private System.Windows.Forms.MaskedTextBox txtDueDate;

        #endregion
    }
}

/*
 * Drives one billing cycle through two paths that share the same grids and state. On the physical
 * path a CSV or manual table is loaded into uploadedData, ProcessData looks up each meter and
 * marks unknown, blank or inactive rows, and the user may dispose those rows. On the estimate path
 * EstimateAll fills uploadedData from Estimator.QueryMonthlyEstimateData instead. Verify & Edit
 * then builds editData from the detected routes, and the helper methods fill in usage, flags and
 * error counts. Calculate Bills goes ahead only when errorCount is zero and UnreadRows is empty,
 * and Clear All resets every field for a new cycle.
 */
using MDMS.Billing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace MDMS
{
    public partial class FormBilling : Form
    {
        /// <summary>
        /// Billing usage estimation tool instance
        /// </summary>
        Estimator estimator;
        /// <summary>
        /// Data from uploaded CSV readings
        /// </summary>
        DataTable uploadedData;
        /// <summary>
        /// Data for verification and reading entries
        /// </summary>
        DataTable editData;
        /// <summary>
        /// List of rows with empty readings
        /// </summary>
        public List<DataGridViewRow> UnreadRows { get; set; } = new List<DataGridViewRow>();
        /// <summary>
        /// The setter only replaces the field; it does not rebind dgvVerify to the new table.
        /// </summary>
        public DataTable EditData { get => editData; set => editData = value; }

        /// <summary>
        /// Cache to hold selected row
        /// </summary>
        int selectedRowIndex = -1;
        /// <summary>
        /// Cache for error count
        /// </summary>
        int errorCount;
        /// <summary>
        /// Flag to check if usage has been estimated
        /// </summary>
        bool isEstimated;
        /// <summary>
        /// Flag to check if the estimation selection dialog has been shown
        /// </summary>
        bool hasShownEstDialog;

        public FormBilling()
        {
            // InitializeComponent must run first, because InitControls sets properties on the
            // controls it creates.
            InitializeComponent();
            InitControls();
        }

        private void Billing_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Generic estimation selection dialog handler
        /// </summary>
        /// <param name="calcAll">True if calculating for all accounts, false if estimating missing accounts only</param>
        void TryEstimateDialog(bool calcAll = false)
        {
            // After the first showing, later calls return at once, so the selection dialog appears
            // at most once per cycle.
            if (hasShownEstDialog)
            {
                return;
            }
            // The flag is set before the dialog opens, so a dialog that is closed without a choice
            // is still not shown again.
            hasShownEstDialog = true;

            var estimateDialog = new FormEstimationSelection(calcAll)
            {
                Owner = this,
            };
            estimateDialog.Center(this);
            // Mono's ShowDialog makes the active top-level window the Owner; set it back
            estimateDialog.Load += (s, e) => estimateDialog.Owner = this;
            estimateDialog.ShowDialog();
            // ShowDialog does not dispose a form when it closes, so it is disposed here.
            estimateDialog.Dispose();
        }

        /// <summary>
        /// Opens a dialog for estimation selection
        /// </summary>
        private void btnEstimateAll_Click(object sender, EventArgs e)
        {
            // calcAll is true here, unlike the other two callers, which leave the default of
            // false.
            TryEstimateDialog(true);
        }

        /// <summary>
        /// Estimate all missing account usages
        /// </summary>
        private void btnEstimateAllUpload_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so EstimateAllMissing runs only after it closes or was skipped
            // as already shown.
            TryEstimateDialog();
            estimator.EstimateAllMissing(48);
            // The button is hidden again once missing rows have been handled; MarkRow shows it
            // whenever it finds an empty reading.
            btnEstimateAllUpload.Visible = false;
        }

        /// <summary>
        /// Estimate an account's usage on a double click
        /// </summary>
        private void dgvVerify_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on a header gives index -1 and holds no cell.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var cell = dgvVerify.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Only cells that read ESTIMATE react, which is the text MarkRow writes into empty
            // READING cells. ToUpper makes the match case-insensitive.
            if (cell != null && cell.Value != null && cell.Value.ToString().ToUpper().Equals("ESTIMATE"))
            {
                TryEstimateDialog();
                estimator.EstimateSingle(cell.OwningRow, 48, false);
            }
        }

        /// <summary>
        /// Disable the calculation button
        /// </summary>
        public void DisableCalcButton()
        {
            // Clear All is revealed together, so the user can start a fresh cycle.
            btnCalcBills.Enabled = false;
            btnClear.Visible = true;
        }

        #region events

        /// <summary>
        /// Handle clicking the estimated reading radio button
        /// </summary>
        private void rbtnEstimate_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio handlers set each other. Assigning a value that Checked already holds
            // raises no event, so the pair settles after one round instead of looping.
            rbtnPhysical.Checked = !rbtnEstimate.Checked;
            bool value = rbtnEstimate.Checked;
            btnUpload.Visible = !value;
            btnManualUpload.Visible = !value;
            btnEstimateAll.Visible = value;
            // In estimate mode the upload grid cannot be edited, and only the Estimate All button
            // is offered.
            dgvUpload.ReadOnly = value;
        }

        /// <summary>
        /// Handle clicking the physical reading radio button
        /// </summary>
        private void rbtnPhysical_CheckedChanged(object sender, EventArgs e)
        {
            rbtnEstimate.Checked = !rbtnPhysical.Checked;
        }

        /// <summary>
        /// Handle clicking verify & edit
        /// </summary>
        private void btnVerifyEdit_Click(object sender, EventArgs e)
        {
            // The handler is unhooked because binding and MarkRow write to DIFF, FLAG, PREDICTED
            // and READING cells, and those writes would otherwise run the edit logic. Both exits
            // hook it back.
            dgvVerify.CellValueChanged -= dgvVerify_CellValueChanged;
            List<string> routes = DetectRoutes();
            // With no rows left, e.g. once every uploaded row was disposed as an error, there is
            // nothing to verify.
            if (routes.Count == 0)
            {
                dgvVerify.CellValueChanged += dgvVerify_CellValueChanged;
                MessageBox.Show("There are no readings to verify.", "Verify & Edit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A fresh Estimator is built on each verify; MarkRow and the double-click estimate use
            // it.
            estimator = new Estimator(this);

            btnCalcBills.Enabled = true;
            btnVerifyEdit.Enabled = false;
            dgvUpload.Visible = false;
            dgvVerify.Visible = true;
            btnManualEntry.Visible = false;
            pbDisplay.Image = Properties.Resources.icons8_edit_32;
            lblDisplay.Text = "Verify && Edit Readings";
            string allRoutes = "";
            foreach (string route in routes)
            {
                allRoutes += route + ", ";
            }
            // This removes the trailing ", " left by the loop. For routes {"3","7"} the text goes
            // from "3, 7, " to "3, 7".
            allRoutes = allRoutes.Substring(0, allRoutes.Length - 2);
            lblRoute.Text = "Route: " + allRoutes;
            lblRoute.Visible = true;
            // Lets the labels repaint before the slower route query and row marking start.
            Application.DoEvents();

            // LoadCsvVerify binds editData and adds the DIFF, FLAG and PREDICTED columns.
            // VerificationDgvFormat names those columns, so it must run after it.
            LoadCsvVerify(routes);
            VerificationDgvFormat();

            dgvVerify.CellValueChanged += dgvVerify_CellValueChanged;
        }

        /// <summary>
        /// Handle clicking the calculate bills button
        /// </summary>
        private void btnCalcBills_Click(object sender, EventArgs e)
        {
            if (errorCount > 0)
            {
                MessageBox.Show("Please remove all errors before attempting to calculate.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (UnreadRows.Count > 0)
            {
                MessageBox.Show("Please enter/estimate empty readings before attempting to calculate.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // AcceptChanges commits cell edits and removes rows that Remove Row marked as deleted,
            // before FormCalcBills receives the table.
            editData.AcceptChanges();
            var calcForm = new FormCalcBills(editData)
            {
                Owner = this,
            };
            calcForm.Center(this);
            calcForm.Load += (s, e) => calcForm.Owner = this;
            calcForm.ShowDialog();
            calcForm.Dispose();
        }

        /// <summary>
        /// Show route sheets in a new form
        /// </summary>
        private void btnPrintRoutes_Click(object sender, EventArgs e)
        {
            var routesPrint = new FormPrintRoutes()
            {
                Owner = this,
            };
            routesPrint.Center(this);
            // Shown non-modally and owned by this form, so the user can keep working while the
            // route sheets are open.
            routesPrint.Show();
        }


        /// <summary>
        /// Reset instance variables for another cycle of data
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            InitControls();
            // The estimator is dropped; btnVerifyEdit_Click builds a new one when it is next
            // clicked.
            estimator = null;
            // Mono's grid paints from the first column it was scrolled to, also once its columns
            // are cleared; a resize with the scroll bar at 0 sets it back to the first column.
            foreach (DataGridView grid in new[] { dgvUpload, dgvVerify })
            {
                // Single throws unless the grid has exactly one HScrollBar child. The width bump
                // that follows forces a resize while the bar is at zero.
                grid.Controls.OfType<HScrollBar>().Single().Value = 0;
                grid.Width++;
                grid.Width--;
            }
            dgvUpload.DataSource = null;
            dgvVerify.DataSource = null;
            dgvUpload.Columns.Clear();
            dgvVerify.Columns.Clear();
            // Both tables are nulled, so any handler that reads them before the next upload or
            // estimate would fail.
            uploadedData = null;
            editData = null;
            UnreadRows = new List<DataGridViewRow>();
            selectedRowIndex = -1;
            errorCount = 0;
            isEstimated = false;
            hasShownEstDialog = false;
            BillCycle.ClearTables();
        }

        /// <summary>
        /// Close the application
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.ExitThread();
            // Environment.Exit(0) ends the whole process with exit code 0, whatever other windows
            // or threads are still open.
            Environment.Exit(0);
        }

        /// <summary>
        /// Paint row numbers in the row header of any datagridview
        /// </summary>
        private void dgvAny_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var grid = sender as DataGridView;
            using (var brush = new SolidBrush(grid.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Row numbers are 1-based, so row index 0 shows "1". The text is drawn 15 pixels
                // right and 4 pixels down from the row's corner.
                var rowIdx = (e.RowIndex + 1).ToString();

                e.Graphics.DrawString(rowIdx, grid.RowHeadersDefaultCellStyle.Font, brush,
                    e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + 4);
            }
        }

        /// <summary>
        /// Color code and calculate usage on reading entry
        /// </summary>
        private void dgvVerify_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooked while CalcUsage, CalcReading, ColorCode and MarkRow write into the same
            // row; those writes would otherwise re-enter this handler. It is hooked back at the
            // end.
            dgvVerify.CellValueChanged -= dgvVerify_CellValueChanged;

            void ColorCode()
            {
                dgvVerify.Rows[e.RowIndex].Cells["READING"].Style.BackColor = UIConstants.ColorModified;
                dgvVerify.Rows[e.RowIndex].Cells["DIFF"].Style.BackColor = UIConstants.ColorModified;
                dgvVerify.Rows[e.RowIndex].Cells["FLAG"].Style.BackColor = UIConstants.ColorModified;
                dgvVerify.Rows[e.RowIndex].Cells["FLAG"].Value = "MODIFIED";
            }
            var row = dgvVerify.Rows[e.RowIndex];
            // Captured before recalculation, so the code can later tell whether an ERROR row
            // stopped being one.
            bool repair = row.Cells["FLAG"].Value.ToString() == "ERROR";

            // Editing READING recomputes DIFF as READING minus CUR_READ, and editing DIFF
            // recomputes READING as CUR_READ plus DIFF. With CUR_READ 1200, a new reading of 1250
            // gives usage 50, and a typed usage of 30 gives reading 1230. A DATE edit only goes
            // through MarkRow.
            if (e.ColumnIndex == dgvVerify.Columns["READING"].Index)
            {
                CalcUsage(row);
                ColorCode();
            }
            else if (e.ColumnIndex == dgvVerify.Columns["DIFF"].Index)
            {
                CalcReading(row);
                ColorCode();
            }

            // changedReading is true, so a row that is still negative is not counted again.
            // ColorCode has already set FLAG to MODIFIED, and MarkRow puts ERROR back only while
            // usage stays below zero. With CUR_READ 1200, a reading of 1100 keeps the row an
            // error, while 1210 clears it and the check below lowers the count by one.
            MarkRow(row, true);
            if (repair && row.Cells["FLAG"].Value.ToString() != "ERROR")
            {
                errorCount--;
            }
            UpdateErrorCount();

            dgvVerify.CellValueChanged += dgvVerify_CellValueChanged;
        }

        /// <summary>
        /// Remove a row
        /// </summary>
        private void removeRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvVerify.CurrentRow != null)
            {
                int rowIndex = dgvVerify.CurrentRow.Index;
                // The grid is bound to editData, which binds through its DefaultView, so the
                // current grid index maps to the same position in that view.
                if (rowIndex >= 0 && rowIndex < editData.DefaultView.Count)
                {
                    DataRowView rowView = editData.DefaultView[rowIndex];
                    if (rowView["FLAG"].ToString() == "ERROR")
                    {
                        // Removing an ERROR row lowers the count, just as repairing one does.
                        RemoveError();
                    }
                    // The row leaves UnreadRows, so the unread check in btnCalcBills_Click no
                    // longer blocks on it.
                    UnreadRows.Remove(dgvVerify.CurrentRow);
                    // Delete takes the row out of the view; AcceptChanges in btnCalcBills_Click
                    // finishes the removal from the table.
                    rowView.Delete();
                }
            }
        }

        /// <summary>
        /// Get and set the selected row
        /// </summary>
        private void dgvVerify_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hit = dgvVerify.HitTest(e.X, e.Y);

                int colIndex = hit.ColumnIndex;
                // The right-clicked cell becomes current, so Remove Row acts on the clicked row
                // and not on the one last selected. Clicks on headers or empty space disable the
                // menu.
                selectedRowIndex = hit.RowIndex;

                if (selectedRowIndex >= 0 && colIndex >= 0)
                {
                    cmsTableFunctions.Enabled = true;
                    dgvVerify.CurrentCell = dgvVerify.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
                }
                else
                {
                    cmsTableFunctions.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Format utility in datagridview
        /// </summary>
        private void dgvVerify_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed text changes, and the first character is dropped: "AB" shows as
            // "B". One-character values show unchanged. FormattingApplied stops any further
            // formatting of the cell.
            if (dgvVerify.Columns[e.ColumnIndex].Name == "UTILITY" && e.Value != null)
            {
                string utility = e.Value.ToString();

                if (utility.Length > 1)
                {
                    e.Value = utility.Substring(1);
                }

                e.FormattingApplied = true;
            }
        }
        #endregion

        /// <summary>
        /// Return to default before uploading
        /// </summary>
        private void InitControls()
        {
            // Returns the form to its start state, with only the reading-type choice and the
            // upload buttons active and both grids empty of state.
            btnVerifyEdit.Enabled = false;
            btnCalcBills.Enabled = false;
            btnUpload.Enabled = true;
            btnManualUpload.Enabled = true;
            // Same button
            btnEstimateAll.Enabled = true;
            rbtnEstimate.Enabled = true;
            rbtnPhysical.Enabled = true;
            btnEstimateAllUpload.Visible = false;
            lblErrorCount.Visible = false;
            lblRoute.Visible = false;
            pbDisplay.Visible = false;
            lblDisplay.Visible = false;
            btnEstimateAll.Visible = false;
            dgvVerify.Visible = false;
            btnDisposeErrors.Visible = false;
            btnManualEntry.Visible = false;
            btnClear.Visible = false;
            btnUpload.Visible = true;
            btnManualUpload.Visible = true;
            btnLegend.Visible = false;
            pnlLegend.Visible = false;
            dgvUpload.Visible = true;
            // Setting these fires the radio handlers, which hide Estimate All, show the upload
            // buttons and make dgvUpload editable again.
            rbtnEstimate.Checked = false;
            rbtnPhysical.Checked = true;
        }

        /// <summary>
        /// Format verification datagridview with special numbering
        /// </summary>
        private void VerificationDgvFormat()
        {
            // The grid is editable, but every column is locked except READING, DATE and DIFF, the
            // only values a user should change.
            dgvVerify.ReadOnly = false;
            foreach (DataGridViewColumn column in dgvVerify.Columns)
            {
                column.ReadOnly = true;
            }
            dgvVerify.Columns["READING"].ReadOnly = false;
            dgvVerify.Columns["DATE"].ReadOnly = false;
            dgvVerify.Columns["DIFF"].ReadOnly = false;
            // Setting a DisplayIndex shifts the other columns, so the final order depends on the
            // order of these assignments. The later lines overrule the earlier ones; moving a line
            // changes the layout.
            dgvVerify.Columns["METER_NO"].DisplayIndex = 1;
            dgvVerify.Columns["READING"].DisplayIndex = 2;
            dgvVerify.Columns["CUR_READ"].DisplayIndex = 3;
            dgvVerify.Columns["CUR_READ"].HeaderText = "Old Reading";
            dgvVerify.Columns["DATE"].DisplayIndex = 5;
            dgvVerify.Columns["DATE"].HeaderText = "New Date";
            dgvVerify.Columns["DIFF"].HeaderText= "Usage";
            dgvVerify.Columns["ACCT_NO"].HeaderText = "Account #";
            dgvVerify.Columns["SERV_ID"].HeaderText = "Service ID";
            dgvVerify.Columns["METER_NO"].HeaderText= "Meter #";
            dgvVerify.Columns["READING"].HeaderText = "New Reading";
            dgvVerify.Columns["CUR_DATE"].HeaderText= "Old Date";
            dgvVerify.Columns["UTILITY"].HeaderText = "Utility";
            dgvVerify.Columns["ROUTE_NO"].HeaderText = "Route";
            dgvVerify.Columns["ReverseFullName"].HeaderText = "Name";
            dgvVerify.Columns["DIFF"].DisplayIndex = 4;

            dgvVerify.Columns["PREDICTED"].DisplayIndex = 5;
            // DATE takes READING's current position, which pushes READING one place right, and
            // CUR_DATE goes just after READING.
            dgvVerify.Columns["DATE"].DisplayIndex = dgvVerify.Columns["READING"].DisplayIndex;
            dgvVerify.Columns["CUR_DATE"].DisplayIndex = dgvVerify.Columns["READING"].DisplayIndex + 1;
            dgvVerify.Columns["ACCT_NO"].DisplayIndex = 0;

            dgvVerify.Columns["ReverseFullName"].Width = 150;
            dgvVerify.Columns["ACCT_NO"].Width = 80;
            dgvVerify.Columns["ROUTE_NO"].Width = 50;
            dgvVerify.Columns["METER_NO"].Width = 80;
            dgvVerify.Columns["DIFF"].Width = 50;


            // Columns are looked up by name. A missing name makes the indexer return null and the
            // Visible assignment throw, so every name here must come from the route query.
            dgvVerify.Columns["NAME"].Visible = false;
            dgvVerify.Columns["NUMBER"].Visible = false;
            // In estimate mode MarkRow never fills PREDICTED, so the column is hidden.
            if (isEstimated)
            {
                dgvVerify.Columns["PREDICTED"].Visible = false;
            }
            foreach(string item in new List<string>
            {
                "READ_SEQ",
                "RowNum",
                "MASTER_MET",
                "RATE_CODE",
                "LAST",
                "FIRST",
                "MIDDLE",
                "ADDRESS1",
                "ADDRESS2",
                "CITY",
                "STATE",
                "ZIP",
                "H_PHONE",
                "W_PHONE",
                "CUSTNOTE",
                "CELL_PHONE",
            })
            {
                dgvVerify.Columns[item].Visible = false;
            }
        }

        /// <summary>
        /// Format estimate datagridview
        /// </summary>
        private void EstimateDgvFormat()
        {
            // These names come from the table that QueryMonthlyEstimateData returns, not from a
            // CSV.
            dgvUpload.Columns["SERV_ID"].HeaderText = "Service ID";
            dgvUpload.Columns["METER_ID"].HeaderText = "Meter Number";
            dgvUpload.Columns["ACCT_NO"].HeaderText = "Account #";
            dgvUpload.Columns["READING"].HeaderText = "New Reading";
            dgvUpload.Columns["DATE"].HeaderText = "Date Read";
            dgvUpload.Columns["ROUTE_NO"].HeaderText = "Route #";
            dgvUpload.Columns["READ_SEQ"].Visible = false;
            dgvUpload.Columns["UTILITY"].Visible = false;
            dgvUpload.Columns["AvgUsage"].Visible = false;
        }
        # region ProcessData Methods
        /// <summary>
        /// Format process data datagridview
        /// </summary>
        private void ProcessDataDgvFormat()
        {
            // These columns are added to uploadedData itself, so this must run once per table. A
            // second Add with the same name throws DuplicateNameException.
            uploadedData.Columns.Add("SERV_ID");
            uploadedData.Columns.Add("ROUTE_NO");
            AddBoundColumns(dgvUpload, "SERV_ID", "ROUTE_NO");
            dgvUpload.Columns["SERV_ID"].HeaderText = "Service ID";
            dgvUpload.Columns["ROUTE_NO"].HeaderText = "Route #";
            dgvUpload.Columns["SERV_ID"].DisplayIndex = 0;

            // Add an error column
            dgvUpload.Columns.Add("ERROR", "Error");
            // ERROR is an unbound grid-only column. It exists in dgvUpload but not in
            // uploadedData, which is why dgvUpload_CellValueChanged and btnDisposeErrors_Click
            // read it from the grid.
            dgvUpload.Columns["ERROR"].Width = 150;
            dgvUpload.Columns["ERROR"].ReadOnly = true;
        }

        /// <summary>
        /// Query account ids and route numbers after upload
        /// </summary>
        /// <returns>Number of errors after processing</returns>
        private int ProcessData()
        {
            // Keyed by meter id. In each value, index 0 is compared with ACTIVE, and indexes 1 and
            // 2 fill SERV_ID and ROUTE_NO.
            var dictAccounts = DatabaseHelper.QueryMeterData();
            // This local count is returned to LoadUploadedData and is separate from the errorCount
            // field.
            int errorCount;

            ProcessDataDgvFormat();
            errorCount = 0;

            // Grid row i and uploadedData row i are treated as the same record. That holds while
            // the grid is unsorted and AllowUserToAddRows stays false.
            for (int i = 0; i < dgvUpload.RowCount; i++)
            {
                var meterID = "";

                // Check if the meter id is missing
                if (dgvUpload.Rows[i].Cells["METER_ID"].Value == null ||
                    dgvUpload.Rows[i].Cells["METER_ID"].Value.ToString() == "")
                {
                    // A blank meter id skips the lookup, so SERV_ID and ROUTE_NO stay empty for
                    // that row.
                    ErrorRow(UIConstants.ColorError, "MISSING INFO");
                    continue;
                }
                else
                {
                    meterID = dgvUpload.Rows[i].Cells["METER_ID"].Value.ToString();
                }
                if (dictAccounts.ContainsKey(meterID))
                {
                    // Get account data
                    var data = dictAccounts[meterID];
                    // Route data is written before the status check, so inactive rows still carry
                    // a route. They are counted as errors but highlighted gray.
                    AddAccountDataRow(data[1], data[2]);
                    if (data[0] != "ACTIVE")
                    {
                        ErrorRow(UIConstants.ColorZero, "INACTIVE ACCOUNT");
                    }
                }
                else
                {
                    ErrorRow(UIConstants.ColorError, "METER NOT FOUND");
                }

                // Local functions
                void ErrorRow(Color highlight, string msg)
                {
                    dgvUpload.Rows[i].DefaultCellStyle.BackColor = highlight;
                    dgvUpload.Rows[i].Cells["ERROR"].Value = msg;
                    dgvUpload.Rows[i].ReadOnly = true;
                    errorCount += 1;
                }
                void AddAccountDataRow(string servId, string routeNo)
                {
                    uploadedData.Rows[i]["SERV_ID"] = servId;
                    uploadedData.Rows[i]["ROUTE_NO"] = routeNo;
                }
            }

            // The designer subscribes this handler, LoadUploadedData removes it, and it is added
            // back here after all writes. It stays subscribed once, and the values filled in above
            // do not count as user edits.
            dgvUpload.CellValueChanged += dgvUpload_CellValueChanged;
            return errorCount;
        }

        private void dgvUpload_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooked while the handler writes the ERROR cell, which would otherwise raise this
            // event again.
            dgvUpload.CellValueChanged -= dgvUpload_CellValueChanged;

            dgvUpload.Rows[e.RowIndex].DefaultCellStyle.BackColor = dgvUpload.DefaultCellStyle.BackColor;
            dgvUpload.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = UIConstants.ColorModified;
            // Clearing ERROR removes the row from what Dispose Errors deletes, so any edit counts
            // as a repair.
            dgvUpload.Rows[e.RowIndex].Cells["ERROR"].Value = "";

            dgvUpload.CellValueChanged += dgvUpload_CellValueChanged;
        }
        # endregion

        /// <summary>
        /// Upload a valid CSV table for data processing
        /// </summary>
        private void LoadUploadedData(DataTable table)
        {
            lblDisplay.Visible = true;
            pbDisplay.Visible = true;
            lblDisplay.Text = "View CSV Upload";
            pbDisplay.Image = Properties.Resources.icons8_upload_file_32;
            // Lets the header repaint before the table is bound and processed.
            Application.DoEvents();
            dgvUpload.CellValueChanged -= dgvUpload_CellValueChanged;

            uploadedData = table;
            dgvUpload.DataSource = uploadedData;
            // A CSV may lack any of these columns, so each one is renamed only when present.
            if (dgvUpload.Columns.Contains("METER_ID"))
            {
                dgvUpload.Columns["METER_ID"].HeaderText = "Meter Number";
                dgvUpload.Columns["METER_ID"].ReadOnly = true;
            }
            if (dgvUpload.Columns.Contains("READING"))
            {
                dgvUpload.Columns["READING"].HeaderText = "New Reading";
            }
            if (dgvUpload.Columns.Contains("DATE"))
            {
                dgvUpload.Columns["DATE"].HeaderText = "Date Read";
            }

            var errors = ProcessData();
            // Verify & Edit stays disabled while any row is flagged; Dispose Errors is the way
            // past that.
            if (errors > 0)
            {
                btnDisposeErrors.Visible = true;
                btnVerifyEdit.Enabled = false;
            }
            else
            {
                btnVerifyEdit.Enabled = true;
            }
            lblErrorCount.Text = "Error Count: " + errors.ToString();
            lblErrorCount.Visible = true;
            btnUpload.Enabled = false;
            btnManualUpload.Enabled = false;
            rbtnEstimate.Enabled = false;
            rbtnPhysical.Enabled = false;
            btnManualEntry.Visible = true;
            btnClear.Visible = true;
            // Marks this as the physical path, so MarkRow will compare readings with predictions.
            isEstimated = false;
        }

        /// <summary>
        /// Upload and verify CSV file data
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Open a file upload dialog
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                openFileDialog.Filter = "CSV and Text files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*";
                openFileDialog.Title = "Select a CSV file to upload";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openFileDialog.FileName;
                    // Exceptions from both parsing and processing land in this one message box.
                    try
                    {
                        DataTable table = DatabaseHelper.GetTableFromCsv(filePath);
                        LoadUploadedData(table);
                        
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("There was an error reading the file:\n" + ex.Message, "Read Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Open a form allowing the manual entry of readings, date, and other data
        /// </summary>
        private void btnManualEntry_Click(object sender, EventArgs e)
        {
            BeginManualEntries();
        }

        /// <summary>
        /// Remove all errors from the upload
        /// </summary>
        private void btnDisposeErrors_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < uploadedData.Rows.Count; i++)
            {
                if (dgvUpload.Rows[i].Cells["ERROR"].Value != null && dgvUpload.Rows[i].Cells["ERROR"].Value.ToString() != "")
                {
                    uploadedData.Rows[i].Delete();
                    // The index steps back after each Delete, so the row that moves into position
                    // i is checked next. This relies on the deleted row leaving both
                    // uploadedData.Rows and the grid.
                    i -= 1;
                }
            }
            // Every flagged row is gone, so the label is set to zero and verification is allowed.
            lblErrorCount.Text = "Error Count: 0";
            btnDisposeErrors.Visible = false;
            btnVerifyEdit.Enabled = true;
        }

        /// <summary>
        /// Estimates every account in the provided routes
        /// </summary>
        /// <param name="routes">Routes key is 1-indexed</param>
        /// <param name="readDate">Inclusive per route date starting point for estimation</param>
        /// <param name="yearLimit">Amount of years from read date to query for estimation. Min is 1 Max is 7 default is 2</param>
        /// <param name="adjust">Y-Intercept table adjustment number</param>
        public void EstimateAll(List<int> routes, DateTime readDate, int yearLimit, float adjust)
        {
            // Unhooked during rebinding, so that loading the estimate table does not mark cells as
            // modified.
            dgvUpload.CellValueChanged -= dgvUpload_CellValueChanged;
            btnEstimateAll.Enabled = false;
            rbtnEstimate.Enabled = false;
            rbtnPhysical.Enabled = false;
            btnClear.Visible = true;
            btnVerifyEdit.Enabled = true;
            btnVerifyEdit.Visible = true;

            // Replaces any uploaded table. isEstimated is then set before Verify & Edit reads it.
            uploadedData = Estimator.QueryMonthlyEstimateData(routes, readDate, yearLimit, adjust);
            dgvUpload.DataSource = uploadedData;
            isEstimated = true;

            EstimateDgvFormat();
            dgvUpload.CellValueChanged += dgvUpload_CellValueChanged;
        }

        /// <summary>
        /// Clear all and open the upload tab for manual entries
        /// </summary>
        private void btnManualUpload_Click(object sender, EventArgs e)
        {
            // Same three columns a CSV supplies. ProcessDataDgvFormat then adds SERV_ID and
            // ROUTE_NO, which matches the argument order of AddRow: meter, reading, date, service
            // id, route.
            DataTable table = new DataTable();
            table.Columns.Add("METER_ID");
            table.Columns.Add("READING");
            table.Columns.Add("DATE");
            // ProcessData runs over zero rows here, so the error count is 0 and Verify & Edit
            // starts enabled.
            LoadUploadedData(table);
            BeginManualEntries();
        }

        /// <summary>
        /// Close the bill cycle and disable the app
        /// </summary>
        private void btnCloseBillCycle_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to close the Bill Cycle?\nThis action cannot be undone.", "Close Bill Cycle Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }

            BillCycle.CloseBillCycle();
            // Every child control is disabled, the form itself is not, and the handler has no way
            // back.
            DisableAll(this);
        }

        /// <summary>
        /// Recursively disable all child controls
        /// </summary>
        /// <param name="c">The parent control</param>
        private void DisableAll(Control c)
        {
            foreach (Control control in c.Controls)
            {
                // Depth-first recursion reaches controls nested inside panels as well as top-level
                // ones.
                DisableAll(control);
                control.Enabled = false;
            }
        }

        /// <summary>
        /// Show legend button when data is loaded
        /// </summary>
        private void dgvAny_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Either grid finishing a bind shows the legend.
            ShowLegend();
        }

        /// <summary>
        /// Show legend in a new form
        /// </summary>
        private void btnLegend_Click(object sender, EventArgs e)
        {
            var legend = new FormLegend();
            legend.Center(this);
            // Non-modal and owned by this form, so the user can keep it open while editing.
            legend.Show(this);
        }
    }
}

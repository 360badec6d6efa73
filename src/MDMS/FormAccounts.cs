using MDMS.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MDMS
{
    public partial class FormAccounts : Form
    {
        // Reusable collection
        private readonly List<PlaceholderTextBox> filterBoxes = new List<PlaceholderTextBox>();
        private DataGridViewCell unsavedNotesSelection = null;
        private DataTable accountsTable;
        private List<DataRow> filteredRows = new List<DataRow>();
        private Account prevAccount = null;
        private int selectedColumnIndex = -1;
        private bool showingActive = true;
        private bool clearingFilters = false;
        private CancellationTokenSource filterCancelTokenSource;
        private CancellationTokenSource searchCancelTokenSource;

        public FormAccounts()
        {
            InitializeComponent();
            ClearServices();
            lblServiceAddr.Text = "";
            lblServiceId.Text = "";
            lblMeterNo1.Text = "";
            lblMeterNo2.Text = "";
            btnEditNotes.Visible = false;
            btnSaveNotes.Visible = false;
            btnClearFilters.Visible = false;
        }

        private void Accounts_Load(object sender, EventArgs e)
        {
            // The binding context is made before the grid fills: Mono rebinds every child grid,
            // and moves its current cell, when the context is first made by a later data source.
            _ = BindingContext;
            LoadTable(DatabaseHelper.GetAccountsTable());
            RestoreColumnPrefs();
            RefreshFilterBoxes();
        }

        /// <summary>
        /// Loads a specified table into the accounts datagridview
        /// </summary>
        /// <param name="table">The table to display.</param>
        private void LoadTable(DataTable table)
        {
            try
            {
                // Fully unregister the event to avoid any triggering during reset
                dgvAccounts.CellValueNeeded -= dgvAccounts_CellValueNeeded;

                // Disable virtual mode temporarily
                dgvAccounts.VirtualMode = false;

                // Clear data source and rows
                dgvAccounts.SuspendLayout(); // Suspend layout updates for better performance
                // Rows and columns are cleared only after virtual mode is off, so the grid stops
                // pulling values against the old column set.
                dgvAccounts.Rows.Clear();
                dgvAccounts.Columns.Clear();

                // Bind new data
                accountsTable = table;
                // The full table becomes the filter result, so a reload always starts unfiltered,
                // whatever text is left in the search boxes.
                filteredRows = accountsTable.AsEnumerable().ToList();

                foreach (DataColumn column in accountsTable.Columns)
                {
                    // Columns are added in DataTable order, and the Name is the DataTable column
                    // name. FormatTable, the filter boxes and the saved settings all look columns
                    // up by that name.
                    dgvAccounts.Columns.Add(column.ColumnName, column.ColumnName);
                }

                // FormatTable indexes columns by name, so the loaded table must contain every
                // column it names or the lookup throws. That error is caught below and shown as a
                // message.
                FormatTable();

                // Update record count
                lblRecordCount.Text = $"{filteredRows.Count} Records";

                // Reinitialize the grid in virtual mode
                dgvAccounts.RowCount = filteredRows.Count;
                // RowCount is set before virtual mode is turned back on, so the grid is sized to
                // the new result when it first asks for values.
                dgvAccounts.VirtualMode = true;

                // Refresh layout
                dgvAccounts.ResumeLayout(); // Resume layout updates

                // Restore column visibility/widths/order
                RestoreColumnPrefs();
                // The filter boxes are made anew for the restored columns, empty like the rows.
                RefreshFilterBoxes();

                // Reattach CellValueNeeded after everything is set up
                dgvAccounts.CellValueNeeded += dgvAccounts_CellValueNeeded;
            }
            catch (SqlException exc)
            {
                // A load failure is reported and the method returns early, which leaves the grid
                // without its CellValueNeeded handler.
                MessageBox.Show($"An error occurred while loading data:\n{exc.Message}", "SQL Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show($"An unexpected error occurred:\n{exc.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ReloadTable()
        {
            // Reloads the set that the active/inactive toggle currently shows.
            if (showingActive)
                LoadTable(DatabaseHelper.QueryAccountsTable(true));
            else
                LoadTable(DatabaseHelper.QueryAccountsTable(false));
        }

        /// <summary>
        /// Refresh specific row with updated data.
        /// </summary>
        /// <param name="acctNo">Account number of record to refresh.</param>
        public void RefreshRow(string acctNo)
        {
            // OUTER APPLY picks one active service per account, the first by UTILITY descending.
            // The inner JOIN then drops accounts with no active service, so such an account gets
            // no refresh.
            string query = @"  SELECT A.ACCT_NO, A.LAST, A.FIRST, A.MIDDLE, A.SPOUSE, A.H_PHONE, A.W_PHONE, A.CUSTNOTE, A.CARE_OF, A.CELL_PHONE, A.FullName, A.ReverseFullName, S.AddressString, S.SERV_ID, S.ROUTE_NO, S.SUFFIX, S.NUMBER, S.NAME, S.CITY, S.SERV_DESC, S.PARCEL
                                FROM newCustomerImport A
                                OUTER APPLY (
                                    SELECT TOP 1 U.SERV_ID 
                                    FROM utilityImport U 
                                    WHERE U.ACCT_NO = A.ACCT_NO AND U.SERV_STAT = 'ACTIVE'
                                    ORDER BY U.UTILITY DESC
                                ) U
                                JOIN serviceImport S ON U.SERV_ID = S.SERV_ID
                                WHERE A.ACCT_NO = @acctNo";
            // Opens its own connection for this one lookup; the connection is closed when the
            // using block ends.
            using (SqlConnection conn = new SqlConnection(DatabaseHelper.connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@acctNo", acctNo);
                conn.Open();

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Update the corresponding row in the display table
                        DataRow[] rows = accountsTable.Select($"ACCT_NO = '{acctNo.Replace("'", "''")}'");
                        if (rows.Length > 0)
                        {
                            DataRow row = rows[0];
                            // Only reader columns that also exist in the display table are copied.
                            // Any extra columns in the query are ignored.
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string columnName = reader.GetName(i);

                                // Update only if the column exists in the DataTable
                                if (accountsTable.Columns.Contains(columnName))
                                {
                                    // DBNull from the reader is written as null.
                                    row[columnName] = reader[i] != DBNull.Value ? reader[i] : null;
                                }
                            }
                        }
                    }
                }
            }

            // Invalidate the corresponding row in the DataGridView to trigger a re-render
            int rowIndex = dgvAccounts.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells["ACCT_NO"].Value?.ToString() == acctNo)?.Index ?? -1;
            if (rowIndex != -1)
            {
                dgvAccounts.InvalidateRow(rowIndex);
            }
        }

        /// <summary>
        /// Creates a collection of textboxes to hold search parameters for each visible column.
        /// </summary>
        private void RefreshFilterBoxes()
        {
            // Clear existing filter boxes
            pnlFilters.Controls.Clear();
            foreach (PlaceholderTextBox oldFilter in filterBoxes)
                oldFilter.Dispose();
            filterBoxes.Clear();

            // Dynamically set scrollable area based on DataGridView columns
            pnlFilters.HorizontalScroll.Maximum = 2000;

            // Iterate through each column of the DataGridView
            foreach (DataGridViewColumn col in dgvAccounts.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                if (!col.Visible)
                    continue;

                // Each box is named after its column so that AdjustFilterBoxPositions can find it
                // again by name.
                var txtFilter = new PlaceholderTextBox
                {
                    Name = $"txtFilter_{col.Name}",                // Unique name for each textbox
                    Placeholder = $"{col.HeaderText}...",          // Placeholder text
                    Height = pnlFilters.Height,                    // Match panel height
                    Width = col.Width,                             // Match column width
                    Margin = new Padding(0),                       // No padding/margin between boxes
                    Tag = col.Name                                 // Store the DataGridView column name in Tag
                };

                // Attach event handler for search functionality
                txtFilter.TextChanged += TxtFilter_TextChanged;
                txtFilter.KeyDown += TxtFilter_KeyDown;

                // Add textbox to the panel and store reference
                pnlFilters.Controls.Add(txtFilter);
                // filterBoxes is the list btnClearFilters walks to blank every box. It holds the
                // boxes of the latest refresh only.
                filterBoxes.Add(txtFilter);
            }
            // Positions are set after all boxes exist, because each x position depends on the
            // widths of the visible columns before it.
            AdjustFilterBoxPositions();
        }

        /// <summary>
        /// Adjusts the position of filter boxes during a scroll event and within the RefreshFilterBoxes function.
        /// </summary>
        private void AdjustFilterBoxPositions()
        {
            // Calculate the starting X position
            int rowHeaderOffset = dgvAccounts.RowHeadersVisible ? dgvAccounts.RowHeadersWidth : 0;
            // Boxes shift left by the grid's horizontal scroll. With no row headers, visible
            // widths 100 and 80, and an offset of 30, the boxes land at x = -30 and x = 70.
            int horizontalScrollOffset = dgvAccounts.HorizontalScrollingOffset;

            // Iterate through all columns and update filter box positions
            foreach (DataGridViewColumn col in dgvAccounts.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                // Hidden columns take up no space, so they are skipped without advancing the x
                // position.
                if (!col.Visible)
                    continue;

                var filterBox = pnlFilters.Controls[$"txtFilter_{col.Name}"];
                if (filterBox != null)
                {
                    // The x position is the running total of the widths of the visible columns to
                    // the left, in display order, minus the scroll offset.
                    filterBox.Location = new Point(rowHeaderOffset - horizontalScrollOffset, 0);
                    filterBox.Width = col.Width;

                    rowHeaderOffset += col.Width;
                }
            }
        }

        /// <summary>
        /// Formats the table to show select columns.
        /// </summary>
        private void FormatTable()
        {
            // These three columns stay in the table so the global search and RefreshRow can use
            // them, but they are not shown as grid columns.
            dgvAccounts.Columns["FullName"].Visible = false;
            dgvAccounts.Columns["ReverseFullName"].Visible = false;
            dgvAccounts.Columns["AddressString"].Visible = false;
            dgvAccounts.Columns["ACCT_NO"].HeaderText = "Account #";
            dgvAccounts.Columns["SERV_ID"].HeaderText = "Service ID";
            dgvAccounts.Columns["FIRST"].HeaderText = "First";
            dgvAccounts.Columns["LAST"].HeaderText = "Last";
            dgvAccounts.Columns["MIDDLE"].HeaderText = "Middle";
            dgvAccounts.Columns["SPOUSE"].HeaderText = "Spouse";
            dgvAccounts.Columns["H_PHONE"].HeaderText = "Home Phone";
            dgvAccounts.Columns["W_PHONE"].HeaderText = "Work Phone";
            dgvAccounts.Columns["CELL_PHONE"].HeaderText = "Cell Phone";
            dgvAccounts.Columns["CARE_OF"].HeaderText = "Care Of";
            dgvAccounts.Columns["CUSTNOTE"].HeaderText = "Notes";
            dgvAccounts.Columns["ROUTE_NO"].HeaderText = "Route";
            dgvAccounts.Columns["SUFFIX"].HeaderText = "Location Notes";
            dgvAccounts.Columns["AddressString"].HeaderText = "Service Address";
            dgvAccounts.Columns["NUMBER"].HeaderText = "House #";
            dgvAccounts.Columns["NAME"].HeaderText = "Street Name";
            dgvAccounts.Columns["SERV_DESC"].HeaderText = "Service Notes";
            dgvAccounts.Columns["PARCEL"].HeaderText = "Extra Notes";
        }

        /// <summary>
        /// Resets the service panel to its empty state: no utility rows, no meter numbers and no
        /// address. DisplayServiceInfo then fills in only what the account has.
        /// </summary>
        private void ClearServices()
        {
            DeselectUtility();
            foreach (Control uControl in pnlUtilities.Controls)
            {
                uControl.Visible = false;
            }
            lblMeterNo1.Visible = false;
            lblMeterNo2.Visible = false;

            lblMeterNo1.Text = "";
            lblMeterNo2.Text = "";
            lblServiceAddr.Text = "";
            lblServiceId.Text = "";
        }

        /// <summary>
        /// The notes box is locked and the unsaved marker is cleared before the database write.
        /// This way the dialog in dgvAccounts_SelectionChanged does not ask again while the save is
        /// in progress.
        /// </summary>
        private void SaveNotes()
        {
            rtbNotes.ReadOnly = true;
            rtbNotes.BackColor = SystemColors.Control;
            btnSaveNotes.Visible = false;
            unsavedNotesSelection = null;
            // The account is the one whose notes the box shows. A search may since have put
            // another account in the grid row that was current when the edit began.
            string acctNo = prevAccount.ID;
            using (SqlConnection conn = new SqlConnection(DatabaseHelper.connectionString))
            using (SqlCommand cmd = new SqlCommand("UPDATE newCustomerImport SET CUSTNOTE = @note WHERE ACCT_NO = @acctNo", conn))
            {
                cmd.Parameters.AddWithValue("@note", rtbNotes.Text);
                cmd.Parameters.AddWithValue("@acctNo", acctNo);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            // Copies the saved note back into accountsTable, so the Notes column and later
            // selections show the new text without a full reload.
            RefreshRow(acctNo);
        }

        /// <summary>
        /// Discards the edit state only. The box text stays as typed until another account is
        /// selected.
        /// </summary>
        private void AbortNotes()
        {
            rtbNotes.ReadOnly = true;
            rtbNotes.BackColor = SystemColors.Control;
            btnSaveNotes.Visible = false;
            unsavedNotesSelection = null;
        }

        /// <summary>
        /// Returns null when no row is current or the row has no account number. Each call builds a
        /// new Account.
        /// </summary>
        public Account GetSelectedAccount()
        {
            Account acct = null;
            if (dgvAccounts.CurrentRow != null && dgvAccounts.CurrentRow.Cells["ACCT_NO"].Value != null)
            {
                acct = new Account(dgvAccounts.CurrentRow.Cells["ACCT_NO"].Value.ToString());
            }
            return acct;
        }

        /// <summary>
        /// Updates the search results to the accounts datagridview

        /// </summary>
        /// <param name="filterValue">The value after the search is initiated by the user.</param>
        /// <param name="columnName">Which column the search result is from.</param>
        /// <param name="token">Cancelled when a later search starts; the result is then not shown.</param>
        private void UpdateSearch(string filterValue, string columnName = null, CancellationToken token = default)
        {
            // The rows are gathered apart from filteredRows, which the grid reads on the UI thread.
            List<DataRow> rows;
            // When search box is cleared, show all results
            if (string.IsNullOrEmpty(filterValue))
            {
                // Show all rows when filter is empty
                rows = accountsTable.AsEnumerable().OrderBy(row => row["ACCT_NO"].ToString()).ToList();
            }
            else
            {
                StringComparison comparison = StringComparison.OrdinalIgnoreCase;

                // Check if search should be on whole table or only 1 column.
                if (string.IsNullOrEmpty(columnName))
                {
                    // Perform filtering and ordering on background thread
                    rows = accountsTable.AsEnumerable().AsParallel().Where(row =>
                    {
                        string fullName = row["FullName"]?.ToString();
                        string revName = row["ReverseFullName"]?.ToString();
                        string address = row["AddressString"]?.ToString();

                        // Check if it is blank, empty, or does not equal search 
                        return accountsTable.Columns.Cast<DataColumn>().Any(col => row[col]?.ToString().IndexOf(filterValue, comparison) >= 0) ||
                               (!string.IsNullOrEmpty(fullName) && fullName.IndexOf(filterValue, comparison) >= 0) ||
                               (!string.IsNullOrEmpty(revName) && revName.IndexOf(filterValue, comparison) >= 0) ||
                               (!string.IsNullOrEmpty(address) && address.IndexOf(filterValue, comparison) >= 0);
                    }).OrderBy(row => row["ACCT_NO"].ToString()).ToList();
                }
                else
                {
                    rows = accountsTable.AsEnumerable().AsParallel().Where(row =>
                    {
                        string cellValue = row[columnName]?.ToString();

                        // Check if it is blank, empty, or does not equal search
                        if (cellValue != null)
                        {
                            // Exact match search in 'LAST', 'FIRST' columns
                            if (columnName.Equals("LAST", comparison) || columnName.Equals("FIRST", comparison))
                            {
                                return cellValue.StartsWith(filterValue, comparison);
                            }

                            // Contains search for other columns
                            return cellValue.IndexOf(filterValue, comparison) >= 0;
                        }
                        return false;
                    }).OrderBy(row => row[columnName].ToString()) // Secondary sort by column value
                    .ThenBy(row => row["ACCT_NO"].ToString()) // Tertiary sort by account number
                    .ToList();
                }
            }

            // Make sure UI updates occur on the main thread
            Invoke(new MethodInvoker(() =>
            {
                if (token.IsCancellationRequested) return;
                filteredRows = rows;
                lblRecordCount.Text = $"{filteredRows.Count} Records";
                // Resizing RowCount makes the virtual grid ask for values again through
                // CellValueNeeded, which reads the new filteredRows.
                dgvAccounts.RowCount = filteredRows.Count;
                dgvAccounts.Refresh();
                if (dgvAccounts.Rows.Count > 0)
                {
                    // After a column search, the cursor moves to the first row in the searched
                    // column. After a global search, it moves to the first shown cell.
                    dgvAccounts.CurrentCell = columnName != null ? dgvAccounts.Rows[0].Cells[columnName] : dgvAccounts.Rows[0].Cells[dgvAccounts.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).First(c => c.Visible).Index];
                    // Called directly so the detail panels update for the first result, even when
                    // the grid does not raise SelectionChanged.
                    dgvAccounts_SelectionChanged(dgvAccounts, EventArgs.Empty);
                }
            }));
        }

        /// <summary>
        /// Clears all search textboxes and show all records.
        /// </summary>
        private void ClearSearch()
        {
            btnClearFilters.Visible = false;
            // A search still pending or running would show its rows over the cleared view.
            filterCancelTokenSource?.Cancel();
            searchCancelTokenSource?.Cancel();
            UpdateSearch("");
        }

        /// <summary>
        /// Event handler called on user input in a column search textbox.
        /// </summary>
        /// <param name="sender">The column textbox the user inputted into.</param>
        /// <param name="e">The EventArgs associated with the event.</param>
        private async void TxtFilter_TextChanged(object sender, EventArgs e)
        {
            // Set while boxes are being cleared in code, so clearing a box does not start a new
            // search.
            if (clearingFilters) return;

            if (!(sender is PlaceholderTextBox textBox) || textBox.IsLocked)
                return;

            btnClearFilters.Visible = true;

            string columnName = textBox.Tag?.ToString();
            // Text is trimmed, so input made only of spaces counts as empty and shows all rows.
            string filterValue = textBox.Text.Trim();

            // Cancels the previous keystroke's pending delay, or its search, and a search-all's. Only
            // the last change within 200 ms goes on to search, and only the last search is shown.
            filterCancelTokenSource?.Cancel();
            searchCancelTokenSource?.Cancel();
            filterCancelTokenSource = new CancellationTokenSource();
            CancellationToken token = filterCancelTokenSource.Token;

            try
            {
                await Task.Delay(200, token); // 200ms debounce

                // This check catches a cancel that lands after the delay completes but before the
                // search starts.
                if (token.IsCancellationRequested)
                    return;

                // A search already running is not interrupted; once cancelled, its result is dropped.
                await Task.Run(() => UpdateSearch(filterValue, columnName, token), token);
            }
            catch (TaskCanceledException)
            {
                // Ignore canceled tasks
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error in column search: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler called on user input in the search all textbox.
        /// </summary>
        /// <param name="sender">The textbox the user inputted into.</param>
        /// <param name="e">The EventArgs associated with the event.</param>
        private async void phtxtSearchAll_TextChanged(object sender, EventArgs e)
        {
            // Ignore TextChanged event triggered by ClearSearch()
            if (clearingFilters || phtxtSearchAll.IsLocked)
                return;

            btnClearFilters.Visible = true;

            string filterValue = phtxtSearchAll.Text.Trim();

            // Cancel previous search, or a column search, if still in progress
            searchCancelTokenSource?.Cancel();
            filterCancelTokenSource?.Cancel();
            searchCancelTokenSource = new CancellationTokenSource();
            CancellationToken token = searchCancelTokenSource.Token;

            try
            {
                await Task.Delay(200, token); // Debounce input such that search only triggers when user has paused typing for 200ms

                if (token.IsCancellationRequested)
                    return;

                await Task.Run(() => UpdateSearch(filterValue, null, token), token); // Trigger search
            }
            catch (TaskCanceledException)
            {
                // Task was canceled cleanly, no need to handle
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error in search: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler called when the user hits esc in a search box.
        /// Clears all search boxes and shows all records.
        /// </summary>
        /// <param name="sender">The textbox the user hit esc while in.</param>
        /// <param name="e">The KeyEventArgs of the keypress.</param>
        private void TxtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // This handler is also attached to phtxtSearchAll, which is a PlaceholderTextBox,
                // so the cast holds for both kinds of box.
                var textBox = sender as PlaceholderTextBox;
                // Focus moves to the grid before clearing the box so the placeholder can be redrawn.
                // The flag keeps the resulting TextChanged from starting a search.
                clearingFilters = true;
                dgvAccounts.Focus();
                textBox.Clear();
                textBox.ShowPlaceholder();
                clearingFilters = false;
                // Only the box where Escape was pressed is emptied, but ClearSearch shows all
                // rows.
                ClearSearch();
                // Keeps the Escape key press from being passed on to the textbox.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Displays recent usage history for a selected account from the accounts datagridview.
        /// </summary>
        /// <param name="acct">The account object to show usage history for.</param>
        private void DisplayHistoryPreview(Account acct)
        {
            // 999 is passed as the row limit to QueryRecentUsage.
            dgvHistory.DataSource = DatabaseHelper.QueryRecentUsage(acct.ID, 999);
        }

        /// <summary>
        /// Displays service and utility information in the lower left panel.
        /// </summary>
        /// <param name="acct">The account object to show information on.</param>
        public void DisplayServiceInfo(Account acct)
        {
            // Clears the previous account first, so rows left over from an account with more
            // utilities are hidden.
            ClearServices();
            
            List<Utility> utilities = acct.GetUtilities();
            // When an account has no utility list, the panel stays empty, with no address or
            // service ID shown.
            if (utilities == null) return;
            Service service = acct.GetService();
            lblServiceAddr.Text = service.ServiceAddr;
            lblServiceId.Text = service.ServiceId;
            int pCount = 0;

            foreach (Utility u in utilities)
            {
                // Display meter numbers
                if (!string.IsNullOrEmpty(u.MeterNo))
                {
                    // Up to two distinct meter numbers are shown. Further meters, and a repeat of
                    // the first, are not shown.
                    if (lblMeterNo1.Text == "")
                    {
                        lblMeterNo1.Text = u.MeterNo;
                        lblMeterNo1.Visible = true;
                    }
                    else if (lblMeterNo2.Text == "" && !lblMeterNo1.Text.Equals(u.MeterNo))
                    {
                        lblMeterNo2.Text = u.MeterNo;
                        lblMeterNo2.Visible = true;
                    }
                }

                // Show the utility information in the panel
                Panel pnlUtility = Controls.Find($"pnlRow{pCount + 1}", true).FirstOrDefault() as Panel;
                Label lblUtilityCode = Controls.Find($"lblUtility{pCount + 1}", true).FirstOrDefault() as Label;
                Label lblRateCode = Controls.Find($"lblRate{pCount + 1}", true).FirstOrDefault() as Label;
                PictureBox pbStatus = Controls.Find($"pbStatus{pCount + 1}", true).FirstOrDefault() as PictureBox;
                PictureBox pbUType = Controls.Find($"pbService{pCount + 1}", true).FirstOrDefault() as PictureBox;

                lblUtilityCode.Text = u.UtilityCode;
                lblRateCode.Text = u.RateCode;
                // Only the exact, case-sensitive status ACTIVE gets the active icon. Any other
                // status shows the X icon.
                pbStatus.Image = u.Status.Equals("ACTIVE") ? Resources.icons8_status_32 : Resources.icons8_x_32;
                pbUType.Image = u.Icon;

                pnlUtility.Visible = true;
                foreach (Control uC in pnlUtility.Controls)
                {
                    uC.Visible = true;
                }
                pCount++;
            }
        }

        /// <summary>
        /// Displays contact information in the lower right panel.
        /// </summary>
        /// <param name="acct">The account object to display contact info for.</param>
        public void DisplayContactInfo(Account acct)
        {
            txtContact.Text =
                $" {acct.First} {acct.Middle} {acct.Last}\n" +
                $" {acct.Address1} {acct.Address2}\n" +
                $" {acct.City}, {acct.State} {acct.Zip}\n" +
                $" {acct.CellPhone}\n" +
                $" {acct.HomePhone}\n" +
                $" {acct.WorkPhone}";
        }

        /// <summary>
        /// Event handler called when an account utility panel double clicked.
        /// Opens a Meter Info window for the corresponding utility.
        /// </summary>
        /// <param name="sender">The panel that was double clicked, this is used to determine which utility object to pass.</param>
        /// <param name="e">The MouseEventArgs from the double click event.</param>
        private void pnlRow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A negative index means the click could not be mapped to one of the account's
            // utilities.
            int selectedIndex = GetSelectedUtilityIndex(sender);
            if (selectedIndex < 0) return;
            // Fetches the utility list again, in the same order DisplayServiceInfo used, so the
            // index refers to the same utility.
            Utility utility = GetSelectedAccount().GetUtilities()[selectedIndex];

            FormMeterInfo form = new FormMeterInfo(utility)
            {
                Owner = this
            };
            form.ShowDialog();
        }

        /// <summary>
        /// Event handler called when an account utility panel is clicked upon.
        /// Selects the panel that was clicked.
        /// </summary>
        /// <param name="sender">The panel that was clicked upon.</param>
        /// <param name="e">The MouseEventArgs of the click event.</param>
        private void pnlRow_MouseClick(object sender, MouseEventArgs e)
        {
            // An index of -1 becomes "pnlRow0", which is not found, so the click is ignored.
            string pName = $"pnlRow{GetSelectedUtilityIndex(sender)+1}";
            if (!(Controls.Find(pName, true).FirstOrDefault() is Panel pnlSelected)) return;
            DeselectUtility();
            pnlSelected.BackColor = Color.LightBlue;
        }

        /// <summary>
        /// Gets the index of the selected utility from the account's utilities list.
        /// </summary>
        /// <param name="sender">The panel or child item that was clicked.</param>
        /// <returns>Returns the index of the panel clicked, or -1 if there was a problem determining this.</returns>
        private int GetSelectedUtilityIndex(object sender)
        {
            if (!(sender is Control control)) return -1;
            int selectedIndex;
            // The row number is taken from the last character of the control's name, so the panel
            // and every child (pbStatus3, lblRate3) map to the same row. This only supports rows 1
            // to 9.
            if (!int.TryParse(control.Name.Substring(control.Name.Length - 1), out selectedIndex)) return -1;
            selectedIndex -= 1; // subtract 1 to account for 0 index of a list
            // Rows beyond the account's utility count are hidden, but a click on them is still
            // rejected here.
            if (selectedIndex >= this.GetSelectedAccount().GetUtilities().Count) return -1;
            return selectedIndex;
        }

        /// <summary>
        /// Deselects all utilities in the panel account utilities panel, setting them all to default color.
        /// </summary>
        private void DeselectUtility()
        {
            foreach (Control item in pnlUtilities.Controls)
            {
                if (!(item is Panel panel)) continue;
                panel.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Restores the columns to their last known width, order, and visible state.
        /// </summary>
        private void RestoreColumnPrefs()
        {
            RestoreColumnVisibility();
            RestoreColumnWidths();
            RestoreColumnOrder();
        }

        /// <summary>
        /// Restores hidden columns from user preferences.
        /// </summary>
        private void RestoreColumnVisibility()
        {
            // Hidden columns are stored as a comma-separated list of column names.
            string hiddenColumns = Settings.Default.HiddenColumns;
            if (!string.IsNullOrEmpty(hiddenColumns))
            {
                cmsAccounts.Items["unhideAllColumnsToolStripMenuItem"].Enabled = true;
                string[] hiddenColumnNames = hiddenColumns.Split(',');
                foreach (DataGridViewColumn column in dgvAccounts.Columns)
                {
                    // If the column is in the hidden list, hide it
                    column.Visible = !hiddenColumnNames.Contains(column.Name);
                }
            }
        }

        /// <summary>
        /// Saves the collection of which datagridview columns the user prefers to see.
        /// </summary>
        private void SaveColumnVisibility()
        {
            // Get a list of hidden columns from the DataGridView
            string hiddenColumns = string.Join(",", dgvAccounts.Columns.Cast<DataGridViewColumn>().Where(c => !c.Visible).Select(c => c.Name));

            // Save to user settings
            Settings.Default.HiddenColumns = hiddenColumns;
            Settings.Default.Save();
        }

        /// <summary>
        /// Restores the column widths from user settings.
        /// </summary>
        private void RestoreColumnWidths()
        {
            // Restore the column widths from user settings
            if (!string.IsNullOrEmpty(Settings.Default.ColumnWidths))
            {
                // Widths are stored and applied by column position, not by name. For example,
                // "120,80" sets column 0 to 120 and column 1 to 80. Extra values on either side
                // are ignored, and a non-numeric entry makes int.Parse throw.
                int[] widths = Settings.Default.ColumnWidths.Split(',').Select(int.Parse).ToArray();

                for (int i = 0; i < widths.Length && i < dgvAccounts.Columns.Count; i++)
                {
                    dgvAccounts.Columns[i].Width = widths[i];
                }
            }
        }

        /// <summary>
        /// Saves the column widths to program settings for association with the signed in user.
        /// </summary>
        private void SaveColumnWidths()
        {
            // Build a comma-delimited string of column widths
            string widths = string.Join(",", dgvAccounts.Columns.Cast<DataGridViewColumn>().Select(c => c.Width));

            // Save to user settings
            Settings.Default.ColumnWidths = widths;
            Settings.Default.Save();
        }

        /// <summary>
        /// Restores the column display indexes from user settings.
        /// </summary>
        private void RestoreColumnOrder()
        {
            // Restore the column order
            string columnOrder = Settings.Default.ColumnOrder;
            if (!string.IsNullOrEmpty(columnOrder))
            {
                string[] columnNames = columnOrder.Split(',');
                int index = 0;

                foreach (string columnName in columnNames)
                {
                    // Unknown names are skipped, so a removed column does not break restoring the
                    // others.
                    DataGridViewColumn column = dgvAccounts.Columns[columnName];
                    if (column != null && index < dgvAccounts.Columns.Count)
                    {
                        // Each column's display index is its position in the saved list. For
                        // example, "LAST,ACCT_NO" puts LAST first.
                        column.DisplayIndex = Array.IndexOf(columnNames, columnName);
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Saves the column display indexes to program settings for reference the next time the user opens the program.
        /// </summary>
        private void SaveColumnOrder()
        {
            // Build a comma-delimited string of column order
            string columnOrder = string.Join(",", dgvAccounts.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name));

            // Save to user settings
            Settings.Default.ColumnOrder = columnOrder;
            Settings.Default.Save();
        }

        /// <summary>
        /// Event called upon columns width change. Adjusts search boxes accordingly.
        /// </summary>
        private void dgvAccounts_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Filter boxes are moved and resized on every width change so each box stays as wide as
            // its column; their text stays.
            AdjustFilterBoxPositions();
        }

        /// <summary>
        /// Event called upon column display order change. Adjusts search boxes accordingly.
        /// </summary>
        private void dgvAccounts_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            AdjustFilterBoxPositions();
        }

        /// <summary>
        /// Event handler for accounts datagridview columns. Hides the selected column.
        /// </summary>
        private void hideColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unhide is enabled even when no valid column was clicked.
            cmsAccounts.Items["unhideAllColumnsToolStripMenuItem"].Enabled = true;
            // selectedColumnIndex comes from the last right-click and is -1 when the click was
            // outside a column.
            if (selectedColumnIndex >= 0 && selectedColumnIndex < dgvAccounts.Columns.Count)
            {
                dgvAccounts.Columns[selectedColumnIndex].Visible = false;
            }
            RefreshFilterBoxes();
        }

        /// <summary>
        /// Event handler for accounts datagridview columns. Unhides all columns and displays them.
        /// </summary>
        private void unhideAllColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmsAccounts.Items["unhideAllColumnsToolStripMenuItem"].Enabled = false;
            foreach (DataGridViewColumn col in dgvAccounts.Columns)
            {
                col.Visible = true;
            }
            RefreshFilterBoxes();
        }

        /// <summary>
        /// Event handler for virtual datagridview. Handled the displayed value of cells.
        /// </summary>
        private void dgvAccounts_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Grid row indexes point into filteredRows, not into accountsTable, so the same row
            // index shows a different account after each search. The column index is used directly
            // on the DataRow. This works because LoadTable adds the grid columns in the same order
            // as the DataTable columns, and user reordering changes only DisplayIndex.
            if (e.RowIndex >= 0 && e.RowIndex < filteredRows.Count)
            {
                // Cells outside the filtered range are left without a value. During a resize,
                // RowCount and filteredRows can briefly differ.
                e.Value = filteredRows[e.RowIndex][e.ColumnIndex];
            }
        }

        /// <summary>
        /// Event handler called when the active cell in the datagridview changes.
        /// </summary>
        private void dgvAccounts_SelectionChanged(object sender, EventArgs e)
        {
            // Notify of unsaved notes in the rich text box before changing selected cell
            DataGridViewCell currentCell = dgvAccounts.CurrentCell;
            // A pending notes edit stops the selection change until the user chooses what to do.
            if (unsavedNotesSelection != null)
            {
                // The handler is detached so moving the current cell back here does not run this
                // method again.
                dgvAccounts.SelectionChanged -= dgvAccounts_SelectionChanged;
                // The selection is moved back to the cell where the edit began while the user
                // chooses; SaveNotes saves to the account whose notes are shown.
                dgvAccounts.CurrentCell = unsavedNotesSelection;
                switch (MessageBox.Show("Unsaved changes to notes, would you like to save?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                {
                    case DialogResult.Yes:
                        SaveNotes();
                        dgvAccounts.CurrentCell = currentCell;
                        break;
                    case DialogResult.No:
                        AbortNotes();
                        dgvAccounts.CurrentCell = currentCell;
                        break;
                    case DialogResult.Cancel:
                        // Cancel keeps the selection on the edited row. The handler is reattached
                        // before returning, or later selection changes would be missed.
                        dgvAccounts.SelectionChanged += dgvAccounts_SelectionChanged;
                        return;

                }
                dgvAccounts.SelectionChanged += dgvAccounts_SelectionChanged;
            }

            // If the current selection has been changed but no data has actually changed, simply return
            if (prevAccount != null && GetSelectedAccount() != null && prevAccount.ID.Equals(GetSelectedAccount().ID))
            {
                return;
            }
            else
            {
                Account acct = GetSelectedAccount();
                if (acct == null) return;
                prevAccount = acct;
                DisplayServiceInfo(acct);
                DisplayHistoryPreview(acct);
                DisplayContactInfo(acct);
                btnEditNotes.Visible = true;
                // When the row has no note value, the box keeps its previous text.
                if (dgvAccounts.CurrentRow != null && dgvAccounts.CurrentRow.Cells["CUSTNOTE"].Value != null)
                    rtbNotes.Text = dgvAccounts.CurrentRow.Cells["CUSTNOTE"].Value.ToString();
            }
        }

        /// <summary>
        /// Event called when a mouse click occurs over the datagridview.
        /// Used to detect right click menu usage over the datagridview column headers.
        /// </summary>
        private void dgvAccounts_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hitTestInfo = dgvAccounts.HitTest(e.X, e.Y);
                int rowIndex = hitTestInfo.RowIndex;
                int columnIndex = hitTestInfo.ColumnIndex;
                // The clicked column is remembered for Hide Column, including -1 for clicks
                // outside any column.
                selectedColumnIndex = columnIndex;

                // Copy is enabled only over a data cell. That cell is made current so Copy reads
                // it.
                if (rowIndex >= 0 && columnIndex >= 0)
                {
                    // Select the clicked cell so it can be copied
                    copyToolStripMenuItem.Enabled = true;
                    dgvAccounts.CurrentCell = dgvAccounts.Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex];
                }
                else copyToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Event handler called when the datagridview is double clicked.
        /// </summary>
        private void dgvAccounts_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Double-click opens the account for the current row. A header double-click (row
                // index -1) is ignored.
                Account acct = GetSelectedAccount();
                FormAccountInfo form = new FormAccountInfo(acct);
                form.Center(this);
                form.Text = acct.ID + " Account Info";
                form.Owner = this;
                form.Show();
                form.ActiveControl = null;
            }
        }

        /// <summary>
        /// Event handler called when the datagridview scrolls.
        /// Used to realign search boxes with search box when viewed column scrolls.
        /// </summary>
        private void dgvAccounts_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                // The panel follows the grid's scroll offset, kept within the panel's valid range
                int newPanelScroll = Math.Max(pnlFilters.HorizontalScroll.Minimum,
                                          Math.Min(dgvAccounts.HorizontalScrollingOffset, pnlFilters.HorizontalScroll.Maximum));

                // Set the panel's horizontal scroll position
                pnlFilters.HorizontalScroll.Value = newPanelScroll;

                // Force layout update to ensure the panel's internal controls reposition
                AdjustFilterBoxPositions();
            }
        }

        /// <summary>
        /// User clicked copy button on the accounts datagridview.
        /// Copies the contents of the currently selected cell to the clipboard.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the current cell's value. An empty cell empties the clipboard, since SetText
            // takes no empty text.
            string text = dgvAccounts.CurrentCell.Value?.ToString();
            if (string.IsNullOrEmpty(text)) Clipboard.Clear();
            else Clipboard.SetText(text);
        }

        /// <summary>
        /// Event handler called upon any text change in the notes box.
        /// Adjusts notes controls accordingly.
        /// </summary>
        private void rtbNotes_TextChanged(object sender, EventArgs e)
        {
            // Code that sets the text while the box is read-only, such as loading a note, does not
            // count as an unsaved edit.
            if (!rtbNotes.ReadOnly)
            {
                btnSaveNotes.Visible = true;
                // Remembers the cell that owns the edit. dgvAccounts_SelectionChanged uses it to
                // return there before saving.
                unsavedNotesSelection = dgvAccounts.CurrentCell;
            }
        }

        /// <summary>
        /// Event handler called when the toggle to show all inactive accounts button is clicked.
        /// </summary>
        // Toggle button to view inactive accounts
        public void btnShowInactive_Click(object sender, EventArgs e)
        {
            // The caption is set from the old state, so it names the other view the button will
            // switch to.
            btnShowInactive.Text = showingActive ? "Show Active" : "Show Inactive";
            showingActive = !showingActive;
            if (showingActive)
                LoadTable(DatabaseHelper.GetAccountsTable());
            else
                LoadTable(DatabaseHelper.QueryAccountsTable(false));
        }

        /// <summary>
        /// Event handler called when the edit notes button is clicked.
        /// Allows user to edit the account notes.
        /// </summary>
        private void btnEditNotes_Click(object sender, EventArgs e)
        {
            rtbNotes.ReadOnly = false;
            rtbNotes.BackColor = SystemColors.HighlightText;
        }

        /// <summary>
        /// Event handler called when the save notes button is clicked.
        /// Saves the notes to the selected account.
        /// </summary>
        private void btnSaveNotes_Click(object sender, EventArgs e)
        {
            SaveNotes();
        }

        /// <summary>
        /// Event handler called when the clear search boxes button is clicked.
        /// Clears all search boxes and show all records.
        /// </summary>
        private void btnClearFilters_Click(object sender, EventArgs e)
        {
            // The flag stops each Clear and ShowPlaceholder call from triggering a search. A
            // single ClearSearch runs once afterwards.
            clearingFilters = true;

            foreach (PlaceholderTextBox filterBox in filterBoxes)
            {
                filterBox.Clear();
                filterBox.ShowPlaceholder();
            }
            phtxtSearchAll.Clear();
            phtxtSearchAll.ShowPlaceholder();

            clearingFilters = false;
            ClearSearch();
        }

        /// <summary>
        /// Event handler called when the close button is clicked for the form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Column preferences are saved before exiting, because Environment.Exit ends the
            // process without running normal form closing.
            SaveColumnWidths();
            SaveColumnVisibility();
            SaveColumnOrder();
            Application.ExitThread();
            Environment.Exit(0);
        }

        /// <summary>
        /// Event handler called when the enlarge usage button is clicked.
        /// This creates a new singleton form to display the accounts full usage history in more detail.
        /// </summary>
        private void btnEnlarge_Click(object sender, EventArgs e)
        {
            // Nothing opens when no account is selected.
            if (GetSelectedAccount() == null || String.IsNullOrEmpty(GetSelectedAccount().ID)) return;
            FormAcctHistory history = new FormAcctHistory(GetSelectedAccount());
            history.Center(this);
            history.Show(this);
        }

        /// <summary>
        /// Event handler called when the refresh table button is clicked.
        /// This resets filters and gets a fresh table from the server.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadTable();
        }
    }
}

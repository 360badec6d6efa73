/*
 * Shows a database table in a grid, with a column drop-down and text box for filtering, and can
 * move the current row into an archive table. LoadTable queries and binds the table once on load.
 * After typing pauses for 200 ms, the text box filters the loaded rows through the DataView row
 * filter without querying again, and Escape clears that filter. A right-click over a cell enables
 * the context menu and moves the current cell there. Archive Row then copies that row into the
 * archive table and deletes it from the source in one SQL batch, and removes it from the loaded
 * table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MDMS.SubForms
{
    public partial class FormViewTable : Form
    {
        /// <summary>
        /// Bound to the grid; filtering and archiving both work through its DefaultView.
        /// </summary>
        private DataTable table;
        private readonly string tableName, archivedTableName;
        /// <summary>
        /// Belongs to the pending filter delay and is replaced on every text change.
        /// </summary>
        private CancellationTokenSource filterCancelTokenSource;
        /// <summary>
        /// Row index from the last right-click hit test, or -1 when the click was outside the rows.
        /// </summary>
        private int selectedRowIndex = -1;
        /// <summary>
        /// With no archive table name, the Archive Row menu item is disabled.
        /// </summary>
        public FormViewTable(string tableName, string archivedTableName = null)
        {
            InitializeComponent();
            this.tableName = tableName;
            this.archivedTableName = archivedTableName;
            if (archivedTableName == null)
            {
                archiveRowToolStripMenuItem.Enabled = false;
            }
        }

        private void FormViewTable_Load(object sender, EventArgs e)
        {
            LoadTable();
        }

        /// <summary>
        /// The WHERE clause is added only when both arguments are non-empty, and single quotes are
        /// doubled, so O'Neil becomes 'O''Neil'. Every column name is appended to the drop-down.
        /// </summary>
        private void LoadTable(string columnName = "", string filterValue = "")
        {
            string query = $"SELECT * FROM {tableName}";
            if (!(string.IsNullOrEmpty(columnName) || string.IsNullOrEmpty(filterValue)))
            {
                query += $" WHERE {columnName} = '{filterValue.Replace("'", "''")}'";
            }
            
            table = DatabaseHelper.QueryData(query);
            dgvTable.DataSource = table;

            foreach (DataColumn column in table.Columns)
            {
                ddColumns.Items.Add(column.ColumnName);
            }
            lblRecords.Text = table.Rows.Count.ToString();
        }

        /// <summary>
        /// "Filter" is the placeholder text and counts as no filter. The column is converted to a
        /// string so LIKE also matches numbers: column ACCT_NO with value 12 gives CONVERT(ACCT_NO,
        /// 'System.String') LIKE '%12%'. The record label shows the filtered view's count.
        /// </summary>
        private void ApplyFilter(string columnName = "", string filterValue = "")
        {
            if (string.IsNullOrEmpty(columnName) || string.IsNullOrEmpty(filterValue) || filterValue.Equals("Filter"))
            {
                table.DefaultView.RowFilter = "";
            }
            else
            {
                table.DefaultView.RowFilter = $"CONVERT({columnName}, 'System.String') LIKE '%{EscapeLikeValue(filterValue)}%'";
            }

            lblRecords.Text = $"{table.DefaultView.Count}";
        }

        /// <summary>
        /// Brackets wrap the characters that act as wildcards or brackets in a DataView LIKE, and a
        /// quote is doubled; for example, 50% becomes 50[%] and O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    sb.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each change cancels the previous delay, so only the last change within 200 ms is
        /// applied. Column and text are read before the wait, and the canceled delay's
        /// TaskCanceledException is swallowed.
        /// </summary>
        private async void txtFilter_TextChanged(object sender, EventArgs e)
        {
            string columnName = ddColumns.SelectedItem?.ToString();
            string filterValue = txtFilter.Text.Trim();

            filterCancelTokenSource?.Cancel();
            filterCancelTokenSource = new CancellationTokenSource();
            var token = filterCancelTokenSource.Token;

            try
            {
                await Task.Delay(200, token);

                if (token.IsCancellationRequested) return;

                // Queues the filter onto the form's UI thread.
                this.BeginInvoke(new Action(() => {
                    ApplyFilter(columnName, filterValue);
                }));
            }
            catch (TaskCanceledException) { }
            catch (Exception ex) { Console.WriteLine("Error in filter: " + ex.Message); }
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                var filterTextBox = sender as PlaceholderTextBox;
                // Unfocus
                dgvTable.Focus();
                // Clear text without triggering TextChanged
                txtFilter.TextChanged -= txtFilter_TextChanged;
                // Clear would set off the debounced filter, so the handler is detached around it.
                filterTextBox.Clear();
                filterTextBox.ShowPlaceholder(); // Force the placeholder to show
                txtFilter.TextChanged += txtFilter_TextChanged;

                // A filter still waiting out its delay would be applied over the reset.
                filterCancelTokenSource?.Cancel();
                ApplyFilter();
                e.SuppressKeyPress = true; // Prevents ding sound
            }
        }

        /// <summary>
        /// Draws each row's 1-based number centered in the row header, so row index 0 shows "1".
        /// The brush is disposed after each row is drawn.
        /// </summary>
        private void dgvTable_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var grid = sender as DataGridView;

            // Get the row number (1-based)
            string rowNumber = (e.RowIndex + 1).ToString();

            Font font = grid.RowHeadersDefaultCellStyle.Font;
            SolidBrush brush = new SolidBrush(grid.RowHeadersDefaultCellStyle.ForeColor);

            // Measure the string size to center it
            SizeF size = e.Graphics.MeasureString(rowNumber, font);

            // Calculate centered position
            float x = e.RowBounds.Left + (grid.RowHeadersWidth - size.Width) / 2;
            float y = e.RowBounds.Top + (e.RowBounds.Height - size.Height) / 2;

            // Draw the text
            e.Graphics.DrawString(rowNumber, font, brush, x, y);
            brush.Dispose();
        }

        /// <summary>
        /// The primary key column is chosen by table name, and any other table returns without
        /// archiving. The current row's index is read through DefaultView, so it follows the
        /// filtered and sorted order.
        /// </summary>
        private void archiveRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string primaryKey;
            string pkValue;
            if (tableName == "newCustomerImport")
            {
                primaryKey = "ACCT_NO";
            }
            else if (tableName == "serviceImport")
            {
                primaryKey = "SERV_ID";
            }
            else if (tableName == "utilityImport")
            {
                primaryKey = "UTIL_PK";
            }
            else
            {
                return;
            }
            DataRowView row = null;

            if (dgvTable.CurrentRow != null)
            {
                int rowIndex = dgvTable.CurrentRow.Index;

                if (rowIndex >= 0 && rowIndex < table.DefaultView.Count)
                {
                    row = table.DefaultView[rowIndex];  // Access the DataRowView by row index
                    pkValue = row[primaryKey].ToString();
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // Both statements use @param, which is bound to pkValue.
            string sqlQuery = $@"  INSERT INTO {archivedTableName}
                                SELECT * FROM {tableName}
                                WHERE {primaryKey} = @param;
                                DELETE FROM {tableName}
                                WHERE {primaryKey} = @param;";
            if (DatabaseHelper.ExecuteQuery(sqlQuery, pkValue))
            {
                MessageBox.Show("Successfully archived row!");
                // Marks the local row deleted so it leaves the grid without a reload.
                row.Delete();
            }
            else
            {
                MessageBox.Show($"Error archiving account.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }
        /// <summary>
        /// A right-click on a header or on empty area gets index -1 from the hit test, which
        /// disables the context menu.
        /// </summary>
        private void dgvTable_MouseDown(object sender, MouseEventArgs e)
        {
            // Check if the right mouse button was clicked
            if (e.Button == MouseButtons.Right)
            {
                var hitTestInfo = dgvTable.HitTest(e.X, e.Y);

                int columnIndex = hitTestInfo.ColumnIndex; // Column index

                selectedRowIndex = hitTestInfo.RowIndex;
                // If the click is within a valid cell
                if (selectedRowIndex >= 0 && columnIndex >= 0)
                {
                    // Enable the context menu
                    contextMenuStrip.Enabled = true;

                    // Optionally, set the selected cell to the one right-clicked
                    dgvTable.CurrentCell = dgvTable.Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex];
                }
                else
                {
                    contextMenuStrip.Enabled = false;
                }
            }
        }
    }
}

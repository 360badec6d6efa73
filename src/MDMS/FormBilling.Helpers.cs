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
        /// Show the upload datagridview row count and error count if errors are present
        /// </summary>
        private void DisplayUsageAndErrors()
        {
            // These columns are added to the bound table, so the grid creates DIFF, FLAG and
            // PREDICTED columns before the rows are marked.
            editData.Columns.Add("DIFF");
            editData.Columns.Add("FLAG");
            editData.Columns.Add("PREDICTED");
            AddBoundColumns(dgvVerify, "DIFF", "FLAG", "PREDICTED");

            // The field count is reset here, and MarkRow then rebuilds it from scratch for every
            // row.
            errorCount = 0;
            foreach (DataGridViewRow row in dgvVerify.Rows)
            {
                if (!isEstimated)
                {
                    row.Cells["FLAG"].Value = "PHYSICAL";
                }
                else
                {
                    row.Cells["FLAG"].Value = "ESTIMATE";
                    row.Cells["FLAG"].Style.BackColor = UIConstants.ColorEstimated;
                }
                MarkRow(row);
            }
            UpdateErrorCount();
        }

        /// <summary>
        /// Adds the grid columns of columns just added to the grid's bound table, where the grid
        /// did not make them itself (Mono's DataGridView ignores a bound table's new columns).
        /// </summary>
        private static void AddBoundColumns(DataGridView grid, params string[] names)
        {
            foreach (string name in names.Where(n => !grid.Columns.Contains(n)))
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = name, DataPropertyName = name });
        }

        /// <summary>
        /// Mark a row for errors, no readings, or an estimation check
        /// </summary>
        /// <param name="row">The row object</param>
        /// <param name="changedReading">Avoid incrementing error count if this is called for changed reading</param>
        private void MarkRow(DataGridViewRow row, bool changedReading = false)
        {
            var cells = row.Cells;
            // CalcUsage writes DIFF as a side effect, so the DIFF parse below reads the freshly
            // calculated value.
            int usage = CalcUsage(row);

            // Usage and reading are already 0, highlight gray
            if (usage == 0)
            {
                row.DefaultCellStyle.BackColor = UIConstants.ColorZero;
            }

            int realUsage = 0;
            if (!isEstimated)
            {
                string acctNo = row.Cells["ACCT_NO"].Value.ToString();
                if (!isEstimated && int.TryParse(row.Cells["DIFF"].Value.ToString(), out realUsage))
                {
                    if (estimator.ComparePhysicalToEstimated(acctNo, realUsage))
                    {
                        row.DefaultCellStyle.BackColor = UIConstants.ColorInaccurate;
                    }
                }
                cells["PREDICTED"].Value = estimator.GetEstimate(acctNo);
            }

            // Catch usage errors
            if (usage > int.MinValue && usage < 0)
            {
                row.DefaultCellStyle.BackColor = UIConstants.ColorError;
                cells["FLAG"].Value = "ERROR";
                if (!changedReading)
                {
                    errorCount++;
                }
            }
            // Catch empty readings
            if (cells["READING"].Value == null || cells["READING"].Value.ToString() == "")
            {
                btnEstimateAllUpload.Visible = true;
                row.DefaultCellStyle.BackColor = UIConstants.ColorUnread;
                // An empty reading is replaced with the marker text ESTIMATE. This is what
                // dgvVerify_CellDoubleClick matches to start single-row estimation.
                cells["READING"].Value = "ESTIMATE";
                cells["READING"].Style.Font = new Font(dgvVerify.DefaultCellStyle.Font, System.Drawing.FontStyle.Underline);
                cells["READING"].Style.BackColor = Color.White;
                cells["READING"].ReadOnly = true;
                cells["FLAG"].Value = "UNREAD";
                // btnCalcBills_Click refuses to run while this list is non-empty.
                UnreadRows.Add(row);
            }
        }

        /// <summary>
        /// Update instance error count, error count label, and hide label if 0 errors
        /// </summary>
        private void UpdateErrorCount()
        {
            lblErrorCount.Text = "Error Count: " + errorCount.ToString();
            // When the count reaches zero the label is hidden but not updated; when it is above
            // zero, visibility is left as it was.
            if (errorCount <= 0)
            {
                lblErrorCount.Visible = false;
            }
        }

        /// <summary>
        /// Decrement error count when error row is edited, and update UI
        /// </summary>
        private void RemoveError()
        {
            errorCount--;
            if (errorCount <= 0)
            {
                lblErrorCount.Visible = false;
            }
            else
            {
                lblErrorCount.Text = "Error Count: " + errorCount.ToString();
            }
        }

        /// <summary>
        /// Calculate usage given two readings in the edit datagridview row
        /// </summary>
        private int CalcUsage(DataGridViewRow row)
        {
            var cells = row.Cells;
            int usage = 0;

            if (CheckReadValues(row))
            {
                // Calculate usage
                int.TryParse(cells["CUR_READ"].Value.ToString(), out int curRead);
                // A non-numeric reading, such as the ESTIMATE marker, returns int.MinValue and
                // leaves DIFF unchanged.
                if (!int.TryParse(cells["READING"].Value?.ToString(), out int read))
                {
                    return int.MinValue;
                }
                // For example, a reading of 1250 minus an old reading of 1200 gives a usage of 50.
                // A non-numeric CUR_READ parses as 0.
                usage = read - curRead;
                cells["DIFF"].Value = usage;
            }
            return usage;
        }

        /// <summary>
        /// Calculate a reading in the edit datagridview row
        /// </summary>
        private int CalcReading(DataGridViewRow row)
        {
            var cells = row.Cells;
            int reading = 0;

            if (CheckReadValues(row))
            {
                // Calculate new reading
                int.TryParse(cells["CUR_READ"].Value.ToString(), out int curRead);
                if (!int.TryParse(cells["DIFF"].Value?.ToString(), out int diff))
                {
                    return int.MinValue;
                }
                // For example, an old reading of 1200 plus a usage of 50 gives a new reading of
                // 1250.
                reading = curRead + diff;
                cells["READING"].Value = reading;
            }
            return reading;
        }

        /// <summary>
        /// Ensure readings are not null
        /// </summary>
        /// <returns>True if readings are valid</returns>
        public bool CheckReadValues(DataGridViewRow row)
        {
            var cells = row.Cells;
            // Null cells are set to 0 before parsing. This method always returns true.
            cells["READING"].Value = cells["READING"].Value == null ? 0 : cells["READING"].Value;
            cells["CUR_READ"].Value = cells["CUR_READ"].Value == null ? 0 : cells["CUR_READ"].Value;
            return true;
        }

        /// <summary>
        /// Detect the unique routes in the uploaded data
        /// </summary>
        /// <returns>A distinct list of the detected route numbers</returns>
        private List<string> DetectRoutes()
        {
            // Field<string> requires ROUTE_NO to be a string column. Rows without a route give a
            // null entry in the list.
            return uploadedData.AsEnumerable().Select(row => row.Field<string>("ROUTE_NO")).Distinct().ToList();
        }

        /// <summary>
        /// Get the meter service points and validate accounts from the uploaded meter ids
        /// </summary>
        /// <param name="routes">Routes detected in the upload</param>
        private void LoadCsvVerify(List<string> routes)
        {
            editData = DatabaseHelper.QueryRoutesTable(routes);
            editData.Columns.Add("READING");
            editData.Columns.Add("DATE");

            // Create a dictionary from the uploaded data for faster lookup
            var dictUploadedData = uploadedData.AsEnumerable()
                .GroupBy(row => row.Field<string>("METER_ID"))
                .ToDictionary(group => group.Key, group => new { Reading = group.First().Field<string>("READING"), Date = group.First().Field<string>("DATE") });

            // List to keep track of route rows without uploaded readings
            var rowsToDelete = new List<DataRow>();

            // Populate the reading and date columns of the route data
            foreach (DataRow row in editData.Rows)
            {
                string meterNo = row.Field<string>("METER_NO");
                if (dictUploadedData.ContainsKey(meterNo))
                {
                    // Copy reading and date data from the valid uploaded data table
                    row["READING"] = dictUploadedData[meterNo].Reading;
                    row["DATE"] = dictUploadedData[meterNo].Date;
                }
                else
                {
                    // Route accounts with no uploaded reading are left blank; MarkRow later flags
                    // them UNREAD.
                    row["READING"] = "";
                    row["DATE"] = "";
                    rowsToDelete.Add(row);
                }
            }
            // Delete shared invalid accounts
            if (rowsToDelete.Count > 0)
            {
                string missingAccountNames = "";
                // At most 16 names are listed in the prompt, followed by "..." when there are
                // more.
                foreach (DataRow row in rowsToDelete.Take(16))
                {
                    missingAccountNames += row["ReverseFullName"]?.ToString() + "\n";
                }
                if (rowsToDelete.Count > 16)
                {
                    missingAccountNames += "...\n";
                }
                if (MessageBox.Show(string.Format("Failed to find {0} rows for:\n{1}\nWould you like to add these missing accounts to the upload?", rowsToDelete.Count, missingAccountNames)
                , "Missing Rows", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    for (int i = 0; i < rowsToDelete.Count; i++)
                    {
                        editData.Rows.Remove(rowsToDelete[i]);
                    }
                }
            }

            // Continue with data population and initialization
            dgvVerify.DataSource = editData;
            DisplayUsageAndErrors();
        }

        /// <summary>
        /// Show the legend button
        /// </summary>
        private void ShowLegend()
        {
            btnLegend.Visible = true;
            pnlLegend.Visible = true;
            int colorIndex = 0;
            Color[] colors = new Color[]
            {
                UIConstants.ColorEstimated,
                UIConstants.ColorModified,
                UIConstants.ColorInaccurate,
                UIConstants.ColorZero,
            };
            int size = 10;
            // The four legend colors fill a 2 by 2 grid of 10 px squares, column by column, inside
            // the 20 px panel. Each call adds four more panels.
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < 2; y++)
                {
                    var swatch = new Panel();
                    swatch.Size = new Size(size, size);
                    swatch.BackColor = colors[colorIndex++];
                    pnlLegend.Controls.Add(swatch);
                    swatch.Location = new Point(x * size, y * size);
                }
            }
        }

        /// <summary>
        /// Add a new row to the upload datatable (used on manual entry form)
        /// </summary>
        public void AddRow(string servId, string meterNo, string reading, string date, string routeNo)
        {
            // The values are positional: meter, reading and date, then the two columns
            // ProcessDataDgvFormat adds, SERV_ID and ROUTE_NO.
            uploadedData.Rows.Add(meterNo, reading, date, servId, routeNo);
        }

        /// <summary>
        /// Open a form to manually enter a list of account meter readings
        /// </summary>
        private void BeginManualEntries()
        {
            FormManualEntry readingsForm = new FormManualEntry(uploadedData)
            {
                // Owner performs disposal when Owner is disposed
                // Placing manual reads inside main app process prevents locked database connections
                Owner = this,
            };
            readingsForm.Center(this);
            readingsForm.Load += (s, e) => readingsForm.Owner = this;
            readingsForm.ShowDialog();
        }
    }
}

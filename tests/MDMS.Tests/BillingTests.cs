/*
 * Exercises the billing screen from the upload of meter readings, through error marking and Verify
 * & Edit, to estimates and bill cycle bookkeeping. The constructor resets data, gets a FormBilling
 * from TestDb.HostedBilling and keeps its upload and verify grids; Dispose closes forms after each
 * test. Upload writes a CSV under TestDb.Folder and passes the parsed table to LoadUploadedData,
 * so tests skip the file dialog but use the same parser and loader. In the seeded data M1001's
 * previous reading is 400000 and its estimate is 3000, so a reading of 403000 gives a usage of
 * 3000.
 */
using MDMS.Billing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MDMS.Tests
{
    public class BillingTests : IDisposable
    {
        private readonly FormBilling form;
        private readonly DataGridView upload, verify;

        public BillingTests()
        {
            TestDb.Fresh();
            form = TestDb.HostedBilling();
            upload = TestDb.Get<DataGridView>(form, "dgvUpload");
            verify = TestDb.Get<DataGridView>(form, "dgvVerify");
        }

        public void Dispose()
        {
            TestDb.CloseForms();
        }

        /// <summary>
        /// Every file gets the header METER_ID,READING,DATE, so each line passed in must give those
        /// three fields in that order.
        /// </summary>
        private void Upload(params string[] lines)
        {
            string csv = Path.Combine(TestDb.Folder, "readings.csv");
            File.WriteAllLines(csv, new[] { "METER_ID,READING,DATE" }.Concat(lines));
            TestDb.Call(form, "LoadUploadedData", DatabaseHelper.GetTableFromCsv(csv));
        }

        /// <summary>
        /// Single throws unless exactly one verify row has the meter, so a duplicated or lost row
        /// fails here.
        /// </summary>
        private DataGridViewRow Row(string meterNo) => verify.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["METER_NO"].Value.ToString() == meterNo);

        private void VerifyEdit() => TestDb.Call(form, "btnVerifyEdit_Click", null, EventArgs.Empty);

        [Fact]
        public void OpeningTheBillingTabStartsTheNextCycle()
        {
            // -1 marks that no cycle is active. With it set, selecting the billing tab reports
            // this and opens the next cycle, which is 37 with this data.
            TestDb.Setting("BillCycle", -1);
            var main = (FormMain)TestDb.Shown(new FormMain());
            var tabs = TestDb.Get<TabControl>(main, "tcTabs");

            // AnswerMessageBoxes collects the text of each message box raised while tab 1 is being
            // selected.
            var messages = TestDb.AnswerMessageBoxes(() => tabs.SelectedIndex = 1);

            Assert.Contains(messages, m => m.Contains("No Bill Cycle active"));
            Assert.Equal(37, BillCycle.GetCycle());
            Assert.Single(tabs.TabPages[1].Controls.OfType<FormBilling>());

            // Closing the cycle sets the stored cycle back to -1.
            TestDb.AnswerMessageBoxes(() => TestDb.Call(tabs.TabPages[1].Controls.OfType<FormBilling>().Single(), "btnCloseBillCycle_Click", null, EventArgs.Empty));
            Assert.Equal(-1, BillCycle.GetCycle());
        }

        [Fact]
        public void UploadMarksEachKindOfError()
        {
            // One line for each case: a good reading, a missing meter id, an unknown meter, and a
            // meter on the inactive account 1006.
            Upload("M1001,403000,12/01/2026", ",1000,12/01/2026", "M9999,1000,12/01/2026", "M1006,1000,12/01/2026");

            Assert.Equal(new[] { null, "MISSING INFO", "METER NOT FOUND", "INACTIVE ACCOUNT" },
                upload.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ERROR"].Value));
            Assert.Equal("Error Count: 3", TestDb.Get<Label>(form, "lblErrorCount").Text);
            // The inactive-account row is coloured ColorZero. The count covers all three marked
            // rows, and Verify & Edit stays disabled while any of them remain.
            Assert.Equal(UIConstants.ColorZero, upload.Rows[3].DefaultCellStyle.BackColor);
            var data = TestDb.Get<DataTable>(form, "uploadedData");
            // The loaded row gains the meter's SERV_ID and a fifth value, which is 1 for M1001 and
            // 2 for M1003 in the manual entry test.
            Assert.Equal(new object[] { "M1001", "403000", "12/01/2026", "S1001", "1" }, data.Rows[0].ItemArray);
            Assert.Equal("S1006", data.Rows[3]["SERV_ID"]);
            Assert.False(TestDb.Get<Button>(form, "btnVerifyEdit").Enabled);

            // Editing a flagged row clears its mark; Dispose Errors drops the rows still marked
            upload.Rows[2].Cells["READING"].Value = "2000";
            // Changing READING on the METER NOT FOUND row sets its ERROR to an empty string.
            // Dispose Errors then keeps that row and drops rows 1 and 3, leaving M1001 and M9999.
            Assert.Equal("", upload.Rows[2].Cells["ERROR"].Value);
            TestDb.Call(form, "btnDisposeErrors_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "M1001", "M9999" }, data.AsEnumerable().Select(r => r["METER_ID"].ToString()));
            Assert.True(TestDb.Get<Button>(form, "btnVerifyEdit").Enabled);

            // Clear drops the table and the grid columns and enables Upload again.
            TestDb.Call(form, "btnClear_Click", null, EventArgs.Empty);
            Assert.Null(TestDb.Get<DataTable>(form, "uploadedData"));
            Assert.Empty(upload.Columns);
            Assert.True(TestDb.Get<Button>(form, "btnUpload").Enabled);

            // With every row disposed, Verify & Edit has nothing to verify
            Upload("M9999,1000,12/01/2026");
            TestDb.Call(form, "btnDisposeErrors_Click", null, EventArgs.Empty);
            // Disposing the only row leaves an empty table. Verify & Edit then shows a message
            // about no readings and keeps the verify grid hidden.
            Assert.Contains(TestDb.AnswerMessageBoxes(VerifyEdit), m => m.Contains("no readings"));
            Assert.False(verify.Visible);

            // A quoted field keeps its commas
            string csv = Path.Combine(TestDb.Folder, "quoted.csv");
            // The fourth header column is extra. GetTableFromCsv keeps the quoted address, comma
            // included, as one field rather than splitting it in two.
            File.WriteAllLines(csv, new[] { "METER_ID,READING,DATE,ADDRESS", "M1002,420000,12/01/2026,\"40 PARK AVE, APT 2\"" });
            Assert.Equal(new object[] { "M1002", "420000", "12/01/2026", "40 PARK AVE, APT 2" }, DatabaseHelper.GetTableFromCsv(csv).Rows[0].ItemArray);
        }

        [Fact]
        public void ManualEntryAddsKnownMetersOnly()
        {
            var messages = new List<string>();
            // The manual entry dialog is driven from inside the HandleDialogs callback. Messages
            // from the rejected entry are gathered separately.
            TestDb.InMessageLoop(() => TestDb.HandleDialogs(() => TestDb.Call(form, "btnManualUpload_Click", null, EventArgs.Empty), dialog =>
            {
                if (dialog is FormManualEntry entry)
                {
                    // AddEntry returns true for a meter in the data, and false with a message
                    // naming an unknown one; only the first entry reaches uploadedData.
                    Assert.True(entry.AddEntry("M1003", "409000", "12/01/2026"));
                    messages.AddRange(TestDb.AnswerMessageBoxes(() => Assert.False(entry.AddEntry("M0000", "1", "12/01/2026"))));
                    entry.Close();
                }
            }));

            var data = TestDb.Get<DataTable>(form, "uploadedData");
            Assert.Equal(new object[] { "M1003", "409000", "12/01/2026", "S1003", "2" }, data.Rows.Cast<DataRow>().Single().ItemArray);
            Assert.Contains(messages, m => m.Contains("M0000"));
        }

        [Fact]
        public void VerifyComputesUsageFlagsAndPredictions()
        {
            Upload("M1001,403000,12/01/2026", "M1002,420000,12/01/2026");
            VerifyEdit();

            // Verify & Edit fills the verify grid and labels it with the route of the readings,
            // which is 1 here.
            Assert.Equal("Route: 1", TestDb.Get<Label>(form, "lblRoute").Text);
            Assert.Equal(2, verify.RowCount);
            // Cell values may be strings or numbers, so numeric strings are parsed before
            // comparing. 403000 minus the previous 400000 gives a DIFF of 3000, equal to
            // PREDICTED, and FLAG is PHYSICAL.
            Assert.Equal(new object[] { 3000, "PHYSICAL", 3000 }, new[] { "DIFF", "FLAG", "PREDICTED" }.Select(c => Row("M1001").Cells[c].Value is string s && int.TryParse(s, out int n) ? n : Row("M1001").Cells[c].Value));
            Assert.Equal("20000", Row("M1002").Cells["DIFF"].Value.ToString());
            // M1002's reading of 420000 gives a usage of 20000, and that row is coloured
            // ColorInaccurate.
            Assert.Equal(UIConstants.ColorInaccurate, Row("M1002").DefaultCellStyle.BackColor);

            // Editing the reading recalculates usage and marks the row; editing usage recalculates the reading
            Row("M1002").Cells["READING"].Value = "404000";
            // A reading of 404000 gives a usage of 4000, the FLAG becomes MODIFIED and the reading
            // cell is coloured.
            Assert.Equal("4000", Row("M1002").Cells["DIFF"].Value.ToString());
            Assert.Equal("MODIFIED", Row("M1002").Cells["FLAG"].Value);
            Assert.Equal(UIConstants.ColorModified, Row("M1002").Cells["READING"].Style.BackColor);
            // Setting DIFF to 250 sets READING to 400000 plus 250, which is 400250.
            Row("M1001").Cells["DIFF"].Value = "250";
            Assert.Equal("400250", Row("M1001").Cells["READING"].Value.ToString());

            // 399000 is below the previous 400000, so the usage would be negative and the row is
            // flagged ERROR.
            Row("M1001").Cells["READING"].Value = "399000";
            Assert.Equal("ERROR", Row("M1001").Cells["FLAG"].Value);
            Assert.Equal(UIConstants.ColorError, Row("M1001").DefaultCellStyle.BackColor);

            verify.CurrentCell = Row("M1001").Cells["READING"];
            // Remove Row acts on the current cell's row, so the current cell is moved to M1001
            // first.
            TestDb.Call(form, "removeRowToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "M1002" }, verify.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["METER_NO"].Value.ToString()));
        }

        [Fact]
        public void ClearAllAfterASidewaysScrollShowsTheNextVerifyGrid()
        {
            Upload("M1001,403000,12/01/2026", "M1002,420000,12/01/2026");
            VerifyEdit();
            // A 3000-pixel column forces the grid to show a horizontal scroll bar, which the
            // Single call then requires.
            verify.Columns["ReverseFullName"].Width = 3000;
            Application.DoEvents();
            // The Name column is widened and the grid scrolled right with its scroll bar, as a user drags it
            var scrollBar = verify.Controls.OfType<HScrollBar>().Single();
            scrollBar.Value = scrollBar.Maximum - scrollBar.LargeChange;
            // OnScroll is protected on the scroll bar, so it is called by name to raise the Scroll
            // event as a drag would.
            TestDb.Call(scrollBar, "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, scrollBar.Value));
            Application.DoEvents();

            // After Clear and a new upload, the verify grid must show again with both rows despite
            // the earlier scroll position.
            TestDb.Call(form, "btnClear_Click", null, EventArgs.Empty);
            Upload("M1001,403000,12/01/2026", "M1002,420000,12/01/2026");
            VerifyEdit();
            verify.Refresh();

            Assert.True(verify.Visible);    // false once the main window is gone
            Assert.Equal(2, verify.RowCount);
        }

        [Fact]
        public void DoubleClickEstimatesAnUnreadRow()
        {
            // An empty READING marks the row UNREAD, shows ESTIMATE in its reading cell and adds
            // it to UnreadRows.
            Upload("M1001,403000,12/01/2026", "M1002,,12/01/2026");
            VerifyEdit();
            Assert.Equal("UNREAD", Row("M1002").Cells["FLAG"].Value);
            Assert.Equal("ESTIMATE", Row("M1002").Cells["READING"].Value);
            Assert.Single(form.UnreadRows);

            var dialogs = new List<string>();
            // Double-clicking the READING cell of an unread row opens only
            // FormEstimationSelection, and pressing OK there writes the estimate.
            TestDb.HandleDialogs(() => TestDb.Call(form, "dgvVerify_CellDoubleClick", verify,
                new DataGridViewCellEventArgs(verify.Columns["READING"].Index, Row("M1002").Index)), dialog =>
                {
                    dialogs.Add(dialog.GetType().Name);
                    TestDb.Get<Button>(dialog, "btnOkay").PerformClick();
                });

            Assert.Equal(new[] { "FormEstimationSelection" }, dialogs);
            // The estimate of 4500 is added to the previous 400000 for a reading of 404500, and
            // the row leaves UnreadRows.
            Assert.Equal("404500", Row("M1002").Cells["READING"].Value.ToString());
            Assert.Equal("4500", Row("M1002").Cells["DIFF"].Value.ToString());
            Assert.Equal("ESTIMATE", Row("M1002").Cells["FLAG"].Value);
            Assert.Equal(UIConstants.ColorEstimated, Row("M1002").Cells["READING"].Style.BackColor);
            Assert.Empty(form.UnreadRows);
        }

        [Fact]
        public void ARemovedUnreadRowIsNoLongerUnread()
        {
            Upload("M1001,403000,12/01/2026", "M1002,,12/01/2026", "M1005,401000,12/01/2026", "M1007,,12/01/2026");
            VerifyEdit();
            // M1002 and M1007 have no readings, so two rows start out unread.
            Assert.Equal(2, form.UnreadRows.Count);
            verify.CurrentCell = Row("M1002").Cells["READING"];
            TestDb.Call(form, "removeRowToolStripMenuItem_Click", null, EventArgs.Empty);

            // Removing M1002 must also take it out of UnreadRows, so Estimate All estimates only
            // M1007.
            TestDb.HandleDialogs(() => TestDb.Call(form, "btnEstimateAllUpload_Click", null, EventArgs.Empty),
                dialog => TestDb.Get<Button>(dialog, "btnOkay").PerformClick());
            Assert.Equal("ESTIMATE", Row("M1007").Cells["FLAG"].Value);

            var dialogs = new List<string>();
            // Bill Settings is the only dialog Calculate Bills opens here, and it is closed at
            // once.
            TestDb.HandleDialogs(() => TestDb.Call(form, "btnCalcBills_Click", null, EventArgs.Empty), dialog => { dialogs.Add(dialog.Text); dialog.Close(); });
            Assert.Equal(new[] { "Bill Settings" }, dialogs);
        }

        [Fact]
        public void EstimateAllFillsAWholeEstimatedCycle()
        {
            // With rbtnEstimate checked, Estimate All builds the upload from estimates for the
            // routes chosen in the dialog.
            TestDb.Get<RadioButton>(form, "rbtnEstimate").Checked = true;
            var messages = new List<string>();
            TestDb.InMessageLoop(() => TestDb.HandleDialogs(() => TestDb.Call(form, "btnEstimateAll_Click", null, EventArgs.Empty), dialog =>
            {
                if (!(dialog is FormEstimationSelection selection)) return;
                ((CheckBox)selection.Controls.Find("cbRoute2", true).Single()).Checked = true;
                TestDb.Get<TextBox>(selection, "txtAdjust").Text = "10";
                // 13/45/2026 is not a valid date, so Calculate shows an Invalid Read Date message.
                // The second press uses today's date.
                TestDb.Get<Control>(selection, "txtReadDate").Text = "13/45/2026";
                messages.AddRange(TestDb.AnswerMessageBoxes(() => TestDb.Get<Button>(selection, "btnCalculate").PerformClick()));
                TestDb.Get<Control>(selection, "txtReadDate").Text = DateTime.Now.ToString("MM/dd/yyyy");
                TestDb.Get<Button>(selection, "btnCalculate").PerformClick();
            }));

            Assert.Contains(messages, m => m.Contains("Invalid Read Date"));
            var data = TestDb.Get<DataTable>(form, "uploadedData");
            // Route 2 gives M1003 and M1004. The factor of 10 raises their averages by 10 percent,
            // from 9000 to 9900 and from 1500 to 1650, and each result is added to 400000 for the
            // reading.
            Assert.Equal(new[] { "M1003:409900:9900", "M1004:401650:1650" },
                data.AsEnumerable().Select(r => $"{r["METER_ID"]}:{r["READING"]}:{r["AvgUsage"]}"));
            // The adjustment typed into the dialog is kept as the EstimateAdjFactor setting.
            Assert.Equal(10, TestDb.Setting("EstimateAdjFactor"));

            VerifyEdit();
            Assert.All(verify.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("ESTIMATE", r.Cells["FLAG"].Value));
            // In an estimated cycle every row is flagged ESTIMATE and the PREDICTED column is
            // hidden.
            Assert.False(verify.Columns["PREDICTED"].Visible);
        }

        [Fact]
        public void EstimatesAverageTheYearRangeWithTheFactor()
        {
            var estimator = new Estimator(form);
            // Account 1001 averages 3000, and an account with no history gives 0.
            Assert.Equal(3000, estimator.GetEstimate("1001"));
            Assert.Equal(0, estimator.GetEstimate("0000"));
            // These asserts fix a band around 3000. 4400 returns false while 4600 and 1400 return
            // true, and the account with no history returns false even for 99999.
            Assert.False(estimator.ComparePhysicalToEstimated("1001", 4400));
            Assert.True(estimator.ComparePhysicalToEstimated("1001", 4600));
            Assert.True(estimator.ComparePhysicalToEstimated("1001", 1400));
            Assert.False(estimator.ComparePhysicalToEstimated("0000", 99999));

            TestDb.Setting("EstimateAdjFactor", 10);
            // A factor of 10 raises 3000 by 10 percent to 3300.
            Assert.Equal(3300, estimator.GetEstimate("1001"));

            // A reading five years back counts only when the range reaches it
            TestDb.Setting("EstimateAdjFactor", 0);
            TestDb.Exec($"INSERT INTO usageImport (ACCT_NO, METER_NO, BILL_USAGE, TRAN_DATE, CUR_DATE) VALUES ('1004', 'M1004', 38500, '{DateTime.Now.AddYears(-5):yyyy-MM-dd} 00:00:00', '{DateTime.Now.AddYears(-5):yyyy-MM-dd} 00:00:00')");
            // Account 1004 averages 1500. Adding the 38500 from five years back gives (36 × 1500 +
            // 38500) / 37 = 92500 / 37 = 2500, and that result appears only once EstimateYearLimit
            // is 6.
            Assert.Equal(1500, estimator.GetEstimate("1004"));
            TestDb.Setting("EstimateYearLimit", 6);
            Assert.Equal(2500, estimator.GetEstimate("1004"));
        }

        [Fact]
        public void MonthlyEstimatesUseOnlyTheReadMonth()
        {
            // The read date is the 10th day of the month three months back.
            var readDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-3).AddDays(9);
            // 13500 falls in the read date's month one year earlier and 90000 in the month after
            // it; only the first falls in the read month.
            TestDb.Exec($"INSERT INTO usageImport (ACCT_NO, METER_NO, BILL_USAGE, CUR_DATE) VALUES ('1004', 'M1004', 13500, '{readDate.AddYears(-1):yyyy-MM-dd} 00:00:00')," +
                        $"('1004', 'M1004', 90000, '{readDate.AddYears(-1).AddMonths(1):yyyy-MM-dd} 00:00:00')");

            // Passes route 2, the read date, 2 and a factor of 0.5; the call for route 9 below
            // returns no rows.
            DataTable estimates = Estimator.QueryMonthlyEstimateData(new List<int> { 2 }, readDate, 2, 0.5f);

            DataRow m1004 = estimates.Select("METER_ID = 'M1004'").Single();
            Assert.Equal("2750", m1004["AvgUsage"]);           // (1500 + 1500 + 13500) / 3 readings of that month, halved
            // 400000 plus the average of 2750 gives 402750, and DATE is the read date written as
            // MM/dd/yyyy.
            Assert.Equal("402750", m1004["READING"]);
            Assert.Equal(readDate.ToString("MM/dd/yyyy"), m1004["DATE"]);
            Assert.Equal(new object[] { "S1004", "M1004", "1004", "2", "20", "1WATER" },
                new[] { "SERV_ID", "METER_ID", "ACCT_NO", "ROUTE_NO", "READ_SEQ", "UTILITY" }.Select(c => m1004[c]));
            Assert.Empty(Estimator.QueryMonthlyEstimateData(new List<int> { 9 }, readDate, 2, 1f).Rows);
        }

        [Fact]
        public void DuplicateAccountsOfTheCycleAreFoundAndDropped()
        {
            // pendingUsage already holds 1001 for cycle 37 and 1002 for cycle 36. Both then get
            // usage rows in cycle 37, so only 1001 repeats within the same cycle.
            TestDb.Exec("INSERT INTO pendingUsage (ACCT_NO, BILL_CYCLE) VALUES ('1001', 37), ('1002', 36)");
            var date = DateTime.Now;
            BillCycle.AddUsageRow("1WATER", "S1001", "1001", "W1", "1", "1", "M1001", "", "0", "1", 37, date, date, date);
            BillCycle.AddUsageRow("1WATER", "S1002", "1002", "W1", "1", "1", "M1002", "", "0", "1", 37, date, date, date);

            // GetDuplicates is reached by name on the BillCycle type, with no instance.
            Assert.Equal(new[] { "1001" }, (HashSet<string>)TestDb.Call(typeof(BillCycle), "GetDuplicates"));
            // CheckForDuplicates reports 1001 in a message and removes its row from UsageTable,
            // leaving 1002.
            var messages = TestDb.AnswerMessageBoxes(() => BillCycle.CheckForDuplicates());
            Assert.Contains(messages, m => m.Contains("1001"));
            Assert.Equal(new[] { "1002" }, BillCycle.UsageTable.AsEnumerable().Select(r => r["ACCT_NO"].ToString()));
        }

        [Fact]
        public void LegendExplainsEachColour()
        {
            // The legend shows one panel for each of the six colours in this order, plus six
            // labels.
            TestDb.Call(form, "btnLegend_Click", null, EventArgs.Empty);
            var legend = Application.OpenForms.OfType<FormLegend>().Single();
            Assert.Equal(new[] { UIConstants.ColorError, UIConstants.ColorEstimated, UIConstants.ColorInaccurate, UIConstants.ColorModified, UIConstants.ColorUnread, UIConstants.ColorZero },
                legend.Controls.OfType<Panel>().Select(p => p.BackColor));
            Assert.Equal(6, legend.Controls.OfType<Label>().Count());
        }
    }
}

/*
 * Drives the settings tab and the forms it opens: the QuickBooks options and table viewer, backup,
 * restore and SQL export through file dialogs, the table viewer's filters and row archiving, and
 * the QuickBooks customer validation and initialisation by route. Each test starts from a fresh
 * sample database with the settings form shown, and Dispose closes every form it opened. Modal
 * file dialogs and message boxes are answered through TestDb.HandleDialogs, whose answers come
 * back as "caption: text" strings for the assertions.
 */
using MDMS.SubForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace MDMS.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// A new settings form is shown for each test by the constructor.
        /// </summary>
        private readonly FormSettings settings;

        public SettingsTests()
        {
            TestDb.Fresh();
            settings = (FormSettings)TestDb.Shown(new FormSettings());
        }

        public void Dispose()
        {
            TestDb.CloseForms();
        }

        /// <summary>
        /// Find searches nested controls too, since the buttons sit inside containers on the form.
        /// </summary>
        private Button SettingsButton(string name) => (Button)settings.Controls.Find(name, true).Single();

        /// <summary>
        /// Clicks a button that asks for a file, answering the file dialog with the path and each
        /// message box with OK; returns the messages.
        /// </summary>
        private List<string> WithFile(string button, string path)
        {
            var messages = new List<string>();
            TestDb.HandleDialogs(() => SettingsButton(button).PerformClick(), dialog =>
            {
                // File dialogs are recognised by type name and get the path; every other modal
                // window is answered as a message box.
                if (dialog.GetType().Name == "DialogForm") TestDb.ChooseFile(dialog, path);
                else messages.Add(TestDb.Answer(dialog));
            });
            return messages;
        }

        /// <summary>
        /// Route check boxes are named cbRoute followed by the route number.
        /// </summary>
        private static void CheckRoute(Form form, string route) => ((CheckBox)form.Controls.Find("cbRoute" + route, true).Single()).Checked = true;

        /// <summary>
        /// Each QuickBooks customer as full name, account number and memo joined by colons.
        /// </summary>
        private static List<string> QbCustomers() =>
            QuickBooksHelper.GetAllQbCustomers().Select(c => $"{c.FullName}:{c.AcctNo}:{c.QbMemo}").ToList();

        [Fact]
        public void SettingsOpenTheQuickBooksOptionsAndTheTables()
        {
            SettingsButton("btnQuickBooksOptions").PerformClick();
            SettingsButton("btnServices").PerformClick();
            // Lets both new forms finish showing before they are looked up among the open forms.
            Application.DoEvents();

            Assert.Single(Application.OpenForms.OfType<FormQuickBooks>());
            var view = Application.OpenForms.OfType<FormViewTable>().Single();
            Assert.Equal("serviceImport", view.Text);
            // The grid and the record label both show the seven sample rows.
            Assert.Equal(7, TestDb.Get<DataGridView>(view, "dgvTable").RowCount);
            Assert.Equal("7", TestDb.Get<Label>(view, "lblRecords").Text);
        }

        [Fact]
        public void BackupRestoreAndExportThroughTheSettingsTab()
        {
            string backup = Path.Combine(TestDb.Folder, "saved.bak");
            var messages = WithFile("btnBackupDatabase", backup);
            Assert.Equal(new[] { "Success: Database backed up." }, messages);

            // Clearing the table after the backup lets the restore prove that its rows come back.
            DatabaseHelper.ClearTable("utilityImport");
            messages = WithFile("btnRestoreDatabase", backup);
            Assert.Equal(12, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM utilityImport"));
            Assert.Contains("Success: Database restored. Refresh the open tables.", messages);

            string export = Path.Combine(TestDb.Folder, "customers.sql");
            WithFile("btnExportTabletoSQL", export);
            // The export writes nine lines.
            Assert.Equal(9, File.ReadAllLines(export).Length);

            messages = WithFile("btnRestoreDatabase", export);
            // A SQL text export is not a backup file; the restore fails and the error is shown as
            // a message box.
            Assert.Contains(messages, m => m.StartsWith("Error: The media family"));
        }

        [Fact]
        public void TableViewFiltersWithEscapedLikeValues()
        {
            // The notes and name hold LIKE wildcards, brackets and an apostrophe, and each row has
            // a near match that a wrongly escaped filter would also catch.
            TestDb.Exec("INSERT INTO newCustomerImport (ACCT_NO, LAST, FIRST, CUSTNOTE) VALUES ('2001', 'O''NEIL', 'PAT', '50% OFF [PAID]'), ('2002', 'ONEIL', 'SAM', '50 DAYS')");
            var view = (FormViewTable)TestDb.Shown(new FormViewTable("newCustomerImport", "newCustomerArchive"));
            var table = TestDb.Get<DataTable>(view, "table");
            // Seven sample rows plus the two inserted.
            Assert.Equal(9, table.Rows.Count);

            // "o'n" matches O'NEIL but not ONEIL, so the apostrophe is matched literally and case
            // is ignored.
            TestDb.Call(view, "ApplyFilter", "LAST", "o'n");
            Assert.Equal(new[] { "2001" }, table.DefaultView.Cast<DataRowView>().Select(r => r["ACCT_NO"].ToString()));
            // "%" is literal: "50%" does not match "50 DAYS".
            TestDb.Call(view, "ApplyFilter", "CUSTNOTE", "50%");
            Assert.Equal(new[] { "2001" }, table.DefaultView.Cast<DataRowView>().Select(r => r["ACCT_NO"].ToString()));
            TestDb.Call(view, "ApplyFilter", "CUSTNOTE", "[PAID]");
            Assert.Equal("1", TestDb.Get<Label>(view, "lblRecords").Text);
            // Each "*", "[" and "]" is wrapped in brackets and the apostrophe doubled: "a*b[c]'d"
            // becomes "a[*]b[[]c[]]''d".
            Assert.Equal("a[*]b[[]c[]]''d", TestDb.Call(typeof(FormViewTable), "EscapeLikeValue", "a*b[c]'d"));

            var filter = TestDb.Get<PlaceholderTextBox>(view, "txtFilter");
            // Escape clears the filter and all nine rows show again.
            TestDb.Call(view, "txtFilter_KeyDown", filter, new KeyEventArgs(Keys.Escape));
            Assert.Equal(9, table.DefaultView.Count);
        }

        [Fact]
        public void TableViewFiltersNumberColumnsAndTakesANewFilterAfterEscape()
        {
            var view = (FormViewTable)TestDb.Shown(new FormViewTable("utilityImport", "utilityArchive"));
            var table = TestDb.Get<DataTable>(view, "table");
            // UTIL_PK is a number column, filtered as an exact match rather than as text.
            TestDb.Get<ComboBox>(view, "ddColumns").SelectedItem = "UTIL_PK";
            var filter = TestDb.Get<PlaceholderTextBox>(view, "txtFilter");
            // ClickAndType waits past the filter delay, so the view is filtered before the
            // assertion.
            TestDb.ClickAndType(filter, "11");
            Assert.Equal(new[] { "11" }, table.DefaultView.Cast<DataRowView>().Select(r => r["UTIL_PK"].ToString()));

            TestDb.Call(view, "txtFilter_KeyDown", filter, new KeyEventArgs(Keys.Escape));
            Assert.Equal(12, table.DefaultView.Count);
            // After Escape, typing into the box must start a new filter rather than being ignored.
            TestDb.ClickAndType(filter, "12");
            Assert.Equal(new[] { "12" }, table.DefaultView.Cast<DataRowView>().Select(r => r["UTIL_PK"].ToString()));
        }

        [Fact]
        public void ArchiveRowMovesTheRowIntoTheArchive()
        {
            var view = (FormViewTable)TestDb.Shown(new FormViewTable("utilityImport", "utilityArchive"));
            var grid = TestDb.Get<DataGridView>(view, "dgvTable");
            TestDb.Call(view, "ApplyFilter", "METER_NO", "M1006");
            // The archive command acts on the current cell's row, here the only one left by the
            // filter.
            grid.CurrentCell = grid.Rows[0].Cells[0];

            var messages = TestDb.AnswerMessageBoxes(() => TestDb.Call(view, "archiveRowToolStripMenuItem_Click", null, EventArgs.Empty));

            // The success box has an empty caption.
            Assert.Equal(new[] { ": Successfully archived row!" }, messages);
            Assert.Equal(0, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM utilityImport WHERE UTIL_PK = 11"));
            Assert.Equal("M1006", DatabaseHelper.QueryData("SELECT METER_NO FROM utilityArchive WHERE UTIL_PK = 11", "METER_NO").Single());
            // The archived row also leaves the open view.
            Assert.Equal(0, TestDb.Get<DataTable>(view, "table").DefaultView.Count);
        }

        [Fact]
        public void ValidateOffersToCreateTheMissingCustomers()
        {
            var qb = (FormQuickBooks)TestDb.Shown(new FormQuickBooks());
            var messages = TestDb.AnswerMessageBoxes(() => TestDb.Call(qb, "btnValidateCustomers_Click", null, EventArgs.Empty));
            // With no route checked, validation stops with a message.
            Assert.Contains(messages, m => m.Contains("Must have at least one route selected"));

            CheckRoute(qb, "1");
            // Answering Yes accepts the offer to create the missing customers listed in the
            // message.
            messages = TestDb.AnswerMessageBoxes(() => TestDb.Call(qb, "btnValidateCustomers_Click", null, EventArgs.Empty), DialogResult.Yes);
            Assert.Contains(messages, m => m.Contains("Failed to find 2 accounts") && m.Contains("JONES MARY - 1002"));
            // Each new customer's memo holds its own account number.
            Assert.Equal(new[] { "SMITH JOHN A:1001:1001", "JONES MARY:1002:1002" }, QbCustomers());

            messages = TestDb.AnswerMessageBoxes(() => TestDb.Call(qb, "btnValidateCustomers_Click", null, EventArgs.Empty));
            // A second run finds every account and creates nothing.
            Assert.Equal(new[] { "Success: Successfully found all 2 accounts!" }, messages);
        }

        [Fact]
        public void InitializeMergesASameNameAccountIntoTheMemo()
        {
            var qb = (FormQuickBooks)TestDb.Shown(new FormQuickBooks());
            CheckRoute(qb, "1");
            // Route 1 is initialised first, so account 1001 already exists when the same-name
            // accounts arrive.
            TestDb.AnswerMessageBoxes(() => TestDb.Call(qb, "btnInit_Click", null, EventArgs.Empty));
            // A third account of the same name keeps the accounts merged before it
            TestDb.Exec("INSERT INTO newCustomerImport (ACCT_NO, LAST, FIRST, MIDDLE) VALUES ('1008', 'SMITH', 'JOHN', 'ALAN');" +
                        "INSERT INTO utilityImport (UTIL_PK, SERV_ID, ACCT_NO, UTILITY, RATE_CODE, SERV_STAT, METER_NO) VALUES (20, 'S1007', '1008', '1WATER', 'W1', 'ACTIVE', 'M1008')");
            // Route 1 stays checked, so this run covers routes 1 and 3.
            CheckRoute(qb, "3");
            var messages = TestDb.AnswerMessageBoxes(() => TestDb.Call(qb, "btnInit_Click", null, EventArgs.Empty));

            Assert.Contains(messages, m => m.Contains("Successfully created all 3 accounts"));
            // All three accounts named SMITH JOHN A get the same memo listing 1001, 1007 and 1008,
            // including 1001, which was created on the first run.
            Assert.Equal(new[] { "SMITH JOHN A:1001:1001,1007,1008", "SMITH JOHN A:1007:1001,1007,1008", "SMITH JOHN A:1008:1001,1007,1008", "JONES MARY:1002:1002", "MILLER ROBERT J:1005:1005" }, QbCustomers());
            var missing = QuickBooksHelper.GetMissingCustomers(DatabaseHelper.QueryCustomersFromRoutes(new List<int> { 1, 2, 3 }));
            // Route 2 was never initialised, so its two accounts are still missing.
            Assert.Equal(new[] { "1003", "1004" }, missing.Select(c => c.AcctNo));
        }
    }
}

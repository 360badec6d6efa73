/*
 * Drives the accounts screen through its handlers and checks what it shows and what it writes to
 * the test database. The constructor resets data through TestDb.Fresh, shows a FormAccounts and
 * keeps its dgvAccounts grid. Dispose closes the open forms, so each test starts from the same
 * seeded accounts and leaves no window behind. Private handlers and fields are reached by name
 * through TestDb.Call, TestDb.Get and TestDb.Set, so renaming one in the form breaks these tests
 * only when they run. Select and Shown both read the ACCT_NO column and expect a value in it on
 * every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MDMS.Tests
{
    public class AccountsTests : IDisposable
    {
        private readonly FormAccounts form;
        private readonly DataGridView grid;

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so this setup and Dispose run
        /// around every test rather than once for the class.
        /// </summary>
        public AccountsTests()
        {
            TestDb.Fresh();
            form = (FormAccounts)TestDb.Shown(new FormAccounts());
            grid = TestDb.Get<DataGridView>(form, "dgvAccounts");
        }

        public void Dispose()
        {
            TestDb.CloseForms();
        }

        private string Text(string control) => TestDb.Get<Control>(form, control).Text;

        /// <summary>
        /// Makes the row with the given account number current by moving the current cell to its
        /// LAST column. First throws if no row matches, so a missing account fails the test instead
        /// of selecting the wrong row.
        /// </summary>
        private void Select(string acctNo)
        {
            int index = Enumerable.Range(0, grid.RowCount).First(i => grid.Rows[i].Cells["ACCT_NO"].Value.ToString() == acctNo);
            grid.CurrentCell = grid.Rows[index].Cells["LAST"];
            // DoEvents processes pending window messages, so any work the form posts after the
            // selection change is finished before the asserts read the detail labels.
            Application.DoEvents();
        }

        /// <summary>
        /// Lists the account numbers of the grid rows in display order; each filter result is
        /// compared against this list.
        /// </summary>
        private List<string> Shown() => Enumerable.Range(0, grid.RowCount).Select(i => grid.Rows[i].Cells["ACCT_NO"].Value.ToString()).ToList();

        [Fact]
        public void BrowseFiltersByColumnAndSearchAll()
        {
            // Six active accounts are listed at the start; 1006 appears only in the inactive view,
            // as a later test shows.
            Assert.Equal(6, grid.RowCount);
            Assert.Equal("6 Records", Text("lblRecordCount"));

            // LAST and FIRST match from the start, other columns anywhere, search-all any column
            TestDb.Call(form, "UpdateSearch", "smi", "LAST", CancellationToken.None);
            Assert.Equal(new[] { "1001", "1007" }, Shown());
            TestDb.Call(form, "UpdateSearch", "ITH", "LAST", CancellationToken.None);
            Assert.Empty(Shown());
            TestDb.Call(form, "UpdateSearch", "AKE", "NAME", CancellationToken.None);
            Assert.Equal(new[] { "1001" }, Shown());
            // A null column name makes UpdateSearch look in every column. The record label follows
            // the filtered count.
            TestDb.Call(form, "UpdateSearch", "MI", null, CancellationToken.None);
            Assert.Equal(new[] { "1001", "1005", "1007" }, Shown());
            Assert.Equal("3 Records", Text("lblRecordCount"));

            var box = TestDb.Get<PlaceholderTextBox>(form, "phtxtSearchAll");
            // Escape in the search-all box drops its filter and puts back the placeholder text, so
            // all six rows return.
            TestDb.Call(form, "TxtFilter_KeyDown", box, new KeyEventArgs(Keys.Escape));
            Assert.Equal(6, grid.RowCount);
            Assert.Equal("Search All...", box.Text);

            // Copy takes the cell's text; an empty cell empties the clipboard
            grid.CurrentCell = grid.Rows[1].Cells["LAST"];
            TestDb.Call(form, "copyToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("JONES", Clipboard.GetText());
            grid.CurrentCell = grid.Rows[1].Cells["SPOUSE"];
            TestDb.Call(form, "copyToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(Clipboard.ContainsText());
        }

        [Fact]
        public void AfterEscapeTheFilterBoxTakesANewFilter()
        {
            // The accounts screen is also hosted inside FormMain's tabs, and this test uses that
            // copy rather than the one made by the constructor.
            var main = (FormMain)TestDb.Shown(new FormMain());
            var tabs = TestDb.Get<TabControl>(main, "tcTabs");
            // Moving to tab 2 and back to tab 0 leaves exactly one FormAccounts among tab page 0's
            // controls, which the Single call on the next line requires.
            tabs.SelectedIndex = 2;
            tabs.SelectedIndex = 0;
            var accounts = tabs.TabPages[0].Controls.OfType<FormAccounts>().Single();
            var rows = TestDb.Get<DataGridView>(accounts, "dgvAccounts");
            // Controls.Find with true searches nested children, which is needed because the filter
            // boxes sit inside the hosted form. Each box is named txtFilter_ plus its column name.
            var box = (PlaceholderTextBox)accounts.Controls.Find("txtFilter_LAST", true).Single();
            // Typing SMI into the LAST box narrows the six accounts to the two that the LAST
            // search for smi found in the first test.
            TestDb.ClickAndType(box, "SMI");
            Assert.Equal(2, rows.RowCount);

            TestDb.Call(accounts, "TxtFilter_KeyDown", box, new KeyEventArgs(Keys.Escape));
            Assert.Equal("Last...", box.Text);
            Assert.Equal(6, rows.RowCount);
            // After Escape the box holds its placeholder, and typing must replace it. Text is
            // therefore exactly JON, not the placeholder with JON appended.
            TestDb.ClickAndType(box, "JON");
            Assert.Equal("JON", box.Text);
            Assert.Equal(1, rows.RowCount);

            // A wider column and a sideways scroll move the boxes and keep their text
            var middle = accounts.Controls.Find("txtFilter_MIDDLE", true).Single();
            int left = middle.Left;
            // MIDDLE's box sits to the right of FIRST's. Widening FIRST by 30 must shift MIDDLE's
            // box by 30 once the scroll handler repositions the boxes.
            rows.Columns["FIRST"].Width += 30;
            TestDb.Call(accounts, "dgvAccounts_Scroll", rows, new ScrollEventArgs(ScrollEventType.ThumbTrack, 0, 0, ScrollOrientation.HorizontalScroll));
            // The boxes are moved, not rebuilt, so the same instance is still found and the typed
            // JON survives.
            Assert.Same(box, accounts.Controls.Find("txtFilter_LAST", true).Single());
            Assert.Equal("JON", box.Text);
            Assert.Equal(left + 30, middle.Left);

            // Escape before the 200 ms delay ends: the pending filter is not applied afterwards
            TestDb.Call(accounts, "TxtFilter_KeyDown", box, new KeyEventArgs(Keys.Escape));
            // Focus and AppendText start a delayed filter. The second Escape comes before the
            // delay ends, and WaitOutFilterDelay lets the delay pass so that a filter still
            // pending would have run.
            box.Focus();
            box.AppendText("SMI");
            TestDb.Call(accounts, "TxtFilter_KeyDown", box, new KeyEventArgs(Keys.Escape));
            TestDb.WaitOutFilterDelay();
            Assert.Equal("Last...", box.Text);
            Assert.Equal(6, rows.RowCount);
        }

        [Fact]
        public void ShowInactiveShowActiveAndRefresh()
        {
            // btnShowInactive_Click is public and toggles between views. The first call lists only
            // the inactive account 1006 and relabels the button; the second call returns to the
            // six active accounts.
            form.btnShowInactive_Click(null, EventArgs.Empty);
            Assert.Equal(new[] { "1006" }, Shown());
            Assert.Equal("Show Active", Text("btnShowInactive"));

            form.btnShowInactive_Click(null, EventArgs.Empty);
            Assert.Equal(6, grid.RowCount);

            // Account 1008 is written straight into the import tables together with one active
            // water service. The grid shows it only after Refresh reloads, when the count goes
            // from 6 to 7.
            TestDb.Exec("INSERT INTO newCustomerImport (ACCT_NO, LAST, FIRST) VALUES ('1008', 'NEW', 'ANN');" +
                        "INSERT INTO utilityImport (UTIL_PK, SERV_ID, ACCT_NO, UTILITY, RATE_CODE, SERV_STAT, METER_NO) VALUES (20, 'S1004', '1008', '1WATER', 'W1', 'ACTIVE', 'M1008')");
            TestDb.Call(form, "btnRefresh_Click", null, EventArgs.Empty);
            Assert.Equal(7, grid.RowCount);
        }

        [Fact]
        public void SelectingAnAccountShowsItsServiceUsageAndContact()
        {
            // Account 1003 has three utilities, so the panels for rows 1 to 3 are visible and row
            // 4 is hidden. It has a single meter, which leaves lblMeterNo2 empty.
            Select("1003");

            Assert.Equal("7 HILL RD", Text("lblServiceAddr"));
            Assert.Equal("S1003", Text("lblServiceId"));
            Assert.Equal("M1003", Text("lblMeterNo1"));
            Assert.Equal("", Text("lblMeterNo2"));
            // Stored UTILITY values such as 1WATER carry a leading digit, and these labels show
            // the names without it. The meter dialog in a later test shows the stored text
            // instead.
            Assert.Equal(new[] { "WATER", "SEWER", "IMPROVE" }, new[] { 1, 2, 3 }.Select(i => Text("lblUtility" + i)));
            Assert.Equal(new[] { "W1", "S1", "IMP" }, new[] { 1, 2, 3 }.Select(i => Text("lblRate" + i)));
            Assert.True(TestDb.Get<Panel>(form, "pnlRow3").Visible);
            Assert.False(TestDb.Get<Panel>(form, "pnlRow4").Visible);
            // IsNewRow excludes the grid's blank entry row, so the count of 72 covers only usage
            // records.
            Assert.Equal(72, TestDb.Get<DataGridView>(form, "dgvHistory").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            Assert.Contains("DAVID LEE BROWN", Text("txtContact"));
            Assert.Contains("814-555-0203", Text("txtContact"));
            Assert.Equal("DOG IN YARD", Text("rtbNotes"));
        }

        [Fact]
        public void EditedNotesAreSavedToTheAccount()
        {
            Select("1002");
            // Edit makes the notes box writable. Changing its text shows the save button and
            // records the edited grid cell in unsavedNotesSelection.
            TestDb.Call(form, "btnEditNotes_Click", null, EventArgs.Empty);
            TestDb.Get<RichTextBox>(form, "rtbNotes").Text = "Call before reading";
            Assert.True(TestDb.Get<Button>(form, "btnSaveNotes").Visible);
            Assert.NotNull(TestDb.Get<DataGridViewCell>(form, "unsavedNotesSelection"));

            TestDb.Call(form, "btnSaveNotes_Click", null, EventArgs.Empty);

            // The saved note keeps the case it was typed in, and the grid's CUSTNOTE cell is
            // updated as well, so no reload is needed.
            Assert.Equal("Call before reading", TestDb.Scalar("SELECT CUSTNOTE FROM newCustomerImport WHERE ACCT_NO = '1002'"));
            Assert.Equal("Call before reading", grid.CurrentRow.Cells["CUSTNOTE"].Value);
            // A successful save clears the pending cell and makes the box read-only again.
            Assert.Null(TestDb.Get<DataGridViewCell>(form, "unsavedNotesSelection"));
            Assert.True(TestDb.Get<RichTextBox>(form, "rtbNotes").ReadOnly);

            // A search that puts another account in the edited row: Yes saves to the edited account
            TestDb.Call(form, "btnEditNotes_Click", null, EventArgs.Empty);
            TestDb.Get<RichTextBox>(form, "rtbNotes").Text = "Gate locked";
            // AnswerMessageBoxes answers Yes to the prompt raised when the search would replace
            // the row with the unsaved edit; exactly one prompt is expected.
            var asked = TestDb.AnswerMessageBoxes(() => TestDb.Call(form, "UpdateSearch", "smi", "LAST", CancellationToken.None), DialogResult.Yes);
            Assert.Single(asked);
            Assert.Equal("Gate locked", TestDb.Scalar("SELECT CUSTNOTE FROM newCustomerImport WHERE ACCT_NO = '1002'"));
            // Account 1007, which now sits in the edited row, keeps its own note, so the text was
            // not written to the account that took the row's place.
            Assert.Equal("SECOND PROPERTY", TestDb.Scalar("SELECT CUSTNOTE FROM newCustomerImport WHERE ACCT_NO = '1007'"));
        }

        [Fact]
        public void ColumnLayoutIsRestoredAtTheNextStart()
        {
            // hideColumnToolStripMenuItem_Click hides the column whose index is held in
            // selectedColumnIndex, so that field is set to SPOUSE first.
            TestDb.Set(form, "selectedColumnIndex", grid.Columns["SPOUSE"].Index);
            TestDb.Call(form, "hideColumnToolStripMenuItem_Click", null, EventArgs.Empty);
            // There is one filter box per visible column, so hiding a column must also remove its
            // box.
            Assert.Equal(grid.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible), TestDb.Get<List<PlaceholderTextBox>>(form, "filterBoxes").Count);
            grid.Columns["LAST"].Width = 140;
            grid.Columns["FIRST"].DisplayIndex = 5;
            // Each part of the layout is saved by its own method, and all three run before the
            // second form is made.
            foreach (string save in new[] { "SaveColumnWidths", "SaveColumnVisibility", "SaveColumnOrder" })
                TestDb.Call(form, save);

            var next = (FormAccounts)TestDb.Shown(new FormAccounts());
            var nextGrid = TestDb.Get<DataGridView>(next, "dgvAccounts");
            Assert.False(nextGrid.Columns["SPOUSE"].Visible);
            Assert.True(nextGrid.Columns["MIDDLE"].Visible);
            Assert.Equal(140, nextGrid.Columns["LAST"].Width);
            // FIRST was moved to display position 5, so MIDDLE follows LAST in the saved order
            // ACCT_NO,LAST,MIDDLE.
            Assert.StartsWith("ACCT_NO,LAST,MIDDLE,", (string)TestDb.Setting("ColumnOrder"));
            Assert.True(nextGrid.Columns["MIDDLE"].DisplayIndex < nextGrid.Columns["FIRST"].DisplayIndex);

            // Unhiding brings SPOUSE back on the restarted form even though its hidden state was
            // loaded from the settings.
            TestDb.Call(next, "unhideAllColumnsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(nextGrid.Columns["SPOUSE"].Visible);
        }

        [Fact]
        public void EnlargeOpensTheFullHistory()
        {
            Select("1004");
            // DoEvents lets the history window finish showing before its position is read.
            TestDb.Call(form, "btnEnlarge_Click", null, EventArgs.Empty);
            Application.DoEvents();

            var history = Application.OpenForms.OfType<FormAcctHistory>().Single();
            Rectangle area = form.RectangleToScreen(form.ClientRectangle);
            // Compares the centre of the history window with the centre of the accounts form's
            // screen area. The range of plus or minus 1 allows for integer halving of odd sizes.
            Assert.InRange(history.Left + history.Width / 2 - (area.Left + area.Width / 2), -1, 1);
            Assert.InRange(history.Top + history.Height / 2 - (area.Top + area.Height / 2), -1, 1);
            Assert.Equal("Account #: 1004", TestDb.Get<Label>(history, "lblAcctNo").Text);
            // The name label shows the last name before the first name.
            Assert.Equal("DAVIS SUSAN", TestDb.Get<Label>(history, "lblName").Text);
            // Account 1004 has 36 history rows and a single meter, so the second utility row panel
            // is hidden.
            Assert.Equal(36, TestDb.Get<DataGridView>(history, "dgvHistory").RowCount);
            Assert.Equal("M1004", TestDb.Get<Label>(history, "lblMeterNo1").Text);
            Assert.False(TestDb.Get<Panel>(history, "pnlRow2").Visible);
        }

        [Fact]
        public void AccountInfoSavesAndRefreshesTheAccountsTab()
        {
            Select("1002");
            // Passes column index 1, the current row index and a left double-click, as the grid
            // itself would; the info form opens for that row's account.
            TestDb.Call(form, "dgvAccounts_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(1, grid.CurrentRow.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            var info = Application.OpenForms.OfType<FormAccountInfo>().Single();
            Assert.Equal("1002 Account Info", info.Text);
            Assert.Equal("MARY", info.Controls["txtFIRST"].Text);

            info.Controls["txtFIRST"].Text = "Maria";
            info.Controls["txtNAME"].Text = "Park Avenue";
            // SaveChanges stores the typed values in upper case. FIRST becomes MARIA, and the
            // street name is joined with the house number 40 in AddressString.
            Assert.True(info.SaveChanges());

            Assert.Equal("MARIA", TestDb.Scalar("SELECT FIRST FROM newCustomerImport WHERE ACCT_NO = '1002'"));
            Assert.Equal("40 PARK AVENUE", TestDb.Scalar("SELECT AddressString FROM serviceImport WHERE SERV_ID = 'S1002'"));
            Assert.Equal("MARIA", grid.CurrentRow.Cells["FIRST"].Value);
            Assert.Equal("PARK AVENUE", grid.CurrentRow.Cells["NAME"].Value);
            // The accounts tab updates its grid cells and labels without a manual refresh. The
            // address label is in title case, while the contact text keeps Maria as typed.
            Assert.Equal("40 Park Avenue", Text("lblServiceAddr"));
            Assert.StartsWith(" Maria", Text("txtContact"));
        }

        [Fact]
        public void UtilityDoubleClickShowsTheMeter()
        {
            Select("1001");
            var shown = new List<string>();
            // HandleDialogs runs the handler and hands each dialog it opens to the callback. The
            // callback records the dialog's fields and closes it so that the call can return.
            TestDb.HandleDialogs(() => TestDb.Call(form, "pnlRow_MouseDoubleClick", TestDb.Get<Panel>(form, "pnlRow2"), new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)),
                dialog =>
                {
                    shown.Add(dialog.Text);
                    shown.Add(dialog.Controls["txtUTILITY"].Text);
                    shown.Add(dialog.Controls["txtRATE_CODE"].Text);
                    shown.Add(dialog.Controls["txtMETER_NO"].Text);
                    dialog.Close();
                });
            // pnlRow2 is account 1001's second utility. The dialog title joins the meter number
            // and the service address, and txtUTILITY holds the stored value 2SEWER with its
            // leading digit.
            Assert.Equal(new[] { "Meter M1001 - 12 LAKE ST", "2SEWER", "S1", "M1001" }, shown);
        }

        [Fact]
        public void UpdatesMirrorOnlyAfterTheRowIsWritten()
        {
            var account = new Account("1005");
            // On success the object keeps the values as they were passed, while the database
            // stores them in upper case, as the fresh Account objects that read back MEADVILLE and
            // GATE show.
            Assert.True(account.UpdateAccount(new Dictionary<string, object> { { "CUSTNOTE", "gate" }, { "CUSADD_DTE", "01/02/2020" }, { "CITY", "Meadville" } }));
            Assert.Equal("gate", account.Notes);
            Assert.Equal("01/02/2020", account.AddDate);
            Assert.Equal("MEADVILLE", new Account("1005").City);
            Assert.Equal("GATE", new Account("1005").Notes);

            // ID 0000 matches no row, so UpdateAccount returns false and the object's Notes keeps
            // the loaded value.
            var missing = new Account("1005") { ID = "0000" };
            Assert.False(missing.UpdateAccount(new Dictionary<string, object> { { "CUSTNOTE", "lost" } }));
            Assert.Equal("GATE", missing.Notes);

            Service service = account.GetService();
            // NUMBER replaces the house number in ServiceAddr, giving 5 SHORE DR, and RouteNo
            // takes the new ROUTE_NO.
            Assert.True(service.UpdateService(new Dictionary<string, object> { { "NUMBER", "5" }, { "ROUTE_NO", "2" } }));
            Assert.Equal("5 SHORE DR", service.ServiceAddr);
            Assert.Equal("2", service.RouteNo);
            var gone = new Service("S9999", "1", "NOWHERE");
            // S9999 has no row, so the failed update leaves ServiceAddr unset.
            Assert.False(gone.UpdateService(new Dictionary<string, object> { { "NUMBER", "2" } }));
            Assert.Null(gone.ServiceAddr);
        }
    }
}

/*
 * Builds three group boxes, QuickBooks, Tables and Database, whose buttons AddButton places in
 * 170-pixel columns by index. The tables array supplies both the table viewer buttons, each
 * opening a FormViewTable for a table and its archive, and the entries of the export drop-down.
 * Backup, restore and export pass the DatabaseHelper result, an Exception or null, to ShowResult,
 * which shows it as an error or success message.
 */
using MDMS.SubForms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MDMS
{
    /// <summary>
    /// The Settings tab: QuickBooks customer options, the import tables with their archives, and
    /// database backup, restore and table export.
    /// </summary>
    public class FormSettings : Form
    {
        /// <summary>Each viewable table with the archive table its Archive Row moves rows into.</summary>
        private static readonly (string Caption, string Table, string Archive)[] tables =
        {
            ("Customers", "newCustomerImport", "newCustomerArchive"),
            ("Services", "serviceImport", "serviceArchive"),
            ("Utilities", "utilityImport", "utilityArchive"),
        };

        private readonly ComboBox ddExportTable = new ComboBox { Name = "ddExportTable", DropDownStyle = ComboBoxStyle.DropDownList };

        public FormSettings()
        {
            var gbQuickBooks = AddGroup("QuickBooks", 12);
            AddButton(gbQuickBooks, "QuickBooks Options", 0, (s, e) => new FormQuickBooks().Show(this));

            var gbTables = AddGroup("Tables", 102);
            for (int i = 0; i < tables.Length; i++)
            {
                var table = tables[i];
                // Copying the entry into the local table gives each lambda its own entry;
                // capturing i would make every button use the loop's final value.
                AddButton(gbTables, table.Caption, i, (s, e) => new FormViewTable(table.Table, table.Archive) { Text = table.Table }.Show(this));
            }

            var gbDatabase = AddGroup("Database", 192);
            AddButton(gbDatabase, "Backup Database", 0, btnBackup_Click);
            AddButton(gbDatabase, "Restore Database", 1, btnRestore_Click);
            // The list holds each table followed by its archive, then four extra tables;
            // SelectedIndex 0 starts on newCustomerImport.
            foreach (var table in tables)
            {
                ddExportTable.Items.Add(table.Table);
                ddExportTable.Items.Add(table.Archive);
            }
            ddExportTable.Items.AddRange(new object[] { "usageImport", "pendingUsage", "rateAmountsImport", "ratesImport" });
            ddExportTable.SelectedIndex = 0;
            // The drop-down takes column index 2 (x = 10 + 2 * 170 = 350), between Restore at
            // index 1 and Export at index 3.
            ddExportTable.Location = new Point(10 + 2 * 170, 28);
            ddExportTable.Size = new Size(160, 21);
            gbDatabase.Controls.Add(ddExportTable);
            AddButton(gbDatabase, "Export Table to SQL", 3, btnExport_Click);

            this.Name = "FormSettings";
            this.Text = "Settings";
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(720, 290);
        }

        private GroupBox AddGroup(string caption, int y)
        {
            var group = new GroupBox { Text = caption, Location = new Point(12, y), Size = new Size(700, 78) };
            Controls.Add(group);
            return group;
        }

        private static void AddButton(GroupBox group, string caption, int index, EventHandler click)
        {
            // The name is the caption without spaces, for example "btnBackupDatabase", so two
            // buttons with the same caption would share a name.
            var button = new Button { Text = caption, Name = "btn" + caption.Replace(" ", ""), Location = new Point(10 + index * 170, 24), Size = new Size(160, 32) };
            button.Click += click;
            group.Controls.Add(button);
        }

        /// <summary>
        /// A null error means the operation succeeded and the success text is shown.
        /// </summary>
        private static void ShowResult(Exception error, string success)
        {
            if (error == null)
                MessageBox.Show(success, "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Title = "Backup Database", Filter = "Backup files (*.bak)|*.bak|All files (*.*)|*.*", FileName = "v2_MDMSDB.bak" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ShowResult(DatabaseHelper.BackupDatabase(dialog.FileName), "Database backed up.");
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Title = "Restore Database", Filter = "Backup files (*.bak)|*.bak|All files (*.*)|*.*" })
            {
                // The confirmation appears only after a file is chosen, and cancelling either
                // dialog leaves the database untouched.
                if (dialog.ShowDialog() == DialogResult.OK
                    && MessageBox.Show("Restoring replaces all current data. Continue?", "Restore Database", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    ShowResult(DatabaseHelper.RestoreDatabase(dialog.FileName), "Database restored. Refresh the open tables.");
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // DropDownList style plus the initial selection means an item is always selected here.
            string table = ddExportTable.SelectedItem.ToString();
            using (var dialog = new SaveFileDialog { Title = "Export " + table, Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*", FileName = table + ".sql" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ShowResult(DatabaseHelper.BackupTableToSQLFile(table, dialog.FileName), $"Table {table} exported.");
            }
        }
    }
}

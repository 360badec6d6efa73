/*
 * Builds a dialog of caption and text-box rows for an account and, when the account has a service,
 * for that service too, stacking each row 26 pixels below the last through the y that AddBox
 * returns. Editable boxes go into two dictionaries keyed by column name, and each box keeps the
 * value shown at load in its Tag. SaveChanges compares each box's Text with its Tag and sends only
 * the changed columns, account first, then service. The owning FormAccounts is refreshed only
 * after a successful save, and the Save button closes the dialog only on success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MDMS
{
    /// <summary>
    /// An account's details and its service address. Save writes the changed columns through
    /// Account.UpdateAccount and Service.UpdateService, then refreshes the owning FormAccounts.
    /// </summary>
    public class FormAccountInfo : Form
    {
        private readonly Account account;
        private readonly Service service;
        /// <summary>
        /// Only boxes in these dictionaries are editable and checked by SaveChanges, so Account #,
        /// Added and Service ID are shown but never written.
        /// </summary>
        private readonly Dictionary<string, TextBox> accountBoxes = new Dictionary<string, TextBox>();
        private readonly Dictionary<string, TextBox> serviceBoxes = new Dictionary<string, TextBox>();

        public FormAccountInfo(Account account)
        {
            this.account = account;
            // When this is null the service rows are skipped and serviceBoxes stays empty, so
            // SaveChanges never reaches service.UpdateService.
            this.service = account.GetService();

            // Rows start at y 12 and each AddBox adds 26, so after these two rows y is 64.
            int y = AddBox("Account #", "ACCT_NO", account.ID, 12, null);
            y = AddBox("Added", "CUSADD_DTE", account.AddDate, y, null);
            foreach (var (caption, column, value) in new[]
            {
                ("Last", "LAST", account.Last), ("First", "FIRST", account.First), ("Middle", "MIDDLE", account.Middle),
                ("Spouse", "SPOUSE", account.Spouse), ("Care Of", "CARE_OF", account.CareOf),
                ("Address 1", "ADDRESS1", account.Address1), ("Address 2", "ADDRESS2", account.Address2),
                ("City", "CITY", account.City), ("State", "STATE", account.State), ("Zip", "ZIP", account.Zip),
                ("Home Phone", "H_PHONE", account.HomePhone), ("Work Phone", "W_PHONE", account.WorkPhone),
                ("Cell Phone", "CELL_PHONE", account.CellPhone), ("Notes", "CUSTNOTE", account.Notes),
            })
                y = AddBox(caption, column, value, y, accountBoxes);

            if (service != null)
            {
                // The extra 10 pixels leave a gap between the account rows and the service rows.
                y = AddBox("Service ID", "SERV_ID", service.ServiceId, y + 10, null);
                foreach (var (caption, column, value) in new[]
                {
                    ("House #", "NUMBER", service.AddrNumber), ("Street Name", "NAME", service.AddrName),
                    ("Route", "ROUTE_NO", service.RouteNo), ("Service Notes", "SERV_DESC", service.Desc),
                })
                    y = AddBox(caption, column, value, y, serviceBoxes);
            }

            // The buttons sit 6 pixels below the last row, and the client height of y + 40 leaves
            // room for them.
            var btnSave = new Button { Name = "btnSave", Text = "Save", Location = new Point(226, y + 6), Size = new Size(75, 25) };
            btnSave.Click += btnSave_Click;
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(306, y + 6), Size = new Size(75, 25) };
            btnCancel.Click += (s, e) => Close();
            Controls.Add(btnSave);
            Controls.Add(btnCancel);

            this.Name = "FormAccountInfo";
            this.ClientSize = new Size(394, y + 40);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        }

        /// <summary>
        /// Adds a caption and a text box named "txt" + column, holding its shown value in Tag; boxes
        /// without a collection are read-only. Returns the next row's y.
        /// </summary>
        private int AddBox(string caption, string column, string value, int y, Dictionary<string, TextBox> boxes)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, y + 3), Size = new Size(100, 20) });
            // Tag gets the same value ?? "" as Text, so a null value counts as unchanged until the
            // user types.
            var box = new TextBox { Name = "txt" + column, Text = value ?? "", Tag = value ?? "", Location = new Point(116, y), Size = new Size(265, 20), ReadOnly = boxes == null };
            Controls.Add(box);
            if (boxes != null) boxes[column] = box;
            return y + 26;
        }

        /// <summary>
        /// Writes the columns whose text changed. Returns false when a write found no row.
        /// </summary>
        public bool SaveChanges()
        {
            // A box whose text is edited and then put back to its original text counts as
            // unchanged.
            Dictionary<string, object> Changed(Dictionary<string, TextBox> boxes) =>
                boxes.Where(b => b.Value.Text != (string)b.Value.Tag).ToDictionary(b => b.Key, b => (object)b.Value.Text);

            var accountChanges = Changed(accountBoxes);
            var serviceChanges = Changed(serviceBoxes);

            // The && short-circuits, so when the account write reports failure the service write
            // is not attempted.
            bool success = (accountChanges.Count == 0 || account.UpdateAccount(accountChanges))
                && (serviceChanges.Count == 0 || service.UpdateService(serviceChanges));

            // The save still happens when the owner is not a FormAccounts; only the refresh is
            // skipped.
            if (success && Owner is FormAccounts accounts)
            {
                accounts.RefreshRow(account.ID);
                accounts.DisplayServiceInfo(account);
                accounts.DisplayContactInfo(account);
            }
            return success;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveChanges())
                Close();
            else
                MessageBox.Show("The account could not be saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

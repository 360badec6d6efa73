/*
 * Lets the user pick routes, then either check that their customers exist in the accounting system
 * or create the ones that are missing. Both buttons get the selected routes' customers from
 * DatabaseHelper; Validate goes through ValidateCustomers, which can hand the missing ones to
 * MakeCustomers, while Initialize calls MakeCustomers directly. MakeCustomers walks every account
 * row in the database and acts only on requested customers not yet known to the helper. It either
 * adds each as a new customer or merges a repeated name into the existing one by updating its
 * memo, and finally reports any failures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static MDMS.QuickBooksHelper;

namespace MDMS.SubForms
{
    public partial class FormQuickBooks : Form
    {
        public FormQuickBooks()
        {
            InitializeComponent();
        }
        private void FormQuickBooks_Load(object sender, EventArgs e)
        {
            pnlRoutes.ShowAndSetup();
        }

        /// <summary>
        /// Stops quietly when IsQuickBooksReady is false. Otherwise it lists at most 16 missing
        /// customers as "name - account" lines, adding "..." when there are more; with 20 missing,
        /// the message shows 16 lines plus "..." and the count 20.
        /// </summary>
        private void ValidateCustomers(List<Customer> customers)
        {
            if (!IsQuickBooksReady())
            {
                return;
            }
            List<Customer> missingCustomers = GetMissingCustomers(customers);
            if (missingCustomers.Count > 0)
            {
                string notFoundSample = "";
                foreach (var c in missingCustomers.Take(16))
                {
                    notFoundSample += $"{c.FullName} - {c.AcctNo}\n";
                }
                if (missingCustomers.Count > 16)
                {
                    notFoundSample += $"...\n";
                }

                DialogResult result = MessageBox.Show($"Failed to find {missingCustomers.Count} accounts:\n{notFoundSample}\n" +
                    $"Would you like to insert these missing accounts into QuickBooks?", "Missing Accounts",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (result == DialogResult.Yes)
                {
                    MakeCustomers(missingCustomers);
                }
            }
            else
            {
                MessageBox.Show($"Successfully found all {customers.Count} accounts!", "Success", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// The progress form holds the cancellation source, but cancellation is checked only at the
        /// top of each row, so a request already being sent still finishes.
        /// </summary>
        private void MakeCustomers(List<Customer> customersToAdd)
        {
            if (!IsQuickBooksReady())
            {
                return;
            }
            CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
            var progressForm = new FormProgressUpdate("QuickBooks Invoice Progress", cancelTokenSource);
            progressForm.ItemCount = customersToAdd.Count;
            progressForm.Show();

            // Starts from all existing customers. Each customer added or merged here is appended,
            // so a later row with the same name sees it; the parallel name list backs the name
            // check below.
            List<Customer> newCustomers = GetAllQbCustomers();
            List<string> newCustomersNames = newCustomers.Select(c => c.FullName).ToList();
            List<string> failedCustomers = new List<string>();

            int total = 0;
            int progressIndex = 0;
            // Goes through every account row, not just customersToAdd, so row order decides which
            // account of a shared name is created and which are merged into it.
            foreach (DataRow row in DatabaseHelper.QueryAccountsInfo().Rows)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    MessageBox.Show("Action cancelled by user");
                    break;
                }

                Customer cust = new Customer(row["FIRST"].ToString(), row["MIDDLE"].ToString(), row["LAST"].ToString(), row["ACCT_NO"].ToString(), null);
                string custName = cust.FullName;
                string acctNo = cust.AcctNo;
                // Rows that were not requested, or whose customer is already present, are passed
                // over.
                if (customersToAdd.Contains(cust) && !newCustomers.Contains(cust))
                {
                    // A name that already exists gets no new customer. Instead, this account
                    // number is appended to the memo of the last customer recorded with that name,
                    // which holds every account merged so far. For example, accounts 101 and 102
                    // plus row 205 give the memo "101,102,205".
                    if (newCustomersNames.Contains(custName))
                    {
                        string newMemo = "";
                        // FindLastIndex takes the most recently appended customer with this name,
                        // which is the one carrying the merged memo.
                        int idx = newCustomers.FindLastIndex(c => c.FullName == cust.FullName);
                        foreach (var acct in newCustomers[idx].GetAllAccounts())
                        {
                            newMemo += $"{acct},";
                        }
                        newMemo += acctNo;
                        cust.QbMemo = newMemo;
                        newCustomers.Add(cust);
                        newCustomersNames.Add(custName);
                        progressForm.Status = $"Creating account for {custName} - {acctNo}";
                        progressForm.CurrentIndex = progressIndex;
                        if (UpdateCustomerAccountNumber(custName, newMemo))
                        {
                            total++;
                        }
                        else
                        {
                            failedCustomers.Add($"{custName} - {acctNo}");
                        }
                        continue;
                    }
                    else
                    {
                        progressForm.Status = $"Creating account for {custName} - {acctNo}";
                        progressForm.CurrentIndex = progressIndex;
                        // The add request is built from the full database row, not from the
                        // Customer object.
                        var newAcct = new Account(row);
                        string query = newAcct.ToQbXml();

                        // The post-decrement lets attempts 3, 2 and 1 through and stops at 0, so
                        // there are at most three sends, with a 5 ms pause after each failure.
                        int attempts = 3;
                        bool isSuccessful = false;
                        while (!isSuccessful && attempts-- > 0)
                        {
                            string response = SendToQuickBooks(query);
                            isSuccessful = IsResponseSuccessful(response, "CustomerAddRs");
                            if (!isSuccessful)
                            {
                                Thread.Sleep(5);
                            }
                        }
                        if (!isSuccessful)
                        {
                            failedCustomers.Add($"{custName} - {acctNo}");
                        }
                        else
                        {
                            // A newly created customer's memo starts as its own account number,
                            // which later merges build on.
                            cust.QbMemo = acctNo;
                            newCustomers.Add(cust);
                            newCustomersNames.Add(custName);

                            Thread.Sleep(50);
                        }
                        // The success message shows total only when nothing failed, so there it
                        // counts every add and merge.
                        total++;
                        progressIndex++;
                    }
                }
            }

            // Closed before any message box is shown.
            progressForm.Close();

            // Same 16-line sample format as in ValidateCustomers.
            if (failedCustomers.Count > 0)
            {
                string notFoundSample = "";
                foreach (var c in failedCustomers.Take(16))
                {
                    notFoundSample += $"{c}\n";
                }
                if (failedCustomers.Count > 16)
                {
                    notFoundSample += $"...\n";
                }

                MessageBox.Show($"Failed to create {failedCustomers.Count} accounts for:\n{notFoundSample}\n" +
                    $"Validate customers in settings", "Creation Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // A cancelled run has already said so and created only some of the accounts.
            else if (!cancelTokenSource.IsCancellationRequested)
            {
                MessageBox.Show($"Successfully created all {total} accounts!", "Success", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Stops when ErrorIfEmpty returns true; otherwise validates the customers of the selected
        /// routes.
        /// </summary>
        private void btnValidateCustomers_Click(object sender, EventArgs e)
        {
            if (pnlRoutes.ErrorIfEmpty())
            {
                return;
            }
            ValidateCustomers(DatabaseHelper.QueryCustomersFromRoutes(pnlRoutes.GetSelectedRoutes()));
        }

        /// <summary>
        /// Checks readiness before the route check; MakeCustomers checks readiness again on its
        /// own.
        /// </summary>
        private void btnInit_Click(object sender, EventArgs e)
        {
            if (!IsQuickBooksReady())
            {
                return;
            }
            if (pnlRoutes.ErrorIfEmpty())
            {
                return;
            }
            var customers = DatabaseHelper.QueryCustomersFromRoutes(pnlRoutes.GetSelectedRoutes());
            MakeCustomers(customers);
        }
    }
}

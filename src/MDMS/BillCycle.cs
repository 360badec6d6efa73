/*
 * Keeps the working state of the current bill cycle in static fields: transaction rows in
 * BillsTable, meter usage rows in UsageTable, a table of invoices to send, transactions grouped by
 * account, and a list of customer names to skip. Usage rows go from UsageTable into the
 * pendingUsage SQL table through StoreUsageTable, normally after CheckForDuplicates has pruned
 * accounts already pending for the cycle. PostUsageTable later moves pendingUsage into
 * usageImport. The cycle number lives in application settings and is set to -1 by CloseBillCycle.
 * SendInvoicesToQuickBooks turns InvoiceTable and TransDict into QuickBooks invoice requests.
 */
using MDMS.SubForms;
using System.Collections.Generic;
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using System.Threading;

namespace MDMS
{
    public class BillCycle
    {
        /// <summary>
        /// Created on first access by BillsTable with the transaction columns, and reset to null by
        /// ClearTables.
        /// </summary>
        private static DataTable billsTable = null;
        
        private static DataTable usageTable = null;
        
        private static DataTable invoiceTable = null;

        /// <summary>
        /// Transaction rows keyed by account number. SendInvoicesToQuickBooks looks up each
        /// invoice's account here and takes its dates from the first row.
        /// </summary>
        private static Dictionary<string, List<DataRow>> transDict = null;

        /// <summary>
        /// Customer full names whose invoices are skipped and reported as failed.
        /// </summary>
        private static List<string> missingInvoices = null;

        /// <summary>
        /// Order matches the arguments of AddTransRow. InitTransTable gives the last four columns
        /// DateTime and decimal types.
        /// </summary>
        private static readonly List<string> transColNames = new List<string>()
        {
            "SERV_ID", "ACCT_NO", "UTILITY", "TRAN_CODE", "ROUTE_NO", "RATE_CODE",  "DESC", "PAYTYPE", "HOW_PAID",
            "TRAN_DATE", "POST_DATE", "DUE_DATE", "AMOUNT"
        };

        /// <summary>
        /// Order must match AddUsageRow and InitUsageTable; the last three entries are typed as
        /// DateTime.
        /// </summary>
        private static readonly List<string> usageColNames = new List<string>()
        {
            "UTILITY", "SERV_ID", "ACCT_NO", "RATE_CODE",    "ACT_USAGE",    "BILL_USAGE",   "METER_NO", "MAST_MET", "PRIOR_READ", 
            "CUR_READ", "BILL_CYCLE", "TRAN_DATE", "PRIOR_DATE", "CUR_DATE"
        };

        public static void NewBillCycle()
        {
            // The next cycle number is one past the highest posted in usageImport, or 0 if none
            // exist. It is saved to settings before the tables are cleared.
            Properties.Settings.Default.BillCycle = QueryNextBillCycleIndex();
            Properties.Settings.Default.Save();
            ClearTables();
        }

        public static void CloseBillCycle()
        {
            Properties.Settings.Default.BillCycle = -1;
            Properties.Settings.Default.Save();
            ClearTables();
        }

        public static void ClearTables()
        {
            // Setting the tables to null makes the next access build fresh empty ones.
            // InvoiceTable and MissingInvoices stay null until something assigns them.
            BillsTable = null;
            UsageTable = null;
            InvoiceTable = null;
            TransDict = null;
            MissingInvoices = null;
            // Also empties the pendingUsage SQL table, so usage that was stored but not yet posted
            // is dropped.
            DatabaseHelper.ClearTable("pendingUsage");
        }

        public static int PostUsageTable()
        {
            // Each mapping uses the same name on both sides, so source and destination columns
            // must both match usageColNames.
            SqlBulkCopy bulkCopy = new(DatabaseHelper.connectionString);

            foreach (string col in usageColNames)
            {
                bulkCopy.ColumnMappings.Add(col, col);
            }
            string query = "SELECT * FROM pendingUsage;";

            // Copies every pendingUsage row, with no filter on bill cycle, into usageImport and
            // then empties pendingUsage. The count returned is whatever InsertIntoTable reports.
            int rows = DatabaseHelper.InsertIntoTable("usageImport", DatabaseHelper.QueryData(query), bulkCopy);

            DatabaseHelper.ClearTable("pendingUsage");
            return rows;
        }

        public static int StoreUsageTable()
        {
            SqlBulkCopy bulkCopy = new(DatabaseHelper.connectionString);

            foreach (string col in usageColNames)
            {
                bulkCopy.ColumnMappings.Add(col, col);
            }

            // After the copy, UsageTable is set to null, so the next access starts an empty table.
            int rows = DatabaseHelper.InsertIntoTable("pendingUsage", UsageTable, bulkCopy);
            UsageTable = null;
            return rows;
        }

        public static HashSet<string> CheckForDuplicates()
        {
            // Returns an empty set when nothing is duplicated. Returns null when the user cancels,
            // and in that case UsageTable is left unchanged.
            HashSet<string> duplicates = GetDuplicates();

            if (duplicates.Count > 0)
            {
                string strDisplay = "";
                // The message lists at most 16 accounts, followed by an ellipsis line when there
                // are more. For example, 20 duplicates show 16 lines and then "...".
                foreach (string d in duplicates.Take(16))
                {
                    strDisplay += d + "\n";
                }
                if (duplicates.Count > 16)
                {
                    strDisplay += "...\n";
                }
                if (MessageBox.Show($"Duplicate entries found in Bill Cycle for {duplicates.Count} accounts:\n{strDisplay}\nContinue anyway and ignore new duplicate entries?",
                    "Duplicate Entries", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    return null;
                }

                // Rows added since the last AcceptChanges are removed at once by Delete, so the
                // index steps back to recheck the row that shifted into the freed slot.
                for (int i = 0; i < UsageTable.Rows.Count; i++)
                {
                    if (duplicates.Contains(UsageTable.Rows[i]["ACCT_NO"].ToString()))
                    {
                        UsageTable.Rows[i].Delete();
                        i--;
                    }
                }
                UsageTable.AcceptChanges();

            }
            return duplicates;
        }

        public static void SendInvoicesToQuickBooks()
        {
            if (InvoiceTable == null || InvoiceTable.Rows.Count <= 0)
            {
                MessageBox.Show("No invoices to send", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The progress form receives the token source. Cancellation is checked before each
            // invoice, so a cancel takes effect after the invoice in progress finishes.
            var cancelTokenSource = new CancellationTokenSource();

            var formProgress = new FormProgressUpdate("QuickBooks Invoice Progress", cancelTokenSource);
            formProgress.ItemCount = InvoiceTable.Rows.Count;
            formProgress.Show();

            var errorList = new List<string[]>();
            int tranCounter = 0;

            foreach (DataRow tableRow in InvoiceTable.Rows)
            {
                if (cancelTokenSource.IsCancellationRequested == true)
                {
                    MessageBox.Show("Action cancelled by user");
                    break;
                }

                var cusFirst = tableRow["FIRST"].ToString();
                var cusLast = tableRow["LAST"].ToString();
                var cusAddress = new QuickBooksHelper.Address($"{cusLast} {cusFirst}", tableRow["ADDRESS1"].ToString(), tableRow["City"].ToString(), tableRow["State"].ToString(), tableRow["Zip"].ToString());
                var qbCustomer = new QuickBooksHelper.Customer(cusFirst, tableRow["MIDDLE"].ToString(), cusLast, tableRow["ACCT_NO"].ToString(), cusAddress);

                string fullName = qbCustomer.FullName;
                // Customers listed in MissingInvoices are counted and reported as failed without
                // sending a request.
                if (MissingInvoices != null && MissingInvoices.Count > 0 && MissingInvoices.Contains(fullName))
                {
                    errorList.Add(new string[] { fullName, qbCustomer.AcctNo });
                    tranCounter++;
                    continue;
                }

                // The indexer throws if the account has no entry in TransDict.
                var dictTrans = TransDict[qbCustomer.AcctNo];
                var minLineItems = new List<(string, string, int, decimal)>();

                foreach (DataRow tran in dictTrans)
                {
                    string itemName;
                    string desc;
                    int count = 1;          // gallon count
                    decimal amount = 0;     // price
                    bool gallons = false;   // Record gallons used in description of water/sewer

                    // Codes 01 and 02 are water and sewer, which get gallon lines. Codes 04 and 05
                    // name improvement items, and any other code becomes Misc.
                    switch (tran["UTILITY"].ToString())
                    {
                        case "01":
                            itemName = "Water Usage";
                            gallons = true;
                            break;
                        case "02":
                            itemName = "Sewer Usage";
                            gallons = true;
                            break;
                        case "04":
                            itemName = "Improvements";
                            break;
                        case "05":
                            itemName = "Sewer Imp";
                            break;
                        default:
                            itemName = "Misc";
                            break;      // Misc Charge
                    }
                    if (gallons == true)
                    {
                        // The gallon count comes from the invoice row's DIFF column. If that value
                        // does not parse, TryParse sets count to 0.
                        int.TryParse(tableRow["DIFF"].ToString(), out count);
                    }
                    desc = itemName + " Charge";
                    decimal.TryParse(tran["AMOUNT"].ToString(), out amount);

                    // Transactions with the same item name merge into one line whose amount is the
                    // running sum. For example, Misc rows of 5.00 and 2.50 become one Misc line of
                    // 7.50. The gallon line is added only with the first occurrence.
                    var existingIndex = minLineItems.FindIndex(x => x.Item1 == itemName);
                    if (existingIndex >= 0)
                    {
                        var existingItem = minLineItems[existingIndex];
                        minLineItems[existingIndex] = (itemName, desc, 1, amount + existingItem.Item4);
                    }
                    else
                    {
                        minLineItems.Add((itemName, desc, 1, amount));

                        if (gallons == true)
                        {
                            // Adds a zero-priced line that carries the gallon text, with count - 1
                            // in its third field. For example, 3000 gallons gives 2999.
                            minLineItems.Add((itemName, $"{count} gallons used", count - 1, 0));
                        }
                    }
                }

                formProgress.Status = $"Sending invoice for {fullName} - {qbCustomer.AcctNo}";
                formProgress.CurrentIndex = tranCounter;

                // Both dates come from the account's first transaction. A value that does not
                // parse gives DateTime.MinValue.
                DateTime.TryParse(dictTrans[0]["POST_DATE"].ToString(), out var postDate);
                DateTime.TryParse(dictTrans[0]["DUE_DATE"].ToString(), out var dueDate);

                var service = new Service(tableRow["SERV_ID"].ToString(), tableRow["NUMBER"].ToString(), tableRow["NAME"].ToString());

                var invoiceXml = QuickBooksHelper.BuildInvoiceXml(qbCustomer, minLineItems, postDate, dueDate, service);
                
                // Each invoice is tried up to three times, with a 5 ms pause after each failed
                // attempt. For example, fail, fail, succeed records no error.
                int attempts = 3;
                bool success = false;
                while (success == false && attempts-- > 0)
                {
                    var response = QuickBooksHelper.SendToQuickBooks(invoiceXml);
                    success = QuickBooksHelper.IsResponseSuccessful(response, "InvoiceAddRs");
                    if (success == false)
                    {
                        Thread.Sleep(5);
                    }
                }
                if (success == false)
                {
                    errorList.Add(new string[] { fullName, tableRow["ACCT_NO"].ToString() });
                }
                // Incremented whether or not the send succeeded, so tranCounter counts the rows
                // handled, not the invoices accepted.
                tranCounter++;
            }
            formProgress.Close();

            if (errorList.Count > 0)
            {
                string display = "";
                foreach (var failed in errorList.Take(16))
                {
                    display += failed[0] + " - " + failed[1] + "\n";
                }
                if (errorList.Count > 16)
                {
                    display += "...\n";
                }

                MessageBox.Show($"Failed to send {errorList.Count} invoices to:\n{display}\nValidate customers in settings", "Failed Invoice", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // A cancelled run has sent only some of the invoices.
            else if (tranCounter == InvoiceTable.Rows.Count)
            {
                MessageBox.Show($"Successfully sent all {tranCounter} invoices!", "Success", MessageBoxButtons.OK);
            }
            // Invoice state is cleared after every run, including a cancelled or partly failed
            // one.
            InvoiceTable = null;
            MissingInvoices = null;
        }

        private static HashSet<string> GetDuplicates()
        {
            // The cycle number is an int from settings, formatted directly into the query text.
            List<string> existingList = DatabaseHelper.QueryData($"SELECT ACCT_NO FROM pendingUsage WHERE BILL_CYCLE = {GetCycle()}", "ACCT_NO");
            HashSet<string> duplicates = [];

            foreach (DataRow row in UsageTable.Rows)
            {
                string acct = row["ACCT_NO"].ToString();
                if (existingList.Contains(acct))
                {
                    duplicates.Add(acct);
                };
            }

            return duplicates;
        }

        public static DataRow AddTransRow(string servId, string acctNo, string utility, string tranCode, string routeNo, string rateCode, string desc, string payType, string howPaid,
            DateTime tranDate, DateTime postDate, DateTime dueDate, decimal amount)
        {
            // Values are positional, so the argument order must follow transColNames.
            return BillsTable.Rows.Add(servId, acctNo, utility, tranCode, routeNo, rateCode, desc, payType, howPaid, tranDate, postDate, dueDate, amount);
        }

        public static DataRow AddUsageRow(string utility, string servId, string acctNo, string rateCode, string actUsage, string billUsage,
            string meterNo, string masterMet, string priorRead, string curRead, int billCycle, DateTime tranDate, DateTime priorDate, DateTime curDate)
        {
            // The caller supplies the cycle number for each row; it is not read from settings
            // here.
            return UsageTable.Rows.Add(utility, servId, acctNo, rateCode, actUsage, billUsage, meterNo, masterMet, priorRead, curRead, billCycle, tranDate, priorDate, curDate);
        }

        public static DataTable BillsTable
        {
            get
            {
                if (billsTable == null)
                {
                    billsTable = new();
                    InitTransTable(ref billsTable);
                }
                return billsTable;
            }
            set => billsTable = value;
        }

        public static DataTable UsageTable
        {
            get
            {
                if (usageTable == null)
                {
                    usageTable = new DataTable();
                    InitUsageTable(ref usageTable);
                }

                return usageTable;
            }
            set => usageTable = value;
        }

        public static DataTable InvoiceTable
        {
            get => invoiceTable;
            set => invoiceTable = value;
        }

        public static List<string> MissingInvoices
        {
            get => missingInvoices;
            set => missingInvoices = value;
        }

        /// <summary>
        /// Created empty on first access and reset to null by ClearTables.
        /// </summary>
        public static Dictionary<string, List<DataRow>> TransDict
        {
            get
            {
                if (transDict == null)
                {
                    transDict = new();
                }
                return transDict;
            }
            set => transDict = value;
        }

        public static int GetCycle()
        {
            return Properties.Settings.Default.BillCycle;
        }

        public static void InitTransTable(ref DataTable table)
        {
            // All but the last four names become untyped string columns. The remaining four are
            // added with explicit types.
            foreach (string col in transColNames.Take(transColNames.Count - 4))
            {
                table.Columns.Add(col);
            }
            table.Columns.Add("TRAN_DATE", typeof(DateTime));
            table.Columns.Add("POST_DATE", typeof(DateTime));
            table.Columns.Add("DUE_DATE", typeof(DateTime));
            table.Columns.Add("AMOUNT", typeof(decimal));
        }

        private static void InitUsageTable(ref DataTable table)
        {
            foreach (string col in usageColNames.Take(usageColNames.Count - 3))
            {
                    table.Columns.Add(col);
            }
            table.Columns.Add("TRAN_DATE", typeof(DateTime));
            table.Columns.Add("PRIOR_DATE", typeof(DateTime));
            table.Columns.Add("CUR_DATE", typeof(DateTime));
        }

        private static int QueryNextBillCycleIndex()
        {
            string query = @"  SELECT MAX(BILL_CYCLE)
                                FROM usageImport
                                WHERE BILL_CYCLE IS NOT NULL";

            using (SqlConnection conn = new(DatabaseHelper.connectionString))
            {
                using (SqlCommand command = new(query, conn))
                {
                    conn.Open();
                    object result = command.ExecuteScalar();
                    // MAX over no rows returns NULL, which comes back as DBNull, so the first
                    // cycle is 0. For example, a current maximum of 7 gives 8.
                    return result != DBNull.Value ? Convert.ToInt32(result) + 1 : 0;
                }
            }
        }
    }
}

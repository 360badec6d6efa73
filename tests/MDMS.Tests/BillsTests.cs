/*
 * Tests billing end to end: rate bands and flat charges priced by Invoice, staged usage posted
 * from pendingUsage into usageImport, invoices accepted only for customers already in the
 * QuickBooks company file, a whole cycle driven through the Billing tab's dialogs and preview, and
 * the progress window. Each test starts from TestDb.Fresh, which resets the static BillCycle
 * tables, so TransDict and BillsTable hold only what that test priced. QuickBooks results are
 * checked by reading the company XML file whose path Fresh puts in the test folder. A customer
 * must be added before an invoice for it is sent.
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
    public class BillsTests : IDisposable
    {
        /// <summary>
        /// Used as bill date and service date for every priced invoice; the due date is 25 days
        /// after it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own database folder and
        /// empty billing tables.
        /// </summary>
        public BillsTests() => TestDb.Fresh();

        /// <summary>
        /// Forms opened by a test are disposed here so that they do not leak into the next test.
        /// </summary>
        public void Dispose()
        {
            TestDb.CloseForms();
        }

        /// <summary>
        /// Prices one account's usage against the given rate codes and returns the total; building
        /// the Invoice also records its transactions in BillCycle.TransDict and BillsTable, which
        /// the tests read next.
        /// </summary>
        private static decimal Bill(string acctNo, int usage, params string[] rates) =>
            new Invoice("S" + acctNo, acctNo, "AC", "1", Day, Day, Day.AddDays(25), rates.ToList(), null, null, usage).Amount;

        /// <summary>
        /// Formats each posted transaction as utility, rate code, description and amount to two
        /// decimals, such as "01 W1 MIN 15.00".
        /// </summary>
        private static List<string> Transactions(string acctNo) =>
            BillCycle.TransDict[acctNo].Select(t => $"{t["UTILITY"]} {t["RATE_CODE"]} {t["DESC"]} {t["AMOUNT"]:F2}").ToList();

        private static void AddCustomer(string acctNo)
        {
            // Adds the account as a QuickBooks customer; the invoice tests need this because
            // invoices for unknown customers are rejected.
            string response = QuickBooksHelper.SendToQuickBooks(new Account(acctNo).ToQbXml());
            Assert.True(QuickBooksHelper.IsResponseSuccessful(response, "CustomerAddRs"));
        }

        private static XmlDocument Company()
        {
            var company = new XmlDocument();
            // The company file lives in the per-test folder, so it holds only what this test sent.
            company.Load(Environment.GetEnvironmentVariable("MDMS_QB_COMPANY_FILE"));
            return company;
        }

        [Fact]
        public void ChargesFollowTheRateBands()
        {
            Assert.Equal(15.00m, Bill("1001", 1500, "W1"));     // within the minimum's allowance
            Assert.Equal(15.00m, Bill("1002", 2000, "W1"));
            // 4000 gallons: 2000 over the minimum's allowance, 2000 / 1000 × 3.00 = 6.00, plus the
            // 15.00 minimum gives 21.00.
            Assert.Equal(21.00m, Bill("1003", 4000, "W1"));     // 2000 into band 001 at 3.00
            Assert.Equal(30.00m, Bill("1004", 7000, "W1"));     // band 001 exactly filled
            Assert.Equal(85.00m, Bill("1005", 20000, "W1"));    // 15 + 5000 at 3 + 10000 at 4 + 3000 at 5
            // The band charges 15 + 40 + 15 are summed into one overage transaction of 70.00
            // rather than one per band.
            Assert.Equal(new[] { "01 W1 MIN 15.00", "01 W1 OVE 70.00" }, Transactions("1005"));
        }

        [Fact]
        public void FlatRatesPostOneChargeEach()
        {
            // 15.00 minimum + 1100 over at 3.00 per thousand (3.30) + 10.00 + 25.00 = 53.30.
            Assert.Equal(53.30m, Bill("1003", 3100, "W1", "IMP", "FRW"));
            Assert.Equal(new[] { "01 W1 MIN 15.00", "01 W1 OVE 3.30", "04 IMP FLT 10.00", "01 FRW OVE 25.00" }, Transactions("1003"));
            // One BillsTable row per transaction, so four rate lines give four rows.
            Assert.Equal(4, BillCycle.BillsTable.Rows.Count);
            Assert.Equal(Day.AddDays(25), BillCycle.BillsTable.Rows[0]["DUE_DATE"]);
        }

        [Fact]
        public void PostingMovesTheStagedUsage()
        {
            // Both rows carry bill cycle 37, the cycle number that TestDb.Fresh stores in the
            // settings.
            TestDb.Exec("INSERT INTO pendingUsage (UTILITY, ACCT_NO, BILL_USAGE, METER_NO, CUR_READ, BILL_CYCLE, CUR_DATE) VALUES " +
                        "('1WATER', '1001', 3100, 'M1001', 403100, 37, '2026-12-01 00:00:00'), ('1WATER', '1002', 4500, 'M1002', 404500, 37, '2026-12-01 00:00:00')");

            // PostUsageTable returns how many staged rows it moved.
            Assert.Equal(2, BillCycle.PostUsageTable());

            Assert.Equal(0, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM pendingUsage"));
            Assert.Equal(2, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM usageImport WHERE BILL_CYCLE = 37"));
            DataTable routes = DatabaseHelper.QueryRoutesTable(new List<string> { "1" });
            // Posting also carries each new reading into the route table's CUR_READ.
            Assert.Equal(new[] { 403100, 404500 }, routes.AsEnumerable().Select(r => Convert.ToInt32(r["CUR_READ"])));
        }

        [Fact]
        public void InvoicesNeedAKnownCustomer()
        {
            AddCustomer("1001");
            // Account 1007 has the same full name as 1001, so adding it while 1001 exists is
            // expected to fail.
            Assert.False(QuickBooksHelper.IsResponseSuccessful(QuickBooksHelper.SendToQuickBooks(new Account("1007").ToQbXml()), "CustomerAddRs"));

            var lines = new List<(string, string, int, decimal)> { ("Water Usage", "Water Usage Charge", 1, 18.30m) };
            var address = new QuickBooksHelper.Address("SMITH JOHN", "12 LAKE ST", "CONNEAUT LAKE", "PA", "16316");
            var known = new QuickBooksHelper.Customer("JOHN", "ALAN", "SMITH", "1001", address);
            // Account 1002 was never added, so its invoice has no customer to attach to.
            var unknown = new QuickBooksHelper.Customer("MARY", "", "JONES", "1002", address);
            var service = new Service("S1001", "12", "LAKE ST");

            Assert.True(QuickBooksHelper.IsResponseSuccessful(QuickBooksHelper.SendToQuickBooks(QuickBooksHelper.BuildInvoiceXml(known, lines, Day, Day, service)), "InvoiceAddRs"));
            Assert.False(QuickBooksHelper.IsResponseSuccessful(QuickBooksHelper.SendToQuickBooks(QuickBooksHelper.BuildInvoiceXml(unknown, lines, Day, Day, service)), "InvoiceAddRs"));
            // A truncated response cannot be parsed and counts as a failure rather than throwing.
            Assert.False(QuickBooksHelper.IsResponseSuccessful("<QBXML", "InvoiceAddRs"));

            XmlNode invoice = Company().SelectSingleNode("/Company/Invoices/InvoiceRet");
            // The invoice refers to the customer by last name, first name and middle initial, and
            // carries the account number in Other.
            Assert.Equal("SMITH JOHN A", invoice.SelectSingleNode("CustomerRef/FullName").InnerText);
            Assert.Equal("1001", invoice.SelectSingleNode("Other").InnerText);
            Assert.Equal("18.30", invoice.SelectSingleNode("Subtotal").InnerText);
            // Only the invoice for the known customer was stored.
            Assert.Single(Company().SelectNodes("/Company/Invoices/InvoiceRet"));
        }

        [Fact]
        public void ACycleIsCalculatedPreviewedPostedAndSent()
        {
            // The billing form must be the one hosted in the main window's tab for its buttons to
            // act as they do in the program.
            var billing = TestDb.HostedBilling();
            string csv = Path.Combine(TestDb.Folder, "readings.csv");
            File.WriteAllLines(csv, new[] { "METER_ID,READING,DATE", "M1001,403100,12/01/2026", "M1002,404500,12/01/2026" });
            // LoadUploadedData and btnVerifyEdit_Click are private, so they are reached through
            // TestDb.Call.
            TestDb.Call(billing, "LoadUploadedData", DatabaseHelper.GetTableFromCsv(csv));
            TestDb.Call(billing, "btnVerifyEdit_Click", null, EventArgs.Empty);

            var messages = new List<string>();
            // The calculate dialog is modal and needs a running message loop; its first attempt
            // uses a due date earlier than the bill date and must be refused with a message before
            // the second, valid date is calculated.
            TestDb.InMessageLoop(() => TestDb.HandleDialogs(() => TestDb.Call(billing, "btnCalcBills_Click", null, EventArgs.Empty), dialog =>
            {
                TestDb.Get<MaskedTextBox>(dialog, "txtDueDate").Text = "01/01/1990";
                messages.AddRange(TestDb.AnswerMessageBoxes(() => TestDb.Get<Button>(dialog, "btnCalculate").PerformClick()));
                TestDb.Get<MaskedTextBox>(dialog, "txtDueDate").Text = "12/26/2026";
                TestDb.Get<Button>(dialog, "btnCalculate").PerformClick();
            }));
            Assert.Contains(messages, m => m.Contains("invalid dates"));
            // Calculating stages one pendingUsage row per meter under cycle 37 before anything is
            // posted.
            Assert.Equal(2, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM pendingUsage WHERE BILL_CYCLE = 37"));
            // The calculate button is disabled once the cycle is calculated, so the same cycle
            // cannot be staged twice.
            Assert.False(TestDb.Get<Button>(billing, "btnCalcBills").Enabled);

            var preview = Application.OpenForms.OfType<FormPreviewBills>().Single();
            var bills = TestDb.Get<DataGridView>(preview, "dgvBills");
            Assert.Equal(new[] { "1001:42.7", "1002:52.5" }, bills.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells["ACCT_NO"].Value}:{r.Cells["CHARGE"].Value}"));
            bills.Rows[1].Selected = true;
            // Lets the selection-changed handler run so that the total and the transaction grid
            // follow the selected account 1002.
            Application.DoEvents();
            Assert.Equal("Total: 52.50", TestDb.Get<Label>(preview, "lblTotal").Text);
            Assert.Equal(4, TestDb.Get<DataGridView>(preview, "dgvTransactions").RowCount);

            // Both customers must exist in QuickBooks before posting, or their invoices would be
            // rejected.
            AddCustomer("1001");
            AddCustomer("1002");
            messages = TestDb.AnswerMessageBoxes(() => TestDb.Call(preview, "btnPost_Click", null, EventArgs.Empty));

            Assert.Equal(new[] { "Success: Successfully sent all 2 invoices!" }, messages);
            Assert.Equal(0, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM pendingUsage"));
            // CUR_DATE comes from the DATE column of the uploaded CSV.
            Assert.Equal(2, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM usageImport WHERE BILL_CYCLE = 37 AND CUR_DATE = '2026-12-01 00:00:00'"));
            Assert.Equal(new[] { "42.70", "52.50" }, Company().SelectNodes("/Company/Invoices/InvoiceRet/Subtotal").Cast<XmlNode>().Select(n => n.InnerText));
            // A fully sent cycle clears InvoiceTable.
            Assert.Null(BillCycle.InvoiceTable);
        }

        [Fact]
        public void TheProgressWindowCountsAndCancels()
        {
            var cancel = new System.Threading.CancellationTokenSource();
            // The token source is handed to the form, and the test checks that Cancel signals it.
            var progress = (FormProgressUpdate)TestDb.Shown(new FormProgressUpdate("QuickBooks Invoice Progress", cancel));
            progress.ItemCount = 3;
            progress.CurrentIndex = 1;
            progress.Status = "Sending invoice for SMITH JOHN A - 1001";

            // The count label is built from CurrentIndex and ItemCount as "index of count".
            Assert.Equal("1 of 3", TestDb.Get<Label>(progress, "lblCount").Text);
            Assert.Equal("Sending invoice for SMITH JOHN A - 1001", TestDb.Get<Label>(progress, "lblStatus").Text);
            TestDb.Get<Button>(progress, "btnCancel").PerformClick();
            Assert.True(cancel.IsCancellationRequested);
        }
    }
}

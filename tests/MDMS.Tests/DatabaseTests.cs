/*
 * Tests DatabaseHelper and the BillCycle staging calls against the sample database that
 * TestDb.Fresh builds for each test: account and usage queries, route and meter lookups, bulk
 * staging of usage, whole-database backup and restore, table export to SQL, error reporting and
 * row updates. The helpers report success in different ways: backup, restore and export return
 * null on success and an error otherwise, while UpdateRow and ExecuteQuery return a bool. Written
 * values are uppercased by InsertRow and UpdateRow but not by UpdateCell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace MDMS.Tests
{
    public class DatabaseTests
    {
        public DatabaseTests() => TestDb.Fresh();

        [Fact]
        public void AccountsSplitIntoActiveAndInactive()
        {
            // The active list is sorted because the query's row order is not fixed; the inactive
            // list has a single row.
            var active = DatabaseHelper.QueryAccountsTable(true).AsEnumerable().Select(r => r["ACCT_NO"].ToString()).OrderBy(a => a).ToList();
            var inactive = DatabaseHelper.QueryAccountsTable(false).AsEnumerable().Select(r => r["ACCT_NO"].ToString()).ToList();

            Assert.Equal(new[] { "1001", "1002", "1003", "1004", "1005", "1007" }, active);
            Assert.Equal(new[] { "1006" }, inactive);
            // AddressString and ReverseFullName are derived columns built from the stored address
            // parts and names.
            DataRow smith = DatabaseHelper.GetAccountsTable().Select("ACCT_NO = '1001'")[0];
            Assert.Equal("12 LAKE ST", smith["AddressString"]);
            Assert.Equal("SMITH JOHN", smith["ReverseFullName"]);
        }

        [Fact]
        public void RecentUsageKeepsOnlyTheMonthWindow()
        {
            // With no month count every usage row is returned; with 3 only rows dated on or after
            // today minus three months are kept.
            DataTable all = DatabaseHelper.QueryRecentUsage("1001");
            DataTable recent = DatabaseHelper.QueryRecentUsage("1001", 3);

            DateTime from = DateTime.Now.Date.AddMonths(-3);
            // The expected count uses the same cut-off as the query, so the test holds whatever
            // day it runs; the 2 to 6 range guards against a window that is empty or whole.
            int expected = all.AsEnumerable().Count(r => (DateTime)r["TRAN_DATE"] >= from);
            Assert.Equal(72, all.Rows.Count);
            Assert.InRange(recent.Rows.Count, 2, 6);
            Assert.Equal(expected, recent.Rows.Count);
            Assert.All(recent.AsEnumerable(), r => Assert.True((DateTime)r["TRAN_DATE"] >= from));
        }

        [Fact]
        public void RoutesMetersAndCustomersAreLookedUp()
        {
            // Sorted because route order from the query is not fixed.
            Assert.Equal(new[] { "1", "2", "3" }, DatabaseHelper.QueryRoutes().OrderBy(r => r));

            var meters = DatabaseHelper.QueryMeterData();
            Assert.Equal(new List<string> { "INACTIVE", "S1006", "3" }, meters["M1006"]);
            // No entry is keyed by an empty meter number.
            Assert.DoesNotContain("", meters.Keys);

            var customers = DatabaseHelper.QueryCustomersFromRoutes(new List<int> { 3 });
            Assert.Equal(new[] { "1005", "1007" }, customers.Select(c => c.AcctNo).OrderBy(a => a));
            Assert.Equal("SMITH JOHN A", customers.Single(c => c.AcctNo == "1007").FullName);

            DataTable route2 = DatabaseHelper.QueryRoutesTable(new List<string> { "2" });
            Assert.Equal(new[] { "M1003", "M1004" }, route2.AsEnumerable().Select(r => r["METER_NO"].ToString()));
            // The first route 2 row, meter M1003, has a current reading of 400000.
            Assert.Equal(400000, Convert.ToInt32(route2.Rows[0]["CUR_READ"]));
        }

        [Fact]
        public void BulkCopyInsertsTheStagedUsageRows()
        {
            var date = new DateTime(2026, 12, 1);
            // The second row has zero usage and must still be staged.
            BillCycle.AddUsageRow("1WATER", "S1004", "1004", "W1", "1200", "1200", "M1004", "", "50000", "51200", 37, date, date.AddMonths(-1), date);
            BillCycle.AddUsageRow("1WATER", "S1001", "1001", "W1", "0", "0", "M1001", "", "50000", "50000", 37, date, date.AddMonths(-1), date);

            // StoreUsageTable bulk copies UsageTable into pendingUsage and returns the number of
            // rows copied.
            Assert.Equal(2, BillCycle.StoreUsageTable());
            DataTable staged = DatabaseHelper.QueryData("SELECT * FROM pendingUsage ORDER BY ACCT_NO");
            Assert.Equal(new[] { "1001", "1004" }, staged.AsEnumerable().Select(r => r["ACCT_NO"].ToString()));
            Assert.Equal(1200, Convert.ToInt32(staged.Rows[1]["BILL_USAGE"]));
            Assert.Equal(date, staged.Rows[1]["CUR_DATE"]);
            // The in-memory table is emptied after the copy, so a second store would not insert
            // the rows again.
            Assert.Empty(BillCycle.UsageTable.Rows);
        }

        [Fact]
        public void RestoreBringsBackTheBackedUpRows()
        {
            string backup = Path.Combine(TestDb.Folder, "backup.bak");
            // A null result means the backup succeeded.
            Assert.Null(DatabaseHelper.BackupDatabase(backup));

            DatabaseHelper.ClearTable("newCustomerImport");
            DatabaseHelper.InsertRow("newCustomerImport", new[] { "ACCT_NO", "LAST" }, new List<object> { "9999", "o'new" });
            // InsertRow uppercases the value and drops the apostrophe, so "o'new" is stored as
            // ONEW.
            Assert.Equal("ONEW", DatabaseHelper.QueryData("SELECT LAST FROM newCustomerImport", "LAST")[0]);

            Assert.Null(DatabaseHelper.RestoreDatabase(backup));
            // The seven sample rows come back and the row inserted after the backup is gone.
            Assert.Equal(7, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM newCustomerImport"));
            Assert.Equal(0, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM newCustomerImport WHERE ACCT_NO = '9999'"));

            File.WriteAllText(backup, "not a backup");
            // A file that is not a backup, or a missing file, returns an error instead of
            // throwing.
            Assert.NotNull(DatabaseHelper.RestoreDatabase(backup));
            Assert.NotNull(DatabaseHelper.RestoreDatabase(Path.Combine(TestDb.Folder, "missing.bak")));
            // A failed restore leaves the current data untouched.
            Assert.Equal(7, DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM newCustomerImport"));
        }

        [Fact]
        public void TableExportWritesInsertStatements()
        {
            string file = Path.Combine(TestDb.Folder, "rates.sql");
            Assert.Null(DatabaseHelper.BackupTableToSQLFile("ratesImport", file));

            var lines = File.ReadAllLines(file);
            // The export's second line empties the table, so running the file replaces the rows
            // rather than adding to them.
            Assert.Equal("DELETE FROM ratesImport;", lines[1]);
            Assert.Contains("INSERT INTO ratesImport VALUES ('W1', '01');", lines);
            // An unknown table is reported through a non-null result rather than an exception.
            Assert.NotNull(DatabaseHelper.BackupTableToSQLFile("noSuchTable", file));
        }

        [Fact]
        public void SqlErrorsSurfaceAsSqlException()
        {
            Exception e = Assert.ThrowsAny<Exception>(() => DatabaseHelper.QueryData("SELECT * FROM noSuchTable"));
            // The type is compared by full name, so the test does not need a reference to its
            // assembly.
            Assert.Equal("System.Data.SqlClient.SqlException", e.GetType().FullName);
            Assert.Contains("noSuchTable", e.Message);
            // ExecuteQuery reports the failed statement as false instead of throwing.
            Assert.False(DatabaseHelper.ExecuteQuery("DELETE FROM noSuchTable WHERE X = @param", "1"));
        }

        [Fact]
        public void UpdatesWriteUppercaseValuesToTheMatchingRow()
        {
            // UpdateRow uppercases the value: "new meter" is stored as "NEW METER".
            Assert.True(DatabaseHelper.UpdateRow("serviceImport", new Dictionary<string, object> { { "SERV_DESC", "new meter" } }, "SERV_ID = 'S1002'"));
            // A condition that matches no row returns false.
            Assert.False(DatabaseHelper.UpdateRow("serviceImport", new Dictionary<string, object> { { "SERV_DESC", "x" } }, "SERV_ID = 'NONE'"));
            // An empty set of columns is refused with ArgumentException before any SQL runs.
            Assert.Throws<ArgumentException>(() => DatabaseHelper.UpdateRow("serviceImport", new Dictionary<string, object>(), "1 = 1"));
            // UpdateCell stores the value as given, so "p-12" keeps its case.
            Assert.True(DatabaseHelper.UpdateCell("serviceImport", "PARCEL", "p-12", "SERV_ID = 'S1002'"));

            DataRow row = DatabaseHelper.QueryData("SELECT SERV_DESC, PARCEL, AddressString FROM serviceImport WHERE SERV_ID = 'S1002'").Rows[0];
            Assert.Equal("NEW METER", row["SERV_DESC"]);
            Assert.Equal("p-12", row["PARCEL"]);
            // Updating other columns leaves the derived address unchanged.
            Assert.Equal("40 PARK AVE", row["AddressString"]);
        }
    }
}

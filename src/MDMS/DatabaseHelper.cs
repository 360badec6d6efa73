/*
 * Wraps the application's access to a SQL Server LocalDB database. It builds and runs UPDATE,
 * INSERT, DELETE and SELECT statements, bulk copies DataTables, and backs up or restores the whole
 * database through a connection to master. It also writes a table out as a replayable script of
 * INSERT statements and reads CSV files into DataTables. Most methods open their own connection
 * and dispose it before returning. Two static DataTables cache the active-accounts query and the
 * rate table for the rest of the process, and the rate lookups filter that cached copy in memory,
 * so database changes to either table are not seen until the cache is replaced. Backup, restore
 * and table export report failure by returning the caught exception instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace MDMS
{
    public static class DatabaseHelper
    {
        /// <summary>
        /// Connection to the application database, used by every method here except BackupDatabase
        /// and RestoreDatabase.
        /// </summary>
        internal const string connectionString = "Server=(localdb)\\MSSQLLocalDB;Database=v2_MDMSDB;Trusted_Connection=True;";
        /// <summary>
        /// Backup and restore connect to master instead, so that their own session does not hold
        /// the database being replaced.
        /// </summary>
        private const string masterString = "Server=(localdb)\\MSSQLLocalDB;Database=master;Trusted_Connection=True;";
        /// <summary>
        /// Spliced into the backup and restore SQL between square brackets.
        /// </summary>
        private const string databaseName = "v2_MDMSDB";

        /// <summary>
        /// GetFlatRates hands out this same list instance, so a caller that adds or removes codes
        /// changes the list seen by every later caller.
        /// </summary>
        private static List<string> flatRateCodes = new List<string> { "FLT", "FRW", "FRS", "IMP", "SIP" };
        /// <summary>
        /// Null until the first active QueryAccountsTable call fills it; from then on
        /// GetAccountsTable returns it without querying.
        /// </summary>
        static DataTable? accountsTable = null;
        static DataTable? rateTable = null;

        public static bool UpdateRow(string table, Dictionary<string, object> columnValues, string filter)
        {
            // Check if there are any columns to update
            if (columnValues == null || columnValues.Count == 0)
            {
                // Thrown before any connection is opened, so an empty update never reaches the
                // server.
                throw new ArgumentException("Column values cannot be empty.");
            }
            
            // Convert any string values to uppercase to match how the SQL Server would be storing values uploaded
            columnValues = columnValues.ToDictionary(
                kvp => kvp.Key,
                kvp => kvp.Value is string text ? text.ToUpper() : kvp.Value
            );

            // Build dynamic part of SQL query (e.g. "col1 = @col1")
            var setClause = columnValues.Keys
                .Select(col => $"{col} = @{col}")
                .ToList();

            // Construct final SQL query
            string query = $"UPDATE {table} SET {string.Join(", ", setClause)} WHERE {filter}";

            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                // Add parameters to avoid SQL injection
                foreach (var kvp in columnValues)
                    cmd.Parameters.AddWithValue("@" + kvp.Key, kvp.Value ?? DBNull.Value);
                
                conn.Open();
                // ExecuteNonQuery returns the number of rows affected, so zero matching rows gives
                // false rather than an exception.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// Unlike UpdateRow, the value is stored exactly as given, with no uppercasing. The table,
        /// column and filter are spliced into the statement as text.
        /// </summary>
        public static bool UpdateCell(string table, string column, string value, string filter) 
        {
            // This line of code probably has a SQL injection vulnerability, but it should be only accessible through the manual data edits in dataForm
            // so I don't see it as too much of a risk
            string query = $"UPDATE {table} SET {column} = @NewValue WHERE {filter}";

            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                // Add parameters to avoid SQL injection
                cmd.Parameters.AddWithValue("@NewValue", value);

                conn.Open();
                return cmd.ExecuteNonQuery() > 0;   // Returns true if a row was updated
            }
        }

        /// <summary>
        /// On success the backup file holds a full backup of the database. FORMAT and INIT write
        /// new media at that path, so a backup already in the file is replaced rather than appended
        /// to. The path is opened by the SQL Server process, not by this application, so it must be
        /// reachable and writable from the server's side. The method returns null on success and
        /// the caught exception otherwise.
        /// </summary>
        public static Exception? BackupDatabase(string filePath)
        {
            try
            {
                string query = $@"BACKUP DATABASE [{databaseName}] 
                                        TO DISK = @backupFilePath 
                                        WITH FORMAT, INIT, NAME = 'Full Backup of {databaseName}'";
                using (var conn = new SqlConnection(masterString))
                using (var cmd = new SqlCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@backupFilePath", filePath);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// Runs as a single batch in a fixed order. SINGLE_USER WITH ROLLBACK IMMEDIATE first rolls
        /// back and disconnects other sessions, because RESTORE needs exclusive use of the
        /// database. REPLACE lets the backup overwrite the existing database of the same name, and
        /// MULTI_USER then reopens it to other connections. The method returns null on success and
        /// the caught exception otherwise.
        /// </summary>
        public static Exception? RestoreDatabase(string filePath)
        {
            try
            {
                /* Command will throw SQL exception "Database is in use" if front end is using the database, 
                 * so due to all admin accounts having the same username and password, the front end expects the user to close all instances of it manually.
                 */
                string query = $@"   ALTER DATABASE [{databaseName}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
                                            RESTORE DATABASE [{databaseName}] FROM DISK = @backupFilePath WITH REPLACE;
                                            ALTER DATABASE [{databaseName}] SET MULTI_USER;";

                using (var conn = new SqlConnection(masterString))
                using (var cmd = new SqlCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@backupFilePath", filePath);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// Writes a script that, when run, deletes every row of the table and then reinserts the
        /// saved rows one INSERT at a time. The INSERTs list no column names, so replaying the
        /// script needs the same column order. Every non-null, non-date, non-binary value is
        /// quoted, numbers included. For example, a row of (5, O'Neil, NULL) is written as INSERT
        /// INTO T VALUES ('5', 'O''Neil', NULL); and a byte array {0x0A, 0xFF} becomes 0x0AFF. The
        /// method returns null on success and the exception otherwise.
        /// </summary>
        public static Exception? BackupTableToSQLFile(string tableName, string filePath)
        {
            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    string query = "SELECT * FROM " + tableName;
                    using (var cmd = new SqlCommand(query, conn))
                    using (var reader = cmd.ExecuteReader())
                    using (var writer = new StreamWriter(filePath))
                    {
                        writer.WriteLine("-- Backup of table " + tableName);
                        writer.WriteLine("DELETE FROM " + tableName + ";");

                        while (reader.Read())
                        {
                            var values = new List<string>();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                object value = reader.GetValue(i);
                                // Dates, numbers and bytes are written in forms that read back the
                                // same whatever the culture.
                                string formattedValue = value is DBNull ? "NULL"
                                    : value is DateTime date ? "'" + date.ToString("s", CultureInfo.InvariantCulture) + "'"
                                    : value is byte[] bytes ? "0x" + BitConverter.ToString(bytes).Replace("-", "")
                                    : "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
                                values.Add(formattedValue);
                            }
                            writer.WriteLine("INSERT INTO " + tableName + " VALUES (" + string.Join(", ", values) + ");");
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                return e; // Return exception if anything goes wrong
            }
        }

        /// <summary>
        /// Returns the number of rows in data, not a count reported by the server. A null or empty
        /// table returns 0 before the bulk copy is touched, so in that case it is not disposed.
        /// Otherwise the using block disposes the caller's SqlBulkCopy, so it cannot be used again
        /// afterwards. The bulk copy writes through the connection it was constructed with. Any
        /// failure is rethrown with the table name added and the original exception kept as the
        /// inner exception.
        /// </summary>
        public static int InsertIntoTable(string tableName, DataTable data, SqlBulkCopy blkCpy)
        {
            if (data == null || data.Rows.Count == 0)
                return 0;
            try
            {
                using (var conn = new SqlConnection(connectionString))
                using (var bulk = blkCpy)
                {
                    conn.Open();

                    bulk.DestinationTableName = tableName;
                    bulk.WriteToServer(data);
                }

                return data.Rows.Count;
            }
            catch(Exception e)
            {
                throw new Exception($"Failed to insert into table '{tableName}': {e.Message}", e);
            }
        }

        public static void InsertRow(string tableName, string[] columnNames, List<object> values)
        {
            if (columnNames.Length != values.Count)
                throw new ArgumentException("Column names and values count must match.");

            // Prepend a param to each column name and join them
            string columns = string.Join(", ", columnNames);
            string parameters = string.Join(", ", columnNames.Select((col, i) => $"@param{i}"));

            string query = $"INSERT INTO {tableName} ({columns}) VALUES ({parameters})";
            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                // Prepare each parameter for mapping to a column
                for (int i = 0; i < values.Count; i++)
                {
                    if (values[i] is string text)
                        values[i] = text.Replace("'", "").Replace("\"", "").Trim().ToUpper();
                    cmd.Parameters.AddWithValue($"@param{i}", values[i] ?? DBNull.Value);
                }

                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes every row of the named table, because the statement has no WHERE clause.
        /// </summary>
        public static void ClearTable(string tableName)
        {
            string query = $"DELETE FROM {tableName};";
            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static DataTable GetAccountsTable()
        {
            // Store the table if it hasn't been retrieved yet
            if (accountsTable != null)
            {
                // Once cached, later calls never query the database again; only a new
                // QueryAccountsTable(true) call refreshes the table.
                return accountsTable;
            }
            else
            {
                accountsTable = QueryAccountsTable();
                return accountsTable;
            }
        }

        /// <summary>
        /// Active mode picks, for each account, one active utility row, the one with the highest
        /// UTILITY value. It then inner-joins that row to its service, so an account with no active
        /// utility gets a null SERV_ID from the OUTER APPLY and drops out of the result. Inactive
        /// mode takes the top utility row of any status and joins services with LEFT JOIN, so
        /// accounts with no service row are kept. The ActiveCheck apply then keeps only accounts
        /// that have no active utility row at all.
        /// </summary>
        public static DataTable QueryAccountsTable(bool active = true)
        {
            string query = @"  SELECT A.ACCT_NO, A.LAST, A.FIRST, A.MIDDLE, A.SPOUSE, A.H_PHONE, A.W_PHONE, A.CUSTNOTE, A.CARE_OF, A.CELL_PHONE, A.FullName, A.ReverseFullName, S.AddressString, S.SERV_ID, S.ROUTE_NO, S.SUFFIX, S.NUMBER, S.NAME, S.CITY, S.SERV_DESC, S.PARCEL
                                FROM newCustomerImport A
                                OUTER APPLY (
                                    SELECT TOP 1 U.SERV_ID 
                                    FROM utilityImport U 
                                    WHERE U.ACCT_NO = A.ACCT_NO AND U.SERV_STAT = 'ACTIVE'
                                    ORDER BY U.UTILITY DESC) U
                                JOIN serviceImport S ON U.SERV_ID = S.SERV_ID";   // Shows only active accounts

            if (!active)    // Shows only inactive accounts
                query = @" SELECT A.ACCT_NO, A.LAST, A.FIRST, A.MIDDLE, A.SPOUSE, A.H_PHONE, A.W_PHONE, A.CUSTNOTE, A.CARE_OF, A.CELL_PHONE, A.FullName, A.ReverseFullName, S.AddressString, S.SERV_ID, S.ROUTE_NO, S.SUFFIX, S.NUMBER, S.NAME, S.CITY, S.SERV_DESC, S.PARCEL
                            FROM newCustomerImport A
                            OUTER APPLY (
                                SELECT TOP 1 * 
                                FROM utilityImport U 
                                WHERE U.ACCT_NO = A.ACCT_NO
                                ORDER BY U.UTILITY DESC
                            ) U
                            LEFT JOIN serviceImport S ON U.SERV_ID = S.SERV_ID
                            OUTER APPLY (
                                SELECT TOP 1 1 AS HasActive
                                FROM utilityImport U2 
                                WHERE U2.ACCT_NO = A.ACCT_NO AND U2.SERV_STAT = 'ACTIVE'
                            ) ActiveCheck
                            WHERE ActiveCheck.HasActive IS NULL";

            DataTable results = QueryData(query);
            if (active)  // Store account table if we made an active query
            {
                // Every active query replaces the cache, which is how callers refresh what
                // GetAccountsTable returns.
                accountsTable = results;
            }

            return results;
        }

        public static DataTable QueryAccountsInfo()
        {
            // Not cached: each call reads the current name, mailing address, phone and note
            // columns for every customer.
            return QueryData("SELECT ACCT_NO, LAST, FIRST, MIDDLE, ADDRESS1, ADDRESS2, CITY, STATE, ZIP, H_PHONE, W_PHONE, CELL_PHONE, CUSTNOTE FROM newCustomerImport");
        }

        /// <summary>
        /// Loaded once and reused. Because the rows are sorted by RATE_CODE and then RATENUM, a
        /// filter on rate code alone finds the lowest RATENUM of that code first.
        /// </summary>
        public static DataTable GetRateTable()
        {
            if (rateTable != null)
                return rateTable;
            else
            {
                rateTable = QueryData("SELECT * FROM rateAmountsImport ORDER BY RATE_CODE, RATENUM");
                return rateTable;
            }
        }

        /// <summary>
        /// Returns {RATEAMT, BEG_RANGE, END_RANGE} as decimals from the first matching cached row.
        /// Both arguments are placed inside single quotes in a DataTable filter expression. For
        /// example, ("W1", "2") with RATEAMT 12.50, BEG_RANGE 0 and END_RANGE 2000 returns {12.50,
        /// 0, 2000}. Each value is parsed from its text, so a missing row, a blank field or a range
        /// that is not a whole number leaves that entry at 0.
        /// </summary>
        public static decimal[] GetRateData(string rateCode, string rateNum)
        {
            string filter = "RATE_CODE = '" + rateCode + "' AND RATENUM = '" + rateNum + "'";
            var rows = GetRateTable().Select(filter);

            decimal amt = 0;    // Default amount of 0 if rate not found
            if (rows.Any())
                decimal.TryParse(rows[0]["RATEAMT"].ToString(), out amt);

            int begin = 0, end = 0;    // Default of 0 since it's used in calculations, regardless of whether rate code exists
            if (rows.Any())
            {
                int.TryParse(rows[0]["BEG_RANGE"].ToString(), out begin);
                int.TryParse(rows[0]["END_RANGE"].ToString(), out end);
            }

            return new decimal[] { amt, begin, end };
        }

        /// <summary>
        /// With no rateNum, any row of the code matches and the first one is used; given the rate
        /// table's sort order, that is the one with the lowest RATENUM.
        /// </summary>
        public static decimal GetRateAmount(string rateCode, string? rateNum = null)
        {
            string filter = "";
            if (rateNum == null)
                filter = "RATE_CODE = '" + rateCode + "'";
            else
                filter = "RATE_CODE = '" + rateCode + "' AND RATENUM = '" + rateNum + "'";

            var rows = GetRateTable().Select(filter);

            decimal amt = 0;    // Default amount of 0 if rate not found
            if (rows.Any())
                decimal.TryParse(rows[0]["RATEAMT"].ToString(), out amt);

            return amt;
        }

        /// <summary>
        /// Returns the distinct route numbers as stored text, so "07" stays "07". NULL or
        /// non-numeric routes are skipped, because a DBNull converts to "" and fails int.TryParse.
        /// With no ORDER BY, the order of the list is whatever the server returns.
        /// </summary>
        public static List<string> QueryRoutes()
        {
            List<string> results = new List<string>();

            string query = "SELECT DISTINCT ROUTE_NO FROM serviceImport";

            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string routeNo = reader["ROUTE_NO"].ToString();
                        if (int.TryParse(routeNo, out _))
                            results.Add(routeNo);   // Adds numeric route numbers only
                    }
                        
                }
            }

            return results;
        }

        /// <summary>
        /// Returns null for a null or empty route list; otherwise it returns a list, which can be
        /// empty. For each account only its utility row with the lowest SERV_ID is used. The
        /// account is included only when that row's service is on one of the given routes and the
        /// service is active, so a customer whose first service sits on another route is left out
        /// even if a later service matches.
        /// </summary>
        public static List<QuickBooksHelper.Customer>? QueryCustomersFromRoutes(List<int> routes)
        {
            if (routes == null || routes.Count == 0)
                return null;

            // Convert each int to a SQL parameter name (@route0, @route1, etc.)
            var paramNames = routes.Select((_, i) => $"@route{i}").ToList();
            string inClause = string.Join(", ", paramNames);

            string query = $@"  WITH FirstUtility AS (
                                    SELECT *, ROW_NUMBER() OVER (PARTITION BY ACCT_NO ORDER BY SERV_ID) AS rn
                                    FROM utilityImport)
                                SELECT A.FIRST, A.LAST, A.MIDDLE, A.ACCT_NO
                                FROM newCustomerImport A
                                INNER JOIN FirstUtility U ON A.ACCT_NO = U.ACCT_NO AND U.rn = 1
                                INNER JOIN serviceImport S ON U.SERV_ID = S.SERV_ID
                                WHERE S.ROUTE_NO IN ({inClause}) AND S.SERV_STAT = 'ACTIVE';";

            List<QuickBooksHelper.Customer> results = new List<QuickBooksHelper.Customer>();

            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                // Add parameters dynamically, as text like the ROUTE_NO column, so that no row's
                // route has to convert to a number
                for (int i = 0; i < routes.Count; i++)
                {
                    cmd.Parameters.AddWithValue($"@route{i}", routes[i].ToString());
                }

                conn.Open();

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Map the columns to a Customer
                        results.Add(new QuickBooksHelper.Customer(
                            reader["FIRST"].ToString(),
                            reader["MIDDLE"].ToString(),
                            reader["LAST"].ToString(),
                            reader["ACCT_NO"].ToString(),
                            null    // Not needed for export to QuickBooks
                        ));
                    }

                }
            }

            return results;
        }

        /// <summary>
        /// SqlDataAdapter.Fill opens and closes the connection itself, which is why no Open call
        /// appears here. The query runs exactly as given, with no parameters.
        /// </summary>
        public static DataTable QueryData(string query)
        {
            // Output datatable
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
            {
                // Fill data table
                sda.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Each value is read with GetString, so the column must be a text column. A NULL in it
        /// throws instead of being skipped.
        /// </summary>
        public static List<string> QueryData(string query, string columnName)
        {
            List<string> results = new List<string>();

            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                conn.Open();

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Iterate through each row and extract the value from the column passed in
                    while (reader.Read())
                    {
                        results.Add(reader.GetString(reader.GetOrdinal(columnName)));
                    }
                }
            }

            return results;
        }

        public static bool ExecuteQuery(string query, string param)
        {
            try
            {
                using (var conn = new SqlConnection(connectionString))
                using (var cmd = new SqlCommand(query, conn))
                {
                    // Add parameters to avoid SQL injection
                    cmd.Parameters.AddWithValue("@param", param);
                    conn.Open();
                    cmd.ExecuteNonQuery();

                }
                return true;
            }
            catch (Exception ex)
            {
                // Log or display error
                Console.WriteLine("SQL Error: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the first column of the first row, which suits a SELECT COUNT query. A query
        /// returning no rows gives 0.
        /// </summary>
        public static int QueryRowCount(string query)
        {
            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                conn.Open();
                var scalar = cmd.ExecuteScalar();
                return scalar != null ? Convert.ToInt32(scalar) : 0;
            }
        }

        private static DataTable QueryRecent(string query, string acctNo, int topMonths = 999)   // topMonths is how far back it will go
        {
            // Datatable to be returned by function
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                // Add parameters to avoid SQL injection
                cmd.Parameters.AddWithValue("@AcctNo", acctNo);
                cmd.Parameters.AddWithValue("@Months", topMonths);
                cmd.Parameters.AddWithValue("@Today", DateTime.Now.ToString("yyyy-MM-dd"));

                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }

        public static List<string> GetFlatRates()
        {
            return flatRateCodes;
        }

        /// <summary>
        /// Fills the given Account in place instead of returning one. If no row matches, the
        /// account is left unchanged; if several match, the last row read wins. NULL columns become
        /// "", and every column, CUSADD_DTE included, is read with GetString, so each must be
        /// stored as text.
        /// </summary>
        public static void QueryAccountInfo(string acctNo, Account account)
        {
            string query = "SELECT * FROM newCustomerImport WHERE ACCT_NO = @AcctNo";

            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                // Add parameters to avoid SQL injection
                cmd.Parameters.AddWithValue("@AcctNo", acctNo);

                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Assign values from SQL data row to account
                        account.ID = reader.IsDBNull(reader.GetOrdinal("ACCT_NO")) ? "" : reader.GetString(reader.GetOrdinal("ACCT_NO"));
                        account.Last = reader.IsDBNull(reader.GetOrdinal("LAST")) ? "" : reader.GetString(reader.GetOrdinal("LAST"));
                        account.First = reader.IsDBNull(reader.GetOrdinal("FIRST")) ? "" : reader.GetString(reader.GetOrdinal("FIRST"));
                        account.Middle = reader.IsDBNull(reader.GetOrdinal("MIDDLE")) ? "" : reader.GetString(reader.GetOrdinal("MIDDLE"));
                        account.Spouse = reader.IsDBNull(reader.GetOrdinal("SPOUSE")) ? "" : reader.GetString(reader.GetOrdinal("SPOUSE"));
                        account.Address1 = reader.IsDBNull(reader.GetOrdinal("ADDRESS1")) ? "" : reader.GetString(reader.GetOrdinal("ADDRESS1"));
                        account.Address2 = reader.IsDBNull(reader.GetOrdinal("ADDRESS2")) ? "" : reader.GetString(reader.GetOrdinal("ADDRESS2"));
                        account.City = reader.IsDBNull(reader.GetOrdinal("CITY")) ? "" : reader.GetString(reader.GetOrdinal("CITY"));
                        account.State = reader.IsDBNull(reader.GetOrdinal("STATE")) ? "" : reader.GetString(reader.GetOrdinal("STATE"));
                        account.Zip = reader.IsDBNull(reader.GetOrdinal("ZIP")) ? "" : reader.GetString(reader.GetOrdinal("ZIP"));
                        account.HomePhone = reader.IsDBNull(reader.GetOrdinal("H_PHONE")) ? "" : reader.GetString(reader.GetOrdinal("H_PHONE"));
                        account.WorkPhone = reader.IsDBNull(reader.GetOrdinal("W_PHONE")) ? "" : reader.GetString(reader.GetOrdinal("W_PHONE"));
                        account.CellPhone = reader.IsDBNull(reader.GetOrdinal("CELL_PHONE")) ? "" : reader.GetString(reader.GetOrdinal("CELL_PHONE"));
                        account.Notes = reader.IsDBNull(reader.GetOrdinal("CUSTNOTE")) ? "" : reader.GetString(reader.GetOrdinal("CUSTNOTE"));
                        account.CareOf = reader.IsDBNull(reader.GetOrdinal("CARE_OF")) ? "" : reader.GetString(reader.GetOrdinal("CARE_OF"));
                        account.AddDate = reader.IsDBNull(reader.GetOrdinal("CUSADD_DTE")) ? "" : reader.GetString(reader.GetOrdinal("CUSADD_DTE"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns only water and sewer usage rows for the account, newest transaction first,
        /// limited to transactions within topMonths of today.
        /// </summary>
        public static DataTable QueryRecentUsage(string acctNo, int topMonths = 999)    // topMonths is how far back it will go
        {
            return QueryRecent(@"  SELECT UTILITY, METER_NO, BILL_USAGE, PRIOR_READ, PRIOR_DATE, CUR_READ, CUR_DATE, TRAN_DATE
                                FROM usageImport
                                WHERE ACCT_NO = @AcctNo AND (UTILITY = '1WATER' OR UTILITY = '2SEWER')
                                  AND TRAN_DATE >= DATEADD(MONTH, -@Months, @Today) ORDER BY TRAN_DATE DESC;", acctNo, topMonths);
        }

        /// <summary>
        /// A null or empty list returns a DataTable with no columns, not a query result. Route
        /// numbers are bound as parameters in an IN list. Only rows with RowNum = 1 from the view
        /// are kept, ordered by route and then by READ_SEQ within each route.
        /// </summary>
        public static DataTable QueryRoutesTable(List<string> routeNos)
        {
            // Returns an empty DataTable if no route numbers passed in
            if (routeNos == null || routeNos.Count == 0)
                return new DataTable();

            // Creates an IN(...) in the SQL query and maps parameters to the route numbers passed in as parameter
            string inClause = string.Join(", ", routeNos.Select((_, i) => $"@Route{i}"));

            // Query only the billing data for the criteria specified
            string query = $"SELECT * FROM vBillingData WHERE RowNum = 1 AND ROUTE_NO IN ({inClause}) ORDER BY ROUTE_NO, READ_SEQ";

            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                // Add parameters to avoid SQL injection
                for (int i = 0; i < routeNos.Count; i++)
                {
                    cmd.Parameters.AddWithValue($"@Route{i}", routeNos[i]);
                }

                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(dt);
                }
            }
            return dt;
        }

        public static List<string> QueryRates()
        {
            // Goes through the column-reading QueryData overload, so a NULL RATE_CODE makes the
            // call throw.
            return QueryData("SELECT RATE_CODE FROM ratesImport ORDER BY RATE_CODE", "RATE_CODE");
        }

        /// <summary>
        /// Meters that appear on several utility rows overwrite each other, so the last row read
        /// wins. With no ORDER BY, which row comes last is up to the server.
        /// </summary>
        public static Dictionary<string, List<string>> QueryMeterData()
        {
            // Return meter info keyed by METER_NO, each with a list in the form of [0]: SERV_STAT, [1]: SERV_ID, [2]: ROUTE_NO
            Dictionary<string, List<string>> results = new Dictionary<string, List<string>>();

            string query = @"  SELECT METER_NO, SERV_STAT, ROUTE_NO, SERV_ID
                                FROM utilityImport
                                WHERE METER_NO IS NOT NULL;";

            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string meterNo = reader["METER_NO"].ToString();
                        string servStat = reader["SERV_STAT"].ToString();
                        string servId = reader["SERV_ID"].ToString();
                        string routeNo = reader["ROUTE_NO"].ToString();

                        // Create a dictionary entry with meter number as key, and the rest of the information in a list
                        results[meterNo] = new List<string> { servStat, servId, routeNo };
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// The first line supplies the column names and every later line becomes a row, with all
        /// columns typed as strings. A repeated header name throws when its column is added. A data
        /// line with more fields than there are headers also throws, when the row is added.
        /// </summary>
        public static DataTable GetTableFromCsv(string filePath) // Handles header row
        {
            DataTable dt = new DataTable();

            using (StreamReader sr = new StreamReader(filePath))
            {
                string? line;
                bool isFirstLine = true;

                // Each physical line is parsed by itself, so a quoted field that contains a line
                // break is split across two records.
                while ((line = sr.ReadLine()) != null)
                {
                    // A comma inside a quoted field belongs to the field; the quotes around a
                    // field are dropped and a doubled quote inside it stands for one.
                    var values = Regex.Split(line, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)")
                        .Select(v => v.Length > 1 && v[0] == '"' && v[v.Length - 1] == '"' ? v.Substring(1, v.Length - 2).Replace("\"\"", "\"") : v).ToArray();

                    if (isFirstLine)
                    {
                        foreach (string column in values)
                        {
                            dt.Columns.Add(column);
                        }
                        isFirstLine = false;
                    }
                    else
                    {
                        dt.Rows.Add(values);
                    }
                }
            }

            return dt;
        }
    }
}

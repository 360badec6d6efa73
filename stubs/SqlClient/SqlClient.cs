// Stand-in for System.Data.SqlClient and SQL Server LocalDB, compiled into MDMS where there is no
// SQL Server (see MDMS.csproj). It hands the SQL on to SQLite through Mono.Data.Sqlite:
// "Database=NAME" is the file NAME.db in the folder that the environment variable MDMS_DB_DIR
// gives (default: MDMS under the user's local application data). A database that does not exist
// yet is created from the schema script Database/NAME.sql beside MDMS.exe. T-SQL is rewritten only
// where the two dialects differ: OUTER APPLY (SELECT TOP 1 ...), DATEADD(MONTH, n, d), BACKUP and
// RESTORE DATABASE on master (a copy of the database file), ALTER DATABASE ... SET (nothing to do),
// and in the schema script GO, computed columns and IDENTITY.
using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    /// <summary>
    /// Only a message and an inner exception are kept; the real SqlException also carries Number,
    /// Errors and other server details.
    /// </summary>
    public sealed class SqlException : DbException
    {
        internal SqlException(string message, Exception inner = null) : base(message, inner) { }
    }

    public sealed class SqlConnection : IDisposable
    {
        internal readonly string Database;
        internal SqliteConnection Inner;
        internal bool IsOpen;

        public SqlConnection(string connectionString)
        {
            // Only Database or Initial Catalog is read; every other keyword, server and
            // credentials included, is ignored and nothing is validated, where SqlConnection
            // rejects unknown keywords. Without a catalog the connection is to master.
            Database = connectionString.Split(';').Select(p => p.Split(new[] { '=' }, 2))
                .Where(kv => kv.Length == 2 && (kv[0].Trim().Equals("Database", StringComparison.OrdinalIgnoreCase)
                    || kv[0].Trim().Equals("Initial Catalog", StringComparison.OrdinalIgnoreCase)))
                .Select(kv => kv[1].Trim()).FirstOrDefault() ?? "master";
        }

        internal bool IsMaster => Database.Equals("master", StringComparison.OrdinalIgnoreCase);

        internal static string DataFolder =>
            Environment.GetEnvironmentVariable("MDMS_DB_DIR") is string dir && dir != ""
                ? dir
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MDMS");

        internal static string DatabaseFile(string database) => Path.Combine(DataFolder, database + ".db");

        public void Open()
        {
            if (IsOpen) return;
            // On master nothing is opened, whereas SqlClient connects to the server; here master
            // only serves the BACKUP and RESTORE of ExecuteNonQuery.
            if (!IsMaster)
            {
                bool exists = File.Exists(DatabaseFile(Database));
                Directory.CreateDirectory(DataFolder);
                try
                {
                    Inner = new SqliteConnection($"Data Source={DatabaseFile(Database)};Version=3;");
                    Inner.Open();
                    // A database that does not exist yet is created from its schema script, where
                    // SQL Server would refuse to open it with an SqlException.
                    if (!exists)
                        CreateFromSchema();
                }
                catch (SqliteException e)
                {
                    Inner?.Dispose();
                    if (!exists) File.Delete(DatabaseFile(Database));
                    throw new SqlException($"Cannot open database \"{Database}\": {e.Message}", e);
                }
            }
            IsOpen = true;
        }

        private void CreateFromSchema()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", Database + ".sql");
            if (!File.Exists(script))
                throw new SqliteException($"Database '{Database}' does not exist and there is no schema script {script} to create it from.");

            foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                // Computed columns join strings with + in T-SQL and with || in SQLite
                string sql = Regex.Replace(batch, @"^(\s*\w+\s+AS\s*\()(.*)(\)\s*,?\s*)$",
                    m => m.Groups[1].Value + m.Groups[2].Value.Replace("+", "||") + m.Groups[3].Value, RegexOptions.Multiline);
                sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
                if (sql.Trim() == "") continue;
                using (var cmd = new SqliteCommand(sql, Inner))
                    cmd.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            Inner?.Close();
            Inner?.Dispose();
            Inner = null;
            IsOpen = false;
        }

        public void Dispose() => Close();
    }

    public sealed class SqlParameter
    {
        internal string ParameterName;
        internal object Value;
    }

    public sealed class SqlParameterCollection : List<SqlParameter>
    {
        public SqlParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new SqlParameter { ParameterName = parameterName, Value = value };
            Add(parameter);
            return parameter;
        }
    }

    public sealed class SqlCommand : IDisposable
    {
        internal readonly string CommandText;
        internal readonly SqlConnection Connection;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        /// <summary>
        /// Rewrites the T-SQL constructs SQLite lacks into SQLite's own.
        /// </summary>
        internal static string Translate(string sql)
        {
            // OUTER APPLY (SELECT TOP 1 cols FROM T a WHERE cond [ORDER BY o]) X: the first row of T
            // that fits, joined through its rowid.
            sql = Regex.Replace(sql,
                @"OUTER\s+APPLY\s*\(\s*SELECT\s+TOP\s+1\s+(.+?)\s+FROM\s+(\w+)\s+(\w+)\s+WHERE\s+(.+?)(?:\s+ORDER\s+BY\s+(.+?))?\s*\)\s*(\w+)",
                m => $"LEFT JOIN (SELECT {m.Groups[1].Value}, {m.Groups[3].Value}.rowid AS apply_rowid FROM {m.Groups[2].Value} {m.Groups[3].Value}) {m.Groups[6].Value} " +
                     $"ON {m.Groups[6].Value}.apply_rowid = (SELECT {m.Groups[3].Value}.rowid FROM {m.Groups[2].Value} {m.Groups[3].Value} WHERE {m.Groups[4].Value}" +
                     (m.Groups[5].Success ? $" ORDER BY {m.Groups[5].Value}" : "") + " LIMIT 1)",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"DATEADD\s*\(\s*MONTH\s*,\s*([^,]+?)\s*,\s*([^)]+?)\s*\)", "date($2, ($1) || ' months')", RegexOptions.IgnoreCase);
            return sql;
        }

        private T Run<T>(Func<SqliteCommand, T> action)
        {
            if (Connection == null || !Connection.IsOpen)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            var cmd = new SqliteCommand(Translate(CommandText), Connection.Inner);
            foreach (var p in Parameters)
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
            try
            {
                return action(cmd);
            }
            catch (SqliteException e)
            {
                throw new SqlException(e.Message, e);
            }
        }

        public SqlDataReader ExecuteReader() => Connection.IsMaster
            ? throw new SqlException("Only BACKUP and RESTORE are run on master.")
            : Run(cmd => new SqlDataReader(cmd.ExecuteReader(), cmd));

        public object ExecuteScalar() => Connection.IsMaster
            ? throw new SqlException("Only BACKUP and RESTORE are run on master.")
            : Run(cmd => { using (cmd) return cmd.ExecuteScalar(); });

        public int ExecuteNonQuery()
        {
            if (!Connection.IsMaster)
                return Run(cmd => { using (cmd) return cmd.ExecuteNonQuery(); });
            if (!Connection.IsOpen)
                throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");

            foreach (string statement in CommandText.Split(';').Select(s => s.Trim()).Where(s => s != ""))
            {
                Match backup = Regex.Match(statement, @"^BACKUP\s+DATABASE\s+\[?(\w+)\]?\s+TO\s+DISK\s*=\s*(@\w+)", RegexOptions.IgnoreCase);
                Match restore = Regex.Match(statement, @"^RESTORE\s+DATABASE\s+\[?(\w+)\]?\s+FROM\s+DISK\s*=\s*(@\w+)", RegexOptions.IgnoreCase);
                if (backup.Success)
                {
                    using (var conn = new SqlConnection("Database=" + backup.Groups[1].Value))
                        conn.Open();
                    File.Copy(SqlConnection.DatabaseFile(backup.Groups[1].Value), ParameterPath(backup.Groups[2].Value), true);
                }
                else if (restore.Success)
                {
                    string path = ParameterPath(restore.Groups[2].Value);
                    if (!File.Exists(path))
                        throw new SqlException($"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.).");
                    using (var reader = new StreamReader(path))
                    {
                        char[] header = new char[15];
                        if (reader.Read(header, 0, 15) != 15 || new string(header) != "SQLite format 3")
                            throw new SqlException($"The media family on device '{path}' is incorrectly formed. RESTORE DATABASE is terminating abnormally.");
                    }
                    File.Copy(path, SqlConnection.DatabaseFile(restore.Groups[1].Value), true);
                }
                else if (!Regex.IsMatch(statement, @"^ALTER\s+DATABASE\s+\[?\w+\]?\s+SET\s", RegexOptions.IgnoreCase))
                {
                    throw new SqlException("Only BACKUP and RESTORE are run on master.");
                }
            }
            return -1;
        }

        private string ParameterPath(string name) =>
            Parameters.FirstOrDefault(p => p.ParameterName == name)?.Value as string
                ?? throw new SqlException($"Must declare the scalar variable \"{name}\".");

        public void Dispose() { }
    }

    public sealed class SqlDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;
        private readonly SqliteCommand command;

        internal SqlDataReader(SqliteDataReader inner, SqliteCommand command)
        {
            this.inner = inner;
            this.command = command;
        }

        public int FieldCount => inner.FieldCount;
        public object this[int i] => GetValue(i);
        public object this[string name] => GetValue(GetOrdinal(name));

        public bool Read() => inner.Read();
        public string GetName(int i) => inner.GetName(i);
        public int GetOrdinal(string name) => inner.GetOrdinal(name);
        public bool IsDBNull(int i) => inner.IsDBNull(i);
        public object GetValue(int i) => inner.GetValue(i);
        public string GetString(int i) => IsDBNull(i)
            ? throw new InvalidCastException("Data is Null. This method or property cannot be called on Null values.")
            : Convert.ToString(GetValue(i));
        internal Type GetFieldType(int i) => inner.GetFieldType(i);

        // The command goes with the reader: its statements are then finalized here, while the
        // connection is open, and not later on the finalizer thread.
        public void Dispose()
        {
            inner.Dispose();
            command.Dispose();
        }
    }

    public sealed class SqlDataAdapter : IDisposable
    {
        private readonly SqlCommand command;

        public SqlDataAdapter(SqlCommand selectCommand) => command = selectCommand;

        /// <summary>
        /// Adds the result's columns that the table lacks, with no keys or constraints, then its rows.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            bool opened = !command.Connection.IsOpen;
            if (opened) command.Connection.Open();
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i);
                        rows.Add(values);
                    }
                    var columns = new DataColumn[reader.FieldCount];
                    for (int i = 0; i < columns.Length; i++)
                    {
                        string name = reader.GetName(i);
                        // A column's type is the one its values share, else the declared one
                        var types = rows.Select(r => r[i]).Where(v => v != DBNull.Value && v != null).Select(v => v.GetType()).Distinct().ToList();
                        // Types come from the values read, since SQLite columns are loosely typed;
                        // SqlDataAdapter takes each column's type from the result's schema
                        // instead.
                        Type type = types.Count == 1 ? types[0] : types.Count > 1 ? typeof(string) : DeclaredType(reader, i);
                        columns[i] = dataTable.Columns.Contains(name) ? dataTable.Columns[name] : dataTable.Columns.Add(name, type);
                    }
                    foreach (var values in rows)
                    {
                        DataRow row = dataTable.NewRow();
                        for (int i = 0; i < values.Length; i++)
                            row[columns[i]] = values[i] == null || values[i] == DBNull.Value ? DBNull.Value
                                : columns[i].DataType == typeof(string) ? Convert.ToString(values[i]) : values[i];
                        dataTable.Rows.Add(row);
                    }
                    // This accepts every row of the table, changes pending before Fill included,
                    // whereas SqlDataAdapter only accepts the rows it adds.
                    dataTable.AcceptChanges();
                    return rows.Count;
                }
            }
            finally
            {
                if (opened) command.Connection.Close();
            }
        }

        private static Type DeclaredType(SqlDataReader reader, int i)
        {
            try { return reader.GetFieldType(i) ?? typeof(string); }
            catch (Exception) { return typeof(string); }
        }

        public void Dispose() { }
    }

    public sealed class SqlBulkCopyColumnMapping
    {
        internal string SourceColumn;
        internal string DestinationColumn;
    }

    public sealed class SqlBulkCopyColumnMappingCollection : List<SqlBulkCopyColumnMapping>
    {
        public SqlBulkCopyColumnMapping Add(string sourceColumn, string destinationColumn)
        {
            var mapping = new SqlBulkCopyColumnMapping { SourceColumn = sourceColumn, DestinationColumn = destinationColumn };
            Add(mapping);
            return mapping;
        }
    }

    public sealed class SqlBulkCopy : IDisposable
    {
        private readonly string connectionString;

        public SqlBulkCopy(string connectionString) => this.connectionString = connectionString;

        public string DestinationTableName { get; set; }
        public SqlBulkCopyColumnMappingCollection ColumnMappings { get; } = new SqlBulkCopyColumnMappingCollection();

        /// <summary>
        /// Inserts every row that is not deleted, in one transaction; without mappings the source's
        /// columns go to the columns of the same names.
        /// </summary>
        public void WriteToServer(DataTable table)
        {
            // Without mappings, columns are matched by name here; SqlBulkCopy maps them by ordinal
            // position instead.
            var mappings = ColumnMappings.Count > 0 ? ColumnMappings.ToList()
                : table.Columns.Cast<DataColumn>().Select(c => new SqlBulkCopyColumnMapping { SourceColumn = c.ColumnName, DestinationColumn = c.ColumnName }).ToList();
            // A plain INSERT keeps identity values given in the source, which SqlBulkCopy ignores
            // unless KeepIdentity is set, and it fires triggers and checks constraints that
            // SqlBulkCopy skips by default.
            string sql = $"INSERT INTO {DestinationTableName} ({string.Join(", ", mappings.Select(m => m.DestinationColumn))}) " +
                $"VALUES ({string.Join(", ", mappings.Select((_, i) => "@p" + i))})";

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (var transaction = conn.Inner.BeginTransaction())
                {
                    try
                    {
                        using (var cmd = new SqliteCommand(sql, conn.Inner, transaction))
                        {
                            foreach (DataRow row in table.Rows)
                            {
                                if (row.RowState == DataRowState.Deleted) continue;
                                // New parameters each row: a reused one keeps the type of its first value
                                cmd.Parameters.Clear();
                                for (int i = 0; i < mappings.Count; i++)
                                    cmd.Parameters.AddWithValue("@p" + i, row[mappings[i].SourceColumn]);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                    catch (SqliteException e)
                    {
                        transaction.Rollback();
                        throw new SqlException(e.Message, e);
                    }
                }
            }
        }

        public void Dispose() { }
    }
}

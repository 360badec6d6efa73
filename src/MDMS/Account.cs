/*
 * Customer account record, loaded either through DatabaseHelper.QueryAccountInfo or from a DataRow
 * whose columns match the customer table. GetService fetches the service linked through
 * utilityImport and caches it, and GetUtilities delegates to that service. UpdateAccount writes
 * columns to newCustomerImport and, only when the write succeeds, copies the same column values
 * into the in-memory fields so the object matches the saved row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MDMS
{
    public class Account
    {
        private string acctNo;
        private string last;
        private string first;
        private string middle;
        private string spouse;
        private string address1;
        private string address2;
        private string city;
        private string state;
        private string zip;
        private string homePhone;
        private string workPhone;
        private string cellPhone;
        private string notes;
        private string careOf;
        /// <summary>
        /// Holds the result of GetService. It stays null until a lookup finds a service.
        /// </summary>
        private Service service;
        /// <summary>
        /// Starts empty rather than null. The DataRow constructor does not fill it, so it stays
        /// empty unless it is set directly or through UpdateAccount.
        /// </summary>
        private string addDate = "";

        /// <summary>
        /// The fields are filled by DatabaseHelper.QueryAccountInfo, which is passed this instance.
        /// </summary>
        public Account(string acctNo)
        {
            DatabaseHelper.QueryAccountInfo(acctNo, this);
        }

        /// <summary>
        /// Copies columns by name. Spouse, careOf and addDate are not read here, so spouse and
        /// careOf stay null and addDate stays empty. A column missing from the row makes the
        /// DataRow indexer throw.
        /// </summary>
        public Account(DataRow row)
        {
            this.acctNo = row["ACCT_NO"].ToString();
            this.last = row["LAST"].ToString();
            this.first = row["FIRST"].ToString();
            this.middle = row["MIDDLE"].ToString();
            this.address1 = row["ADDRESS1"].ToString();
            this.address2 = row["ADDRESS2"].ToString();
            this.city = row["CITY"].ToString();
            this.state = row["STATE"].ToString();
            this.zip = row["ZIP"].ToString();
            this.homePhone = row["H_PHONE"].ToString();
            this.workPhone = row["W_PHONE"].ToString();
            this.cellPhone = row["CELL_PHONE"].ToString();
            this.notes = row["CUSTNOTE"].ToString();
        }

        public string ID { get => acctNo; set => acctNo = value; }
        public string Last { get => last; set => last = value; }
        public string First { get => first; set => first = value; }
        public string Middle { get => middle; set => middle = value; }
        public string Spouse { get => spouse; set => spouse = value; }
        public string Address1 { get => address1; set => address1 = value; }
        public string Address2 { get => address2; set => address2 = value; }
        public string City { get => city; set => city = value; }
        public string State { get => state; set => state = value; }
        public string Zip { get => zip; set => zip = value; }
        public string HomePhone { get => homePhone; set => homePhone = value; }
        public string WorkPhone { get => workPhone; set => workPhone = value; }
        public string CellPhone { get => cellPhone; set => cellPhone = value; }
        public string Notes { get => notes; set => notes = value; }
        public string CareOf { get => careOf; set => careOf = value; }
        public string AddDate { get => addDate; set => addDate = value; }

        public Service GetService()
        {
            // A cached service is returned without a query. A null result is stored but not
            // treated as cached, so the next call queries again.
            if (service != null)
            {
                return service;
            }

            Service serviceInfo = null;
            // Selects services that have at least one utilityImport row for this account number,
            // which is passed as a SQL parameter.
            string query = $@"   SELECT * FROM serviceImport S WHERE EXISTS (
                                            SELECT 1 FROM utilityImport U
                                            WHERE U.SERV_ID = S.SERV_ID AND U.ACCT_NO = @AcctNo);";

            using (SqlConnection conn = new(DatabaseHelper.connectionString))
            {
                using (SqlCommand command = new(query, conn))
                {
                    command.Parameters.AddWithValue("@AcctNo", acctNo);
                    conn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // If several services match, each row overwrites the previous one, so the
                        // last row read is kept.
                        while (reader.Read())
                        {
                            serviceInfo = new(reader);
                        }
                    }
                }
            }
            service = serviceInfo;
            return serviceInfo;
        }

        public List<Utility> GetUtilities()
        {
            var service = GetService();
            // Returns null rather than an empty list when the account has no service.
            if (service == null)
            {
                return null;
            }
            return service.GetUtilities();
        }

        public bool UpdateAccount(Dictionary<string, object> columnValues)
        {
            // The account number is quoted into the WHERE clause with single quotes doubled. For
            // example, AB'1 becomes 'AB''1'.
            var success = DatabaseHelper.UpdateRow("newCustomerImport", columnValues, $"ACCT_NO = '{acctNo?.Replace("'", "''")}'");

            if (success)
            {
                // Only keys that match the listed column names update fields. Other keys are still
                // written to the table but leave this object unchanged. Null values become empty
                // strings.
                foreach (var entry in columnValues)
                {
                    switch (entry.Key)
                    {
                        case "LAST":
                            last = entry.Value?.ToString() ?? "";
                            break;
                        case "FIRST":
                            first = entry.Value?.ToString() ?? "";
                            break;
                        case "MIDDLE":
                            middle = entry.Value?.ToString() ?? "";
                            break;
                        case "SPOUSE":
                            spouse = entry.Value?.ToString() ?? "";
                            break;
                        case "ADDRESS1":
                            address1 = entry.Value?.ToString() ?? "";
                            break;
                        case "ADDRESS2":
                            address2 = entry.Value?.ToString() ?? "";
                            break;
                        case "CITY":
                            city = entry.Value?.ToString() ?? "";
                            break;
                        case "STATE":
                            state = entry.Value?.ToString() ?? "";
                            break;
                        case "ZIP":
                            zip = entry.Value?.ToString() ?? "";
                            break;
                        case "H_PHONE":
                            homePhone = entry.Value?.ToString() ?? "";
                            break;
                        case "W_PHONE":
                            workPhone = entry.Value?.ToString() ?? "";
                            break;
                        case "CELL_PHONE":
                            cellPhone = entry.Value?.ToString() ?? "";
                            break;
                        case "CARE_OF":
                            careOf = entry.Value?.ToString() ?? "";
                            break;
                        case "CUSADD_DTE":
                            addDate = entry.Value?.ToString() ?? "";
                            break;
                        case "CUSTNOTE":
                            notes = entry.Value?.ToString() ?? "";
                            break;
                    }
                }
            }
            return success;
        }

        public string ToQbXml()
        {
            return QuickBooksHelper.AccountToQbXml(this);
        }
    }
}

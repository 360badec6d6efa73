/*
 * Keeps one service location in memory, built from a reader row or from three values. Its
 * utilities are loaded from utilityImport on first request, and its edits are written back through
 * DatabaseHelper. UpdateService changes the properties only after the database update reports
 * success, then rebuilds ServiceAddr from the number and the name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace MDMS
{
    public class Service
    {
        // Primary
        private string serviceId;
        public string ServiceId { get => serviceId; set => serviceId = value; }
        private string serviceAddr;
        public string ServiceAddr { get => serviceAddr; set => serviceAddr = value; }

        // For bill printing
        private string addrNumber;
        public string AddrNumber { get => addrNumber; set => addrNumber = value; }
        private string addrName;
        public string AddrName { get => addrName; set => addrName = value; }
        private string routeNo;
        public string RouteNo { get => routeNo; set => routeNo = value; }
        private string desc = "";
        public string Desc { get => desc; set => desc = value; }

        // For billing
        private List<Utility> utilities;

        public Service(SqlDataReader reader)
        {
            // The reader must expose all six columns; GetString throws when a column is missing or
            // NULL.
            ServiceId = reader.GetString(reader.GetOrdinal("SERV_ID"));
            AddrNumber = reader.GetString(reader.GetOrdinal("NUMBER"));
            AddrName = reader.GetString(reader.GetOrdinal("NAME"));
            ServiceAddr = AddrNumber + " " + AddrName;
            RouteNo = reader.GetString(reader.GetOrdinal("ROUTE_NO"));
            Desc = reader.GetString(reader.GetOrdinal("SERV_DESC"));
        }

        /// <summary>
        /// ServiceAddr and RouteNo stay null here and Desc stays empty, since only the reader
        /// constructor sets them.
        /// </summary>
        public Service(string servId, string addrNumber, string addrName)
        {
            ServiceId = servId;
            AddrNumber = addrNumber;
            AddrName = addrName;
        }

        public List<Utility> GetUtilities()
        {
            // The first result is cached, so later calls return the same list and do not see later
            // database changes.
            if (this.utilities != null) return this.utilities;

            List<Utility> result = new List<Utility>();
            string query = "SELECT UTIL_PK, UTILITY, RATE_CODE, SERV_STAT, METER_NO, METER_ON, NOTES, READ_SEQ, SIZE_CODE, NO_OF_DIAL, INSTALL_DA " +
                "FROM utilityImport WHERE SERV_ID = @serv_id ORDER BY UTILITY";

            using (SqlConnection conn = new SqlConnection(DatabaseHelper.connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                // The id goes in as a parameter; a null ServiceId leaves the parameter without a
                // value and the command fails.
                cmd.Parameters.AddWithValue("@serv_id", this.ServiceId);
                conn.Open();

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        result.Add(new Utility(reader, this));
                }
            }

            this.utilities = result;
            return result;
        }

        public bool UpdateService(Dictionary<string, object> columnValues)
        {
            // The WHERE text is built by hand, with each single quote in the id doubled as SQL
            // string quoting requires.
            bool success = DatabaseHelper.UpdateRow("serviceImport", columnValues, $"SERV_ID = '{ServiceId?.Replace("'", "''")}'");
            if(success)
            {
                foreach (var kvp in columnValues)
                {
                    string column = kvp.Key;
                    object newValue = kvp.Value;

                    // Only these four column names update the object; other keys are still written
                    // to the database but not to the properties. The match is exact and
                    // case-sensitive.
                    switch (column)
                    {
                        case "SERV_DESC": this.Desc = newValue?.ToString() ?? ""; break;
                        case "ROUTE_NO": this.RouteNo = newValue?.ToString() ?? ""; break;
                        case "NUMBER": this.AddrNumber = newValue?.ToString() ?? ""; break;
                        case "NAME": this.AddrName = newValue?.ToString() ?? ""; break;
                    }
                }
                // Rebuilt after every successful update, so ServiceAddr matches the number and
                // name even when neither changed.
                ServiceAddr = AddrNumber + " " + AddrName;
            }
            return success;
        }
    }
}

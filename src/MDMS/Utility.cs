using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;

namespace MDMS
{
    /// <summary>
    /// One utility (water, sewer, ...) of a service, read from a utilityImport row.
    /// </summary>
    public class Utility
    {
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public Service Service { get; }
        /// <summary>Every column of the row as text, in the order it was selected.</summary>
        public Dictionary<string, string> Fields => fields;
        public string MeterNo => fields["METER_NO"];
        /// <summary>The UTILITY value without its leading sort digit, e.g. "1WATER" gives "WATER".</summary>
        public string UtilityCode => fields["UTILITY"].Length > 1 ? fields["UTILITY"].Substring(1) : fields["UTILITY"];
        public string RateCode => fields["RATE_CODE"];
        public string Status => fields["SERV_STAT"];
        public Image Icon => Properties.Resources.icons8_water_32;

        public Utility(SqlDataReader reader, Service service)
        {
            Service = service;
            for (int i = 0; i < reader.FieldCount; i++)
            {
                fields[reader.GetName(i)] = reader.IsDBNull(i) ? "" : reader.GetValue(i).ToString();
            }
        }
    }
}

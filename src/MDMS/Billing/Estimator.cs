using MDMS.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MDMS.Billing
{
    /// <summary>
    /// Predicts an account's usage from its posted usage in usageImport, and fills in estimated
    /// readings on the verify grid of a FormBilling.
    /// </summary>
    public class Estimator
    {
        /// <summary>
        /// A physical usage more than this share above or below its prediction counts as
        /// inaccurate, e.g. with 0.5 a prediction of 4000 accepts 2000 to 6000.
        /// </summary>
        private const double Tolerance = 0.5;

        private readonly FormBilling form;
        private readonly Dictionary<(string, int, int), int> estimates = new Dictionary<(string, int, int), int>();

        public Estimator(FormBilling form)
        {
            this.form = form;
        }

        /// <summary>
        /// The account's expected usage for one bill: its average usage over the saved year range,
        /// times the saved adjustment factor (a percentage, e.g. 10 gives 110%).
        /// </summary>
        public int GetEstimate(string acctNo)
        {
            return Estimate(acctNo, Settings.Default.EstimateYearLimit * 12);
        }

        /// <summary>
        /// True when a physical usage is far from the account's prediction. An account with no
        /// usage history has nothing to compare against.
        /// </summary>
        public bool ComparePhysicalToEstimated(string acctNo, int usage)
        {
            int estimate = GetEstimate(acctNo);
            if (estimate <= 0) return false;
            return Math.Abs(usage - estimate) > estimate * Tolerance;
        }

        /// <summary>
        /// Fills an unread row with an estimated reading: the old reading plus the usage predicted
        /// from at most maxMonths months of history (and the saved year range). The row is flagged
        /// ESTIMATE; unless it is part of a batch, it also leaves the form's unread rows.
        /// </summary>
        public void EstimateSingle(DataGridViewRow row, int maxMonths, bool batch)
        {
            var cells = row.Cells;
            int usage = Estimate(cells["ACCT_NO"].Value.ToString(), Math.Min(maxMonths, Settings.Default.EstimateYearLimit * 12));
            int.TryParse(cells["CUR_READ"].Value?.ToString(), out int oldRead);

            cells["READING"].ReadOnly = false;
            cells["READING"].Style.Font = form.Font;
            cells["READING"].Value = (oldRead + usage).ToString();
            cells["DIFF"].Value = usage.ToString();
            cells["FLAG"].Value = "ESTIMATE";
            if (string.IsNullOrEmpty(cells["DATE"].Value?.ToString()))
                cells["DATE"].Value = DateTime.Now.ToString("MM/dd/yyyy");

            row.DefaultCellStyle.BackColor = Color.Empty;
            foreach (string column in new[] { "READING", "DIFF", "FLAG" })
                cells[column].Style.BackColor = UIConstants.ColorEstimated;

            if (!batch)
                form.UnreadRows.Remove(row);
        }

        /// <summary>
        /// Estimates every unread row of the form.
        /// </summary>
        public void EstimateAllMissing(int maxMonths)
        {
            foreach (DataGridViewRow row in form.UnreadRows.ToList())
                EstimateSingle(row, maxMonths, true);
            form.UnreadRows.Clear();
        }

        /// <summary>
        /// Average usage of the account over the last given months, adjusted by the saved factor.
        /// </summary>
        private int Estimate(string acctNo, int months)
        {
            var key = (acctNo, months, Settings.Default.EstimateAdjFactor);
            if (estimates.TryGetValue(key, out int cached)) return cached;

            string query = "SELECT BILL_USAGE FROM usageImport WHERE ACCT_NO = @acctNo AND TRAN_DATE >= @from";
            var usages = new List<int>();
            using (var conn = new SqlConnection(DatabaseHelper.connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@acctNo", acctNo);
                cmd.Parameters.AddWithValue("@from", DateTime.Now.Date.AddMonths(-months));
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        if (!reader.IsDBNull(0))
                            usages.Add(Convert.ToInt32(reader.GetValue(0)));
            }

            float factor = 1 + (float)key.EstimateAdjFactor / 100;
            int estimate = usages.Count == 0 ? 0 : (int)Math.Round(usages.Average() * factor);
            estimates[key] = estimate;
            return estimate;
        }

        /// <summary>
        /// One row per active meter of the routes, for an estimated cycle: the reading is the last
        /// reading plus AvgUsage, the average usage read in the read date's month over the last
        /// yearLimit years, times adjust (a multiplier, e.g. 0.9).
        /// </summary>
        public static DataTable QueryMonthlyEstimateData(List<int> routes, DateTime readDate, int yearLimit, float adjust)
        {
            DataTable result = new DataTable();
            foreach (string column in new[] { "SERV_ID", "METER_ID", "ACCT_NO", "READING", "DATE", "ROUTE_NO", "READ_SEQ", "UTILITY", "AvgUsage" })
                result.Columns.Add(column);
            if (routes == null || routes.Count == 0) return result;

            DataTable meters = DatabaseHelper.QueryRoutesTable(routes.Select(r => r.ToString()).ToList());

            string query = "SELECT METER_NO, BILL_USAGE, CUR_DATE FROM usageImport WHERE CUR_DATE >= @from AND CUR_DATE < @to";
            var usage = new Dictionary<string, List<int>>();
            using (var conn = new SqlConnection(DatabaseHelper.connectionString))
            using (var cmd = new SqlCommand(query, conn))
            {
                var month = new DateTime(readDate.Year, readDate.Month, 1);
                cmd.Parameters.AddWithValue("@from", month.AddYears(-yearLimit));
                cmd.Parameters.AddWithValue("@to", month);
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        if (reader.IsDBNull(1) || reader.IsDBNull(2) || Convert.ToDateTime(reader.GetValue(2)).Month != readDate.Month) continue;
                        string meterNo = reader.GetValue(0).ToString();
                        if (!usage.ContainsKey(meterNo)) usage[meterNo] = new List<int>();
                        usage[meterNo].Add(Convert.ToInt32(reader.GetValue(1)));
                    }
            }

            foreach (DataRow meter in meters.Rows)
            {
                string meterNo = meter["METER_NO"].ToString();
                int avgUsage = usage.TryGetValue(meterNo, out var list) ? (int)Math.Round(list.Average() * adjust) : 0;
                int.TryParse(meter["CUR_READ"].ToString(), out int lastRead);
                result.Rows.Add(meter["SERV_ID"].ToString(), meterNo, meter["ACCT_NO"].ToString(), (lastRead + avgUsage).ToString(),
                    readDate.ToString("MM/dd/yyyy"), meter["ROUTE_NO"].ToString(), meter["READ_SEQ"].ToString(), meter["UTILITY"].ToString(), avgUsage.ToString());
            }
            return result;
        }
    }
}

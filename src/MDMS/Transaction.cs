using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MDMS
{
    /// <summary>
    /// One charge of an invoice: a row of BillCycle.BillsTable, listed under its account in
    /// BillCycle.TransDict. UTILITY is the two-digit utility code of the rate ("01" water, "02"
    /// sewer, "04" improvements, "05" sewer improvements).
    /// </summary>
    public class Transaction
    {
        private static Dictionary<string, string> rateUtilities;

        public DataRow Row { get; }

        public Transaction(string servId, string acctNo, string tranCode, string routeNo, DateTime tranDate, DateTime postDate, DateTime dueDate,
            string rateCode, string rateType, decimal amount, string payType, string reference)
        {
            Row = BillCycle.AddTransRow(servId, acctNo, GetRateUtility(rateCode), tranCode, routeNo, rateCode, rateType, payType, reference,
                tranDate, postDate, dueDate, amount);

            if (!BillCycle.TransDict.ContainsKey(acctNo))
                BillCycle.TransDict[acctNo] = new List<DataRow>();
            BillCycle.TransDict[acctNo].Add(Row);
        }

        /// <summary>
        /// The utility code that ratesImport keeps with the rate; an unknown rate gives "".
        /// </summary>
        private static string GetRateUtility(string rateCode)
        {
            if (rateUtilities == null)
            {
                rateUtilities = DatabaseHelper.QueryData("SELECT RATE_CODE, UTILITY FROM ratesImport").AsEnumerable()
                    .GroupBy(r => r["RATE_CODE"].ToString())
                    .ToDictionary(g => g.Key, g => g.First()["UTILITY"].ToString());
            }
            return rateUtilities.TryGetValue(rateCode, out string utility) ? utility : "";
        }
    }
}

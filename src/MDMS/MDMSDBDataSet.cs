using System.Data;
using System.Data.SqlClient;

namespace MDMS
{
    /// <summary>
    /// The data set of the route sheet report: Bills holds what a meter reader needs for each
    /// meter, in route and read order.
    /// </summary>
    public class MDMSDBDataSet : DataSet
    {
        public DataTable Bills { get; } = new DataTable("Bills");

        public MDMSDBDataSet()
        {
            DataSetName = "MDMSDBDataSet";
            Tables.Add(Bills);
        }
    }
}

namespace MDMS.MDMSDBDataSetTableAdapters
{
    public class BillsTableAdapter
    {
        private const string Query = @"SELECT B.ROUTE_NO, B.READ_SEQ, B.METER_NO, B.ReverseFullName, S.AddressString, B.CUR_READ, B.CUR_DATE
                                       FROM vBillingData B JOIN serviceImport S ON S.SERV_ID = B.SERV_ID
                                       WHERE B.RowNum = 1 ORDER BY B.ROUTE_NO, B.READ_SEQ";

        public int Fill(DataTable dataTable)
        {
            using (var conn = new SqlConnection(DatabaseHelper.connectionString))
            using (var cmd = new SqlCommand(Query, conn))
            using (var adapter = new SqlDataAdapter(cmd))
            {
                return adapter.Fill(dataTable);
            }
        }
    }
}

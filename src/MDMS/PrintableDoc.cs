/*
 * Renders the route sheet report to a PDF file and shows a PDF either in a modal viewer window or
 * in the app Windows associates with it. GenerateRouteSheet has to run before the instance
 * Preview, because it sets the output path that Preview opens.
 */
using PdfiumViewer;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using MDMS.MDMSDBDataSetTableAdapters;

namespace MDMS
{
    public class PrintableDoc
    {
        string rdlcRouteSheetPath = @"MDMS\Reporting\RouteSheet.rdlc";
        /// <summary>
        /// Three levels up from the startup folder: for a startup path ending in src\MDMS\bin\Debug
        /// this is the src folder, so the report path resolves to
        /// src\MDMS\Reporting\RouteSheet.rdlc.
        /// </summary>
        string projectFolder = Directory.GetParent(Application.StartupPath).Parent.Parent.FullName;
        string outputPath = "";

        public void Preview(bool browser = false)
        {
            Preview(outputPath, browser);
        }

        public static void Preview(string filePath, bool browser = false)
        {
            // The browser branch runs before the empty-path check, so an empty path is still
            // passed to Process.Start.
            if(browser)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = filePath,
                    UseShellExecute = true // This tells Windows to use the associated app
                };

                Process.Start(startInfo);
                return;
            }

            if (string.IsNullOrEmpty(filePath))
                return;

            // The using block keeps the PDF document open while the modal viewer shows it and
            // disposes it after the dialog returns.
            using (var document = PdfDocument.Load(filePath))
            {
                Form previewForm = new Form()
                {
                    Text = "PDF Preview",
                    Width = 960,
                    Height = 1280
                };

                PdfViewer viewer = new PdfViewer
                {
                    Document = document,
                    Dock = DockStyle.Fill
                };

                previewForm.Controls.Add(viewer);
                previewForm.StartPosition = FormStartPosition.CenterScreen;
                previewForm.ShowDialog();
                // A closed modal form is not disposed by closing; the viewer goes with it.
                previewForm.Dispose();
            }
        }

        public void GenerateRouteSheet(List<int> routes)
        {
            // The same file name is used on every call, so each sheet overwrites the previous PDF.
            outputPath = Path.Combine(projectFolder, "RouteSheet.pdf");

            MDMSDBDataSet dataSet = new MDMSDBDataSet();
            dataSet.EnforceConstraints = false;

            BillsTableAdapter adapter = new BillsTableAdapter();
            // Loads every row of Bills; the route filter is applied in memory afterwards.
            adapter.Fill(dataSet.Bills);

            // Matches by text: route 7 becomes "7", which matches a ROUTE_NO of "7" but not "07".
            var filteredRows = dataSet.Bills
                .AsEnumerable()
                .Where(row => routes
                .Select(x => x.ToString()).ToList().Contains(row.Field<string>("ROUTE_NO")));

            // CopyToDataTable throws on an empty sequence, so no match yields an empty copy of the
            // Bills schema instead.
            DataTable dTable = filteredRows.Any()
                ? filteredRows.CopyToDataTable()
                : dataSet.Bills.Clone();

            LocalReport report = new LocalReport()
            {
                ReportPath = Path.Combine(projectFolder, rdlcRouteSheetPath),
            };

            report.DataSources.Clear();
            // The name must match the dataset name defined in the .rdlc file or the report cannot
            // bind its data.
            report.DataSources.Add(new ReportDataSource("DataSet1", dTable));

            byte[] pdfData = report.Render("PDF");
            report.Dispose();
            File.WriteAllBytes(outputPath, pdfData);
        }
    }
}

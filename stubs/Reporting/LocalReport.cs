// Stand-in for Microsoft.Reporting.WinForms (ReportViewer), which no registry serves here.
// LocalReport.Render("PDF") reads the RDLC file at ReportPath: the fields of the data set that a
// ReportDataSource fills, the header texts of the report's table and the field each detail cell
// shows. It writes a plain PDF (Courier, US Letter) with the header on every page and one line
// per data row.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }
    }

    public class LocalReport : IDisposable
    {
        private const int FontSize = 8, Leading = 11, Margin = 36, PageWidth = 612, PageHeight = 792;

        // The stand-in holds nothing between calls to release.
        public void Dispose() { }

        public string ReportPath { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        public byte[] Render(string format)
        {
            // Only PDF is rendered here; ReportViewer also renders other formats, such as Excel,
            // Word and images.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException($"Rendering format {format} is not supported.");

            XDocument rdlc = XDocument.Load(ReportPath);
            XElement Child(XElement e, string name) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            var all = rdlc.Descendants().ToList();

            // Fields of each data set: field name -> column of the data table
            XElement tablix = all.First(e => e.Name.LocalName == "Tablix");
            string dataSetName = Child(tablix, "DataSetName")?.Value;
            XElement dataSet = all.First(e => e.Name.LocalName == "DataSet" && (string)e.Attribute("Name") == dataSetName);
            var fields = Child(dataSet, "Fields").Elements()
                .ToDictionary(f => (string)f.Attribute("Name"), f => Child(f, "DataField")?.Value ?? (string)f.Attribute("Name"));
            DataTable table = DataSources.FirstOrDefault(d => d.Name == dataSetName)?.Value as DataTable
                ?? throw new InvalidOperationException($"A data source instance has not been supplied for the data source '{dataSetName}'.");

            // Column widths in characters, the header row's texts and the detail row's expressions
            var widths = tablix.Descendants().Where(e => e.Name.LocalName == "TablixColumn")
                .Select(c => Math.Max(3, (int)(ToPoints(Child(c, "Width").Value) / (FontSize * 0.6)))).ToList();
            var rows = tablix.Descendants().Where(e => e.Name.LocalName == "TablixRow")
                .Select(r => r.Descendants().Where(e => e.Name.LocalName == "Textbox")
                    .Select(t => string.Concat(t.Descendants().Where(v => v.Name.LocalName == "Value").Select(v => v.Value))).ToList())
                .ToList();

            // Only the first tablix and its first two rows, taken as header and detail, are used;
            // groups, other report items and further rows are not drawn.
            var lines = rows.Skip(1).Any() ? table.Rows.Cast<DataRow>().Select(row => FormatLine(rows[1].Select(expr =>
            {
                Match m = Regex.Match(expr, @"^=\s*Fields!(\w+)\.Value$");
                // Only a bare =Fields!Name.Value is evaluated; any other expression prints as an
                // empty cell, where ReportViewer would evaluate it.
                if (!m.Success) return expr.StartsWith("=") ? "" : expr;
                object value = row[fields[m.Groups[1].Value]];
                // Dates always print as MM/dd/yyyy, whatever Format the textbox sets, where
                // ReportViewer would apply that format.
                return value is DateTime date ? date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }).ToList(), widths)).ToList() : new List<string>();

            return WritePdf(FormatLine(rows[0], widths), lines);
        }

        private static double ToPoints(string size)
        {
            Match m = Regex.Match(size, @"([\d.]+)\s*(in|cm|mm|pt)");
            double value = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return m.Groups[2].Value switch { "in" => value * 72, "cm" => value * 72 / 2.54, "mm" => value * 72 / 25.4, _ => value };
        }

        private static string FormatLine(List<string> cells, List<int> widths) =>
            string.Concat(cells.Select((text, i) =>
            {
                int width = i < widths.Count ? widths[i] : 12;
                text = (text ?? "").Trim();
                // A blank cell is drawn as a line to write on
                if (text == "") return new string('_', width - 1) + " ";
                return (text.Length >= width ? text.Substring(0, width - 1) : text).PadRight(width);
            })).TrimEnd();

        private static byte[] WritePdf(string header, List<string> lines)
        {
            int perPage = (PageHeight - 2 * Margin) / Leading - 2;
            var pages = Enumerable.Range(0, Math.Max(1, (lines.Count + perPage - 1) / perPage))
                .Select(p => lines.Skip(p * perPage).Take(perPage).ToList()).ToList();

            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((_, i) => $"{4 + 2 * i} 0 R")) + $"] /Count {pages.Count} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"
            };
            foreach (var page in pages)
            {
                var content = new StringBuilder($"BT /F1 {FontSize} Tf {Leading} TL {Margin} {PageHeight - Margin} Td\n");
                foreach (string line in new[] { header, "" }.Concat(page))
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {PageWidth} {PageHeight}] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count + 2} 0 R >>");
                objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private static string Escape(string text) =>
            new string(text.Select(c => c < 32 || c > 126 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}

// Stand-in for PdfiumViewer (PDF preview on Windows through pdfium), which no registry serves
// here. PdfDocument.Load keeps the file's path; PdfViewer shows its pages as images drawn by
// pdftoppm (Debian package poppler-utils), one under the other in a scrolling panel.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        internal string FilePath { get; }

        private PdfDocument(string path) => FilePath = path;

        public static PdfDocument Load(string path)
        {
            // Only the file's existence is checked; the real PdfDocument.Load also parses the PDF
            // through pdfium and throws on a file it cannot read.
            if (!File.Exists(path))
                throw new FileNotFoundException("PDF file not found.", path);
            return new PdfDocument(path);
        }

        /// <summary>
        /// Nothing is released here, while the real Dispose frees the pdfium document that Load
        /// opened.
        /// </summary>
        public void Dispose() { }
    }

    public class PdfViewer : Panel
    {
        private PdfDocument document;

        public PdfViewer()
        {
            AutoScroll = true;
            BackColor = Color.Gray;
        }

        public PdfDocument Document
        {
            get => document;
            set
            {
                document = value;
                Controls.Clear();
                if (document != null)
                    ShowPages();
            }
        }

        private void ShowPages()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mdms-pdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var start = new ProcessStartInfo("pdftoppm", $"-png -r 96 \"{document.FilePath}\" \"{Path.Combine(folder, "page")}\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (var process = Process.Start(start))
                process.WaitForExit();

            int y = 0;
            foreach (string file in Directory.GetFiles(folder, "page*.png").OrderBy(f => f))
            {
                Image page;
                using (var stream = new MemoryStream(File.ReadAllBytes(file)))
                    page = new Bitmap(Image.FromStream(stream));
                var box = new PictureBox { Image = page, Size = page.Size, Location = new Point(10, y + 10) };
                Controls.Add(box);
                y += page.Height + 10;
            }
            Directory.Delete(folder, true);
        }
    }
}

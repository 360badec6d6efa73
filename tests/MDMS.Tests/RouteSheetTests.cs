/*
 * Builds a route sheet PDF for routes 1 and 2 from a fresh sample database and checks its text,
 * extracted with pdftotext, for the column headers, every meter on the chosen routes, a service
 * address and a customer name, and for no meter from route 3.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MDMS.Tests
{
    public class RouteSheetTests
    {
        [Fact]
        public void TheSheetHoldsTheChosenRoutesOnly()
        {
            // There is no constructor here, so the test prepares its own database.
            TestDb.Fresh();
            var doc = new PrintableDoc();
            // As when MDMS.exe runs from src/MDMS/bin/Debug: the project folder is src/
            string src = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "src"));
            // projectFolder is private; setting it decides where RouteSheet.pdf is written.
            TestDb.Set(doc, "projectFolder", src);

            doc.GenerateRouteSheet(new List<int> { 1, 2 });

            string pdf = Path.Combine(src, "RouteSheet.pdf");
            // Needs the pdftotext program on the path; "-" sends the extracted text to standard
            // output, which is read before waiting for exit.
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{pdf}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();

            Assert.Contains("Meter #", text);
            Assert.Contains("New Reading", text);
            foreach (string meter in new[] { "M1001", "M1002", "M1003", "M1004" })
                Assert.Contains(meter, text);
            // Meters on route 3 must be left out because only routes 1 and 2 were chosen.
            Assert.DoesNotContain("M1005", text);
            Assert.DoesNotContain("M1007", text);
            Assert.Contains("7 HILL RD", text);
            Assert.Contains("BROWN DAVID", text);
        }
    }
}

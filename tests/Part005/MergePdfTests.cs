/*
 * Builds small PDF files in a per-instance temporary folder and checks that Utilities.MergePDFs
 * joins them into one file in Globals.Default.ReportsLocalPathName. Every generated page has its
 * own width, so page order can be read back from the merged file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DALRONO.TORMEREX.Shared;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tormerex.Tests.Part005
{
    [Collection("Globals")]
    public class MergePdfTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own GUID-named
        /// folder, which Dispose deletes recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Part005_" + Guid.NewGuid().ToString("N"));

        public MergePdfTests()
        {
            GlobalsCollection.StartServices();
            Directory.CreateDirectory(folder);
            Globals.Default.ReportsLocalPathName = folder;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Report(string name, params double[] pageWidths)
        {
            string path = Path.Combine(folder, name);
            using (var document = new PdfDocument())
            {
                foreach (double width in pageWidths)
                {
                    // Width is given in points and is the only property that tells the pages
                    // apart.
                    document.AddPage().Width = PdfSharp.Drawing.XUnit.FromPoint(width);
                }
                document.Save(path);
            }
            return path;
        }

        [Fact]
        public void ReportsAreMergedPageByPageInOrderIntoTheProjectFile()
        {
            var reports = new List<string> { Report("design.pdf", 500, 510), Report("anchor.pdf", 520) };

            // The merged file is written into the reports folder under the given name, and that
            // path is returned.
            string merged = Utilities.MergePDFs(reports, "Project report.pdf");

            Assert.Equal(Path.Combine(folder, "Project report.pdf"), merged);
            using (PdfDocument document = PdfReader.Open(merged, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(3, document.PageCount);
                // Three pages in list order: 500 is the first page of design.pdf and 520 is the
                // only page of anchor.pdf, compared to 3 decimals.
                Assert.Equal(500, document.Pages[0].Width.Point, 3);
                Assert.Equal(520, document.Pages[2].Width.Point, 3);
            }
        }
    }
}

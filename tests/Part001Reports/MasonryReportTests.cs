using System;
using System.IO;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Reports.Masonary;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Tormerex.Tests.Part001Reports
{
    [Collection("Part010 program")]
    public class MasonryReportTests
    {
        [Fact]
        public void TheMasonryReportPrintsTheTensionUtilisation()
        {
            // A single anchor in grouted cracked 8 in. units, loaded with Fz 100 lb and Fy -100 lb.
            var b = Part010.ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWall", 100, -100)._CMUWallBusinessObject;

            // Bound and exported as the print-design screen does.
            var report = new MasonaryReport();
            report.DataSource = new ObjectDataSource { Constructor = new ObjectConstructorInfo(), DataSource = b };
            string path = Path.Combine(Path.GetTempPath(), "tormerex-report-" + Guid.NewGuid().ToString("N") + ".pdf");
            report.ExportToPdf(path, report.ExportOptions.Pdf);
            File.Delete(path);
            var bands = report.Bands.SelectMany(band => band is DetailBand detail ? detail.SubBands.Cast<Band>().Prepend(band) : new[] { band });
            var label = bands.SelectMany(band => band.Controls).Single(c => c.ExpressionBindings.Any(x => x.Expression.Contains("Utilization]")));

            // Pullout governs the tension: 100 lb / (0.55 x 2900 lb) = 0.0627.
            Assert.Equal("0.06", label.Text);
        }
    }
}

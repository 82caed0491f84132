using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Reports;
using DALRONO.TORMEREX.UIPresentation.Reports.BME;
using DALRONO.TORMEREX.UIPresentation.Reports.CBP;
using DALRONO.TORMEREX.UIPresentation.Reports.Masonary;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Tormerex.Tests.Part001Reports
{
    /// <summary>
    /// A design's report as the print-design and report-summary screens build it: the module's start template is
    /// opened and calculated, the report is bound to the module's result through an ObjectDataSource and exported.
    /// </summary>
    [Collection("Part010 program")]
    public class DesignReportTests
    {
        private static void Open(string template)
        {
            Part010.ProgramFixture.OpenTemplate(template);
        }

        /// <summary>Binds and exports the report as the screens do, and returns the texts its bound labels got.</summary>
        private static Func<string, string> Export(XtraReport report, object result)
        {
            var source = new ObjectDataSource { Constructor = new ObjectConstructorInfo(), DataSource = result };
            report.DataSource = source;
            string path = Path.Combine(Path.GetTempPath(), "tormerex-report-" + Guid.NewGuid().ToString("N") + ".pdf");
            using (report)
            {
                report.ExportToPdf(path, report.ExportOptions.Pdf);
            }
            Assert.StartsWith("%PDF", File.ReadAllText(path));
            File.Delete(path);
            return expression => Controls(report).Single(c => c.ExpressionBindings.Any(b => b.Expression == expression)).Text;
        }

        private static System.Collections.Generic.IEnumerable<XRControl> Controls(XtraReport report)
        {
            var bands = report.Bands.SelectMany(b => b is DetailReportBand list ? list.Bands : new List<Band> { b })
                .SelectMany(b => b is DetailBand detail ? detail.SubBands.Cast<Band>().Prepend(b) : new[] { b });
            return bands.SelectMany(b => b.Controls);
        }

        [Fact]
        public void StarterBarReportPrintsTheCalculatedDevelopmentLengthAndTheAnchor()
        {
            Open("SampleDataStarterBar");
            StarterBar.Instance.CalculateStarterBars();
            var design = StarterBar.Instance._starterBarBusinessObject;

            var text = Export(new StarterBarsXtraReport(), design.PirResultMessage);

            Assert.Equal(design.SelectedAnchor.AnchorFamilyName, text("[SelectedAnchorName]"));
            Assert.Equal(design.PirResultMessage.DevelopmentLength, text("[DevelopmentLength]"));
            Assert.True(double.Parse(text("[DevelopmentLength]")) > 0);
            Assert.Equal(design.PirResultMessage.DevelopLength, text("[DevelopLength]"));
        }

        [Fact]
        public void LapSpliceReportCaptionsItsLengthAsTheSpliceLength()
        {
            Open("SampleDataLapSplice");
            LapSplice.Instance.CalculateLapSplice();
            var result = LapSplice.Instance._lapspliceBusinessObject.PirResultMessage;

            var text = Export(new LapSpliceXtraReport(), result);

            Assert.Equal(result.SpliceLength, text("[SpliceLength]"));
            Assert.Equal(result.DevelopmentLength, text("[DevelopmentLength]"));
            Assert.Equal(result.PIRRebarSize, text("[PIRRebarSize]"));
        }

        /// <summary>
        /// The warnings and remarks the print screens fill on the design before printing
        /// (WarningsandRemarksforReport.*) print one a line under its results.
        /// </summary>
        [Theory]
        [InlineData("EN slab")]
        [InlineData("EN slab, edge below cmin")]
        [InlineData("CMU wall")]
        [InlineData("base-mounted")]
        public void TheDesignReportPrintsTheDesignsWarningsAndRemarks(string module)
        {
            XtraReport report;
            object design;
            // The catalogue's anchors are of brand 1: every module's first remark is the general description.
            var expected = new[] { LocalizedText.SelectedAnchorDescription };
            if (module.StartsWith("EN slab"))
            {
                // The metric EN 1992-4 template: its own notes for EN 1992-4 designs, and no grout strength entered.
                // Its screw anchor 1/2 (hnom 3.25 in.) has cmin 2 in. = 50.8 mm: an edge 20 mm beyond the +x anchors
                // is below it (the calculation stops there), and the edge remark comes before the grout strength's.
                bool edge = module.EndsWith("cmin");
                var b = Part010.EnConcreteConeTests.Calculate(s => { if (edge) s.EdgeCxPlus = "20"; })._rectangularSlabBusinessObject;
                WarningsandRemarksforReport.WarningsandRemarksforCBP(b);
                (report, design) = (new CBPRectangularSlabforCENXtraReport(), b);
                expected = new[] { expected[0], LocalizedText.SelectedAnchorDescriptionforCEN, LocalizedText.SelectedAnchorDescription2, LocalizedText.EdgeCxCyWarnings, LocalizedText.SelectedGroutStrength }
                    .Where(remark => edge || remark != LocalizedText.EdgeCxCyWarnings).ToArray();
            }
            else if (module == "CMU wall")
            {
                var b = Part010.ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWall", 100, -100)._CMUWallBusinessObject;
                WarningsandRemarksforReport.WarningsandRemarksforMasonry(b);
                (report, design) = (new MasonaryReport(), b);
            }
            else
            {
                Open("DefaultValuesforBaseMounted");
                var b = BaseMounted.Instance._baseMountedBusinessObject;
                Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
                b.CanCalculate = b.IsDataPopulationComplete = true;
                BaseMounted.Instance.CalculateBaseMounted();
                WarningsandRemarksforReport.WarningsandRemarksforBME(b);
                (report, design) = (new BaseMountedXtraReport(), b);
                // Its wedge anchor 1/2 (hnom 4.375 in.) has smin 4 in.; the template's anchors are 3 in. apart.
                expected = new[] { expected[0], LocalizedText.AnchorSpacingWarning };
            }

            var text = Export(report, design);

            Assert.Equal(expected, text("[Value]").Split(Environment.NewLine));
        }
    }
}

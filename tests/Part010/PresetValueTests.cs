using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The names the module screens compare the open design's preset with. The print-design and report
    /// summary screens, the CBP panels, result container and 3D layout are WPF and do not load here: for them the
    /// module's start template is opened and its preset compared with the names the screen's branches test.
    /// </summary>
    [Collection("Part010 program")]
    public class PresetValueTests
    {
        [Fact]
        public void ALapSpliceInputChangeRecalculatesTheSplice()
        {
            ProgramFixture.OpenTemplate("SampleDataLapSplice");
            var b = LapSplice.Instance._lapspliceBusinessObject;
            LapSplice.Instance.CalculateLapSplice();
            string before = b.PirResultMessage.PIRLdCalc;
            PIRResultMessage sent = null;
            var token = new object();
            Messenger.Default.Register<PIRResultMessage>(token, m => sent = m);
            try
            {
                // The input panel writes the bar's yield; the business object recalculates on its own.
                b.PI_Yield = b.PI_Yield * 3 / 2;
                Assert.NotNull(sent);
                Assert.NotEqual(before, sent.PIRLdCalc);
            }
            finally
            {
                Messenger.Default.Unregister(token);
            }
        }

        /// <summary>PrintDesignReport.3: the report branch of each module.</summary>
        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlab", DesignPresets.CBP_RectSlab)]
        [InlineData("DefaultValuesforSoffitOfDeckMember", DesignPresets.CBP_SoffitOfDeckMember)]
        [InlineData("DefaultValuesforTopOfDeckMember", DesignPresets.CBP_TopOfDeckMember)]
        [InlineData("DefaultValuesforMasonryCMUWall", DesignPresets.Mas_CMUWallSlab)]
        public void PrintDesignReportHasABranchForTheOpenedModule(string template, DesignPresets branch)
        {
            ProgramFixture.OpenTemplate(template);
            Assert.Equal(branch, Globals.Default.SelectedDesignPreset);
        }

        /// <summary>ReportSummary: the summary branch of each CBP and masonry module.</summary>
        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlab", DesignPresets.RectangularSlabLayout)]
        [InlineData("DefaultValuesforTopOfDeckMember", DesignPresets.CBPOTDRectangularSlab)]
        [InlineData("DefaultValuesforMasonryCMUWall", DesignPresets.CMUWallSlabLayout)]
        public void ReportSummaryHasABranchForTheOpenedModule(string template, DesignPresets branch)
        {
            ProgramFixture.OpenTemplate(template);
            Assert.Equal(branch, Globals.Default.SelectedDesignPreset);
        }

        /// <summary>
        /// The CBP geometric panel writes edges (A || B), plate, standoff and profile only under its pairs, and
        /// converts on a unit switch only under Multiple || Finishing: slab the first name, top of deck the second.
        /// </summary>
        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlab", new[] { DesignPresets.IBaseplatecompositedecking, DesignPresets.Idea_StatiCa, DesignPresets.OverMolded, DesignPresets.Multiple })]
        [InlineData("DefaultValuesforTopOfDeckMember", new[] { DesignPresets.IBaseplatecoldformedcompositedecking, DesignPresets.Idea_StatiCa_Simplified, DesignPresets.Channel, DesignPresets.Finishing })]
        public void TheCBPGeometricPanelWritesForTheOpenedModule(string template, DesignPresets[] branches)
        {
            ProgramFixture.OpenTemplate(template);
            Assert.All(branches, branch => Assert.Equal(branch, Globals.Default.SelectedDesignPreset));
        }

        /// <summary>The CBP installation panel (CBP || RB) and result container (CBP || CBPCircular; RB and CBPCircular are one value).</summary>
        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlab", DesignPresets.CBP)]
        [InlineData("DefaultValuesforTopOfDeckMember", DesignPresets.RB)]
        public void TheCBPInstallationPanelAndResultContainerActForTheOpenedModule(string template, DesignPresets branch)
        {
            ProgramFixture.OpenTemplate(template);
            Assert.Equal(branch, Globals.Default.SelectedDesignPreset);
        }

        /// <summary>
        /// CBP_Layout.LanguageReloadAnd2DLayoutData: a saved plate or anchor pattern is applied under StandardBasePlate || CustomerDefined...,
        /// and told apart by the editor's message: the plate editor sends BasePlate, the anchor-hole editor of
        /// a non base-mounted design TSP.
        /// </summary>
        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlab", DesignPresets.StandardBasePlate)]
        [InlineData("DefaultValuesforTopOfDeckMember", DesignPresets.CustomerDefinedStandardBasePlate)]
        public void ASavedPatternReachesTheCBPLayoutOfTheOpenedModule(string template, DesignPresets branch)
        {
            ProgramFixture.OpenTemplate(template);
            Assert.Equal(branch, Globals.Default.SelectedDesignPreset);
            Assert.Equal(eActive2DModule.ModuleBasePlate, eActive2DModule.BasePlate);
            Assert.Equal(eActive2DModule.ModuleAnchor, eActive2DModule.TSP);
            Assert.NotEqual(eActive2DModule.ModuleAnchor, eActive2DModule.ModuleBasePlate);
        }

        /// <summary>
        /// The CBP result's tooltips name the governing failure mode by its type name (Tension.cs, Shear.cs): with a
        /// concentric 2000 lb on the slab template's four anchors and 500 lb shear the governing modes parse.
        /// </summary>
        [Fact]
        public void TheSlabResultNamesItsGoverningTensionAndShearModes()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = 2000;
            b.ForceXAxis = 500;
            b.MomentXAxis = b.MomentYAxis = b.MomentZAxis = b.ForceYAxis = 0;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();

            var tension = b.result.Tension;
            var shear = b.result.Shear;
            var tensionModes = new (string Name, object Mode)[] { ("Steel", tension.Steel), ("Breakout", tension.Breakout), ("Pullout", tension.Pullout), ("Blowout", tension.Blowout), ("Bond", tension.Bond), ("BondSustained", tension.BondSustained), ("Split", tension.Split) };
            var governing = tensionModes.Where(m => m.Mode != null).OrderByDescending(m => (double)m.Mode.GetType().GetProperty("DCR").GetValue(m.Mode)).First().Name;
            Assert.Equal(Enum.Parse<TensionTooltip>(governing), tension.TensionTooltip);
            var shearModes = new (string Name, double DCR)[] { ("Steel", shear.Steel.DCR), ("SteelLever", shear.SteelLever.DCR), ("Breakout", shear.Breakout.DCR), ("Pryout", shear.Pryout.DCR) };
            Assert.Equal(Enum.Parse<ShearTooltip>(shearModes.OrderByDescending(m => m.DCR).First().Name), shear.ShearTooltip);
        }
    }
}

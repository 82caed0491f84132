using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The compare button's calls into the business logic, as the calculate-all view model makes them
    /// for a base-mounted design (.32) and a CMU wall (.34).
    /// </summary>
    [Collection("Part010 program")]
    public class CompareAnchorsTests
    {
        /// <summary>
        /// One row of the calculate-all grid: the design's anchor at one of its catalogue embedments.
        /// </summary>
        private static AnchorData Row(AnchorFamily anchor, AnchorSize size, AnchorSizeAdditionalPropertiesForMechanicalAnchors embedment) => new AnchorData
        {
            AnchorFamily = anchor.AnchorFamilyName,
            AnchorFamilyId = anchor.AnchorFamilyID,
            AnchorBrand = anchor.AnchorBrandName,
            AnchorBrandId = anchor.AnchorBrandId,
            AnchorGroupId = anchor.AnchorGroupId,
            AnchorTypeId = anchor.AnchorTypeID,
            AnchorType = anchor.AnchorTypeName,
            ConnectionStyleId = size.ConnectionStyleID,
            MaterialID = embedment.MaterialID,
            AnchorDisplaySize = embedment.AnchorDisplaySize,
            Diameter = embedment.AnchorDiameter,
            Embedment = embedment.EmbedmentNominal.ToString(CultureInfo.CurrentCulture),
            SelectedHnom = embedment.EmbedmentNominal,
            Hef = embedment.EmbedmentEffective,
            MechanicalAdditionalProperties = embedment,
            MechanicalAdditionalPropertiesList = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>(size.AnchorSizeAdditionalPropertiesForMechanicalAnchors),
        };

        [Fact]
        public void EachComparedAnchorOfABaseMountedDesignIsCheckedUnderTheEquipmentsSeismicLoads()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var module = BaseMounted.Instance;
            var b = module._baseMountedBusinessObject;
            b.BMELoadWizard.Active_Seismic = true;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            module.CalculateBaseMounted();
            double liveInteraction = b.result.Interaction.Interact;
            Assert.True(liveInteraction > 1);

            var rows = b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors
                .Where(p => p.MaterialID == b.SelectedAnchorMaterial.MaterialID)
                .Select(p => Row(b.SelectedAnchor, b.SelectedAnchorSize, p)).ToList();
            Assert.True(rows.Count >= 2);
            var results = rows.Select(row =>
            {
                // GeneratePDFforAnchorComparison (.32): a copy of the live design, set up and calculated.
                var setup = new CalculationSetup(ObjectCopier.Clone(b));
                new ComputeAll().Calculate(row, setup.design, setup.force, out CalculationResult result, out Force force);
                return result;
            }).ToList();

            // Every anchor carries the equipment's loads: none is left at the loads panel's zero forces.
            Assert.All(results, r => Assert.True(r.Interaction.Interact > 0));
            Assert.All(rows, r => Assert.NotEqual("0 %", r.OutputValue3));
            // The live anchor's row is the live design: the same critical angle, the same utilisation.
            int live = rows.FindIndex(r => r.SelectedHnom == b.SelectedHnom.Value);
            Assert.Equal(liveInteraction, results[live].Interaction.Interact, 6);
            Assert.Equal($"{System.Math.Round(liveInteraction * 100, 2)} %", rows[live].OutputValue3);
        }

        [Fact]
        public void EachComparedAnchorOfACalculatedCMUWallIsCheckedUnderTheWallsLoads()
        {
            // The masonry test's wall (grouted, cracked, 8 in. closed-end units, one anchor) under 600 lb tension.
            var b = ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWall", 600, -100)._CMUWallBusinessObject;
            double liveTension = b.Result.crResult.Tension.ControllingUtilizationData.Utilization;
            Assert.Equal(3.25, b.SelectedHnom.Value);
            // Pullout governs the 3.25 in. screw anchor: 600 / (0.55 x 2900) = 0.3762.
            Assert.Equal(600 / (0.55 * 2900), liveTension, 6);

            var rows = b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors
                .GroupBy(p => p.EmbedmentNominal).Select(g => Row(b.SelectedAnchor, b.SelectedAnchorSize, g.First())).ToList();
            Assert.True(rows.Count >= 2);
            foreach (var row in rows)
            {
                // GeneratePDFforAnchorComparisonCMUWall (.34): a copy of the calculated wall, the row
                // calculated on it, then mapped onto it for the anchor's report.
                CMUWallBusinessObject copy = ObjectCopier.Clone(b);
                new ComputeAll(copy, new ObservableCollection<AnchorData> { row }, null, new Force());
                var mapped = new Mappings().MapVariables(row, null, copy);
                copy.Result.crResult = mapped.crResult;
                Assert.NotNull(copy.Result.crResult);
            }

            // The rows show the tension utilisation as the grid does.
            Assert.Equal($"{System.Math.Round(liveTension * 100, 2)} %", rows.Single(r => r.SelectedHnom == 3.25).OutputValue1);
            Assert.Equal("37.62 %", rows.Single(r => r.SelectedHnom == 3.25).OutputValue1);
            // At 4 in. the pullout strength is 3800 lb: 600 / (0.55 x 3800) = 0.2871.
            Assert.Equal("28.71 %", rows.Single(r => r.SelectedHnom == 4).OutputValue1);
        }

        [Fact]
        public void ComparingTwoCatalogueAnchorsOfATopOfDeckDesignGivesEachItsSingleDesign()
        {
            // The top-of-deck template (four anchors at 6 in., f'c 4000 psi cracked) under N 2000 lb and V 600 lb.
            ProgramFixture.OpenTemplate("DefaultValuesforTopOfDeckMember");
            var b = RectangularSlab.Instance._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = 2000;
            b.ForceXAxis = 600;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            RectangularSlab.Instance.CalculateRectangularSlab();

            // The compare button compares only when a checked row is of the program's own brand (OnCompareClick).
            var rows = ProgramFixture.CalculateAll().AnchorSize;
            Assert.All(rows, r => Assert.Equal("BRATERIO", r.AnchorBrand));
            var wedge = new ComputeAll().CalculateCompareAnchorData(rows.Single(r => r.AnchorFamilyId == 101 && r.AnchorDisplaySize == "1/2" && r.Embedment == "2.75"));
            var screw = new ComputeAll().CalculateCompareAnchorData(rows.Single(r => r.AnchorFamilyId == 102 && r.AnchorDisplaySize == "1/2" && r.Embedment == "3.25"));

            // The wedge at 2.75 in. is the template's anchor: its row is the live design (by hand in CalculateAllTests).
            Assert.Equal(System.Math.Round(b.result.Tension.DCR * 100, 2), wedge.TensionUtilizitaion);
            Assert.Equal(System.Math.Round(b.result.Shear.DCR * 100, 2), wedge.ShearUtilizitaion);
            // The screw at 3.25 in. (hef 2.5 in., category 2): Ncbg = 17 x sqrt(4000) x 2.5^1.5 x 13.5^2 / (9 x 2.5^2) = 13,770.0 lb
            // (phi 0.55); brittle steel in shear, 150 lb an anchor over 0.60 x 6,150 lb.
            Assert.Equal(System.Math.Round(100 * 2000 / (0.55 * 13770.0), 2), screw.TensionUtilizitaion);
            Assert.Equal(System.Math.Round(100 * 150 / (0.60 * 6150), 2), screw.ShearUtilizitaion);
        }
    }
}

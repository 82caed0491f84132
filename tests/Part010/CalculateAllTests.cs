using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using Xunit;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using Rows = DALRONO.TORMEREX.UIPresentation.ExtensionMethods;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class CalculateAllTests
    {
        /// <summary>
        /// One row of the calculate-all grid: the slab's anchor at one of its catalogue embedments.
        /// </summary>
        private static AnchorData Row(AnchorSizeAdditionalPropertiesForMechanicalAnchors embedment)
        {
            var b = RectangularSlab.Instance._rectangularSlabBusinessObject;
            return new AnchorData
            {
                AnchorFamily = b.SelectedAnchor.AnchorFamilyName,
                AnchorFamilyId = b.SelectedAnchor.AnchorFamilyID,
                AnchorBrand = b.SelectedAnchor.AnchorBrandName,
                AnchorBrandId = b.SelectedAnchor.AnchorBrandId,
                AnchorGroupId = b.SelectedAnchor.AnchorGroupId,
                AnchorTypeId = b.SelectedAnchor.AnchorTypeID,
                AnchorType = b.SelectedAnchor.AnchorTypeName,
                ConnectionStyleId = b.SelectedAnchorSize.ConnectionStyleID,
                MaterialID = embedment.MaterialID,
                AnchorDisplaySize = embedment.AnchorDisplaySize,
                Diameter = embedment.AnchorDiameter,
                Embedment = embedment.EmbedmentNominal.ToString(CultureInfo.CurrentCulture),
                SelectedHnom = embedment.EmbedmentNominal,
                Hef = embedment.EmbedmentEffective,
                MechanicalAdditionalProperties = embedment,
                MechanicalAdditionalPropertiesList = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> { embedment },
            };
        }

        [Fact]
        public void CompareRanksTheDeeperEmbedmentOfASlabAnchorFirstAndLeavesTheDesignAsItWas()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = 2000;
            b.ForceXAxis = 500;
            b.MomentXAxis = b.MomentYAxis = b.MomentZAxis = b.ForceYAxis = 0;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            double designHnom = b.SelectedHnom.Value;
            double designTension = b.result.Tension.DCR;

            var embedments = b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.OrderBy(p => p.EmbedmentEffective).ToList();
            Assert.True(embedments.Count >= 2);
            var rows = embedments.Select(Row).ToList();
            var compared = rows.Select(r => new ComputeAll().CalculateComapreAnchorForCBPAndCIVDM(r)).ToList();

            Assert.All(compared, c => Assert.True(c.TensionUtilizitaion > 0 && c.ShearUtilizitaion > 0));
            Assert.All(compared.Zip(rows), p => Assert.Same(p.Second, p.First.AnchorData));
            // Each row carries the utilisations it was calculated with, as the grid shows them.
            Assert.All(compared, c => Assert.Equal($"{c.TensionUtilizitaion} %", c.AnchorData.OutputValue1));
            Assert.Equal(embedments.Select(e => e.EmbedmentEffective), compared.Select(c => c.EffectiveEmbedment));
            // A deeper anchor has a larger breakout cone: it carries the same load at a lower
            // utilisation, so ranking by the combined utilisation puts it first.
            var ranked = compared.OrderBy(c => c.CombinationUtilizitaion).ToList();
            Assert.Equal(compared.Last(), ranked.First());
            Assert.True(compared.Last().TensionUtilizitaion < compared.First().TensionUtilizitaion);
            // The comparison runs on copies: the live design keeps its anchor and its result.
            Assert.Equal(designHnom, b.SelectedHnom.Value);
            Assert.Equal(designTension, b.result.Tension.DCR);
        }

        [Theory]
        // The EN 1992-4 slab template, metric and US (calculate all reads its anchors from the DM tree), and the metric ACI one,
        // each with its template anchor's utilisations by hand. EN 1992-4 (7.1), the 1/2 in. screw at hef 63.5 mm, no edges:
        // NRk,c = 7.1 sqrt(28) 63.5^1.5 x 3.24 x 0.8175 = 50.354 kN: 4.4482 / (50.354 / 1.5) = 13.25 %; (7.35) steel in shear
        // 0.556 / (27.357 / 1.5) = 3.05 %. The US twin (fck 4000 psi = 27.579 MPa, k1 17 = 7.114): NRk,c = 50.074 kN, 13.33 %;
        // 125 / (6150 / 1.5) = 3.05 %. ACI 318M-19, the 1/2 in. wedge at hef 57.15 mm: Ncbg = 7.1 sqrt(28) 57.15^1.5 x 323.85^2 /
        // (9 x 57.15^2) = 57.913 kN: 4.4482 / (0.65 x 57.913) = 11.82 %; pry-out 2.2241 / (0.70 x 57.913) = 5.49 %.
        // And the 3/8 in. screw at hef 46.99 mm, where the pull-out takes the concrete's factor (f'c / 17.24 MPa)^0.5 = 1.2745:
        // EN cone: the anchors 152.4 mm apart, beyond scr,N = 140.97 mm, so Ac,N = 4 A0c,N: 7.1 sqrt(28) 46.99^1.5 x 4 x 0.735 =
        // 35.58 kN: 4.4482 / 23.72 = 18.75 % (the pull-out, 8.007 x 1.2745 / 1.5 = 6.80 kN, 16.35 %, does not govern); US twin
        // 18.86 %; ACI 17.6.3, category 2:
        // 1.11 / (0.55 x 8.007 x 1.2745 = 5.62) = 19.75 %.
        [InlineData("DefaultValuesforCENRectangularSlabMetric", 2, 3, "EN 1992-4:2018", 13.25, 3.05, 18.75)]
        [InlineData("DefaultValuesforCENRectangularSlab", 1, 3, "EN 1992-4:2018", 13.33, 3.05, 18.86)]
        [InlineData("DefaultValuesforCBPRectangularSlabMetric", 2, 40, "ACI 318-19", 11.82, 5.49, 19.75)]
        public void CalculateAllOfAnEnOrAMetricDesignListsTheCatalogueAnchorsAndTheTemplateAnchorsRowIsTheSingleDesign(string template, int unit, int method, string methodName, double tension, double shear, double shallowScrewTension)
        {
            ProgramFixture.OpenTemplate(template, unit, method, methodName);
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            Assert.Equal(tension, Math.Round(b.result.Tension.DCR * 100, 2));
            Assert.Equal(shear, Math.Round(b.result.Shear.DCR * 100, 2));

            var vm = ProgramFixture.CalculateAll();
            vm.LoadNVIValues().Wait();

            // The catalogue's two anchors, two sizes each, at two embedments each.
            var rows = vm.AnchorSize;
            Assert.Equal(8, rows.Count);
            Assert.All(rows.GroupBy(r => (r.AnchorFamilyId, r.AnchorDisplaySize)), g => Assert.Equal(2, g.Count()));
            Assert.Equal(new[] { 101, 102 }, rows.Select(r => r.AnchorFamilyId).Distinct());
            // The template anchor's row, in the design's units, is its single design.
            var own = rows.Single(r => r.AnchorFamilyId == b.SelectedAnchor.AnchorFamilyID && r.AnchorDisplaySize == b.SelectedAnchorSize.AnchorDisplaySize
                && double.Parse(r.Embedment) == b.SelectedHnom.Value);
            Assert.Equal(b.SelectedAnchorSize.AnchorDiameter, own.Diameter);
            Assert.Equal(LocalizedText.Valid, own.IsValidAnchor);
            Assert.Equal(new[] { $"{tension} %", $"{shear} %", $"{Math.Round(b.result.Interaction.Interact * 100, 2)} %" }, new[] { own.OutputValue1, own.OutputValue2, own.OutputValue3 });
            var shallowScrew = rows.Where(r => r.AnchorFamilyId == 102 && r.AnchorDisplaySize == "3/8").OrderBy(r => double.Parse(r.Embedment)).First();
            Assert.Equal($"{shallowScrewTension} %", shallowScrew.OutputValue1);
        }

        [Theory]
        // Top of deck: the template's 1/2 in. wedge at hnom 2.75 in. (hef 2.25 in., category 1), four anchors at 6 in.,
        // f'c 4000 psi cracked, N 2000 lb, V 600 lb. ACI 318-19 17.6.2: Nb = 17 x sqrt(4000) x 2.25^1.5 = 3,628.6 lb,
        // ANc / ANco = 12.75^2 / (9 x 2.25^2), Ncbg = 12,946.9 lb (phi 0.65); pryout kcp 1 x Ncbg (phi 0.70).
        [InlineData("DefaultValuesforTopOfDeckMember", 2000, 600, 2000 / (0.65 * 12946.9), 600 / (0.70 * 12946.9))]
        // Soffit, lower flute: the template's 3/8 in. screw at hnom 2.5 in. (category 2), N 800 lb, V 300 lb: pullout
        // 800 / (0.55 x 1800 x sqrt(4000 / 2500)), brittle steel in shear 300 / (0.60 x 4120).
        [InlineData("DefaultValuesforSoffitOfDeckMember", 800, 300, 800 / (0.55 * 1800 * 1.26491106), 300 / (0.60 * 4120))]
        public void CalculateAllOfADeckDesignListsTheCatalogueAnchorsAndTheTemplateAnchorsRowIsTheSingleDesign(string template, double n, double v, double tension, double shear)
        {
            ProgramFixture.OpenTemplate(template);
            bool soffit = Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember;
            dynamic b = soffit ? SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject : RectangularSlab.Instance._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = n;
            b.ForceXAxis = v;
            b.ForceYAxis = 0;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            if (soffit)
            {
                SoffitOfDeckMember.Instance.CalculateSODM("ForceZAxis", n);
            }
            else
            {
                RectangularSlab.Instance.CalculateRectangularSlab();
            }
            Assert.Equal(tension, (double)b.result.Tension.DCR, 4);
            Assert.Equal(shear, (double)b.result.Shear.DCR, 4);

            var vm = ProgramFixture.CalculateAll();
            vm.LoadNVIValues().Wait();

            // The catalogue's two anchors, two sizes each, at two embedments each.
            var rows = vm.AnchorSize;
            Assert.Equal(8, rows.Count);
            var own = rows.Single(r => r.AnchorFamilyId == (int)b.SelectedAnchor.AnchorFamilyID && r.AnchorDisplaySize == (string)b.SelectedAnchorSize.AnchorDisplaySize
                && double.Parse(r.Embedment) == (double)b.SelectedHnom.Value);
            Assert.Equal((string)b.SelectedAnchor.AnchorFamilyName, own.AnchorFamily);
            Assert.Equal($"{Math.Round(tension * 100, 2)} %", own.OutputValue1);
            Assert.Equal($"{Math.Round(shear * 100, 2)} %", own.OutputValue2);
            // A row whose hmin exceeds the member is invalid and its design says so, with both thicknesses.
            double thickness = b.BaseMaterialThickness;
            foreach (var row in rows)
            {
                double hmin = row.MechanicalAdditionalProperties.Hmin;
                Assert.Equal(hmin > thickness ? LocalizedText.Invalid : LocalizedText.Valid, row.IsValidAnchor);
                var setup = new CalculationSetup(b);
                var design = new ComputeAll().Calculate(row, setup.design, setup.force, out _, out _);
                Assert.Equal(hmin > thickness, design.ErrorsParametersList.TryGetValue("BaseMaterialThicknessErrorMessageCBP", out var reason));
                if (hmin > thickness)
                {
                    Assert.Equal(new[] { thickness.ToString(), hmin.ToString() }, reason);
                }
            }
        }

        [Fact]
        // The metric CMU wall template's 1/2 in. screw at hnom 82.55 mm (grouted, cracked), Fz 4 kN out of the wall, Fy -2.2 kN
        // and Fx 1.3 kN in it. AC058 pullout, category 2 (phi 0.55), Np,cr 2900 lb = 12.9 kN: 4 / (0.55 x 12.9) = 56.38 %;
        // crushing (3.3.2.24, phi 0.5), 1750 (1500 psi x 0.131 in2)^0.25 = 6552 lb = 29.145 kN: sqrt(2.2^2 + 1.3^2) / (0.5 x 29.145)
        // = 17.54 %. The same screw at 101.6 mm, Np,cr 3800 lb = 16.903 kN: 4 / (0.55 x 16.903) = 43.03 %.
        public void CalculateAllOfAMetricCmuWallTakesTheCatalogueInItsUnitsAndTheTemplateAnchorsRowIsTheSingleDesign()
        {
            var wall = ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWallMetric", 4, -2.2, 2);
            var b = wall._CMUWallBusinessObject;
            b.LoadFx = 1.3;
            wall.CalculateCMUWall();
            Assert.Equal(56.38, Math.Round(b.Result.crResult.Tension.ControllingUtilizationData.Utilization * 100, 2));
            Assert.Equal(17.54, Math.Round(b.Result.crResult.Shear.ControllingUtilizationData.Utilization * 100, 2));

            var vm = ProgramFixture.CalculateAll();
            vm.LoadMasonryNVIValues().Wait();

            var own = vm.AnchorSize.Single(r => r.AnchorFamilyId == b.SelectedAnchor.AnchorFamilyID && r.AnchorDisplaySize == b.SelectedAnchorSize.AnchorDisplaySize
                && double.Parse(r.Embedment) == b.SelectedHnom.Value);
            Assert.Equal(b.SelectedAnchorSize.AnchorDiameter, own.Diameter);
            Assert.Equal(new[] { "56.38 %", "17.54 %" }, new[] { own.OutputValue1, own.OutputValue2 });
            Assert.Equal("43.03 %", vm.AnchorSize.Single(r => r.AnchorFamilyId == 102 && r.AnchorDisplaySize == "1/2" && r.Embedment == "101.6").OutputValue1);
        }

        /// <summary>The metric soffit template on a 127 mm topping, N 4 kN, V 1.3 kN, ready to calculate.</summary>
        private static (SoffitOfDeckMember, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers.SoffitOfDeckMemberBusinessObject) MetricSoffitOn127mm()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforSoffitOfDeckMemberMetric", 2);
            var member = SoffitOfDeckMember.Instance;
            var b = member._soffitOfDeckMemberBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.BaseMaterialThickness = 127;
            b.ForceZAxis = 4;
            b.ForceXAxis = 1.3;
            b.ForceYAxis = 0;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            return (member, b);
        }

        [Fact]
        // The metric soffit template (lower flute, f'c 28 MPa cracked) on a 127 mm topping, N 4 kN, V 1.3 kN. The rows' embedments are
        // converted from in. (92.075 mm), the soffit table's are 92.07 mm. The 1/2 in. wedge at 111.125 mm needs hmin 152.4 mm. The
        // 3/8 in. wedge at 92.07 mm (hmin 127 mm; category 1, Np,cr 17.348 kN; ductile, Vsa 13.567 kN), ACI 318-19 17.6.3:
        // 4 / (0.65 x 17.348 x sqrt(28 / 17.2)) = 27.80 %; 17.7.1: 1.3 / (0.65 x 13.567) = 14.74 %.
        public void CalculateAllOfAMetricSoffitCalculatesEachRowsOwnAnchorOrSaysWhyItCannot()
        {
            var (member, b) = MetricSoffitOn127mm();
            member.CalculateSODM(nameof(b.ForceZAxis), 4.0);
            var vm = ProgramFixture.CalculateAll();
            vm.LoadNVIValues().Wait();
            AnchorData Deepest(string size) => vm.AnchorSize.Where(r => r.AnchorFamilyId == 101 && r.AnchorDisplaySize == size).OrderBy(r => double.Parse(r.Embedment)).Last();

            var setup = new CalculationSetup(b);
            Assert.Equal(LocalizedText.Invalid, Deepest("1/2").IsValidAnchor);
            Assert.Equal(new[] { "127", "152.4" }, new ComputeAll().Calculate(Deepest("1/2"), setup.design, setup.force, out _, out _).ErrorsParametersList["BaseMaterialThicknessErrorMessageCBP"]);

            // The 3/8 in. wedge's own single design, its soffit rows as the anchor selector loads them.
            var rows = Rows.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>(ServiceLocator.GetRequiredService<IAnchorRepository>()
                .LoadAdditionalPropertiesForMechanicalAnchorsSODM<LoadAdditionalPropertiesForMechanicalAnchorsSODMUnitView>(101, 1, 1, 11, "3/8", 2));
            b.SelectedAnchor.AnchorFamilyID = 101;
            b.SelectedAnchor.AnchorTypeID = 1;
            b.SelectedAnchorSize.AnchorDiameter = 9.525;
            b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors = rows;
            b.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = rows.Single(p => p.EmbedmentNominal == 92.07);
            b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom { Name = "92.07", Value = 92.07 };
            b.Hef = 76.2;
            member.CalculateSODM(nameof(b.ForceZAxis), 4.0);
            Assert.Equal(27.80, Math.Round(b.result.Tension.DCR * 100, 2));
            Assert.Equal(14.74, Math.Round(b.result.Shear.DCR * 100, 2));
            Assert.Equal(new[] { "27.8 %", "14.74 %" }, new[] { Deepest("3/8").OutputValue1, Deepest("3/8").OutputValue2 });
        }

        [Fact]
        // The metric soffit template (N 4 kN, V 1.3 kN, 127 mm topping) with its anchor in the upper flute. The soffit table holds
        // rows for the lower flute only (hole location 4): no anchor has a strength there, the single design says so and gives none.
        public void CalculateAllAndCompareOfASoffitInTheUpperFluteGiveNoAnchorTheLowerFlutesStrength()
        {
            var (member, b) = MetricSoffitOn127mm();
            b.SelectedLocation = DALRONO.TORMEREX.BusinessLogic.Models.Location.GetLocations(Globals.Default.SelectedDesignPreset).Single(l => l.Value == 5);
            member.CalculateSODM(nameof(b.ForceZAxis), 4.0);
            Assert.Equal(new[] { "DeckLocationErrorMessageForSODM" }, b.design.Errorskeys);
            Assert.Equal(0, b.result.Tension.DCR);

            var vm = ProgramFixture.CalculateAll();
            vm.LoadNVIValues().Wait();
            Assert.Equal(8, vm.AnchorSize.Count);
            Assert.All(vm.AnchorSize, r => Assert.Equal(new[] { LocalizedText.Invalid, "0 %", "0 %" }, new[] { r.IsValidAnchor, r.OutputValue1, r.OutputValue2 }));
            // The soffit comparison (.28) stops at such an anchor: no deck properties, hmin 0, Invalid.
            var compared = new ComputeAll().CalculateCompareAnchorData(vm.AnchorSize[0]);
            Assert.False(compared.IsDesignValid);
            Assert.True(compared.AnchorData.MechanicalAdditionalProperties == null && compared.AnchorData.Hmin == 0);
        }
    }
}

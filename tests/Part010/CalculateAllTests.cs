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

        [Fact]
        // A mechanical row of a size the catalogue lacks finds no embedment row; the slab's own anchor after it still gets its catalogue values.
        public void CalculateAllFillsTheMechanicalRowsAfterARowTheCatalogueLacks()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var b = RectangularSlab.Instance._rectangularSlabBusinessObject;
            var embedment = b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.OrderBy(p => p.EmbedmentEffective).First();
            var (lacking, own) = (Row(embedment), Row(embedment));
            lacking.AnchorDisplaySize = "7/8";
            own.Hef = own.Hmin = 0;
            ProgramFixture.CalculateAll().GetAdditionalValuesForMechanical(new ObservableCollection<AnchorData> { lacking, own });
            Assert.Equal((embedment.EmbedmentEffective, embedment.Hmin), (own.Hef, own.Hmin));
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

            // The catalogue's two mechanical anchors, two sizes each, at two embedments each.
            var rows = vm.AnchorSize.Where(r => r.AnchorGroupId == 1).ToList();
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

        /// <summary>The slab or equipment template opened and calculated after the change, ready for calculate all.</summary>
        private static dynamic Calculated(string template, int unit, int method, string name, Action<dynamic> change)
        {
            ProgramFixture.OpenTemplate(template, unit, method, name);
            bool equipment = Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted;
            dynamic b = equipment ? DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject : RectangularSlab.Instance._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            change(b);
            b.CanCalculate = b.IsDataPopulationComplete = true;
            if (equipment) DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance.CalculateBaseMounted();
            else
            {
                b.IsFirstLoad = false;
                RectangularSlab.Instance.CalculateRectangularSlab();
            }
            return b;
        }

        /// <summary>The calculated calculate-all rows; the row of the anchor named shows the single design's utilisations.</summary>
        private static (AnchorData Own, ObservableCollection<AnchorData> Rows) OwnRow(object design, int family, string size)
        {
            dynamic b = design;
            var vm = ProgramFixture.CalculateAll();
            vm.LoadNVIValues().Wait();
            var own = vm.AnchorSize.Single(r => r.AnchorFamilyId == family && r.AnchorDisplaySize == size);
            Assert.Equal(new[] { $"{Math.Round((double)b.result.Tension.DCR * 100, 2)} %", $"{Math.Round((double)b.result.Shear.DCR * 100, 2)} %", $"{Math.Round((double)b.result.Interaction.Interact * 100, 2)} %" },
                new[] { own.OutputValue1, own.OutputValue2, own.OutputValue3 });
            return (own, vm.AnchorSize);
        }

        [Fact]
        // The ACI 318-19 slab template (four anchors at +-3 in., f'c 4000 psi cracked, 8 in., no edges) with the 3/8 in. PBM-E500 rod at its
        // hef,min 2.375 in. (the first of its embedment list, the row's embedment), N 2000 lb, V 500 lb. 17.6.5: tau_cr = 1050 x (4000 / 2500)^0.5
        // = 1,328.16 psi, tau_uncr 1850 x 1.2649 = 2,340.09 psi, cNa = 10 x 0.375 x (2,340.09 / 1100)^0.5 = 5.4697 in., ANa / ANao = (6 + 10.939)^2 /
        // 10.939^2 = 2.3977, Nba = 1,328.16 x pi x 0.375 x 2.375 = 3,716.2 lb: Na = 8,910.7 lb, 2000 / (0.65 x 8,910.7) = 34.53 %; 17.7.3 pry-out
        // (kcp 1, Na below Ncbg 13,353.8 lb): 500 / (0.70 x 8,910.7) = 8.02 %. The other rows take their own catalogue rows: PBM-H300 3/8 in.
        // (950 / 1600 psi): tau_cr 1,201.67 psi, cNa 5.0867 in., ANa / ANao = 16.173^2 / 10.173^2 = 2.5275, Nba 3,362.3 lb: 2000 / (0.65 x 8,498.3)
        // = 36.21 %; PBM-E500 1/2 in. at 2.75 in.: cNa 7.2929 in., ANa / ANao = 20.586^2 / 14.586^2 = 1.9919, Nba = 1,328.16 x pi x 0.5 x 2.75 =
        // 5,737.3 lb: 2000 / (0.65 x 11,428.2) = 26.92 %.
        public void CalculateAllListsASlabsAdhesiveWhoseRowIsItsSingleDesignToCompareAndSetActive()
        {
            var b = Calculated("DefaultValuesforCBPRectangularSlab", 1, 40, "ACI 318-19", s => { EnConcreteConeTests.SelectAdhesive(s, 2.375); s.ForceZAxis = 2000; s.ForceXAxis = 500; });
            Assert.Equal(34.53, Math.Round((double)b.result.Tension.DCR * 100, 2));
            Assert.Equal(8.02, Math.Round((double)b.result.Shear.DCR * 100, 2));
            var (own, rows) = OwnRow((object)b, 201, "3/8");
            Assert.Equal("2.375", own.Embedment);
            Assert.Equal(new[] { "36.21 %", "26.92 %" }, new[] { rows.Single(r => r.AnchorFamilyId == 202 && r.AnchorDisplaySize == "3/8").OutputValue1, rows.Single(r => r.AnchorFamilyId == 201 && r.AnchorDisplaySize == "1/2").OutputValue1 });
            Assert.Equal(34.53, new ComputeAll().CalculateCompareAnchorData(own).TensionUtilizitaion);

            // Set active (OnCtxMenuClicked, whose message boxes WPF cannot show here) hands the anchor panel the row's insert family,
            // size, steel and embedment, by which the panel picks them: the single design's, the embedment the first of its list.
            Assert.Equal((b.SelectedInsertFamilyType.InsertFamilyId, b.SelectedInsertSize.DisplayNominalDiameter, b.SelectedInsertMaterialType.MaterialSteelID, (double)b.SelectedHnom.Value),
                (own.InsertFamilyId, own.AnchorDisplaySize, own.MaterialID, double.Parse(own.Embedment)));
        }

        [Fact]
        // The metric EN 1992-4 slab template (anchors 152.4 mm apart) in uncracked concrete, fck 50 MPa, h 250 mm, with the same rod at its
        // hef,min 60.32 mm (the row: 2.375 in., 60.325 mm), N 30 kN, V 6 kN. Table 7.1 steel: NRk,s = 50 mm2 x 399.9 MPa = 19.995 kN, gamma_Ms
        // = 1.2 x 399.9 / 248.2 = 1.9334: 7.5 / 10.342 = 72.52 %; (7.35) VRk,s = 0.6 x 19.995 = 11.997 kN, gamma_Ms,V = 1.6112: 1.5 / 7.446 = 20.14 %.
        // Table 7.3, concrete: (7.2) N0Rk,c = 10.0 (the product's k_ucr) x sqrt(50) x 60.32^1.5 = 33.13 kN, Ac,N / A0c,N = 333.36^2 / 180.96^2 = 3.3936,
        // psi_re,N 0.8016: NRk,c = 90.12 kN / (1.5 x 1.2) = 50.06 kN, 30 / 50.06 = 0.5992; pry-out 2 x 90.12 / 1.5 = 120.2 kN, 1.5 / 120.2 = 0.0125:
        // 0.5992^1.5 + 0.0125^1.5 = 46.52 %.
        public void CalculateAllOfAMetricEnSlabListsItsAdhesiveWhoseRowIsItsSingleDesign()
        {
            var b = Calculated("DefaultValuesforCENRectangularSlabMetric", 2, 3, "EN 1992-4:2018", s =>
            {
                EnConcreteConeTests.SelectAdhesive(s, 60.32);
                s.BaseMaterialStrength = 50;
                s.BaseMaterialThickness = 250;
                s.ForceZAxis = 30;
                s.ForceXAxis = 6;
                s.SelectedState = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State.GetStates(false).Single(t => t.Value == "2");
            });
            Assert.Equal(new[] { 72.52, 20.14, 46.52 }, new double[] { b.result.Tension.DCR, b.result.Shear.DCR, b.result.Interaction.Interact }.Select(d => Math.Round(d * 100, 2)));
            OwnRow((object)b, 201, "3/8");
        }

        [Fact]
        // The base-mounted template (ACI 318-14; 2000 lb at its CG 24 in. up, Sds 1.96: Fp 1176 lb, Fz -1016 lb, anchors at +-1.5 in.) on a 10 in. slab
        // with the 1/2 in. headed bolt at hnom 6 in. (the cast-in bolt family 20). The corner anchor at 45 degrees: -1016 / 4 + 1176 x 24 / (2 x 1.5 x
        // sqrt 2) = 6,398.5 lb; 17.6.3 pull-out 0.70 x 8 x 0.291 x 4000 = 6,518.4 lb: 98.16 %; shear 1176 / 4 = 294 lb against 0.65 x 0.6 x 0.1419
        // x 75,000 = 4,150.6 lb: 7.08 %, at most 0.2 so the interaction is the tension's.
        public void CalculateAllOfABaseMountedDesignListsItsHeadedBoltWhoseRowIsItsSingleDesign()
        {
            var b = Calculated("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14", s =>
            {
                s.BMELoadWizard.Active_Seismic = true;
                s.BaseMaterialThickness = 10;
                var bolt = Utilities.ToObservableCollectionFromList<GetCIPBoltsForCBPView, DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily>(ServiceLocator.GetRequiredService<IAnchorRepository>().GetCIPBoltsForCBP(AnchorTypes.CIPConcreteBolt, 1, 2)).Single(f => f.AnchorFamilyID == 20);
                var family = new InsertFamilyType { InsertFamilyId = 9 };
                var size = InsertSize.LoadAllInsertInsertSizesForCIPB(9, 20, 3).Single(z => z.DisplayNominalDiameter == "1/2");
                var material = InsertMaterialType.LoadAllInsertMaterialTypeForCIPB(9, size.OriginalDiameter, 3, 20).Single();
                size.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = InsertSize.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(bolt, size, material, family).Single();
                (s.SelectedAnchor, s.SelectedInsertFamilyType, s.SelectedInsertSize, s.SelectedInsertMaterialType) = (bolt, family, size, material);
                (s.SelectedAnchorSize, s.SelectedAnchorMaterial) = (null, null);
                s.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom { Name = "6", Value = 6 };
                s.Hef = 6;
            });
            Assert.Equal(new[] { 98.16, 7.08, 98.16 }, new double[] { b.result.Tension.DCR, b.result.Shear.DCR, b.result.Interaction.Interact }.Select(d => Math.Round(d * 100, 2)));
            Assert.Equal("6", OwnRow((object)b, 20, "1/2").Own.Embedment);
        }

        [Fact]
        // The top-of-deck design of the slab tests with the headed bolt its cast-in list offers (1/2 in., hef 6 in.; 9 in. topping, f'c 4000 psi
        // cracked, anchors at (+-4, +-3) in., an edge 5 in. beyond the +x anchors), N 3000 lb, Vx 600 lb. 17.6.2: Ncbg = 31,507.15 lb, 3000 /
        // (0.70 x 31,507.15) = 13.60 % (pull-out 4 x 9,312 lb, steel 4 x 10,642.5 lb higher); 17.7.2, the front pair's half: 300 / (0.70 x 7,427.0)
        // = 5.77 %, at most 0.2 so the interaction is the tension's.
        public void CalculateAllOfATopOfDeckListsItsHeadedBoltWhoseRowIsItsSingleDesign()
        {
            var b = Calculated("DefaultValuesforTopOfDeckMember", 1, 40, "ACI 318-19", s =>
            {
                var bolts = ServiceLocator.GetRequiredService<IAnchorRepository>().GETCIPBoltsForCBPTODM(AnchorTypes.CIP, (int)s.SelectedMethod.Value, 40, Globals.Default.DesignType, Globals.Default.BaseMaterialId, Globals.Default.CurrentCulture);
                SlabHandCheckTests.PickHeadedBolt(s, Utilities.ToObservableCollectionFromList<GETCIPBoltsForCBPTODMView, DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily>(bolts).Single());
                s.BaseMaterialThickness = 9;
                ((DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject)s).PlateAndAnchorData.holeData.listAnchorPoints.ForEach(p => p.X = Math.Sign(p.X) * 4);
                s.EdgeCxPlus = "5";
                (s.ForceZAxis, s.ForceXAxis, s.ForceYAxis, s.MomentXAxis, s.MomentYAxis, s.MomentZAxis) = (3000, 600, 0, 0, 0, 0);
            });
            Assert.Equal(new[] { 13.60, 5.77, 13.60 }, new double[] { b.result.Tension.DCR, b.result.Shear.DCR, b.result.Interaction.Interact }.Select(d => Math.Round(d * 100, 2)));
            Assert.Equal("6", OwnRow((object)b, 20, "1/2").Own.Embedment);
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

            // The catalogue's two mechanical anchors, two sizes each, at two embedments each (top of deck lists the headed bolt too).
            var rows = vm.AnchorSize.Where(r => r.AnchorGroupId == 1).ToList();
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

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        // The masonry tests' wall (grouted, cracked, f'm 1500 psi) with PBM-E500 1/2 in. picked as the masonry selectors pick it, at its
        // hef,min 2.75 in. (69.85 mm; the first of its embedment list, the row's embedment), 24 in. from every edge, N 400 lb, V 500 lb (1.7793,
        // 2.2241 kN). Bond: Nba = 368 x pi x 0.5 x 2.75 = 1,589.65 lb; sustained, 0.55 phi Nba: 400 / (0.55 x 0.65 x 1,589.65) = 70.39 %
        // (bond 0.3871, breakout 400 / (0.65 x 17 x 1500^0.5 x 2.75^1.5 = 3,002.6) = 0.2050, steel 400 / (0.75 x 8,230.2) = 0.0648); pry-out
        // kcp 2 on Na: 500 / (0.70 x 2 x 1,589.65) = 22.47 % (steel 0.1558, crushing 0.1496); (0.7039 + 0.2247) / 1.2 = 77.38 %. The PBM-H300
        // 3/8 in. row takes its own catalogue row: Nba = 332 x pi x 0.375 x 2.375 = 928.93 lb: 400 / (0.55 x 0.65 x 928.93) = 120.45 %,
        // kcp 1 (hef below 2.5 in.): 500 / (0.70 x 928.93) = 76.89 %, (1.2045 + 0.7689) / 1.2 = 164.45 % (metric: 2.289 MPa x pi x 9.525 x 60.325
        // = 4.132 kN). hmin = hef + 1.25 in. = 4 in. (101.6 mm).
        public void CalculateAllOfACmuWallListsItsAdhesiveWhoseRowIsItsSingleDesignToCompareAndSetActive(int unit)
        {
            double k = unit == 1 ? 1 : 25.4;
            var (wall, catalogue) = MasonryTests.WallWithPbmE500(unit, 400);
            var b = wall._CMUWallBusinessObject;
            var anchors = ServiceLocator.GetRequiredService<IAnchorRepository>();
            b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom { Value = Utilities.GetMasonryRangeOfValues(catalogue.HefMin, catalogue.HefMax)[0] };
            wall.CalculateCMUWall();
            var r = b.Result.crResult;
            var single = new[] { r.Tension.ControllingUtilizationData.Utilization, r.Shear.ControllingUtilizationData.Utilization, r.Utlizations[FailureModeType.I_Combination].Utilization }.Select(u => Math.Round(u * 100, 2));
            Assert.Equal(new[] { 70.39, 22.47, 77.38 }, single);

            var vm = ProgramFixture.CalculateAll();
            vm.LoadMasonryNVIValues().Wait();
            var own = vm.AnchorSize.Single(x => x.AnchorFamilyId == 201 && x.AnchorDisplaySize == "1/2");
            Assert.Equal(single.Select(u => $"{u} %"), new[] { own.OutputValue1, own.OutputValue2, own.OutputValue3 });
            Assert.Equal(LocalizedText.Valid, own.IsValidAnchor);
            // The wall takes the calculation row in its units.
            Assert.Equal(4 * k, b.Hmin, 6);
            var other = vm.AnchorSize.Single(x => x.AnchorFamilyId == 202 && x.AnchorDisplaySize == "3/8");
            Assert.Equal(new[] { "120.45 %", "76.89 %", "164.45 %" }, new[] { other.OutputValue1, other.OutputValue2, other.OutputValue3 });
            // A mechanical row is its single design as well: PBM-S3 1/2 in. at 3.25 in. (82.55 mm), pullout 400 / (0.55 x 2900) = 25.08 %,
            // crushing 500 / (0.5 x 1750 (1500 x 0.131)^0.25 = 6,552) = 15.26 %.
            var screw = vm.AnchorSize.Single(x => x.AnchorFamilyId == 102 && x.AnchorDisplaySize == "1/2" && double.Parse(x.Embedment) == 3.25 * k);
            Assert.Equal(new[] { "25.08 %", "15.26 %" }, new[] { screw.OutputValue1, screw.OutputValue2 });

            // Compare (GeneratePDFforAnchorComparisonCMUWall, which WPF cannot run here) reports the row's utilisations with the catalogue
            // row of the wall's hole condition (an adhesive without one is left out), in the design's units: cmin 1.75 in., hmin = hef + 1.25 in.
            var compared = own.AdhesiveAdditionalPropertiesList.First(x => x.HoleConditionID == b.SelectedBoreholeMoistureLevel.Value);
            Assert.Equal(1.75 * k, compared.EdgeMin, 6);
            Assert.Equal(4 * k, DALRONO.TORMEREX.DataAccess.Helper.Utility.Calc_Hmins_ADH_Masonry(compared.DrillBitID, double.Parse(own.Embedment), compared.NominalDiameter), 6);
            // Set active (OnCtxMenuClicked) finds the row's size and grade in the wall's masonry lists and hands the anchor panel the
            // insert family, size, steel and embedment by which it picks them: the single design's.
            Assert.Contains(anchors.LoadAllInsertSizesForMasonryAdhesiveView<LoadAllInsertSizesForMasonryAdhesiveView>(own.InsertFamilyId, 201, 2, own.AnchorTypeId, "1/2", b.SelectedMethod.Value, 40), z => z.DisplayNominalDiameter == own.AnchorDisplaySize);
            Assert.Contains(anchors.LoadAllInsertMaterialTypesForMasonry<LoadAllInsertMaterialTypesForMasonryAdhesiveView>(own.InsertFamilyId, 201, 2, own.AnchorTypeId, "1/2", own.InitialDiameter, b.SelectedMethod.Value, 0, Cultures.NA),
                m => m.MaterialGradeEnglish == own.MaterialGrade && m.MaterialSteelID == own.MaterialID);
            Assert.Equal((b.SelectedInsertFamilyType.InsertFamilyId, b.SelectedInsertSize.DisplayNominalDiameter, b.SelectedInsertMaterialType.MaterialSteelID, b.SelectedHnom.Value),
                (own.InsertFamilyId, own.AnchorDisplaySize, own.MaterialID, double.Parse(own.Embedment)));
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
            // Each mechanical anchor once: PBM-S3 and PBM-W2, 3/8 and 1/2 in., two embedments each.
            Assert.Equal(8, vm.AnchorSize.Count(r => r.AnchorGroupId == 1));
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

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The metric ACI 318-19 slab template (four 1/2 in. wedge anchors on a 152.4 mm square, hef 57.15 mm, f'c 28 MPa,
    /// cracked, no edges, 4.4482 kN tension and 2.2241 kN shear): its strengths come out in kN, the unit of its loads.
    /// </summary>
    [Collection("Part010 program")]
    public class AciMetricKilonewtonTests
    {
        private static DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.CalculationResult Calculate(System.Action<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject> change = null, string template = "DefaultValuesforCBPRectangularSlabMetric")
        {
            ProgramFixture.OpenTemplate(template, 2);
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            change?.Invoke(b);
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            return b.result;
        }

        [Fact]
        public void TheMetricTemplatesStrengthsAreInKilonewtonsByHand()
        {
            var r = Calculate();

            // ACI 318-19 17.6.2.2.1 (SI): Nb = kc lambda_a sqrt(f'c) hef^1.5 = 7.1 x 1.0 x sqrt(28) x 57.15^1.5 = 16,232 N = 16.232 kN.
            Assert.Equal(16.232, r.Tension.BreakoutPryout.StrengthBasic, 0.001);
            // Ncbg = ANc/ANco Nb = (323.85^2 / (9 x 57.15^2)) x 16.232 = 3.5679 x 16.232 = 57.913 kN; phi 0.65: 37.64 kN.
            Assert.Equal(57.913, r.Tension.BreakoutPryout.StrengthNominal, 0.001);
            Assert.Equal(37.64, r.Tension.Breakout.Capacity, 0.01);
            // 17.6.1: phi Nsa = 0.75 x 51.666 kN = 38.75 kN (product Nsa in kN); the demand 4.4482 / 4 = 1.11 kN per anchor.
            Assert.Equal(38.75, r.Tension.Steel.Capacity, 0.01);
            Assert.Equal(1.11, r.Tension.Steel.Demand, 2);
            // 17.7.3: kcp = 1 (hef < 63.5 mm), phi 0.70: 0.70 x 57.913 = 40.54 kN; 17.7.1: phi Vsa = 0.65 x 22.597 = 14.69 kN.
            Assert.Equal(40.54, r.Shear.Pryout.Capacity, 0.01);
            Assert.Equal(14.69, r.Shear.Steel.Capacity, 0.01);
        }

        [Fact]
        public void ASteelStrengthComputedFromTheAreaIsInKilonewtons()
        {
            // No listed Nsa: 17.6.1.2 Nsa = Ase,N futa = 65.16 mm2 x min(792.9, 1.9 fya, 860) MPa = 51,665 N = 51.665 kN; phi 0.75: 38.75 kN.
            var r = Calculate(b => b.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Nsa = 0);
            Assert.Equal(51.665, r.Tension.Steel.StrengthNominal, 0.001);
            Assert.Equal(38.75, r.Tension.Steel.Capacity, 0.01);
        }

        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlabMetric")]
        [InlineData("DefaultValuesforTopOfDeckMemberMetric")]
        public void UnderAMomentTheAnchorsTakeTheImperialTwinsForcesAndPsiEcNByHand(string template)
        {
            // Anchors at x = +-120 mm (y +-76.2 mm), N 10.4 kN, My 0.5 kN m, all anchors in tension: by statics
            // 10.4 / 4 +- 500 x 120 / (4 x 120^2) = 2.6 +- 1.042 = 3.642 kN (-x) and 1.558 kN (+x), the imperial
            // twin's 818.7 and 350.3 lb (2,338 lb, 4,425 lb-in at +-4.724 in.).
            var r = Calculate(b =>
            {
                foreach (var p in b.PlateAndAnchorData.holeData.listAnchorPoints) p.X = System.Math.Sign(p.X) * 120;
                b.ForceZAxis = 10.4;
                b.ForceXAxis = 0;
                b.MomentYAxis = 0.5;
            }, template);
            var nz = RectangularSlab.Instance._rectangularSlabBusinessObject.force.Nz;
            Assert.Equal(new[] { 3.642, 1.558, 1.558, 3.642 }, nz.Select(n => System.Math.Round(n, 3)));
            // 17.6.2.3.1: e'N = 500 / 10.4 = 48.08 mm, psi_ec,N = 1 / (1 + 48.08 / (1.5 x 57.15)) = 0.6407.
            Assert.Equal(1 / (1 + 500 / 10.4 / (1.5 * 57.15)), r.Tension.Breakout.PsiECN, 4);
        }

        [Fact]
        public void AnAdhesiveAnchorsBondIsTheImperialTwinsInKilonewtonsByHand()
        {
            // The PBM-E500 3/8 in. rod (da 9.525 mm) picked through the product lists, hef 63.5 mm, f'c 27.579 MPa (4000 psi).
            var bond = Calculate(b => { EnConcreteConeTests.SelectAdhesive(b, 63.5); b.BaseMaterialStrength = 27.579; }).Tension.Bond;

            // ACI 318M-19 17.6.5, the product's tau x (f'c / 17.24)^0.5 = x 1.26480: (17.6.5.2.1) Nba = 7.24 x 1.2648 x pi x 9.525
            // x 63.5 = 17.400 kN (the twin's 1050 psi: 3,911.7 lb); (17.6.5.1.2b) cNa = 10 x 9.525 x (12.76 x 1.2648 / 7.6)^0.5 =
            // 138.80 mm; ANao = (2 cNa)^2 = 77,063 mm2, ANa = (152.4 + 2 cNa)^2 = 184,902 mm2 (no edge, cracked: psi_ed,Na =
            // psi_cp,Na = 1): Na = 2.39936 x 17.400 = 41.749 kN, phi 0.65: 27.137 kN; the twin's 9,379.7 lb = 41.723 kN (7.6 MPa
            // for 1100 psi in cNa).
            Assert.Equal(17.400, bond.StrengthBasic, 0.005);
            Assert.Equal(41.749, bond.StrengthNominal, 0.005);
            Assert.Equal(27.137, bond.Capacity, 0.005);
        }

        /// <summary>
        /// The 3/8 in. PBM-E500 rod at hef 90 mm, f'c 30 MPa (cracked), h 203.2 mm; six anchors at x = -101.6/0/101.6 mm,
        /// y = +-76.2 mm on a 25.4 mm standoff without grout (the anchors alone take the loads), edges 101.6 mm beyond them on -x
        /// and 177.8 mm on +y; N 17.793 kN, Vx 2.669 kN, Vy 4.003 kN, Mx 0.4519 kN m, My 0.6779 kN m (the imperial twin's 4,000,
        /// 600 and 900 lb, 4,000 and 6,000 lb in).
        /// </summary>
        private static void SixAdhesiveAnchors(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject b)
        {
            EnConcreteConeTests.SelectAdhesive(b, 90);
            var points = b.PlateAndAnchorData.holeData.listAnchorPoints;
            points.Clear();
            points.AddRange(new[] { -101.6, 0, 101.6 }.SelectMany(x => new[] { -76.2, 76.2 }.Select(y => new AnchorPoint { X = x, Y = y })));
            b.BaseMaterialStrength = 30;
            b.BaseMaterialThickness = 203.2;
            b.EdgeCxMinus = "101.6";
            b.EdgeCyPlus = "177.8";
            b.SelectedStandoffType = new DALRONO.TORMEREX.BusinessLogic.Models.StandoffType { Value = 3, Name = "Standoff without grout" };
            b.StandoffDistance = 25.4;
            (b.ForceZAxis, b.ForceXAxis, b.ForceYAxis) = (17.7929, 2.66893, 4.0034);
            (b.MomentXAxis, b.MomentYAxis) = (0.451939, 0.677908);
        }

        [Fact]
        public void AnAdhesiveGroupsBondTakesPsiEcNaOnceByHand()
        {
            var bond = Calculate(SixAdhesiveAnchors).Tension.Bond;

            // ACI 318M-19 17.6.5, tau x (30 / 17.24)^0.5 = x 1.31914: (17.6.5.2.1) Nba = 9.5506 x pi x 9.525 x 90 = 25.721 kN;
            // (17.6.5.1.2b) cNa = 95.25 x (16.832 / 7.6)^0.5 = 141.75 mm; ANa = (101.6 + 203.2 + 141.75) x (152.4 + 2 x 141.75) =
            // 194,654 mm2, ANao = 283.50^2 = 80,375 mm2. All six anchors in tension (the least 2.9655 - 451.94 x 76.2 / 34,839 -
            // 677.91 x 101.6 / 41,290 = 0.309 kN), by statics e'N = My/N = 38.1 mm and Mx/N = 25.4 mm: (17.6.5.3.1) psi_ec,Na =
            // 1 / (1 + 38.1/141.75) x 1 / (1 + 25.4/141.75) = 0.78816 x 0.84804 = 0.66839; psi_ed,Na = 0.7 + 0.3 x 101.6/141.75 =
            // 0.91502, psi_cp,Na = 1 (cracked). (17.6.5.1b) has no group factor: Nag = 2.42183 x 0.66839 x 0.91502 x 25.721 =
            // 38.10 kN (not 25.46 kN, psi_ec,Na twice), phi 0.65: 24.76 kN.
            Assert.Equal(0.6684, bond.PsiEC, 4);
            Assert.Equal(38.10, bond.StrengthNominal, 0.01);
            Assert.Equal(24.76, bond.Capacity, 0.01);
        }

        [Fact]
        public void AnAdhesiveAnchorNearAnEdgeInUncrackedConcreteTakesPsiCpNaFromItsCriticalEdgeByHand()
        {
            // The 3/8 in. PBM-E500 rod at hef 88.9 mm, f'c 27.579 MPa (4000 psi), uncracked, h 152.4 mm, an edge 76.2 mm beyond
            // the +x anchors (the imperial twin: hef 3.5 in., h 6 in., edge 3 in.).
            var bond = Calculate(b =>
            {
                EnConcreteConeTests.SelectAdhesive(b, 88.9);
                b.BaseMaterialStrength = 27.579;
                b.BaseMaterialThickness = 152.4;
                b.EdgeCxPlus = "76.2";
                b.SelectedState = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State.GetStates(false).Single(s => s.Value == "2");
            }).Tension.Bond;

            // tau_uncr = 12.76 x 1.26480 = 16.139 MPa (below 10 x (88.9 x 27.579)^0.5 / (pi x 9.525) = 16.547 MPa); the program's
            // cac = hef (tau_uncr / 8)^0.4 (3.1 - 0.7 h/hef) = 88.9 x 1.32407 x (3.1 - 0.7 x 1.7143) = 223.65 mm (the twin's 8.805 in.);
            // (17.6.5.1.2b) cNa = 95.25 x (16.139 / 7.6)^0.5 = 138.80 mm; (17.6.5.5.1) psi_cp,Na = max(76.2, 138.80) / 223.65 =
            // 0.6206 (not 0.7807 with 2 hef). Nba = 16.139 x pi x 9.525 x 88.9 = 42.933 kN; ANa / ANao = (152.4 + 76.2 + 138.80)
            // x (152.4 + 277.60) / 277.60^2 = 2.05005, psi_ed,Na = 0.7 + 0.3 x 76.2 / 138.80 = 0.86470: Na = 2.05005 x 0.86470 x
            // 0.6206 x 42.933 = 47.23 kN (not 59.41), phi 0.65: 30.70 kN; the twin's 10,613.8 lb = 47.21 kN.
            Assert.Equal(0.6206, bond.PsiCP, 4);
            Assert.Equal(47.23, bond.StrengthNominal, 0.01);
            Assert.Equal(30.70, bond.Capacity, 0.01);
        }

        [Fact]
        public void AnAdhesiveGroupsBreakoutInUncrackedConcreteTakesKcUncrWithPsiCN1ByHand()
        {
            // The template's four anchors (152.4 mm square, no edges) as 3/8 in. PBM-E500 rods, hef 88.9 mm, f'c 27.579 MPa, uncracked.
            var breakout = Calculate(b =>
            {
                EnConcreteConeTests.SelectAdhesive(b, 88.9);
                b.BaseMaterialStrength = 27.579;
                b.SelectedState = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State.GetStates(false).Single(s => s.Value == "2");
            }).Tension.Breakout;

            // ACI 318M-19 17.6.2.2.1 with the product's kc,uncr 10: Nb = 10 x 27.579^0.5 x 88.9^1.5 = 44.019 kN; 17.6.2.5: with kc
            // from the product psi_c,N = 1.0 (1.4 goes with kc = 7); ANc/ANco = 419.1^2 / (9 x 88.9^2) = 2.46939: Ncbg = 108.70 kN
            // (not 152.18 kN), phi 0.65: 70.66 kN; the twin's 2.46939 x 24 x 4000^0.5 x 3.5^1.5 = 24,543.3 lb = 109.17 kN.
            Assert.Equal(1.0, breakout.PsiCN, 6);
            Assert.Equal(108.70, breakout.StrengthNominal, 0.01);
            Assert.Equal(70.66, breakout.Capacity, 0.01);
        }

        [Fact]
        public void AnAdhesiveGroupsShearBreakoutIsTheImperialTwinsInKilonewtonsByHand()
        {
            var r = Calculate(SixAdhesiveAnchors);

            // ACI 318M-19 17.7.2, towards the +y edge, front row ca1 = 177.8 mm, da 9.525 mm (not the row's 0.375 in.), le = 8 da =
            // 76.2 mm: Vb = 0.58 x 8^0.2 x 9.525^0.5 x 30^0.5 x 177.8^1.5 = 35.23 kN (3.75 x 30^0.5 x 177.8^1.5 = 48.70 kN);
            // AVc = (101.6 + 203.2 + 266.7) x 203.2 = 116,129 mm2, AVco = 4.5 x 177.8^2 = 142,257 mm2, psi_ed,V = 0.7 + 0.3 x
            // 101.6/266.7 = 0.81429, psi_h,V = (266.7/203.2)^0.5 = 1.14564: Vcbg = 0.81633 x 0.81429 x 1.14564 x 35.23 = 26.83 kN.
            // The twin: Vb = 7 x 8^0.2 x 0.375^0.5 x 4351^0.5 x 7^1.5 = 7,937.4 lb = 35.31 kN, Vcbg = 180/220.5 x 0.81429 x
            // 1.14564 x 7,937.4 = 6,044.6 lb = 26.89 kN (0.58 for 7 x 0.0830 = 0.581).
            Assert.Equal(35.23, r.Shear.Breakout.StrengthBasic, 0.01);
            Assert.Equal(26.83, r.Shear.Breakout.StrengthNominal, 0.01);
            Assert.InRange(r.Shear.Breakout.StrengthNominal / (6044.6 / 224.809), 0.997, 1.003);
            // The uncracked bond stress's limit (17.6.5.1.2) kc,uncr (hef f'c)^0.5 / (pi da) = 10 x 51.96 / 29.92 = 17.36 MPa
            // (the twin's 24 x (3.543 x 4351)^0.5 / (pi x 0.375) = 2,529.5 psi).
            Assert.Equal(17.36, RectangularSlab.Instance._rectangularSlabBusinessObject.design.Anchor.Attributes.TauLimit, 0.01);
        }

        [Theory]
        [InlineData("43", "35", true)]
        [InlineData("43", "31", false)]
        public void AnAdhesiveAnchorsShortTermTemperatureIsAtLeastTheTwinsTwentyDegreesFahrenheitAboveTheLongTerm(string shortTerm, string longTerm, bool error)
        {
            // The margin is a difference of 20 F = 11.11 C: 43 C short-term against 35 C long-term (8 C) is too close, against 31 C (12 C) not.
            Calculate(b => { EnConcreteConeTests.SelectAdhesive(b, 63.5); b.ShortTerm = shortTerm; b.LongTerm = longTerm; });
            Assert.Equal(error, RectangularSlab.Instance._rectangularSlabBusinessObject.design.Errorskeys.Contains("LongTermShortTermTemperatureComparisionErrorMessage"));
        }

        [Fact]
        public void AWedgeAnchorPickedInTheAnchorPanelIsTheImperialTwinsInKilonewtonsByHand()
        {
            // The 3/8 in. wedge at hnom 92.07 mm (hef 76.2 mm) picked in the selected-anchor panel (its sizes and its metric
            // product rows), f'c 27.579 MPa (4000 psi).
            var r = Calculate(b =>
            {
                var panel = typeof(userControlAnchorSelectorViewModelCBP);
                var vm = RuntimeHelpers.GetUninitializedObject(panel);
                var sizes = (IEnumerable<AnchorSize>)panel.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Single(m => m.Name == "LoadAnchorSizes" && m.GetParameters().Length == 2).Invoke(vm, new object[] { b.SelectedAnchor, b.SelectedAnchorMaterial });
                var size = b.SelectedAnchorSize = sizes.Single(s => s.AnchorDisplaySize == "3/8");
                size.AnchorSizeAdditionalPropertiesForMechanicalAnchors = (ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>)panel.GetMethod("LoadAdditionalPropertiesForMechanicalAnchors", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, new object[] { b.SelectedAnchor, b.SelectedAnchorMaterial, size, 0 });
                var row = size.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = size.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Single(p => p.EmbedmentNominal == 92.07);
                b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom { Name = "92.07", Value = 92.07 };
                b.Hef = row.EmbedmentEffective;
                b.BaseMaterialStrength = 27.579;
            });

            // ACI 318M-19 17.6.1.2: phi Nsa = 0.75 x 28.237 kN = 21.18 kN (the twin's 6,348 lb).
            Assert.Equal(21.18, r.Tension.Steel.Capacity, 0.01);
            // 17.6.2.2.1: Nb = 7.1 x sqrt(27.579) x 76.2^1.5 = 24.802 kN (the twin's 17 x sqrt(4000) x 3^1.5 = 5,586.8 lb = 24.851 kN,
            // kc 7.1 for 17 x 0.4185); ANc/ANco = (152.4 + 2 x 114.3)^2 / (9 x 76.2^2) = 2.7778: Ncbg = 68.893 kN, phi 0.65: 44.78 kN.
            Assert.Equal(24.802, r.Tension.BreakoutPryout.StrengthBasic, 0.001);
            Assert.Equal(68.893, r.Tension.BreakoutPryout.StrengthNominal, 0.001);
            Assert.Equal(44.78, r.Tension.Breakout.Capacity, 0.01);
            // 17.6.3: Np,cr 17.348 kN x (27.579 / 17.2)^0.5 = 21.97 kN, phi 0.65: 14.28 kN (the twin's 3,900 x (4000 / 2500)^0.5 = 4,933 lb
            // = 21.94 kN); 17.7.1: phi Vsa = 0.65 x 13.567 = 8.82 kN (3,050 lb).
            Assert.Equal(21.97, r.Tension.Pullout.StrengthNominal, 0.01);
            Assert.Equal(14.28, r.Tension.Pullout.Capacity, 0.01);
            Assert.Equal(8.82, r.Shear.Steel.Capacity, 0.01);
        }

        [Fact]
        public void TheSteelWithLeverArmOnAStandoffIsInKilonewtonsByHand()
        {
            // A 25.4 mm standoff without grout, the template's N 4.4482 kN and V 2.2241 kN on four anchors.
            // Ase,V 65.16 mm2 (d 9.108 mm), Wel = pi d^3 / 32 = 74.19 mm3, futa 792.9 MPa: M0 = 1.2 Wel futa =
            // 70.59 kN mm; MRk = M0 (1 - 1.112 / 38.75) = 68.56 kN mm; arm 25.4 + 12.7 / 2 + 0.5 x 12.7 = 38.1 mm:
            // VRk = 68.56 / 38.1 = 1.7996 kN (the imperial twin's 404.57 lb); phi 0.65: 0.556 / 1.1697 = 0.4754.
            var r = Calculate(b =>
            {
                b.SelectedStandoffType = new DALRONO.TORMEREX.BusinessLogic.Models.StandoffType { Value = 3, Name = "Standoff without grout" };
                b.StandoffDistance = 25.4;
            });
            Assert.Equal(1.7996, r.Shear.SteelLever.VRKS, 4);
            Assert.Equal(2.2241 / 4 / (0.65 * 1.7996), r.Shear.SteelLever.DCR, 3);
            Assert.Equal(125 / (0.65 * 404.57), r.Shear.DCR, 3);

            // The plate fully restrained (its degree of restraint 2, alpha_M 2): VRk = 2 x 68.563 / 38.1 = 3.5991 kN.
            r = Calculate(b =>
            {
                b.SelectedStandoffType = new DALRONO.TORMEREX.BusinessLogic.Models.StandoffType { Value = 3, Name = "Standoff without grout" };
                b.StandoffDistance = 25.4;
                b.DegofRestraint = 2;
            });
            Assert.Equal(3.5991, r.Shear.SteelLever.VRKS, 4);
        }
    }
}

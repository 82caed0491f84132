using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BusinessObjects.Temporary;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The ACI 318-19 rectangular-slab template checked by hand against chapter 17. The template:
    /// four 1/2 in. wedge anchors (hnom 2.75 in., hef 2.25 in., kc,cr 17, Nsa 11,615 lb,
    /// Vsa 5,080 lb, le = hef 2.25 in. (17.7.2.2.1), category 1) at (+-3, +-3) in. under a 12 x 12 in. plate,
    /// normal-weight concrete f'c = 4,000 psi (sqrt 63.2456), cracked, 8 in. slab, no edges.
    /// Shared hand values: Nb = 17 x 1.0 x 63.2456 x 2.25^1.5 = 3,628.71 lb (17.6.2.2.1);
    /// ANco = 9 hef^2 = 45.5625 in.^2 (17.6.2.1.4); all four anchors: ANc = (6 + 3 x 2.25)^2 =
    /// 162.5625 in.^2, Ncbg = 162.5625 / 45.5625 x 3,628.71 = 12,946.89 lb.
    /// </summary>
    [Collection("Part010 program")]
    public class SlabHandCheckTests
    {
        private const double Nb = 3628.7136;
        private const double NcbgAll = 162.5625 / 45.5625 * Nb;

        private static RectangularSlabBusinessObject Calculate(double tension, double shearX, Action<RectangularSlabBusinessObject> change = null, int method = 40, string methodName = "ACI 318-19")
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab", 1, method, methodName);
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = tension;
            b.ForceXAxis = shearX;
            b.MomentXAxis = b.MomentYAxis = b.MomentZAxis = b.ForceYAxis = 0;
            change?.Invoke(b);
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            return b;
        }

        [Fact]
        public void AnEdgeWithNo4EdgeBarsGivesTheShearBreakoutOf1772WithPsiCV12()
        {
            // A 4 in. edge beyond the +x anchors, shear 500 lb towards it, No. 4 edge bars (1.2).
            var b = Calculate(2000, 500, s =>
            {
                s.EdgeCxPlus = "4";
                s.SelectedEdge = new DALRONO.TORMEREX.BusinessLogic.Models.Edge { Value = 2, Name = "Reinforcement #4 or larger" };
            });

            // 17.7.2: front row ca1 = 4 in. Vb = min(7 (le/da)^0.2 sqrt(da) sqrt f'c ca1^1.5,
            // 9 sqrt f'c ca1^1.5), le/da = 2.25 / 0.5 = 4.5: min(7 x 4.5^0.2 x 0.7071 x 63.2456 x 8 =
            // 3,383.34, 9 x 63.2456 x 8 = 4,553.68) = 3,383.34 lb; AVc = (6 + 2 x 1.5 x 4) x min(1.5 x 4, 8) =
            // 108, AVco = 4.5 x 4^2 = 72; psi_ec,V = psi_ed,V = psi_h,V = 1, psi_c,V = 1.2 (cracked,
            // No. 4 edge bars): Vcbg = 108 / 72 x 1.2 x 3,383.34 = 6,090.01 lb, phi 0.70: 4,263.0 lb
            // against the front row's half of the shear, 250 lb.
            var breakout = b.result.Shear.Breakout;
            Assert.Equal(1.2, breakout.PsiCV, 6);
            Assert.Equal(3383.34, breakout.StrengthBasic, 0.01);
            Assert.Equal(6090.01, breakout.StrengthNominal, 0.01);
            Assert.Equal(4263.0, breakout.Capacity, 0.5);
            Assert.Equal(250, breakout.Demand, 6);
        }

        [Fact]
        public void TheBackRowsShearBreakoutTakesCa2FromItsAnchorsToTheSideEdge()
        {
            // f'c = 5,000 psi (sqrt 70.7107), 10 in. slab, edges 5 in. beyond the +x anchors and 6 in.
            // beyond the +y anchors, Vx 800 lb towards +x.
            var b = Calculate(0, 800, s =>
            {
                s.BaseMaterialStrength = 5000;
                s.BaseMaterialThickness = 10;
                s.EdgeCxPlus = "5";
                s.EdgeCyPlus = "6";
            });

            // 17.7.2.1 case 2: the back row (x = -3) takes the 800 lb, ca1 = 11 in. Vb = 7 x 4.5^0.2 x
            // 0.7071 x 70.7107 x 11^1.5 = 17,250.416 lb (< 9 x 70.7107 x 36.4829 = 23,217.56);
            // AVc = (6 + 3 + 1.5 x 11) x min(1.5 x 11, 10) = 285, AVco = 4.5 x 11^2 = 544.5;
            // ca2 = 6 in. from the back-row anchors to the +y edge: psi_ed,V = 0.7 + 0.3 x 6 / 16.5 = 0.8091;
            // psi_h,V = sqrt(16.5 / 10) = 1.2845; Vcbg = 285 / 544.5 x 0.8091 x 1.2845 x 17,250.416 =
            // 9,383.95 lb, phi 0.70: 6,568.8 lb.
            var breakout = b.result.Shear.Breakout;
            Assert.Equal("2", breakout.ControllingCase);
            Assert.Equal(0.7 + 0.3 * 6 / 16.5, breakout.PsiEDV, 6);
            Assert.Equal(9383.95, breakout.StrengthNominal, 0.01);
            Assert.Equal(6568.8, breakout.Capacity, 0.5);
        }

        [Fact]
        public void CsaSteelResistancesCarryPhiSAndR()
        {
            // CSA A23.3-19: f'c = 4,500 psi, 9 in. slab, an edge 6 in. beyond the +x anchors, N 2,500 lb, V 700 lb.
            var b = Calculate(2500, 700, s =>
            {
                s.BaseMaterialStrength = 4500;
                s.BaseMaterialThickness = 9;
                s.EdgeCxPlus = "6";
            }, 57, "CSA A23.3-19");

            // D.6.1.2: Nsar = phi_s Nsa R = 0.85 x 11,615 x 0.80 (ductile steel, D.5.3) = 7,898.2 lb;
            // D.7.1.2: Vsar = phi_s Vsa R = 0.85 x 5,080 x 0.75 = 3,238.5 lb (lb capacities in whole pounds).
            Assert.Equal(7898.2, b.result.Tension.Steel.Capacity, 0.01);
            Assert.Equal(3238.5, b.result.Shear.Steel.Capacity, 0.5);
        }

        [Fact]
        public void ACsaCategory1PostInstalledAnchorTakesR100()
        {
            // CSA A23.3-19: the 1/2 in. PBM-E500 rod (category 1), hef 7 in., f'c 3,000 psi, cracked, 12 in. slab, anchors at
            // (+-3, +-2) in., edges 4 in. beyond the +x and 6 in. beyond the -y anchors, N 6,000 lb.
            var b = Calculate(6000, 0, s =>
            {
                EnConcreteConeTests.SelectAdhesive(s, 7, "1/2");
                foreach (var p in s.PlateAndAnchorData.holeData.listAnchorPoints) p.Y = Math.Sign(p.Y) * 2;
                (s.BaseMaterialStrength, s.BaseMaterialThickness, s.EdgeCxPlus, s.EdgeCyMinus) = (3000, 12, "4", "6");
            }, 57, "CSA A23.3-19");

            // D.6.2: Nb = 17 x 54.7723 x 7^1.5 = 17,244.84 lb; ANc = (10.5 + 6 + 4) x (6 + 4 + 10.5) = 420.25 in.^2, ANco = 441;
            // psi_ed,N = 0.7 + 0.3 x 4 / 10.5 = 0.81429: Ncbg = 13,381.43 lb; D.5.3 (c) category 1, condition B: R = 1.00,
            // phi_c 0.65: 8,697.93 lb, DCR 6,000 / 8,697.93 = 0.6898.
            var breakout = b.result.Tension.Breakout;
            Assert.Equal(1.0, breakout.RCSA);
            Assert.Equal(8697.93, breakout.Capacity, 0.01);
            Assert.Equal(0.6898, breakout.DCR, 4);
        }

        [Fact]
        public void TwoTensionedAnchorsFurtherApartThan3HefTakeTheUnionOfTheirSquares()
        {
            // The 1/2 in. PBM-E500 rod, hef 6 in., 10 in. slab, anchors at (+-12, +-10) in., an edge 6 in. beyond the +x anchors;
            // on a standoff without grout, Mx 46,368 lb-in puts 1,159.2 lb on each y = +10 anchor.
            var b = Calculate(0, 0, s =>
            {
                EnConcreteConeTests.SelectAdhesive(s, 6, "1/2");
                foreach (var p in s.PlateAndAnchorData.holeData.listAnchorPoints) (p.X, p.Y) = (Math.Sign(p.X) * 12, Math.Sign(p.Y) * 10);
                (s.BaseMaterialThickness, s.EdgeCxPlus, s.MomentXAxis, s.StandoffDistance) = (10, "6", 46368, 1);
                s.SelectedStandoffType = new StandoffType { Value = 3, Name = "Standoff without grout" };
            });
            Assert.Equal(new[] { 1159.2, 1159.2, -1159.2, -1159.2 }, b.force.Nz.Select(n => Math.Round(n, 3)));

            // 17.6.2.1: the pair's squares 2 x 9 in. wide, 24 in. apart, the +x one cut by the edge: ANc = 18 x (18 + 15) = 594 in.^2;
            // Nb = 17 x 63.2456 x 6^1.5 = 15,801.77 lb, psi_ed,N = 0.7 + 0.3 x 6 / 9 = 0.9:
            // Ncbg = 594 / 324 x 0.9 x 15,801.77 = 26,072.92 lb.
            Assert.Equal(594, b.result.Tension.Breakout.AreaAct, 6);
            Assert.Equal(26072.92, b.result.Tension.Breakout.StrengthNominal, 0.01);
            // 17.6.5: tau_uncr = 1,850 x (4000 / 2500)^0.5 = 2,340.1 psi, cNa = 10 x 0.5 x (2,340.1 / 1100)^0.5 = 7.2927 in.;
            // ANa = 14.5854 x (14.5854 + 6 + 7.2927) = 406.62 in.^2, ANao = 212.74 in.^2, psi_ed,Na = 0.7 + 0.3 x 6 /
            // 7.2927 = 0.94682; Nba = 1,328.16 x pi x 0.5 x 6 = 12,517.58 lb: Na = 22,653.38 lb.
            Assert.Equal(22653.38, b.result.Tension.Bond.StrengthNominal, 0.01);
        }

        [Fact]
        public void TheBreakoutAndPryoutUseHefNotTheNominalEmbedment()
        {
            var b = Calculate(2000, 500);

            // 17.6.2 with hef = 2.25 in. (not hnom 2.75): Ncbg = 12,946.89 lb, phi 0.65 (category 1,
            // condition B): 8,415.48 lb.
            var breakout = b.result.Tension.Breakout;
            Assert.Equal(2.25, breakout.EffectiveEmbedmentPrime, 6);
            Assert.Equal(Nb, breakout.StrengthBasic, 0.01);
            Assert.Equal(NcbgAll, breakout.StrengthNominal, 0.01);
            Assert.Equal(0.65 * NcbgAll, breakout.Capacity, 0.01);
            // 17.7.3: hef < 2.5 in., kcp = 1: Vcpg = 12,946.89 lb, phi 0.70: 9,062.8 lb.
            var pryout = b.result.Shear.Pryout;
            Assert.Equal(1.0, pryout.Kcp, 6);
            Assert.Equal(NcbgAll, pryout.NominalPryout, 0.01);
            Assert.Equal(0.70 * NcbgAll, pryout.Capacity, 0.5);
        }

        [Fact]
        public void LambdaAIsOneInNormalWeightConcreteAnd08LambdaInLightweight()
        {
            // 17.2.4: normal-weight concrete, lambda_a = 1.0 (Nb = 3,628.71 lb above).
            var b = Calculate(2000, 500);
            Assert.Equal(1.0, b.result.Tension.Breakout.LambdaA, 6);
            Assert.Equal(Nb, b.result.Tension.Breakout.StrengthBasic, 0.01);

            // Sand-lightweight (lambda 0.85), expansion anchor: lambda_a = 0.8 x 0.85 = 0.68,
            // Nb = 17 x 0.68 x 63.2456 x 3.375 = 2,467.53 lb.
            b = Calculate(2000, 500, s => s.SelectedBaseMaterialType = new BaseMaterialType { Value = 2, Name = "Sand-lightweight concrete" });
            Assert.Equal(0.68, b.result.Tension.Breakout.LambdaA, 6);
            Assert.Equal(0.68 * Nb, b.result.Tension.Breakout.StrengthBasic, 0.01);
        }

        [Fact]
        public void UnderAMomentTheTensionBreakoutCoversTheTensionedAnchorsAndPryoutAllAnchors()
        {
            // On a standoff (no grout) the anchors alone take N 2,000 lb and My 9,000 lb-in:
            // 500 +- 9,000 x 3 / (4 x 3^2) = 1,250 lb on the two -x anchors, -250 lb on the others.
            var b = Calculate(2000, 500, s =>
            {
                s.MomentYAxis = 9000;
                s.SelectedStandoffType = new StandoffType { Value = 3, Name = "Standoff without grout" };
                s.StandoffDistance = 1;
            });
            Assert.Equal(new[] { 1250.0, -250.0, -250.0, 1250.0 }, b.force.Nz.Select(n => Math.Round(n, 3)));

            // 17.6.2: the tensioned -x pair: ANc = 1.5 hef x 2 by (6 + 3 hef) = 6.75 x 12.75 =
            // 86.0625 in.^2, e'N = 0: Ncbg = 86.0625 / 45.5625 x 3,628.71 = 6,854.24 lb, phi 0.65:
            // 4,455.26 lb, against 2,500 lb.
            var breakout = b.result.Tension.Breakout;
            Assert.Equal(86.0625 / 45.5625 * Nb, breakout.StrengthNominal, 0.01);
            Assert.Equal(0.65 * 86.0625 / 45.5625 * Nb, breakout.Capacity, 0.01);
            Assert.Equal(2500, breakout.Demand, 3);
            // 17.7.3: pryout takes the whole group: ANc = 162.5625 in.^2, Vcpg = 1 x 12,946.89 lb.
            Assert.Equal(162.5625, b.result.Tension.BreakoutPryout.AreaAct, 4);
            Assert.Equal(NcbgAll, b.result.Shear.Pryout.NominalPryout, 0.01);
        }

        [Fact]
        public void APlainPlateHasNoLeverArmAndAGroutPadTakes08OfTheSteelShear()
        {
            // No standoff: 17.6.1 phi Nsa = 0.75 x 11,615 = 8,711.25 lb; 17.7.1 phi Vsa =
            // 0.65 x 5,080 = 3,302 lb governs the steel in shear, no steel-with-lever-arm check.
            var b = Calculate(2000, 500);
            Assert.Equal(0.75 * 11615, b.result.Tension.Steel.Capacity, 0.01);
            Assert.Equal(3302, b.result.Shear.Steel.Capacity, 0.01);
            Assert.False(b.result.Shear.SteelLever.IsReported);
            Assert.Equal(0, b.result.Shear.SteelLever.Capacity);

            // A 1 in. standoff with grout: 17.7.1.2.1, 0.8 Vsa: 0.8 x 3,302 = 2,641.6 lb.
            b = Calculate(2000, 500, s =>
            {
                s.SelectedStandoffType = new StandoffType { Value = 2, Name = "Standoff with grout" };
                s.StandoffDistance = 1;
            });
            Assert.Equal(0.8, b.result.Shear.Steel.PhiGrout, 6);
            Assert.Equal(0.8 * 3302, b.result.Shear.Steel.Capacity, 0.5);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void AGroupShiftedOffTheLoadSolvesAndTakesPsiECN(int standoffType)
        {
            // The anchors shifted 0.5 in. along x (as the grid's eccentricity does), N 2,000 lb at
            // the plate centre, on the plate (1) or on a standoff (3).
            var b = Calculate(2000, 500, s =>
            {
                foreach (var p in s.PlateAndAnchorData.holeData.listAnchorPoints) p.X += 0.5;
                s.SelectedStandoffType = new StandoffType { Value = standoffType };
                s.StandoffDistance = standoffType == 1 ? 0 : 1;
            });
            Assert.True(b.force.IsForceResolved);
            Assert.DoesNotContain("ForceResErrorMessage", b.design.Errorskeys);
            // Rigid plate, anchors only: 500 +- 2,000 x 0.5 x 3 / 36 = 583.33 (x = -2.5) and
            // 416.67 lb (x = 3.5).
            Assert.Equal(new[] { 583.333, 416.667, 416.667, 583.333 }, b.force.Nz.Select(n => Math.Round(n, 3)));
            // 17.6.2.3.1: e'N = 0.5 in., psi_ec,N = 1 / (1 + 0.5 / 3.375) = 0.870968;
            // Ncbg = 0.870968 x 12,946.89 = 11,276.33 lb, phi 0.65: 7,329.61 lb.
            var breakout = b.result.Tension.Breakout;
            Assert.Equal(1 / (1 + 0.5 / 3.375), breakout.PsiECN, 6);
            Assert.Equal(NcbgAll / (1 + 0.5 / 3.375), breakout.StrengthNominal, 0.01);
            Assert.Equal(0.65 * NcbgAll / (1 + 0.5 / 3.375), breakout.Capacity, 0.01);
        }

        /// <summary>
        /// The 1/2 in. F1554 Gr. 55 headed bolt, a cast-in bolt (family 20, type 4, insert family 9: Ase 0.1419 in.^2,
        /// futa 75,000 psi, Abrg 0.291 in.^2), hnom = hef = 6 in., picked as the panel's insert selector does (family,
        /// insert family, size, material, property row); a cast-in bolt has no size or material list in the anchor panel.
        /// </summary>
        internal static void PickHeadedBolt(RectangularSlabBusinessObject s, AnchorFamily bolt = null)
        {
            var repository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.DataAccess.IRepository.IAnchorRepository>();
            s.SelectedAnchor = bolt ?? Utilities.ToObservableCollectionFromList<DALRONO.TORMEREX.DataAccess.Entities.GetCIPBoltsForCBPView, AnchorFamily>(
                repository.GetCIPBoltsForCBP(AnchorTypes.CIPConcreteBolt, 1, 40)).Single(f => f.AnchorFamilyID == 20);
            var panel = typeof(userControlInsertSelectorCBPViewModel);
            s.SelectedInsertFamilyType = ((IEnumerable<InsertFamilyType>)panel.GetMethod("LoadInsertFamilyTypesForCIPB", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(RuntimeHelpers.GetUninitializedObject(panel), new object[] { s.SelectedAnchor })).Single();
            var size = s.SelectedInsertSize = InsertSize.LoadAllInsertInsertSizesForCIPB(s.SelectedInsertFamilyType.InsertFamilyId, 20, 3).Single(z => z.DisplayNominalDiameter == "1/2");
            s.SelectedInsertMaterialType = InsertMaterialType.LoadAllInsertMaterialTypeForCIPB(size.InsertFamilyId, size.OriginalDiameter, 3, 20).Single();
            size.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = InsertSize.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(s.SelectedAnchor, size, s.SelectedInsertMaterialType, s.SelectedInsertFamilyType).Single();
            s.SelectedAnchorSize = null;
            s.SelectedAnchorMaterial = null;
            s.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom { Name = "6", Value = 6 };
            s.Hef = 6;
        }

        [Fact]
        public void AHeadedBoltPickedInTheAnchorPanelCalculatesByHand()
        {
            // The headed bolt, no standoff, an edge 4 in. beyond the +x anchors, N 2,000 lb, Vx 500 lb towards it.
            var b = Calculate(2000, 500, s =>
            {
                PickHeadedBolt(s);
                s.EdgeCxPlus = "4";
            });
            Assert.Empty(b.design.Errorskeys);

            // 17.6.1.2: phi Nsa = 0.75 x 0.1419 x 75,000 = 7,981.9 lb; 17.7.1.2 (a): phi Vsa = 0.65 x 0.6 x 0.1419 x 75,000 = 4,150.6 lb.
            Assert.Equal(7981.9, b.result.Tension.Steel.Capacity, 0.1);
            Assert.Equal(4150.6, b.result.Shear.Steel.Capacity, 0.5);
            // 17.6.2: Nb = 24 x 63.2456 x 6^1.5 = 22,308.38 lb; ANc = (6 + 9 + 4) x 24 = 456 in.^2, ANco = 324 in.^2,
            // psi_ed,N = 0.7 + 0.3 x 4 / 9 = 0.8333, psi_c,N = 1.0 (cracked): Ncbg = 26,164.15 lb, phi 0.70: 18,314.91 lb.
            Assert.Equal(26164.15, b.result.Tension.Breakout.StrengthNominal, 0.01);
            Assert.Equal(18314.91, b.result.Tension.Breakout.Capacity, 0.01);
            // 17.6.3: Np = 8 Abrg f'c = 8 x 0.291 x 4,000 = 9,312 lb, psi_c,P = 1.0 (cracked), phi 0.70: 6,518.4 lb.
            Assert.Equal(9312, b.result.Tension.Pullout.StrengthNominal, 0.01);
            Assert.Equal(6518.4, b.result.Tension.Pullout.Capacity, 0.01);
            // 17.7.2: le = min(hef, 8 da) = 4 in.: Vb = min(7 x 8^0.2 x 0.7071 x 63.2456 x 4^1.5 = 3,795.95,
            // 9 x 63.2456 x 8 = 4,553.68) lb; AVc / AVco = 108 / 72: Vcbg = 5,693.93 lb, phi 0.70: 3,985.8 lb.
            var breakout = b.result.Shear.Breakout;
            Assert.Equal(3795.95, breakout.StrengthBasic, 0.01);
            Assert.Equal(5693.93, breakout.StrengthNominal, 0.01);
            Assert.Equal(3985.8, breakout.Capacity, 0.5);
            // 17.7.3: kcp = 2: Vcpg = 2 x 26,164.15 = 52,328.3 lb, phi 0.70: 36,629.8 lb.
            Assert.Equal(36629.8, b.result.Shear.Pryout.Capacity, 0.5);
        }

        [Theory]
        // The ACI standoff checks compare the standoff type (1 none, 2 with grout, 3 without grout): the F1554 headed bolt
        // (type 4) takes none or a grout pad, not a standoff without grout; an anchor that permits no standoff stops on any.
        [InlineData(true, 2, false)]
        [InlineData(true, 3, true)]
        [InlineData(false, 1, false)]
        [InlineData(false, 2, true)]
        public void TheStandoffChecksReadTheStandoffTypes(bool bolt, int standoff, bool stops)
        {
            var b = Calculate(2000, 500, s =>
            {
                if (bolt) PickHeadedBolt(s);
                else s.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted = false;
                s.SelectedStandoffType = new StandoffType { Value = standoff };
                s.StandoffDistance = standoff == 1 ? 0 : 1;
            });
            Assert.Equal(stops, b.design.Errorskeys.Contains("BasePlateStandOffError"));
        }

        [Fact]
        public void TheCalculateWindowsPointsAreCalculatedWhenUseTheseIsTicked()
        {
            // The developer window's grids ("Use these"): anchors at (+-2, +-2) under an 8 x 8 in.
            // plate, in place of the template's layout.
            var points = new CBPPoints
            {
                UseThese = true,
                AnchorLocations = new ObservableCollection<AncLoc>(new[] { (-2.0, -2.0), (2.0, -2.0), (-2.0, 2.0), (2.0, 2.0) }.Select(p => new AncLoc { PointX = p.Item1, PointY = p.Item2 })),
                BasePlatePoints = new ObservableCollection<BPPoint>(new[] { (-4.0, -4.0), (4.0, -4.0), (4.0, 4.0), (-4.0, 4.0) }.Select(p => new BPPoint { PointX = p.Item1, PointY = p.Item2 })),
            };
            try
            {
                var b = Calculate(2000, 500, s => Globals.Default.TemporaryPoints = points);

                Assert.Equal(points.AnchorLocations.Select(p => (p.PointX, p.PointY)), b.design.Anchor.Coordinates.Select(p => (p.X, p.Y)));
                // 17.6.2: ANc = (4 + 6.75)^2 = 115.5625 in.^2: Ncbg = 115.5625 / 45.5625 x 3,628.71 =
                // 9,203.70 lb, phi 0.65: 5,982.40 lb.
                var breakout = b.result.Tension.Breakout;
                Assert.Equal(115.5625 / 45.5625 * Nb, breakout.StrengthNominal, 0.01);
                Assert.Equal(0.65 * 115.5625 / 45.5625 * Nb, breakout.Capacity, 0.01);
            }
            finally
            {
                Globals.Default.TemporaryPoints = null;
            }
        }
    }
}

using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using CBP = DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using Views = DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The metric EN 1992-4 slab template (four 1/2 in. screw anchors on a 152.4 mm square, fck 28 MPa,
    /// cracked, no edges, 4.4482 kN tension and 2.2241 kN shear) calculated as the input panel does. Metric forces
    /// are in kN throughout: the loads (Force.cs turns kN into lbf and back), the product values and the computed strengths.
    /// The US template (the same anchors in in., psi and lb) is calculated as its metric twin and answers in lb.
    /// </summary>
    [Collection("Part010 program")]
    public class EnConcreteConeTests
    {
        internal static RectangularSlab Calculate(System.Action<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject> change = null, string template = "DefaultValuesforCENRectangularSlabMetric", int unit = 2, int method = 3)
        {
            ProgramFixture.OpenTemplate(template, unit, method, method == 38 ? "AS 5216:2021" : "EN 1992-4:2018");
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            change?.Invoke(b);
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            return slab;
        }

        [Theory]
        [InlineData(3)]
        [InlineData(38)]
        public void TheConcreteConeIsEquation71ByHand(int method)
        {
            // No embedment picked from the list: hef is the size's 63.5 mm (ccr,N 95.25, scr,N 190.5 mm). EN 1992-4 (3) or AS 5216 (38).
            var slab = Calculate(b => b.SelectedHnom = null, method: method);
            var breakout = slab._rectangularSlabBusinessObject.result.Tension.Breakout;

            // EN 1992-4 (7.2): N0Rk,c = k1 sqrt(fck) hef^1.5 = 7.1 x sqrt(28) x 63.5^1.5 = 19,010.7 N = 19.01 kN.
            Assert.Equal(19.01, breakout.StrengthBasic, 2);
            // (7.3) A0c,N = 190.5^2 = 36,290 mm2; Ac,N = (152.4 + 2 x 95.25)^2 = 117,580 mm2 (ratio 3.24).
            Assert.Equal(36290.25, breakout.AreaRef, 1);
            Assert.Equal(117580.41, breakout.AreaAct, 1);
            // (7.4) psi_s,N = 1 (no edge); (7.5) psi_re,N = 0.5 + 63.5/200 = 0.8175; psi_ec,N = psi_M,N = 1.
            Assert.Equal(1.0, breakout.PsiNS, 6);
            Assert.Equal(0.8175, breakout.PsiNRE, 6);
            // (7.1) NRk,c = 19.011 x 3.24 x 1 x 0.8175 x 1 x 1 = 50.35 kN.
            Assert.Equal(50.35, breakout.StrengthNominal, 2);
            // Table 4.1: gamma_Mc = gamma_c gamma_inst = 1.5 x 1.0 (the product's gamma_inst).
            Assert.Equal(1.5, breakout.GammaN, 6);

            // The pry-out takes the same cone: (7.39c) VRk,cp = k8 NRk,c = 2 x 50.35 kN, under AS 5216 too (no further factor).
            Assert.Equal(100.7, slab._rectangularSlabBusinessObject.result.Shear.Pryout.StrenghtNominal, 1);
            // EN 1992-4 Table 7.3: the concrete ratios interact with the exponent 1.5.
            Assert.Equal(1.5, slab._rectangularSlabBusinessObject.result.Interaction.Exponent);
        }

        [Fact]
        public void AnEdgeCloserThanCcrNCutsTheConeByItsDistance()
        {
            // An edge 80 mm beyond the anchors on +x (ccr,N 95.25 mm, 1.5 hef 95.25 mm), hef 63.5 mm as above.
            var slab = Calculate(b => { b.SelectedHnom = null; b.EdgeCxPlus = "80"; });
            var breakout = slab._rectangularSlabBusinessObject.result.Tension.Breakout;

            // (7.4) psi_s,N = 0.7 + 0.3 x 80 / 95.25 = 0.9520; (7.8) psi_M,N = 1 with an edge closer than 1.5 hef.
            Assert.Equal(0.951969, breakout.PsiNS, 5);
            Assert.Equal(1.0, breakout.PsiNM, 6);
            // Ac,N = (95.25 + 152.4 + 80) x 342.9 = 112,351 mm2.
            Assert.Equal(112351.19, breakout.AreaAct, 1);
            // (7.1) NRk,c = 19.011 x 112,351 / 36,290 x 0.9520 x 0.8175 = 45.80 kN.
            Assert.Equal(45.80, breakout.StrengthNominal, 2);
        }

        [Fact]
        public void EveryFailureModeIsInKilonewtonsByHand()
        {
            // An edge 100 mm beyond the anchors on +x (the shear's direction), hef 63.5 mm, h 200 mm, static loads.
            var r = Calculate(b => { b.SelectedHnom = null; b.EdgeCxPlus = "100"; })._rectangularSlabBusinessObject.result;

            // Demands (kN, as entered): NEd 4.4482 on the group, VEd 2.2241 towards the edge.
            Assert.Equal(4.45, r.Tension.Breakout.Demand, 2);
            Assert.Equal(2.22, r.Shear.Breakout.VED, 2);
            // Steel (7.2, Table 7.1): NRk,s = As fuk = 84.52 x 758.4 N = 64.099 kN; / gamma_Ms,N 1.4 = 45.785 kN.
            Assert.Equal(45.785, r.Tension.Steel.Capacity, 0.01);
            // Pull-out: NRk,p = 12.9 kN x (28 / 17.2)^0.5 = 16.459 kN; / (gamma_c 1.5 x gamma_inst 1.0) = 10.973 kN.
            Assert.Equal(10.973, r.Tension.Pullout.Capacity, 0.01);
            // Cone (7.1): NRk,c = 50.354 kN (c = 100 > ccr,N 95.25 mm: no cut); / gamma_Mc 1.5 = 33.569 kN.
            Assert.Equal(33.569, r.Tension.Breakout.Capacity, 0.01);
            // Splitting (7.23): N0Rk,sp = min(16.459, 19.011) kN; Ac,N = (152.4 + 152.4 + 100) x 457.2 = 185,075 mm2,
            // A0c,N = 304.8^2 = 92,903 mm2; psi_s,N = 0.7 + 0.3 x 100/152.4 = 0.8969; psi_re,N 0.8175;
            // (7.26) psi_h,sp = (200/127)^(2/3) = 1.3536 <= ((63.5 + 150)/127)^(2/3) = 1.4138;
            // NRk,sp = 16.459 x 1.9921 x 0.8969 x 0.8175 x 1.3536 = 32.540 kN; / 1.5 = 21.693 kN.
            Assert.Equal(1.35358, r.Tension.Split.PSI_H_Split, 4);
            Assert.Equal(21.693, r.Tension.Split.N_RD_Split, 0.01);
            // Steel in shear (7.35): VRk,s = k7 V0Rk,s = 1.0 x 27.357 kN (not the seismic 23.255); / gamma_Ms,V 1.5 = 18.238 kN.
            Assert.Equal(18.238, r.Shear.Steel.Capacity, 0.01);
            // Pry-out (7.39c): VRk,cp = k8 NRk,c = 2 x 50.354 = 100.71 kN; / 1.5 = 67.14 kN.
            Assert.Equal(67.138, r.Shear.Pryout.Capacity, 0.01);
            // Concrete edge (7.40-7.48): c1 = 100 mm, alpha = 0.1 (63.5/100)^0.5 = 0.07969, beta = 0.1 (12.7/100)^0.2 = 0.06619,
            // V0Rk,c = 1.7 x 12.7^alpha x 63.5^beta x sqrt(28) x 100^1.5 = 14.498 kN; Ac,V = (152.4 + 2 x 150) x 150 = 67,860 mm2,
            // A0c,V = 4.5 x 100^2 = 45,000 mm2; psi_s,V = psi_h,V = psi_ec,V = psi_alpha,V = psi_re,V = 1;
            // VRk,c = 14.498 x 1.508 = 21.863 kN; / 1.5 = 14.575 kN.
            Assert.Equal(14.498, r.Shear.Breakout.VRK0, 0.001);
            Assert.Equal(67860, r.Shear.Breakout.Avc, 0.1);
            Assert.Equal(14.575, r.Shear.Breakout.Capacity, 0.01);
        }

        [Theory]
        [InlineData(1, "2", 15.51, 18.238)]
        [InlineData(9, "1", 9.33, 6.589)]
        [InlineData(10, "1", 9.33, 6.589)]
        [InlineData(10, "1", 9.33, 5.10, 18.0)]
        public void EachLoadStateTakesItsOwnValuesStaticInUncrackedConcreteTheSeismicCategoriesInCracked(int loadState, string concreteState, double pullout, double steelShear, double vsaEqC2 = 0)
        {
            // The actions screen's load states (1 static, 9 C1, 10 C2), an edge 100 mm beyond the +x anchors.
            var slab = Calculate(b =>
            {
                b.SelectedHnom = null;
                b.EdgeCxPlus = "100";
                b.SelectedLoadState = LoadState.GetLoadStates().Single(s => s.Value == loadState);
                b.SelectedState = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State.GetStates(false).Single(s => s.Value == concreteState);
                if (vsaEqC2 > 0) b.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.VsaEqC2 = vsaEqC2;
            });
            var r = slab._rectangularSlabBusinessObject.result;
            Assert.Empty(slab._rectangularSlabBusinessObject.design.Errorskeys);

            // Static, uncracked: N0Rk,p = 18.24 kN (4,100 lb) x (28 / 17.2)^0.5 = 23.27 kN; / 1.5 = 15.51 kN;
            // VRk,s = 27.357 kN / 1.5 = 18.238 kN. C1 and C2, cracked (Annex C, (C.8)): NRk,p,eq = alpha_eq 0.85 (group)
            // x 12.9 kN x 1.2759 = 13.99 kN; / 1.5 = 9.33 kN; VRk,s,eq = alpha_gap 0.5 x alpha_eq 0.85 x 23.255 kN
            // (the product's C1 and C2 value) = 9.883 kN; / 1.5 = 6.589 kN. A row whose C2 value differs (VRk,s,eq,C2 18.0 kN):
            // C2 takes it, 0.5 x 0.85 x 18.0 = 7.65 kN; / 1.5 = 5.10 kN.
            Assert.Equal(pullout, r.Tension.Pullout.Capacity, 0.01);
            Assert.Equal(steelShear, r.Shear.Steel.Capacity, 0.01);
        }

        [Fact]
        public void TheReversedShearIsTheCaseEnteredReversed()
        {
            // fck 30 MPa, an edge 90 mm beyond the +x anchors, Vx -5 kN (away from it), load reversal X 1.0, calculated
            // with the reversal as the project report does: the reversed case (Vx +5 kN, towards the edge) governs.
            var b = Calculate(b => { b.SelectedHnom = null; b.BaseMaterialStrength = 30; b.EdgeCxPlus = "90"; b.ForceXAxis = -5; b.LoadReversalX = 1.0; })._rectangularSlabBusinessObject;
            var setup = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup(b);
            var r = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS.CENCalculations(setup.design, setup.force, true).result;

            // (7.41) alpha = 0.1 (63.5/90)^0.5 = 0.08400, beta = 0.1 (12.7/90)^0.2 = 0.06759: V0Rk,c = 1.7 x 12.7^alpha x
            // 63.5^beta x sqrt(30) x 90^1.5 = 13.030 kN; Ac,V / A0c,V = (152.4 + 270) x 135 / (4.5 x 90^2) = 1.5644;
            // VRd,c = 13.030 x 1.5644 / 1.5 = 13.590 kN; 5 / 13.590 = 0.3679, as the design entered with Vx +5 kN.
            Assert.Equal(0.3679, r.Shear.DCR, 4);
        }

        [Fact]
        public void TheReversedCaseOfAnEnDesignInUsUnitsHandsBackItsOwnShears()
        {
            // The US template: fck 25 MPa (3625.94 psi), h 200 mm, an edge 100 mm beyond the +y anchors, N 3 kN, Vx 2 kN,
            // Vy -6 kN (449.62 and -1348.85 lb), load reversal Y 0.8, calculated with the reversal as the project report does.
            var b = Calculate(b =>
            {
                b.SelectedHnom = null;
                (b.BaseMaterialStrength, b.BaseMaterialThickness, b.EdgeCyPlus) = (3625.94, 7.874016, "3.937008");
                (b.ForceZAxis, b.ForceXAxis, b.ForceYAxis, b.LoadReversalY) = (674.43, 449.62, -1348.85, 0.8);
            }, "DefaultValuesforCENRectangularSlab", 1)._rectangularSlabBusinessObject;
            var setup = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup(b);
            var calc = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS.CENCalculations(setup.design, setup.force, true);

            // The reversed case (Vy +4.8 kN, towards the edge) governs: (7.41) V0Rk,c = 1.7 x 12.7^0.07969 x 63.5^0.06620 x
            // sqrt(25) x 100^1.5 = 13.70 kN; Ac,V / A0c,V = 452.4 x 150 / 45,000 = 1.508; psi_alpha,V (22.6 deg) = 1.0605:
            // VRd,c = 21.91 / 1.5 = 14.61 kN; VEd = sqrt(2^2 + 4.8^2) = 5.2 kN: 0.356.
            Assert.Equal(0.356, calc.result.Shear.DCR, 3);
            // Its anchors carry Vx 449.62 / 4 = 112.40 lb and Vy 0.8 x 1348.85 / 4 = +269.77 lb:
            // the shear steel demand is sqrt(112.40^2 + 269.77^2) = 292.25 lb, shown in whole pounds.
            Assert.All(calc.force.Vy, vy => Assert.Equal(269.77, vy, 0.01));
            Assert.Equal(292, calc.result.Shear.Steel.Demand);
            Assert.Equal(1079.08, calc.design.Actions.ForceY, 0.01);
        }

        /// <summary>
        /// The 3/8 in. (or the given size) threaded rod in the PBM-E500 adhesive at the embedment hef, picked as the anchor, insert and
        /// embedment selectors pick it (the dry hole's row); the C1 and C2 bond sets of that row are alike (6.21 MPa,
        /// 900 psi), so C2 is set apart (4.5 MPa) to show which set a load state takes. The lists are the open design method's.
        /// </summary>
        internal static void SelectAdhesive(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject b, double hef, string size = "3/8")
        {
            var repository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.DataAccess.IRepository.IAnchorRepository>();
            b.SelectedAnchor = Utilities.ToObservableCollectionFromList<Views.GetAdhesiveAnchorsForCBPNotDesignTypeView, CBP.AnchorFamily>(repository.GetAdhesiveAnchorsForCBP<Views.GetAdhesiveAnchorsForCBPNotDesignTypeView>(AnchorTypes.Adhesive, 1, Globals.Default.SelectedDesignMethod.Value, 2)).First(f => f.AnchorFamilyID == 201);
            b.SelectedAnchorSize = Utilities.ToObservableCollectionFromList<Views.GetAnchorsizesForSelectedAnchorCBPAdhesiveView, CBP.AnchorSize>(repository.GetAnchorsizesForSelectedAnchorCBP<Views.GetAnchorsizesForSelectedAnchorCBPAdhesiveView>(201, 2, 3, 0, 1, Globals.Default.SelectedDesignMethod.Value, 1)).First(s => s.AnchorDisplaySize == size);
            var insert = b.SelectedInsertSize = CBP.InsertSize.LoadAllInsertInsertSizesForCBP(31, 201, b.SelectedAnchorSize, 1).First(s => s.DisplayNominalDiameter == size);
            b.SelectedInsertMaterialType = CBP.InsertMaterialType.LoadAllInsertMaterialTypeForCBP(31, insert.OriginalDiameter, b.SelectedAnchorSize, 1).First();
            b.SelectedInsertFamilyType = new CBP.InsertFamilyType { InsertFamilyId = 31, InsertFamilyName = "Threaded rod" };
            insert.InsertSizeAdditionalPropertiesForAdhesiveAnchors = CBP.InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(b.SelectedAnchorSize, insert, b.SelectedInsertMaterialType, b.SelectedInsertFamilyType, 1, 1);
            insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = insert.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Single(p => p.HoleConditionID == 1);
            insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauSeisT1C2 = 4.5;
            b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom { Name = hef.ToString(), Value = hef };
            b.Hef = hef;
        }

        [Theory]
        [InlineData(3, 1, "2", 76.57, 42.54)]
        [InlineData(3, 9, "1", 38.85, 18.35)]
        [InlineData(3, 10, "1", 28.76, 13.58)]
        [InlineData(38, 1, "2", 76.57, 42.54)]
        [InlineData(38, 9, "1", 38.85, 18.35)]
        [InlineData(38, 10, "1", 28.76, 13.58)]
        [InlineData(3, 1, "2", 61.87, 34.37, "60", "35")]
        public void AnAdhesiveAnchorsBondTakesTheSetOfItsLoadState(int method, int loadState, string concreteState, double strengthNominal, double capacity, string shortTerm = "43", string longTerm = "24")
        {
            // EN 1992-4 (method 3) or AS 5216 (38, the 50-year working life), fck 32, h 250 mm, an edge 85 mm beyond the +x
            // anchors, N 20 kN, Vx 6 kN; the 3/8 in. rod (d 9.525 mm), hef 63.5 mm; service temperatures 43 / 24 C (band 1).
            var bond = Calculate(b =>
            {
                b.ShortTerm = shortTerm;
                b.LongTerm = longTerm;
                SelectAdhesive(b, 63.5);
                b.BaseMaterialStrength = 32;
                b.BaseMaterialThickness = 250;
                b.EdgeCxPlus = "85";
                b.ForceZAxis = 20;
                b.ForceXAxis = 6;
                b.SelectedLoadState = LoadState.GetLoadStates().Single(s => s.Value == loadState);
                b.SelectedState = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State.GetStates(false).Single(s => s.Value == concreteState);
            }, method: method)._rectangularSlabBusinessObject.result.Tension.Bond;

            // EN 1992-4 (7.13)-(7.20), psi_c = (32/20)^0.5 = 1.2649 (the product's exponent). Static, uncracked: tau_Rk =
            // 12.76 x 1.2649 = 16.140 MPa; (7.14) N0Rk,p = 16.140 x pi x 9.525 x 63.5 = 30.669 kN; (7.15) scr,Np =
            // min(7.3 x 9.525 x 12.76^0.5 = 248.4, 3 hef) = 190.5 mm, ccr,Np 95.25 mm; Ap,N / A0p,N = (171.45 + 161.2) x
            // 342.9 / 190.5^2 = 3.1431; (7.19) tau_Rk,c = 11.0 / (pi x 9.525) x (63.5 x 32)^0.5 = 16.571 MPa; (7.18)
            // psi0g,Np = 2 - (16.140 / 16.571)^1.5 = 1.0387; (7.17) psi_g,Np = 1.0387 - (152.4 / 190.5)^0.5 x 0.0387 =
            // 1.0041; (7.20) psi_s,Np = 0.7 + 0.3 x 85 / 95.25 = 0.9677; psi_re,N = 0.8175: NRk,p = 30.669 x 3.1431 x
            // 1.0041 x 0.9677 x 0.8175 = 76.57 kN; / (gamma_c 1.5 x gamma_inst 1.2) = 42.54 kN.
            // C1, cracked: tau_Rk,eq = 6.21 x 1.2649 = 7.855 MPa, k3 = 7.7 (tau_Rk,c 11.600 MPa): psi0g,Np 1.4427,
            // psi_g,Np 1.0467, NRk,p = 14.926 x 3.1431 x 1.0467 x 0.9677 x 0.8175 = 38.85 kN; x alpha_eq 0.85 / 1.8 = 18.35 kN.
            // C2, cracked: tau_Rk,eq = 4.5 x 1.2649 = 5.692 MPa: psi0g,Np 1.6562, psi_g,Np 1.0693, NRk,p 28.76 kN; 13.58 kN.
            // AS 5216 takes the same equations and factors (gamma_Mc = gamma_c gamma_inst, alpha_eq), so the same numbers.
            // Static, uncracked at 60 / 35 C (band 2, up to 72 / 43 C): tau_Rk = 10.0 x 1.2649 = 12.649 MPa, N0Rk,p 24.035 kN,
            // scr,Np still 3 hef (7.3 x 9.525 x 10^0.5 = 219.9 mm), psi0g,Np = 2 - (12.649 / 16.571)^1.5 = 1.3331, psi_g,Np
            // 1.0352: NRk,p = 24.035 x 3.1431 x 1.0352 x 0.9677 x 0.8175 = 61.87 kN; / 1.8 = 34.37 kN.
            Assert.Equal(strengthNominal, bond.StrengthNominal, 0.01);
            Assert.Equal(capacity, bond.Capacity, 0.01);
        }

        [Fact]
        public void AnAs5216AdhesiveAnchorWithoutA100YearSetIsRefusedFor100Years()
        {
            // The static uncracked case above under AS 5216 with the 100-year working life: the product has no 100-year bond set.
            var design = Calculate(b =>
            {
                SelectAdhesive(b, 63.5);
                b.BaseMaterialStrength = 32;
                b.SelectedWorkingLife = WorkingLife.GetWorkingLife().Single(w => w.Name == "100 years");
                b.SelectedState = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State.GetStates(false).Single(s => s.Value == "2");
            }, method: 38)._rectangularSlabBusinessObject.design;

            Assert.Contains("WorkingLifeValidation", design.Errorskeys);
        }

        [Fact]
        public void AnAdhesiveAnchorInUsUnitsHasItsMetricTwinsBond()
        {
            // The static uncracked case above in US units: fck 4641.2 psi (32 MPa), h 9.8425 in., edge 3.3465 in.,
            // N 4496.2 lb, V 1348.9 lb, hef 2.5 in.; the US rows give tau_Rk,ucr 1850 psi (12.755 MPa), psi_c taken on fck in MPa.
            var bond = Calculate(b =>
            {
                SelectAdhesive(b, 2.5);
                b.BaseMaterialStrength = 4641.2;
                b.BaseMaterialThickness = 9.84252;
                b.EdgeCxPlus = "3.346457";
                b.ForceZAxis = 4496.18;
                b.ForceXAxis = 1348.85;
                b.SelectedState = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State.GetStates(false).Single(s => s.Value == "2");
            }, "DefaultValuesforCENRectangularSlab", 1)._rectangularSlabBusinessObject.result.Tension.Bond;

            // NRd,p = 42.54 kN x 12.755 / 12.76 = 42.52 kN = 9,560 lb (224.809 lb per kN), within 0.2 %.
            Assert.InRange(bond.Capacity / (42.54 * 224.809), 0.997, 1.003);
        }

        [Fact]
        public void AnEnDesignInUsUnitsIsItsMetricTwinInPounds()
        {
            // The US template as the twin of the case above: fck 4061.05 psi (28 MPa), h 7.874 in. (200 mm), an edge
            // 3.937 in. (100 mm) beyond the anchors on +x, N 1000 lb (4.4482 kN), V 500 lb (2.2241 kN), hef 2.5 in.
            var r = Calculate(b =>
            {
                b.SelectedHnom = null;
                b.EdgeCxPlus = "3.937008";
                b.BaseMaterialStrength = 4061.05;
                b.BaseMaterialThickness = 7.874016;
                b.ForceZAxis = 1000;
                b.ForceXAxis = 500;
            }, "DefaultValuesforCENRectangularSlab", 1)._rectangularSlabBusinessObject.result;

            // Mode by mode the twin's hand numbers above in lb (224.809 lb per kN). The US rows carry k1 = 17, 7.114 in N,
            // MPa and mm (the metric rows 7.1), and a test strength of 2500 psi, 17.237 MPa (17.2): cone, pry-out,
            // pull-out and splitting lie within 0.2 % of the twin's.
            void Twin(double kN, double lb) => Assert.InRange(lb / (kN * 224.809), 0.997, 1.003);
            Twin(45.785, r.Tension.Steel.Capacity);
            Twin(10.973, r.Tension.Pullout.Capacity);
            Twin(33.569, r.Tension.Breakout.Capacity);
            Twin(21.693, r.Tension.Split.N_RD_Split);
            Twin(18.238, r.Shear.Steel.Capacity);
            Twin(67.138, r.Shear.Pryout.Capacity);
            Twin(14.575, r.Shear.Breakout.Capacity);
            // Table 7.3: (4.4482 / 21.693)^1.5 + (2.2241 / 14.575)^1.5 = 0.09285 + 0.05961 = 0.15246.
            Assert.InRange(r.Interaction.Interact / 0.15246, 0.997, 1.003);
        }

        [Fact]
        public void AFarEdgeDoesNotGovernAnEnDesignInUsUnits()
        {
            // The US template (fck 4000 psi = 27.579 MPa, h 8 in. = 203.2 mm) with an edge 150 in. (3810 mm) beyond the anchors on +x.
            var r = Calculate(b => { b.SelectedHnom = null; b.EdgeCxPlus = "150"; }, "DefaultValuesforCENRectangularSlab", 1)._rectangularSlabBusinessObject.result;

            // (7.41) V0Rk,c = 1.7 x 12.7^0.01291 x 63.5^0.03196 x sqrt(27.579) x 3810^1.5 = 2,477.36 kN = 556,932 lb
            // (alpha = 0.1 (63.5/3810)^0.5, beta = 0.1 (12.7/3810)^0.2); Ac,V = (152.4 + 2 x 5715) x 203.2 = 2,353,544 mm2,
            // A0c,V = 4.5 x 3810^2 = 65,322,450 mm2, psi_h,V = (5715/203.2)^0.5 = 5.3033: VRk,c = 473.36 kN; / 1.5 = 315.58 kN = 70,944 lb.
            Assert.Equal(556932, r.Shear.Breakout.VRK0, 3.0);
            Assert.Equal(70944, r.Shear.Breakout.Capacity, 3.0);
            // 500 lb against it; the shear steel (125 lb per anchor against 6150 / 1.5 = 4100 lb) governs the shear.
            Assert.Equal(r.Shear.Steel.DCR, r.Shear.DCR);
            Assert.True(r.Shear.Breakout.DCR < 0.01);
        }

        [Fact]
        public void TheSteelWithLeverArmIsInKilonewtonsInAMetricDesign()
        {
            // A standoff without grout, the plate 0 mm above the concrete.
            var slab = Calculate(b =>
            {
                b.SelectedStandoffType = StandoffType.GetStandoffTypes().First(t => t.Value == 3);
                b.StandoffDistance = 0;
            });
            var lever = slab._rectangularSlabBusinessObject.result.Shear.SteelLever;

            // EN 1992-4 (6.2): l = a3 + e1 = 0.5 x 12.7 + 12.7/2 = 12.7 mm.
            Assert.Equal(12.7, lever.LengthA, 6);
            // (7.38) MRk,s = M0Rk,s (1 - NEd/NRd,s) = 0.18302 kN m x (1 - 1.112 / (64.099/1.4)) = 0.17857 kN m.
            // (7.37) VRk,s,M = aM MRk,s / l = 178.57 kN mm / 12.7 mm = 14.061 kN; / gamma_Ms,V 1.5 = 9.37 kN.
            Assert.Equal(14.061, lever.VRKLever, 3);
            Assert.Equal(9.37, lever.Capacity, 2);
        }
    }
}

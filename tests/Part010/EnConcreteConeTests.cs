using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The metric EN 1992-4 slab template (four 1/2 in. screw anchors on a 152.4 mm square, fck 28 MPa,
    /// cracked, no edges, 4.4482 kN tension and 2.2241 kN shear) calculated as the input panel does. Metric forces
    /// are in kN throughout: the loads (Force.cs turns kN into lbf and back), the product values and the computed strengths.
    /// </summary>
    [Collection("Part010 program")]
    public class EnConcreteConeTests
    {
        private static RectangularSlab Calculate(System.Action<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject> change = null)
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCENRectangularSlabMetric", 2, 3, "EN 1992-4:2018");
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            change?.Invoke(b);
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            return slab;
        }

        [Fact]
        public void TheConcreteConeIsEquation71ByHand()
        {
            // No embedment picked from the list: hef is the size's 63.5 mm (ccr,N 95.25, scr,N 190.5 mm).
            var slab = Calculate(b => b.SelectedHnom = null);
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

            // The pry-out takes the same cone: (7.39c) VRk,cp = k8 NRk,c = 2 x 50.35 kN.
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

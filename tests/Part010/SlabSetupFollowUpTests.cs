using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The ACI 318-19 rectangular-slab template (four 1/2 in. wedge anchors, hef 2.25 in., at
    /// (+-3, +-3) in. under a 12 x 12 in. plate, f'c = 4,000 psi, 8 in. slab; see
    /// SlabHandCheckTests) with the screen's supplementary reinforcement and grout pad choices.
    /// </summary>
    [Collection("Part010 program")]
    public class SlabSetupFollowUpTests
    {
        private static RectangularSlabBusinessObject Calculate(double tension, double shearX, Action<RectangularSlabBusinessObject> change)
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = tension;
            b.ForceXAxis = shearX;
            b.MomentXAxis = b.MomentYAxis = b.MomentZAxis = b.ForceYAxis = 0;
            change(b);
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            return b;
        }

        [Fact]
        public void SupplementaryReinforcementGivesTheBreakoutPhi075OfConditionA()
        {
            // Uncracked concrete (where the screen offers the choice), a 4 in. edge beyond the +x
            // anchors, shear 500 lb towards it, supplementary reinforcement ticked.
            var b = Calculate(2000, 500, s =>
            {
                s.SelectedState = new States.State { Value = "2", Name = "Uncracked" };
                s.EdgeCxPlus = "4";
                s.IsSupplemental = true;
            });

            // 17.7.2: le = hef = 2.25 in.: Vb = 7 x 4.5^0.2 x 0.7071 x 63.2456 x 4^1.5 = 3,383.34 lb;
            // AVc / AVco = 108 / 72; psi_c,V = 1.4 (uncracked): Vcbg = 1.5 x 1.4 x 3,383.34 = 7,105.01 lb.
            // Table 17.5.3 (c), condition A: phi 0.75: 5,328.76 lb (0.70, 4,973.51 lb, without).
            var breakout = b.result.Shear.Breakout;
            Assert.Equal(7105.01, breakout.StrengthNominal, 0.01);
            Assert.Equal(0.75, breakout.PhiBreakout, 6);
            Assert.Equal(5328.76, breakout.Capacity, 0.5);
            // Table 17.5.3 (b), condition A: the tension breakout of the category 1 wedge anchor 0.75 (0.65 without).
            Assert.Equal(0.75, b.result.Tension.Breakout.Capacity / b.result.Tension.Breakout.StrengthNominal, 6);
            // Table 17.5.3 (d): pryout stays condition B, phi 0.70.
            Assert.Equal(0.70, b.result.Shear.Pryout.PhiConcrete, 6);
        }

        [Theory]
        [InlineData(5000, 0)]
        [InlineData(3000, -500)]
        public void AGroutPadAtLeastAsStrongAsTheConcreteBearsAsThePlateDoes(double grout, double anchorForce)
        {
            // A 1 in. grout pad under the plate, a compression of 2,000 lb at the plate centre.
            var b = Calculate(-2000, 500, s =>
            {
                s.SelectedStandoffType = new StandoffType { Value = 2, Name = "Standoff with grout" };
                s.StandoffDistance = 1;
                s.GroutStrength = grout;
            });

            // Grout of 5,000 psi >= f'c 4,000 psi: the plate bears through the pad on the concrete,
            // which takes the whole compression (no anchor force); grout of 3,000 psi is a standoff
            // and the four anchors alone carry it: -2,000 / 4 = -500 lb each.
            Assert.True(b.force.IsForceResolved);
            Assert.Equal(new[] { anchorForce, anchorForce, anchorForce, anchorForce }, b.force.Nz);
            // 17.7.1.2.1 either way: 0.8 x 0.65 x 5,080 = 2,641.6 lb.
            Assert.Equal(0.8 * 0.65 * 5080, b.result.Shear.Steel.Capacity, 0.5);
        }

        [Fact]
        public void ThePlatesMaterialReachesTheDesignsFixture()
        {
            // The template's 12 in. square A36 plate, 1/2 in. (Fy 36,000 psi, E 29,000,000 psi, nu 0.3, SF 1); N 3000 lb,
            // My 9000 lb in.: the anchors take 1,375.8 and 390.9 lb.
            var b = Calculate(3000, 0, s => s.MomentYAxis = 9000);
            var fixture = b.design.Fixture;
            Assert.Equal((36000.0, 29000000.0, 0.3, 1.0), (fixture.Strength, fixture.ElasticityModulus, fixture.PoissonsRatio, fixture.SafetyFactor));
            Assert.Equal(1375.82, b.force.Nz.Max(), 0.01);
        }
    }
}

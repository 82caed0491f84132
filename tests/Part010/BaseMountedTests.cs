using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class BaseMountedTests
    {
        [Fact]
        public void TheSeismicForceOfTheEquipmentIsSharedByItsAnchorsAndTheCornerAnchorCarriesTheOverturning()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            Assert.Equal(DesignPresets.BaseMounted, Globals.Default.SelectedDesignPreset);
            var module = BaseMounted.Instance;
            var b = module._baseMountedBusinessObject;
            // The equipment's loads come from the load wizard: switch its seismic loads on as the
            // wizard does (its inputs at their defaults, the template's 45 degree steps).
            b.BMELoadWizard.Active_Seismic = true;
            // On a standoff (no grout) the plate does not bear: the anchors alone take the loads.
            b.SelectedStandoffType = new DALRONO.TORMEREX.BusinessLogic.Models.StandoffType { Value = 3, Name = "Standoff without grout" };
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            module.CalculateBaseMounted();

            // 2000 lb of equipment at grade, Sds 1.96, ap 1, Rp 2.5, Ip 1: 0.4 ap Sds Wp / (Rp/Ip) =
            // 627 lb is below the floor 0.3 Sds Ip Wp, so Fp = 1176 lb; the vertical force is
            // 0.2 Sds Wp = 784 lb, against 0.9 of the weight: Fz = 784 - 1800 = -1016 lb.
            var actions = b.design.Actions;
            Assert.Equal(1176, actions.SeismicForceV, 6);
            Assert.Equal(784, actions.SeismicForceH, 6);
            Assert.Equal(-1016, actions.ForceZ, 6);
            Assert.Equal(1176, Math.Sqrt(actions.ForceX * actions.ForceX + actions.ForceY * actions.ForceY), 3);
            // The four anchors share the horizontal force: 294 lb each; the 1/2 in. anchor's steel
            // (Vsa 5080 lb, ductile, phi 0.65) is used 294 / 3302 = 0.089 in shear.
            Assert.Equal(4, b.force.Vx.Count);
            Assert.All(b.force.Vx.Zip(b.force.Vy), v => Assert.Equal(294, Math.Sqrt(v.First * v.First + v.Second * v.Second), 3));
            Assert.Equal(294 / (0.65 * 5080), b.result.Shear.Steel.DCR, 4);
            // Governing along a diagonal: Fp at the CG height (24 in.) overturns the group about it;
            // the corner anchor 1.5 x sqrt 2 in. from it takes Fz / 4 + Fp 24 / (2 x 1.5 sqrt 2) =
            // -254 + 6652.5 = 6398.5 lb, its steel (Nsa 11615 lb, phi 0.75) used 0.735 in tension.
            double corner = -1016 / 4.0 + 1176 * 24 / (2 * 1.5 * Math.Sqrt(2));
            Assert.Equal(corner, b.force.Nz.Max(), 3);
            Assert.Equal(corner / (0.75 * 11615), b.result.Tension.Steel.DCR, 4);
            // The concrete cannot hold that on a 3 in. group: the design is flagged over-utilised.
            Assert.True(b.result.Interaction.Interact > 1);
            Assert.Contains("DesignOverUtilized", b.design.Errorskeys);
        }

        [Fact]
        public void OnAnAsymmetricAnchorGroupTheElasticAnchorForcesStillBalanceTheLoads()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var module = BaseMounted.Instance;
            var b = module._baseMountedBusinessObject;
            b.BMELoadWizard.Active_Seismic = true;
            b.BMELoadWizard.Angle_Increment = 60;
            b.SelectedStandoffType = new DALRONO.TORMEREX.BusinessLogic.Models.StandoffType { Value = 3, Name = "Standoff without grout" };
            // Three anchors on a triangle about the origin: every 60 degree step bends the group
            // about an axis where the anchors lie at -1, -1 and 2 (not symmetric).
            double r3 = Math.Sqrt(3);
            b.PlateAndAnchorData.holeData.listAnchorPoints = new() { new AnchorPoint(-1, -r3), new AnchorPoint(-1, r3), new AnchorPoint(2, 0) };
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            module.CalculateBaseMounted();

            // Statics: the anchor forces add up to Fz, sum Nz y = Mx and sum Nz x = -My. At 0 degrees
            // (My = Fp 24 = 28224 lb in., Iy = 1 + 1 + 4) the anchors at x = -1 take
            // -1016 / 3 + 28224 / 6 = 4365.3 lb each, not 9069.3.
            var a = b.design.Actions;
            var c = b.design.Anchor.Coordinates;
            Assert.Equal(0, a.CriticalAngle);
            Assert.Equal(a.ForceZ, b.force.Nz.Sum(), 3);
            Assert.Equal(a.MomentX, b.force.Nz.Zip(c, (n, p) => n * p.Y).Sum(), 3);
            Assert.Equal(-a.MomentY, b.force.Nz.Zip(c, (n, p) => n * p.X).Sum(), 3);
            Assert.Equal(-1016 / 3.0 + 1176 * 24 / 6.0, b.force.Nz.Max(), 3);
        }

        [Fact]
        public void TheRooftopUpliftCoefficientFallsWithTheRoofAreaInSquareFeet()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var module = BaseMounted.Instance;
            var b = module._baseMountedBusinessObject;
            b.BMELoadWizard.EQ_Wind_Loading = true;
            b.Is_EQ_Location_Rooftop = true;
            b.MeanRoofHeight = 20;
            b.BuildingWidth = b.BuildingLength = 10;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            module.CalculateBaseMounted();

            // ASCE 7 29.4.1: the 60 x 36 in. unit covers Ar = 15 ft2, above 0.1 B L = 10 ft2 of the
            // 10 x 10 ft roof, so GCr = 1.5 - 0.5 (15 - 10) / (100 - 10) = 1.4722, not the 1.5 cap.
            Assert.Equal(1.5 - 0.5 * (15 - 10) / 90.0, b.BMELoadWizard.GCr_N, 6);
        }

        [Fact]
        public void WithNeitherWindNorSeismicOnTheEquipmentHasNoLoadsAndNoResult()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var module = BaseMounted.Instance;
            var b = module._baseMountedBusinessObject;
            Assert.False(b.BMELoadWizard.Active_Seismic || b.BMELoadWizard.EQ_Wind_Loading);
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            module.CalculateBaseMounted();

            Assert.Equal(new[] { 0.0, 0.0, 0.0, 0.0 }, b.force.Nz);
            Assert.Equal(0, b.result.Interaction?.Interact ?? 0);
            Assert.True(b.CanCalculate);
        }
    }
}

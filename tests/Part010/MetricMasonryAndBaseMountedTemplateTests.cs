using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The metric CMU wall and base-mounted templates are their imperial twins in SI: forces in kN (the unit the
    /// masonry engine reads product strengths and loads in, and the unit of the base-mounted capacities), lengths in mm.
    /// </summary>
    [Collection("Part010 program")]
    public class MetricMasonryAndBaseMountedTemplateTests
    {
        /// <summary>The metric equipment template on a standoff without grout (the anchors alone take the loads), calculated with the load wizard's loads as set.</summary>
        private static DALRONO.TORMEREX.BusinessLogic.BusinessObjects.BaseMountedBusinessObject CalculateEquipment(Action<global::BusinessObjects.BusinessObjects.BMELoadWizard> loads)
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMountedMetric", 2, 2, "ACI 318-14");
            var b = BaseMounted.Instance._baseMountedBusinessObject;
            loads(b.BMELoadWizard);
            b.SelectedStandoffType = new StandoffType { Value = 3, Name = "Standoff without grout" };
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            BaseMounted.Instance.CalculateBaseMounted();
            return b;
        }

        [Fact]
        public void TheMetricCmuWallsAnchorIsUsedAsItsImperialTwinByHand()
        {
            try
            {
                // As the imperial masonry test: grouted, cracked 200 mm units, one anchor, no plate outline;
                // the metric actions 0.444822 kN (100 lbf) out of the wall and downwards.
                var b = ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWallMetric", 0.444822, -0.444822, 2)._CMUWallBusinessObject;

                var r = b.Result.crResult;
                Assert.True(r.IsComplete && r.IsSatisfied);
                // The 1/2 in. screw anchor at 82.55 mm in kN: Nsa = 84.52 mm2 x 758.4 MPa = 64.099 kN (brittle, phi 0.65),
                // Np,cr 12.9 kN (category 2, phi 0.55), Vsa 27.357 kN (phi 0.60).
                Assert.Equal(0.444822 / (0.65 * 64.099), r.Utlizations[FailureModeType.N_Steel].Utilization, 6);
                Assert.Equal(0.444822 / (0.60 * 27.357), r.Utlizations[FailureModeType.V_Steel].Utilization, 6);
                // Pullout governs: 0.444822 / (0.55 x 12.9) = 0.06270, the imperial 100 / (0.55 x 2900).
                Assert.Equal(FailureModeType.N_Pullout, r.Tension.ControllingFailuremode);
                Assert.Equal(0.444822 / (0.55 * 12.9), r.Tension.ControllingUtilizationData.Utilization, 6);
                Assert.Equal(100 / (0.55 * 2900), r.Tension.ControllingUtilizationData.Utilization, 4);
            }
            finally
            {
                Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 1;
            }
        }

        [Fact]
        public void TheMetricEquipmentsSeismicAndAnchorForcesAreInKilonewtons()
        {
            try
            {
                var b = CalculateEquipment(w => w.Active_Seismic = true);

                // 8.8964 kN (2000 lbf) at grade, Sds 1.96, ap 1, Rp 2.5, Ip 1: the floor 0.3 Sds Ip Wp governs,
                // Fp = 5.2311 kN (1176 lbf); vertical 0.2 Sds Wp = 3.4874 kN; Fz = 3.4874 - 0.9 x 8.8964 = -4.5194 kN.
                var actions = b.design.Actions;
                Assert.Equal(0.3 * 1.96 * 8.8964, actions.SeismicForceV, 6);
                Assert.Equal(0.2 * 1.96 * 8.8964, actions.SeismicForceH, 6);
                Assert.Equal(0.2 * 1.96 * 8.8964 - 0.9 * 8.8964, actions.ForceZ, 6);
                // The four anchors share Fp: 1.3078 kN (294 lbf) each; the steel, Vsa 22.597 kN, ductile, phi 0.65,
                // is used 1.3078 / 14.688 = 0.089 as in the imperial twin (294 / 3302).
                Assert.All(b.force.Vx.Zip(b.force.Vy), v => Assert.Equal(0.3 * 1.96 * 8.8964 / 4, Math.Sqrt(v.First * v.First + v.Second * v.Second), 6));
                Assert.Equal(0.3 * 1.96 * 8.8964 / 4 / (0.65 * 22.597), b.result.Shear.Steel.DCR, 3);
                Assert.Equal(294 / (0.65 * 5080), b.result.Shear.Steel.DCR, 3);
                // As the imperial twin the sweep governs along the diagonal, 45 degrees: the corner anchor takes
                // Fz / 4 + Fp CGz sqrt 2 / (4 x 38.1) = -1.1299 + 29.5915 = 28.462 kN (6,398.5 lb).
                Assert.Equal(45, b.design.Actions.CriticalAngle);
                Assert.Equal((0.2 * 1.96 - 0.9) * 8.8964 / 4 + 0.3 * 1.96 * 8.8964 * 609.6 * Math.Sqrt(2) / (4 * 38.1), b.force.Nz.Max(), 3);
                // The steel with lever arm governs the shear: M0 = 1.2 Wel futa = 1.2 x 74.19 mm3 x 792.9 MPa = 70.59 kN mm,
                // MRk = M0 (1 - 28.462 / 38.75) = 18.74 kN mm, arm 12.7 / 2 + 0.5 x 12.7 = 12.7 mm: VRk = 1.4757 kN,
                // 1.3078 / (0.65 x 1.4757) = 1.3634, the imperial twin's 294 / (0.65 x 331.75 lb).
                Assert.Equal(0.3 * 1.96 * 8.8964 / 4 / (0.65 * 1.4757), b.result.Shear.DCR, 3);
                Assert.Equal(294 / (0.65 * 331.75), b.result.Shear.DCR, 3);
            }
            finally
            {
                Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 1;
            }
        }

        [Fact]
        public void TheMetricEquipmentsWindForcesAreInKilonewtons()
        {
            try
            {
                var b = CalculateEquipment(w =>
                {
                    w.EQ_Wind_Loading = true;
                    w.Wind_Exposure = new DALRONO.TORMEREX.BusinessObject.WindExposure { Value = 2 };
                    w.Wind_Velocity = 51.4096;
                });

                // ASCE 7 (SI), exposure C, 51.41 m/s (115 mph), the 1524 x 914.4 x 1219.2 mm unit at grade: Kz =
                // 2.01 (4.57 / 274.32)^(2 / 9.5) = 0.8488, qz = 0.613 Kz Kd V^2 = 0.613 x 0.8488 x 0.9 x 51.41^2 =
                // 1,237.7 N/m2. As the imperial twin the long face governs, 90 degrees: Cf = 1.3 + (1.333 - 1) / 6 x 0.1
                // = 1.3056, F = qz G Cf Af = 1,237.7 x 0.85 x 1.3056 x 1.524 x 1.2192 = 2,552 N = 2.552 kN (574.1 lb);
                // Fn = qz x 1.524 x 0.9144 = 1.725 kN (388.0 lb).
                var actions = b.design.Actions;
                Assert.Equal(90, actions.CriticalAngle);
                Assert.Equal(2.552, actions.WindForceV, 3);
                Assert.Equal(1.725, actions.WindForceH, 3);
                // The +y anchors take (Fn - 0.9 W) / 4 + F H / 2 / (4 x 38.1) = -1.5705 + 10.2078 = 8.637 kN (1,943 lb).
                Assert.Equal((1.7247 - 0.9 * 8.8964) / 4 + 2.55196 * 609.6 / (4 * 38.1), b.force.Nz.Max(), 3);
            }
            finally
            {
                Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 1;
            }
        }
    }
}

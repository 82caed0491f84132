using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Data.Models.Conditions.Actions;
using DALRONO.TORMEREX.Data.Models.Conditions.Attachements;
using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using DALRONO.TORMEREX.Data.Models.Conditions.Fixtures;
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Data.Models.Conditions.Substrates;
using DALRONO.TORMEREX.Data.Models.Design.Options;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;
using DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Data.Models.Tables.Performance.ESR;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024;
using UnitsNet;
using Xunit;

namespace Tormerex.Tests.Part004
{
    /// <summary>
    /// AC58-24 adhesive anchor in a CMU wall through StrengthAnchorageAC058v24, the engine entry
    /// that 010's MasonryCalculator runs for adhesive anchors. One 1/2 in threaded rod (Ase =
    /// 0.1419 in², futa = 58 ksi), hef = 4 in, f'm = 2000 psi (√f'm = 44.721), dry hole, uncracked,
    /// SDC B, 800 lb tension through the anchor, 48 in × 48 in wall. Design strengths are
    /// φ ∙ Sn ≥ U with φ = 0.75 for ductile steel and 0.65 for masonry and bond (category 1).
    /// </summary>
    public class MasonryAnchorageTests
    {
        static PointXY P(double x, double y) => new(Length.FromInches(x), Length.FromInches(y));

        static DesignCondition Wall(bool grouted, PointXY anchorAt)
        {
            var rod = new Rod { Type = ClassifyInsertType.Rod, NominalDiameter = Length.FromInches(0.5), CrossSectionalArea = Area.FromSquareInches(0.1419) };
            var steel = new StrengthSteel { Ductility = true, Ase = Area.FromSquareInches(0.1419), Yield = Pressure.FromKilopoundsForcePerSquareInch(36), Ultimate = Pressure.FromKilopoundsForcePerSquareInch(58) };
            var rated = new ServiceTemp { ShortTerm = Temperature.FromDegreesFahrenheit(180), LongTerm = Temperature.FromDegreesFahrenheit(110) };
            var alphas = new Dictionary<AlphaFactor, double> { { AlphaFactor.Sustained, 1.0 }, { AlphaFactor.WaterSat, 1.0 } };
            var anchor = new AnchorAdhesive
            {
                Group = ClassifyAnchorGroup.PostIn, Type = ClassifyAnchorType.PI_Adhesive, Embedment = Length.FromInches(4),
                Performance = new PerformanceESRAdhesive
                {
                    Diameter = Length.FromInches(0.5), EffectivenessFactorCr = 17, EffectivenessFactorUc = 24,
                    Inserts = new() { { rod, new() { { LoadAxis.Axial, steel }, { LoadAxis.Shear, steel } } } },
                    // Grouted: τuncr = 1100 psi. Hollow: tested characteristic tension 2000 lb.
                    Taus = new() { { rated, new() { { StrengthLevel.UC, new StrengthBond { Strength = Pressure.FromPoundsForcePerSquareInch(1100), NormalizationStrength = Pressure.FromPoundsForcePerSquareInch(2000), AlphaFactors = alphas } } } } },
                    Strengths = new() { { rated, new() { { StrengthLevel.UC, new StrengthAnchor { StrengthAxial = Force.FromPoundsForce(2000), StrengthShear = Force.FromPoundsForce(1500), AlphaFactors = alphas } } } } },
                    Categories = new() { { BoreholeMoistureLevel.DRY, ClassifyAnchorSensitivity.Cat1 } },
                }
            };
            var plate = new List<PointXY> { P(anchorAt.X.Inches - 2, anchorAt.Y.Inches - 2), P(anchorAt.X.Inches - 2, anchorAt.Y.Inches + 2), P(anchorAt.X.Inches + 2, anchorAt.Y.Inches + 2), P(anchorAt.X.Inches + 2, anchorAt.Y.Inches - 2) };
            return new DesignCondition
            {
                Anchor = anchor, Insert = rod,
                Attachment = new AttachmentNull { Position = new Position { Coordinate = anchorAt } },
                Fixture = new FixturePlate { Thickness = Length.FromInches(0.5), Vertices = new Boundry { Outline = plate }, FixtureHoles = new() { new FixtureHole { P1 = anchorAt, P2 = anchorAt, Diameter = Length.FromInches(0.5625) } } },
                Substrate = new SubstrateMasonry
                {
                    Grouted = grouted, Thickness = Length.FromInches(7.625), Material = new Material { UltimateStrength = Pressure.FromPoundsForcePerSquareInch(2000) },
                    Edges = new Boundry { Outline = new List<PointXY> { P(0, 0), P(0, 48), P(48, 48), P(48, 0) } }, Boreholes = new Borehole { Moisture = BoreholeMoistureLevel.DRY },
                },
                Loading = new Loading { SDC = SDC.B, Resultant = new Resultant { Fz = Force.FromPoundsForce(800) } },
                Environmental = new ServiceConditions { Cracking = false, Temps = new ServiceTemp { ShortTerm = Temperature.FromDegreesFahrenheit(100), LongTerm = Temperature.FromDegreesFahrenheit(70) } },
                Options = new DesignOptionsMasonry(),
            };
        }

        static StrengthAnchorageAC058v24 Run(DesignCondition condition)
        {
            var engine = new StrengthAnchorageAC058v24 { Condition = condition };
            // MasonryCalculator prepares the report values right after the run.
            engine.SetDisplayValues(new DesignUnitsUSC());
            return engine;
        }

        [Fact]
        public void GroutedCmu_AnchorNearEdge()
        {
            // Anchor 4 in from the wall's X- edge.
            // Steel: Nsa = Ase futa = 0.1419 ∙ 58000 = 8230.2 lb; 800 / (0.75 ∙ 8230.2) = 0.1296.
            // Breakout (km = 24 uncracked): Nb = 24 ∙ 44.721 ∙ 4^1.5 = 8586.5 lb;
            //   ANm = (4 + 6) ∙ 12 = 120 in², ANmo = 9 hef² = 144 in²; ψed = 0.7 + 0.3 ∙ 4/6 = 0.9;
            //   Nmb = 120/144 ∙ 0.9 ∙ 8586.5 = 6439.9 lb; 800 / (0.65 ∙ 6439.9) = 0.1911.
            // Bond (Eq. 3.3.2.17.1): cNa = 10 ∙ 0.5 ∙ √(1100/1100) = 5 in, ANao = 100 in²,
            //   ANa = (4 + 5) ∙ 10 = 90 in², ψed,Na = 0.7 + 0.3 ∙ 4/5 = 0.94,
            //   Nba,m = 1100 ∙ π ∙ 0.5 ∙ 4 = 6911.5 lb; Nma = 0.9 ∙ 0.94 ∙ 6911.5 = 5847.1 lb;
            //   800 / (0.65 ∙ 5847.1) = 0.2105 (governs).
            var s = Run(Wall(grouted: true, P(4, 24)));
            var u = s.Result.Utlizations;
            Assert.Equal(0.1296, u[FailureModeType.N_Steel].Utilization, 4);
            Assert.Equal(6439.9, u[FailureModeType.N_Breakout].Nominal.Value.PoundsForce, 1);
            Assert.Equal(0.1911, u[FailureModeType.N_Breakout].Utilization, 4);
            Assert.Equal(5847.1, u[FailureModeType.N_Bond].Nominal.Value.PoundsForce, 1);
            Assert.Equal(0.2105, u[FailureModeType.N_Bond].Utilization, 4);
            Assert.Equal(FailureModeType.N_Bond, s.Result.Tension.ControllingFailuremode);
            Assert.True(s.Result.IsComplete);
            Assert.True(s.Result.IsSatisfied);
        }

        [Fact]
        public void HollowCmu_PulloutGoverns()
        {
            // Ungrouted: steel and pullout only. Anchor 16 in from every edge, beyond ccr = 4 in,
            // so the characteristic 2000 lb stands; 800 / (0.65 ∙ 2000) = 0.6154 (governs).
            var s = Run(Wall(grouted: false, P(16, 24)));
            var u = s.Result.Utlizations;
            Assert.False(u.ContainsKey(FailureModeType.N_Breakout));
            Assert.Equal(0.1296, u[FailureModeType.N_Steel].Utilization, 4);
            Assert.Equal(2000, u[FailureModeType.N_Pullout].Nominal.Value.PoundsForce, 6);
            Assert.Equal(0.6154, u[FailureModeType.N_Pullout].Utilization, 4);
            Assert.Equal(FailureModeType.N_Pullout, s.Result.Tension.ControllingFailuremode);
            Assert.True(s.Result.IsSatisfied);
        }

        [Fact]
        public void HollowCmu_ServiceTemperatureAboveRating_PulloutCheckFails()
        {
            // 250/200 °F exceeds the only rated row (180/110 °F): the run completes and, with no
            // rated strength, the pullout check 800 lb ≤ φ ∙ 0 fails.
            var condition = Wall(grouted: false, P(16, 24));
            condition.Environmental.Temps = new ServiceTemp { ShortTerm = Temperature.FromDegreesFahrenheit(250), LongTerm = Temperature.FromDegreesFahrenheit(200) };
            var s = Run(condition);
            Assert.True(s.Result.IsComplete);
            Assert.False(s.Result.Utlizations[FailureModeType.N_Pullout].IsValid);
        }
    }
}

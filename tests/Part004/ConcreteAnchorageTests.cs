using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions.Fixtures;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Axial;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Shear;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using UnitsNet;
using Xunit;

namespace Tormerex.Tests.Part004
{
    /// <summary>
    /// ACI 318-19 chapter 17 through the engine's own entry points (ACI31819CH17.Tensile/Shear
    /// ...ComputeStrength, as its strength groups call them). Common data: f'c = 4000 psi
    /// (√f'c = 63.246), normalweight (λa = 1.0, 17.2.4.1), cracked, Condition B, 20 in × 20 in
    /// slab 12 in thick; the single anchor sits at (3, 10) in, 3 in from the X- edge; the group is
    /// two anchors at (3, 8) and (3, 12) in (s = 4 in along that edge).
    /// </summary>
    public class ConcreteAnchorageTests
    {
        static readonly Pressure Fc = Pressure.FromPoundsForcePerSquareInch(4000);
        static PointXY P(double x, double y) => new(Length.FromInches(x), Length.FromInches(y));
        static Force Lb(double f) => Force.FromPoundsForce(f);
        static Boundry Slab => new() { Outline = new List<PointXY> { P(0, 0), P(0, 20), P(20, 20), P(20, 0) } };
        static Dictionary<PointXY, Force> Single(double f) => new() { { P(3, 10), Lb(f) } };
        static Dictionary<PointXY, Force> Group(double f) => new() { { P(3, 8), Lb(f) }, { P(3, 12), Lb(f) } };

        // 1/2 in headed stud: Ase = 0.196 in², fya = 51 ksi, futa = 65 ksi (< 1.9 fya, < 125 ksi).
        static StrengthSteel Stud => new() { Ductility = true, Ase = Area.FromSquareInches(0.196), Yield = Pressure.FromKilopoundsForcePerSquareInch(51), Ultimate = Pressure.FromKilopoundsForcePerSquareInch(65) };

        // Undercut anchor, category 1, hef = 4 in, kc = 17.
        static ConditionTensionBreakout Breakout(Dictionary<PointXY, Force> forces) => new()
        {
            AnchorForcePoints = forces, AnchorGroup = ClassifyAnchorGroup.PostIn, AnchorType = ClassifyAnchorType.PI_Undercut,
            AnchorSensitivity = ClassifyAnchorSensitivity.Cat1, Fpc = Fc, Heff = Length.FromInches(4), Cac = Length.FromInches(8),
            IsServiceLoadCracked = true, Lambda = 1.0, Kc = 17, SubstrateBoundry = Slab,
        };

        // Adhesive anchor da = 1/2 in, hef = 4 in, τuncr = 2000 psi, τcr = 1000 psi, category 1.
        static ConditionTensionBond Bond(Dictionary<PointXY, Force> forces, bool withCrackedTau = true)
        {
            var taus = new Dictionary<StrengthLevel, StrengthBond> { { StrengthLevel.UC, Tau(2000) } };
            if (withCrackedTau) taus.Add(StrengthLevel.CR, Tau(1000));
            return new()
            {
                AnchorForcePoints = forces, AnchorType = ClassifyAnchorType.PI_Adhesive, AnchorSensitivity = ClassifyAnchorSensitivity.Cat1,
                DiameterNominal = Length.FromInches(0.5), Heff = Length.FromInches(4), Cac = Length.FromInches(8), Fpc = Fc,
                Lambda = 1.0, IsServiceLoadCracked = true, Taus = taus, SubstrateBoundry = Slab,
            };
        }
        static StrengthBond Tau(double psi) => new() { Strength = Pressure.FromPoundsForcePerSquareInch(psi), NormalizationStrength = Pressure.FromPoundsForcePerSquareInch(2500) };

        static ConditionShearBreakout ShearBreakout(params PointXY[] anchors)
        {
            var c = new ConditionShearBreakout
            {
                AnchorGroup = ClassifyAnchorGroup.PostIn, AnchorType = ClassifyAnchorType.PI_Undercut, DiameterNominal = Length.FromInches(0.5),
                Heff = Length.FromInches(4), Member = Slab, Fpc = Fc, ConstantStiffnessAnchor = true, MemberThickness = Length.FromInches(12),
                Lambda = 1.0, ServiceLoadCracked = true,
            };
            // 1000 lb toward the X- edge on each anchor.
            foreach (var a in anchors) c.AnchorShearPoints.Add(a, (Lb(-1000), Force.Zero));
            return c;
        }

        [Fact]
        public void TensionSteel_SingleStud()
        {
            // Eq. 17.6.1.2: Nsa = Ase,N ∙ futa = 0.196 ∙ 65000 = 12740 lb; ductile φ = 0.75
            // (Table 17.5.3(a)); 6000 / (0.75 ∙ 12740) = 0.6279.
            var s = ACI31819CH17.Tensile.Steel.ComputeStrength(new ConditionTensionSteel { AnchorForcePoints = Single(6000), AnchorType = ClassifyAnchorType.CI_HeadedStud, Anchor = Stud });
            Assert.Equal(12740, s.Result.Nsa.Value.PoundsForce, 0);
            Assert.Equal(0.75, s.Result.Phi.Value);
            Assert.Equal(0.6279, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void TensionBreakout_SingleNearEdge()
        {
            // Eq. 17.6.2.2.1: Nb = kc λa √f'c hef^1.5 = 17 ∙ 63.246 ∙ 8 = 8601.4 lb.
            // ANco = 9 hef² = 144 in²; ANc = (3 + 6) ∙ 12 = 108 in² (ca,min = 3 in < 1.5 hef).
            // Eq. 17.6.2.4.1b: ψed,N = 0.7 + 0.3 ∙ 3 / 6 = 0.85; ψc,N = ψcp,N = 1.0 (cracked).
            // Eq. 17.6.2.1a: Ncb = 108/144 ∙ 0.85 ∙ 8601.4 = 5483.4 lb; φ = 0.65 (Table 17.5.3(b), cat. 1);
            // 2000 / (0.65 ∙ 5483.4) = 0.5611.
            var s = ACI31819CH17.Tensile.Breakout.ComputeStrength(Breakout(Single(2000)));
            Assert.Equal(0.85, s.Result.PsiEdN.Value, 4);
            Assert.Equal(5483.4, s.Result.Ncb.Value.PoundsForce, 1);
            Assert.Equal(0.5611, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void TensionBreakout_GroupNearEdge()
        {
            // ANc = (3 + 6) ∙ (6 + 4 + 6) = 144 in² = ANco; ψec,N = 1.0 (no eccentricity).
            // Eq. 17.6.2.1b: Ncbg = 1.0 ∙ 0.85 ∙ 8601.4 = 7311.2 lb; Nua,g = 4000 lb;
            // 4000 / (0.65 ∙ 7311.2) = 0.8417.
            var s = ACI31819CH17.Tensile.Breakout.ComputeStrength(Breakout(Group(2000)));
            Assert.Equal(7311.2, s.Result.Ncb.Value.PoundsForce, 1);
            Assert.Equal(0.8417, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void TensionBreakout_NoTensionDemand()
        {
            // Pure shear: the anchor carries no tension, so no cluster forms and no breakout
            // strength is reported, rather than the evaluation throwing.
            var s = ACI31819CH17.Tensile.Breakout.ComputeStrength(Breakout(Single(0)));
            Assert.False(s.Result.Info.IsReported);
        }

        [Fact]
        public void TensionPullout_HeadedStud()
        {
            // Eq. 17.6.3.2.2a: Np = 8 Abrg f'c = 8 ∙ 0.5 ∙ 4000 = 16000 lb; ψc,P = 1.0 cracked
            // (17.6.3.3.1); Eq. 17.6.3.1: Npn = 16000 lb; cast-in φ = 0.70 (Table 17.5.3(c));
            // 5600 / (0.70 ∙ 16000) = 0.5.
            var s = ACI31819CH17.Tensile.Pullout.ComputeStrength(new ConditionTensionPullout
            {
                AnchorForcePoints = Single(5600), AnchorGroup = ClassifyAnchorGroup.CastIn, AnchorType = ClassifyAnchorType.CI_HeadedStud,
                IsServiceLoadCracked = true, Fpc = Fc, Abrg = Area.FromSquareInches(0.5),
            });
            Assert.Equal(16000, s.Result.Npn.Value.PoundsForce, 0);
            Assert.Equal(0.5, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void TensionBond_SingleNearEdge()
        {
            // Eq. 17.6.5.1.2b: cNa = 10 da √(τuncr/1100) = 5 ∙ √(2000/1100) = 6.742 in;
            // ANao = (2 cNa)² = 181.82 in²; ANa = (3 + 6.742) ∙ 13.484 = 131.36 in².
            // Eq. 17.6.5.4.1b: ψed,Na = 0.7 + 0.3 ∙ 3 / 6.742 = 0.8335; ψcp,Na = 1.0 (cracked, 17.6.5.5.2).
            // Eq. 17.6.5.2.1: Nba = λa τcr π da hef = 1000 ∙ π ∙ 0.5 ∙ 4 = 6283.2 lb.
            // Eq. 17.6.5.1a: Na = 131.36/181.82 ∙ 0.8335 ∙ 6283.2 = 3783.6 lb; φ = 0.65;
            // 2000 / (0.65 ∙ 3783.6) = 0.8132.
            var s = ACI31819CH17.Tensile.Bond.ComputeStrength(Bond(Single(2000)));
            Assert.Equal(1.0, s.Result.PsiCpNa.Value);
            Assert.Equal(6283.2, s.Result.Nba.Value.PoundsForce, 1);
            Assert.Equal(3783.6, s.Result.Na.Value.PoundsForce, 1);
            Assert.Equal(0.8132, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void TensionBond_GroupNearEdge()
        {
            // ANa = (3 + 6.742) ∙ (6.742 + 4 + 6.742) = 170.33 in²; ψec,Na = 1.0.
            // Eq. 17.6.5.1b: Nag = 170.33/181.82 ∙ 0.8335 ∙ 6283.2 = 4906.1 lb; Nua,g = 3000 lb;
            // 3000 / (0.65 ∙ 4906.1) = 0.9408.
            var s = ACI31819CH17.Tensile.Bond.ComputeStrength(Bond(Group(1500)));
            Assert.Equal(4906.1, s.Result.Na.Value.PoundsForce, 1);
            Assert.Equal(0.9408, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void TensionBond_CrackedConcreteWithoutCrackedBondStrength_IsRejected()
        {
            // An adhesive qualified for uncracked concrete only has no τcr: the engine refuses
            // the cracked case and computes no bond strength.
            var s = ACI31819CH17.Tensile.Bond.ComputeStrength(Bond(Single(2000), withCrackedTau: false));
            Assert.Contains(s.Statements, m => m.Statement == "Anchor Not Suitable for Cracked Condition.");
            Assert.Null(s.Result.Na);
            Assert.False(s.Result.Info.IsReported);
        }

        [Fact]
        public void TensionBlowout_PerpendicularEdgeCloserThanCa1()
        {
            // 17.6.4.1.1: Nsb × (1 + ca2/ca1)/4 with 1.0 ≤ ca2/ca1 ≤ 3.0; ca1 = 4 in, ca2 = 2 in
            // takes the ratio as 1.0, so the factor is 0.5.
            var e = ACI31819CH17.Tensile.Blowout.ComputeModificationFactorPerpendicularEdge(
                new() { Value = Length.FromInches(4) }, new() { Value = Length.FromInches(2) });
            Assert.Equal(0.5, e.Factor, 4);
        }

        [Fact]
        public void ShearSteel_SingleStud()
        {
            // Eq. 17.7.1.2a (cast-in headed stud): Vsa = Ase,V ∙ futa = 12740 lb; ductile φ = 0.65;
            // 4000 / (0.65 ∙ 12740) = 0.4830.
            var s = ACI31819CH17.Shear.Steel.ComputeStrength(new ConditionShearSteel { AnchorForcePoints = Single(4000), AnchorType = ClassifyAnchorType.CI_HeadedStud, Anchor = Stud });
            Assert.Equal(12740, s.Result.Vsa.Value.PoundsForce, 0);
            Assert.Equal(0.4830, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void ShearBreakout_SingleTowardNearEdge()
        {
            // ca1 = 3 in; le = hef = 4 in (≤ 8 da). Eq. 17.7.2.2.1a: 7 (le/da)^0.2 √da λa √f'c ca1^1.5
            // = 7 ∙ 8^0.2 ∙ 0.7071 ∙ 63.246 ∙ 5.196 = 2465.5 lb; Eq. 17.7.2.2.1b: 9 ∙ 63.246 ∙ 5.196
            // = 2957.7 lb; Vb = 2465.5 lb. Avc = Avco = 4.5 ca1² = 40.5 in²; ψed,V = ψc,V = ψh,V = 1.0.
            // Eq. 17.7.2.1a: Vcb = 2465.5 lb; φ = 0.70; 1000 / (0.70 ∙ 2465.5) = 0.5794.
            var s = ACI31819CH17.Shear.Breakout.ComputeStrength(ShearBreakout(P(3, 10)));
            Assert.Equal(Edge.XM, s.Result.Edge);
            Assert.Equal(2465.5, s.Result.Vb.Value.PoundsForce, 1);
            Assert.Equal(2465.5, s.Result.Vcb.Value.PoundsForce, 1);
            Assert.Equal(0.5794, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void ShearBreakout_GroupTowardNearEdge()
        {
            // Avc = 1.5 ca1 ∙ (1.5 ca1 + s + 1.5 ca1) = 4.5 ∙ 13 = 58.5 in²; Eq. 17.7.2.1b:
            // Vcbg = 58.5/40.5 ∙ 2465.5 = 3561.3 lb; Vua,g = 2000 lb; 2000 / (0.70 ∙ 3561.3) = 0.8023.
            var s = ACI31819CH17.Shear.Breakout.ComputeStrength(ShearBreakout(P(3, 8), P(3, 12)));
            Assert.Equal(3561.3, s.Result.Vcb.Value.PoundsForce, 1);
            Assert.Equal(2000, s.Result.Vua.Value.PoundsForce, 6);
            Assert.Equal(0.8023, s.Result.Info.Utilization, 4);
        }

        [Fact]
        public void ShearBreakout_NoShearDemand()
        {
            // Pure tension: the anchor carries no shear toward any edge, so no edge is checked
            // and nothing is reported, rather than the evaluation throwing.
            var c = ShearBreakout();
            c.AnchorShearPoints.Add(P(3, 10), (Force.Zero, Force.Zero));
            var s = ACI31819CH17.Shear.Breakout.ComputeStrength(c);
            Assert.False(s.Result.Info.IsReported);
        }

        [Fact]
        public void ShearPryout_SingleAndGroup()
        {
            // Eq. 17.7.3.1a/b: Vcp = kcp Ncp with kcp = 2.0 (hef ≥ 2.5 in) and Ncp = Ncb from the
            // breakout tests; φ = 0.70 (Table 17.5.3(c)).
            // Single: 2 ∙ 5483.4 = 10966.8 lb; 1000 / (0.70 ∙ 10966.8) = 0.1303.
            // Group:  2 ∙ 7311.2 = 14622.4 lb; 2000 / (0.70 ∙ 14622.4) = 0.1954.
            ConditionShearPryout Pryout(Dictionary<PointXY, Force> shears) => new()
            {
                AnchorGroup = ClassifyAnchorGroup.PostIn, AnchorType = ClassifyAnchorType.PI_Undercut, Heff = Length.FromInches(4), ModelBreakout = Breakout(shears)
            };
            var single = ACI31819CH17.Shear.Pryout.ComputeStrength(Pryout(Single(1000)));
            var group = ACI31819CH17.Shear.Pryout.ComputeStrength(Pryout(Group(1000)));
            Assert.Equal(2.0, single.Result.Kcp.Value);
            Assert.Equal(10966.8, single.Result.Vcp.Value.PoundsForce, 1);
            Assert.Equal(0.1303, single.Result.Info.Utilization, 4);
            Assert.Equal(14622.4, group.Result.Vcp.Value.PoundsForce, 1);
            Assert.Equal(0.1954, group.Result.Info.Utilization, 4);
        }

        [Fact]
        public void TorqueOnTwoAnchorsGivesShearAcrossTheirArm()
        {
            // Torsional shear as the force solver gives it: anchors at (1, 10) and (5, 10) in,
            // centroid (3, 10), J = 2² + 2² = 8 in²; Mz = 100 lb∙in gives 100 ∙ 2 / 8 = 25 lb on each
            // anchor, perpendicular to its arm (along Y), none along X.
            var holes = new List<FixtureHole> { new() { P1 = P(1, 10), P2 = P(1, 10) }, new() { P1 = P(5, 10), P2 = P(5, 10) } };
            var shear = new SolverForcesShear { Condition = new ModelForcesShear { FixtureHoles = holes, Mz = Torque.FromPoundForceInches(100) } }.Result;
            var (_, vx, vy) = shear.ShearPoints[holes[1].P1];
            Assert.Equal(25, vy.PoundsForce, 6);
            Assert.Equal(0, vx.PoundsForce, 6);
            Assert.Equal(-25, shear.ShearPoints[holes[0].P1].Item3.PoundsForce, 6);
        }

        [Fact]
        public void UpliftWithMomentBearsOnThePlateEdge()
        {
            // 10 in × 10 in plate, anchors at (0, ±2) in, Fz = 1000 lb uplift, Mx = 1500 lb∙in.
            // Anchors alone would take 500 ± 1500 ∙ 2 / 8 = 125 / 875 lb, but that line runs
            // below zero before the plate edge (125 − 187.5 ∙ 3 < 0), so the plate bears there:
            // some compression C, and the anchors carry 1000 + C in total.
            var axial = new SolverForcesAxial { Condition = new ModelForcesAxial
            {
                AnchorCoordinates = new List<PointXY> { P(0, -2), P(0, 2) }, FixtureCoordinates = new List<PointXY> { P(-5, -5), P(5, -5), P(5, 5), P(-5, 5), P(-5, -5) },
                Fz = Lb(1000), Mx = Torque.FromPoundForceInches(1500), StrengthConcrete = Fc, ElasticModulusConcrete = Pressure.FromPoundsForcePerSquareInch(3600000),
                ElasticModulusSteel = Pressure.FromGigapascals(200), AnchorCrossSectionalArea = Area.FromSquareInches(0.196), AnchorDiameter = Length.FromInches(0.5),
            } }.Result;
            Assert.True(axial.IsResolved);
            Assert.True(axial.ResultingCompressionForce.PoundsForce > 1);
            Assert.Equal(1000, (axial.ResultingTensionForce - axial.ResultingCompressionForce).PoundsForce, 0);
        }
    }
}

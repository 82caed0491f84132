using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using UnitsNet;
using Xunit;
using Xunit.Abstractions;

namespace Tormerex.Tests.Part004
{
    public class Explore
    {
        private readonly ITestOutputHelper o;
        public Explore(ITestOutputHelper o) { this.o = o; }
        static PointXY P(double x, double y) => new(Length.FromInches(x), Length.FromInches(y));
        static Boundry Slab(double w, double h) => new Boundry { Outline = new List<PointXY> { P(0,0), P(0,h), P(w,h), P(w,0) } };
        static ConditionTensionBreakout Brk(Dictionary<PointXY, Force> f) => new ConditionTensionBreakout
        {
            AnchorForcePoints = f,
            AnchorGroup = ClassifyAnchorGroup.PostIn, AnchorType = ClassifyAnchorType.PI_Undercut, AnchorSensitivity = ClassifyAnchorSensitivity.Cat1,
            Fpc = Pressure.FromPoundsForcePerSquareInch(4000), Heff = Length.FromInches(4), Cac = Length.FromInches(8),
            IsServiceLoadCracked = true, Lambda = 1.0, Kc = 17, SubstrateBoundry = Slab(20, 20),
        };
        static StrengthSteel Stud => new StrengthSteel { Ductility = true, Ase = Area.FromSquareInches(0.196), Yield = Pressure.FromKilopoundsForcePerSquareInch(51), Ultimate = Pressure.FromKilopoundsForcePerSquareInch(65) };

        [Fact]
        public void All()
        {
            var g = ACI31819CH17.Tensile.Breakout.ComputeStrength(Brk(new() { { P(3, 8), Force.FromPoundsForce(2000) }, { P(3, 12), Force.FromPoundsForce(2000) } }));
            o.WriteLine($"Ncbg={g.Result.Ncb?.Value} U={g.Result.Info.Utilization}");
            var st = ACI31819CH17.Tensile.Steel.ComputeStrength(new ConditionTensionSteel { AnchorForcePoints = new() { { P(3, 10), Force.FromPoundsForce(6000) } }, AnchorType = ClassifyAnchorType.CI_HeadedStud, Anchor = Stud });
            o.WriteLine($"Nsa={st.Result.Nsa?.Value} phi={st.Result.Phi?.Value} U={st.Result.Info.Utilization}");
            var po = ACI31819CH17.Tensile.Pullout.ComputeStrength(new ConditionTensionPullout { AnchorForcePoints = new() { { P(3, 10), Force.FromPoundsForce(5600) } }, AnchorGroup = ClassifyAnchorGroup.CastIn, AnchorType = ClassifyAnchorType.CI_HeadedStud, IsServiceLoadCracked = true, Fpc = Pressure.FromPoundsForcePerSquareInch(4000), Abrg = Area.FromSquareInches(0.5) });
            o.WriteLine($"Npn={po.Result.Npn?.Value} phi={po.Result.Phi?.Value} U={po.Result.Info.Utilization}");
            foreach (var m in po.Statements) o.WriteLine(" po: " + m.Statement);
            var taus = new Dictionary<StrengthLevel, StrengthBond> {
                { StrengthLevel.UC, new StrengthBond { Strength = Pressure.FromPoundsForcePerSquareInch(2000), NormalizationStrength = Pressure.FromPoundsForcePerSquareInch(2500) } },
                { StrengthLevel.CR, new StrengthBond { Strength = Pressure.FromPoundsForcePerSquareInch(1000), NormalizationStrength = Pressure.FromPoundsForcePerSquareInch(2500) } } };
            var bo = ACI31819CH17.Tensile.Bond.ComputeStrength(new ConditionTensionBond { AnchorForcePoints = new() { { P(3, 10), Force.FromPoundsForce(2000) } }, AnchorType = ClassifyAnchorType.PI_Adhesive, AnchorSensitivity = ClassifyAnchorSensitivity.Cat1, DiameterNominal = Length.FromInches(0.5), Heff = Length.FromInches(4), Cac = Length.FromInches(8), Fpc = Pressure.FromPoundsForcePerSquareInch(4000), Lambda = 1, Taus = taus, SubstrateBoundry = Slab(20, 20) });
            o.WriteLine($"Na={bo.Result.Na?.Value} cNa={bo.Result.CNa?.Value} ANa={bo.Result.ANa?.Value} psied={bo.Result.PsiEdNa?.Value} psicp={bo.Result.PsiCpNa?.Value} Nba={bo.Result.Nba?.Value} phi={bo.Result.Phi?.Value} U={bo.Result.Info.Utilization}");
            foreach (var m in bo.Statements) o.WriteLine(" bo: " + m.Statement);
            var vs = ACI31819CH17.Shear.Steel.ComputeStrength(new ConditionShearSteel { AnchorForcePoints = new() { { P(3, 10), Force.FromPoundsForce(4000) } }, AnchorType = ClassifyAnchorType.CI_HeadedStud, Anchor = Stud });
            o.WriteLine($"Vsa={vs.Result.Vsa?.Value} phi={vs.Result.Phi?.Value} U={vs.Result.Info.Utilization}");
            foreach (var pts in new[] { new Dictionary<PointXY, (Force, Force)> { { P(3, 10), (Force.FromPoundsForce(-1000), Force.Zero) } }, new Dictionary<PointXY, (Force, Force)> { { P(3, 8), (Force.FromPoundsForce(-1000), Force.Zero) }, { P(3, 12), (Force.FromPoundsForce(-1000), Force.Zero) } } })
            {
                var cb = new ConditionShearBreakout { AnchorGroup = ClassifyAnchorGroup.PostIn, AnchorType = ClassifyAnchorType.PI_Undercut, DiameterNominal = Length.FromInches(0.5), Heff = Length.FromInches(4), Member = Slab(20, 20), Fpc = Pressure.FromPoundsForcePerSquareInch(4000), ConstantStiffnessAnchor = true, MemberThickness = Length.FromInches(12), Lambda = 1, ServiceLoadCracked = true };
                foreach (var p in pts) cb.AnchorShearPoints.Add(p.Key, p.Value);
                var vb = ACI31819CH17.Shear.Breakout.ComputeStrength(cb);
                o.WriteLine($"Vcb={vb.Result.Vcb?.Value} Vb={vb.Result.Vb?.Value} Avc={vb.Result.Avc?.Value} Avco={vb.Result.Avco?.Value} phi={vb.Result.Phi?.Value} Vua={vb.Result.Vua?.Value} U={vb.Result.Info.Utilization}");
                foreach (var m in vb.Statements) o.WriteLine(" vb: " + m.Statement);
                foreach (var e in vb.Strengths) { o.WriteLine($"  edge {e.Edge} U={e.Result.Info.Utilization} Vcb={e.Result.Vcb?.Value} Vua={e.Result.Vua?.Value}"); foreach (var c in e.Cases) { o.WriteLine($"   case {c.Result.Case} U={c.Result.Info.Utilization} Vcb={c.Result.Vcb?.Value} Vb={c.Result.Vb?.Value} Avc={c.Result.Avc?.Value} Avco={c.Result.Avco?.Value} ca1={c.Result.Caone?.Value} Vua={c.Result.Vua?.Value}"); foreach (var m in c.Statements) o.WriteLine("     " + m.Statement);} }
            }
            var pr = ACI31819CH17.Shear.Pryout.ComputeStrength(new ConditionShearPryout { AnchorGroup = ClassifyAnchorGroup.PostIn, AnchorType = ClassifyAnchorType.PI_Undercut, Heff = Length.FromInches(4), ModelBreakout = Brk(new() { { P(3, 10), Force.FromPoundsForce(1000) } }) });
            o.WriteLine($"Vcp={pr.Result.Vcp?.Value} kcp={pr.Result.Kcp?.Value} phi={pr.Result.Phi?.Value} U={pr.Result.Info.Utilization}");
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;
using Geometry = DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    /// <summary>
    /// General requirements shared by the failure-mode checks: ACI 318 / CSA A23.3 chapter 17 (D)
    /// factors and projected areas, and the EN 1992-4 / AS 5216 equations the CEN classes name by
    /// number. Lengths and stresses are in the design's units (in and psi, or mm and MPa).
    /// </summary>
    public static class GeneralRequirements
    {
        private static bool IsMetric => Globals.Default.ToCurrentDesignUnit != 1;

        private static bool IsCsa(Design design) => design.Details.MethodId == 4 || design.Details.MethodId == 57;

        private static bool IsCracked(Design design) => design.Member.StateId != 2;

        private static IEnumerable<PointXY> Anchors(Design design) => design.Anchor.Coordinates ?? new List<PointXY>();

        // Distances from an anchor to the member edges: -X, +X, -Y, +Y.
        private static double[] EdgeDistances(Design design, PointXY p) =>
            new[] { p.X - design.Member.BoundryXM, design.Member.BoundryXP - p.X, p.Y - design.Member.BoundryYM, design.Member.BoundryYP - p.Y };

        private static double MinEdge(Design design) =>
            Anchors(design).Select(p => EdgeDistances(design, p).Min()).DefaultIfEmpty(double.PositiveInfinity).Min();

        private static double MaxSpacing(Design design)
        {
            var a = Anchors(design).ToList();
            double s = 0;
            for (int i = 0; i < a.Count; i++)
                for (int j = i + 1; j < a.Count; j++)
                    s = Math.Max(s, Math.Max(Math.Abs(a[i].X - a[j].X), Math.Abs(a[i].Y - a[j].Y)));
            return s;
        }

        // Anchors that carry tension, or all anchors when none does.
        private static List<int> TensionIndices(Design design, Force force)
        {
            var count = Anchors(design).Count();
            var loaded = Enumerable.Range(0, count).Where(i => force?.Nz != null && i < force.Nz.Count && force.Nz[i] > 0).ToList();
            return loaded.Count > 0 ? loaded : Enumerable.Range(0, count).ToList();
        }

        #region ACI 318 / CSA A23.3

        /// <summary>
        /// λa (17.2.4), for lightweight concrete only (normal-weight concrete keeps λ = 1.0):
        /// 1.0λ cast-in and undercut, 0.8λ other post-installed, 0.6λ adhesive bond.
        /// </summary>
        public static double ComputeLambdaA(Design design, bool anchor)
        {
            double lambda = design.Member.Lambda > 0 ? design.Member.Lambda : 1.0;
            int group = design.Anchor.Classification.AnchorGroupId;
            if (group == 3 || lambda >= 1.0) return lambda;
            if (group == 2 && anchor) return 0.6 * lambda;
            return 0.8 * lambda;
        }

        /// <summary>h'ef (17.6.2.1.2): anchors near three or more edges closer than 1.5hef.</summary>
        public static double ComputeEffectiveEmbedmentPrime(double hef, Design design, Force force, bool tensionOnly)
        {
            var anchors = Anchors(design).ToList();
            if (anchors.Count == 0) return hef;
            var limit = 1.5 * hef;
            var governing = new[] { anchors.Min(p => p.X - design.Member.BoundryXM), anchors.Min(p => design.Member.BoundryXP - p.X),
                                    anchors.Min(p => p.Y - design.Member.BoundryYM), anchors.Min(p => design.Member.BoundryYP - p.Y) };
            var near = governing.Where(c => c < limit).ToList();
            if (near.Count < 3) return hef;
            return Math.Min(hef, Math.Max(near.Max() / 1.5, MaxSpacing(design) / 3));
        }

        /// <summary>ANco = 9 h'ef² (17.6.2.1.4).</summary>
        public static double ComputeAreaRef(double hefPrime) => 9 * hefPrime * hefPrime;

        /// <summary>
        /// ANc (17.6.2.1.1, ANa 17.6.5.1.1): the union of the squares of half-width 1.5h'ef (or cNa)
        /// around each tensioned anchor (tension breakout and bond), or each anchor (pryout), each
        /// limited by the member edges (the engine's projection, in the design's units).
        /// </summary>
        public static double ComputeAreaActSlab(Design design, Force force, double halfWidth, bool pryout, bool anchorToSlab = false)
        {
            var all = Anchors(design).ToList();
            if (all.Count == 0) return 0;
            var pts = pryout ? all : TensionIndices(design, force).Select(i => all[i]).ToList();
            Func<double, UnitsNet.Length> length = v => IsMetric ? UnitsNet.Length.FromMillimeters(v) : UnitsNet.Length.FromInches(v);
            var m = design.Member;
            var edges = new Geometry.Boundry { Outline = new List<Geometry.PointXY> { new(length(m.BoundryXM), length(m.BoundryYM)), new(length(m.BoundryXP), length(m.BoundryYP)) } };
            var area = Geometry.Projections.ComputeProjectionAreaRectilinear(length(halfWidth), pts.Select(p => new Geometry.PointXY(length(p.X), length(p.Y))), edges);
            return IsMetric ? area.SquareMillimeters : area.SquareInches;
        }

        /// <summary>ANc of anchors in the soffit of a deck member: the slab area over the group, 1.5hef each way.</summary>
        public static double ComputeAreaActDeck(Design design) =>
            ComputeAreaActSlab(design, null, 1.5 * design.Anchor.Attributes.EmbedmentEffective, false);

        /// <summary>
        /// Nb (17.6.2.2.1): kc λa √f'c h'ef^1.5; cast-in anchors with 11 in. (280 mm) ≤ hef ≤ 25 in.
        /// (635 mm) use 16 (3.9) λa √f'c h'ef^(5/3). Metric: N / 1000, the kN of the metric demands.
        /// </summary>
        public static double ComputeStrengthBasic(double kc, double lambdaA, double hefPrime, double strength, int anchorGroupId, int designUnit)
        {
            double root = Math.Sqrt(strength);
            bool metric = designUnit != 1;
            double low = metric ? 280 : 11, high = metric ? 635 : 25;
            if (anchorGroupId == 3 && hefPrime >= low && hefPrime <= high)
                return Math.Min(kc * lambdaA * root * Math.Pow(hefPrime, 1.5), (metric ? 3.9 : 16) * lambdaA * root * Math.Pow(hefPrime, 5.0 / 3.0)) / (metric ? 1000 : 1);
            return kc * lambdaA * root * Math.Pow(hefPrime, 1.5) / (metric ? 1000 : 1);
        }

        /// <summary>Nba (17.6.5.2): λa τ π da hef, with the cracked or uncracked bond stress (metric: N / 1000, kN).</summary>
        public static double ComputeStrenthBasic(Design design, double lambdaA)
        {
            var a = design.Anchor.Attributes;
            double tau = IsCracked(design) ? a.TauCR : a.TauUC;
            return lambdaA * tau * Math.PI * a.AnchorDiameter * a.EmbedmentEffective / Constants.MetricKiloFactor();
        }

        /// <summary>cNa (17.6.5.1.2b): 10 da √(τuncr/1100) in psi, or 10 da √(τuncr/7.6) in MPa.</summary>
        public static double ComputeCNa(Design design)
        {
            var a = design.Anchor.Attributes;
            return 10 * a.AnchorDiameter * Math.Sqrt(a.TauUC / (IsMetric ? 7.6 : 1100));
        }

        /// <summary>ψec,N (17.6.2.3.1) in X and Y: 1 / (1 + e'N / (1.5h'ef)) each.</summary>
        public static double ComputePsiECN(Design design, Force force, double hefPrime, bool tensionOnly, bool bond)
        {
            double ex = ComputeEnPrime(design, force, Points.X, ShearTension.N), ey = ComputeEnPrime(design, force, Points.Y, ShearTension.N);
            double reach = bond ? ComputeCNa(design) : 1.5 * hefPrime;
            return Math.Min(1, 1 / (1 + ex / reach)) * Math.Min(1, 1 / (1 + ey / reach));
        }

        /// <summary>Group factor of bond: 1, ACI 318 has none (ψec,Na, 17.6.5.3.1, is PsiEC).</summary>
        public static double ComputePsiG(Design design, Force force) => 1;

        /// <summary>
        /// Eccentricity of the tension (or shear) resultant from the centroid of the loaded anchors
        /// along X or Y; torsion eccentricities come from the applied moment about Z.
        /// </summary>
        public static double ComputeEnPrime(Design design, Force force, Points point, ShearTension load)
        {
            var all = Anchors(design).ToList();
            if (all.Count == 0 || force == null) return 0;
            if (load == ShearTension.TorsionX || load == ShearTension.TorsionY)
            {
                double v = Math.Sqrt(Math.Pow(design.Actions.ForceX, 2) + Math.Pow(design.Actions.ForceY, 2));
                return v > 0 ? Math.Abs(design.Actions.MomentZ) / v : 0;
            }
            var idx = TensionIndices(design, force);
            var loads = idx.Select(i => force.Nz != null && i < force.Nz.Count ? Math.Max(force.Nz[i], 0) : 0).ToList();
            double sum = loads.Sum();
            bool alongX = point == Points.X || point == Points.PointX || point == Points.CPAX;
            var coords = idx.Select(i => alongX ? all[i].X : all[i].Y).ToList();
            double centroid = coords.Average();
            if (sum <= 0) return 0;
            double resultant = coords.Zip(loads, (c, n) => c * n).Sum() / sum;
            return Math.Abs(resultant - centroid);
        }

        /// <summary>ψed,N (17.6.2.4.1): 1.0 when ca,min ≥ 1.5hef, else 0.7 + 0.3 ca,min / (1.5hef).</summary>
        public static double ComputePsiEd(Design design, double reach)
        {
            double ca = MinEdge(design);
            return ca >= reach ? 1.0 : 0.7 + 0.3 * ca / reach;
        }

        /// <summary>ψc,N (17.6.2.5): 1.25 cast-in (kc 24) in uncracked concrete; post-installed anchors take the product's kc,uncr there, so the product's ψc,N or 1.0; 1.0 cracked.</summary>
        public static double ComputePsiCN(Design design)
        {
            if (IsCracked(design)) return 1.0;
            if (design.Anchor.Classification.AnchorGroupId == 3) return 1.25;
            return design.Anchor.Attributes.PsiCN > 0 ? design.Anchor.Attributes.PsiCN : 1.0;
        }

        /// <summary>ψcp,N (17.6.2.6): post-installed anchors in uncracked concrete near an edge: max(ca,min, 1.5h'ef)/cac ≤ 1.</summary>
        public static double ComputePsiCPN(Design design, double hefPrime)
        {
            if (design.Anchor.Classification.AnchorGroupId == 3 || IsCracked(design)) return 1.0;
            double cac = design.Anchor.Attributes.CriticalEdge > 0 ? design.Anchor.Attributes.CriticalEdge : 2.5 * design.Anchor.Attributes.EmbedmentEffective;
            double ca = MinEdge(design);
            return ca >= cac ? 1.0 : Math.Min(1.0, Math.Max(ca, 1.5 * hefPrime) / cac);
        }

        /// <summary>ψcp,Na (17.6.5.5): max(ca,min, cNa)/cac ≤ 1 in uncracked concrete.</summary>
        public static double ComputePsiCp(Design design, double cNa)
        {
            if (IsCracked(design)) return 1.0;
            double cac = design.Anchor.Attributes.CriticalEdge > 0 ? design.Anchor.Attributes.CriticalEdge : 2 * design.Anchor.Attributes.EmbedmentEffective;
            double ca = MinEdge(design);
            return ca >= cac ? 1.0 : Math.Min(1.0, Math.Max(ca, cNa) / cac);
        }

        /// <summary>
        /// φ for concrete failure in tension (17.5.3 / D.5.3) and the CSA resistance modification
        /// factor R: ACI uses φ = 0.70 for cast-in anchors and 0.65, 0.55, 0.45 for post-installed anchors
        /// of category 1, 2, 3 (condition B); breakout and blowout with supplementary reinforcement
        /// (condition A) 0.75, 0.75, 0.65, 0.55; CSA (D.5.3 c) uses φc = 0.65 with R = 1.00 for cast-in
        /// anchors and category 1, 0.85 category 2, 0.75 category 3 (condition B); condition A 1.15, 1.15, 1.00, 0.85.
        /// </summary>
        public static (double RCSAnBlw, double PhiCnBlw) ComputePhiConcreteN(Design design, Failuremode mode)
        {
            bool castIn = design.Anchor.Classification.AnchorGroupId == 3;
            bool a = mode != Failuremode.N_Pullout && design.Member.IsReinforcedSupplemental;
            if (IsCsa(design)) return (castIn ? (a ? 1.15 : 1.0) : design.Anchor.Attributes.Category switch { 2 => a ? 1.0 : 0.85, 3 => a ? 0.85 : 0.75, _ => a ? 1.15 : 1.0 }, 0.65);
            double phi = castIn ? (a ? 0.75 : 0.70) : design.Anchor.Attributes.Category switch { 2 => a ? 0.65 : 0.55, 3 => a ? 0.55 : 0.45, _ => a ? 0.75 : 0.65 };
            return (1.0, phi);
        }

        /// <summary>φ for concrete failure in shear: ACI 0.70 (condition B), breakout 0.75 with supplementary reinforcement (condition A; pryout stays B); CSA φc = 0.65 with R = 1.00 (condition B), breakout 1.15 (condition A).</summary>
        public static (double, double) ComputePhiConcreteV(Design design, Failuremode mode)
        {
            bool a = mode == Failuremode.V_Breakout && design.Member.IsReinforcedSupplemental;
            return IsCsa(design) ? (a ? 1.15 : 1.0, 0.65) : (1.0, a ? 0.75 : 0.70);
        }

        /// <summary>
        /// φ for steel failure: ACI ductile 0.75 tension, 0.65 shear; brittle 0.65, 0.60. CSA returns
        /// φs R (D.6.1.2, D.7.1.2: φs = 0.85; R ductile 0.80 tension, 0.75 shear; brittle 0.70, 0.65) and hands R out.
        /// </summary>
        public static double ComputePhiSteel(Design design, Load load, out double r)
        {
            bool brittle = design.Anchor.Attributes.IsBrittle;
            if (IsCsa(design))
            {
                r = load == Load.TEN ? (brittle ? 0.70 : 0.80) : (brittle ? 0.65 : 0.75);
                return 0.85 * r;
            }
            r = 1.0;
            return load == Load.TEN ? (brittle ? 0.65 : 0.75) : (brittle ? 0.60 : 0.65);
        }

        /// <summary>True when the load includes a torsion (moment about Z) on the anchor group.</summary>
        public static bool ComputeTorsion(Design design, Force force) => Math.Abs(design.Actions.MomentZ) > 1e-9;

        /// <summary>True when the shear on the group comes with torsion.</summary>
        public static bool ChkTorsion(Design design, Force force) => ComputeTorsion(design, force);

        /// <summary>
        /// c1 of the edge i (EN 1992-4 7.2.2.5, the CEN shear breakout's edges -X, -Y, +X, +Y; orthDir 1 = x, 2 = y along
        /// the edge): when both side edges of the anchors at the edge (cl) and h are within 1.5c1, c'1 is the largest of
        /// c2,max/1.5, h/1.5 and smax/3; otherwise the distance minCaOne of those anchors.
        /// </summary>
        public static double ComputeCaonePrime(double sgn, int orthDir, int prllDir, double[,] distToEdge, double minCaOne, int i, bool[,] cl, Design design, Force force)
        {
            double[] side = SideEdgeDistances(design, orthDir, cl, i);
            double ha = design.Member.Thickness;
            if (side[0] <= 1.5 * minCaOne && side[1] <= 1.5 * minCaOne && ha <= 1.5 * minCaOne)
                return Math.Max(Math.Max(Math.Max(side[0], side[1]) / 1.5, ha / 1.5), MaxSpacing(design) / 3);
            return minCaOne;
        }

        // Smallest distances of the anchors at the edge i (all anchors without cl) to the two side edges along orthDir.
        private static double[] SideEdgeDistances(Design design, int orthDir, bool[,] cl, int i)
        {
            var a = Anchors(design).ToList();
            double low = double.PositiveInfinity, high = double.PositiveInfinity;
            for (int k = 0; k < a.Count; k++)
            {
                if (cl != null && !cl[k, i]) continue;
                var e = EdgeDistances(design, a[k]);
                low = Math.Min(low, orthDir == 1 ? e[0] : e[2]);
                high = Math.Min(high, orthDir == 1 ? e[1] : e[3]);
            }
            return new[] { low, high };
        }

        /// <summary>Ac,V (7.44): the anchors at the edge i (cl), 1.5c1 beyond the outer ones along the edge (up to the side edges), times min(1.5c1, h).</summary>
        public static double ComputeAvc(double sgn, int orthDir, int prllDir, int forceDir, double caOne, bool[,] cl, int i, Design design, Force force)
        {
            var along = Anchors(design).Where((p, k) => cl[k, i]).Select(p => orthDir == 1 ? p.X : p.Y).ToList();
            if (along.Count == 0) return 0;
            double[] side = SideEdgeDistances(design, orthDir, cl, i);
            double width = along.Max() - along.Min() + Math.Min(1.5 * caOne, Math.Max(side[0], 0)) + Math.Min(1.5 * caOne, Math.Max(side[1], 0));
            return width * Math.Min(1.5 * caOne, design.Member.Thickness);
        }

        /// <summary>ψec,V (17.7.2.3.1): 1 / (1 + e'V / (1.5ca1)).</summary>
        public static double ComputePsiECV(Design design, Force force, int i, double sgn, int prllDir, double caOne)
        {
            double ev = ComputeEnPrime(design, force, prllDir == 0 ? Points.X : Points.Y, ShearTension.Default);
            return Math.Min(1.0, 1 / (1 + ev / (1.5 * caOne)));
        }

        /// <summary>Side-face blowout projected area of the anchors towards the nearest edge (17.6.4): 6ca1 square per anchor row.</summary>
        public static double AreaAnc(Design design, Force force, double halfWidth, bool pryout) =>
            ComputeAreaActSlab(design, force, halfWidth, pryout);

        /// <summary>Elastic section modulus of a round bar with the given stressed area: Wel = π d³ / 32.</summary>
        public static double ComputeElastic(double area)
        {
            double d = Math.Sqrt(4 * area / Math.PI);
            return Math.PI * Math.Pow(d, 3) / 32;
        }

        /// <summary>Spalling factor of the anchor's lever arm: 0.5d when the fixture is not clamped, else 0.</summary>
        public static double ComputeSpallingFactor(Design design) => design.Fixture != null && design.Fixture.HasStandoff ? 0.5 * design.Anchor.Attributes.DiameterNominal : 0;

        /// <summary>Anchor geometry the force resolution needs (coordinates, centroid, rows, steel area, diameter).</summary>
        public static void ComputeAProperties(dynamic ts, Design design)
        {
            // Force.ResolveN solves in lbf, lbf in and psi: metric coordinates (mm) and areas (mm2) go in as inches.
            double mm = design.Details.UnitId == 1 ? 1 : 25.4;
            var coords = Anchors(design).Select(p => new PointXY(p.X / mm, p.Y / mm)).ToList();
            ts.ACoordinates = coords;
            ts.ACentroid = coords.Count > 0 ? new PointXY(coords.Average(c => c.X), coords.Average(c => c.Y)) : new PointXY(0, 0);
            ts.IsMultiRowX = coords.Count > 0 && Utility.Points.IsMultiRow(coords, TypesAxis.X);
            ts.IsMultiRowY = coords.Count > 0 && Utility.Points.IsMultiRow(coords, TypesAxis.Y);
            ts.AreaSteelN = design.Anchor.Attributes.AreaSteelN / (mm * mm);
            ts.ADiameter = design.Anchor.Attributes.AnchorDiameter;
        }

        /// <summary>Base plate geometry: outline, slotted holes, area (shoelace) and the member strength.</summary>
        public static void ComputeBPProperties(dynamic ts, Design design)
        {
            // As the anchors: a metric outline (mm) in inches, the strength (MPa) in psi.
            double mm = design.Details.UnitId == 1 ? 1 : 25.4;
            var outline = (design.Fixture?.Coordinates ?? new List<PointXY>()).Select(p => new PointXY(p.X / mm, p.Y / mm)).ToList();
            ts.BCoordinates = outline;
            ts.BHasFixture = outline.Count > 0;
            int n = Anchors(design).Count();
            ts.BSlottingX = design.Fixture?.SlottingX ?? Enumerable.Repeat(false, n).ToList();
            ts.BSlottingY = design.Fixture?.SlottingY ?? Enumerable.Repeat(false, n).ToList();
            double area = 0;
            for (int i = 0; i < outline.Count; i++)
            {
                var a = outline[i];
                var b = outline[(i + 1) % outline.Count];
                area += 0.5 * (a.X * b.Y - a.Y * b.X);
            }
            ts.BArea = Math.Abs(area);
            ts.MemberStrength = mm == 1 ? design.Member.Strength : UnitsNet.Pressure.FromMegapascals(design.Member.Strength).PoundsForcePerSquareInch;
            ts.SqrMemberStrength = Math.Sqrt(ts.MemberStrength);
        }

        #endregion

        #region EN 1992-4 / AS 5216 (equation numbers of EN 1992-4:2018)

        /// <summary>(7.1) NRk,c = N0Rk,c · Ac,N / A0c,N · ψs,N · ψre,N · ψec,N · ψM,N.</summary>
        public static double CENComputeEQ701(double nRk0, double areaAct, double areaRef, double psiS, double psiRe, double psiEc, double psiM) =>
            nRk0 * areaAct / areaRef * psiS * psiRe * psiEc * psiM;

        /// <summary>(7.2) N0Rk,c = k1 √fck hef^1.5 (N).</summary>
        public static double CENComputeEQ702(double k1, double fck, double hef) => k1 * Math.Sqrt(fck) * Math.Pow(hef, 1.5);

        /// <summary>(7.3) A0c,N = scr,N².</summary>
        public static double CENComputeEQ703(double scrN) => scrN * scrN;

        public static double CENComputeAreaREF(double scr) => scr * scr;

        /// <summary>(7.4) ψs,N = 0.7 + 0.3 c / ccr,N ≤ 1.</summary>
        public static double CENComputeEQ704(double c, double ccrN) => Math.Min(1.0, 0.7 + 0.3 * c / ccrN);

        /// <summary>(7.5) ψre,N = 0.5 + hef / 200 ≤ 1 (hef in mm).</summary>
        public static double CENComputeEQ705(double hef, Design design) => Math.Min(1.0, 0.5 + hef / 200);

        /// <summary>(7.6) ψec,N = 1 / (1 + 2eN / scr,N) ≤ 1.</summary>
        public static double CENComputeEQ706(double eN, double scrN) => Math.Min(1.0, 1 / (1 + 2 * eN / scrN));

        /// <summary>(7.7) ψM,N = 2 − z / (1.5hef) ≥ 1 under a moment with its compression at z; (7.8) 1 when an edge is closer than 1.5hef or without z.</summary>
        public static double CENComputeEQ707(double c, double hef, double z = 0) => c >= 1.5 * hef && z > 0 ? Math.Max(1.0, 2 - z / (1.5 * hef)) : 1.0;

        /// <summary>(7.10) c'cr,N = ccr,N · h'ef / hef.</summary>
        public static double CENComputeEQ710A(double ccrN, double hef, double hefPrime) => ccrN * hefPrime / hef;

        /// <summary>(7.10) s'cr,N = 2 c'cr,N (scr,N = 2 ccr,N).</summary>
        public static double CENComputeEQ710B(double ccrN) => 2 * ccrN;

        /// <summary>h'ef (7.2.1.4) for members with three or more edges closer than ccr,N.</summary>
        public static double CENComputeEffectivePrime(Design design, Force force, double ccrN, double scrN)
        {
            double hef = design.Anchor.Attributes.EmbedmentEffective;
            var anchors = Anchors(design).ToList();
            if (anchors.Count == 0 || ccrN <= 0) return hef;
            var gov = new[] { anchors.Min(p => p.X - design.Member.BoundryXM), anchors.Min(p => design.Member.BoundryXP - p.X),
                              anchors.Min(p => p.Y - design.Member.BoundryYM), anchors.Min(p => design.Member.BoundryYP - p.Y) };
            var near = gov.Where(c => c < ccrN).ToList();
            if (near.Count < 3) return hef;
            return Math.Min(hef, Math.Max(near.Max() / ccrN * hef, scrN > 0 ? MaxSpacing(design) / scrN * hef : 0));
        }

        public static double CENComputeEQ713(double nRk0, double areaAct, double areaRef, double psiG, double psiS, double psiRe, double psiEc) =>
            nRk0 * areaAct / areaRef * psiG * psiS * psiRe * psiEc;

        /// <summary>(7.14) N0Rk,p = ψsus τRk π d hef.</summary>
        public static double CENComputeEQ714(double psiSus, double tauRk, double d, double hef) => psiSus * tauRk * Math.PI * d * hef;

        /// <summary>(7.15) scr,Np = 7.3 d √(ψsus τRk,ucr) ≤ 3hef.</summary>
        public static double CENComputeEQ715(double d, double psiSus, double tauUcr, double hef) => Math.Min(3 * hef, 7.3 * d * Math.Sqrt(psiSus * tauUcr));

        /// <summary>(7.16) ccr,Np = scr,Np / 2.</summary>
        public static double CENComputeEQ716(double scrNp) => scrNp / 2;

        /// <summary>(7.17) ψg,Np = ψ0g,Np − √(s/scr,Np) (ψ0g,Np − 1) ≥ 1.</summary>
        public static double CENComputeEQ717(double psi0g, double s, double scrNp) => Math.Max(1.0, psi0g - Math.Sqrt(s / scrNp) * (psi0g - 1));

        /// <summary>(7.18) ψ0g,Np = √n − (√n − 1)(τRk / τRk,c)^1.5 ≥ 1.</summary>
        public static double CENComputeEQ718(int n, double tauRk, double tauRkc) =>
            Math.Max(1.0, Math.Sqrt(n) - (Math.Sqrt(n) - 1) * Math.Pow(tauRk / tauRkc, 1.5));

        /// <summary>(7.19) τRk,c = k3 / (π d) √(hef fck).</summary>
        public static double CENComputeEQ719(double k3, double d, double hef, double fck) => k3 / (Math.PI * d) * Math.Sqrt(hef * fck);

        /// <summary>(7.20) ψs,Np = 0.7 + 0.3 c / ccr,Np ≤ 1.</summary>
        public static double CENComputeEQ720(double c, double ccrNp) => Math.Min(1.0, 0.7 + 0.3 * c / ccrNp);

        public static double CENComputEQ723(double nRk0, double area, double area0, double psiS, double psiRe, double psiEc, double psiH) =>
            nRk0 * area / area0 * psiS * psiRe * psiEc * psiH;

        /// <summary>(7.26) ψh,sp = (h / hmin)^(2/3) ≤ max(1, ((hef + 1.5c1) / hmin)^(2/3)) ≤ 2.</summary>
        public static double CENComputeEQ724(double h, double hMin, double c, double hef) =>
            Math.Min(2.0, Math.Min(Math.Pow(h / hMin, 2.0 / 3), Math.Max(1.0, Math.Pow((hef + 1.5 * c) / hMin, 2.0 / 3))));

        /// <summary>(7.39c) VRk,cp = k8 NRk,c, scaled by the resistance factor.</summary>
        public static double CENComputeEQ739(double r, double k8, double nRkc) => r * k8 * nRkc;

        /// <summary>(7.41) V0Rk,c = k9 d^α lf^β √fck c1^1.5.</summary>
        public static double CENComputeEQ741(double k9, Design design, double alpha, double beta, double c1) =>
            k9 * Math.Pow(design.Anchor.Attributes.DiameterNominal, alpha) * Math.Pow(Math.Min(design.Anchor.Attributes.EmbedmentEffective, 12 * design.Anchor.Attributes.DiameterNominal), beta) * Math.Sqrt(design.Member.Strength) * Math.Pow(c1, 1.5);

        /// <summary>(7.42) α = 0.1 (lf / c1)^0.5.</summary>
        public static double CENComputeEQ742(Design design, double c1) => 0.1 * Math.Pow(Math.Min(design.Anchor.Attributes.EmbedmentEffective, 12 * design.Anchor.Attributes.DiameterNominal) / c1, 0.5);

        /// <summary>(7.43) β = 0.1 (d / c1)^0.2.</summary>
        public static double CENComputeEQ743(Design design, double c1) => 0.1 * Math.Pow(design.Anchor.Attributes.DiameterNominal / c1, 0.2);

        /// <summary>(7.45) ψs,V = 0.7 + 0.3 c2 / (1.5c1) ≤ 1.</summary>
        public static double CENComputeEQ745(double c1, double c2) => Math.Min(1.0, 0.7 + 0.3 * c2 / (1.5 * c1));

        /// <summary>(7.46) ψh,V = (1.5c1 / h)^0.5 ≥ 1.</summary>
        public static double CENComputeEQ746(double c1, Design design) => Math.Max(1.0, Math.Sqrt(1.5 * c1 / design.Member.Thickness));

        /// <summary>(7.48) ψα,V = √(1 / (cos²αV + (0.5 sin αV)²)) ≥ 1, αV in degrees.</summary>
        public static double CENComputeEQ748(double alphaDeg)
        {
            double a = Math.Abs(alphaDeg) * Math.PI / 180;
            return Math.Max(1.0, Math.Sqrt(1 / (Math.Pow(Math.Cos(a), 2) + Math.Pow(0.5 * Math.Sin(a), 2))));
        }

        /// <summary>c2 (7.45): the anchors' nearer side edge, parallel to the load (orthDir 1 = x, 2 = y).</summary>
        public static double CENComputeCatwo(int i, double sgn, int orthDir, int prllDir, double c1, Design design, Force force) =>
            SideEdgeDistances(design, orthDir, null, i).Min();

        /// <summary>(6.2) lever arm: the spalling allowance plus the fixture distance.</summary>
        public static double CENCompute602(double spalling, double e1, Design design) => spalling + e1;

        /// <summary>(7.35) VRk,s with k7: k7 times the characteristic steel shear resistance.</summary>
        public static double CENCompute735(double k7, double vRk0) => k7 * vRk0;

        /// <summary>(7.37) VRk,s,M = αM MRk,s / l (MRk,s in force·mm in metric, the lever in mm).</summary>
        public static double CENCompute737(double alphaM, double mRks, double lever) => lever > 0 ? alphaM * mRks / lever : 0;

        /// <summary>(7.38) MRk,s = M0Rk,s (1 − NEd / NRd,s).</summary>
        public static double CENCompute738(double m0Rks, double tensionRatio) => m0Rks * (1 - Math.Min(1.0, tensionRatio));

        /// <summary>(7.34) V0Rk,s = k6 As fuk, with the seismic reduction α.</summary>
        public static double CENComputeV0RKSteel(double k6, double area, double fuk, double alpha) => k6 * area * fuk * alpha;

        /// <summary>k6 (7.34): 0.6 for fuk ≤ 500 N/mm², 0.5 above.</summary>
        public static double CENSelectK6(double fuk) => fuk <= 500 ? 0.6 : 0.5;

        /// <summary>k7 (7.35): the product's value, else 1.0 for ductile steel and 0.8 otherwise.</summary>
        public static double CENSelectK7(double k7, Design design) => k7 > 0 ? k7 : (design.Anchor.Attributes.IsBrittle ? 0.8 : 1.0);

        /// <summary>k7 (7.35): 1.0 for ductile steel, 0.8 otherwise.</summary>
        public static double CENSelectK7(bool ductile) => ductile ? 1.0 : 0.8;

        /// <summary>k8 (7.39c): 1.0 for hef &lt; 60 mm, 2.0 otherwise.</summary>
        public static double CENSelectK8(double hef) => hef < 60 ? 1.0 : 2.0;

        /// <summary>k3 (7.2): 7.7 cracked, 11.0 uncracked concrete.</summary>
        public static double CENSelectK3(string state) => string.Equals(state, "Uncracked", StringComparison.OrdinalIgnoreCase) || state == "2" ? 11.0 : 7.7;

        /// <summary>NRk,s = As fuk (7.1).</summary>
        public static double CENComputeNRKSteel(double area, double fuk) => area * fuk;

        /// <summary>M0Rk,s = 1.2 Wel fuk (7.37).</summary>
        public static double CENComputeM0RKSteel(double wel, double fuk) => 1.2 * wel * fuk;

        /// <summary>γMs,N (Table 4.2): 1.2 / (fyk / fuk) ≥ 1.4.</summary>
        public static double CENComputeGammaMsN(double fuk, double fyk) => Math.Max(1.4, 1.2 / (fyk / fuk));

        /// <summary>γMs,V (Table 4.2): 1.0 / (fyk / fuk) ≥ 1.25 for fuk ≤ 800 and fyk/fuk ≤ 0.8, else 1.5.</summary>
        public static double CENComputeGammaMsV(double fuk, double fyk) => fuk <= 800 && fyk / fuk <= 0.8 ? Math.Max(1.25, fuk / fyk) : 1.5;

        /// <summary>γc = 1.5 for permanent and transient situations, 1.2 accidental.</summary>
        public static double CENSelectGammaC(string situation) => situation == "Accidental" ? 1.2 : 1.5;

        /// <summary>γinst of the concrete state ("Uncracked" or its id 2); the callers multiply it by γc (γMc = γc γinst).</summary>
        public static double CENSelectGammaInst(double gammaUncracked, double gammaCracked, string state) =>
            string.Equals(state, "Uncracked", StringComparison.OrdinalIgnoreCase) || state == "2" ? Math.Max(1.0, gammaUncracked) : Math.Max(1.0, gammaCracked);

        public static double CENSelectGammaInstPullout(Design design, string state)
        {
            var a = design.Anchor.Attributes;
            return CENSelectGammaInst(a.GammaInstMpUncr, a.GammaInstMpCr, state == "2" ? "Uncracked" : "Cracked");
        }

        /// <summary>Seismic loading of EN 1992-4 / AS 5216: the load states C1 and C2 (IsSeismic reads the ACI ones).</summary>
        private static bool CENIsSeismic(Design design) =>
            design.Actions.SeismicCategoryId == (int)Codes.SEISMIC_CATEGORIES.C1 || design.Actions.SeismicCategoryId == (int)Codes.SEISMIC_CATEGORIES.C2;

        /// <summary>N0Rk,p of the product for the concrete state (seismic C1/C2 value when given, under seismic loading only).</summary>
        public static double CENSelectN0RKPullout(Design design, string state, int seismicCategory)
        {
            var a = design.Anchor.Attributes;
            if (seismicCategory == (int)Codes.SEISMIC_CATEGORIES.C2 && a.StrengthPulloutEQC2 > 0) return a.StrengthPulloutEQC2;
            if (seismicCategory == (int)Codes.SEISMIC_CATEGORIES.C1 && a.StrengthPulloutEQ > 0) return a.StrengthPulloutEQ;
            return state == "2" ? a.StrengthPulloutUC : a.StrengthPulloutCR;
        }

        /// <summary>NRk,p raised to the concrete strength: N0Rk,p (fck / f_test)^n.</summary>
        public static double CENComputeNRKPullout(Design design, double nRkp, double strengthTested, double nExp) =>
            strengthTested > 0 ? nRkp * Math.Pow(design.Member.Strength / strengthTested, nExp) : nRkp;

        /// <summary>VRk,s of the product; under seismic loading VRk,s,eq (C2 when given).</summary>
        public static double CENSelectVRKSteel(int seismicCategory, Design design) =>
            !CENIsSeismic(design) ? design.Anchor.Attributes.StrengthSteelVn : seismicCategory == (int)Codes.SEISMIC_CATEGORIES.C2 && design.Anchor.Attributes.StrengthSteelVeC2 > 0 ? design.Anchor.Attributes.StrengthSteelVeC2 : design.Anchor.Attributes.StrengthSteelVe;

        /// <summary>αV,seis of the product for the seismic category (1.0 without seismic loading).</summary>
        public static double CENSelectAlphaVSeis(int seismicCategory, Design design)
        {
            var a = design.Anchor.Attributes;
            if (seismicCategory == (int)Codes.SEISMIC_CATEGORIES.C2) return a.AlphaSeismicVC2 > 0 ? a.AlphaSeismicVC2 : 1.0;
            if (seismicCategory == (int)Codes.SEISMIC_CATEGORIES.C1) return a.AlphaSeismicV > 0 ? a.AlphaSeismicV : 1.0;
            return 1.0;
        }

        /// <summary>αeq (C.3): 1.0 for a single anchor, 0.85 for groups.</summary>
        public static double CENComputeAlphaEQVS(int anchorCount) => anchorCount > 1 ? 0.85 : 1.0;

        /// <summary>NRk,eq = αgap αeq αseis NRk (C.8) under seismic loading; the displacement ratio reduces it when above 1. Static: NRk.</summary>
        public static double CENComputeSeismic(Design design, double nRk, double alphaEq, double dispRatio) =>
            CENIsSeismic(design) ? alphaEq * nRk * (dispRatio > 1 ? 1 / dispRatio : 1.0) : nRk;

        public static double CENComputeSeismicV(double vRk, double alphaEq, double dispRatio, Design design, double alphaGap) =>
            CENIsSeismic(design) ? alphaGap * alphaEq * vRk * (dispRatio > 1 ? 1 / dispRatio : 1.0) : vRk;

        /// <summary>ψsus (7.14a): 1.0 for αsus ≤ ψ0sus, else ψ0sus + 1 − αsus.</summary>
        public static double CENComputePSISUS(double alphaSus, double psi0Sus) => alphaSus <= psi0Sus ? 1.0 : psi0Sus + 1 - alphaSus;

        /// <summary>ψre,V (7.47): 1.0 without edge reinforcement.</summary>
        public static double CENSelectPSIREV(Design design) => design.Member.IsReinforcedSupplemental ? 1.4 : 1.0;

        /// <summary>Resistance factor of pry-out: 1.0; (7.39c) has none, and AS 5216 takes EN 1992-4's pry-out.</summary>
        public static double CENComputeRFactor(Design design) => 1.0;

        #endregion
    }

    /// <summary>
    /// The anchor and base-plate geometry of the masonry force resolution, built as the concrete
    /// one is.
    /// </summary>
    public static class MasonryGeneralRequirements
    {
        public static void ComputeAProperties(dynamic ts, dynamic design)
        {
            var coords = ((IEnumerable<PointXY>)design.Anchor.Coordinates ?? new List<PointXY>()).Select(p => new PointXY(p.X, p.Y)).ToList();
            ts.ACoordinates = coords;
            ts.ACentroid = coords.Count > 0 ? new PointXY(coords.Average(c => c.X), coords.Average(c => c.Y)) : new PointXY(0, 0);
            ts.IsMultiRowX = coords.Count > 0 && Utility.Points.IsMultiRow(coords, TypesAxis.X);
            ts.IsMultiRowY = coords.Count > 0 && Utility.Points.IsMultiRow(coords, TypesAxis.Y);
            ts.AreaSteelN = (double)design.Anchor.Attributes.AreaSteelN;
            ts.ADiameter = (double)design.Anchor.Attributes.AnchorDiameter;
        }

        public static void ComputeBPProperties(dynamic ts, dynamic design)
        {
            List<PointXY> outline = design.Fixture?.Coordinates ?? new List<PointXY>();
            ts.BCoordinates = outline.Select(p => new PointXY(p.X, p.Y)).ToList();
            ts.BHasFixture = outline.Count > 0;
            double area = 0;
            for (int i = 0; i < outline.Count; i++)
            {
                var a = outline[i];
                var b = outline[(i + 1) % outline.Count];
                area += 0.5 * (a.X * b.Y - a.Y * b.X);
            }
            ts.BArea = Math.Abs(area);
            ts.MemberStrength = (double)design.Member.Strength;
            ts.SqrMemberStrength = Math.Sqrt((double)design.Member.Strength);
        }
    }
}

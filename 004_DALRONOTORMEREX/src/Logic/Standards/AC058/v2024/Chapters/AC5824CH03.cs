using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters
{
    /// <summary>
    /// AC58-24 section 3.3, strength design of adhesive anchors in masonry. The masonry provisions
    /// take the form of ACI 318-19 chapter 17, so the design checks and reduction factors are those
    /// of ACI 318-19 17.5 for post-installed anchors without supplementary reinforcement
    /// (Condition B), and the crushing check is the masonry one of Equation 3.3.2.24.
    /// </summary>
    public static class AC5824CH03
    {
        #region Design strength requirements
        /// <summary>
        /// The design is satisfied when no failure mode is used beyond its design strength. Modes
        /// without a result are skipped.
        /// </summary>
        public static bool CheckLoadCombinationDesignStrengthRequirements(List<UtlizationInfo> utilizations)
        {
            return utilizations.Where(u => u is not null).All(u => u.Utilization <= 1.0);
        }

        /// <summary>
        /// Normal-weight masonry: λa = 1.0 (ACI 318-19 Table 17.2.4.1 for normal-weight material).
        /// </summary>
        public static Variable<double> GetLightweightMaterialFactor()
        {
            Variable<double> lambdaA = ACI31819CH02.ACI_lambdaa;
            lambdaA.Value = 1.0;
            return lambdaA;
        }

        /// <summary>
        /// Masonry breakout in tension: φ = 0.65, post-installed Category 1 in Condition B (ACI
        /// 318-19 Table 17.5.3(b)).
        /// </summary>
        public static Variable<double> SelectPhiBreakout()
        {
            return Phi(0.65, "Table 17.5.3(b)");
        }

        /// <summary>
        /// Bond or pullout in tension by anchor category: 0.65, 0.55 and 0.45 for Categories 1, 2
        /// and 3 (ACI 318-19 Table 17.5.3(c)). An undefined category gives 0.
        /// </summary>
        public static Variable<double> SelectPhiBondOrPullout(ClassifyAnchorSensitivity sensitivity)
        {
            return ACI31819CH17.DesignStrength.SelectReductionFactorSlipN(ClassifyAnchorGroup.PostIn, sensitivity);
        }

        /// <summary>
        /// Shear anchorage, breakout and pryout: φ = 0.70 in Condition B (ACI 318-19 Table
        /// 17.5.3(b) and (c)).
        /// </summary>
        public static Variable<double> SelectPhiV()
        {
            return Phi(0.70, "Table 17.5.3(b)");
        }

        /// <summary>
        /// Masonry crushing in shear: φ = 0.50, the factor that goes with the crushing strength of
        /// Equation 3.3.2.24.
        /// </summary>
        public static Variable<double> SelectPhiCrush()
        {
            return Phi(0.50, "3.3.2.24");
        }

        private static Variable<double> Phi(double value, string reference)
        {
            Variable<double> phi = AC5824CH01.AC_phi;
            phi.Value = value;
            phi.Reference = reference;
            return phi;
        }
        #endregion

        #region Modification factors
        /// <summary>
        /// Capacity factor for an edge distance ca between the minimum camin and the critical ccr:
        /// ψ = ca / ccr, the full capacity from ccr on. Closer than camin the anchor is not
        /// permitted, so ψ = 0. Example: ccr 4 in, camin 2 in and ca 3 in give 0.75.
        /// </summary>
        public static Variable<double> ComputeCapacityFactorForEdgeDistance(Length ccr, Length camin, Length ca, LoadAxis axis)
        {
            Variable<double> psi = axis == LoadAxis.Shear ? AC5824CH01.AC_PsicaV : AC5824CH01.AC_PsicaN;
            if (ca < camin || ccr <= Length.Zero)
                psi.Value = 0.0;
            else
                psi.Value = ca >= ccr ? 1.0 : ca / ccr;
            return psi;
        }

        /// <summary>
        /// Cracking factor for breakout in shear: 1.4 where the member is uncracked at service
        /// loads, 1.0 where it is cracked (ACI 318-19 17.7.2.5.1).
        /// </summary>
        public static Variable<double> ChooseBreakoutCrackingFactor(bool isServiceLoadCracked)
        {
            Variable<double> psi = ACI31819CH02.ACI_PsicV;
            psi.Value = isServiceLoadCracked ? 1.0 : 1.4;
            return psi;
        }
        #endregion

        #region Nominal strengths
        /// <summary>
        /// Equation 3.3.2.17.1: Nma = ANa / ANao ∙ ψed,Na ∙ Nba,m.
        /// </summary>
        public static Equation332171 ComputeNominalBondStrengthSingle(Variable<Area> ana, Variable<Area> anao, Variable<double> psiedna, Variable<Force> nbam)
        {
            return new Equation332171(ana, anao, psiedna, nbam);
        }

        /// <summary>
        /// Equation 3.3.2.17.2: Nmag = ANa / ANao ∙ ψec,Na ∙ ψed,Na ∙ Nba,m.
        /// </summary>
        public static Equation332172 ComputeNominalBondStrengthGroup(Variable<Area> ana, Variable<Area> anao, Variable<double> psiecna, Variable<double> psiedna, Variable<Force> nbam)
        {
            return new Equation332172(ana, anao, psiecna, psiedna, nbam);
        }

        /// <summary>
        /// Equation 3.3.2.24: crushing strength Vmc = 1750 ∙ ⁴√(f'm ∙ Ase,V).
        /// </summary>
        public static Equation33224 ComputeCrushingStrength(Pressure fpm, Area ase)
        {
            Variable<Pressure> fprimem = AC5824CH01.AC_fprimem;
            fprimem.Value = fpm;
            Variable<Area> asev = AC5824CH01.AC_AseV;
            asev.Value = ase;
            return new Equation33224(fprimem, asev);
        }

        /// <summary>
        /// The ledger is governed by the least of its steel, breakout, crushing and pryout
        /// strengths; a strength that was not worked out is left out.
        /// </summary>
        public static Variable<Force> SelectGoverningShearCapacityHorizontal(Variable<Force> vsa, Variable<Force> vmb, Variable<Force> vmc, Variable<Force> vmp)
        {
            return SelectGoverning(vsa, vmb, vmc, vmp);
        }

        /// <summary>
        /// As the horizontal case: the least of the four strengths.
        /// </summary>
        public static Variable<Force> SelectGoverningShearCapacityVertical(Variable<Force> vsa, Variable<Force> vmb, Variable<Force> vmc, Variable<Force> vmp)
        {
            return SelectGoverning(vsa, vmb, vmc, vmp);
        }

        private static Variable<Force> SelectGoverning(params Variable<Force>[] strengths)
        {
            return strengths.Where(v => v is not null && v.Value > Force.Zero).OrderBy(v => v.Value).FirstOrDefault()
                ?? new Variable<Force> { Notation = "Vgov", NotationHTML = "<em>V<sub>gov</sub></em>", Value = Force.Zero };
        }

        /// <summary>
        /// Equation 3.3.2.25 along the wall: Vmb = 0.75 ∙ Vgov ∙ 12 in / s.
        /// </summary>
        public static Equation33225 ComputeShearCapacityHorizontal(Variable<Force> vgov, Variable<Length> shoriz)
        {
            return new Equation33225(vgov, shoriz, Axis.X);
        }

        /// <summary>
        /// Equation 3.3.2.25 across the wall: Vmb = 0.75 ∙ Vgov ∙ 12 in / s.
        /// </summary>
        public static Equation33225 ComputeShearCapacityVertical(Variable<Force> vgov, Variable<Length> shoriz)
        {
            return new Equation33225(vgov, shoriz, Axis.Y);
        }
        #endregion

        #region Design checks, φ ∙ Sn ≥ U
        public static Inequality17051 ValidateTensionBreakoutStrength(Variable<double> phi, Variable<Force> nmb, Variable<Force> nua)
        {
            return new Inequality17051(phi, nmb, nua, "3.3.1");
        }

        public static Inequality17051 ValidateTensionPulloutStrength(Variable<double> phi, Variable<Force> np, Variable<Force> nua)
        {
            return new Inequality17051(phi, np, nua, "3.3.1");
        }

        public static Inequality17051 ValidateTensionBondStrength(Variable<double> phi, Variable<Force> nma, Variable<Force> nua)
        {
            return new Inequality17051(phi, nma, nua, "3.3.1");
        }

        public static Inequality17051 ValidateShearAnchorageStrength(Variable<double> phi, Variable<Force> vs, Variable<Force> vua)
        {
            return new Inequality17051(phi, vs, vua, "3.3.1");
        }

        public static Inequality17051 ValidateShearCrushingStrength(Variable<double> phi, Variable<Force> vmc, Variable<Force> vua)
        {
            return new Inequality17051(phi, vmc, vua, "3.3.2.24");
        }

        public static Inequality17051 ValidateShearPryoutStrength(Variable<double> phi, Variable<Force> vmp, Variable<Force> vua)
        {
            return new Inequality17051(phi, vmp, vua, "3.3.1");
        }

        /// <summary>
        /// Seismic tension: 0.75 ∙ φ ∙ Sn ≥ U (ACI 318-19 17.10.5.4).
        /// </summary>
        public static Inequality1751054 ValidateSeismicTensionBreakoutStrength(Variable<double> phi, Variable<Force> nmb, Variable<Force> nua)
        {
            return new Inequality1751054(phi, nmb, nua, "17.10.5.4");
        }

        public static Inequality1751054 ValidateSeismicTensionPulloutStrength(Variable<double> phi, Variable<Force> np, Variable<Force> nua)
        {
            return new Inequality1751054(phi, np, nua, "17.10.5.4");
        }

        public static Inequality1751054 ValidateSeismicTensionBondStrength(Variable<double> phi, Variable<Force> nma, Variable<Force> nua)
        {
            return new Inequality1751054(phi, nma, nua, "17.10.5.4");
        }

        /// <summary>
        /// Sustained tension on adhesive anchors: 0.55 ∙ φ ∙ Nba ≥ Nua,s (ACI 318-19 17.5.2.2).
        /// </summary>
        public static Inequality170522 ValidateAdhesiveSustainedLoadingStrength(Variable<double> phi, Variable<Force> nm, Variable<Force> nua)
        {
            return new Inequality170522(phi, nm, nua);
        }
        #endregion
    }
}

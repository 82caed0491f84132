/*
 * Checks adhesive anchor bond strength in tension and reports the most heavily used anchor group.
 * StrengthTensionBond filters the anchors with a tensile force above zero and picks the bond
 * stress from the cracked or uncracked table. It scales that stress by the borehole moisture
 * factor and hands a cloned condition plus the stress to StrengthTensionBondGroup. The group
 * computes projected areas, the basic strength, edge and eccentricity factors and the nominal
 * strength, then validates it against the summed demand. The parent adopts the result, statements
 * and evaluations of the candidate with the highest utilization.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17.Tensile;
using ACI31819CH17 = DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthTensionBond : TFailuremode<ConditionTensionBond, ResultTensionBond>
    {
        public StrengthTensionBond() : base()
        {
            Reference = "17.6.5";
            Title = "Bond Strength of Adhesive Anchors in Tension";
        }

        public override ResultTensionBond Result { get; set; }

        protected override void Evaluate()
        {
            Result = new ResultTensionBond();

            if (Condition == null) return;

            // An anchor counts only when its force is strictly above zero, so a set of all-zero or
            // compressive entries ends here with a remark.
            if (Condition.AnchorForcePoints.Where(f => f.Value > Force.Zero).ToDictionary(a => a.Key, a => a.Value).Count < 1)
            {
                Statements.Add(new Remark { Reference = "No anchors meet conditions for bond failure." });
                return;
            }

            // A null tau means no usable table for the current cracking state, and the check stops
            // before any factor is applied.
            var (tau, tauTable) = this.SelectTau();
            if (tau is null)
            {
                Statements.Add(new Message { Statement = "Min Bond Strength not Satisfied." });
                return;
            }

            // Only the saturated, filled and submerged moisture levels map to a factor; any other
            // level leaves the stress unscaled.
            var alpha = Condition.Borehole switch
            {
                BoreholeMoistureLevel.SAT => AlphaFactor.WaterSat,
                BoreholeMoistureLevel.FIL => AlphaFactor.WaterFil,
                BoreholeMoistureLevel.SUB => AlphaFactor.WaterSub,
                _ => AlphaFactor.None
            };

            if (alpha != AlphaFactor.None)
            {
                // A requested moisture condition that is missing from the table stops the check,
                // because the anchor has no rating for that borehole. For example, a tau of 10
                // with a factor of 0.8 becomes 8.
                if (tauTable.AlphaFactors.TryGetValue(alpha, out var f))
                {
                    tau.Value *= f;
                }
                else
                {
                    Statements.Add(new Remark { Statement = "Anchor not suitable for Borehole Condition." });
                    return;
                }
            }

            // Bond always runs as a single group that holds every anchor with a tensile force
            // above zero.
            List<Dictionary<PointXY, Force>> anchorGroups = new()
            {
                Condition.AnchorForcePoints.Where(f => f.Value > Force.Zero).ToDictionary(a => a.Key, a => a.Value)
            };
            var candidates = new List<StrengthTensionBondGroup>();
            var count = 0;

            foreach (var group in anchorGroups)
            {
                count++;
                // Each group gets its own clone, so replacing its anchor set leaves the parent
                // condition unchanged.
                var newCondition = (ConditionTensionBond)Condition.Clone();
                newCondition.AnchorForcePoints = group;
                candidates.Add(new StrengthTensionBondGroup(newCondition, tau) { Title = string.Format("Group: {0}", count), Reference = "" });
            }

            // Sorting by descending utilization makes the most demanding group control. With equal
            // utilizations, the stable ordering keeps the earlier group.
            var controlling = (candidates != null && candidates.Count > 0) ? candidates.OrderByDescending(r => r.Result.Info.Utilization).First() : null;
            // A utilization of zero or less is treated as no bond result.
            if (controlling is null || controlling.Result.Info.Utilization <= 0)
            {
                Statements.Add(new Message { Statement = "AINT NO BOND HUR." });
                return;
            }

            Statements.Add(Data.Models.Messages.MessageBuilder.StateIncludedAnchors(Condition.AnchorForcePoints.Keys, controlling.Condition.AnchorForcePoints.Keys));

            // The parent then reports the controlling group's result, statements and evaluations
            // as its own.
            Result = controlling.Result;
            Statements = controlling.Statements;
            Evaluations = controlling.Evaluations;
        }

        private (Variable<Pressure> tau, StrengthBond tauTable) SelectTau()
        {
            StrengthBond tauTable;
            // A seismic or cracked case needs both the cracked and the uncracked entries, because
            // the group step reads the uncracked strength to compute the influence distance.
            if (Condition.IsSeismic || Condition.IsServiceLoadCracked)
            {
                if (Condition.Taus.TryGetValue(StrengthLevel.CR, out tauTable) && Condition.Taus.ContainsKey(StrengthLevel.UC))
                {
                    // The cracked stress variable is taken from the chapter definitions, and its
                    // value is set from the table strength.
                    var newtau = ACI31819CH02.ACI_taucr;
                    newtau.Value = tauTable.Strength;
                    return (newtau, tauTable);
                }
                Statements.Add(new Message { Statement = "Anchor Not Suitable for Cracked Condition." });
                // This returns a null tau, so the null check in Evaluate catches a missing cracked
                // strength.
                return (null, tauTable);
            }

            if (Condition.Taus.TryGetValue(StrengthLevel.UC, out tauTable))
            {
                // In the uncracked case the uncracked table supplies both the stress and the
                // moisture factors used later.
                var newtau = ACI31819CH02.ACI_tauuncr;
                newtau.Value = tauTable.Strength;
                return (newtau, tauTable);
            }

            // With no uncracked strength, a null tau and a stand-alone table with unit factors
            // are returned, so the check ends before moisture scaling.
            return (null, new StrengthBond
            {
                AlphaFactors = new Dictionary<AlphaFactor, Double>
                {
                    { AlphaFactor.Sustained, 1.0 }, { AlphaFactor.WaterSat, 1.0 }
                }
            });
        }
    }
    public class StrengthTensionBondGroup : TFailuremode<ConditionTensionBond, ResultTensionBond>
    {
        /// <summary>
        /// The bond stress arrives already scaled for moisture and is stored in Result, so the
        /// basic strength step reads it from there.
        /// </summary>
        public StrengthTensionBondGroup(ConditionTensionBond c, Variable<Pressure> tau) : base()
        {
            Result = new ResultTensionBond { Tau = tau };
            Condition = c;
        }

        public override ResultTensionBond Result { get; set; }

        protected override void Evaluate()
        {

            if (Condition == null) return;

            Result.LambdaA = AC5824CH03.GetLightweightMaterialFactor();

            Result.Phi = AC5824CH03.SelectPhiBondOrPullout(Condition.AnchorSensitivity);

            var anchorPoints = Condition.AnchorForcePoints.Select(a => a.Key).ToList();

            Result.Camin = ACI31819CH02.ACI_camin;
            // The minimum edge distance is measured from the anchor points to the substrate
            // boundary.
            Result.Camin.Value = Spatial.ComputeMinimumEdge(anchorPoints, Condition.SubstrateBoundry);

            // Aggregate without a seed needs at least one anchor; the parent only builds groups
            // after confirming a positive-force anchor exists. For example, forces of 5 and 7 sum
            // to a demand of 12.
            var totalAppliedForce = Condition.AnchorForcePoints.Select(anch => anch.Value).Aggregate((sum, val) => sum + val);

            var da = ACI31819CH02.ACI_da;
            da.Value = Condition.DiameterNominal;

            Result.Heff = ACI31819CH02.ACI_hef;
            Result.Heff.Value = Condition.Heff;

            // The influence distance uses the uncracked table strength, not the possibly cracked
            // and moisture-scaled tau.
            var eq17651_2B = ACI31819CH17.Tensile.Bond.ComputeProjectedInfluenceDistance(da, Condition.Taus[StrengthLevel.UC].Strength);
            Evaluations.Add(eq17651_2B);
            Result.CNa = eq17651_2B.CNa;

            var eq17651_2A = ACI31819CH17.Tensile.Bond.ComputeProjectedInfluenceAreaRef(Result.CNa);
            Evaluations.Add(eq17651_2A);
            Result.ANao = eq17651_2A.Anao;

            // The actual projected area is clipped by the substrate boundary and stored without
            // being added to the evaluations list.
            var eq17651_1 = ACI31819CH17.Tensile.Bond.ComputeProjectedInfluenceAreaAct(Result.CNa, Result.ANao, anchorPoints, Condition.SubstrateBoundry);
            Result.ANa = eq17651_1.Ana;

            var eq17652_1 = ACI31819CH17.Tensile.Bond.ComputeBasicStrength(Result.LambdaA, Result.Tau, da, Result.Heff);
            Evaluations.Add(eq17652_1);
            Result.Nbam = eq17652_1.Nba;

            var eq1706_54 = ACI31819CH17.Tensile.Bond.ComputeModificationFactorEdgeEffect(Result.Camin, Result.CNa);
            Evaluations.Add(eq1706_54);
            Result.PsiEdNa = eq1706_54.PsiEdNa;

            // A group with several anchors adds the eccentricity factor and uses the group
            // strength and group demand variables. A single anchor skips eccentricity.
            if (anchorPoints.Count > 1)
            {
                var eq1706_53_3 = ACI31819CH17.Tensile.Bond.ComputeModificationFactorEccentricity(Condition.AnchorForcePoints, Result.CNa);
                Evaluations.Add(eq1706_53_3);
                Result.PsiEcNa = eq1706_53_3.PsiEcNa;

                var eq3321_7_2 = AC5824CH03.ComputeNominalBondStrengthGroup(Result.ANa, Result.ANao, Result.PsiEcNa, Result.PsiEdNa, Result.Nbam);
                Evaluations.Add(eq3321_7_2);
                Result.Nma = eq3321_7_2.Nmag;
                Result.Nua = ACI31819CH02.ACI_Nuag;
                Result.Nua.Value = totalAppliedForce;
            }
            else
            {
                var eq3321_7_1 = AC5824CH03.ComputeNominalBondStrengthSingle(Result.ANa, Result.ANao, Result.PsiEdNa, Result.Nbam);
                Evaluations.Add(eq3321_7_1);
                Result.Nma = eq3321_7_1.Nma;
                Result.Nua = ACI31819CH02.ACI_Nua;
                Result.Nua.Value = totalAppliedForce;
            }

            var ineq1706_51 = AC5824CH03.ValidateTensionBondStrength(Result.Phi, Result.Nma, Result.Nua);
            Evaluations.Add(ineq1706_51);
            Result.Info = ineq1706_51.Info;

            // In seismic cases the seismic validation runs after the general one and replaces
            // Info, so its utilization is the one reported.
            if (Condition.IsSeismic)
            {
                var ineq17510_54 = AC5824CH03.ValidateSeismicTensionBondStrength(Result.Phi, Result.Nma, Result.Nua);
                Evaluations.Add(ineq17510_54);
                Result.Info = ineq17510_54.Info;
            }

            Result.Info.IsReported = true;
            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;

        }


    }

}

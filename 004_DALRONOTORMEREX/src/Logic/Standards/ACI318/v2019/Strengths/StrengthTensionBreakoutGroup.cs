/*
 * Works out concrete breakout strength in tension for the anchors in Condition.AnchorForcePoints
 * and checks it against their summed force. It picks the effective embedment, using a reduced
 * value when several edges lie close. It then builds the projected areas ANco and ANc, the basic
 * strength Nb, and the edge, cracking and splitting factors, adding an eccentricity factor only
 * for groups. These give the nominal strength Ncb, which is checked with φ. The check sets
 * Result.Info, and the seismic check replaces that Info when the condition is seismic.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;

using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;

using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthTensionBreakoutGroup : TFailuremode<ConditionTensionBreakout, ResultTensionBreakout>
    {
        public override ResultTensionBreakout Result { get; set; }

        protected override void Evaluate()
        {
            // Any Result passed in is replaced, so nothing on it is read. AnchorForcePoints must
            // hold at least one entry, because the seedless Aggregate below throws on an empty
            // sequence.
            Result = new ResultTensionBreakout();
            if (Condition == null)
                return;

            // The result above is new, so λa is worked out here from the group's own condition.
            Result.LambdaA = ACI31819CH17.ComputeLambdaABreakout(Condition.Lambda, Condition.AnchorType);

            // The tensile force acting in the group
            var sumForce = Condition.AnchorForcePoints.Select(a => a.Value).Aggregate((s, f) => s + f);
            // One anchor is labelled Nua and more than one Nuag; the value is the plain sum either
            // way, so 5 kN and 7 kN give 12 kN.
            Result.Nua = Condition.AnchorForcePoints.Count == 1 ? ACI31819CH02.ACI_Nua : ACI31819CH02.ACI_Nuag;
            Result.Nua.Value = sumForce;

            var points = Condition.AnchorForcePoints.Select(f => f.Key).ToList();
            // The anchor points themselves form the outline passed to the multiple-edge check.
            var boundry = new Boundry { Outline = points };

            // When this check against hef finds several influencing edges, hef is replaced by the
            // value from ComputeEffectiveEmbedmentPrime, which uses the largest edge distance and
            // largest spacing. Otherwise the condition's hef is used unchanged.
            if (ACI31819CH17.Tensile.Breakout.CheckForMultipleInfluencingEdges(Condition.SubstrateBoundry, boundry, Condition.Heff))
            {
                Result.MaxSpacing = ACI31819CH17.Tensile.Breakout.ComputeMaxSpacing(points, Condition.Heff);
                Result.MaxEdge = ACI31819CH17.Tensile.Breakout.ComputeMaxEdge(points, Condition.SubstrateBoundry, Condition.Heff);
                // Option for Projected area 2 
                Result.Heff = ACI31819CH17.Tensile.Breakout.ComputeEffectiveEmbedmentPrime(Result.MaxEdge, Result.MaxSpacing);
            }
            else
            {
                Result.Heff = ACI31819CH02.ACI_hef;
                Result.Heff.Value = Condition.Heff;
            }

            // Length delta
            var eco = ACI31819CH17.Tensile.Breakout.ComputePlateWasherProjectionExtension(Condition.HasPlateOrWasher);

            // Projected Single Area
            var eqana = ACI31819CH17.Tensile.Breakout.ComputeMaximumProjectedArea(Result.Heff);
            Evaluations.Add(eqana);
            // ANco is built from the hef chosen above, so a replaced hef changes ANco, ANc and Nb
            // alike.
            Result.Anco = eqana.Anco;

            // Projected Group Area
            Result.Anc = ACI31819CH02.ACI_ANc;
            // ANc works on raw values: hef, the plate or washer extension eco, ANco, the anchor
            // layout and the substrate outline. The result is stored in the ACI_ANc quantity.
            Result.Anc.Value = ACI31819CH17.Tensile.Breakout.ComputeActualProjectedArea(Result.Heff.Value, eco,
                                                                                        Result.Anco.Value,
                                                                                        Condition.AnchorForcePoints.Select(P => P.Key).ToList(),
                                                                                        Condition.SubstrateBoundry);

            // Basic concrete breakout strength tension
            if (Condition.AnchorType == ClassifyAnchorType.CI_HeadedStud || Condition.AnchorType == ClassifyAnchorType.CI_HeadedBolt)
            {
                // CI_HeadedStud and CI_HeadedBolt anchors use the CIP overload, which takes no kc;
                // every other anchor type passes Condition.Kc.
                var nb = ACI31819CH17.Tensile.Breakout.ComputeBasicConcreteBreakoutStrengthSingleCIP(Result.LambdaA, Condition.Fpc, Result.Heff);
                Evaluations.Add(nb);
                Result.Nb = nb.Nb;
            }
            else
            {
                var eqnb = ACI31819CH17.Tensile.Breakout.ComputeBasicConcreteBreakoutStrengthSingle(Condition.Kc, Result.LambdaA, Condition.Fpc, Result.Heff);
                Evaluations.Add(eqnb);
                Result.Nb = eqnb.Nb;
            }


            // Critical Edge Area factor
            var edgeToAnchorDistances = new List<Length>()
            {
                Condition.SubstrateBoundry.XMax-Condition.AnchorForcePoints.Keys.Max(a=>a.X),
                Condition.SubstrateBoundry.YMax-Condition.AnchorForcePoints.Keys.Max(a=>a.Y),
                Condition.AnchorForcePoints.Keys.Min(a=>a.X)-Condition.SubstrateBoundry.XMin,
                Condition.AnchorForcePoints.Keys.Min(a=>a.Y)-Condition.SubstrateBoundry.YMin
            };

            // camin is the smallest of four gaps between the outermost anchors and the sides of
            // the substrate's bounding box. With X from 0 to 1000 mm and anchors at X = 150 and
            // 300 mm, the X gaps are 150 and 700 mm, so camin is 150 mm if both Y gaps are larger.
            var camin = ACI31819CH02.ACI_camin;
            camin.Value = edgeToAnchorDistances.Min();

            // psi_edn
            var eqpec = ACI31819CH17.Tensile.Breakout.ComputeModificationFactorBreakoutEdgeEffect(camin, Result.Heff);
            Evaluations.Add(eqpec);
            Result.PsiEdN = eqpec.PsiEdN;


            // psi_cn
            Result.PsiCN = ACI31819CH17.Tensile.Breakout.ComputeModificationFactorBreakoutCracking(Condition.IsServiceLoadCracked,
                                                                                                   Condition.AnchorGroup,
                                                                                                   Condition.Kc, 0);

            // psi_cpn
            if (Condition.AnchorGroup == ClassifyAnchorGroup.PostIn && !Condition.IsServiceLoadCracked && !Condition.HasSupplementalReinforcement)
            {
                // The splitting factor uses cac and camin only for PostIn anchors in concrete not
                // cracked at service load and without supplemental reinforcement; every other case
                // takes the parameterless overload.
                var cac = ACI31819CH02.ACI_cac;
                cac.Value = Condition.Cac;
                var eqcp = ACI31819CH17.Tensile.Breakout.ComputeModificationFactorBreakoutSplitting(Result.Heff, cac, camin);
                Evaluations.Add(eqcp);
                Result.PsiCpN = eqcp.PsiCpN;
            }
            else
            {
                Result.PsiCpN = ACI31819CH17.Tensile.Breakout.ComputeModificationFactorBreakoutSplitting();
            }

            // Nominal Tension Strength
            if (ACI31819CH17.Tensile.Breakout.CheckForAnchorGroup(points.Count))
            {
                // psi_ecn
                var eqpecn = ACI31819CH17.Tensile.Breakout.ComputeModificationFactorBreakoutEccentricity(Condition.AnchorForcePoints, Result.Heff);
                // For a group, ψec,N from the force distribution enters the group overload, giving
                // Ncbg. Otherwise the overload without it gives Ncb. Both end up in Result.Ncb.
                Evaluations.Add(eqpecn);
                Result.PsiEcN = eqpecn.PsiEcN;

                var eqncg = ACI31819CH17.Tensile.Breakout.ComputeNominalBreakoutStrengthTension(Result.Anc, Result.Anco,
                                                                                                Result.PsiEdN, Result.PsiCN, Result.PsiCpN, Result.PsiEcN,
                                                                                                Result.Nb);
                Evaluations.Add(eqncg);
                Result.Ncb = eqncg.Ncbg;
            }
            else
            {
                var eqnc = ACI31819CH17.Tensile.Breakout.ComputeNominalBreakoutStrengthTension(Result.Anc, Result.Anco,
                                                                                               Result.PsiEdN, Result.PsiCN, Result.PsiCpN,
                                                                                               Result.Nb);
                Evaluations.Add(eqnc);
                Result.Ncb = eqnc.Ncb;
            }

            // φ depends on supplemental reinforcement, the anchor group classification and the
            // sensitivity category, and must be set before the check that uses it.
            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorConcreteN(Condition.HasSupplementalReinforcement,
                                                                                    Condition.AnchorGroup, 
                                                                                    Condition.AnchorSensitivity);

            // Validate ACI18-10 17.3.1
            // Validate concrete breakout strength
            var eq_1706512 = ACI31819CH17.DesignStrength.ValidateTensionBreakoutStrength(Result.Phi, Result.Ncb, Result.Nua);
            Evaluations.Add(eq_1706512);
            Result.Info = eq_1706512.Info;

            // The seismic check runs after the static one and its Info replaces Result.Info, so
            // the seismic outcome is the one reported.
            if (Condition.IsSeismic)
            {
                var c5_1y3p4 = ACI31819CH17.Seismic.Tensile.ValidateSeismicTensionBreakoutStrength(Result.Phi, Result.Ncb, Result.Nua);
                Evaluations.Add(c5_1y3p4);
                Result.Info = c5_1y3p4.Info;
            }
        }
    }
}

/*
 * Checks bond failure of tension anchors. Evaluate keeps only anchors with a positive force,
 * selects the bond stress for the loading case through SelectTau, and sets lambda_a and phi on the
 * result. That result is cloned into a StrengthTensionBondGroup for each group of anchors. The
 * group with the highest utilization supplies the final result, statements and evaluations.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using System;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths {
    public class StrengthTensionBond : TFailuremode<ConditionTensionBond, ResultTensionBond> {

        public override ResultTensionBond Result { get; set; }

        protected override void Evaluate()
        {
            Result = new ResultTensionBond();

            if (Condition == null)
                return;

            // Anchors with zero or negative force take no part in bond; if none is in tension, a
            // remark is recorded and the result stays empty.
            if (Condition.AnchorForcePoints
                .Where(f => f.Value > Force.Zero).ToDictionary(p => p.Key, p => p.Value).Count < 1) {
                Statements.Add(new Remark(0) {
                    Reference = "No anchors meet Conditions for bond failure."
                });
                return;
            }

            Result.Tau = SelectTau();
            // Evaluation stops when no bond stress applies or when it is below 200 psi; the
            // message records why.
            if (Result.Tau == null || Result.Tau.Value < Pressure.FromPoundsForcePerSquareInch(200)){
                Statements.Add(new Message() {
                    Statement = "Min Bond Strength not Satisfied."
                });
                return;
            }


            Result.LambdaA = ACI31819CH17.ComputeLambdaABond(Condition.Lambda);
            // phi is chosen for a post-installed anchor, using splitting reinforcement and the
            // anchor's sensitivity class.
            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorConcreteN(Condition.HasSplittingReinforcement, ClassifyAnchorGroup.PostIn, Condition.AnchorSensitivity);

            // A single group of all anchors in tension; the list and loop leave room for more groups.
            List<Dictionary<PointXY, Force>> groups = [];
            groups.Add(Condition.AnchorForcePoints.Where(f => f.Value > Force.Zero).ToDictionary(p => p.Key, p => p.Value));

            List<StrengthTensionBondGroup> results = [];


            // Evaluate each group and keep the one with the highest utilization.
            int index = 0;
            foreach (Dictionary<PointXY, Force> group in groups) {
                // index is 1-based and only labels the group title.
                index++;
                var conditionAnchorGroup = (ConditionTensionBond)Condition.Clone();
                // The clone carries Tau, lambda_a and phi into the group's result.
                var resultGroup = (ResultTensionBond)Result.Clone();
                // The group evaluation reads its anchors from the result.
                resultGroup.Anchors = group;

                conditionAnchorGroup.AnchorForcePoints = group;

                results.Add(new StrengthTensionBondGroup() {
                    Title = $"Group: {index}",
                    Reference = "",
                    Result = resultGroup,
                    Condition = conditionAnchorGroup
                });
            }

            StrengthTensionBondGroup resultStrength = results.OrderByDescending(r => r.Result.Info.Utilization).First();

            // A top utilization of zero or less means no group produced a usable bond check, so a
            // message is recorded instead of a result.
            if (resultStrength == null || resultStrength.Result.Info.Utilization <= 0) {
                Statements.Add(new Message() {
                    Statement = "AINT NO BOND HUR."
                });
                return;
            }

            this.Statements.Add(MessageBuilder.StateIncludedAnchors(Condition.AnchorForcePoints.Keys, resultStrength.Condition.AnchorForcePoints.Keys));
            this.Result = resultStrength.Result;
            this.Statements = resultStrength.Statements;
            this.Evaluations = resultStrength.Evaluations;
        }

        /// <summary>
        /// Picks the bond stress for the load case and normalizes it with f'c. Seismic loading is
        /// checked before cracked service loading. Each of those cases needs its own value plus an
        /// uncracked value; otherwise a message is added and an empty variable is returned. When
        /// neither case applies, only the uncracked value is used.
        /// </summary>
        private Variable<Pressure> SelectTau()
        {
            // The seismic and cracked paths both return their value in this cracked bond stress
            // variable.
            Variable<Pressure> tauCrSeis = ACI31819CH02.ACI_taucr;

            if (Condition.IsSeismic) {
                if (Condition.Taus.TryGetValue(StrengthLevel.EQ, out var tauEQ) && Condition.Taus.ContainsKey(StrengthLevel.UC)) {
                    tauCrSeis.Value = tauEQ.Normalize(Condition.Fpc);
                    return tauCrSeis;
                }
                Statements.Add(new Message() {
                    Statement = "Anchor Not Suitable for Seismic Condition."
                });
                return new Variable<Pressure>();
            }

            if (Condition.IsServiceLoadCracked) {
                if (Condition.Taus.TryGetValue(StrengthLevel.CR, out var tauCr) && Condition.Taus.ContainsKey(StrengthLevel.UC)) {
                    tauCrSeis.Value = tauCr.Normalize(Condition.Fpc);
                    return tauCrSeis;
                }
                Statements.Add(new Message() {
                    Statement = "Anchor Not Suitable for Cracked Condition."
                });
                return new Variable<Pressure>();
            }

            // With no uncracked value an empty variable is returned, as in the paths above.
            if (!Condition.Taus.TryGetValue(StrengthLevel.UC, out var tauUc))
                return new Variable<Pressure>();

            Variable<Pressure> tauUnCr = ACI31819CH02.ACI_tauuncr;
            tauUnCr.Value = tauUc.Normalize(Condition.Fpc);

            return tauUnCr;
        }

    }
}

/*
 * Evaluates anchors in tension as a group of failure modes and takes the mode with the highest
 * utilization as controlling. Evaluate dispatches on the anchor type: post-installed mechanical
 * types run EvaluateMechanical, adhesive runs EvaluateAdhesive, and cast-in or other types add
 * nothing. Each branch creates child failure modes from sub-conditions of the same
 * ConditionTension and registers them in Failuremodes under FailureModeType keys. It then sets
 * ControllingFailuremode and ControllingUtilizationData. The child modes are also exposed through
 * the Steel, Breakout, Bond, Pullout and Sustained properties.
 */
using System;
using System.Linq;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthTension
       : DALRONO.TORMEREX.Data.Models.Design.Reports.TFailuremodeGroup<ConditionTension>
    {
        public StrengthTension()
        {
            Reference = "17.6";
            Title = "Strength of Anchors in Tension, N";
        }

        public StrengthTensionSteel Steel
        {
            get;
            set;
        }

        public StrengthTensionBreakout Breakout
        {
            get;
            set;
        }

        public StrengthTensionBond Bond
        {
            get;
            set;
        }

        public StrengthTensionPullout Pullout
        {
            get;
            set;
        }

        public StrengthTensionSustained Sustained
        {
            get;
            set;
        }

        protected override void Evaluate()
        {
            switch (this.Condition.Type)
            {
                // Cast-in anchors add no failure modes and set no controlling mode in this class.
                case ClassifyAnchorType.CI_HeadedStud:
                case ClassifyAnchorType.CI_HeadedBolt:
                case ClassifyAnchorType.CI_HookedBolt:
                case ClassifyAnchorType.CI_ShearLug:
                    {
                        break;
                    }

                case ClassifyAnchorType.PI_Expansion_DC:
                case ClassifyAnchorType.PI_Expansion_TC:
                case ClassifyAnchorType.PI_Undercut:
                case ClassifyAnchorType.PI_Screw:
                    {
                        //ACI 318-19 17.5.2
                        EvaluateMechanical();
                        break;
                    }

                case ClassifyAnchorType.PI_Adhesive:
                    {
                        //ACI 318-19 17.5.2
                        EvaluateAdhesive();
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Steel always applies. Grouted adhesive anchors add breakout and bond under reference 3.3
        /// (N), and the others add pullout under 3.4.7. Sustained loading adds one further mode
        /// built from those results.
        /// </summary>
        private void EvaluateAdhesive()
        {
            this.Utilizations.Clear();

            if (this.Condition == null)
                return;

            // Steel is created first because both sustained-condition branches read its Nua.
            this.Steel = new StrengthTensionSteel() { Condition = this.Condition.Steel };
            this.Failuremodes.Add(FailureModeType.N_Steel, this.Steel);

            ConditionTensionSustained cus;
            if (this.Condition.IsGrouted) 
            {
                Reference = "3.3 (N)";
                this.Breakout = new StrengthTensionBreakout() { Condition = this.Condition.Breakout };
                this.Failuremodes.Add(FailureModeType.N_Breakout, this.Breakout);

                this.Bond = new StrengthTensionBond() { Condition = this.Condition.Bond };
                this.Failuremodes.Add(FailureModeType.N_Bond, this.Bond);

                // The sustained capacity and phi come from the bond result through
                // null-conditional reads, so a missing bond result leaves them null.
                cus = new ConditionTensionSustained() { Nm = this.Bond.Result?.Nbam, Nua = this.Steel.Result.Nua, Phi = this.Bond.Result?.Phi };
            }
            else
            {
                Reference = "3.4.7";
                this.Pullout = new StrengthTensionPullout() { Condition = this.Condition.Pullout };
                this.Failuremodes.Add(FailureModeType.N_Pullout, this.Pullout);

                // Without grout, the sustained check uses the pullout Nkug and phi instead.
                cus = new ConditionTensionSustained() { Nm = this.Pullout.Result.Nkug, Nua = this.Steel.Result.Nua, Phi = this.Pullout.Result.Phi };
            }

            if (this.Condition.IsSustained)
            {
                // Added only under sustained loading, so the controlling search below can select
                // it.
                this.Sustained = new StrengthTensionSustained() { Condition = cus };
                this.Failuremodes.Add(FailureModeType.N_Sustained, this.Sustained);
            }

            //find the controlling (greatest) utilization of them all :
            var max = this.Failuremodes.Where(f => f.Value.UtilizationData != null).OrderByDescending(f => f.Value.UtilizationData?.Utilization).First();

            // Modes without UtilizationData are skipped; with steel at 0.5, bond at 0.8 and
            // sustained at 0.6, bond controls. First throws when no mode has data.
            this.ControllingFailuremode = max.Key;
            this.ControllingUtilizationData = max.Value.UtilizationData;
        }

        /// <summary>
        /// Mechanical anchors always get steel and pullout modes; breakout is added only when the
        /// condition is grouted.
        /// </summary>
        private void EvaluateMechanical()
        {
            this.Utilizations.Clear();

            if (this.Condition == null)
                return;

            this.Steel = new StrengthTensionSteel() { Condition = this.Condition.Steel };
            this.Failuremodes.Add(FailureModeType.N_Steel, this.Steel);

            this.Pullout = new StrengthTensionPullout() { Condition = this.Condition.Pullout };
            this.Failuremodes.Add(FailureModeType.N_Pullout, this.Pullout);

            if (this.Condition.IsGrouted)
            {
                this.Breakout = new StrengthTensionBreakout() { Condition = this.Condition.Breakout };
                this.Failuremodes.Add(FailureModeType.N_Breakout, this.Breakout);
            }

            //find the controlling (greatest) utilization of them all :
            var max = this.Failuremodes.Where ( f => f.Value.UtilizationData != null ).OrderByDescending(f => f.Value.UtilizationData?.Utilization).First();

            // Uses the same controlling rule as the adhesive branch: the highest utilization among
            // modes that have data.
            this.ControllingFailuremode = max.Key;
            this.ControllingUtilizationData = max.Value.UtilizationData;
        }
    }
}

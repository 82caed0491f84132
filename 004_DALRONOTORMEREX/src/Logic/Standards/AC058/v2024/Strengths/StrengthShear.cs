/*
 * Builds the set of shear failure checks for an anchor and picks the one with the highest
 * utilization as controlling. Evaluate dispatches on the anchor type: adhesive anchors go to
 * EvaluateAdhesive, and expansion, undercut and screw anchors go to EvaluateMechanical, while any
 * other type adds nothing. Each path creates steel and crushing checks from the matching parts of
 * Condition. Grouted anchors then get breakout, pryout and an optional ledger check, and ungrouted
 * anchors get an anchorage check instead. Each check is stored in Failuremodes under its
 * FailureModeType key, and the controlling mode is chosen from those entries.
 */
using System;
using System.Linq;

using UnitsNet;

using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthShear : TFailuremodeGroup<ConditionShear>
    {
        public StrengthShear() : base()
        {
            // This reference is replaced by "3.3 (V)" or "3.4.8" once an evaluation path chooses
            // between the grouted and ungrouted checks.
            Reference = "17.7";
            Title = "Strength of Anchors in Shear, V";
        }

        public StrengthShearSteel Steel { get; set; }

        public StrengthShearCrushing Crushing { get; set; }

        public StrengthShearAnchorage Anchorage { get; set; }

        public StrengthShearPryout Pryout { get; set; }

        public StrengthShearBreakout Breakout { get; set; }

        public StrengthShearLedger Ledger { get; set; }

        protected override void Evaluate()
        {
            switch (Condition.Type)
            {
                case ClassifyAnchorType.PI_Adhesive:
                    {
                        EvaluateAdhesive();
                    } break;

                case ClassifyAnchorType.PI_Expansion_TC:
                case ClassifyAnchorType.PI_Expansion_DC:
                case ClassifyAnchorType.PI_Undercut:
                case ClassifyAnchorType.PI_Screw:
                    {
                        EvaluateMechanical();
                    }
                    break;
            }
        }

        /// <summary>
        /// Utilizations is cleared first; with no condition the method stops before adding any
        /// failure mode, so the controlling values are left as they were.
        /// </summary>
        private void EvaluateAdhesive()
        {
            Utilizations.Clear();
            if (Condition is null) { return; }

            Steel = new StrengthShearSteel() { Condition = Condition.Steel };
            Failuremodes.Add(FailureModeType.V_Steel, Steel);

            Crushing = new StrengthShearCrushing() { Condition = Condition.Crushing };
            Failuremodes.Add(FailureModeType.V_Crushing, Crushing);

            // Grouted anchors get breakout and pryout checks, and ungrouted anchors get only the
            // anchorage check, so the two groups never appear together in Failuremodes.
            if (Condition.IsGrouted)
            {
                Reference = "3.3 (V)";

                Breakout = new StrengthShearBreakout() { Condition = Condition.Breakout };
                Failuremodes.Add(FailureModeType.V_Breakout, Breakout);

                Pryout = new StrengthShearPryout() { Condition = Condition.Pryout };
                Failuremodes.Add(FailureModeType.V_Pryout, Pryout);

                if (Condition.HasLedger)
                {
                    // ACI_s, a static member imported from ACI31819CH02, receives the ledger
                    // spacing and is then passed on as Shoriz.
                    ACI_s.Value = Condition.LedgerSpacing;
                    // The ledger condition reads Result values from the steel, breakout, crushing
                    // and pryout checks, so it has to be built after all four are created; only
                    // the shear pair of the first entry in Condition.Breakout.AnchorShearPoints is
                    // used, and First throws if that dictionary is empty.
                    var cond_ledger = new ConditionShearLedger()
                    {
                        AnchorShearPoints = Condition.Breakout.AnchorShearPoints.First().Value,
                        Vsa = Steel.Result.Vsa,
                        Vmb = Breakout.Result.Vmb,
                        Vmc = Crushing.Result.Vmc,
                        Vmp = Pryout.Result.Vmp,
                        Shoriz = ACI_s,
                    };

                    Ledger = new StrengthShearLedger() { Condition = cond_ledger };
                    Failuremodes.Add(FailureModeType.V_Ledger, Ledger);
                }
            }
            else
            {
                Reference = "3.4.8";

                Anchorage = new StrengthShearAnchorage() { Condition = Condition.Anchorage };
                Failuremodes.Add(FailureModeType.V_Anchorage, Anchorage);
            }

            // Check Controlling Failuremode
            var controlling = Failuremodes
                .Where(f => f.Value.UtilizationData != null)
                .OrderByDescending(f => f.Value.UtilizationData.Utilization)
                .First();

            // Modes without utilization data are skipped and the rest are ordered highest
            // utilization first, e.g. steel 0.42, crushing 0.65 and breakout 0.91 make V_Breakout
            // controlling; equal values keep insertion order so the earlier-added mode wins, and
            // First throws if no mode has utilization data.
            ControllingFailuremode = controlling.Key;
            ControllingUtilizationData = controlling.Value.UtilizationData;
        }

        /// <summary>
        /// Runs the same steps as EvaluateAdhesive, in the same order, for the mechanical anchor
        /// types.
        /// </summary>
        private void EvaluateMechanical()
        {
            Utilizations.Clear();
            if (Condition is null) { return; }

            Steel = new StrengthShearSteel() { Condition = Condition.Steel };
            Failuremodes.Add(FailureModeType.V_Steel, Steel);

            Crushing = new StrengthShearCrushing() { Condition = Condition.Crushing };
            Failuremodes.Add(FailureModeType.V_Crushing, Crushing);

            if (Condition.IsGrouted)
            {
                Reference = "3.3 (V)";

                Breakout = new StrengthShearBreakout() { Condition = Condition.Breakout };
                Failuremodes.Add(FailureModeType.V_Breakout, Breakout);

                Pryout = new StrengthShearPryout() { Condition = Condition.Pryout };
                Failuremodes.Add(FailureModeType.V_Pryout, Pryout);

                if (Condition.HasLedger)
                {
                    ACI_s.Value = Condition.LedgerSpacing;
                    var cond_ledger = new ConditionShearLedger()
                    {
                        AnchorShearPoints = Condition.Breakout.AnchorShearPoints.First().Value,
                        Vsa = Steel.Result.Vsa,
                        Vmb = Breakout.Result.Vmb,
                        Vmc = Crushing.Result.Vmc,
                        Vmp = Pryout.Result.Vmp,
                        Shoriz = ACI_s,
                    };

                    Ledger = new StrengthShearLedger() { Condition = cond_ledger };
                    Failuremodes.Add(FailureModeType.V_Ledger, Ledger);
                }
            }
            else
            {
                Reference = "3.4.8";

                Anchorage = new StrengthShearAnchorage() { Condition = Condition.Anchorage };
                Failuremodes.Add(FailureModeType.V_Anchorage, Anchorage);
            }

            // Check Controlling Failuremode
            var controlling = Failuremodes
                .Where(f => f.Value.UtilizationData != null)
                .OrderByDescending(f => f.Value.UtilizationData.Utilization)
                .First();

            ControllingFailuremode = controlling.Key;
            ControllingUtilizationData = controlling.Value.UtilizationData;
        }
    }
}

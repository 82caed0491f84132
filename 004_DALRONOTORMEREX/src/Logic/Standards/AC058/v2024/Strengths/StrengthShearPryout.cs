/*
 * Checks pryout of anchors in shear by deriving it from tension results. It builds a tension
 * breakout failure mode and a tension bond failure mode from the condition's models. It takes the
 * capacity and demand from whichever of the two has the higher utilization and scales that
 * capacity by the pryout coefficient selected from Heff. The group or single-anchor pryout
 * equation is chosen by the breakout model's force point count, and the result is validated
 * against Vua using the shear phi.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Data.Models.Messages;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    /// <summary>
    /// Shear - Pryout Strength
    /// </summary>
    public class StrengthShearPryout
        : DALRONO.TORMEREX.Data.Models.Design.Reports.TFailuremode<ConditionShearPryout, ResultShearPryout>
    {
        public StrengthShearPryout()
        {
            // 17.7.3 Pryout
            Reference = "17.7.3";
            Title = "Pryout Strength of Anchors in Shear";
        }

        public override ResultShearPryout Result
        {
            get;
            set;
        }

        /// <summary>
        /// Evaluation starts from a fresh result; a null Condition or a missing tension result
        /// leaves it empty.
        /// </summary>
        protected override void Evaluate()
        {
            Result = new ResultShearPryout();

            if (this.Condition == null)
                return;

            //3.4.3.3
            //ACI 318-19 Appendix 17.7.3.1

            //1. Determine breakout
            var mo = new StrengthTensionBreakout() { Condition = Condition.ModelBreakout };
            // The breakout result is read straight after its Condition is set; if it has no Nmb,
            // the check stops with only this message.
            if (mo.Result.Nmb == null)
            {
                Statements.Add(new Message() { Statement = "Breakout not Calculated?"});
                return;
            }

            //2. Determine bond
            var ms = new StrengthTensionBond() { Condition = Condition.ModelBond };
            // Bond is handled the same way, with a null-conditional read of its Result.
            if (ms.Result?.Nma == null)
            {
                Statements.Add(new Message() { Statement = "Bond not Calculated?" });
                return;
            }

            //3. numerator
            var nc = ms.Result.Info.Utilization > mo.Result.Info.Utilization ? ms.Result.Nma : mo.Result.Nmb;
            //4. demand
            var ac = ms.Result.Info.Utilization > mo.Result.Info.Utilization ? ms.Result.Nua.Value : mo.Result.Nua.Value;

            // 3.4.3.3.a
            //Validate manually
            //ACI 318-19 Equation 17.5.3.1(d)
            Result.Nmp = nc;

            //ACI 318-19 Equation 17.7.3.1 or 17.7.3.2 with kcp = 2.0 for he ≥ 65mm, and kcp = 1.0 for he < 65 mm and for X anchor configurations
            Result.Kmp = ACI31819CH17.Shear.Pryout.SelectPryoutStrengthCoefficent(Condition.Heff);

            // More than one force point in the breakout model selects the group equation and the
            // group demand variable Vuag; otherwise the single-anchor versions are used.
            if (Condition.ModelBreakout.AnchorForcePoints.Count > 1)
            {
                // Nmp and the demand come from the same tension mode; with bond at 0.8 and
                // breakout at 0.6 utilization both come from bond, and a tie picks breakout.
                var equi = ACI31819CH17.Shear.Pryout.ComputeNominalPryoutStrengthGroup(Result.Kmp, Result.Nmp);
                this.Evaluations.Add(equi);
                Result.Vmp = equi.Vcpg;
                Result.Vua = ACI31819CH02.ACI_Vuag;
                Result.Vua.Value = ac;
            }
            else
            {
                var equ = ACI31819CH17.Shear.Pryout.ComputeNominalPryoutStrengthSingle(Result.Kmp, Result.Nmp);
                this.Evaluations.Add(equ);
                Result.Vmp = equ.Vcp;
                Result.Vua = ACI31819CH02.ACI_Vua;
                Result.Vua.Value = ac;
            }

            //simple selection...
            Result.Phi = AC5824CH03.SelectPhiV();

            // ACI 318-19 Inequality 17.4.1.2
            var iv = AC5824CH03.ValidateShearPryoutStrength(Result.Phi, Result.Vmp, Result.Vua);
            this.Evaluations.Add(iv);
            Result.Info = iv.Info;
            Result.Info.IsReported = true;
            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;
        }
    }
}

/*
 * Decides whether the tension ratio Nua/(φ·Nn) is at most 0.2; when it is, an ignorable note says
 * that interaction may be neglected. The constructor stores φ, Nn and Nua, lists them for notation
 * display in the order the formula shows them, and runs Compare. DisplayWithValues formats the
 * forces in the force unit and passes three slots to Formula.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality17082A : TInequality
    {
        #region Field(s)
        
        /// <summary>
        /// This threshold is compared to the ratio, and the F1 format in Formula prints it as 0.2.
        /// </summary>
        private const double Limit = 0.2;

        #endregion

        #region Constructor(s)

        public Inequality17082A(Variable<double> phi, Variable<UnitsNet.Force> nn, Variable<UnitsNet.Force> nua)
        {
            Reference = "17.8.2a";

            Phi = phi;
            Nn = nn;
            Nua = nua;

            // The order Nua, Phi, Nn matches the order of the values in the displayed ratio.
            DisplayArray = new Collection<TNotation> { Nua, Phi, Nn };

            Compare();
        }

        #endregion

        #region Properties

        public Variable<double> Phi { get; set; }

        public Variable<UnitsNet.Force> Nn { get; set; }

        public Variable<UnitsNet.Force> Nua { get; set; }


        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Passes evaluation
            if (Nua.Value / (Phi.Value * Nn.Value) <= Limit)
            {

                // Example: Nua 10 kip, φ 0.75 and Nn 100 kip give 10/75 ≈ 0.133, so this branch
                // runs. Dividing a Force by a Force in UnitsNet yields a plain double to compare
                // with Limit.
                Symbol = "≤";

                Satisfied = true;

                // The note is set only on this branch; a failing ratio writes no Message here.
                Message = new()
                {
                    Ignorable = true,
                    Reference = Reference,
                    Statement = "Small Tension Effect, Interaction is permitted to be neglected.",
                    Type = ValidationType.NOTE,
                    Code = ValidationCode.NONE,
                };
            }
            // Fails evaluation
            else
            {
                Symbol = ">";

                Satisfied = false;
            }
        }

        #endregion


        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[3];
            s[0] = Nua.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            // φ uses the default ToString, without the factor precision.
            s[1] = Phi.Value.ToString();
            s[2] = Nn.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
            // Produces "Nua / (φ ∙ Nn) ≤ 0.2" with the three values substituted.
            return string.Format("{0} / ({1} ∙ {2}) {3} {4:F1}", s[0], s[1], s[2], Symbol, Limit);
            }
        #endregion
    }
}

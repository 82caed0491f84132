/*
 * Checks combined tension and shear, Nua/Nn + Vua/Vn, against 1.2, and raises a non-ignorable HARD
 * message when the sum exceeds it. Compare fills Interaction and InteractionNormalized as well as
 * Symbol and Satisfied, so both numeric properties are ready once the constructor returns.
 * DisplayWithValues prints the four forces in the force unit for Formula.
 */
using System;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality17083 : TInequality
    {
        #region Field(s)
        
        /// <summary>
        /// Upper bound for the summed ratios, displayed as 1.2.
        /// </summary>
        private const double InteractionLimit = 1.2;
        #endregion

        #region Constructor(s)

        public Inequality17083(Variable<UnitsNet.Force> nn, Variable<UnitsNet.Force> nua, Variable<UnitsNet.Force> vn, Variable<UnitsNet.Force> vua)
        {
            Reference = "17.8.3";

            Nn = nn;
            Nua = nua;
            
            Vn = vn;
            Vua = vua;

             // Compare reads only the four forces, so running it before DisplayArray is set has no
             // effect on the result.
             Compare();

             DisplayArray = new Collection<TNotation> { Nua, Nn, Vua, Vn };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Total interaction effect
        /// </summary>
        public double Interaction { get; private set; }
        /// <summary>
        /// Normalized interaction value to the allowed limit.
        /// </summary>
        public double InteractionNormalized { get; private set; }

        public Variable<UnitsNet.Force> Nn { get; set; }

        public Variable<UnitsNet.Force> Nua { get; set; }

        public Variable<UnitsNet.Force> Vn { get; set; }

        public Variable<UnitsNet.Force> Vua { get; set; }

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // A zero or negative Nn or Vn makes Interaction positive infinity, which then falls to
            // the failing branch. Example: Nua 30, Nn 60, Vua 20 and Vn 40 kip give 0.5 + 0.5 =
            // 1.0.
            Interaction = Nn.Value > Force.Zero && Vn.Value > Force.Zero ?
                Nua.Value/ Nn.Value + Vua.Value / Vn.Value
                : double.PositiveInfinity;

            // Ratio of the sum to the limit: the 1.0 example gives about 0.833. Any value above 1
            // means the limit is exceeded, and an infinite Interaction stays infinite here.
            InteractionNormalized = Interaction / InteractionLimit;

            // Passes evaluation
            if (Interaction <= InteractionLimit)
            {
                Symbol = "≤";
                Satisfied = true;
            }
            // Fails evaluation
            else
            {
                Symbol = ">";
                Satisfied = false;
                // Unlike the 17.8.2 notes, this message is not ignorable and is typed HARD.
                Message = new()
                {
                    Ignorable = false,
                    Reference = "17.8.3",
                    Statement = "Tension and Shear Interaction effects exceed limit, reduce utilization of tension or shear.",
                    Code = ValidationCode.UTIL,
                    Type = ValidationType.HARD,
                };
            }
        }

        #endregion


        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[4];
            s[0] = Nua.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            s[1] = Nn.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            s[2] = Vua.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            s[3] = Vn.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
           // Produces "Nua / Nn + Vua / Vn ≤ 1.2" with the values in place.
           return string.Format("{0} / {1} + {2} / {3} {4} {5:F1}", s[0], s[1], s[2], s[3], Symbol, InteractionLimit);
        }
        #endregion
    }
}

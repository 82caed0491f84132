/*
 * Decides whether the shear ratio Vua/(φ·Vn) is no more than 0.2, and attaches an ignorable note
 * that interaction may be neglected when it is. The constructor stores the three inputs and runs
 * Compare once; no DisplayArray is assigned in this class. DisplayWithValues formats Vua and Vn in
 * the force unit and φ with the factor precision.
 */
using System;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality17082B : TInequality
    {
        #region Field(s)
        
        /// <summary>
        /// This threshold is compared against the ratio and is printed with one decimal.
        /// </summary>
        private const double Limit = 0.2;

        #endregion

        #region Constructor(s)

        public Inequality17082B(Variable<double> phi, Variable<UnitsNet.Force> vn, Variable<UnitsNet.Force> vua)
        {
            Reference = "17.8.2b";

            Phi = phi;
            Vn = vn;
            Vua = vua;

            // All three properties are assigned above because Compare reads each of them.
            Compare();
        }

        #endregion

        #region Properties

        public Variable<double> Phi { get; set; }

        public Variable<UnitsNet.Force> Vn { get; set; }

        public Variable<UnitsNet.Force> Vua { get; set; }


        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Passes evaluation
            if (Vua.Value / (Phi.Value * Vn.Value) <= Limit)
            {

                // Example: Vua 8 kip, φ 0.65 and Vn 80 kip give 8/52 ≈ 0.154, which lands here.
                // Vua 20 kip gives about 0.385 and takes the > branch instead.
                Symbol = "≤";

                Satisfied = true;

                // The message copies this inequality's Reference, 17.8.2b.
                Message = new()
                {
                    Ignorable = true,
                    Reference = Reference,
                    Statement = "Small Shear Effect, Interaction is permitted to be neglected.",
                    Type = ValidationType.NOTE,
                    Code = ValidationCode.NONE,
                };
            }
            // Fails evaluation
            else
            {
                // The failing branch writes no Message.
                Symbol = ">";

                Satisfied = false;
            }
        }

        #endregion


        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[3];
            s[0] = Vua.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            s[1] = Phi.Value.ToString(units.PrecisionFactor);
            s[2] = Vn.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
            // Slots 0–2 hold Vua, φ and Vn; Symbol and Limit fill the rest of the text.
            return string.Format("{0} / ({1} ∙ {2}) {3} {4:F1}", s[0], s[1], s[2], Symbol, Limit);
            }
        #endregion
    }
}

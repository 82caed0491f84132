/*
 * Checks that the factor psihv is at least 1.0 and renders the comparison with the factor
 * precision. The constructor stores the variable and runs Compare, which sets Symbol and Satisfied
 * for Formula to read later.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// This inequality represents section 17.7.2.6.1 in which the value for the variable psihv is to be evaluated. The value is compared to 1.0 - specifically, it must be in the domain [1.0 , +inf).
    /// </summary>
    public class Inequality1707261 : TInequality
    {
        #region Fields(s)

        /// <summary>
        /// This lower bound is used both in Compare and as the right-hand side of the displayed
        /// text.
        /// </summary>
        private const double PsihvMin = 1.0;
        
        #endregion

        #region Constructor(s)

        public Inequality1707261(Variable<double> psihv)
        {
            Reference = "17.7.2.6.1";
            
            Psihv = psihv;

            // Psihv must be set before this call because Compare reads its Value.
            Compare();
        }

        #endregion

        #region Properties
        
        public Variable<double> Psihv { get; set; }
        
        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Passes evaluation
            if (Psihv.Value >= PsihvMin)
            {
               // A value of exactly 1.0 passes, while 0.95 takes the < branch and fails.
               Symbol = "≥";
                Satisfied = true;
            }
            // Fails evaluation
            else
            {
                Symbol = "<";

                Satisfied = false;
            }
        }

        #endregion


        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[2];
            // Both sides use PrecisionFactor, so a two-decimal format would show 1.2 against the
            // bound as "1.20 ≥ 1.00".
            s[0] = Psihv.Value.ToString(units.PrecisionFactor);
            s[1] = PsihvMin.ToString(units.PrecisionFactor);
            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
           // Plain concatenation joins the value, the symbol and the bound with single spaces.
           return s[0] + " " + Symbol + " " + s[1];
            }
        #endregion
    }
}

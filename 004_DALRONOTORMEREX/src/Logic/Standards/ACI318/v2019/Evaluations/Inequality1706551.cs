/*
 * Checks that the minimum edge distance camin is at least cac, under reference 17.6.5.5.1, and
 * renders the result as text. The constructor stores both lengths, registers them for notation
 * display and calls Compare once. Compare fixes Satisfied and Symbol; DisplayWithValues later
 * formats both lengths in the short-length unit and precision and hands them to Formula.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using System.Collections.ObjectModel;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706551 : TInequality
    {
        #region Constructor(s)

        public Inequality1706551(Variable<UnitsNet.Length> camin, Variable<UnitsNet.Length> cac)
        {
            Reference = "17.6.5.5.1";

            Camin = camin;
            Cac = cac;

            DisplayArray = new Collection<TNotation> { camin, cac };

            // Compare reads Camin and Cac, so it must come after they are set. Later changes to
            // either property are not re-evaluated here.
            Compare();
        }

        #endregion


        #region Properties

        public Variable<UnitsNet.Length> Camin { get; set; }

        public Variable<UnitsNet.Length> Cac { get; set; }

        #endregion

        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[2];
            s[0] = Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);
            s[1] = Cac.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);

            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Passes evaluation
            if (Camin.Value >= Cac.Value)
            {
                // Ties pass: camin equal to cac still gives ≥ and Satisfied true. For example,
                // camin 10 in against cac 12 in falls to the < branch.
                Satisfied = true;
                Symbol = "≥";
            }
            // Fails evaluation
            else
            {
                Satisfied = false;
                Symbol = "<";
            }
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
            // Places camin, then Symbol, then cac, and ends with "∴ " after the second value.
            return $"{s[0]} {Symbol} {s[1]} ∴ ";
        }

        #endregion
    }
}

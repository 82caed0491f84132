/*
 * Checks that the minimum edge distance camin is at least cNa, under reference 17.6.5.4.1, and
 * renders the comparison as text. The constructor stores both lengths, lists them for notation
 * display and runs Compare once. Compare sets Satisfied and the Symbol that Formula later places
 * between the two values. DisplayWithValues converts both lengths to the short-length unit before
 * calling Formula.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using System.Collections.ObjectModel;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706541 : TInequality
    {
        #region Constructor(s)

        public Inequality1706541(Variable<UnitsNet.Length> camin, Variable<UnitsNet.Length> cna)
        {
            Reference = "17.6.5.4.1";

            Camin = camin;
            CNa = cna;

            DisplayArray = new Collection<TNotation> { camin, cna };

            // Runs only after both properties are assigned, because Compare reads them.
            // Reassigning Camin or CNa later does not re-run the check within this class.
            Compare();
        }

        #endregion


        #region Properties

        public Variable<UnitsNet.Length> Camin { get; set; }

        public Variable<UnitsNet.Length> CNa { get; set; }

        #endregion

        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[2];
            s[0] = Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);
            s[1] = CNa.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);

            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Passes evaluation
            if (Camin.Value >= CNa.Value)
            {
                // Equal lengths pass: camin 6 in against cNa 6 in takes this branch and shows ≥.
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
            // Slot 0 is camin and slot 1 is cNa, in the order DisplayWithValues fills them. For
            // example, 6 in and 4.5 in give text of the form "6 in ≥ 4.5 in ∴ ", with digits set
            // by the unit settings.
            return $"{s[0]} {Symbol} {s[1]} ∴ ";
        }

        #endregion
    }
}

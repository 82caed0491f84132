/*
 * Checks that the fixture thickness tfix is no less than either 0.5·da or 3/8 in, and renders the
 * check with a ✓ or ✗ mark. The constructor builds the two limits as Variables that carry only a
 * reference label and a value, then runs Compare. DisplayWithValues converts tfix, da and the
 * fixed 3/8 in limit to short-length strings for Formula.
 */
using System;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1707222A : TInequality
    {
        #region Constructor(s)

        public Inequality1707222A(Variable<UnitsNet.Length> tfix, Variable<UnitsNet.Length> da)
        {
            Tfix = tfix;
            Da = da;
            // Example: da = 1 in gives Limit A = 0.5 in, which governs over 0.375 in. For any da
            // below 0.75 in, the 3/8 in limit governs instead.
            TfixLimitA = new()
            {
                Defintion = String.Empty,
                Notation = String.Empty,
                NotationHTML = String.Empty,
                Reference = "17.7.2.2.2(a.1)",
                Value = 0.5 * da.Value
            };
            TfixLimitB = new()
            {
                Defintion = String.Empty,
                Notation = String.Empty,
                NotationHTML = String.Empty,
                Reference = "17.7.2.2.2(a.2)",
                Value = UnitsNet.Length.FromInches(0.375),
            };

            Compare();
        }

        #endregion

        #region Properties

        public Variable<UnitsNet.Length> Tfix { get; set; }

        public Variable<UnitsNet.Length> Da { get; set; }

        public Variable<UnitsNet.Length> TfixLimitA { get; set; }

        public Variable<UnitsNet.Length> TfixLimitB { get; set; }

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Both limits must hold together. With da 1 in, tfix 0.5 in meets both, while tfix 0.4
            // in misses Limit A. Only the passing branch writes Satisfied.
            if (Tfix.Value >= TfixLimitA.Value
                && Tfix.Value >= TfixLimitB.Value)
            {
                Satisfied = true;
            }
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
            // The mark follows Satisfied. Each backslash followed by doubled braces prints a
            // literal \{ or \}, which enclose the two limits separated by |.
            if(Satisfied == false)
                return $"✗ {s[0]} {Symbol} \\{{ 0.5 ∙ {s[1]} | {s[2]}\\}}";
            else
                return $"✓ {s[0]} {Symbol} \\{{ 0.5 ∙ {s[1]} | {s[2]}\\}}";
        }

        #endregion

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // Slots as Formula reads them: tfix, da and the 3/8 in limit.
            return Formula(new string[]
            {
                Tfix.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                TfixLimitB.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }
    }
}

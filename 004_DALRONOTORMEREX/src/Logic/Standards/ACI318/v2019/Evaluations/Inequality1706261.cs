/*
 * Displays the comparison of the minimum edge distance camin with cac. No Compare override appears
 * here. The two raw lengths go to the TInequalityCheckGTE base constructor, and this class adds
 * the reference, the display list, and a formula built from the same two inputs in the same order.
 */
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706261: TInequalityCheckGTE<UnitsNet.Length>
    {
        public Variable<UnitsNet.Length> Camin { get; set; }
        public Variable<UnitsNet.Length> Cac { get; set; }
        /// <summary>
        /// The base receives the length values, not the variables, so it sees them as they were at
        /// construction.
        /// </summary>
        public Inequality1706261(Variable<UnitsNet.Length> camin, Variable<UnitsNet.Length> cac): base(camin.Value, cac.Value)
        {
            Reference = "17.6.2.6.1";
            Camin = camin;
            Cac = cac;
            DisplayArray = new Collection<TNotation>()
            {
                camin,
                cac
            };
        }
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            var arr = new[]
            {
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Cac.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            };
            return Formula(arr);
        }
        protected override string Formula(string[] s)
        {
            // s[0] is camin and s[1] is cac, in the same order the values reach the base.
            return $"{s[0]} {Symbol} {s[1]} ∴ ";
        }
    }
}

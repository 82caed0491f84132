#nullable enable annotations
using System;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static System.Math;
using static UnitsNet.Length;
using static UnitsNet.Force;
using static DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Modification factor for side-face blowout when ca2 is less than 3 ∙ ca1: (1 + ca2/ca1)/4,
    /// bounded to 1.0 otherwise.
    /// </summary>
    public class Equation1706411: TEquation
    {
        public Equation1706411(Variable<Length> ca1, Variable<Length> ca2)
        {
            // store info based upon code reference
            Reference = "17.6.4.1.1";
            
            
            Ca1 = ca1;
            Ca2 = ca2;
            // Create a collection for display of this equation
            DisplayArray = new Collection<TNotation>
            {
                Ca2, Ca1
            };
            // Perform evaluation based upon established inputs (if any).  Constructor will have no values, but other supporting code may have set some...  
            Evaluate(None);
        }
        
        #region Properties

        public Variable<Length> Ca1 { get; set; }
        public Variable<Length> Ca2 { get; set; }

        public double Factor { get; private set; }

        #endregion

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
            => Formula(
                Factor.ToString(units.PrecisionFactor),
                Ca2.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Ca1.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength));

        protected override string Formula(string [] s) => $"{s[0]} = (1 + {s[1]} ∕ {s[2]}) ∕ 4";

        protected override void Evaluate(UnitSystem unitSystem)
        {

            // Handled first so widely spaced edges give exactly 1.0 without computing the ratio.
            if (Ca2.Value >= 3.0 * Ca1.Value)
            {
                Factor = 1.0;
            }
            else
            {
                var ratio = Ca2.Value / Ca1.Value;
                // Ratios below 1 are taken as 1, giving 0.5; e.g. ca2 = 2 ∙
                // ca1 gives (1 + 2)/4 = 0.75.
                Factor = ratio is >= 1 and <= 3
                    ? (1 + ratio) / 4
                    : 0.5;
            }
        }
    }
}

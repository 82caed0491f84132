using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using DALRONO.TORMEREX.Data.Models.Design.Units;
#nullable enable annotations
using UnitsNet;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static UnitsNet.Force;
using static UnitsNet.Units.ForceUnit;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Placeholder with an empty reference and no inputs, outputs or evaluation.
    /// </summary>
    public class Equation170651 : TEquation
    {
        #region Constructor

        public Equation170651()
        {
            // store info based upon code reference    
            Reference = "";

        }

        #endregion

        /// <summary>
        /// No terms are defined for this clause yet, so there is nothing to work out.
        /// </summary>
        protected override void Evaluate(UnitSystem unitSystem)
        {
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[0]);
        }

        protected override string Formula(string[] s)
        {
            return string.Join(" ", s);
        }
    }
}

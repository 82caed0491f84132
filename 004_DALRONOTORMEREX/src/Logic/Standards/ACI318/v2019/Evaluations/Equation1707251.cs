using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;


namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// 17.7.2.5 — Influence of member depth on shear strength of anchors
    /// </summary>
    public class Equation1707251 : TEquation
    {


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
    } // end of Class File
}

using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// 17.7.2.3 — Limits on radial distribution of load for single anchors in shear near three edges, and for anchors in shear near a corner
    /// </summary>
    public class Equation170723 : TEquation
    {
        /// <summary>
        /// Both members are only declared here; no value is set or computed in this type.
        /// </summary>
        public int MyProperty1 { get; set; }
        public Equation1707231 MyProperty { get; private set; }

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

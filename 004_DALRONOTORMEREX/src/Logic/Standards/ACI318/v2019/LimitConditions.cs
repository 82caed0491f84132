using DALRONO.TORMEREX.Data.Models;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019
{
    #region input data

    /// <summary>
    /// Plain data holder with no validation. The caller must supply consistent units and meaningful
    /// values for strength, diameter and embedment.
    /// </summary>
    public class LimitConditions
    {
        public ClassifyAnchorGroup AnchorGroup { get; set; }

        public Pressure Fpc { get; set; } //concrete compression strength

        public Length Da { get; set; } //bolt diameter

        public Length Hef { get; set; } //bolt embedment

        public bool SupReinforced { get; set; } = false; // if indicated 0.75 factor used if true
    }

    #endregion
}

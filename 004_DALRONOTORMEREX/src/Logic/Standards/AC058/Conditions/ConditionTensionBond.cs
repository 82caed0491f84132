/*
 * Holds bond tension inputs: anchor forces keyed by point, cracking, seismic and sustained flags,
 * borehole moisture, nominal diameter, Fpm, bond strengths per strength level, Heff and the
 * substrate boundary. Clone gives a shallow copy.
 */
using System.Collections.Generic;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionTensionBond : System.ICloneable
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = new();

        /// <summary>
        /// Starts true, as IsSustained does, so both flags are on unless cleared.
        /// </summary>
        public bool IsServiceLoadCracked { get; set; } = true;
        public ClassifyAnchorSensitivity AnchorSensitivity { get; set; }
        public bool IsSeismic { get; set; }
        public bool IsSustained { get; set; } = true;
        public BoreholeMoistureLevel Borehole { get; set; }
        public Length DiameterNominal { get; set; } = Length.Zero;
        public Pressure Fpm { get; set; } = Pressure.Zero;
        public Dictionary<StrengthLevel, StrengthBond> Taus { get; set; } = new();
        public Length Heff { get; set; } = Length.Zero;
        public Boundry SubstrateBoundry { get; set; } = new();

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the AnchorForcePoints and Taus dictionaries
        /// with the source, so give it new dictionaries before editing either independently.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}

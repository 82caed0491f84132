/*
 * Holds pullout tension inputs: anchor forces keyed by point, seismic and sustained flags, anchor
 * type, sensitivity, borehole moisture, the substrate boundary and two strength records.
 */
using System.Collections.Generic;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionTensionPullout
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = new();
        public bool IsSeismic { get; set; }
        public bool IsSustained { get; set; }
        public ClassifyAnchorType Type { get; set; }
        public ClassifyAnchorSensitivity Sensitivity { get; set; }
        public BoreholeMoistureLevel MoistureLevel { get; set; }
        /// <summary>
        /// Each instance gets its own boundary, so conditions share none by default.
        /// </summary>
        public Boundry SubstrateBoundry { get; set; } = new Boundry();
        /// <summary>
        /// Strength and StrengthPull have no initializer and keep their type's default until
        /// assigned.
        /// </summary>
        public StrengthAnchor Strength { get; set; }
        public StrengthPullout StrengthPull { get; set; }
    }
}

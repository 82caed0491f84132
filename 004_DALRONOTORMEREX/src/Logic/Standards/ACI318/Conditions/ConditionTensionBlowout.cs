/*
 * Carries the inputs for a tension blowout check: anchor forces keyed by location, anchor type and
 * group, embedment and bearing area, concrete strength and lambda, seismic and reinforcement
 * flags, and the edge, perpendicular axis and substrate boundary that are checked.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionTensionBlowout : System.ICloneable
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = [];

        public ClassifyAnchorType AnchorType { get; set; }
        public ClassifyAnchorGroup AnchorGroup { get; set; }

        public Length Heff { get; set; } = Length.Zero;
        public Area Abrg { get; set; } = Area.Zero;

        public Pressure Fpc { get; set; } = Pressure.Zero;
        public double Lambda { get; set; }

        public bool IsSeismic { get; set; }
        public bool HasSupplementalReinforcement { get; set; }

        public Edge Edge { get; set; }
        public Axis Perpendicular { get; set; }

        public Boundry SubstrateBoundry { get; set; }   

        /// <summary>
        /// Shallow copy, so the clone shares the AnchorForcePoints dictionary with its source.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}

/*
 * Carries the inputs for a pullout check in tension: anchor forces keyed by location, seismic and
 * cracking flags, anchor group, type and category, concrete strength, nominal diameter, bearing
 * area, hook length, and pullout strengths by strength level.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionTensionPullout
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = [];
        public bool IsSeismic { get; set; }
        public bool IsServiceLoadCracked { get; set; }

        public ClassifyAnchorGroup AnchorGroup { get; set; }
        public ClassifyAnchorType AnchorType { get; set; }
        public ClassifyAnchorSensitivity Category { get; set; }

        public Pressure Fpc { get; set; } = Pressure.Zero;

        public Length DiameterNominal { get; set; } = Length.Zero;
        public Area Abrg { get; set; } = Area.Zero;
        public Length Hook { get; set; } = Length.Zero;

        public Dictionary<StrengthLevel, StrengthPullout> Strengths { get; set; }
    }
}

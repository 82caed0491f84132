/*
 * Carries the inputs for a concrete breakout check in tension: anchor forces keyed by location,
 * anchor group, type and sensitivity, concrete strength, embedment and cac, seismic, cracking,
 * reinforcement and plate or washer flags, lambda, kc and the substrate boundary. The shear pryout
 * condition holds one of these as its ModelBreakout.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Logic.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionTensionBreakout : ICloneable
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = [];
 
        public ClassifyAnchorGroup AnchorGroup { get; set; }
        public ClassifyAnchorType AnchorType { get; set; }
        public ClassifyAnchorSensitivity AnchorSensitivity { get; set; }

        public Pressure Fpc { get; set; } = Pressure.Zero;


        public Length Heff { get; set; } = Length.Zero;
        public Length Cac { get; set; } = Length.Zero;

        public bool IsSeismic { get; set; }
        public bool IsServiceLoadCracked { get; set; }

        public bool HasSupplementalReinforcement { get; set; }
        public bool HasPlateOrWasher { get; set; }

        public double Lambda { get; set; }


        public Boundry SubstrateBoundry { get; set; }
        public double Kc { get; set; }

        /// <summary>
        /// Shallow copy, so the clone and its source share one AnchorForcePoints dictionary.
        /// </summary>
        public object Clone() => this.MemberwiseClone();

    }
}

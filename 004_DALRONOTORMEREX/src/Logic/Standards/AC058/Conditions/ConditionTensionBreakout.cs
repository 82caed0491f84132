/*
 * Holds breakout tension inputs: anchor forces by point, group, type, unit form, grouted, seismic
 * and cracking flags, the substrate boundary, Fpm, Heff and Km.
 */
using System.Collections.Generic;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionTensionBreakout
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = new();
        public ClassifyAnchorGroup AnchorGroup { get; set; }
        public ClassifyAnchorType AnchorType { get; set; }
        public MasonryUnitForm UnitForm { get; set; }
        public bool IsGrouted { get; set; }
        public bool IsSeismic { get; set; }
        /// <summary>
        /// Starts false here, while the bond condition starts true.
        /// </summary>
        public bool IsServiceLoadCracked { get; set; }
        public Boundry SubstrateBoundry { get; set; } = new();
        public Pressure Fpm { get; set; } = Pressure.Zero;
        public Length Heff { get; set; } = Length.Zero;
        /// <summary>
        /// Stays 0 until set.
        /// </summary>
        public double Km { get; set; }

        /// <summary>
        /// Shallow copy that shares the AnchorForcePoints dictionary with the source. The class
        /// does not implement ICloneable, so callers reach this through the class type.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}

/*
 * Carries the inputs for an adhesive bond check in tension: anchor forces keyed by location,
 * cracking and seismic flags, anchor size and member thickness, concrete strength and service
 * temperature, embedment and cac, lambda and kc, the borehole, bond strengths by strength level,
 * tauUC and the substrate boundary.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions.Substrates;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionTensionBond : System.ICloneable
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = [];


        /// <summary>
        /// Defaults to true, so a new bond condition is taken as cracked until it is set otherwise.
        /// The breakout and pullout conditions leave the same flag at false.
        /// </summary>
        public bool IsServiceLoadCracked { get; set; } = true;


        public ClassifyAnchorType AnchorType { get; set; }
        public ClassifyAnchorSensitivity AnchorSensitivity { get; set; }

        public Length DiameterNominal { get; set; } = Length.Zero;
        public Length MemberThickness { get; set; } = Length.Zero;

        public Pressure Fpc { get; set; } = Pressure.Zero;
        public ServiceTemp Temperature { get; set; } = new();

        public bool IsSeismic { get; set; }

        public bool HasSplittingReinforcement { get; set; }
        public bool ConsiderAdhesiveSpacing { get; set; }
        public Length Heff { get; set; } = Length.Zero;
        public Length Cac { get; set; } = Length.Zero;

        public double Lambda { get; set; }
        public double Kc { get; set; }

        public Borehole Borehole { get; set; } = new();
        public Dictionary<StrengthLevel, StrengthBond> Taus { get; set; } = [];
        public Pressure TauUC { get; set; } = Pressure.Zero;

        public Boundry SubstrateBoundry { get; set; } = new();

        /// <summary>
        /// Shallow copy: the clone shares the AnchorForcePoints and Taus dictionaries with its
        /// source, so changing entries in either one affects both.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}

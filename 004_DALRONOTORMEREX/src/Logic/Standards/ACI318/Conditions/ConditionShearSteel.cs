/*
 * Carries the steel shear inputs: one force per anchor location, a grout pad flag, and an anchor
 * type and steel strength paired with an insert type and insert strength.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17.Shear.Steel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionShearSteel
    {
        /// <summary>
        /// Keyed by point, so two anchors at the same location share a single force entry.
        /// </summary>
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = [];

        public bool HasGroutPad { get; set; }
        public ClassifyAnchorType AnchorType { get; set; }
        public StrengthSteel Anchor { get; set; }
        public ClassifyInsertType InsertType { get; set; }
        public StrengthSteel Insert { get; set; }
    }
}

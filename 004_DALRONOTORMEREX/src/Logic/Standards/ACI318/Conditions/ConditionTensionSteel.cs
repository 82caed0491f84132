/*
 * Carries the steel tension inputs: one force per anchor location, plus an anchor type and steel
 * strength paired with an insert type and insert strength.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionTensionSteel
    {
        public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = [];

        public ClassifyAnchorType AnchorType { get; set; }
        public StrengthSteel Anchor { get; set; }
        public ClassifyInsertType InsertType { get; set; }
        public StrengthSteel Insert { get; set; }
    }
}

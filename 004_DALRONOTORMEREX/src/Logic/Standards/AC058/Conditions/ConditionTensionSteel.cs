/*
 * Holds steel tension inputs: anchor forces keyed by point and the anchor and insert types with
 * their steel strengths, like the shear steel condition without its grout and seismic flags.
 */
using System.Collections.Generic;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionTensionSteel
    {
        public Dictionary<Geometry.PointXY, Force> AnchorForcePoints { get; set; } = new();
        public ClassifyAnchorType AnchorType { get; set; }
        public StrengthSteel Anchor { get; set; }
        public ClassifyInsertType InsertType { get; set; }
        public StrengthSteel Insert { get; set; }
    }
}

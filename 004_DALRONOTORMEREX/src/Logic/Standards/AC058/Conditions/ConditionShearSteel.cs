/*
 * Holds steel shear inputs: anchor forces keyed by point, grout pad and seismic flags, and the
 * anchor and insert types with their steel strengths.
 */
using System.Collections.Generic;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionShearSteel
    {
        /// <summary>
        /// Keys use PointXY equality, so two anchors at equal points occupy a single entry.
        /// </summary>
        public Dictionary<Geometry.PointXY, Force> AnchorForcePoints { get; set; } = new();
        public bool HasGroutPad { get; set; }

        public bool IsSeismic { get; set; }
        public ClassifyAnchorType AnchorType { get; set; }
        public StrengthSteel Anchor { get; set; }
        public ClassifyInsertType InsertType { get; set; }
        public StrengthSteel Insert { get; set; }
    }
}

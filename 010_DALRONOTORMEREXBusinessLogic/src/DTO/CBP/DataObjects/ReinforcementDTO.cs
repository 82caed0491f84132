/*
 * Holds reinforcement flags, edge and spacing type names with their IDs, and two cover values. The
 * copy constructor copies all twelve properties; each is a flag, number or string, so the copy and
 * the source share nothing that can be changed in place.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class ReinforcementDTO
    {

        public bool IsReinforced { get; set; }
        public bool HasAnchorN { get; set; }
        public bool HasAnchorV { get; set; }
        public bool HasEdge { get; set; }

        /// <summary>
        /// Each type name is paired with an Id property; the copy constructor copies both, and
        /// nothing in this class keeps a name and its Id in step.
        /// </summary>
        public string TypeEdge { get; set; }
        public int TypeEdgeId { get; set; }

        public string TypeSpacingN { get; set; }
        public int TypeSpacingNId { get; set; }

        public int TypeSpacingVId { get; set; }
        public string TypeSpacingV { get; set; }

        public double CoverEdge { get; set; }
        public double CoverBase { get; set; }

        public ReinforcementDTO() { }

        /// <summary>
        /// Copy constructor for ReinforcementDTO.
        /// </summary>
        /// <param name="source">Source ReinforcementDTO instance.</param>
        public ReinforcementDTO(ReinforcementDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            this.CoverBase = source.CoverBase;
            this.CoverEdge = source.CoverEdge;
            this.TypeEdge = source.TypeEdge;
            this.TypeEdgeId = source.TypeEdgeId;
            this.HasAnchorN = source.HasAnchorN;
            this.HasAnchorV = source.HasAnchorV;
            this.HasEdge = source.HasEdge;
            this.IsReinforced = source.IsReinforced;
            this.TypeSpacingN = source.TypeSpacingN;
            this.TypeSpacingNId = source.TypeSpacingNId;
            this.TypeSpacingV = source.TypeSpacingV;
            this.TypeSpacingVId = source.TypeSpacingVId;

        }

    }
}

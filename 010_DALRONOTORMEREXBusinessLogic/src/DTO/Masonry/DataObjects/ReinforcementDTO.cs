/*
 * Holds reinforcement flags, edge and spacing type names beside their numeric ids, and edge and
 * base cover values, and is embedded in both DesignDTO and MemberDTO. The copy constructor copies
 * all twelve properties; each is a flag, number or string, so the copy holds no mutable object in
 * common with its source.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class ReinforcementDTO
    {
        public Boolean IsReinforced { get; set; }

        public Boolean HasAnchorN { get; set; }

        public Boolean HasAnchorV { get; set; }

        public Boolean HasEdge { get; set; }

        /// <summary>
        /// Each type name and its id are set independently, so nothing here keeps TypeEdge matching
        /// TypeEdgeId or the spacing names matching their ids.
        /// </summary>
        public String TypeEdge { get; set; }

        public int TypeEdgeId { get; set; }

        public String TypeSpacingN { get; set; }

        public int TypeSpacingNId { get; set; }

        public int TypeSpacingVId { get; set; }

        public String TypeSpacingV { get; set; }

        public Double CoverEdge { get; set; }

        public Double CoverBase { get; set; }

        public ReinforcementDTO()
        {

        }

        public ReinforcementDTO(ReinforcementDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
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

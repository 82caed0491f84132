/*
 * Holds reinforcement choices as flags, plus paired name and id values for the edge type and the N
 * and V spacing types. The copy constructor copies all twelve properties one by one, and since
 * each is a bool, int, double or string, the copy shares no changeable state with the source.
 * Design copies its Reinforcement through it, and Member does so only when the source's
 * Reinforcement is not null.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// This property contains all the reinforcement phase inputs given by the user in Inputs->Reinforcement.
    /// </summary>
    [Serializable]
    public class Reinforcement
    {
        public bool IsReinforced { get; set; }

        public bool HasAnchorN { get; set; }

        public bool HasAnchorV { get; set; }

        public bool HasEdge { get; set; }

        public string TypeEdge { get; set; }

        public int TypeEdgeId { get; set; }

        public string TypeSpacingN { get; set; }

        public int TypeSpacingNId { get; set; }

        public int TypeSpacingVId { get; set; }

        public string TypeSpacingV { get; set; }

        public Reinforcement()
        {
        }

        /// <summary>
        /// A property added to this class must also be copied here, or copies of Design and Member
        /// silently reset it to its default.
        /// </summary>
        public Reinforcement(Reinforcement source)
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

        public double CoverEdge { get; set; }

        public double CoverBase { get; set; }
    }
}

/*
 * Holds reinforcement settings: whether reinforcement is present, the N, V and edge flags, the
 * chosen edge and spacing types as name and id, and the edge and base cover. The copy constructor
 * copies all twelve properties, and each is a bool, int, double or string, so the copy shares no
 * mutable state.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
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
        public double CoverEdge { get; set; }
        public double CoverBase { get; set; }


        /// <summary>
        /// Member and a default-built Design both start with an instance from this constructor, so
        /// every flag is false, every id and cover is 0 and every name is null.
        /// </summary>
        public Reinforcement()
        {

        }
        public Reinforcement(Reinforcement source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            CoverBase = source.CoverBase;
            CoverEdge = source.CoverEdge;
            TypeEdge = source.TypeEdge;
            TypeEdgeId = source.TypeEdgeId;
            HasAnchorN = source.HasAnchorN;
            HasAnchorV = source.HasAnchorV;
            HasEdge = source.HasEdge;
            IsReinforced = source.IsReinforced;
            TypeSpacingN = source.TypeSpacingN;
            TypeSpacingNId = source.TypeSpacingNId;
            TypeSpacingV = source.TypeSpacingV;
            TypeSpacingVId = source.TypeSpacingVId;            
        }        
    }
}

/*
 * Holds the base member's material and edge data: edge distances per side, boundary and slab-edge
 * extremes, edge validity flags, pad values and a reinforcement part. Lambda is not stored; each
 * read computes it from TypeId. ComputeBoundry rebuilds the Boundrys dictionary from the four Edge
 * values. The copy constructor builds new lists and a new dictionary so the copy's containers can
 * be edited without touching the source's, though its Coordinates list holds the source's own
 * point objects.
 */
using System;
using System.Collections.Generic;

using DALRONO.TORMEREX.Shared.Utility;
using MoreLinq;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class MemberDTO
    {
        public ReinforcementDTO Reinforcement { get; set; } = new ReinforcementDTO();
        public List<PointXYDTO> Coordinates { get; set; } = new List<PointXYDTO>();
        /// <summary>
        /// Plus bounds start at negative infinity and minus bounds at positive infinity, so any
        /// finite value is larger than a starting plus bound and smaller than a starting minus
        /// bound.
        /// </summary>
        public double BoundryXP { get; set; } = double.NegativeInfinity;
        public double BoundryXM { get; set; } = double.PositiveInfinity;
        public double BoundryYP { get; set; } = double.NegativeInfinity;
        public double BoundryYM { get; set; } = double.PositiveInfinity;

        public double SlabEdgeCxPlus { get; set; } = double.NegativeInfinity;
        public double SlabEdgeCxMinus { get; set; } = double.PositiveInfinity;
        public double SlabEdgeCyPlus { get; set; } = double.NegativeInfinity;
        public double SlabEdgeCyMinus { get; set; } = double.PositiveInfinity;
        /// <summary>
        /// Keyed by edge; it is empty, with room for four entries, until ComputeBoundry fills it
        /// with one entry per side.
        /// </summary>
        public Dictionary<EdgeEnum, double> Boundrys = new Dictionary<EdgeEnum, double>(4);
        public List<bool> ActiveEdges { get; set; } = new List<bool>();

        public MemberDTO() { }

        /// <summary>
        /// Copy constructor for MemberDTO.
        /// </summary>
        /// <param name="source">Source MemberDTO instance.</param>
        public MemberDTO(MemberDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Initialize collections and dictionary
            this.Boundrys = new Dictionary<EdgeEnum, double>();
            // Entries are added one by one into a new dictionary, so later edits to either
            // member's Boundrys stay separate; a null source Boundrys throws here.
            foreach (var boundry in source.Boundrys)
            {
                this.Boundrys.Add(boundry.Key, boundry.Value);
            }

            // A null Reinforcement stays null; otherwise the copy gets its own ReinforcementDTO.
            this.Reinforcement = source.Reinforcement != null ? new ReinforcementDTO(source.Reinforcement) : null;
            // Only the list is new: its PointXYDTO objects are the source's own, so a point
            // changed in place shows up in both members.
            this.Coordinates = new List<PointXYDTO>(source.Coordinates);
            this.ActiveEdges = new List<bool>(source.ActiveEdges);  
   


            // Copy basic properties

            this.EdgeArray = source.EdgeArray != null ? new List<double>(source.EdgeArray) : null;
            // ActiveEdges must be non-null on the source, or this copy throws.
            this.ActiveEdges = new List<bool>(source.ActiveEdges);
            // AnchorTo and the pad values are typed object, so the copy holds the same references
            // as the source.
            this.AnchorTo = source.AnchorTo;
            this.TypeId = source.TypeId;
            this.Form = source.Form;
            this.State = source.State;
            this.StateId = source.StateId;
            this.Strength = source.Strength;
            this.Thickness = source.Thickness;
            this.HoleStateId = source.HoleStateId;
            this.HoleLocationId = source.HoleLocationId;
            this.BoundryXP = source.BoundryXP;
            this.BoundryXM = source.BoundryXM;
            this.BoundryYP = source.BoundryYP;
            this.BoundryYM = source.BoundryYM;
            this.SlabEdgeCxPlus = source.SlabEdgeCxPlus;
            this.SlabEdgeCxMinus = source.SlabEdgeCxMinus;
            this.SlabEdgeCyPlus = source.SlabEdgeCyPlus;
            this.SlabEdgeCyMinus = source.SlabEdgeCyMinus;
            this.EdgeXP = source.EdgeXP;
            this.EdgeXM = source.EdgeXM;
            this.EdgeYP = source.EdgeYP;
            this.EdgeYM = source.EdgeYM;
            this.IsEdgeCxMinusValid = source.IsEdgeCxMinusValid;
            this.IsEdgeCxPlusValid = source.IsEdgeCxPlusValid;
            this.IsEdgeCyMinusValid = source.IsEdgeCyMinusValid;
            this.IsEdgeCyPlusValid = source.IsEdgeCyPlusValid;
            this.LambdaA = source.LambdaA;
            this.IsReinforcedSupplemental = source.IsReinforcedSupplemental;
            this.IsHouseKeepingPadChecked = source.IsHouseKeepingPadChecked;
            this.PadStrength = source.PadStrength;
            this.PadThickness = source.PadThickness;
            this.SlabEdgeOffsetsXM = source.SlabEdgeOffsetsXM;
            this.SlabEdgeOffsetsXP = source.SlabEdgeOffsetsXP;
            this.SlabEdgeOffsetsYM = source.SlabEdgeOffsetsYM;
            this.SlabEdgeOffsetsYP = source.SlabEdgeOffsetsYP;
            this.SlabEdgeMinimum = source.SlabEdgeMinimum;
            this.InfinityCheckforReport = source.InfinityCheckforReport;
            this.CaTwofromBlowoutCheckforReport = source.CaTwofromBlowoutCheckforReport;
        }

        public int TypeId { get; set; }
        public string Form { get; set; }
        public string State { get; set; }
        public int StateId { get; set; }
        public double Strength { get; set; }
        public double Thickness { get; set; }
        public int HoleStateId { get; set; }
        public int HoleLocationId { get; set; }
        public List<double> EdgeArray { get; set; }
        public bool InfinityCheckforReport { get; set; }
        public bool CaTwofromBlowoutCheckforReport { get; set; }
        public double EdgeXP { get; set; }
        public double EdgeXM { get; set; }
        public double EdgeYP { get; set; }
        public double EdgeYM { get; set; }

        public bool IsEdgeCxMinusValid { get; set; }
        public bool IsEdgeCxPlusValid { get; set; }
        public bool IsEdgeCyMinusValid { get; set; }
        public bool IsEdgeCyPlusValid { get; set; }

        /// <summary>
        /// Recomputed on every read, so reading it with an unsupported TypeId throws, while LambdaA
        /// is a plain stored value copied as is.
        /// </summary>
        public double Lambda
        {
            get
            {
                return ComputeLambda();
            }
        }
        public double LambdaA { get; set; }
        public bool IsReinforcedSupplemental { get; set; }

        public object IsHouseKeepingPadChecked { get; set; }
        public object PadStrength { get; set; }
        public object PadThickness { get; set; }
        public object AnchorTo { get; set; }

        public double SlabEdgeOffsetsXM { get; set; }
        public double SlabEdgeOffsetsXP { get; set; }
        public double SlabEdgeOffsetsYM { get; set; }
        public double SlabEdgeOffsetsYP { get; set; }
        public double SlabEdgeMinimum { get; set; }
        /// <summary>
        /// Maps TypeId 1, 2 and 3 to 1, 0.85 and 0.75; any other value, including the default 0,
        /// throws InvalidOperationException.
        /// </summary>
        public double ComputeLambda()
        {
            switch (TypeId)
            {
                case 1: //"Cracked Normal Conc")
                    return 1;
                case 2: //"Cracked Sand Light Conc")
                    return 0.85;
                case 3: //"Cracked All Light Conc")
                    return 0.75;
                default:
                    throw new InvalidOperationException("Undefined Base Material Type");
            }
        }
        /// <summary>
        /// A new dictionary is made before adding, so repeated calls do not hit the duplicate-key
        /// error Add would raise; the four values come from EdgeYP, EdgeXP, EdgeYM and EdgeXM as
        /// they are at call time.
        /// </summary>
        public void ComputeBoundry(List<PointXYDTO> Coordinates)
        {
            Boundrys = new Dictionary<EdgeEnum, double>();

            if (Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodEnum.CEN &&  Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodEnum.AS)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                }
            }
            // Edges are added regardless of design method so that the edge distance is always displayed

            Boundrys.Add(EdgeEnum.YP, this.EdgeYP);
            Boundrys.Add(EdgeEnum.XP, this.EdgeXP);
            Boundrys.Add(EdgeEnum.YM, this.EdgeYM);
            Boundrys.Add(EdgeEnum.XM, this.EdgeXM);
        }
    }
}

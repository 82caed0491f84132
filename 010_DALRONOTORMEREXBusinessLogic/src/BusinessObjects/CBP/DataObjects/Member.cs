using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// This property contains all the member inputs seleted by the user in the Master Tab
    /// </summary>
    [Serializable]
    public class Member
    {
        public Member()
        {
        }

        /// <summary>
        /// Builds new boundary, coordinate, edge and flag collections. PointXY items in Coordinates
        /// are shared with the source, not cloned. Throws if the source's Boundrys, Coordinates
        /// or ActiveEdges is null; a null EdgeArray stays null in the copy.
        /// </summary>
        public Member(Member source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.Boundrys = new Dictionary<EdgeEnum, double>();
            foreach (var item in source.Boundrys)
            {
                this.Boundrys.Add(item.Key, item.Value);
            }
            // A null reinforcement stays null in the copy.
            this.Reinforcement = source.Reinforcement != null ? new Reinforcement(source.Reinforcement) : null;
            this.Coordinates = new List<PointXY>(source.Coordinates);
            this.ActiveEdges = new List<bool>(source.ActiveEdges);
            this.EdgeArray = source.EdgeArray != null ? new List<double>(source.EdgeArray) : null;
            this.ActiveEdges = new List<bool>(source.ActiveEdges);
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
            // These object-typed members are copied by reference, so a mutable value here would be
            // shared with the source.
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

        /// <summary>
        /// This denotes the selected typeof basematerial id either Normalweight or Sandlightweight or Lightweight
        /// </summary>
        public int TypeId { get; set; }

        /// <summary>
        /// This denotes the selected formName.
        /// </summary>
        public string Form { get; set; }

        /// <summary>
        /// This denotes the state of the edges, i.e, either cracked or un-cracked.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// This denotes the id of the selected state.
        /// </summary>
        public int StateId { get; set; }

        /// <summary>
        /// This denotes the strength of the base material
        /// </summary>
        public double Strength { get; set; }

        /// <summary>
        /// This denotes the base thickness of the base material
        /// </summary>
        public double Thickness { get; set; }

        /// <summary>
        /// This denotes wheteher there is a hole in steel or not
        /// </summary>
        public int HoleStateId { get; set; }

        /// <summary>
        /// Denotes the location of the hole,i.e, if the hole state is true then the user input hole input property in master tab
        /// </summary>
        public int HoleLocationId { get; set; }

        /// <summary>
        /// EdgeArray has no initializer, so it is null on a new Member, and it stays null when
        /// such a Member is copied.
        /// </summary>
        public List<double> EdgeArray { get; set; }

        public bool InfinityCheckforReport { get; set; }

        public bool CaTwofromBlowoutCheckforReport { get; set; }

        public Reinforcement Reinforcement { get; set; } = new Reinforcement();

        public double EdgeXP { get; set; }

        public double EdgeXM { get; set; }

        public double EdgeYP { get; set; }

        public double EdgeYM { get; set; }

        public bool IsEdgeCxMinusValid { get; set; }

        public bool IsEdgeCxPlusValid { get; set; }

        public bool IsEdgeCyMinusValid { get; set; }

        public bool IsEdgeCyPlusValid { get; set; }

        /// <summary>
        /// Not serialized to XML, so it is empty after reading a design from XML.
        /// </summary>
        [XmlIgnore]
        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();

        /// <summary>
        /// A public field rather than a property, and marked XmlIgnore, so it is not restored from
        /// XML; it must be rebuilt with ComputeBoundry after loading.
        /// </summary>
        [XmlIgnore]
        public Dictionary<EdgeEnum, double> Boundrys = new Dictionary<EdgeEnum, double>(4);

        /// <summary>
        /// An unset boundary starts at infinity, with the plus sides at -infinity and the minus
        /// sides at +infinity, so the first real value will replace it in any max or min
        /// comparison.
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
        /// Computed on every read, so it throws whenever TypeId is outside 1 to 3.
        /// </summary>
        public double Lambda { get { return ComputeLambda(); } }

        public double LambdaA { get; set; }

        public List<bool> ActiveEdges { get; set; } = new List<bool>();

        public bool IsReinforcedSupplemental { get; set; }

        public dynamic IsHouseKeepingPadChecked { get; set; }

        public dynamic PadStrength { get; set; }

        public dynamic PadThickness { get; set; }

        public dynamic AnchorTo { get; set; }

        public double SlabEdgeOffsetsXM { get; set; }

        public double SlabEdgeOffsetsXP { get; set; }

        public double SlabEdgeOffsetsYM { get; set; }

        public double SlabEdgeOffsetsYP { get; set; }

        public double SlabEdgeMinimum { get; set; }

        /// <summary>
        /// Maps the base material type to the lambda factor: 1 gives 1.0, 2 gives 0.85, 3 gives
        /// 0.75. Any other TypeId, including an unset 0, throws.
        /// </summary>
        public double ComputeLambda()
        {
            switch (TypeId)
            {
                case 1:
                    return 1.0;
                case 2:
                    return 0.85;
                case 3:
                    return 0.75;
                default:
                    throw new InvalidOperationException("Undefined Base Material Type");
            }
        }

        /// <summary>
        /// Rebuilds the boundary map from the four Edge values. The Coordinates argument is not
        /// used. Replacing the dictionary means any reference to the old one keeps stale values.
        /// </summary>
        public void ComputeBoundry(List<PointXY> Coordinates)
        {
            Boundrys = new Dictionary<EdgeEnum, double>();

            Boundrys.Add(EdgeEnum.YP, EdgeYP);
            Boundrys.Add(EdgeEnum.XP, EdgeXP);
            Boundrys.Add(EdgeEnum.YM, EdgeYM);
            Boundrys.Add(EdgeEnum.XM, EdgeXM);
        }
    }
}

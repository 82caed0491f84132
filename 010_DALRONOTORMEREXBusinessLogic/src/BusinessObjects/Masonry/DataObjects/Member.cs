/*
 * Stores the base material a design anchors into: its type, strength and thickness, hole settings,
 * edge distances in four directions and report-only edge and boundary values. Lambda is worked out
 * from TypeId on every read, and ComputeBoundry rebuilds the Boundrys dictionary from the four
 * Edge values. The copy constructor builds new dictionaries and lists and a new Reinforcement,
 * while the object-typed pad and anchor settings are copied as references.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class Member
    {
        # region Constructor

        public Member()
        {

        }

        public Member(Member source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            // Rebuilt entry by entry so the copy has its own dictionary; a foreach over a null
            // source Boundrys throws NullReferenceException.
            Boundrys = new Dictionary<EdgeEnum, double>();
            foreach (var entry in source.Boundrys)
            {
                Boundrys.Add(entry.Key, entry.Value);
            }
            this.Reinforcement = source.Reinforcement != null ? new Reinforcement(source.Reinforcement) : null;
            // Only the list is new: PointXY is a reference type, so the items are the same objects
            // as in the source, unlike Fixture's copy, which builds new points.
            this.Coordinates = new List<PointXY>(source.Coordinates);
            ActiveEdges = new List<bool>(source.ActiveEdges);
            // EdgeArray is allowed to be null, so a null source stays null in the copy.
            EdgeArray = source.EdgeArray != null ? new List<double>(source.EdgeArray) : null;
            ActiveEdges = new List<bool>(source.ActiveEdges);
            AnchorTo = source.AnchorTo;
            TypeId = source.TypeId;
            Form = source.Form;
            State = source.State;
            StateId = source.StateId;
            Strength = source.Strength;
            Thickness = source.Thickness;
            HoleStateId = source.HoleStateId;
            HoleLocationId = source.HoleLocationId;
            BoundryXP = source.BoundryXP;
            BoundryXM = source.BoundryXM;
            BoundryYP = source.BoundryYP;
            BoundryYM = source.BoundryYM;
            SlabEdgeCxPlus = source.SlabEdgeCxPlus;
            SlabEdgeCxMinus = source.SlabEdgeCxMinus;
            SlabEdgeCyPlus = source.SlabEdgeCyPlus;
            SlabEdgeCyMinus = source.SlabEdgeCyMinus;
            EdgeXP = source.EdgeXP;
            EdgeXM = source.EdgeXM;
            EdgeYP = source.EdgeYP;
            EdgeYM = source.EdgeYM;
            IsEdgeCxMinusValid = source.IsEdgeCxMinusValid;
            IsEdgeCxPlusValid = source.IsEdgeCxPlusValid;
            IsEdgeCyMinusValid = source.IsEdgeCyMinusValid;
            IsEdgeCyPlusValid = source.IsEdgeCyPlusValid;
            LambdaA = source.LambdaA;
            IsReinforcedSupplemental = source.IsReinforcedSupplemental;
            IsHouseKeepingPadChecked = source.IsHouseKeepingPadChecked;
            PadStrength = source.PadStrength;
            PadThickness = source.PadThickness;
            SlabEdgeOffsetsXM = source.SlabEdgeOffsetsXM;
            SlabEdgeOffsetsXP = source.SlabEdgeOffsetsXP;
            SlabEdgeOffsetsYM = source.SlabEdgeOffsetsYM;
            SlabEdgeOffsetsYP = source.SlabEdgeOffsetsYP;
            SlabEdgeMinimum = source.SlabEdgeMinimum;
            InfinityCheckforReport = source.InfinityCheckforReport;
            CaTwofromBlowoutCheckforReport = source.CaTwofromBlowoutCheckforReport;
        }

        # endregion   

        # region Design Parameters  

        public int TypeId { get; set; }

        public string Form { get; set; }
        public string State { get; set; }
        public int StateId { get; set; }
        public double Strength { get; set; }
        public double Thickness { get; set; }
        public int HoleStateId { get; set; } // 1- Torque Controlled, 2- Displacement Controlled
        public int HoleLocationId { get; set; } // 1- Face of Base Material, 2- Top of Base Material
        [XmlIgnore]
        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();

        /// <summary>
        /// A public field with room for four entries, one per direction; XmlSerializer skips it, so
        /// after an XML round trip it is empty until ComputeBoundry runs.
        /// </summary>
        [XmlIgnore]
        public Dictionary<EdgeEnum, double> Boundrys = new Dictionary<EdgeEnum, double>(4);

        # endregion

        # region Report only properties
        /// <summary>
        /// The plus-side values start at negative infinity and the minus-side ones at positive
        /// infinity, so a fresh Member reports each of these eight as infinite until set.
        /// </summary>
        public double BoundryXP { get; set; } = Double.NegativeInfinity;
        public double BoundryXM { get; set; } = Double.PositiveInfinity;
        public double BoundryYP { get; set; } = Double.NegativeInfinity;
        public double BoundryYM { get; set; } = Double.PositiveInfinity;
        public double SlabEdgeCxPlus { get; set; } = Double.NegativeInfinity;
        public double SlabEdgeCxMinus { get; set; } = Double.PositiveInfinity;
        public double SlabEdgeCyPlus { get; set; } = Double.NegativeInfinity;
        public double SlabEdgeCyMinus { get; set; } = Double.PositiveInfinity;
        public List<bool> ActiveEdges { get; set; } = new List<bool>();
        // Has to be set to null for Infinity checks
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

        # endregion

        # region Design Parameters required for methods calculations
        /// <summary>
        /// Calls ComputeLambda on every read, so a Member still at the default TypeId of 0 throws
        /// InvalidOperationException here; LambdaA below is a separate stored value.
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
        /// <summary>
        /// These four are typed object, so the copy constructor copies their references and readers
        /// have to cast them.
        /// </summary>
        public object IsHouseKeepingPadChecked { get; set; }
        public object PadStrength { get; set; }
        public object PadThickness { get; set; }
        public object AnchorTo { get; set; }
        /// <summary>
        /// A new Member gets an empty Reinforcement; the copy constructor instead copies the
        /// source's or keeps null.
        /// </summary>
        public Reinforcement Reinforcement { get; set; } = new Reinforcement();
        public double SlabEdgeOffsetsXM { get; set; }
        public double SlabEdgeOffsetsXP { get; set; }
        public double SlabEdgeOffsetsYM { get; set; }
        public double SlabEdgeOffsetsYP { get; set; }
        public double SlabEdgeMinimum { get; set; }

        # endregion

        #region Methods

        /// <summary>
        /// Maps TypeId 1, 2 and 3 to 1, 0.85 and 0.75, so TypeId 2 gives 0.85, and any other id,
        /// including 0, throws.
        /// </summary>
        public double ComputeLambda()
        {
            switch (TypeId)
            {
                case 1:
                    return 1;
                case 2:
                    return 0.85;
                case 3:
                    return 0.75;
                default:
                    throw new InvalidOperationException("Undefined Base Material Type");
            }
        }
        /// <summary>
        /// Replaces Boundrys with a new dictionary built only from EdgeYP, EdgeXP, EdgeYM and
        /// EdgeXM, so those four must be set first; each key is added once, so Add cannot hit a
        /// duplicate.
        /// </summary>
        public void ComputeBoundry(List<PointXY> Coordinates)
        {
            Boundrys = new Dictionary<EdgeEnum, double>();
            Boundrys.Add(EdgeEnum.YP, EdgeYP);
            Boundrys.Add(EdgeEnum.XP, EdgeXP);
            Boundrys.Add(EdgeEnum.YM, EdgeYM);
            Boundrys.Add(EdgeEnum.XM, EdgeXM);
        }

        # endregion
    }
}

/*
 * Holds a base member's material type, strength, thickness, edge distances and boundary values,
 * plus its reinforcement and outline points. Lambda is recomputed from TypeId on each read and
 * never stored. Boundrys is rebuilt from EdgeYP, EdgeXP, EdgeYM and EdgeXM only when
 * ComputeBoundry runs, so it keeps the values from the last call if those properties change
 * afterwards. The copy constructor builds new collections, but the outline points and the
 * Object-typed properties stay shared with the source.
 */
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;

using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class MemberDTO
    {
        /// <summary>
        /// Starts as an empty ReinforcementDTO; the copy constructor leaves it null when the
        /// source's is null.
        /// </summary>
        public ReinforcementDTO Reinforcement { get; set; } = new ReinforcementDTO();

        public List<PointXYDTO> Coordinates { get; set; } = new List<PointXYDTO>();

        /// <summary>
        /// A public field rather than a property, created with room for the four EdgeEnum sides
        /// that ComputeBoundry adds; the copy constructor and ComputeBoundry each replace the
        /// dictionary instead of editing it.
        /// </summary>
        public Dictionary<EdgeEnum, double> Boundrys = new Dictionary<EdgeEnum, double>(4);

        /// <summary>
        /// Each Plus bound starts at negative infinity and each Minus bound at positive infinity,
        /// so a bound that was never set reads as infinite, and the copy constructor carries those
        /// infinities over unchanged.
        /// </summary>
        public double BoundryXP { get; set; } = double.NegativeInfinity;

        public double BoundryXM { get; set; } = double.PositiveInfinity;

        public double BoundryYP { get; set; } = double.NegativeInfinity;

        public double BoundryYM { get; set; } = double.PositiveInfinity;

        public double SlabEdgeCxPlus { get; set; } = double.NegativeInfinity;

        public double SlabEdgeCxMinus { get; set; } = double.PositiveInfinity;

        public double SlabEdgeCyPlus { get; set; } = double.NegativeInfinity;

        public double SlabEdgeCyMinus { get; set; } = double.PositiveInfinity;

        public List<bool> ActiveEdges { get; set; } = new List<bool>();

        public MemberDTO()
        {

        }

        public MemberDTO(MemberDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // Entries are added one by one into a new dictionary, so later edits to either
            // dictionary do not reach the other; a null source Boundrys, Coordinates or
            // ActiveEdges makes this constructor throw.
            this.Boundrys = new Dictionary<EdgeEnum, double>();

            foreach (var b in source.Boundrys)
            {
                this.Boundrys.Add(b.Key, b.Value);
            }

            this.Reinforcement = source.Reinforcement == null ? null : new ReinforcementDTO(source.Reinforcement);
            // The list is new but holds the same PointXYDTO objects as the source rather than
            // copies of them.
            this.Coordinates = new List<PointXYDTO>(source.Coordinates);
            this.ActiveEdges = new List<bool>(source.ActiveEdges);
            // EdgeArray has no initializer, so a source whose EdgeArray was never set yields a null
            // EdgeArray in the copy.
            this.EdgeArray = source.EdgeArray == null ? null : new List<Double>(source.EdgeArray);
            this.ActiveEdges = new List<bool>(source.ActiveEdges);
            // AnchorTo and the three pad properties are typed Object and copied by reference, so
            // any mutable object they hold is shared by both members.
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
        /// Each read calls ComputeLambda, so Lambda follows TypeId and throws whenever TypeId is
        /// not one of the three handled material types.
        /// </summary>
        public double Lambda { get => ComputeLambda(); }

        public double LambdaA { get; set; }

        public bool IsReinforcedSupplemental { get; set; }

        public Object IsHouseKeepingPadChecked { get; set; }

        public Object PadStrength { get; set; }

        public Object PadThickness { get; set; }

        public Object AnchorTo { get; set; }

        public double SlabEdgeOffsetsXM { get; set; }

        public double SlabEdgeOffsetsXP { get; set; }

        public double SlabEdgeOffsetsYM { get; set; }

        public double SlabEdgeOffsetsYP { get; set; }
        public double SlabEdgeMinimum { get; set; }

        public double ComputeLambda()
        {
            // NormalWeight gives 1, LightWeight 0.85 and SandLightWeight 0.75; a TypeId equal to
            // (int)MaterialTypeEnum.LightWeight therefore yields 0.85.
            switch (this.TypeId)
            {
                case (int)MaterialTypeEnum.NormalWeight:
                    return 1;

                case (int)MaterialTypeEnum.LightWeight:
                    return 0.85;

                case (int)MaterialTypeEnum.SandLightWeight:
                    return 0.75;

                default:
                    throw new InvalidOperationException("Undefined Base Material Type");
            }
        }

        /// <summary>
        /// Replaces Boundrys with a new dictionary keyed YP, XP, YM, XM and filled from the
        /// matching Edge property. The entries are the same whichever branch of the design-method
        /// test runs, so EdgeXP 150 becomes Boundrys[EdgeEnum.XP] = 150 for any selected method.
        /// </summary>
        public void ComputeBoundry(List<PointXYDTO> Coordinates)
        {
            this.Boundrys = new Dictionary<EdgeEnum, double>() { };

            if (Shared.Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodEnum.CEN15650 && Shared.Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodEnum.AS5216)
            {
                this.Boundrys.Add(EdgeEnum.YP, this.EdgeYP);
                this.Boundrys.Add(EdgeEnum.XP, this.EdgeXP);
                this.Boundrys.Add(EdgeEnum.YM, this.EdgeYM);
                this.Boundrys.Add(EdgeEnum.XM, this.EdgeXM);
            }
            else
            {
                this.Boundrys.Add(EdgeEnum.YP, this.EdgeYP);
                this.Boundrys.Add(EdgeEnum.XP, this.EdgeXP);
                this.Boundrys.Add(EdgeEnum.YM, this.EdgeYM);
                this.Boundrys.Add(EdgeEnum.XM, this.EdgeXM);
            }
        }
    }
}

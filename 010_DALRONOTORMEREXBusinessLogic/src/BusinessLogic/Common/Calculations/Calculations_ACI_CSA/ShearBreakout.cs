/*
 * Evaluates concrete shear breakout for an anchor group against each of the four member edges and
 * keeps the governing result. The constructor can swap housekeeping-pad strength and thickness
 * into the member, runs Calculate, and then puts the member values back. For each edge, Calculate
 * picks the anchors whose shear points toward that edge or has a perpendicular component. It finds
 * the nearest and farthest such anchor distances and passes those rows to ShearBreakoutCase
 * objects as case 1, 2 or 3. The governing case per edge goes into CriticalCases, and the edge
 * with the highest DCR is copied into result.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    public class ShearBreakout
    {
        /// <summary>
        /// Values 0 to 3 index Member.EdgeArray and drive the direction and axis formulas in
        /// ComputeEdgeDistanceFR and ComputeEdgeDistanceBR, so the order XM, YM, XP, YP must stay
        /// as it is.
        /// </summary>
        private enum EdgeOrder { XM = 0, YM = 1, XP = 2, YP = 3 }
        /// <summary>
        /// The numbering differs from EdgeOrder (YP is 0 here but 3 there), so the two cannot be
        /// converted by casting; XmlEnum sets the text written when a value is serialized.
        /// </summary>
        public enum TypesEdges
        {
            [XmlEnum(Name = "Y Axis Positive")]
            YP = 0,
            [XmlEnum(Name = "X Axis Positive")]
            XP = 1,
            [XmlEnum(Name = "Y Axis Negative")]
            YM = 2,
            [XmlEnum(Name = "X Axis Negative")]
            XM = 3
        }
        //Pull data for equations
        private readonly Design design;
        /// <summary>
        /// Supplies per-anchor shear components Vx and Vy, indexed by the same anchor index as
        /// design.Anchor.Coordinates.
        /// </summary>
        private readonly BusinessObjects.CBP.DataObjects.Force force;

        //results for TORMEREX
        Dictionary<EdgeOrder, ShearBreakoutCase> Case1 { get; set; } = new Dictionary<EdgeOrder, ShearBreakoutCase>();
        /// <summary>
        /// Case1 to Case3 each get a new ShearBreakoutCase per edge, but only those in the branch
        /// Calculate takes for that edge are configured and computed.
        /// </summary>
        Dictionary<EdgeOrder, ShearBreakoutCase> Case2 { get; set; } = new Dictionary<EdgeOrder, ShearBreakoutCase>();
        Dictionary<EdgeOrder, ShearBreakoutCase> Case3 { get; set; } = new Dictionary<EdgeOrder, ShearBreakoutCase>();
        /// <summary>
        /// Holds at most one computed case per edge, the one that governs it; skipped edges have no
        /// entry.
        /// </summary>
        Dictionary<EdgeOrder, ShearBreakoutCase> CriticalCases { get; set; } = new Dictionary<EdgeOrder, ShearBreakoutCase>();

        /// <summary>
        /// Keeps its default values when no edge is evaluated, for example when every edge distance
        /// is infinite or the reinforcement has anchor V.
        /// </summary>
        public BusinessObjects.CBP.Calculations.ShearResult.Breakout result = new BusinessObjects.CBP.Calculations.ShearResult.Breakout();

        /// <summary>
        /// force must be assigned before Calculate runs, because the edge-distance helpers read its
        /// shear arrays; design is changed during the call and restored afterwards.
        /// </summary>
        public ShearBreakout(Design design, BusinessObjects.CBP.DataObjects.Force force)
        {
            this.design = design;
            // Houskeeping pad check for shear breakout
            double strength = 0;
            double thickness = 0;
            // With the housekeeping pad checked and AnchorTo set to 2, the pad strength and
            // thickness replace the member values, so every ShearBreakoutCase built inside
            // Calculate reads the pad properties; the originals are saved for the restore below.
            if (design.Member.IsHouseKeepingPadChecked != null && design.Member.IsHouseKeepingPadChecked && design.Member.AnchorTo != null && design.Member.AnchorTo.Value == 2)
            {
                strength = design.Member.Strength;
                thickness = design.Member.Thickness;
                design.Member.Strength = design.Member.PadStrength;
                design.Member.Thickness = design.Member.PadThickness;
            }
            this.force = force;
            // Calculate across all 4 edges
            Calculate();
            if (design.Member.IsHouseKeepingPadChecked != null && design.Member.IsHouseKeepingPadChecked && design.Member.AnchorTo != null && design.Member.AnchorTo.Value == 2)
            {
                design.Member.Strength = strength;
                design.Member.Thickness = thickness;
            }
        }

        /// <summary>
        /// Builds the per-edge cases and the result once; a second call on the same instance
        /// throws, because Dictionary.Add rejects edge keys already present, and the constructor
        /// has already made the first call.
        /// </summary>
        public void Calculate()
        {
            // check each edge
            foreach (EdgeOrder edge in Enum.GetValues(typeof(EdgeOrder)))
            {
                this.Case1.Add(edge, new ShearBreakoutCase(design, force));
                this.Case2.Add(edge, new ShearBreakoutCase(design, force));
                this.Case3.Add(edge, new ShearBreakoutCase(design, force));
                // Convert edgeorder to datachecklist edge name enum
                EdgeEnum edgeName = ConvertEdgeEnum(edge);
                // Check edge distance is valid in relation to anchor locations
                bool edgeValid = this.CheckEdgeValid((int)edge);
                // The front value is the nearest qualifying anchor distance and the back value is
                // the farthest; each is infinite when no anchor qualifies for this edge.
                double CaoneFront;
                List<bool> AnchorCaseListFront = this.GetFrontRowAnchors((int)edge, out CaoneFront);
                double CaoneBack;
                List<bool> AnchorCaseListBack = this.GetBackRowAnchors((int)edge, out CaoneBack);
                // An edge gets no CriticalCases entry when its distance is infinite, anchor V
                // reinforcement is present, or no anchor's shear qualifies for it.
                if (edgeValid && !Double.IsInfinity(CaoneBack) && !Double.IsInfinity(CaoneFront))
                {
                    if (design.Anchor.Classification.AnchorFamilyId == 72) // edge case for headed stud anchors
                    {
                        this.Case2[edge].ActiveEdge = edgeName;
                        this.Case2[edge].ShearCase = 2;
                        this.Case2[edge].Caone = CaoneBack;
                        this.Case2[edge].AnchorCaseList = AnchorCaseListBack;
                        this.Case2[edge].Compute();
                        // Add to list of edges for this design
                        this.CriticalCases.Add(edge, this.Case2[edge]);
                    }
                    else if (!this.CheckCase3Required((int)edge, CaoneFront)) // run both cases then take highest utilization
                    {
                        // Case 1 uses the nearest row and its distance, case 2 the farthest row
                        // and its distance; on equal DCR case 2 is kept, because only a strictly
                        // larger case 1 DCR wins.
                        this.Case1[edge].ActiveEdge = edgeName;
                        this.Case1[edge].ShearCase = 1;
                        this.Case1[edge].Caone = CaoneFront;
                        this.Case1[edge].AnchorCaseList = AnchorCaseListFront;
                        this.Case1[edge].Compute();
                        this.Case2[edge].ActiveEdge = edgeName;
                        this.Case2[edge].ShearCase = 2;
                        this.Case2[edge].Caone = CaoneBack;
                        this.Case2[edge].AnchorCaseList = AnchorCaseListBack;
                        this.Case2[edge].Compute();
                        // Add to list of edges for this design
                        if (this.Case1[edge].DCR > this.Case2[edge].DCR)
                        {
                            this.CriticalCases.Add(edge, this.Case1[edge]);
                        }
                        else
                        {
                            this.CriticalCases.Add(edge, this.Case2[edge]);
                        }
                    }
                    else
                    {
                        // Reached when some anchor lies strictly between Caone and 2·Caone from
                        // the edge; case 3 reuses the front-row distance and anchor flags.
                        this.Case3[edge].ActiveEdge = edgeName;
                        this.Case3[edge].ShearCase = 3;
                        this.Case3[edge].Caone = CaoneFront;
                        this.Case3[edge].AnchorCaseList = AnchorCaseListFront;
                        this.Case3[edge].Compute();
                        // Add to list of edges for this design
                        this.CriticalCases.Add(edge, this.Case3[edge]);
                    }
                }
            }
            // Find and return most critical edge
            if (this.CriticalCases.Count != 0)
            {
                // XM and 0 are fallbacks: if no case has a DCR of at least 0, criticalEdge stays
                // XM, and the ContainsKey check below leaves result untouched when XM was not
                // evaluated.
                EdgeOrder criticalEdge = EdgeOrder.XM;
                double maxDCR = 0;
                foreach (var values in this.CriticalCases)
                {
                    // Because the test is >=, a later entry with an equal DCR replaces an earlier
                    // one, so ties go to the edge enumerated last.
                    if (values.Value.DCR >= maxDCR)
                    {
                        maxDCR = values.Value.DCR;
                        // ActiveEdge was set from the same edge used as this entry's key, so
                        // converting it back yields that key.
                        criticalEdge = this.ConvertEdgeOrder(values.Value.ActiveEdge);
                    }
                }
                // return result
                if (this.CriticalCases.ContainsKey(criticalEdge))
                {
                    // Every reported value comes from the single governing case, so all fields
                    // describe the same edge and shear case.
                    result.Demand = this.CriticalCases[criticalEdge].Demand;
                    result.Capacity = this.CriticalCases[criticalEdge].Capacity;
                    result.DCR = this.CriticalCases[criticalEdge].DCR;
                    result.AreaRef = this.CriticalCases[criticalEdge].AreaRef;
                    result.AreaAct = this.CriticalCases[criticalEdge].AreaAct;
                    result.PsiECV = this.CriticalCases[criticalEdge].PsiECV;
                    result.PsiEDV = this.CriticalCases[criticalEdge].PsiEDV;
                    result.PsiCV = this.CriticalCases[criticalEdge].PsiCV;
                    result.PsiHV = this.CriticalCases[criticalEdge].PsiHV;
                    result.LambdaA = this.CriticalCases[criticalEdge].LambdaA;
                    result.ALengthB = this.CriticalCases[criticalEdge].BearingLength;
                    result.Caone = this.CriticalCases[criticalEdge].Caone;
                    result.CaonePrime = this.CriticalCases[criticalEdge].CaonePrime;
                    result.PhiBreakout = this.CriticalCases[criticalEdge].PhiBreakout;
                    result.RCSA = this.CriticalCases[criticalEdge].RCSA;
                    result.StrengthBasic = this.CriticalCases[criticalEdge].StrengthBasic;
                    result.StrengthBasicEquation = this.CriticalCases[criticalEdge].StrengthBasicEquation;
                    result.StrengthNominal = this.CriticalCases[criticalEdge].StrengthNominal;
                    result.CriticalEdgeName = this.CriticalCases[criticalEdge].ActiveEdgeNames;
                    result.ControllingCase = this.CriticalCases[criticalEdge].ShearCase.ToString();
                    result.CapacityFactor = CriticalCases[criticalEdge].CapacityFactor;
                }
            }
        }

        /// <summary>
        /// Returns the member's distance for one edge; any value outside the four named members
        /// throws ArgumentException.
        /// </summary>
        private double SelectEdgeDistance(EdgeOrder Edge)
        {
            switch (Edge)
            {
                case EdgeOrder.XM:
                    return this.design.Member.EdgeXM;
                case EdgeOrder.YM:
                    return this.design.Member.EdgeYM;
                case EdgeOrder.XP:
                    return this.design.Member.EdgeXP;
                case EdgeOrder.YP:
                    return this.design.Member.EdgeYP;
                default:
                    throw new ArgumentException(String.Empty);
            }
        }

        //Convert 0 based edge int to 1 based name from list
        private EdgeEnum ConvertEdgeEnum(EdgeOrder edge)
        {
            // Maps each edge to the EdgeEnum member of the same name, the type used for
            // ShearBreakoutCase.ActiveEdge and for the keys of the per-anchor edge distance
            // dictionaries.
            switch (edge)
            {
                case EdgeOrder.XM:
                    return EdgeEnum.XM;
                case EdgeOrder.YM:
                    return EdgeEnum.YM;
                case EdgeOrder.XP:
                    return EdgeEnum.XP;
                case EdgeOrder.YP:
                    return EdgeEnum.YP;
                default:
                    throw new ArgumentException(String.Empty);
            }
        }

        //Convert 1 based edge name to 0 based int
        private EdgeOrder ConvertEdgeOrder(EdgeEnum edge)
        {
            // Inverse of ConvertEdgeEnum; an EdgeEnum value other than these four throws.
            switch (edge)
            {
                case EdgeEnum.XM:
                    return EdgeOrder.XM;
                case EdgeEnum.YM:
                    return EdgeOrder.YM;
                case EdgeEnum.XP:
                    return EdgeOrder.XP;
                case EdgeEnum.YP:
                    return EdgeOrder.YP;
                default:
                    throw new ArgumentException(String.Empty);
            }
        }

        // check for edges with anchors inside the edge + cone from 8a and 5a
        private bool CheckCase3Required(int edge, double Caone)
        {
            EdgeEnum edgeName;
            // The int index follows EdgeOrder numbering, so 0 to 3 map to XM, YM, XP, YP.
            switch (edge)
            {
                case 0:
                    edgeName = EdgeEnum.XM;
                    break;
                case 1:
                    edgeName = EdgeEnum.YM;
                    break;
                case 2:
                    edgeName = EdgeEnum.XP;
                    break;
                case 3:
                    edgeName = EdgeEnum.YP;
                    break;
                default:
                    throw new ArgumentException(String.Empty);
            }

            foreach (Dictionary<EdgeEnum, double> anchorDistances in this.design.Geometry.AnchorMemberEdgeDistances)
            {
                // Both distances are rounded to one decimal, and both bounds are exclusive.
                // Example: with Caone 4.0, an anchor at 6.0 requires case 3, but anchors at 4.0 or
                // 8.0 do not. Each dictionary must contain the edge key, or the indexer throws.
                if (Math.Round(anchorDistances[edgeName], 1) < Math.Round(2 * Caone, 1) && Math.Round(anchorDistances[edgeName], 1) > Math.Round(Caone, 1))
                {
                    return true;
                }
            }

            return false;
        }

        // Filter out edges that don't make sense
        private bool CheckEdgeValid(int edge)
        {
            // An infinite edge distance makes only that edge invalid, but anchor V reinforcement
            // rules out all four edges at once.
            if (Double.IsInfinity(this.design.Member.EdgeArray[edge]) || this.design.Reinforcement.HasAnchorV)
            {
                return false;
            }

            return true;
        }


        // Determine critical edge distance for front row - the edge which contributes to Avc Caone and outputs the result
        private List<bool> GetFrontRowAnchors(int EdgeId, out double Caone)
        {
            // Front-row membership is a tolerance band: anchors within one anchor diameter of the
            // nearest qualifying distance count as front row.
            List<double> CaoneAnch = new List<double>();
            ComputeEdgeDistanceFR(EdgeId, out CaoneAnch, out double CaoneEdge);
            Caone = CaoneEdge;
            List<bool> FrontRow = new List<bool>();
            foreach (double item in CaoneAnch)
            {
                // Example: distances 4.0, 4.5, 10.0 and infinity with a diameter of 0.75 give a
                // limit of 4.75 and flags true, true, false, false. The infinity test keeps
                // placeholders out when the limit itself is infinite.
                if (item <= CaoneEdge + design.Anchor.Attributes.AnchorDiameter && !Double.IsInfinity(item))
                {
                    FrontRow.Add(true);
                }
                else
                {
                    FrontRow.Add(false);
                }
            }
            return FrontRow;
        }

        // get the anchor distances from the specificed edge geometry - modified to only include anchors with V in the specified direction
        private void ComputeEdgeDistanceFR(int EdgeId, out List<double> CaoneAnch, out double CaoneEdge)
        {
            CaoneAnch = new List<double>();
            // Starts at positive infinity, so the first qualifying distance becomes the minimum;
            // it stays infinite when no anchor qualifies, and Calculate then skips the edge.
            CaoneEdge = Double.PositiveInfinity;
            // dir is -1 for edges 0 and 1 (XM, YM) and +1 for edges 2 and 3 (XP, YP); for EdgeId
            // 2, floor(3/3)+1 = 2 and (-1)^2 = 1.
            double dir = Math.Pow(-1, Math.Floor((EdgeId + 1) / 3.0) + 1);
            // axis is 1 (X) for even EdgeId and 2 (Y) for odd EdgeId; for EdgeId 1, 2 - (2 % 2) =
            // 2.
            double axis = 2 - (EdgeId + 1) % 2;
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                double shear = 0;
                double shearAxis = 0;
                double anchLoc = 0;
                if (axis == 1)
                {
                    shear = force.Vx[i];
                    shearAxis = force.Vy[i];
                    anchLoc = design.Anchor.Coordinates[i].X;
                }
                else if (axis == 2)
                {
                    shear = force.Vy[i];
                    shearAxis = force.Vx[i];
                    anchLoc = design.Anchor.Coordinates[i].Y;
                }
                // An anchor qualifies when its shear along the edge's axis points toward that
                // edge, or when it has any shear across that axis. Example for XM: Vx = -2
                // qualifies, Vx = 3 with Vy = 0 does not, and Vx = 3 with Vy = 1 does.
                if (dir * shear > 0 || shearAxis != 0)
                {
                    // Distance from the anchor to the edge, measured along the edge's axis only.
                    double dist = Math.Abs(design.Member.EdgeArray[EdgeId] - anchLoc);
                    CaoneAnch.Add(dist);
                    CaoneEdge = Math.Min(CaoneEdge, dist);
                }
                else
                {
                    // The placeholder keeps the list index equal to the anchor index, so the
                    // returned flags line up with the anchors.
                    CaoneAnch.Add(Double.PositiveInfinity);
                }
            }
        }

        /// Check to see if the back row of anchors contain anchors that contribute to the Avc area
        private List<bool> GetBackRowAnchors(int EdgeId, out double Caone)
        {
            // Mirrors GetFrontRowAnchors for the farthest row: anchors within one nominal diameter
            // of the largest qualifying distance count as back row.
            List<double> CaoneAnch = new List<double>();
            ComputeEdgeDistanceBR(EdgeId, out CaoneAnch, out double CaoneEdge);
            Caone = CaoneEdge;
            List<bool> BackRow = new List<bool>();
            foreach (double item in CaoneAnch)
            {
                // Example: distances 4.0, 9.6 and 10.0 with a nominal diameter of 0.5 give a limit
                // of 9.5 and flags false, true, true. Placeholders are negative infinity and never
                // pass while the maximum is finite.
                if (item >= CaoneEdge - design.Anchor.Attributes.DiameterNominal)
                {
                    BackRow.Add(true);
                }
                else
                {
                    BackRow.Add(false);
                }
            }
            return BackRow;
        }

        // get the anchor distances from the specificed edge geometry - modified to only include anchors with V in the specified direction
        private void ComputeEdgeDistanceBR(int EdgeId, out List<double> CaoneAnch, out double CaoneEdge)
        {
            CaoneAnch = new List<double>();
            // Starts at negative infinity, so only qualifying anchors set the maximum. If none
            // qualify it stays infinite, every flag comes out true, and Calculate skips the edge
            // without using them.
            CaoneEdge = Double.NegativeInfinity;
            double dir = Math.Pow(-1, Math.Floor((EdgeId + 1) / 3.0) + 1);
            double axis = 2 - (EdgeId + 1) % 2;
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                double shear = 0;
                double shearAxis = 0;
                double anchLoc = 0;
                if (axis == 1)
                {
                    shear = force.Vx[i];
                    shearAxis = force.Vy[i];
                    anchLoc = design.Anchor.Coordinates[i].X;
                }
                else if (axis == 2)
                {
                    shear = force.Vy[i];
                    shearAxis = force.Vx[i];
                    anchLoc = design.Anchor.Coordinates[i].Y;
                }
                // Same selection rule as ComputeEdgeDistanceFR, with the same dir and axis mapping
                // for the edge.
                if (dir * shear > 0 || shearAxis != 0)
                {
                    double dist = Math.Abs(design.Member.EdgeArray[EdgeId] - anchLoc);
                    CaoneAnch.Add(dist);
                    CaoneEdge = Math.Max(CaoneEdge, dist);
                }
                else
                {
                    CaoneAnch.Add(Double.NegativeInfinity);
                }
            }
        }
    }
}

using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    public static class TensionBlowoutEdge
    {
        public static TensionBlowoutEdgeResult ComputeBlowoutEdge(TensionBlowoutEdgeCondition condition)
        {
            TensionBlowoutEdgeResult result = new TensionBlowoutEdgeResult()
            {
                Condition = condition
            };

            //Selecting edge anchors only
            Dictionary<Shared.PointXY, AnchorForceDistance> EdgeAnchors = SelectCloseEdgeAnchors(condition.Hef, condition.AnchorData, condition.Edge);
            // With no anchors inside the limit, the result holds only Condition and every numeric
            // field stays 0. Callers must not read DCR 0 as a pass without checking this case.
            if (EdgeAnchors.Count < 1) return result;

            //Min Dist
            result.Ca1 = EdgeAnchors.Min(p => p.Value.Distances[condition.Edge]);
            result.Nsb = ComputeNominalBlowoutStrengthSingle(condition.Abrg, condition.Fpc, result.Ca1, condition.LambdaA, condition.IsMetric);

            List<Dictionary<Shared.PointXY, AnchorForceDistance>> anchors_Grouped = GroupAnchors(result.Ca1, EdgeAnchors, condition.Edge);

            List<TensionBlowoutEdgeGroupResult> groupResults = new();

            foreach (Dictionary<Shared.PointXY, AnchorForceDistance> localGroup in anchors_Grouped)
                groupResults.Add(ComputeLocalEdgeGroupCapacity(condition, localGroup, result.Ca1, result.Nsb));

            // The group with the highest DCR decides the result. On ties, OrderByDescending is
            // stable, so the first group in coordinate order wins.
            TensionBlowoutEdgeGroupResult worstResult = groupResults.OrderByDescending(v => v.DCR).First();
            result.Ca2 = worstResult.Ca2;
            result.IsGroup = worstResult.IsGroup;
            result.Capacity = worstResult.Capacity;
            result.Demand = worstResult.Demand;
            result.NsbFactor = worstResult.NsbFactor;
            result.NsbMod = worstResult.NsbMod;
            result.Nsbg = worstResult.Nsbg;
            result.NsbFinal = worstResult.NsbFinal;
            result.DCR = worstResult.DCR;

            return result;
        }

        #region PRIMITIVE METHODS

        private static Dictionary<Shared.PointXY, AnchorForceDistance> SelectCloseEdgeAnchors(double hef, Dictionary<Shared.PointXY, AnchorForceDistance> anchors, EdgeEnum edge)
        {
            //The projected concrete failure area of a single anchor is limited in the direction of an edge by the lesser of 
            //edge distance ca1 and 1.5hef (40% hef is for anchors in tension and 1.5hef in shear).
            double edgeDistanceLimit = 0.4 * hef;

            // Strictly less than 0.4*hef. With hef of 10, an anchor at exactly 4 is excluded. The
            // key PointXY is kept, so positions must be unique.
            return anchors.Where(p => p.Value.Distances[edge] < edgeDistanceLimit).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>
        /// Anchors are sorted along the chosen edge, then split wherever the gap to the previous
        /// anchor exceeds 6*ca1. Example: ca1 of 1, positions 0, 5, 13, 17 give groups {0,5} and
        /// {13,17}. The chain links through neighbours, so a group can span more than 6*ca1. Caller
        /// must pass at least one anchor, because [0] is read before the count check.
        /// </summary>
        private static List<Dictionary<Shared.PointXY, AnchorForceDistance>> GroupAnchors(double ca1, Dictionary<Shared.PointXY, AnchorForceDistance> anchors, EdgeEnum edge)
        {
            //So create list of anchors ordered by edge so -
            //if looking at the left edge, it should order the anchors by their Y coordinate in increasing order
            //if looking at bottom edge, it should order the anchors by their X coordinate in increasing order

            //then create another list "sorted" that contains the anchors with Y or X coordinates within a certain distance 6ca1

            //add the first anchor to "sorted"
            //for each remaining anchor
            //if it falls within 6ca1 then add it to "sorted"
            //else iterate to the next anchor

            List<KeyValuePair<Shared.PointXY, AnchorForceDistance>> anchors_Ordered = new();

            // For YP and YM edges, the position along the edge is X. All other edges use Y. This
            // must match the switches at 115 and 223.
            switch (edge)
            {
                case EdgeEnum.YP:
                case EdgeEnum.YM:
                    anchors_Ordered = anchors.OrderBy(a => a.Key.X).ToList(); // order by X position
                    break;
                default:
                    anchors_Ordered = anchors.OrderBy(a => a.Key.Y).ToList(); // order by Y position
                    break;
            }

            List<Dictionary<Shared.PointXY, AnchorForceDistance>> anchors_Sorted = new();

            //then create another list "sorted" that contains the anchors with Y or X coordinates within a certain distance (6ca1 from the next anchor to the left)

            //add the first anchor to "sorted"
            //for each remaining anchor
            //if it falls within (6ca1 from the last anchor added to group) then add it to "sorted"
            //else next anchor

            Dictionary<Shared.PointXY, AnchorForceDistance> anchors_CurrentGroup = new();

            // A group dictionary never holds duplicate keys, because the source dictionary already
            // has unique keys.
            anchors_CurrentGroup.Add(anchors_Ordered[0].Key, anchors_Ordered[0].Value); // add first anchor

            double spacingLimit = 6 * ca1;

            //if there is just one anchor
            if (anchors_Ordered.Count <= 1)
            {
                //then that's the only group
                anchors_Sorted.Add(anchors_CurrentGroup);
                return anchors_Sorted;
            }

            //if there are multiple anchors, loop through them filling groups. each group has a maximum spacing of 6ca1
            for (int i = 1; i < anchors_Ordered.Count; i++)
            {
                //if the anchor x or y value falls within the group
                double spacing;
                switch (edge)
                {
                    case EdgeEnum.YP:
                    case EdgeEnum.YM:
                        spacing = Math.Abs(anchors_Ordered[i - 1].Key.X - anchors_Ordered[i].Key.X);
                        break;

                    default:
                        spacing = Math.Abs(anchors_Ordered[i - 1].Key.Y - anchors_Ordered[i].Key.Y);
                        break;
                }

                // A gap equal to 6*ca1 still joins the current group.
                if (spacing <= spacingLimit)
                    anchors_CurrentGroup.Add(anchors_Ordered[i].Key, anchors_Ordered[i].Value);
                else
                {
                    //add the last group
                    anchors_Sorted.Add(anchors_CurrentGroup);

                    //create a new group
                    anchors_CurrentGroup = new();
                    anchors_CurrentGroup.Add(anchors_Ordered[i].Key, anchors_Ordered[i].Value);
                }
            }

            //add the last group
            anchors_Sorted.Add(anchors_CurrentGroup);
            return anchors_Sorted;
        }

        /// <summary>
        /// Metric divides by 1000 to change the unit of the result. With ca1 of 100, Abrg of 400,
        /// lambdaA of 1 and f'c of 25, the result is 13.3*100*20*1*5/1000 = 133. Imperial uses 160
        /// with no division.
        /// </summary>
        private static double ComputeNominalBlowoutStrengthSingle(double abrg, double fpc, double ca1, double lambdaA, bool isMetric)
        {
            //Nsb = 160*Ca1*(Abrg^0.5)*lambdaA*(f’c^0.5) //imperial
            //Nsb = 13.3*Ca1*(Abrg^0.5)*lambdaA*(f’c^0.5) //metric
            //Equation derived from FEA work done as part of ACI 349.1R-07.

            double c1 = 160;
            double factor = 1;

            if (isMetric)
            {
                c1 = 13.3;
                factor = 1000;
            }

            double result = c1 * ca1 * Math.Sqrt(abrg) * lambdaA * Math.Sqrt(fpc) / factor;
            return result;
        }

        /// <summary>
        /// Reduces single-anchor strength when the perpendicular edge is close. With ca1 of 2 and
        /// ca2 of 4, r is 2, giving (1+2)/4 = 0.75. A ca2 of 6 or more gives 1. A ratio below 1
        /// also returns 1, not a smaller value.
        /// </summary>
        private static double ComputeModificationFactorPerpEdge(double ca1, double ca2)
        {
            double thr = 3 * ca1;

            if (ca2 >= thr) { return 1; }

            double r = ca2 / ca1;
            if (r >= 1 && r <= 3)
                return (1 + r) / 4;
            else
                return 1;
        }

        /// <summary>
        /// With ca1 of 2 and spacing of 5, the result is (1 + 5/12) * Nsb, about 1.417 * Nsb. A
        /// spacing of zero leaves Nsb unchanged.
        /// </summary>
        private static double ComputeNominalBlowoutStrengthGroup(double spacing, double ca1, double nsb)
        {
            //NCaN1 = (1+ Spacing / (6*ca1)) * Nsb1

            return (1 + spacing / (6 * ca1)) * nsb;
        }

        /// <summary>
        /// Computes one spacing group's capacity and DCR. The group is never empty, so Aggregate
        /// for Demand never runs on an empty sequence. Nsb and Ca1 come from the whole edge
        /// selection, not from this group.
        /// </summary>
        private static TensionBlowoutEdgeGroupResult ComputeLocalEdgeGroupCapacity(TensionBlowoutEdgeCondition condition, Dictionary<Shared.PointXY, AnchorForceDistance> anchors, double ca1, double nsb)
        {
            TensionBlowoutEdgeGroupResult result = new TensionBlowoutEdgeGroupResult()
            {
                Nsb = nsb,
                Ca1 = ca1,
                Demand = anchors.Select(anch => anch.Value.Force).Aggregate((sum, val) => sum + val)
            };

            // Ca2 is the nearest distance to either of the two edges perpendicular to the chosen
            // one, taken over every anchor in the group.
            switch (condition.Edge) // Find ca2
            {
                case EdgeEnum.YP:
                case EdgeEnum.YM:
                    double minLeft = anchors.Min(p => p.Value.Distances[EdgeEnum.XP]);
                    double minRight = anchors.Min(p => p.Value.Distances[EdgeEnum.XM]);
                    result.Ca2 = Math.Min(minLeft, minRight);
                    break;
                default:
                    double minTop = anchors.Min(p => p.Value.Distances[EdgeEnum.YP]);
                    double minBot = anchors.Min(p => p.Value.Distances[EdgeEnum.YM]);
                    result.Ca2 = Math.Min(minTop, minBot);
                    break;
            }

            // Only one of the two branches runs. Nsbg stays 0 for a single anchor, and NsbFactor
            // and NsbMod stay 0 for a group.
            if (anchors.Count == 1) //Single modified CNX1
            {
                result.IsGroup = false;
                result.NsbFactor = ComputeModificationFactorPerpEdge(result.Ca1, result.Ca2);
                result.NsbMod = result.Nsb * result.NsbFactor;
                result.NsbFinal = result.NsbMod;
            }

            if (anchors.Count > 1) //Group modified CNX1
            {
                result.IsGroup = true;
                double spacing = 0;

                List<double> coordinates;
                //Coordinates list, so we can compute spacing
                switch (condition.Edge)
                {
                    case EdgeEnum.YP:
                    case EdgeEnum.YM:
                        coordinates = anchors.Select(a => a.Key.X).ToList();
                        break;
                    default:
                        coordinates = anchors.Select(a => a.Key.Y).ToList();
                        break;
                }

                coordinates.Sort();
                // Spacing is the sum of gaps between sorted neighbours, which equals max minus
                // min. Coordinates 0, 3, 5 give spacing 5.
                for (int i = 0; i < coordinates.Count - 1; i++)
                    spacing += Math.Abs(coordinates[i] - coordinates[i + 1]);

                result.Nsbg = ComputeNominalBlowoutStrengthGroup(spacing, result.Ca1, result.Nsb);
                result.NsbFinal = result.Nsbg;
            }

            //The addition of RCSA to the code proper will result in the removal of condition, giving the following formula.
            //φNsb = φcφs * Nsb
            //φNsbg = φcφs * Nsbg
            result.Capacity = condition.RCSA < 1 ? result.NsbFinal * condition.PhiC * condition.PhiS : result.NsbFinal * condition.PhiC * condition.RCSA * condition.PhiS;

            // Capacity of zero (for example Ca1 of zero, or a phi of zero) gives an infinite or
            // NaN DCR, because this is double division.
            result.DCR = result.Demand / result.Capacity;
            return result;
        }

        #endregion PRIMITIVE METHODS
    }

    public class TensionBlowoutEdgeResult
    {
        public TensionBlowoutEdgeCondition Condition { get; set; }
        public bool IsGroup { get; set; }
        public double Ca1 { get; set; }
        public double Ca2 { get; set; }
        public double Nsb { get; set; }
        public double NsbFactor { get; set; }
        public double NsbMod { get; set; }
        public double Nsbg { get; set; }
        public double NsbFinal { get; set; }
        public double Demand { get; set; }
        public double Capacity { get; set; }
        public double DCR { get; set; }
    }

    public class TensionBlowoutEdgeGroupResult
    {
        public bool IsGroup { get; set; }
        public double Ca1 { get; set; }
        public double Ca2 { get; set; }
        public double Nsb { get; set; }
        public double NsbFactor { get; set; }
        public double NsbMod { get; set; }
        public double Nsbg { get; set; }
        public double NsbFinal { get; set; }
        public double Demand { get; set; }
        public double Capacity { get; set; }
        public double DCR { get; set; }
    }

    /// <summary>
    /// Distances on every anchor must contain the chosen Edge and both perpendicular edges, or the
    /// dictionary lookups throw KeyNotFoundException.
    /// </summary>
    public class TensionBlowoutEdgeCondition
    {
        public EdgeEnum Edge { get; set; }
        public Dictionary<Shared.PointXY, AnchorForceDistance> AnchorData { get; set; }
        public double LambdaA { get; set; }
        public double Abrg { get; set; }
        public double Hef { get; set; }
        public double Fpc { get; set; }
        public bool IsMetric { get; set; }
        public double PhiC { get; set; }
        public double PhiS { get; set; }
        public double RCSA { get; set; }
    }
}

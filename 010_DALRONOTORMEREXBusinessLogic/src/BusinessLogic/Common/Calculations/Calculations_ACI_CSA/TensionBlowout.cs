/*
 * Checks anchors in tension for side-face blowout and fills a Blowout result object. The
 * constructor stores the design and the per-anchor forces. If the member is a housekeeping pad
 * anchored with AnchorTo value 2, it leaves the result empty; otherwise it runs Calculate.
 * Calculate pairs each anchor with its Nz force and edge distances and keeps the anchors in
 * tension. It evaluates every EdgeEnum edge through TensionBlowoutEdge.ComputeBlowoutEdge and
 * copies the edge with the highest DCR into result. CalculateB is a separate array-based route
 * over four fixed edges. It finds anchors near each edge, groups them by spacing, computes a
 * demand/capacity ratio, and stores the governing edge in result and in the Demand, Capacity and
 * DCR properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class TensionBlowout : INotifyPropertyChanged
    {
        /// <summary>
        /// Captured once in the constructor and read by every calculation; anchor indexes into
        /// design.Anchor.Coordinates line up with indexes into force.Nz and
        /// design.Geometry.AnchorMemberEdgeDistances.
        /// </summary>
        private readonly Design design;
        private readonly Force force;
        /// <summary>
        /// Created in both constructor branches, so it is non-null after construction; Calculate
        /// and CalculateB write their outputs into it.
        /// </summary>
        public BusinessObjects.CBP.Calculations.Blowout result;
        /// <summary>
        /// Demand, Capacity and DCR are assigned only by CalculateB; Calculate writes its values to
        /// result instead.
        /// </summary>
        public double Demand { get; set; }
        public double Capacity { get; set; }
        public double DCR { get; set; }
        public bool IsVaildEdge = true;
        /// <summary>
        /// Starts at 1.0 and is overwritten by Calculate and CalculateB with the RCSA returned by
        /// ComputePhiConcreteN.
        /// </summary>
        public double RCSA = 1.0;
        public bool EdgeBlowout = false;
        public double Caone = 0;
        public double Catwo = 0;
        public double PhiConcrete = 0;
        public double PhiSeismic = 0;
        public TensionBlowout(Design design, Force force)
        {
            this.design = design;
            this.force = force;

            #region Check

            // For a housekeeping pad whose AnchorTo value is 2, the result stays a fresh Blowout
            // with default fields and Calculate is not run.
            if (design.Member.IsHouseKeepingPadChecked != null && (design.Member.IsHouseKeepingPadChecked &&
                                                                   design.Member.AnchorTo != null && design.Member.AnchorTo.Value == 2))
            {
                result = new BusinessObjects.CBP.Calculations.Blowout();
                return;
            }
            #endregion

            result = new BusinessObjects.CBP.Calculations.Blowout();
            Calculate();

        }

        public void Calculate()
        {
            // With Failuremode.N_Blowout this one call supplies both the concrete reduction factor
            // and the RCSA factor used below.
            var phiconcrete = GeneralRequirements.ComputePhiConcreteN(design, Failuremode.N_Blowout);
            RCSA = phiconcrete.RCSAnBlw;
            var PhiConcrete = phiconcrete.PhiCnBlw;
            var PhiSeismic = design.Actions.PhiSeismic;
            var Lambda = GeneralRequirements.ComputeLambdaA(design, false);
            // Keyed by anchor coordinate, so two anchors whose PointXY values compare equal would
            // make Add throw.
            var AnchorData = new Dictionary<PointXY, AnchorForceDistance>();

            // Requires force.Nz and AnchorMemberEdgeDistances to have at least as many entries as
            // there are coordinates, or the indexing throws.
            for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
            {
                AnchorData.Add(design.Anchor.Coordinates[i], new AnchorForceDistance
                {
                    Force = force.Nz[i],
                    Distances = design.Geometry.AnchorMemberEdgeDistances[i]
                });
            }

            // Keeps only anchors with positive Nz, that is, in tension; for forces {5, 0, -2} only
            // the first anchor survives.
            var AnchorsData = AnchorData.Select(A => A).Where(A => A.Value.Force > 0).Select(A => A.Key).ToDictionary(A => A, A => AnchorData[A]);

            // With no tensioned anchor the check is marked not calculated and the other result
            // fields keep their defaults.
            if (AnchorsData.Count < 1)
            {
                result.IsSideFaceBlowoutCalculated = false;
                return;
            }

            var EdgeResults = new Dictionary<EdgeEnum, TensionBlowoutEdgeResult>();

            foreach (EdgeEnum Edge in Enum.GetValues(typeof(EdgeEnum)))
            {
                // Builds one condition per edge; all conditions share the same tensioned anchors
                // and factors, and UnitId 2 is treated as metric. Edge-specific geometry is
                // resolved inside ComputeBlowoutEdge.
                var condition = new TensionBlowoutEdgeCondition
                {
                    Edge = Edge,
                    Abrg = design.Anchor.Attributes.AreaBearing,
                    Fpc = design.Member.Strength,
                    Hef = design.Anchor.Attributes.EmbedmentEffective,
                    PhiC = PhiConcrete,
                    PhiS = PhiSeismic,
                    RCSA = RCSA,
                    LambdaA = Lambda,
                    IsMetric = design.Details.UnitId == 2,
                    AnchorData = AnchorsData
                };
                EdgeResults.Add(Edge, TensionBlowoutEdge.ComputeBlowoutEdge(condition));
            }

            // Takes the highest DCR; because LINQ ordering is stable, a tie goes to the edge that
            // comes first in enum order.
            var Critical = EdgeResults.OrderByDescending(r => r.Value.DCR).First();

            // Written as a negated test, so a NaN DCR still counts as calculated; only a zero or
            // negative DCR means no edge governs.
            if (!(Critical.Value.DCR <= 0))
            {
                result.IsSideFaceBlowoutCalculated = true;
            }
            else
            {
                result.IsSideFaceBlowoutCalculated = false;
                return;
            }

            result.EdgeName = Critical.Key.ToString();
            // Group capacity applies when the critical edge result is flagged as a group;
            // otherwise the modified single-anchor value is used.
            result.NominalCapacity = Critical.Value.IsGroup ? Critical.Value.Nsbg : Critical.Value.NsbMod;
            result.Caone = Critical.Value.Ca1;
            result.Catwo = Critical.Value.Ca2;
            // RCSA, PhiC and PhiS are read back from the condition stored in the edge result, so
            // they match the values used to produce that result.
            result.RCSA = Critical.Value.Condition.RCSA;
            result.PhiConcrete = Critical.Value.Condition.PhiC;
            result.PhiSeismic = Critical.Value.Condition.PhiS;
            result.Demand = Critical.Value.Demand;
            result.Capacity = Critical.Value.Capacity;
            result.DCR = Critical.Value.DCR;
            result.Lambda = Lambda;
        }



        #region Functions

        /// <summary>
        /// Edge indexes 0 to 3 stand for XP, XM, YP and YM here, following GetEdgeDistanceArray and
        /// the labels passed to Choose. The flag is set to true up front. If no edge qualifies, the
        /// method returns with the flag still true and the other result fields untouched.
        /// </summary>
        public void CalculateB()
        {
            result.IsSideFaceBlowoutCalculated = true;
            #region Compute Caone, Catwo for 4 Edges
            List<double> A_Edges = new List<double>(4);
            for (int i = 0; i < 4; i++)
            {
                A_Edges.Add(0.0);
            }

            List<double> Catwo = new List<double>(4);
            for (int i = 0; i < 4; i++)
            {
                Catwo.Add(0.0);
            }

            List<bool> Within_Edge_Index = new List<bool>();
            int[,] Within_Group_Index = new int[design.Anchor.Coordinates.Count, design.Anchor.Coordinates.Count];
            List<double> Within_Group_Index_Sum = new List<double>();
            List<double> Within_Group_Tension_Blowout_Sum = new List<double>();
            // One row per edge holding [ratio, demand, capacity, nominal strength]; rows for edges
            // that were skipped stay zero.
            double[,] AEdges = new double[4, 4];
            double Phi_Blowout_Edges = 0; // Computed at the end
            int arr_idx_max_DCR = 0;

            //initialize
            double Count_SumNodes = 0;
            double[,] dEdges = new double[design.Anchor.Coordinates.Count, 4];
            #endregion

            #region Get Edge Distances
            dEdges = GetEdgeDistanceArray();
            #endregion

            #region Blowout Edge Failure
            for (int ii = 0; ii < 4; ii++)
            {
                // Starts from a large sentinel so the Math.Min loop leaves the smallest anchor
                // distance to this edge, which serves as ca1.
                A_Edges[ii] = 9999999.0;
                for (int index = 0; index < design.Anchor.Coordinates.Count; index++)
                {
                    A_Edges[ii] = Math.Min(dEdges[index, ii], A_Edges[ii]);
                }
                // An edge is checked only when hef exceeds 2.5 times ca1. With hef 10, a distance
                // of 3 passes (10 > 7.5), but a distance of 4 fails (10 > 10 is false).
                if (design.Anchor.Attributes.EmbedmentEffective > 2.5 * A_Edges[ii])
                {
                    Within_Edge_Index = ComputeWithinEdgeIndex(ii, dEdges).ToList();
                    Within_Group_Index = ComputeWithinGroupIndex(A_Edges[ii], Within_Edge_Index, ii);

                    double GroupSpacingMinEdge = ComputeGroupSpacingMinEdge(Within_Edge_Index, Within_Group_Index, ii); //check for edge

                    Catwo[ii] = ComputeCatwoEdge(A_Edges[ii], ii, dEdges);
                    Within_Group_Index_Sum = ComputeWithinGroupIndexSum(Within_Group_Index);

                    var results = ComputeDCRBlowout(A_Edges[ii], Catwo[ii], GroupSpacingMinEdge, Within_Edge_Index, Within_Group_Index,
                        Within_Group_Index_Sum);

                    // A zero or negative ratio counts the edge as not governing, the same as an
                    // edge that failed the distance test.
                    if (results[0] <= 0)
                    {
                        Count_SumNodes++;
                    }
                    else
                    {
                        AEdges[ii, 0] = results[0];
                        AEdges[ii, 1] = results[1];
                        AEdges[ii, 2] = results[2];
                        AEdges[ii, 3] = results[3];
                    }
                }
                else
                {
                    Count_SumNodes++;
                }
            }

            // All four edges were skipped or non-governing, so nothing is stored.
            if (Count_SumNodes == 4)
            {
                return;
            }
            #endregion

            #region Retrieve Index of Critical Value

            var phiconcrete = GeneralRequirements.ComputePhiConcreteN(design, Failuremode.N_Blowout);
            RCSA = phiconcrete.RCSAnBlw;
            Phi_Blowout_Edges = phiconcrete.PhiCnBlw;
            var Phi_Blowout_Seismic = design.Actions.PhiSeismic;

            double DCR_CriticalValue = 0.0;

            // The strict comparison against a start of 0 picks the first edge with the largest
            // positive ratio; if none is positive, the index stays 0.
            for (int ii = 0; ii < 4; ii++)
            {
                if (AEdges[ii, 0] > DCR_CriticalValue)
                {
                    DCR_CriticalValue = AEdges[ii, 0];
                    arr_idx_max_DCR = ii;
                }
            }
            #endregion

            #region Get Values

            double _Caone = A_Edges[arr_idx_max_DCR];
            double _Catwo = Catwo[arr_idx_max_DCR];
            Demand = AEdges[arr_idx_max_DCR, 1];
            // Capacity is the stored strength times the concrete and seismic factors. The ratio is
            // computed fresh here rather than taken from AEdges[ii, 0], which was computed without
            // those factors.
            Capacity = (AEdges[arr_idx_max_DCR, 2]) * (Phi_Blowout_Edges) * Phi_Blowout_Seismic;
            DCR = Demand / Capacity;

            //Store Notations for Output to the FE
            string _EdgeName = Choose(arr_idx_max_DCR, "+X", "-X", "+Y", "-Y");
            double _NominalBlowout = AEdges[arr_idx_max_DCR, 3];

            #endregion

            #region Set Results

            result.NominalCapacity = _NominalBlowout;
            result.Caone = _Caone;
            result.Catwo = _Catwo;
            result.PhiConcrete = Phi_Blowout_Edges;
            result.PhiSeismic = Phi_Blowout_Seismic;
            result.Demand = Demand;
            result.Capacity = Capacity;
            result.EdgeName = _EdgeName;
            result.DCR = DCR;
            result.RCSA = RCSA;

            // A zero ratio clears the flag that was set at the start of the method.
            if (DCR == 0)
            {
                result.IsSideFaceBlowoutCalculated = false;
            }

            #endregion
        }

        /// <summary>
        /// Returns one row per anchor with columns 0 to 3 holding the XP, XM, YP and YM edge
        /// distances; the catch rethrows the exception unchanged.
        /// </summary>
        private double[,] GetEdgeDistanceArray()
        {
            double[,] dEdges = new double[design.Anchor.Coordinates.Count, 4];
            try
            {
                for (int index = 0; index < design.Anchor.Coordinates.Count; index++)
                {
                    var AnchorMemberEdgeDistances = design.Geometry.AnchorMemberEdgeDistances;
                    dEdges[index, 0] = AnchorMemberEdgeDistances[index][EdgeEnum.XP];
                    dEdges[index, 1] = AnchorMemberEdgeDistances[index][EdgeEnum.XM];
                    dEdges[index, 2] = AnchorMemberEdgeDistances[index][EdgeEnum.YP];
                    dEdges[index, 3] = AnchorMemberEdgeDistances[index][EdgeEnum.YM];
                }
                return dEdges;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The matrix passed as A_Edges is the per-anchor distance table. An anchor is marked near
        /// the edge by the same hef &gt; 2.5 × distance rule used at edge level, and the list has
        /// one entry per anchor.
        /// </summary>
        private IEnumerable<bool> ComputeWithinEdgeIndex(int Edge_ID, double[,] A_Edges)
        {
            List<bool> Within_Edge_Index = new List<bool>();
            for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
            {
                Within_Edge_Index.Add(false);
            }

            for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
            {
                if (design.Anchor.Attributes.EmbedmentEffective > 2.5 * A_Edges[i, Edge_ID])
                {
                    Within_Edge_Index[i] = true;
                }
                else
                {
                    Within_Edge_Index[i] = false;
                }
            }
            return Within_Edge_Index;
        }

        /// <summary>
        /// Row sums of the group matrix give, for each anchor, how many anchors are linked to it
        /// including itself. ComputeDCRBlowout casts this count to choose between the single and
        /// group formulas.
        /// </summary>
        private List<double> ComputeWithinGroupIndexSum(int[,] Within_Group_Index)
        {
            List<double> Within_Group_Index_Sum = new List<double>(design.Anchor.Coordinates.Count);
            for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
            {
                Within_Group_Index_Sum.Add(0.0);
            }

            for (int index = 0; index < design.Anchor.Coordinates.Count; index++)
            {
                Within_Group_Index_Sum[index] = 0;
                for (int j = 0; j < design.Anchor.Coordinates.Count; j++)
                {
                    Within_Group_Index_Sum[index] = Within_Group_Index_Sum[index] + Within_Group_Index[index, j];
                }
            }
            return Within_Group_Index_Sum;
        }

        /// <summary>
        /// Among anchors lying exactly at ca1 from this edge, finds the smallest distance to the
        /// perpendicular edges. Y edges (index 2 or 3) use columns 0 and 1; X edges use columns 2
        /// and 3. The exact equality works because Caone was taken from this same table. For
        /// example, an anchor at ca1 from +Y with XP 4 and XM 8 gives ca2 = 4.
        /// </summary>
        private double ComputeCatwoEdge(double Caone, int Edge_ID, double[,] A_Edges)
        {
            double Catwo = 999999.0;
            for (int index = 0; index < design.Anchor.Coordinates.Count; index++)
            {
                double _temp = 999999.0;
                if (A_Edges[index, Edge_ID] == Caone)
                {
                    if (Edge_ID >= 2)
                        _temp = Math.Min(Math.Min(A_Edges[index, 0], A_Edges[index, 1]), _temp);
                    else
                        _temp = Math.Min(Math.Min(A_Edges[index, 2], A_Edges[index, 3]), _temp);

                    Catwo = Math.Min(Catwo, _temp);
                }
            }
            return Catwo;
        }

        /// <summary>
        /// Measures the spread of linked near-edge anchors along the edge: X coordinates for Y
        /// edges, Y coordinates for X edges. Linked anchors at X 2 and 8 give 6. The assignment
        /// runs for every anchor and an anchor away from the edge leaves Min and Max as they were,
        /// so the returned value is the spread of the last near-edge anchor, or 0 if there is none.
        /// </summary>
        private double ComputeGroupSpacingMinEdge(List<bool> Within_Edge_Index, int[,] Within_Group_Index, int Edge_ID)
        {
            double GroupSpacingMin = 0.0;
            double Min_Ass = 0.0;
            double Max_Ass = 0.0;
            for (int AnchorID = 0; AnchorID < design.Anchor.Coordinates.Count; AnchorID++)
            {
                if (Within_Edge_Index[AnchorID])
                {
                    Min_Ass = 999999.0;
                    Max_Ass = -999999.0;
                    for (int index = 0; index < design.Anchor.Coordinates.Count; index++)
                    {
                        if (Within_Edge_Index[index] && (Within_Group_Index[AnchorID, index] == 1))
                        {
                            if (Edge_ID >= 2)
                            {
                                Min_Ass = Math.Min(design.Anchor.Coordinates[index].X, Min_Ass);
                                Max_Ass = Math.Max(design.Anchor.Coordinates[index].X, Max_Ass);
                            }
                            else
                            {
                                Min_Ass = Math.Min(design.Anchor.Coordinates[index].Y, Min_Ass);
                                Max_Ass = Math.Max(design.Anchor.Coordinates[index].Y, Max_Ass);
                            }
                        }
                    }
                }
                GroupSpacingMin = Max_Ass - Min_Ass;
            }
            return GroupSpacingMin;
        }

        /// <summary>
        /// Two near-edge anchors are linked when their spacing along the edge is below 6 × ca1.
        /// With ca1 2, s_Crit is 12, so a spacing of 10 links and 12 does not. Y edges read
        /// ASpacingsX and X edges read ASpacingsY. Rows for anchors away from the edge stay all
        /// zero, including their diagonal.
        /// </summary>
        private int[,] ComputeWithinGroupIndex(double Caone, List<bool> Within_Edge_Index, int Edge_ID)
        {
            double s_Crit;
            int[,] Within_Group_Index = new int[design.Anchor.Coordinates.Count, design.Anchor.Coordinates.Count];
            s_Crit = 6.0 * Caone;

            for (int ii = 0; ii < design.Anchor.Coordinates.Count; ii++)
            {
                if (Within_Edge_Index[ii])
                {
                    for (int kk = 0; kk < design.Anchor.Coordinates.Count; kk++)
                    {
                        if (ii == kk)
                        {
                            Within_Group_Index[ii, kk] = 1;
                        }
                        else
                        {
                            if (Edge_ID >= 2)
                            {
                                if (Within_Edge_Index[ii] && Within_Edge_Index[kk] && (Math.Abs(design.Geometry.ASpacingsX[ii][kk]) < s_Crit))
                                {
                                    Within_Group_Index[ii, kk] = 1;
                                }
                                else
                                {
                                    Within_Group_Index[ii, kk] = 0;
                                }
                            }
                            else
                            {
                                if (Within_Edge_Index[ii] && Within_Edge_Index[kk] && (Math.Abs(design.Geometry.ASpacingsY[ii][kk]) < s_Crit))
                                {
                                    Within_Group_Index[ii, kk] = 1;
                                }
                                else
                                {
                                    Within_Group_Index[ii, kk] = 0;
                                }
                            }
                        }
                    }
                }
            }

            // This single pass joins each row with every row it links to, so anchors chained
            // through a shared neighbour end up in one group.
            for (int ii = 0; ii < design.Anchor.Coordinates.Count; ii++)
            {
                for (int jj = 0; jj < design.Anchor.Coordinates.Count; jj++)
                {
                    if (Within_Group_Index[ii, jj] == 1)
                    {
                        for (int kk = 0; kk < design.Anchor.Coordinates.Count; kk++)
                        {
                            if (Within_Group_Index[jj, kk] == 1)
                            {
                                Within_Group_Index[ii, kk] = 1;
                            }
                        }
                    }
                }
            }
            return Within_Group_Index;

        }

        /// <summary>
        /// Returns [demand/strength, demand, strength, nominal]. At least one leader always exists
        /// here, because the lowest-indexed near-edge anchor has no lower linked anchor.
        /// NominalBlowout is the same for every leader since Caone is fixed. Sum_CrackTension ends
        /// up holding the strength of the last leader processed.
        /// </summary>
        private List<double> ComputeDCRBlowout(double Caone, double Catwo, double GroupSpacingMinEdge, List<bool> WithinEdgeIndex, int[,] WithinGroupIndex, List<double> WithinGroupIndexSum)
        {
            bool flag;
            double NominalBlowout = 0.0;
            double Blowout_Strength_Group = 0.0;
            int Condition;
            List<double> ArrayResults = new List<double>(4);
            for (int i = 0; i < 4; i++)
            {
                ArrayResults.Add(0.0);
            }

            double tensionDemand = 0.0;
            double Sum_CrackTension = 0.0;
            double sum_nz = 0.0;


            for (int AnchorID = 0; AnchorID < design.Anchor.Coordinates.Count; AnchorID++)
            {
                if (WithinEdgeIndex[AnchorID])
                {
                    flag = false;
                    // An anchor leads a group only if no lower-indexed anchor, including the one
                    // just before it, is linked to it.
                    for (int i = 0; i < AnchorID; i++)
                    {
                        if (WithinGroupIndex[AnchorID, i] == 1)
                        {
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        sum_nz = sum_nz + force.Nz[AnchorID];
                        var lambdaA = GeneralRequirements.ComputeLambdaA(design, false);
                        NominalBlowout = ComputeNominalBlowout(Caone, lambdaA);
                        Condition = (int)WithinGroupIndexSum[AnchorID];

                        (double, bool) tupleResult = ComputeBlowoutStrength(Caone, Catwo, NominalBlowout, Condition,
                            GroupSpacingMinEdge);

                        var isBlowoutEdgeGroup = tupleResult.Item2;

                        // Overwritten for each leader and each checked edge, so it reflects the
                        // last evaluation rather than the governing edge.
                        result.IsSideFaceBlowoutEquation = isBlowoutEdgeGroup;

                        Blowout_Strength_Group = tupleResult.Item1;
                        Sum_CrackTension = Blowout_Strength_Group;

                        // tensionDemand adds the running sum_nz each time, not just this leader's force.
                        // For example, leaders with Nz of 2 and 3 give tensionDemand = 2 + (2 + 3) = 7.
                        tensionDemand = tensionDemand + sum_nz;
                    }
                }
            }
            ArrayResults[0] = tensionDemand / Sum_CrackTension;
            ArrayResults[1] = tensionDemand;
            ArrayResults[2] = Sum_CrackTension;
            ArrayResults[3] = NominalBlowout;

            return ArrayResults;
        }

        private string Choose(int EdgeCritical, params string[] args)
        {
            return args[EdgeCritical];
        }

        /// <summary>
        /// Nominal strength is Kb · ca1 · √Abrg · λ · √f'c / unitConvFac. UnitId 1 uses Kb 160 with
        /// no conversion; any other unit uses 13.3 and divides by 1000. For example, ca1 2, Abrg 1,
        /// λ 1 and f'c 4000 give 160 · 2 · 63.25 ≈ 20239.
        /// </summary>
        private double ComputeNominalBlowout(double Caone, double Lambda)
        {
            double unitConvFac = 1;
            double Kb;
            if ((design.Details.UnitId) == 1)
            {
                Kb = 160.0;//psi
            }
            else
            {
                Kb = 13.30;
                unitConvFac = 1000;
            }

            return Kb * Caone * Math.Pow(design.Anchor.Attributes.AreaBearing, 0.5) * Lambda * Math.Pow(design.Member.Strength, 0.5) / unitConvFac;
        }

        /// <summary>
        /// Adds Nz for anchors from AnchorId onward that are linked in AnchorId's row of the group
        /// matrix.
        /// </summary>
        private double ComputeGroupTensionBlowout(int AnchorId, int[,] WithinGroupIndex)
        {
            double TensLoadCrack = 0.0;
            for (int i = AnchorId; i < design.Anchor.Coordinates.Count; i++)
            {
                if (WithinGroupIndex[AnchorId, i] == 1)
                {
                    TensLoadCrack = TensLoadCrack + force.Nz[i];
                }
            }
            return TensLoadCrack;
        }
        /// <summary>
        /// More than one linked anchor scales the nominal strength by 1 + s/(6·ca1); s 6 and ca1 2
        /// give a factor of 1.5. A single anchor with ca2 &lt; 3·ca1 uses (1 + ca2/ca1)/4, so ca2 =
        /// ca1 halves it; otherwise the nominal strength stands. A count of 0 returns 0. The bool
        /// reports whether a modifying formula was applied.
        /// </summary>
        private (double, bool) ComputeBlowoutStrength(double Caone, double Catwo, double NominalBlowout, int WithinGroupIndexSum, double GroupSpacingMin)
        {
            double Blowout_Strength_Group = 0;
            bool isBlowoutEdgeGroup = false;
            if (WithinGroupIndexSum > 1)
            {
                Blowout_Strength_Group = NominalBlowout * (1.0 + (GroupSpacingMin / (6.0 * Caone)));
                isBlowoutEdgeGroup = true;
            }

            else if (WithinGroupIndexSum == 1)
            {
                if (Catwo < 3.0 * Caone)
                {
                    Blowout_Strength_Group = NominalBlowout * (1 + (Catwo / Caone)) / 4.0;
                    isBlowoutEdgeGroup = true;
                }
                else
                {
                    Blowout_Strength_Group = NominalBlowout;
                }
            }

            return (Blowout_Strength_Group, isBlowoutEdgeGroup);
        }

        /// <summary>
        /// Under CSA the factor is 0.65 and RCSA is 1.15 when TypeSpacingNId is 2, or 1.00
        /// otherwise. Under other codes RCSA is set to 0 and the factor is 0.75 or 0.7 on the same
        /// test.
        /// </summary>
        private double ComputePhiBlowout(out double RCSA)
        {
            if (design.Details.IsCSA())
            {
                RCSA = design.Member.Reinforcement.TypeSpacingNId == 2 ? 1.15 : 1.00;
                return 0.65;
            }

            RCSA = 0.00;
            return design.Member.Reinforcement.TypeSpacingNId == 2 ? 0.75d : 0.7d;
        }

        #endregion

        /// <summary>
        /// Applies NonSerialized to the event's backing field, so subscribers are not serialized
        /// with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional call makes raising the event a no-op when nothing is subscribed.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

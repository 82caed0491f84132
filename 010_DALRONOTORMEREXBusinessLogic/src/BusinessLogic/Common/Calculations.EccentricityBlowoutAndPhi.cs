/*
 * Computes modification factors, strength-reduction (phi) factors, pullout strength and side-face
 * blowout quantities for one anchor group, all read from or written to the AnchorForce passed in.
 * Eccentricity factors measure how far the load-weighted centroid of the loaded anchors sits from
 * their plain centroid, then turn that distance into a factor of at most 1. The blowout helpers
 * depend on each other's output: the edge distance array feeds the within-edge flags, the flags
 * feed the group membership matrix, and the matrix feeds its row sums and the group spacing.
 * Calc_DCR_N_Blowout combines these into group tension and blowout strength. Phi values branch on
 * anchor family, load combination, edge condition and anchor category, and several methods write
 * results back onto AnchorForce.
 */
namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    using MoreLinq;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
    using DALRONO.TORMEREX.Logging;
    using DALRONO.TORMEREX.Shared;
    using devDept.Geometry;
    using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;
    using LoadCombination = DALRONO.TORMEREX.BusinessLogic.Codes.LoadCombination;

    public partial class CommonCalculations
    {
        /// <summary>
        /// Per axis, the factor is min(1 / (1 + Factor * e / C_Na), 1), where e is the gap between
        /// the tension-weighted and plain centroids of the anchors in tension; the X and Y factors
        /// are multiplied. Example: anchors at x=0 (T=3) and x=10 (T=1) give a weighted centroid of
        /// 2.5 and a plain centroid of 5, so e=2.5; with C_Na=5 and Factor=1 this is 1/1.5 ≈ 0.667.
        /// </summary>
        private double Calc_PSI_EC_N(AnchorForce anchorForce, int Factor)
        {
            // C_Na is the length that scales the eccentricity in both axes.
            double num = anchorForce.C_Na;

            double _X, _Y, _X_Prime, _Y_Prime, sumF, ecX, ecY, _X_Prime_Sum, _Y_Prime_Sum, _Ecx_Factor, _Ecy_Factor, _X_Ecx_Factor, _Y_Ecy_Factor;

            int num2 = 0;
            List<double> tensionList = new List<double>();
            for (int index = 0; index < anchorForce.AnchorLocations.Count; index++)
            {
                tensionList.Add(0);
            }

            _X = _Y = _X_Prime = sumF = 0;
            _Y_Prime = ecY = ecX = 0;
            _X_Prime_Sum = _Y_Prime_Sum = 0;

            // Only anchors with positive Tensions_N count: they add to the weighted sums (_X, _Y),
            // the plain coordinate sums (_X_Prime, _Y_Prime) and the counts.
            num2 = 0;
            while (num2 < anchorForce.AnchorLocations.Count)
            {
                tensionList[num2] = anchorForce.AnchorLocations[num2].Tensions_N;
                if (tensionList[num2] > 0)
                {
                    sumF = sumF + tensionList[num2];
                    _X = _X + tensionList[num2] * anchorForce.AnchorLocations[num2].PointX;
                    _X_Prime = _X_Prime + anchorForce.AnchorLocations[num2].PointX;
                    _Y = _Y + tensionList[num2] * anchorForce.AnchorLocations[num2].PointY;
                    _Y_Prime = _Y_Prime + anchorForce.AnchorLocations[num2].PointY;
                    _X_Prime_Sum += 1;
                    _Y_Prime_Sum += 1;
                }
                num2++;
            }

            // The tension-weighted centroid of the loaded anchors.
            ecX = _X / sumF;
            ecY = _Y / sumF;
            // The plain average position of the same loaded anchors, so e is measured between two
            // points of the same subset.
            _X_Ecx_Factor = _X_Prime / _X_Prime_Sum;
            _Y_Ecy_Factor = _Y_Prime / _Y_Prime_Sum;
            // Math.Abs makes the factor the same whichever side of the centroid the load lies.
            _Ecx_Factor = Math.Abs(ecX - _X_Ecx_Factor);
            _Ecy_Factor = Math.Abs(ecY - _Y_Ecy_Factor);
            // Since e is non-negative, the expression is already at most 1; Math.Min only caps it.
            var psi_EC_X = Math.Min(1 / (1 + Factor * (_Ecx_Factor / num)), 1);
            var psi_EC_Y = Math.Min(1 / (1 + Factor * (_Ecy_Factor / num)), 1);
            return psi_EC_X * psi_EC_Y;
        }

        /// <summary>
        /// Builds the eccentricity factor from CALC_EN_Prime_N in each axis. For pryout, the X
        /// eccentricity uses the Vy distribution and the Y eccentricity uses Vx. With bond set,
        /// offset is passed as Cna to Calc_PSI_EC_NAC; otherwise it is passed as the embedment to
        /// Calc_PSI_EC_NC.
        /// </summary>
        private double Calc_PSI_EC_N(AnchorForce anchorForce, double offset, bool pryout, bool bond)
        {
            double ecX = 0, ecY = 0, psi_EC_X = 0, psi_EC_Y = 0;
            try
            {
                if (pryout == false)
                {
                    ecX = CALC_EN_Prime_N(anchorForce, Points.X, ShearTension.N);
                    ecY = CALC_EN_Prime_N(anchorForce, Points.Y, ShearTension.N);
                }
                else
                {
                    // The shear component is crossed with the axis: Vy is weighted by PointX and
                    // Vx by PointY.
                    ecX = CALC_EN_Prime_N(anchorForce, Points.X, ShearTension.Pryout_Vy);
                    ecY = CALC_EN_Prime_N(anchorForce, Points.Y, ShearTension.Pryout_Vx);
                }
                if (bond)
                {
                    psi_EC_X = Calc_PSI_EC_NAC(ecX, offset);
                    psi_EC_Y = Calc_PSI_EC_NAC(ecY, offset);
                }
                else
                {
                    psi_EC_X = Calc_PSI_EC_NC(ecX, offset);
                    psi_EC_Y = Calc_PSI_EC_NC(ecY, offset);
                }
            }
            catch (Exception e)
            {
                // On an exception the error is logged and not rethrown. The product below then
                // uses whatever factors were already set, and it is 0 unless both were reached.
                Log.WriteLog(e.Message, LogType.Error);
            }
            return psi_EC_X * psi_EC_Y;
        }

        /// <summary>
        /// Computes min(1, 1 / (1 + 2e' / (3 * embedment))). Example: e'=3 and embedment=6 give 1 /
        /// (1 + 6/18) = 0.75.
        /// </summary>
        private double Calc_PSI_EC_NC(double en_prime, double embedment)
        {
            // -1 is the marker CALC_EN_Prime_N returns when no anchor carries the load, which
            // means no reduction.
            if (en_prime == -1)
                return 1;
            return Math.Min(1, 1 / (1 + 2 * (en_prime) / (3 * embedment)));
        }

        /// <summary>
        /// Computes min(1 / (1 + e'/Cna), 1). Example: e'=2 and Cna=4 give 1/1.5 ≈ 0.667. The -1
        /// marker again yields 1.
        /// </summary>
        private double Calc_PSI_EC_NAC(double en_prime, double Cna)
        {
            if (en_prime == -1)
                return 1;
            return Math.Min(1 / (1 + en_prime / Cna), 1);
        }

        /// <summary>
        /// Returns the distance between the load-weighted centroid (F/T) and the plain centroid
        /// (P/Sum) of the anchors whose chosen load is positive, along the chosen axis. Only four
        /// axis/load pairs are handled; any other pairing leaves the sums at zero. Example: x=0
        /// with load 3 and x=10 with load 1 give |10/4 - 10/2| = 2.5.
        /// </summary>
        private double CALC_EN_Prime_N(AnchorForce anchorForce, Points xy, ShearTension vn)
        {
            double Sum = 0, T = 0, F = 0, P = 0, EN_Prime = 0;
            if (xy == Points.X && vn == ShearTension.N)
            {
                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    if (anchorForce.AnchorLocations[i].Tensions_N > 0)
                    {
                        Sum++;
                        T += anchorForce.AnchorLocations[i].Tensions_N;
                        P += anchorForce.AnchorLocations[i].PointX;
                        F += anchorForce.AnchorLocations[i].Tensions_N * anchorForce.AnchorLocations[i].PointX;
                    }
                }
            }
            else if (xy == Points.Y && vn == ShearTension.N)
            {
                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    if (anchorForce.AnchorLocations[i].Tensions_N > 0)
                    {
                        Sum++;
                        T += anchorForce.AnchorLocations[i].Tensions_N;
                        P += anchorForce.AnchorLocations[i].PointY;
                        F += anchorForce.AnchorLocations[i].Tensions_N * anchorForce.AnchorLocations[i].PointY;
                    }
                }
            }
            else if (xy == Points.X && vn == ShearTension.Pryout_Vy)
            {
                // Pryout in X reads each anchor's Vy as the load.
                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    if (anchorForce.AnchorLocations[i].Vy > 0)
                    {
                        Sum++;
                        T += anchorForce.AnchorLocations[i].Vy;
                        P += anchorForce.AnchorLocations[i].PointX;
                        F += anchorForce.AnchorLocations[i].Vy * anchorForce.AnchorLocations[i].PointX;
                    }
                }
            }
            else if (xy == Points.Y && vn == ShearTension.Pryout_Vx)
            {
                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    if (anchorForce.AnchorLocations[i].Vx > 0)
                    {
                        Sum++;
                        T += anchorForce.AnchorLocations[i].Vx;
                        P += anchorForce.AnchorLocations[i].PointY;
                        F += anchorForce.AnchorLocations[i].Vx * anchorForce.AnchorLocations[i].PointY;
                    }
                }
            }

            // No loaded anchor, or no positive total, yields -1 instead of a distance, and callers
            // treat -1 as "factor = 1".
            if (Sum > 0 && T > 0)
            {
                EN_Prime = Math.Abs(F / T - P / Sum);
            }
            else
                EN_Prime = -1;
            return EN_Prime;
        }

        /// <summary>
        /// Multiplies Lambda_A, pi, the adhesive insert's NominalDiameter, A_Heff and Tau_Final. In
        /// metric design units the product is divided by 1000.
        /// </summary>
        private double Calc_Nba(AnchorForce anchorForce)
        {
            double ret = (anchorForce.Lambda_A * System.Math.PI * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter * anchorForce.A_Heff * anchorForce.Tau_Final);
            // The unit is read from Globals.Default, not from anchorForce.CurrentDesignUnit, which
            // the other methods here use.
            if (Globals.Default.CurrentDesignUnit.Equals((int)DesignUnit.Metric))
            {
                return ret / 1000;
            }
            return ret;
        }

        /// <summary>
        /// Returns the area of a square of side 2 * C_Na. Example: C_Na=5 gives 100.
        /// </summary>
        private double Calc_Anao(AnchorForce anchorForce)
        {
            double num = System.Math.Pow(2 * anchorForce.C_Na, 2);
            return num;
        }

        /// <summary>
        /// Computes 10 * d * sqrt(Tau_Uncr / k), with k = 1100 in imperial and 7.6 otherwise. The
        /// outer Pow(..., 1) leaves the value unchanged. Example in imperial: d=0.5 and
        /// Tau_Uncr=1100 give 5.
        /// </summary>
        private double Calc_C_NA(AnchorForce anchorForce)
        {
            double result = 0;

            if (anchorForce.CurrentDesignUnit == (int)DesignUnit.Imperial)
            {
                result = System.Math.Pow(10 * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter * System.Math.Pow(anchorForce.Tau_Uncr / 1100, 0.5), 1);
            }
            else
            {
                result = System.Math.Pow(10 * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter * System.Math.Pow(anchorForce.Tau_Uncr / 7.6, 0.5), 1);
            }

            return result;
        }

        /// <summary>
        /// Returns the argument at the zero-based position edge_Critical. An index outside args
        /// throws IndexOutOfRangeException.
        /// </summary>
        private string Choose(int edge_Critical, params string[] args)
        {
            return args[edge_Critical];
        }

        /// ' <summary>
        /// ' Calculates the Blowout for the group of Anchors
        /// ' </summary>
        /// ' <returns>Returns a List with 4 members. Member 1- the ratio of the NCBG/NCB. Member 2- NCBG. Member 3- NCB.</returns>
        /// ' <remarks>Calls Calc_Nominal_Blowout, Calc_Group_Tension_Blowout, Calc_Blowout_Strength</remarks>
        private List<double> Calc_DCR_N_Blowout(double Caone, double Catwo, double Group_Spacing_Min_Edge, List<bool> Within_Edge_Index, int[,] Within_Group_Index, List<double> Within_Group_Index_Sum, AnchorForce anchorForce)
        {
            int id1 = 0, id2 = 0;
            bool groupTest;
            double groupEdgeStrength = 0, edgeStrength = 0, num7 = 0, groupStrength = 0, Nominal_Blowout = 0;

            List<double> result = new List<double>(4);
            for (int index = 0; index < 4; index++)
            {
                result.Add(0);
            }

            // Each group of within-edge anchors is counted once, at its lowest-indexed member.
            // That member's group tension and blowout strength are added to the running totals.
            for (id1 = 0; id1 < anchorForce.AnchorLocations.Count; id1++)
            {
                if (Within_Edge_Index[id1] == true)
                {
                    groupTest = false;
                    // An anchor grouped with any earlier anchor, including the one just before it,
                    // is not treated as the start of a new group.
                    for (id2 = 0; id2 < id1; id2++)
                    {
                        if (Within_Group_Index[id1, id2] == 1)
                        {
                            groupTest = true;
                        }
                    }
                    if (groupTest == false)
                    {
                        // Summing from id1 onward covers the whole group, because id1 is the
                        // group's first member.
                        groupStrength = Calc_Group_Tension_Blowout(id1, Within_Group_Index, anchorForce);
                        // Lambda is fixed at 1 here. The value depends only on Caone and
                        // anchorForce, so it is the same for every group.
                        Nominal_Blowout = Calc_Nominal_Blowout(Caone, 1, anchorForce);
                        // The row sum is the group's anchor count. It selects the single-anchor or
                        // multi-anchor blowout formula.
                        int sum = (int)Within_Group_Index_Sum[id1];
                        (groupEdgeStrength, anchorForce.IsSideFaceBlowoutEquation) = Calc_Blowout_Strength(Caone, Catwo, Nominal_Blowout, sum, Group_Spacing_Min_Edge, anchorForce);
                        // IsSideFaceBlowoutEquation is overwritten for each group, so it keeps the
                        // flag of the last group processed.
                        edgeStrength = edgeStrength + groupEdgeStrength;
                        num7 = num7 + groupStrength;
                    }
                }
            }

            // Index 0 holds total group tension divided by total blowout strength over all groups
            // at this edge. Index 3 holds the nominal blowout of a single anchor.
            result[0] = num7 / edgeStrength;
            result[1] = num7;
            result[2] = edgeStrength;
            result[3] = Nominal_Blowout;
            return result;
        }

        /// <summary>
        /// The flag is true when one of the adjusted formulas is used. More than one anchor gives
        /// Nb * (1 + s / (6 * ca1)): Nb=100, s=6, ca1=2 give 150. One anchor with ca2 &lt; 3 * ca1
        /// gives Nb * (1 + ca2/ca1) / 4: ca1=2, ca2=4 give 75. A count of zero returns (0, false).
        /// </summary>
        private (double, bool) Calc_Blowout_Strength(double Caone, double Catwo, double Nominal_Blowout, int Within_Group_Index_Sum, double Group_Spacing_Min, AnchorForce anchorForce)
        {
            double blowoutStrength = 0;
            bool flag = false;
            if (Within_Group_Index_Sum > 1)
            {
                blowoutStrength = Nominal_Blowout * (1 + Group_Spacing_Min / (6 * Caone));
                flag = true;
            }
            else if (Within_Group_Index_Sum == 1)
            {
                // When the perpendicular edge is at least three times farther than the critical
                // edge, the single anchor keeps the full nominal blowout.
                if (Catwo < 3 * Caone)
                {
                    blowoutStrength = Nominal_Blowout * (1 + Catwo / Caone) / 4;
                    flag = true;
                }
                else
                {
                    blowoutStrength = Nominal_Blowout;
                }
            }
            return (blowoutStrength, flag);
        }

        /// <summary>
        /// Computes k * ca1 * sqrt(BearingArea) * Lambda * sqrt(B_Strength), with k = 160 in
        /// imperial and 13.3 otherwise.
        /// </summary>
        private double Calc_Nominal_Blowout(double Caone, double Lambda, AnchorForce anchorForce)
        {
            double result = 0;
            if (anchorForce.CurrentDesignUnit == (int)DesignUnit.Imperial)
            {
                result = 160 * Caone * System.Math.Pow(anchorForce.BearingArea, 0.5) * Lambda * System.Math.Pow(anchorForce.B_Strength, 0.5);
            }
            else
            {
                result = 13.3 * Caone * System.Math.Pow(anchorForce.BearingArea, 0.5) * Lambda * System.Math.Pow(anchorForce.B_Strength, 0.5);
            }
            return result;
        }

        /// <summary>
        /// Sums Tensions_N of anchors marked in row Anchor_ID1 of the membership matrix, starting
        /// at the anchor itself. Its own diagonal entry is 1 when it is within the edge.
        /// </summary>
        private double Calc_Group_Tension_Blowout(int Anchor_ID1, int[,] Within_Group_Index, AnchorForce anchorForce)
        {
            double Group_Tension = 0;
            for (int id = Anchor_ID1; id < anchorForce.AnchorLocations.Count; id++)
            {
                if (Within_Group_Index[Anchor_ID1, id] == 1)
                {
                    Group_Tension = Group_Tension + anchorForce.AnchorLocations[id].Tensions_N;
                }
            }
            return Group_Tension;
        }

        /// <summary>
        /// Row sums of the membership matrix give each anchor's group size, including itself. Rows
        /// of anchors outside the edge sum to 0.
        /// </summary>
        private List<double> Calc_Within_Group_Index_Sum(int[,] Within_Group_Index, AnchorForce anchorForce)
        {
            int id1 = 0, id2 = 0;
            List<double> result = new List<double>(anchorForce.AnchorLocations.Count);
            for (int index = 0; index < anchorForce.AnchorLocations.Count; index++)
            {
                result.Add(0);
            }
            for (id1 = 0; id1 < anchorForce.AnchorLocations.Count; id1++)
            {
                result[id1] = 0;
                for (id2 = 0; id2 < anchorForce.AnchorLocations.Count; id2++)
                {
                    result[id1] = result[id1] + Within_Group_Index[id1, id2];
                }
            }
            return result;
        }

        /// <summary>
        /// Among anchors whose distance to edge Edge_ID equals Caone exactly, returns the smallest
        /// distance to the two perpendicular edges. It returns 999999 when no anchor matches.
        /// </summary>
        private double Calc_Catwo_Edge(double Caone, int Edge_ID, double[,] A_Edges, AnchorForce anchorForce)
        {
            double min = 999999, num2 = 0;
            for (int id = 0; id < anchorForce.AnchorLocations.Count; id++)
            {
                num2 = 999999;
                // The comparison is exact floating-point equality, so Caone must be a value taken
                // from A_Edges itself.
                if (A_Edges[id, Edge_ID] == Caone)
                {
                    // Columns 0 and 1 hold the XP and XM distances, and 2 and 3 hold YP and YM
                    // (see GetEdgeDistanceArray). A Y edge (ID 2 or 3) therefore looks at X-edge
                    // distances, and the reverse.
                    if (Edge_ID >= 2)
                    {
                        num2 = System.Math.Min(System.Math.Min(A_Edges[id, 0], A_Edges[id, 1]), num2);
                    }
                    else
                    {
                        num2 = System.Math.Min(System.Math.Min(A_Edges[id, 2], A_Edges[id, 3]), num2);
                    }
                    min = System.Math.Min(min, num2);
                }
            }
            return min;
        }

        /// <summary>
        /// Returns the largest span, measured along the edge, among the groups of within-edge
        /// anchors. For a Y edge (ID 2 or 3) the span is in PointX, otherwise in PointY. Example: a
        /// group at X = 1, 4 and 7 spans 6.
        /// </summary>
        private double Calc_Group_Spacing_Min_Edge(List<bool> Within_Edge_Index, int[,] Within_Group_Index, int Edge_ID, AnchorForce anchorForce)
        {
            double num3 = 0, minimum = 0, maximum = 0, group_Spacing_Min_Edge = 0;
            // The widest span among the groups of anchors within the edge is returned; anchors
            // outside the edge are skipped.
            for (int id = 0; id < anchorForce.AnchorLocations.Count; id++)
            {
                minimum = 999999;
                maximum = -999999;
                if (Within_Edge_Index[id] == true)
                {
                    for (num3 = 0; num3 < anchorForce.AnchorLocations.Count; num3++)
                    {
                        if ((Within_Edge_Index[(int)num3] == true) && (Within_Group_Index[id, (int)num3] == 1))
                        {
                            if (Edge_ID >= 2)
                            {
                                minimum = System.Math.Min(anchorForce.AnchorLocations[(int)num3].PointX, minimum);
                                maximum = System.Math.Max(anchorForce.AnchorLocations[(int)num3].PointX, maximum);
                            }
                            else
                            {
                                minimum = System.Math.Min(anchorForce.AnchorLocations[(int)num3].PointY, minimum);
                                maximum = System.Math.Max(anchorForce.AnchorLocations[(int)num3].PointY, maximum);
                            }
                        }
                    }
                    // Each within-edge anchor is in its own group through the diagonal, so max -
                    // min is never negative. A lone anchor gives 0.
                    group_Spacing_Min_Edge = System.Math.Max(group_Spacing_Min_Edge, maximum - minimum);
                }
            }
            return group_Spacing_Min_Edge;
        }

        /// <summary>
        /// Marks two within-edge anchors as grouped when their spacing along the edge is strictly
        /// less than 6 * Caone. For Y edges that spacing is A_Spacings_X, otherwise A_Spacings_Y.
        /// Rows of anchors outside the edge stay entirely 0, including the diagonal.
        /// </summary>
        private int[,] Calc_Within_Group_Index(double Caone, List<bool> Within_Edge_Index, int Edge_ID, AnchorForce anchorForce)
        {
            int id1 = 0, id2 = 0, id3;
            int[,] withinGroupIndex = new int[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            // Example: Caone=2 gives a threshold of 12, so a spacing of 10 groups two anchors and
            // a spacing of 12 does not.
            double num3 = 6 * Caone;
            for (id1 = 0; id1 < anchorForce.AnchorLocations.Count; id1++)
            {
                // The second loop also requires id2 to be within the edge, so an anchor outside
                // the edge is never marked in any row.
                if (Within_Edge_Index[id1] == true)
                {
                    for (id2 = 0; id2 < anchorForce.AnchorLocations.Count; id2++)
                    {
                        if (id1 == id2)
                        {
                            withinGroupIndex[id1, id2] = 1;
                        }
                        else
                        {
                            if (Edge_ID >= 2)
                            {
                                if ((Within_Edge_Index[id1] == true) && (Within_Edge_Index[id2] == true) && (System.Math.Abs(anchorForce.A_Spacings_X[id1, id2]) < num3))
                                {
                                    withinGroupIndex[id1, id2] = 1;
                                }
                                else
                                {
                                    withinGroupIndex[id1, id2] = 0;
                                }
                            }
                            else if ((Within_Edge_Index[id1] == true) && (Within_Edge_Index[id2] == true) && (System.Math.Abs(anchorForce.A_Spacings_Y[id1, id2]) < num3))
                            {
                                withinGroupIndex[id1, id2] = 1;
                            }
                            else
                            {
                                withinGroupIndex[id1, id2] = 0;
                            }
                        }
                    }
                }
            }

            // This single pass spreads membership to anchors linked through another anchor,
            // checking every anchor linked to each row.
            for (id1 = 0; id1 < anchorForce.AnchorLocations.Count; id1++)
            {
                for (id2 = 0; id2 < anchorForce.AnchorLocations.Count; id2++)
                {
                    if (withinGroupIndex[id1, id2] == 1)
                    {
                        for (id3 = 0; id3 < anchorForce.AnchorLocations.Count; id3++)
                        {
                            if (withinGroupIndex[id2, id3] == 1)
                            {
                                withinGroupIndex[id1, id3] = 1;
                            }
                        }
                    }
                }
            }
            return withinGroupIndex;
        }

        /// <summary>
        /// An anchor is flagged as near the edge when A_Heff exceeds 2.5 times its distance to edge
        /// Edge_ID. Example: A_Heff=10 flags a distance of 3 (7.5 &lt; 10) but not a distance of 4
        /// (10 is not &gt; 10).
        /// </summary>
        private IEnumerable<bool> Calc_Within_Edge_Index(int Edge_ID, AnchorForce anchorForce, double[,] A_Edges)
        {
            List<bool> result = new List<bool>();
            for (int index = 0; index < anchorForce.AnchorLocations.Count; index++)
            {
                result.Add(false);
            }

            for (int id = 0; id < anchorForce.AnchorLocations.Count; id++)
            {
                if (anchorForce.A_Heff > (2.5 * (A_Edges[id, Edge_ID])))
                {
                    result[id] = true;
                }
                else
                {
                    result[id] = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds an anchors x 4 matrix of edge distances, with columns XP, XM, YP and YM, from the
        /// EdgeSpacings rows. Anchors are matched by 1-based From numbers, so row i reads From == i
        /// + 1.
        /// </summary>
        private static double[,] GetEdgeDistanceArray(AnchorForce anchorForce)
        {
            double[,] array = new double[anchorForce.AnchorLocations.Count, 4];
            try
            {
                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    // ToList runs the query at once, so the lambda reads the current value of i.
                    var edgespaceFrom = anchorForce.EdgeSpacings.Where((t) => t.From == (i + 1)).ToList();

                    array[i, 0] = edgespaceFrom.Where((t) => t.To.ToString().Equals("XP")).FirstOrDefault().Spacing;
                    array[i, 1] = edgespaceFrom.Where((t) => t.To.ToString().Equals("XM")).FirstOrDefault().Spacing;
                    array[i, 2] = edgespaceFrom.Where((t) => t.To.ToString().Equals("YP")).FirstOrDefault().Spacing;
                    array[i, 3] = edgespaceFrom.Where((t) => t.To.ToString().Equals("YM")).FirstOrDefault().Spacing;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return array;
        }

        /// <summary>
        /// AnchorFamilyID 10 returns fixed values for N and V before anything else is checked.
        /// Otherwise LoadCombination.Eighteen2 selects the _C set and every other combination
        /// selects the _9 set. Any Direction other than "N" or "V" throws.
        /// </summary>
        private double Calc_PHI_General(int Category, string Direction, AnchorForce anchorForce)
        {
            if (anchorForce.SelectedAnchor.AnchorFamilyID == 10)
            {
                if (Direction == "N")
                {
                    return 0.40;
                }
                else if (Direction == "V")
                {
                    return 0.45;
                }
            }
            if (anchorForce.L_Combination.Value == (int)LoadCombination.Eighteen2)
            {
                if (Direction == "N")
                {
                    return Calc_PHI_N_General_C(anchorForce);
                }
                else if (Direction == "V")
                {
                    return Calc_PHI_V_General_C(anchorForce);
                }
            }
            else
            {
                if (Direction == "N")
                {
                    return Calc_PHI_N_General_9(anchorForce);
                }
                else if (Direction == "V")
                {
                    return Calc_PHI_V_General_9(anchorForce);
                }
            }
            throw new Exception("Invalid Operation.");
        }

        /// <summary>
        /// Chooses by R_SpacingV: 0.75 for DesignEdge and 0.7 for DesignEdgeDX1. Any other value
        /// throws.
        /// </summary>
        private double Calc_PHI_V_General_9(AnchorForce anchorForce)
        {
            if (anchorForce.R_SpacingV.Value == (int)Edge_Code_Adjusted.DesignEdge)
            {
                return 0.75;
            }
            else if (anchorForce.R_SpacingV.Value == (int)Edge_Code_Adjusted.DesignEdgeDX1)
            {
                return 0.7;
            }
            else
                throw new ArgumentException("Invalid Operation In Calc_PHI_V_General_9()");
        }

        /// <summary>
        /// Same choice as the _9 variant with higher values: 0.85 for DesignEdge and 0.75 for
        /// DesignEdgeDX1. Any other value throws.
        /// </summary>
        private double Calc_PHI_V_General_C(AnchorForce anchorForce)
        {
            if (anchorForce.R_SpacingV.Value == (int)Edge_Code_Adjusted.DesignEdge)
            {
                return 0.85;
            }
            else if (anchorForce.R_SpacingV.Value == (int)Edge_Code_Adjusted.DesignEdgeDX1)
            {
                return 0.75;
            }
            else
                throw new ArgumentException("Invalid R_SpacingN");
        }

        /// <summary>
        /// Mechanical anchors (group 1) take PsiCP from their size table. Every other group gets
        /// 1.4 in uncracked concrete and 1.0 otherwise.
        /// </summary>
        private double Calc_PSI_CP(AnchorForce anchorForce)
        {
            if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_1)
            {
                return anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.PsiCP;
            }

            if (anchorForce.SelectedState.Value == ((int)ConcreteStates.Uncracked).ToString())
            {
                return 1.4; // modification factor for uncracked concrete
            }

            return 1.0;
        }

        /// <summary>
        /// Group 1 uses the tabulated pullout scaled by (B_Strength / A_Test_Strength)^nExp, and
        /// stores the unscaled value in A_Np and the exponent in nExp. Example: B_Strength=5000,
        /// test strength 2500 and nExp=0.5 give a ratio of about 1.414.
        /// </summary>
        private double Calc_Basic_Pullout(AnchorForce anchorForce)
        {
            double phi_Basic_Pullout = 0;
            double ratio = 0;
            int testStrength = anchorForce.A_Test_Strength;
            if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_1)
            {
                anchorForce.A_Np = phi_Basic_Pullout = Calc_Basic_Pullout_Mech(anchorForce);
                ratio = Math.Pow(anchorForce.B_Strength / testStrength, anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.nExp);
                anchorForce.nExp = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.nExp;
                return phi_Basic_Pullout * ratio;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_3)
            {
                // Cast-in-place anchors (group 3) in families 20, 36, 37 or 38 use an insert-based
                // formula chosen by InsertFamilyID. Insert family 7 uses 0.9 * B_Strength *
                // DistanceCMin * A_Diameter, and insert families 1 to 3 use 8 * BearingArea *
                // B_Strength.
                if (
                    (
                     (anchorForce.SelectedAnchor.AnchorFamilyID == 20)
                     || (anchorForce.SelectedAnchor.AnchorFamilyID == 36)
                     || (anchorForce.SelectedAnchor.AnchorFamilyID == 37)
                     || (anchorForce.SelectedAnchor.AnchorFamilyID == 38)
                    )
                    && (anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.InsertFamilyID == 7)
                    )
                {
                    return (0.9 * anchorForce.B_Strength * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.DistanceCMin * anchorForce.A_Diameter);

                }
                else if (
                    (
                     (anchorForce.SelectedAnchor.AnchorFamilyID == 20)
                     || (anchorForce.SelectedAnchor.AnchorFamilyID == 36)
                     || (anchorForce.SelectedAnchor.AnchorFamilyID == 37)
                     || (anchorForce.SelectedAnchor.AnchorFamilyID == 38)
                    )
                    && (
                    (anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.InsertFamilyID == 1)
                    || (anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.InsertFamilyID == 2)
                    || (anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.InsertFamilyID == 3)
                    )
                    )
                {
                    return (8 * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.BearingArea * anchorForce.B_Strength);
                }
            }
            // Group 2, and any group 3 combination not matched above, returns 0.
            return 0;
        }

        /// <summary>
        /// The loading types f_c, c1_c, c2_c and c3_c take NpEq regardless of concrete state.
        /// Otherwise uncracked concrete uses NpUncr and any other state uses NpCr.
        /// </summary>
        private double Calc_Basic_Pullout_Mech(AnchorForce anchorForce)
        {
            if ((anchorForce.L_State.Value == (int)LoadingTypes.f_c) || (anchorForce.L_State.Value == (int)LoadingTypes.c1_c) || (anchorForce.L_State.Value == (int)LoadingTypes.c2_c) || (anchorForce.L_State.Value == (int)LoadingTypes.c3_c))
            {
                return anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpEq;
            }
            else if (anchorForce.SelectedState.Value == ((int)ConcreteStates.Uncracked).ToString())
            {
                return anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpUncr;
            }
            else
            {
                return anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpCr;
            }
        }

        /// <summary>
        /// Returns 0.75 only when L_State is one of f_c, c1_c, c2_c or c3_c and L_SeismicN is
        /// neither C2_Condition nor Unknown_Seismic_Design_Category. In every other case it returns
        /// 1.0.
        /// </summary>
        private double Calc_PHI_Seismic(AnchorForce anchorForce)
        {
            if (((anchorForce.L_State.Value == (int)LoadingTypes.f_c) || (anchorForce.L_State.Value == (int)LoadingTypes.c1_c) || (anchorForce.L_State.Value == (int)LoadingTypes.c2_c) || (anchorForce.L_State.Value == (int)LoadingTypes.c3_c)) && ((anchorForce.L_SeismicN.Value != (int)SeismicTypes.C2_Condition) && (anchorForce.L_SeismicN.Value != (int)SeismicTypes.Unknown_Seismic_Design_Category)))
            {
                return 0.75;
            }
            return 1.0;
        }

        /// <summary>
        /// Chooses by R_SpacingN. Group 3 anchors return a fixed value before category is checked;
        /// otherwise categories 1, 2 and 3 map to falling values. Any other category or spacing
        /// code throws, including category 0 from GetAnchorCategory.
        /// </summary>
        private double Calc_PHI_N_General_9(AnchorForce anchorForce)
        {
            var conditionSpacing = anchorForce.R_SpacingN.Value;
            var category = GetAnchorCategory(anchorForce);

            if (anchorForce.R_SpacingN.Value == (int)Edge_Code_Adjusted.DesignEdge)
            {
                // With DesignEdge: 0.75 for group 3, then 0.75, 0.65 and 0.55 for categories 1 to
                // 3.
                if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_3)
                {
                    return 0.75;
                }
                if (category == 1)
                {
                    return 0.75;
                }
                if (category == 2)
                {
                    return 0.65;
                }
                if (category == 3)
                {
                    return 0.55;
                }
            }
            else if (anchorForce.R_SpacingN.Value == (int)Edge_Code_Adjusted.DesignEdgeDX1)
            {
                // With DesignEdgeDX1: 0.70 for group 3, then 0.65, 0.55 and 0.45 for categories 1
                // to 3.
                if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_3)
                {
                    return 0.70;
                }
                if (category == 1)
                {
                    return 0.65;
                }
                if (category == 2)
                {
                    return 0.55;
                }
                if (category == 3)
                {
                    return 0.45;
                }
            }
            throw new ArgumentException("Invalid Operation In Calc_PHI_N_General_9()");
        }

        /// <summary>
        /// Same structure as Calc_PHI_N_General_9 with higher values. DesignEdge gives 0.85 for
        /// group 3 and 0.85, 0.75 and 0.65 for categories 1 to 3. DesignEdgeDX1 gives 0.75 for
        /// group 3 and 0.75, 0.65 and 0.55. Anything else throws.
        /// </summary>
        private double Calc_PHI_N_General_C(AnchorForce anchorForce)
        {
            var conditionSpacing = anchorForce.R_SpacingN.Value;
            var category = GetAnchorCategory(anchorForce);

            if (conditionSpacing == (int)Edge_Code_Adjusted.DesignEdge)
            {
                if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_3)
                {
                    return 0.85;
                }
                else if (category == 1)
                {
                    return 0.85;
                }
                else if (category == 2)
                {
                    return 0.75;
                }
                else if (category == 3)
                {
                    return 0.65;
                }
            }
            else if (conditionSpacing == (int)Edge_Code_Adjusted.DesignEdgeDX1)
            {
                if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_3)
                {
                    return 0.75;
                }

                if (category == 1)
                {
                    return 0.75;
                }
                if (category == 2)
                {
                    return 0.65;
                }
                if (category == 3)
                {
                    return 0.55;
                }
            }
            throw new ArgumentException("Invalid Operation In Calc_PHI_N_General_C()");
        }

        /// <summary>
        /// Reads the category from the size table that matches the anchor group. It returns 0 for
        /// other groups and for group 3 families 20, 36, 37 and 38, which have no cast-in-place
        /// anchor size category here.
        /// </summary>
        private static int GetAnchorCategory(AnchorForce anchorForce)
        {
            int category = 0;
            if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_1)
            {
                category = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Category;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_2)
            {
                category = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Category;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_3)
            {
                if (
                    (anchorForce.SelectedAnchor.AnchorFamilyID != 20)
                    && (anchorForce.SelectedAnchor.AnchorFamilyID != 36)
                    && (anchorForce.SelectedAnchor.AnchorFamilyID != 37)
                    && (anchorForce.SelectedAnchor.AnchorFamilyID != 38)
                   )
                {
                    category = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Category;
                }
            }

            return category;
        }

        /// <summary>
        /// Without supplemental reinforcement, a group 1 or 2 anchor with Camin &lt; cac in state
        /// "2" gets max(Camin/cac, 1.5 * A_Heff / cac). Every other case gets 1. Example: Camin=4,
        /// cac=10 and A_Heff=3 give max(0.4, 0.45) = 0.45.
        /// </summary>
        private double Calc_PSI_CP_N(AnchorForce anchorForce)
        {
            double cac = 0;

            if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_1)
            {
                cac = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Cac;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Codes.AnchorGroupCodes.AnchorGroup_2)
            {
                cac = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Cac;
            }

            if (anchorForce.R_Supplemental == false)
            {
                // For group 3, cac stays 0, and this group check keeps it out of the division.
                if ((anchorForce.Camin < cac) && (anchorForce.SelectedState.Value == "2") && (anchorForce.SelectedAnchor.AnchorGroupId != Codes.AnchorGroupCodes.AnchorGroup_3))
                {
                    double result1 = anchorForce.Camin / cac;
                    double result2 = 1.5 * anchorForce.A_Heff / cac;
                    return System.Math.Max(result1, result2);
                }
                else return 1;
            }
            else return 1;
        }

        /// <summary>
        /// In uncracked concrete, group 1 takes PsiCN from its size table, group 2 gets 1 and group
        /// 3 gets 1.25. Any other concrete state gets 1.
        /// </summary>
        private double Calc_PSI_CN(AnchorForce anchorForce)
        {
            if (anchorForce.SelectedState.Value == Convert.ToInt32(ConcreteStates.Uncracked).ToString())
            {
                if (anchorForce.SelectedAnchor.AnchorGroupId.Equals(Codes.AnchorGroupCodes.AnchorGroup_1))
                {
                    return anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.PsiCN;
                }
                if (anchorForce.SelectedAnchor.AnchorGroupId.Equals(Codes.AnchorGroupCodes.AnchorGroup_2))
                {
                    return 1;
                }
                if (anchorForce.SelectedAnchor.AnchorGroupId.Equals(Codes.AnchorGroupCodes.AnchorGroup_3))
                {
                    return 1.25;
                }
            }
            else
            {
                return 1;
            }
            // Reached only when the concrete is uncracked and the anchor group is none of 1, 2 or
            // 3.
            throw new InvalidOperationException("No Case matches.");
        }

        /// <summary>
        /// Below 1.5 * A_Heff_Prime, returns 0.7 + 0.3 * Camin / (1.5 * A_Heff_Prime), which rises
        /// from 0.7 at Camin=0 to 1 at the limit. Example: Camin=3 and A_Heff_Prime=4 give 0.7 +
        /// 0.3 * 0.5 = 0.85. At or beyond the limit the factor is 1.
        /// </summary>
        private double Calc_PSI_EDN(double A_Heff_Prime, AnchorForce anchorForce)
        {
            double camin = anchorForce.Camin;
            if (camin < (1.5 * A_Heff_Prime))
                return 0.7 + 0.3 * camin / (1.5 * A_Heff_Prime);
            return 1;

        }
    }
}

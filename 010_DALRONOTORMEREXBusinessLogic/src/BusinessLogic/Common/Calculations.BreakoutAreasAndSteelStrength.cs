/*
 * Computes concrete breakout and steel tension quantities for an anchor layout held in an
 * AnchorForce: union areas of projected breakout rectangles, a modified embedment depth, an
 * eccentricity factor, a basic breakout strength and a steel tension capacity with its demand
 * ratio. Calc_Heff_Prime drives a chain of helpers. Calc_Edge_Count builds a per-anchor edge
 * table, Calc_Within_G groups anchors from it, and Check_IsMultiEdge tests the groups; the group
 * spacing and edge-distance maxima then bound the depth. DCR_Tension_Steel picks between a
 * tension-property path and a bolt or insert path, each built from Calc_Effective_Area,
 * Calc_Ultimate_Strength, Calc_Nominal_Steel and Calc_PHI_Steel, and writes its results back onto
 * the same AnchorForce. Layout, edge, material and anchor data come from anchorForce, while
 * Calc_Ultimate_Strength reads the design unit from Globals.Default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared;
using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using System.Xml.XPath;
using DALRONO.TORMEREX.Logging;
using Anchor = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Anchor;
using devDept.Geometry;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;
using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorFamily;
using BaseMaterialType = DALRONO.TORMEREX.BusinessLogic.Codes.BaseMaterialType;
using AnchorType = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorType;
using ConnectionStyle = DALRONO.TORMEREX.BusinessLogic.Codes.ConnectionStyle;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {   /// <summary>
        /// ECCENTRICITY
        /// </summary>
        /// <param name="A_Heff_Prime">ANCHOR EFFECTIVE EMBEDMENT: HEFFPRIME</param>
        /// <param name="anchorForce">ANCHOR OBJECT</param>
        /// <returns>PSI ECN</returns>
        private double Calc_PSI_ECN(double A_Heff_Prime, AnchorForce anchorForce)
        {
            // Compares, on each axis, the tension-weighted centroid of the anchors in tension with
            // their plain average position, and turns the gap into a reduction factor. Anchors
            // with zero or negative Tensions_N add nothing to either centroid. Example: anchors at
            // x = 0 and x = 6 with tensions 3 and 1 give a weighted centroid of 6/4 = 1.5 and a
            // plain average of 3.
            double CenterSum_X = 0.0;
            double CenterSum_Y = 0.0;

            double TensionSum = 0.0;
            double Desired_C_Avg_X = 0.0;

            double X_Sum = 0.0;
            double Y_Sum = 0.0;

            double C_Avg_X = 0.0;
            double C_Avg_Y = 0.0;
            double PSI_ECN_X = 0.0;
            double PSI_ECN_Y = 0.0;

            double C_AVG_Difference_X = 0.0;
            double C_AVG_Difference_Y = 0.0;

            // tens keeps every anchor's tension in list order, so tens[AL] lines up with
            // AnchorLocations[AL] even for anchors that are skipped.
            List<double> tens = new List<double>();

            TensionSum = 0.0;
            CenterSum_X = 0.0;
            CenterSum_Y = 0.0;
            Desired_C_Avg_X = 0.0;
            X_Sum = 0.0;

            for (int AL = 0; AL <= anchorForce.AnchorLocations.Count - 1; AL++)
            {
                tens.Add(anchorForce.AnchorLocations[AL].Tensions_N);
                if (tens[AL] > 0)
                {
                    TensionSum = TensionSum + tens[AL];
                    CenterSum_X = CenterSum_X + tens[AL] * anchorForce.AnchorLocations[AL].PointX;
                    CenterSum_Y = CenterSum_Y + tens[AL] * anchorForce.AnchorLocations[AL].PointY;
                    X_Sum = X_Sum + anchorForce.AnchorLocations[AL].PointX;
                    Y_Sum = Y_Sum + anchorForce.AnchorLocations[AL].PointY;
                    // Counts the anchors in tension; this count divides both X_Sum and Y_Sum to
                    // give the plain averages.
                    Desired_C_Avg_X++;
                }
            }

            C_Avg_X = CenterSum_X / TensionSum;
            C_Avg_Y = CenterSum_Y / TensionSum;
            C_AVG_Difference_X = X_Sum / Convert.ToDouble(Desired_C_Avg_X);
            C_AVG_Difference_Y = Y_Sum / Convert.ToDouble(Desired_C_Avg_X);
            // The eccentricity per axis is the absolute gap between the two centroids. The factor
            // below is 1 / (1 + 2e / (3·A_Heff_Prime)), capped at 1. With the example's e = 1.5
            // and A_Heff_Prime = 3, the X factor is 1 / (1 + 3/9) = 0.75.
            double C_AVG_Abs_Diff_X = Math.Abs(C_Avg_X - C_AVG_Difference_X);
            double C_AVG_Abs_Diff_Y = Math.Abs(C_Avg_Y - C_AVG_Difference_Y);

            //PSI ecn,N 
            PSI_ECN_X = Math.Min(1.0 / (1.0 + 2.0 * C_AVG_Abs_Diff_X / (3.0 * A_Heff_Prime)), 1.0);
            // The Y factor has the same form, and the method returns the product of both axis
            // factors; a zero Y eccentricity gives 1, so the example returns 0.75.
            PSI_ECN_Y = Math.Min(1.0 / (1.0 + 2.0 * C_AVG_Abs_Diff_Y / (3.0 * A_Heff_Prime)), 1.0);
             
            //Eccentricity Calculation
            return PSI_ECN_X * PSI_ECN_Y;
        }
        /// <summary>
        /// cracked or uncracked concrete
        /// </summary>
        /// <param name="Kc">CONCRETE PREFORMANCE</param>
        /// <param name="Lambda_A">LIGHTNESS OF CONCRETE</param>
        /// <param name="Hef_Prime">EFFECTIVE EMEDMENT</param>
        /// <param name="anchorForce">ANCHOR OBJECT</param>
        /// <returns></returns>
        private double Calc_Nb(double Kc, double Lambda_A, double Hef_Prime, AnchorForce anchorForce)
        {
            // Returns Lambda_A · √B_Strength times the embedment raised to a power. Kc and
            // exponent 1.5 are used in general. Undercut anchors with Hef_Prime from 11 to 25
            // inclusive instead use a unit-dependent coefficient and exponent 5/3.
            double Coefficient = 0.0;
            double Nb = 0.0;

            // Any design unit other than US, Metric included, takes the 3.9 coefficient.
            if (anchorForce.CurrentDesignUnit == (int)GlobalEnum.US)
                Coefficient = 16.0;
            else
                Coefficient = 3.9;

            // Example of the general branch: Kc = 24, Lambda_A = 1, B_Strength = 4000 and
            // Hef_Prime = 4 give 24 × 63.25 × 8 ≈ 12,143.
            if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Undercut && Hef_Prime >= 11.0 && Hef_Prime <= 25.0)
                Nb = Coefficient * Lambda_A * Math.Sqrt(anchorForce.B_Strength) * Math.Pow(Hef_Prime, (5.0 / 3.0));
            else
                Nb = Kc * Lambda_A * Math.Sqrt(anchorForce.B_Strength) * Math.Pow(Hef_Prime, 1.5);

            // Metric results are divided by 1000; US and any other unit value are returned
            // unscaled.
            if (anchorForce.CurrentDesignUnit == (int)GlobalEnum.Metric)
                return Nb / 1000.0;
            else 
                return Nb;
        }
        /// <summary>
        /// CONCRETE PREFORMANCE
        /// </summary>
        /// <param name="anchorForce">ANCHOR OBJECT</param>
        /// <returns></returns>
        private double Calc_Kc(AnchorForce anchorForce)
        {
            //FIND CONCRETE PERFORMANCE 

            double Kc = 0.0;
            //3 = Undercut
            if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Undercut)
                Kc = 24.0;
            else if (anchorForce.SelectedState.Value == "2")
            {
                //1 = Mechanical Anchors
                if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                    Kc = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kuncr;
                //2 = Adhesive Anchors
                else if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                    Kc = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KcUncracked;
            }
            else
            {
                //1 = Mechanical Anchors
                if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                    Kc = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kcr;
                //2 = Adhesive Anchors
                else if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                    Kc = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KcCracked;
            }
            // Kc is 24 for undercut anchors whatever the state. Otherwise, state value "2" selects
            // the uncracked property and any other state the cracked one, read from the mechanical
            // size data or the adhesive insert data. Anchor groups other than mechanical, adhesive
            // and undercut leave Kc at 0.
            return Kc;
        }
        /// <summary>
        /// ANCHOR CONCRETE BREAKOUT AREA
        /// </summary>
        /// <param name="Heff_Prime">EFFECTIVE EMEDMENT</param>
        /// <returns>CONCRETE BREAKOUT AREA</returns>
        private double Area_Anco(double Heff_Prime)
        {
            // 9·Heff'² is the area of a square of side 3·Heff'; for Heff_Prime = 4 that is 144.
            return 9.0 * Math.Pow(Heff_Prime,  2.0);
        }
        /// <summary>
        /// ANCHOR DECK AREA
        /// </summary>
        /// <param name="anchorForce">ANCHOR OBJECT</param>
        /// <returns>DECK AREA</returns>
        private double Area_Anc_Deck(AnchorForce anchorForce)
        {
            // Both branches use the unmodified A_Heff, not a prime value.
            double FluteWidth = 0.0;
            double maxFluteWidth = 0.0;
            double minFluteWidth = 0.0;

            // Location value 5 takes a reduced rectangle. Its length is 3·A_Heff and its width is
            // the sum of two sides, each capped at 1.5·A_Heff, one by 0.75 and one by 0.25 of
            // FluteWidthLower. Example: A_Heff = 4 and FluteWidthLower = 8 give 12 × (6 + 2) = 96,
            // against 9 × 16 = 144 in the other branch.
            if (anchorForce.SelectedLocation.Value == 5)
            {
                FluteWidth = 3.0 * anchorForce.A_Heff;
                maxFluteWidth = Math.Min(1.5 * anchorForce.A_Heff, 0.75 * anchorForce.SelectedBaseMaterialFormType.FluteWidthLower);
                minFluteWidth = Math.Min(1.5 * anchorForce.A_Heff, 0.25 * anchorForce.SelectedBaseMaterialFormType.FluteWidthLower);

                return FluteWidth * (maxFluteWidth + minFluteWidth);
            }
            else
                return 9.0 * Math.Pow(anchorForce.A_Heff, 2.0);
        }
        /// <summary>
        /// ANCHOR CONCRETE BREAKOUT AREA
        /// </summary>
        /// <param name="anchorForce">ANCHOR OBJECT</param>
        /// <param name="Offset_Distance">OFFSET DISTANCE</param>
        /// <param name="pryoutCheck">PRYOUT CHECK</param>
        /// <returns>AREA</returns>
        public double Area_Anc(AnchorForce anchorForce, double Offset_Distance, bool pryoutCheck)
        {
            // Returns the area of the union of per-anchor rectangles, each reaching
            // Offset_Distance from its anchor on every side and clipped to the concrete edges. The
            // union is found by cutting the plane into a grid at every distinct rectangle X and Y.
            // Each grid cell whose centre lies inside at least one rectangle is added, so
            // overlapping regions are counted once.
            int i = 0, k = 0;
            int l = 0, m = 0;

            double X1 = 0.0;
            double X2 = 0.0;
            double Y1 = 0.0;
            double Y2 = 0.0;
            double sum = 0.0;
            double X = 0.0;
            double Y = 0.0;
            int counterMove = 0;
            int count_Y = 0;

            double Dis_X = 0.0;
            double Dis_Y = 0.0;

            double C_X = 0.0;
            double C_Y = 0.0;

            int a_X = anchorForce.AnchorLocations.Count;

            // pp holds four corners per included anchor, always in the order (X1,Y1), (X1,Y2),
            // (X2,Y2), (X2,Y1); the inside test below depends on that order.
            List<point> pp = new List<point>(a_X * 4);

            double ConEdgeXM = anchorForce.Con_Edge_XM;
            double ConEdgeXP = anchorForce.Con_Edge_XP;
            double ConEdgeYM = anchorForce.Con_Edge_YM;
            double ConEdgeYP = anchorForce.Con_Edge_YP;
           
            for (i = 0; i < a_X; i++)
            {
                // X1 and Y1 are the upper bounds, clipped by the plus edges; X2 and Y2 are the
                // lower bounds, clipped by the minus edges.
                X1 = Math.Min(ConEdgeXP, anchorForce.AnchorLocations[i].PointX + Offset_Distance);
                X2 = Math.Max(ConEdgeXM, anchorForce.AnchorLocations[i].PointX - Offset_Distance);
                Y1 = Math.Min(ConEdgeYP, anchorForce.AnchorLocations[i].PointY + Offset_Distance);
                Y2 = Math.Max(ConEdgeYM, anchorForce.AnchorLocations[i].PointY - Offset_Distance);

                // Only anchors in tension contribute, unless pryoutCheck includes every anchor.
                // The non-short-circuit | evaluates both sides, which has no side effect here.
                if (anchorForce.AnchorLocations[i].Tensions_N > 0.0 | pryoutCheck)
                {
                    pp.Add(new point { pointX = X1, pointY = Y1 });
                    pp.Add(new point { pointX = X1, pointY = Y2 });
                    pp.Add(new point { pointX = X2, pointY = Y2 });
                    pp.Add(new point { pointX = X2, pointY = Y1 });
                }
            }

            // Sorted distinct coordinates are the grid lines; n distinct X values give n − 1
            // columns.
            List<double> uniqueXs = pp.OrderBy(x => x.pointX).Select(x => x.pointX).Distinct().ToList();
            List<double> uniqueYs = pp.OrderBy(y => y.pointY).Select(y => y.pointY).Distinct().ToList();
            int j_x = uniqueXs.Count;
            int j_y = uniqueYs.Count;
            try
            {
                for (m = 0; m < j_x - 1; m++)
                {


                    X = uniqueXs[m];
                    // Each cell is tested at its centre, so a cell that borders a rectangle is
                    // never mistaken for one inside it.
                    Dis_X = Math.Abs(uniqueXs[m + 1] - X);
                    C_X = X + Dis_X / 2.0;

                    for (l = 0; l < j_y - 1; l++)
                    {
                        

                        Y = uniqueYs[l];
                        Dis_Y = Math.Abs(uniqueYs[l + 1] - Y);
                        C_Y = Y + Dis_Y / 2.0;

                        for (k = 0; k < a_X; k++)
                        {
                            
                            // counterMove indexes corner 4k, (X1,Y1), the upper corner of
                            // rectangle k, and count_Y indexes corner 4k + 2, (X2,Y2), its lower
                            // corner. pp only holds included anchors, so k counts rectangles
                            // rather than anchor positions, and the loop stops once k runs past
                            // them.
                            counterMove = ((4 * k) + 1) - 1;
                            count_Y = ((4 * k) + 3) - 1;
                               

                            if (counterMove >= pp.Count()|| count_Y >=pp.Count())
                                break;

                            // Comparisons are strict, so a centre on a border is outside that
                            // rectangle; the break after a hit adds each cell at most once.
                            // Example: anchors at x = 0 and x = 4, offset 3, edges far away, give
                            // X ranges [-3,3] and [1,7] and Y range [-3,3]. Grid X lines are −3,
                            // 1, 3, 7, and the cells add 4×6 + 2×6 + 4×6 = 60, not the 72 of a
                            // plain sum.
                            if (C_Y < pp[counterMove].pointY && C_Y > pp[count_Y].pointY &&
                                C_X < pp[counterMove].pointX && C_X > pp[count_Y].pointX)
                            {
                                sum = sum + (Math.Abs(Dis_Y) * Math.Abs(Dis_X));
                                break;
                            }
                                
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception is logged and the area summed so far is returned instead of being
                // rethrown.
                Log.WriteLog(exception.Message, LogType.Error);
            }
            return sum;
        }

        /// <summary>
        /// MODIFIED EFFECTIVE EMBEDMENT
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns>MODIFIED EFFECTIVE EMBEDMENT</returns>
        private double Calc_Heff_Prime(AnchorForce anchorForce)
        {
            // Returns A_Heff unchanged for the ICC_ESR preset and for layouts that are not
            // multi-edge. Otherwise it uses Cmax/1.5, or the larger of that and Spacing_Max/3 when
            // the largest group spacing is under 3·A_Heff, never above A_Heff.
            bool[,] Within_G;
            double[,] Edge_Index;
            double[,] Spacings_XY;
            double Cmax;
            double Spacing_Max;

            if (anchorForce.SelectedDesignPreset == DesignPresets.ICC_ESR)
            {
                return anchorForce.A_Heff;
            }
            // The edge table is built even for a single anchor, since Check_IsMultiEdge reads its
            // counts.
            Edge_Index = Calc_Edge_Count(anchorForce);

            if (anchorForce.AnchorLocations.Count == 1)
            {
                // A single anchor gets a 1×1 grouping with itself instead of the pair search.
                Within_G = new bool[1,1];
                Within_G[0, 0] = true;
            }
            else
            {
                // Two anchors join one group when their larger axis spacing is below 3·A_Heff.
                Within_G = Calc_Within_G(Edge_Index, 3.0 * anchorForce.A_Heff, anchorForce);
            }

            if (Check_IsMultiEdge( Within_G, Edge_Index,anchorForce))
            {
                Cmax = Calc_Group_Cmaximum(Edge_Index,anchorForce);
                Spacings_XY = Calc_Group_Spacings( Within_G,anchorForce);
                Spacing_Max = Calc_Group_Spacing_Max( Spacings_XY,anchorForce);
                // Example: A_Heff = 10, Cmax = 6 and Spacing_Max = 12 give min(max(4, 4), 10) = 4.
                // With Cmax = 9 and Spacing_Max = 30, which equals 3·A_Heff, the else branch gives
                // min(6, 10) = 6.
                if (Spacing_Max < 3.0 * anchorForce.A_Heff)
                {
                    return Math.Min(Math.Max(Cmax / 1.5, Spacing_Max / 3.0), anchorForce.A_Heff);
                }
                else
                {
                    return Math.Min(Cmax / 1.5, anchorForce.A_Heff);
                }
           
            }
            else
            {
                return anchorForce.A_Heff;
            }
        }

        /// <summary>
        /// For each anchor i, finds the smallest positive X spacing and the smallest positive Y
        /// spacing to any later anchor j &gt; i in its group, in columns 0 and 1. Zero spacings are
        /// skipped, so anchors aligned on one axis give no zero minimum. The 999999 start value
        /// marks "none found" and is turned into 0, so the last anchor and anchors without later
        /// group mates get 0, 0. Errors are logged and rethrown.
        /// </summary>
        private double[,] Calc_Group_Spacings(bool[,] Within_G, AnchorForce anchorForce)
        {
            try
            {
                int i;
                int j;
                double[,] test = new double[anchorForce.AnchorLocations.Count, 2];
                for (i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    test[i,0] = 999999.0;
                    test[i,1] = 999999.0;
                    for (j = i + 1; j < anchorForce.AnchorLocations.Count; j++)
                    {
                        if (Within_G[i, j])
                        {
                            if (anchorForce.A_Spacings_X[i, j] > 0.0)
                            {
                                test[i, 0] = Math.Min(test[i, 0], anchorForce.A_Spacings_X[i, j]);
                            }

                            if (anchorForce.A_Spacings_Y[i, j] > 0.0)
                            {
                                test[i, 1] = Math.Min(test[i, 1], anchorForce.A_Spacings_Y[i, j]);
                            }
                        }
                    }

                    if (test[i, 0] == 999999.0)
                    {
                        test[i, 0] = 0.0;
                    }

                    if (test[i, 1] == 999999.0)
                    {
                        test[i, 1] = 0.0;
                    }
                }
                return test;
            }
            catch (Exception ex)
            {
                Log.WriteLog("Exception in Calc_Group_Spacings(): " + ex.Message, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Returns the largest entry across both columns of Spacings_XY, with 0 as the floor. The
        /// row count comes from the anchor count, so the array needs at least that many rows.
        /// </summary>
        private double Calc_Group_Spacing_Max(double[,] Spacings_XY,AnchorForce anchorForce)
        {
            int i=0;
            double max_x;
            double max_y;

            max_x = 0.0;
            max_y = 0.0;

            i = 0;
            for (i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                max_x = Math.Max(max_x, Spacings_XY[i, 0]);
                max_y = Math.Max(max_y, Spacings_XY[i, 1]);
            }

            return Math.Max(max_x, max_y);
        }
        /// <summary>
        /// Returns the largest column-4 entry of Edge_Index, the edge distances that matched their
        /// B_C values, or 0 when none is positive; anchorForce is not read.
        /// </summary>
        private double Calc_Group_Cmaximum(double[,] Edge_Index, AnchorForce anchorForce)
        {
            try
            {
                int i = 0;
                double max;

                max = 0.0;
                for (i = 0; i <= Edge_Index.GetUpperBound(0); i++)
                {
                    max = Math.Max(max, Edge_Index[i, 4]);
                }

                return max;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true as soon as one edge-touching anchor i, together with the later anchors j ≥
        /// i in its group, touches at least three of the four edges. Each edge's flag sum is capped
        /// at 1, so several anchors near the same edge count it once. Example: anchor i near XM and
        /// YM plus a group mate near XP sums to 1 + 1 + 1 + 0 = 3, which is multi-edge.
        /// </summary>
        private bool Check_IsMultiEdge(bool[,] Within_G, double[,] Edge_Index, AnchorForce anchorForce)
        {
            int i;
            int j;
            List<double> cw_Sum = new List<double>(4);
            cw_Sum.Add(0.0);
            cw_Sum.Add(0.0);
            cw_Sum.Add(0.0);
            cw_Sum.Add(0.0);

            i = 0;
            for (i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                if (Edge_Index[i, 5] >= 1.0)
                {
                    // The sums are reset for each candidate anchor, so each group is judged on its
                    // own.
                    cw_Sum[0] = 0.0;
                    cw_Sum[1] = 0.0;
                    cw_Sum[2] = 0.0;
                    cw_Sum[3] = 0.0;

                    j = i;
                    for (; j < anchorForce.AnchorLocations.Count; j++)
                    {
                        if (Within_G[i, j])
                        {
                            cw_Sum[0] = cw_Sum[0] + Edge_Index[j, 0];
                            cw_Sum[1] = cw_Sum[1] + Edge_Index[j, 1];
                            cw_Sum[2] = cw_Sum[2] + Edge_Index[j, 2];
                            cw_Sum[3] = cw_Sum[3] + Edge_Index[j, 3];
                        }
                    }

                    if (cw_Sum[0] > 1.0)
                    {
                        cw_Sum[0] = 1.0;
                    }

                    if (cw_Sum[1] > 1.0)
                    {
                        cw_Sum[1] = 1.0;
                    }

                    if (cw_Sum[2] > 1.0)
                    {
                        cw_Sum[2] = 1.0;
                    }

                    if (cw_Sum[3] > 1.0)
                    {
                        cw_Sum[3] = 1.0;
                    }

                    if (cw_Sum[0] > 1.0)
                    {
                        cw_Sum[0] = 1.0;
                    }

                    if (cw_Sum[1] > 1.0)
                    {
                        cw_Sum[1] = 1.0;
                    }

                    if (cw_Sum[2] > 1.0)
                    {
                        cw_Sum[2] = 1.0;
                    }

                    if (cw_Sum[3] > 1.0)
                    {
                        cw_Sum[3] = 1.0;
                    }

                    if ((cw_Sum[0] + cw_Sum[1] + cw_Sum[2] + cw_Sum[3]) >= 3.0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Builds an anchor-by-anchor grouping matrix. Every anchor is grouped with itself, and a
        /// pair i &lt; j is linked when both anchors touch at least one edge and their larger axis
        /// spacing is below Spacing_Max. A second pass spreads links: whenever i is linked to j,
        /// every anchor linked to j is linked to i, so links 0–1 and 1–2 also link 0 to 2.
        /// </summary>
        private bool[,] Calc_Within_G(double[,] Edge_Index, double Spacing_Max, AnchorForce anchorForce)
        {
            int i=0;
            int j;
            int k;

            bool[,] test = new bool[anchorForce.AnchorLocations.Count,anchorForce.AnchorLocations.Count];
            i = 0;
            for (i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                // The diagonal is set for every anchor, those near no edge included, so each
                // anchor is at least its own group.
                test[i, i] = true;
            }

            i = 0;
            for (i = 0; i < anchorForce.AnchorLocations.Count - 1; i++)
            {
                // Rows of anchors near no edge keep only their diagonal entry, and links are
                // stored only above the diagonal (j > i).
                if (Edge_Index[i, 5] >= 1.0)
                {
                    j = i + 1;
                    for (; j < anchorForce.AnchorLocations.Count; j++)
                    {
                        if (Edge_Index[j, 5] >= 1.0 && Math.Max(anchorForce.A_Spacings_X[i, j], anchorForce.A_Spacings_Y[i, j]) < Spacing_Max)
                        {
                            test[i, j] = true;
                        }
                        else
                        {
                            test[i, j] = false;
                        }
                    }
                }
            }
            i = 0;
            // Rows are taken in ascending order, the last row is skipped, and the links of row j
            // are copied into row i.
            for (i = 0; i < anchorForce.AnchorLocations.Count - 1; i++)
            {
                j = 0;
                for (j = 0; j < anchorForce.AnchorLocations.Count; j++)
                {
                    if (test[i, j])
                    {
                        k = 0;
                        for (k = 0; k < anchorForce.AnchorLocations.Count; k++)
                        {
                            if (test[j, k])
                            {
                                test[i, k] = true;
                            }
                        }
                    }
                }
            }

            return test;
        }
        /// <summary>
        /// Method to calculate Concrete Edge Count      
        /// </summary>
        /// <param name="anchorForce">ANCHOR OBJECT</param>
        /// <returns></returns>
        private double[,] Calc_Edge_Count(AnchorForce anchorForce)
        {
            // Builds one row per anchor with six columns. Columns 0 to 3 flag edges closer than
            // 1.5·A_Heff on the minus-X, minus-Y, plus-X and plus-Y sides. Column 4 keeps the
            // largest such edge distance that exactly equals its B_C value, and column 5 counts
            // the flagged edges. Anchors not in tension keep an all-zero row.
            double Breakout_Projection = 1.5 * anchorForce.A_Heff;
            int AnCount = 0;
            double[,] Edge_Index = new double[anchorForce.AnchorLocations.Count, 6];
            List<double> Con_Edge = new List<double>(4);
            Con_Edge.Add( anchorForce.Con_Edge_XM);
            Con_Edge.Add( anchorForce.Con_Edge_XP);
            Con_Edge.Add( anchorForce.Con_Edge_YM);
            Con_Edge.Add( anchorForce.Con_Edge_YP);

            List<double> Con_Edge_Org = new List<double>(4);

            Con_Edge_Org.Add( anchorForce.Con_Edge_XM);
            Con_Edge_Org.Add( anchorForce.Con_Edge_YM);
            Con_Edge_Org.Add( anchorForce.Con_Edge_XP);
            Con_Edge_Org.Add( anchorForce.Con_Edge_YP);

            // B_C is ordered XM, YM, XP, YP, like the flag columns, while Con_Edge is ordered XM,
            // XP, YM, YP; the checks below pair their indices to match.
            List<double> B_C = new List<double>(4);
            B_C.Add( anchorForce.B_Cxm);
            B_C.Add( anchorForce.B_Cym);
            B_C.Add( anchorForce.B_Cxp);
            B_C.Add( anchorForce.B_Cyp);

            AnCount = 0;
            for (AnCount = 0; AnCount < anchorForce.AnchorLocations.Count; AnCount++)
            {
                if (anchorForce.AnchorLocations[AnCount].Tensions_N > 0.0)
                {
                    Edge_Index[AnCount, 4] = 0.0;
                    Edge_Index[AnCount, 5] = 0.0;

                    // Example: A_Heff = 4 gives a projection of 6. An anchor at x = 5 with the
                    // minus-X edge at 0 has 0 > 5 − 6, so column 0 is set and the count rises to
                    // 1. Column 4 takes the distance 5 only if B_Cxm is exactly 5, since the test
                    // is exact floating-point equality.
                    if (Con_Edge[0] > anchorForce.AnchorLocations[AnCount].PointX - Breakout_Projection)
                    {
                        if (anchorForce.AnchorLocations[AnCount].PointX - Con_Edge[0] == B_C[0])
                        {
                            Edge_Index[AnCount, 4] = Math.Max(Edge_Index[AnCount, 4], (anchorForce.AnchorLocations[AnCount].PointX - Con_Edge[0]));
                        }

                        Edge_Index[AnCount, 0] = 1.0;
                        Edge_Index[AnCount, 5] = Edge_Index[AnCount, 5] + 1.0;
                    }

                    if (Con_Edge[2] > anchorForce.AnchorLocations[AnCount].PointY - Breakout_Projection)
                    {
                        if (anchorForce.AnchorLocations[AnCount].PointY - Con_Edge[2] == B_C[1])
                        {
                            Edge_Index[AnCount, 4] = Math.Max(Edge_Index[AnCount, 4], (anchorForce.AnchorLocations[AnCount].PointY - Con_Edge[2]));
                        }

                        Edge_Index[AnCount, 1] = 1.0;
                        Edge_Index[AnCount, 5] = Edge_Index[AnCount, 5] + 1.0;
                    }

                    if (Con_Edge[1] < anchorForce.AnchorLocations[AnCount].PointX + Breakout_Projection)
                    {
                        if (Con_Edge[1] - anchorForce.AnchorLocations[AnCount].PointX == B_C[2])
                        {
                            Edge_Index[AnCount, 4] = Math.Max(Edge_Index[AnCount, 4], (Con_Edge[1] - anchorForce.AnchorLocations[AnCount].PointX));
                        }

                        Edge_Index[AnCount, 2] = 1.0;
                        Edge_Index[AnCount, 5] = Edge_Index[AnCount, 5] + 1.0;
                    }

                    if (Con_Edge[3] < anchorForce.AnchorLocations[AnCount].PointY + Breakout_Projection)
                    {
                        if (Con_Edge[3] - anchorForce.AnchorLocations[AnCount].PointY == B_C[3])
                        {
                            Edge_Index[AnCount, 4] = Math.Max(Edge_Index[AnCount, 4], (Con_Edge[3] - anchorForce.AnchorLocations[AnCount].PointY));
                        }

                        Edge_Index[AnCount, 3] = 1.0;
                        Edge_Index[AnCount, 5] = Edge_Index[AnCount, 5] + 1.0;
                    }
                }
            }

            return Edge_Index;
        }

        /// <summary>
        /// STEEL ANCHOR Flag
        /// </summary>
        /// <param name="anchorForce">ARANGE ANCHOR FORCE</param>
        /// <returns></returns>
        public AnchorForce DCR_Tension_Steel(AnchorForce anchorForce)
        {
            try
            {
                // Builds up to two steel tension capacities: one from the anchor's tension
                // properties (Ac,N) and one from its bolt or insert properties (Ac,V). When both
                // exist, the lower one is kept. Stores the ratio Demand_Steel_N / capacity and the
                // chosen nominal strength, PHI, capacity, Ase, Fya and Futa on anchorForce, then
                // returns the same instance.
                double Ac_N_Nominal = 0.0;
                double Ac_N_PHI = 0.0;
                double Ac_N_Capacity = 0.0;
                double Ac_V_Nominal = 0.0;
                double Ac_V_PHI = 0.0;
                double Ac_V_Capacity = 0.0;

                double N_F_Nominal = 0.0;
                double N_F_PHI = 0.0;
                double N_F_Capacity = 0.0;
                double N_F_Ase = 0.0;
                double N_F_Fya = 0.0;
                double N_F_Futa = 0.0;

                bool Ac_N_Switch = false;
                // N_Ductile comes from the anchor itself, while V_Ductile comes from the negated
                // IsBrittle flag of the bolt or insert data.
                bool N_Ductile = anchorForce.SelectedAnchor.IsDuctile;
                bool V_Ductile = false;
                bool Ac_V_Switch = false;
                double N_Ase = 0.0;
                double N_Fya = 0.0;
                double N_Futa = 0.0;
                double N_Nsa = 0.0;
                double N_Diameter = 0.0;

                double V_Nominal_Steel = 0.0;
                double V_Ase = 0.0;
                double V_Fya = 0.0;
                double V_Futa = 0.0;
                double V_Diameter = 0.0;
                int N_Threads = 0;      // Threads per Inch
                int V_Threads = 0;      // Threads per Inch
               
                // Mechanical Anchor Calc. For Ac,N
                if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                {

                    // Mechanical anchors take Nsa, AseN, FutaN and the thread count from size
                    // data; N_Fya is not read, so it stays 0 in this path.
                    N_Nsa = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Nsa;



                    N_Ase = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AseN;
                    N_Futa = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FutaN;
                    N_Threads = (int)anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.ThreadsPerInch;
                    N_Diameter = anchorForce.SelectedAnchorSize.AnchorDiameter;

                    Ac_N_Switch = true;
                }
                else if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                {
                    // Adhesive anchors leave Ac_N_Switch false and take no Ac,N capacity.
                    N_Nsa = 0.0;

                    N_Ase = 0.0;
                    N_Fya = 0.0;
                    N_Futa = 0.0;
                    N_Diameter = anchorForce.SelectedAnchorSize.AnchorDiameter;

                    Ac_N_Switch = false;
                }
                else if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Undercut)
                {
                    // For these undercut families the Ac,N path is skipped and the diameter comes
                    // from the cast-in-place bolt insert data. Other undercut anchors read
                    // cast-in-place size data much as the mechanical path does.
                    if (anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.CHWID || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.SPHD
                        || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.SPIHD || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.SPIHDKC2)
                    {
                        N_Nsa = 0.0;

                        N_Ase = 0.0;
                        N_Fya = 0.0;
                        N_Futa = 0.0;
                        N_Diameter = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                        Ac_N_Switch = false;
                    }
                    else
                    {
                        N_Nsa = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Nsa;
                        N_Ase = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AseN;
                        N_Futa = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FutaN;
                        N_Threads = (int)anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.ThreadsPerInch;
                        N_Diameter = anchorForce.SelectedAnchorSize.AnchorDiameter;
                        Ac_N_Switch = true;
                    }
                }

                if (Ac_N_Switch)
                {
                    // A missing Ase is derived from the diameter and thread count, and Futa is
                    // capped; with N_Fya at 0 the cap is the smaller of the unit limit and Futa. A
                    // positive N_Nsa is used directly as the nominal strength.
                    N_Ase = Calc_Effective_Area(N_Ase, N_Diameter, N_Threads);
                    N_Futa = Calc_Ultimate_Strength(N_Futa, N_Fya);

                    Ac_N_Nominal = Calc_Nominal_Steel(N_Nsa, N_Ase, N_Fya, N_Futa, N_Diameter, N_Threads);
                    Ac_N_PHI = Calc_PHI_Steel(N_Ductile, "N", anchorForce);
                    Ac_N_Capacity = Ac_N_Nominal * Ac_N_PHI;
                }

                // Mechanical Anchor Calc. For AVc
                if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical)
                {
                    // Mechanical anchors feed the Ac,V path only for the Bolt connection style;
                    // adhesive anchors always feed it.
                    if (anchorForce.SelectedAnchorSize.ConnectionStyleID == (int)ConnectionStyle.Bolt)
                    {
                        Ac_V_Switch = true;
                        V_Ductile = !anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsBrittle;
                        V_Nominal_Steel = 0.0;

                        V_Ase = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EffectiveSteelArea;
                        V_Fya = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialYield;
                        V_Futa = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialUltimate;
                        V_Threads = (int)anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.ThreadsPerInch;
                        V_Diameter = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NominalDiameter;
                    }
                }
                else if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive)
                {
                    Ac_V_Switch = true;
                    V_Ductile = !anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsBrittle;
                    V_Nominal_Steel = 0.0;

                    V_Ase = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea;
                    V_Fya = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialYield;
                    V_Futa = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialUltimate;
                    V_Threads = (int)anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ThreadsPerInch;
                    V_Diameter = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter;
                }
                else if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Undercut)
                {
                    if (anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.CHWID || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.SPHD
                        || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.SPIHD || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamily.SPIHDKC2)
                    {
                        Ac_V_Switch = true;
                        V_Ductile = !anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsBrittle;
                        V_Nominal_Steel = 0.0;

                        V_Ase = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.EffectiveSteelArea;
                        V_Fya = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialYield;
                        V_Futa = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialUltimate;
                        V_Threads = (int)anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.ThreadsPerInch;
                        V_Diameter = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                    }
                    else if (anchorForce.SelectedAnchorSize.ConnectionStyleID == (int)ConnectionStyle.Bolt)
                    {
                        Ac_V_Switch = true;
                        V_Ductile = !anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsBrittle;
                        V_Nominal_Steel = 0.0;

                        V_Ase = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.EffectiveSteelArea;
                        V_Fya = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialYield;
                        V_Futa = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialUltimate;
                        V_Threads = (int)anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.ThreadsPerInch;
                        V_Diameter = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NominalDiameter;
                    }
                }

                if (Ac_V_Switch)
                {
                    // V_Nominal_Steel is 0 in every branch above, so Calc_Nominal_Steel computes
                    // area times capped strength here.
                    V_Ase = Calc_Effective_Area(V_Ase, V_Diameter, V_Threads);
                    V_Futa = Calc_Ultimate_Strength(V_Futa, V_Fya);

                    Ac_V_Nominal = Calc_Nominal_Steel(V_Nominal_Steel, V_Ase, V_Fya, V_Futa, V_Diameter, V_Threads);
                    Ac_V_PHI = Calc_PHI_Steel(V_Ductile, "N", anchorForce);
                    Ac_V_Capacity = Ac_V_Nominal * Ac_V_PHI;
                }

                // With both paths available, the lower capacity wins and a tie keeps the Ac,V
                // values. Example: an Ac,N capacity of 10 and an Ac,V capacity of 8 select all the
                // Ac,V values.
                if (Ac_N_Switch && Ac_V_Switch)
                {
                    if (Ac_N_Capacity >= Ac_V_Capacity)
                    {
                        N_F_Nominal = Ac_V_Nominal;
                        N_F_PHI = Ac_V_PHI;
                        N_F_Capacity = Ac_V_Capacity;
                        N_F_Ase = V_Ase;
                        N_F_Fya = V_Fya;
                        N_F_Futa = V_Futa;
                    }
                    else if (Ac_N_Capacity < Ac_V_Capacity)
                    {
                        N_F_Nominal = Ac_N_Nominal;
                        N_F_PHI = Ac_N_PHI;
                        N_F_Capacity = Ac_N_Capacity;
                        N_F_Ase = N_Ase;
                        N_F_Fya = N_Fya;
                        N_F_Futa = N_Futa;
                    }
                }
                else if (Ac_N_Switch)
                {
                    N_F_Nominal = Ac_N_Nominal;
                    N_F_PHI = Ac_N_PHI;
                    N_F_Capacity = Ac_N_Capacity;
                    N_F_Ase = N_Ase;
                    N_F_Fya = N_Fya;
                    N_F_Futa = N_Futa;
                }
                else if (Ac_V_Switch)
                {
                    N_F_Nominal = Ac_V_Nominal;
                    N_F_PHI = Ac_V_PHI;
                    N_F_Capacity = Ac_V_Capacity;
                    N_F_Ase = V_Ase;
                    N_F_Fya = V_Fya;
                    N_F_Futa = V_Futa;
                }

                // The ratio uses the chosen capacity, and the fields after it record the inputs
                // that produced that capacity.
                anchorForce.DCR_Tension_Steel = anchorForce.Demand_Steel_N / N_F_Capacity;

                anchorForce.Nominal_Steel_N = N_F_Nominal;
                anchorForce.PHI_Steel_N = N_F_PHI;
                anchorForce.Capacity_Steel_N = N_F_Capacity;
                anchorForce.F_AseN = N_F_Ase;
                anchorForce.F_FyaN = N_F_Fya;
                anchorForce.F_FutaN = N_F_Futa;
            }
            catch (Exception)
            {
                throw;
            }

            return anchorForce;
        }

        /// <summary>
        /// Selects PHI by load combination and direction: ChapterC uses the C tables and any other
        /// combination the 9 tables. A direction other than "N" or "V" throws
        /// InvalidOperationException.
        /// </summary>
        private double Calc_PHI_Steel(bool Ductility, string Direction, AnchorForce anchorForce)
        {
            if (anchorForce.L_Combination.Value == (int)CBPLoadCombinations.ChapterC)
            {
                if (Direction == "N")
                    return Calc_PHI_N_Steel_C(Ductility);
                else if (Direction == "V")
                    return Calc_PHI_V_Steel_C(Ductility);
            }
            else
            {
                if (Direction == "N")
                    return Calc_PHI_N_Steel_9(Ductility);
                else if (Direction == "V")
                    return Calc_PHI_V_Steel_9(Ductility);
            }
            throw new InvalidOperationException("Invalid Case.");
        }

        /// <summary>
        /// Across the four PHI tables, ductile steel gets the higher value: 0.65/0.6 here,
        /// 0.75/0.65 for N under the 9 tables, 0.75/0.65 for V and 0.8/0.7 for N under ChapterC.
        /// </summary>
        private double Calc_PHI_V_Steel_9(bool isDuctile)
        {
            if (isDuctile)
                return 0.65;
            else
                return 0.6;
        }

        private double Calc_PHI_N_Steel_9(bool isDuctile)
        {
            if (isDuctile)
                return 0.75;
            else
                return 0.65;
            
        }

        private double Calc_PHI_V_Steel_C(bool IsDuctile)
        {
            if (IsDuctile)
                return 0.75;
            else
                return 0.65;
        }

        private double Calc_PHI_N_Steel_C(bool IsDuctile)
        {
            if (IsDuctile)
                return 0.8;
            else
                return 0.7;
        }

       /// <summary>
        /// Nominal Steel Calc.
       /// </summary>
       /// <param name="Nominal_Steel">Nominal Steel Capacity,  CHWID Requirement</param>
       /// <param name="Ase">Effective Cross-Sectional Area</param>
       /// <param name="Fya">Specified Yield Strength</param>
       /// <param name="Futa">Specified Ultimate Tensile Strength</param>
       /// <param name="Diameter">Nominal Anchor Diameter</param>
       /// <param name="Threads">Threads Per Inch</param>
       /// <returns></returns>
        private double Calc_Nominal_Steel(double Nominal_Steel,double Ase, double Fya, double Futa, double Diameter, int Threads)
        {
            // A positive Nominal_Steel is returned as given; otherwise the strength is effective
            // area times capped ultimate strength. Both helpers return their own output unchanged
            // when applied to it again, so Ase and Futa already derived in DCR_Tension_Steel give
            // the same result here.
            double Test = 0.0;
            if (Nominal_Steel <= 0.0)
            {
                var areaSGFE = Calc_Effective_Area(Ase, Diameter, Threads);
                Test = Calc_Ultimate_Strength(Futa, Fya);
                return areaSGFE * Test;
            }
            else
                return Nominal_Steel;
        }
        private double Calc_Ultimate_Strength(double Futa, double Fya)
        {
            // The strength cap follows the global design unit: 860 for Metric, 125000 for US and
            // 1.0 for any other value. Example in US units: Fya = 36000 and Futa = 58000 give
            // min(min(68400, 125000), 58000) = 58000. With Futa at 0 the result is min(68400,
            // 125000) = 68400.
            double Temp = 1.0;
            if (Globals.Default.CurrentDesignUnit == (int)GlobalEnum.Metric)
                Temp = 860.0;
            else if (Globals.Default.CurrentDesignUnit == (int)GlobalEnum.US)
                Temp = 125000.0;

            // A non-positive Futa falls back on 1.9·Fya, and a non-positive Fya leaves only the
            // unit cap on Futa. If both are non-positive, the first branch applies and returns a
            // value that is not positive.
            if (Futa <= 0.0)
                return Math.Min(1.9 * Fya, Temp);
            else if (Fya <= 0.0)
                return Math.Min(Temp, Futa);
            else
                return Math.Min(Math.Min(1.9 * Fya, Temp), Futa);
        }
        private double Calc_Effective_Area(double Ase, double Diameter, int Threads)
        {
            // A positive Ase is returned as given; otherwise the area is 0.7853981633974483 (π/4)
            // times the square of Diameter − 0.9743/Threads. Example: Diameter 0.5 and 13 threads
            // give 0.5 − 0.0749 = 0.4251, which squares to 0.1807 and gives about 0.1419.
            if (Ase <= 0.0)
                return 0.7853981633974483 * (Math.Pow(Diameter - 0.9743 / Threads, 2.0));
            else
                return Ase;
        }
        

         ///<summary>
        /// CALCULATE F_lambda
        /// </summary>
        /// <param name="anchorForce">anchorForce</param>
        /// <returns></returns>
        private double Calc_Lambda(AnchorForce anchorForce)
        {
            // Normal concrete gives 1.0, sand-lightweight 0.85 and all-lightweight 0.75; any other
            // material type returns 0.
            if (anchorForce.SelectedBaseMaterialType.Value == (int)BaseMaterialType.NormalConcrete)
            {
                return 1.0;
            }
            else if (anchorForce.SelectedBaseMaterialType.Value == (int)BaseMaterialType.SandLightWeightConcrete)
            {
                return 0.85;
            }
            else if (anchorForce.SelectedBaseMaterialType.Value == (int)BaseMaterialType.AllLightWeightConcrete)
            {
                return  0.75;
            }
            return 0.0;
        }

        /// <summary>
        /// Calc_Lambda_A
        /// </summary>
        /// <param name="lambda">lambda</param>
        /// <param name="anchorForce"></param>
        /// <param name="IsBond"></param>
        /// <returns></returns>
        private double Calc_Lambda_A(double lambda, AnchorForce anchorForce, bool IsBond = false)
        {
            // Normal concrete, undercut anchors and the BASAchorsCT type keep lambda unchanged,
            // and this is checked before the bond case. Adhesive anchors get 0.6·lambda only when
            // IsBond is true, and every other case gets 0.8·lambda. Example: lambda 0.85 gives
            // 0.51 for an adhesive bond check and 0.68 without IsBond.
            if (anchorForce.SelectedBaseMaterialType.Value == (int)BaseMaterialType.NormalConcrete || anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Undercut || anchorForce.SelectedAnchor.AnchorTypeID == (int)AnchorType.BASAchorsCT)
            {
                return 1.0 * lambda;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Adhesive && IsBond)
            {
                return 0.6 * lambda;
            }
            else 
            {
                return 0.8 * lambda;
            }
        }
    }
}

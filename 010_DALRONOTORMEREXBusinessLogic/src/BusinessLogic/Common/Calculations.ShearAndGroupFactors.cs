/*
 * Computes shear and tension modification factors for a group of anchors, using the coordinates,
 * per-anchor shear components Vx/Vy, concrete edge positions, thickness and pair spacings held in
 * an AnchorForce object. Throughout the shear methods, Col_IDA and Col_IDB pick a shear component
 * (1 reads Vx, 2 reads Vy), Sign_V gives the shear direction, and E_ID picks the edge: 1 or 3 work
 * along X, any other value along Y. Case_List[I, E_ID] marks which anchors take part in a given
 * edge case. Some methods write results back into anchorForce (Spalling_Factor, E_Length,
 * Group_Index, Group_Spacing, A_Spacings_Max), so their callers see those side effects.
 * Calc_PSI_G_NA chains the critical spacing, the group data and the group base factor, in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Logging;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {

        #region Shear

        /// <summary>
        /// Calculation As / Avco factor
        /// "Caone" was changed to Caone_Prime
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <param name="Sign_V"></param>
        /// <param name="Col_IDA"></param>
        /// <param name="Col_IDB"></param>
        /// <param name="Caone"></param>
        /// <param name="Caone_Max"></param>
        /// <param name="E_ID"></param>
        /// <param name="Case_List"></param>
        /// <returns></returns>
        private double Calc_Caone_Prime_Max(AnchorForce anchorForce, double Sign_V, int Col_IDA, int Col_IDB
            , double[,] Caone, List<double> Caone_Max, int E_ID, bool[,] Case_List)
        {
            // Returns a reduced edge distance for edge E_ID. This happens only when the Case_List
            // anchors that carry shear in the Sign_V direction are bounded, taken together, by at
            // least three distinct boundaries lying within 1.5 times their Caone. Otherwise
            // Caone_Max[E_ID] comes back unchanged. The reduced value is the largest of (largest
            // matched edge distance)/1.5, thickness/1.5 and (largest pair spacing)/3, capped at
            // Caone_Max[E_ID]. Any exception is logged and rethrown.
            try
            {
                int I;
                int J;
                int Ind_3;
                int Spacing_Index;

                int ind_last = 0;
                double Spacing_Max = 0;
                double Spacing_Layer = 0;
                double Spacing_Temp = 0;
                double Caone_Prime_New;
                double Caone_Prime_Max_New;
                double Caone_Prime_Max_Edge;


                // Editon holds one counter per boundary slot. Below, slot 0 is the member
                // thickness, slots 1 and 3 are the minus and plus X edges, and slots 2 and 4 are
                // the minus and plus Y edges.
                List<int> Editon = new List<int>(5);
                for (int loop = 0; loop < 5; loop++)
                    Editon.Add(0);
                // Edge_D[I] keeps, for each anchor, the largest distance to a nearby edge whose
                // distance exactly equals the stored B_C value for that edge; otherwise it stays
                // 0.
                List<double> Edge_D = new List<double>(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    Edge_D.Add(0);
                // v_Edge_P_Id[I] counts how many boundaries fall within 1.5 times the anchor's own
                // Caone.
                List<int> v_Edge_P_Id = new List<int >(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    v_Edge_P_Id.Add(0);
                // Edge_Id[I, k] flags that boundary slot k influences anchor I. The array starts
                // zeroed, so rows for skipped anchors stay all zero.
                int[,] Edge_Id = new int[anchorForce.AnchorLocations.Count, 5];
                // Per-anchor largest X and Y spacing to later anchors. These are filled only when
                // three or more boundaries are found.
                List<double> v_Spacing_X = new List<double>(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    v_Spacing_X.Add(0);
                List<double> v_Spacing_Y = new List<double>(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    v_Spacing_Y.Add(0);

                I = 0;

                // First pass: for each anchor that qualifies, decide which boundaries lie within
                // its 1.5*Caone reach.
                while (I < anchorForce.AnchorLocations.Count)
                {
                    // Calculate The Considered / Neighboring Edge Distances
                    double Anchor_ID_B = 0;
                    // Col_IDB picks the component whose sign is compared with Sign_V. Any value
                    // other than 1 or 2 leaves it 0, so that test can then never pass.
                    if (Col_IDB == 1)
                    {
                        Anchor_ID_B = anchorForce.AnchorLocations[I].Vx;
                    }
                    else if (Col_IDB == 2)
                    {
                        Anchor_ID_B = anchorForce.AnchorLocations[I].Vy;
                    }

                    double Anchor_ID_A = 0;
                    if (Col_IDA == 1)
                    {
                        Anchor_ID_A = anchorForce.AnchorLocations[I].Vx;
                    }
                    else if (Col_IDA == 2)
                    {
                        Anchor_ID_A = anchorForce.AnchorLocations[I].Vy;
                    }


                    // An anchor qualifies when its Col_IDB component points the same way as Sign_V
                    // (positive product) or its Col_IDA component is non-zero. For example, Sign_V
                    // = -1 and Vx = -2 give a product of 2, so the anchor qualifies.
                    if (Sign_V * Anchor_ID_B > 0 || Anchor_ID_A != 0)
                    {
                        // Only anchors listed for this edge case are examined; the rest keep zero
                        // flags and counts.
                        if (Case_List[I, E_ID])
                        {
                            v_Edge_P_Id[I] = 0;
                            Edge_D[I] = 0;
                            // E_ID 1 or 3 tests the two X edges; every other E_ID tests the two Y
                            // edges.
                            if (E_ID == 1 || E_ID == 3)
                            {
                                // The minus edge counts when it lies inside the 1.5*Caone reach.
                                // With PointX 10 and Caone 8 the reach starts at -2, so an edge at
                                // 0 counts.
                                if (anchorForce.Con_Edge_XM > anchorForce.AnchorLocations[I].PointX - 1.5 * Caone[I, E_ID])
                                {
                                    // Exact floating-point equality: the distance is recorded only
                                    // when it matches B_Cxm exactly, yet the edge is flagged
                                    // either way.
                                    if ((anchorForce.AnchorLocations[I].PointX - anchorForce.Con_Edge_XM) == anchorForce.B_Cxm)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.AnchorLocations[I].PointX - anchorForce.Con_Edge_XM);
                                    }
                                    Edge_Id[I, 1] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                if (anchorForce.Con_Edge_XP < anchorForce.AnchorLocations[I].PointX + 1.5 * Caone[I, E_ID])
                                {
                                    if ((anchorForce.Con_Edge_XP - anchorForce.AnchorLocations[I].PointX) == anchorForce.B_Cxp)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.Con_Edge_XP - anchorForce.AnchorLocations[I].PointX);
                                    }
                                    Edge_Id[I, 3] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                // Clears the Y slots. For a freshly zeroed row they are already 0.
                                Edge_Id[I, 2] = 0;
                                Edge_Id[I, 4] = 0;
                            }
                            else
                            {
                                if (anchorForce.Con_Edge_YM > anchorForce.AnchorLocations[I].PointY - 1.5 * Caone[I, E_ID])
                                {
                                    if ((anchorForce.AnchorLocations[I].PointY - anchorForce.Con_Edge_YM) == anchorForce.B_Cym)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.AnchorLocations[I].PointY - anchorForce.Con_Edge_YM);
                                    }
                                    Edge_Id[I, 2] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                if (anchorForce.Con_Edge_YP < anchorForce.AnchorLocations[I].PointY + 1.5 * Caone[I, E_ID])
                                {
                                    if ((anchorForce.Con_Edge_YP - anchorForce.AnchorLocations[I].PointY) == anchorForce.B_Cyp)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.Con_Edge_YP - anchorForce.AnchorLocations[I].PointY);
                                    }
                                    Edge_Id[I, 4] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                Edge_Id[I, 1] = 0;
                                Edge_Id[I, 3] = 0;
                            }
                            // A member thinner than 1.5*Caone counts as an extra boundary in slot
                            // 0.
                            if (anchorForce.BaseMaterialThickness < 1.5 * Caone[I, E_ID])
                            {
                                Edge_Id[I, 0] = 1;
                                v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                            }

                        }
                    }
                    I = I + 1;
                }

                // Resets the counters. The list was already filled with zeros when it was created.
                Editon[0] = 0; // 'Edge Object Index
                Editon[1] = 0; // 'Edge Object Index
                Editon[2] = 0; // 'Edge Object Index
                Editon[3] = 0; // 'Edge Object Index
                Editon[4] = 0; // 'Edge Object Index

                I = 0;
                while (I < anchorForce.AnchorLocations.Count)
                {
                    // Second pass: sums the boundary flags over the qualifying anchors that have
                    // at least one influencing boundary.
                    if (v_Edge_P_Id[I] >= 1 && Case_List[I, E_ID])
                    {
                        Editon[0] = Edge_Id[I, 0] + Editon[0];
                        Editon[1] = Edge_Id[I, 1] + Editon[1];
                        Editon[2] = Edge_Id[I, 2] + Editon[2];
                        Editon[3] = Edge_Id[I, 3] + Editon[3];
                        Editon[4] = Edge_Id[I, 4] + Editon[4];

                    }
                    I = I + 1;
                }
                Ind_3 = 0;

                //'EdgePlusOneIndexCalculate
                J = 0;

                // '======================= Check "IF" ===================================
                while (J < 5)
                {
                    // Each slot is collapsed to 1 if any anchor used it, so Ind_3 counts distinct
                    // boundaries (0 to 5). For example, Editon {2,2,0,0,0} becomes {1,1,0,0,0} and
                    // gives Ind_3 = 2.
                    if (Editon[J] > 0)
                    {
                        Editon[J] = 1;
                    }
                    Ind_3 = Editon[J] + Ind_3;
                    J = J + 1;
                }
                // Spacing_Layer becomes the largest matched edge distance among the Case_List
                // anchors.
                Spacing_Layer = 0;
                I = 0;

                //'===============Check "While" ========================================
                while (I < anchorForce.AnchorLocations.Count)
                {
                    if (Case_List[I, E_ID])
                    {
                        Spacing_Layer = Math.Max(Edge_D[I], Spacing_Layer);
                    }
                    I = I + 1;
                }

                //'===================Check "If" =========================================
                if (Ind_3 >= 3)
                {

                    // Spacing_Index walks AnchorSpacings in pair order (0,1),(0,2),...,(1,2),...,
                    // so that list must hold one entry per unordered pair in this order. With
                    // three anchors, indices 0, 1 and 2 map to pairs (0,1), (0,2) and (1,2).
                    Spacing_Index = 0;
                    Spacing_Max = 0;
                    Spacing_Temp = 0;

                    Spacing_Max = 0;
                    I = 0;

                    //'==============Check "While" ============================================
                    while (I < anchorForce.AnchorLocations.Count - 1)
                    {
                        // The outer loop stops one short of Count because the last anchor has no
                        // later partner. Its spacing entries stay at their initial 0.
                        v_Spacing_X[I] = 0;
                        v_Spacing_Y[I] = 0;
                        ind_last = I + 1;

                        //'==============Check "While" ============================================
                        while (ind_last < anchorForce.AnchorLocations.Count)
                        {
                            //'==============Check "If" ============================================
                            if (Case_List[I, E_ID] && Case_List[ind_last, E_ID])
                            {
                                //'==============Check "If" ============================================
                                if (Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingX) > 0)
                                {
                                    // Zero spacings are ignored, so only non-zero magnitudes can
                                    // raise the per-anchor maximum.
                                    v_Spacing_X[I] = Math.Max(v_Spacing_X[I], Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingX));
                                }
                                //'==============Check "If" ============================================
                                if (Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingY) > 0)
                                {
                                    v_Spacing_Y[I] = Math.Max(v_Spacing_Y[I], Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingY));
                                }
                            }
                            // The index advances for every pair, skipped or not, which keeps it
                            // aligned with the pair order of AnchorSpacings.
                            Spacing_Index = Spacing_Index + 1;
                            ind_last = ind_last + 1;
                        }

                        // Spacing_Temp tracks the largest X spacing and Spacing_Max the largest Y
                        // spacing; the next step merges them into one maximum.
                        Spacing_Temp = Math.Max(v_Spacing_X[I], Spacing_Temp);
                        Spacing_Max = Math.Max(v_Spacing_Y[I], Spacing_Max);
                        I = I + 1;
                    }

                    Spacing_Max = Math.Max(Spacing_Temp, Spacing_Max);
                }

                if (Ind_3 >= 3)
                {

                    // Example: Spacing_Layer 6, thickness 9, Spacing_Max 12 and Caone_Max 10 give
                    // 4, 6 and 4. The largest is 6, and min(6, 10) returns 6.
                    Caone_Prime_New = Spacing_Layer / 1.5;
                    Caone_Prime_Max_New = anchorForce.BaseMaterialThickness / 1.5;
                    Caone_Prime_Max_Edge = Spacing_Max / 3;

                    return Math.Min(Math.Max(Math.Max(Caone_Prime_New, Caone_Prime_Max_New), Caone_Prime_Max_Edge), Caone_Max[E_ID]);

                }

                //caone and Caone_Max are the same
                return Caone_Max[E_ID];
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the same exception, keeping its stack trace for the
                // caller.
                Log.WriteLog("Error occoured in Calc_Caone_Prime_Max(): " + ex.Message, Logging.LogType.ERROR, ex);
                throw;
            }

        }

        /// <summary>
        /// Calculate psi_h_V
        /// </summary>
        /// <param name="Edge_Distance"></param>
        /// <param name="anchorForce"></param>
        private double Calc_PSI_H_V(double Edge_Distance, AnchorForce anchorForce)
        {
            // When the member is thinner than 1.5 times the edge distance, the factor is
            // sqrt(1.5*c/h). For example, c 10 and h 12 give sqrt(1.25), about 1.118. The Max with
            // 1 keeps the result at least 1.
            if (anchorForce.BaseMaterialThickness < 1.5 * Edge_Distance)
            {
                return Math.Max(Math.Sqrt(1.5 * Edge_Distance / anchorForce.BaseMaterialThickness), 1);
            }
            return 1;

        }

        /// <summary>
        /// Calculate psi_c_V 
        /// </summary>
        /// <param name="anchorForce"></param>
        private double Calc_PSI_C_V(AnchorForce anchorForce)
        {
            // State "1" maps R_Edge 1, 2 and 3 to 1.0, 1.2 and 1.4. Any other state, or an R_Edge
            // outside 1 to 3, falls through to 1.4.
            if (anchorForce.SelectedState.Value == "1")
            {
                if (anchorForce.R_Edge.Value == 1)
                    return 1;
                else if (anchorForce.R_Edge.Value == 2)
                    return 1.2;
                else if (anchorForce.R_Edge.Value == 3)
                    return 1.4;
            }
            return 1.4;
        }

        /// <summary>
        /// Calculation psi_ed_v factors
        /// </summary>
        /// <param name="E_ID"></param>
        /// <param name="Sign_V"></param>
        /// <param name="Col_IDA"></param>
        /// <param name="Col_IDB"></param>
        /// <param name="Caone"></param>
        /// <param name="anchorForce"></param>
        private double Calc_PSI_ED_V(int E_ID, double Sign_V, int Col_IDA, int Col_IDB, double Caone, AnchorForce anchorForce)
        {

            // Finds the smallest distance from any shear-loaded anchor to either edge along the
            // axis that E_ID selects. It then returns 0.7 + 0.3*cmin/(1.5*Caone) when that
            // distance is under 1.5*Caone, else 1. Case_List is not consulted here.
            double Min_Edge_Distance = 0;
            int I;
            // Holds the minus-edge and plus-edge distances per anchor. They are read only within
            // the same iteration.
            double[,] Edge_Distance = new double[anchorForce.AnchorLocations.Count, 2];

            //'========================================================================
            //'  Ca,edist1 and Ca,dist2 are only determined for anchors in tension    '
            //'========================================================================
            Min_Edge_Distance = 999999;
            // Min_Edge_Distance starts at the 999999 sentinel. If no anchor qualifies it stays
            // there, and 1 is returned for any Caone up to 666666.
            I = 0;

            //'==============Check "While" ============================================
            while (I < anchorForce.AnchorLocations.Count)
            {
                double Anchor_ID_B = 0;
                if (Col_IDB == 1)
                {
                    Anchor_ID_B = anchorForce.AnchorLocations[I].Vx;
                }
                else if (Col_IDB == 2)
                {
                    Anchor_ID_B = anchorForce.AnchorLocations[I].Vy;
                }

                double Anchor_ID_A = 0;
                if (Col_IDA == 1)
                {
                    Anchor_ID_A = anchorForce.AnchorLocations[I].Vx;
                }
                else if (Col_IDA == 2)
                {
                    Anchor_ID_A = anchorForce.AnchorLocations[I].Vy;
                }

                //'==============Check "If" ============================================
                if (E_ID == 1 || E_ID == 3)
                {
                    // Uses the same shear test as the edge-distance methods: a Col_IDB component
                    // in the Sign_V direction, or any non-zero Col_IDA component.
                    if (Sign_V * Anchor_ID_B > 0 || Anchor_ID_A != 0) //'Anchor has shear force
                    {
                        // A negative value means the anchor lies beyond that edge, and it then
                        // drives the minimum below zero.
                        Edge_Distance[I, 0] = anchorForce.AnchorLocations[I].PointX - anchorForce.Con_Edge_XM;
                        Edge_Distance[I, 1] = anchorForce.Con_Edge_XP - anchorForce.AnchorLocations[I].PointX;

                        Min_Edge_Distance = Math.Min(Math.Min(Edge_Distance[I, 0], Edge_Distance[I, 1])
                                                        , Min_Edge_Distance);
                    }
                }
                else
                {
                    //'==============Check "If" ============================================
                    if (Sign_V * Anchor_ID_B > 0 || Anchor_ID_A != 0) //'Anchor has shear force
                    {
                        Edge_Distance[I, 0] = anchorForce.AnchorLocations[I].PointY - anchorForce.Con_Edge_YM;
                        Edge_Distance[I, 1] = anchorForce.Con_Edge_YP - anchorForce.AnchorLocations[I].PointY;
                        Min_Edge_Distance = Math.Min(Math.Min(Edge_Distance[I, 0], Edge_Distance[I, 1])
                                                        , Min_Edge_Distance);
                    }
                }
                I = I + 1;
            }

            //'=================== Check "IF" =============================================
            if (Min_Edge_Distance < 1.5 * Caone)
            {
                // Example: a minimum of 6 with Caone 8 gives 0.7 + 0.3*6/12 = 0.85. A distance of
                // 0 gives 0.7.
                return 0.7 + 0.3 * Min_Edge_Distance / (1.5 * Caone);

            }
            return 1;
        }


        /// <summary>
        /// Calculation psi_ec_v factors
        /// </summary>
        /// <param name="E_ID"></param>
        /// <param name="Sign_V"></param>
        /// <param name="Col_IDB"></param>
        /// <param name="Caone"></param>
        /// <param name="anchorForce"></param>
        private double Calc_PSI_EC_V(int E_ID, double Sign_V, int Col_IDB, double Caone, AnchorForce anchorForce)
        {
            //'========For E and W EDGE======================================
            double V_Sum_A = 0;
            // Computes the eccentricity factor as the product of two terms. Each term compares the
            // shear-weighted mean anchor coordinate with the plain mean coordinate of the loaded
            // anchors. Because E_ID is fixed for the whole loop, only one branch ever collects
            // anchors, so at least one term is always 1.
            double V_Sum_Loc_1 = 0;
            double V_Loc_1_Mean = 0;
            double V_Sum_Loc_2 = 0;
            double V_Sum_Vunc_Loc_2 = 0;
            double V_Loc_2_Mean = 0;
            int Ind_Edge1_Pos = 0;
            int Ind_Edge2_Pos = 0;
            int I;
            double Edge1_Term = 0;
            double Edge2_Term = 0;
            double Edge1_Term_Temp = 0;
            double Edge2_Term_Temp = 0;
            V_Sum_A = 0;
            V_Sum_Loc_1 = 0;
            V_Sum_Loc_2 = 0;
            V_Sum_Vunc_Loc_2 = 0;
            I = 0;
            // Collects the loaded anchors. V_Sum_Loc_1 and V_Sum_Loc_2 are shared by both
            // branches, which is valid only because a single branch runs per call.
            while (I < anchorForce.AnchorLocations.Count)
            {
                // For E_ID 0 or 2, anchors are weighted by Vx along PointY. Otherwise they are
                // weighted by Vy along PointX.
                if (E_ID == 0 || E_ID == 2)
                {
                    double Anchor_x_V = 0;
                    if (Col_IDB == 1)
                    {
                        Anchor_x_V = anchorForce.AnchorLocations[I].Vx;
                    }
                    else if (Col_IDB == 2)
                    {
                        Anchor_x_V = anchorForce.AnchorLocations[I].Vy;
                    }

                    // An anchor is included only when its Col_IDB component has the same sign as
                    // Sign_V; zero shear is excluded.
                    if (Sign_V * Anchor_x_V > 0)
                    {
                        V_Sum_A = V_Sum_A + anchorForce.AnchorLocations[I].Vx;
                        V_Sum_Loc_1 = V_Sum_Loc_1 + anchorForce.AnchorLocations[I].PointY;
                        V_Sum_Loc_2 = V_Sum_Loc_2 + anchorForce.AnchorLocations[I].Vx * anchorForce.AnchorLocations[I].PointY;
                        Ind_Edge1_Pos = Ind_Edge1_Pos + 1;
                    }
                }
                else
                {
                    double Anchor_x_V = 0;
                    if (Col_IDB == 1)
                    {
                        Anchor_x_V = anchorForce.AnchorLocations[I].Vx;
                    }
                    else if (Col_IDB == 2)
                    {
                        Anchor_x_V = anchorForce.AnchorLocations[I].Vy;
                    }

                    if (Sign_V * Anchor_x_V > 0)
                    {
                        V_Sum_Vunc_Loc_2 = V_Sum_Vunc_Loc_2 + anchorForce.AnchorLocations[I].Vy;
                        V_Sum_Loc_1 = V_Sum_Loc_1 + anchorForce.AnchorLocations[I].PointX;
                        V_Sum_Loc_2 = V_Sum_Loc_2 + anchorForce.AnchorLocations[I].Vy * anchorForce.AnchorLocations[I].PointX;
                        Ind_Edge2_Pos = Ind_Edge2_Pos + 1;
                    }
                }
                I = I + 1;
            }
            // The eccentricity is e = |sum(V*y)/sum(V) - mean(y)|, and the term is 1/(1 +
            // 2e/(3*Caone)), limited to 1. Example: y = 0 and 6 with Vx 3 and 1 give a weighted
            // mean of 1.5 against a plain mean of 3, so e = 1.5. With Caone 9 the term is 1/(1 +
            // 3/27) = 0.9.
            if (Ind_Edge1_Pos > 0)
            {
                Edge1_Term_Temp = V_Sum_Loc_2 / V_Sum_A;
                V_Loc_1_Mean = V_Sum_Loc_1 / Ind_Edge1_Pos;
                Edge1_Term = Math.Abs(Edge1_Term_Temp - V_Loc_1_Mean);
                Edge1_Term = Math.Min(1 / (1 + 2 * (Edge1_Term) / (3 * Caone)), 1);//;'Limited to 1.0 per report
            }
            else
            {
                Edge1_Term = 1;
            }
            if (Ind_Edge2_Pos > 0)
            {
                // This is the same formula as the first term, using the Vy weights and PointX
                // coordinates collected in the else branch.
                Edge2_Term_Temp = V_Sum_Loc_2 / V_Sum_Vunc_Loc_2;
                V_Loc_2_Mean = V_Sum_Loc_1 / Ind_Edge2_Pos;
                Edge2_Term = Math.Abs(Edge2_Term_Temp - V_Loc_2_Mean);
                Edge2_Term = Math.Min(1 / (1 + 2 * (Edge2_Term) / (3 * Caone)), 1);//; 'Limited to 1.0 per report
            }
            else
            {
                Edge2_Term = 1;
            }

            // With no loaded anchors, both terms default to 1 and the factor is 1.
            return Edge2_Term * Edge1_Term;
        }

        /// <summary>
        /// Calcultion aVC (modified)
        /// </summary>
        private double Calc_Avc(double Sign_V, int Col_IDA, int Col_IDB, int Col_IDC, double Caone_Prime, bool[,] Case_List,
            int E_ID, AnchorForce anchorForce)
        {
            // Builds the projected shear area as the union of per-anchor intervals along the edge,
            // multiplied by a height of min(thickness, 1.5*Caone_Prime). Overlapping intervals are
            // counted once by sweeping the sorted endpoints.
            int I;
            int Edge_Plus_1_Index = 0;
            int W_Pos;
            int W_pos_0;
            double W_Area = 0;
            double W_Start = 0;
            double W_Start_0;
            double W_Term;

            // Wi holds interval endpoints in pairs: Wi[2k] is the lower bound and Wi[2k+1] the
            // upper bound for the k-th Case_List anchor.
            List<double> Wi = new List<double>();

            Edge_Plus_1_Index = 0;

            I = 0;
            //'==============Check "While" ============================================
            while (I < anchorForce.AnchorLocations.Count)
            {
                // Only anchors marked for this edge case contribute intervals.
                if (Case_List[I, E_ID])
                {
                    Edge_Plus_1_Index = Edge_Plus_1_Index + 1;

                    double Anchor_Edge_D = 0;
                    // Col_IDA 1 measures along PointX and 2 along PointY. Con_Edge_Array is
                    // indexed by Col_IDA-1 and Col_IDC-1, so both ids must be at least 1 and
                    // inside that array.
                    if (Col_IDA == 1)
                    {
                        Anchor_Edge_D = anchorForce.AnchorLocations[I].PointX;
                    }
                    else if (Col_IDA == 2)
                    {
                        Anchor_Edge_D = anchorForce.AnchorLocations[I].PointY;
                    }

                    // The lower bound is clipped to the Col_IDA edge and the upper bound to the
                    // Col_IDC edge, so each interval stays within the concrete.
                    Wi.Add(Math.Max(anchorForce.Con_Edge_Array[Col_IDA - 1], Anchor_Edge_D - 1.5 * Caone_Prime));
                    Wi.Add(Math.Min(anchorForce.Con_Edge_Array[Col_IDC - 1], Anchor_Edge_D + 1.5 * Caone_Prime));
                }
                I = I + 1;
            }

            // Only the magnitude of h1 is used below, so its negative sign has no effect on the
            // area.
            var h1 = -1.0 * Math.Min(anchorForce.BaseMaterialThickness, 1.5 * Caone_Prime); //'Area thickness;' These parameters do not vary through the loops

            // A sorted copy supplies the breakpoints, while Wi itself stays unsorted so that its
            // pairs still belong to single anchors.
            var Temp_fW = Wi.ToList(); //'Sorted copy of the side values
            Temp_fW.Sort();

            // An empty Wi (no Case_List anchors) skips the loop and the method returns 0.
            var Q1 = Temp_fW.Count(); //'Shadow area calculation

            // Each gap between consecutive breakpoints is tested at its midpoint and added once if
            // it lies inside any interval. Example: Caone_Prime 4, thickness 10, anchors at 10 and
            // 14 give [4,16] and [8,20]. The sorted points 4, 8, 16, 20 form gaps 4, 8 and 4, all
            // covered, so 16 * min(10, 6) = 96.
            for (int J = 0; J < Q1 - 1; J++) //'Loops through deach Ybar location
            {
                W_Start = Temp_fW[J];
                W_Term = Math.Abs(Temp_fW[J + 1] - W_Start); //'The unique Y-ordinate to consider for the shadow area calculation
                W_Start_0 = W_Start + W_Term / 2; //'Center point of the vertical section to consider. (Doesn't appear to be the  centroid)
                W_pos_0 = 0;

                for (W_pos_0 = 0; W_pos_0 < Q1 / 2; W_pos_0++) //' Loop through each pair of Wi side values between the concrete edges. Q1 ORDER IS IMPORTANT
                {
                    // W_Pos and W_pos_1 address the lower and upper endpoint of the same anchor's
                    // interval in Wi.
                    W_Pos = 2 * W_pos_0;
                    int W_pos_1 = 2 * W_pos_0 + 1;

                    // The tests are strict, but a zero-width gap from duplicate endpoints adds
                    // nothing either way.
                    if (W_Start_0 < Wi[W_pos_1] && W_Start_0 > Wi[W_Pos])
                    {
                        W_Area = W_Area + Math.Abs(W_Term) * Math.Abs(h1);
                        // The break makes sure a gap covered by several intervals adds its area
                        // only once.
                        break;
                    }

                }

            }

            return W_Area;



        }

        /// <summary>
        /// Calculate Caone_Prime based on Caone_Min
        /// </summary>
        /// <param name="Sign_V"></param>
        /// <param name="Col_IDA"></param>
        /// <param name="Col_IDB"></param>
        /// <param name="Caone"></param>
        /// <param name="Caone_Min"></param>
        /// <param name="E_ID"></param>
        /// <param name="Case_List"></param>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_Caone_Prime_Min(double Sign_V, int Col_IDA, int Col_IDB, double[,] Caone, double Caone_Min, int E_ID, bool[,] Case_List, AnchorForce anchorForce)
        {

            // Mirrors the maximum-based version, but only anchors whose Caone exactly equals
            // Caone_Min are examined, with Caone_Min as the reach. Each anchor uses its smallest
            // non-zero pair spacing, and the result is capped at Caone_Min. Boundary slots differ
            // here: 0 and 2 are the X edges, 1 and 3 the Y edges, and 4 the thickness. Exceptions
            // are logged and rethrown.
            try
            {
                int I;
                int J;
                int ind_last;
                double Spacing_Min = 0;
                int Ind_3;
                int Spacing_Index;
                double Spacing_Max = 0;
                double Spacing_Temp;

                double Spacing_Layer = 0;
                double Caone_Prime_New;
                double Caone_Prime_Max_New;
                double Caone_Prime_Max_Edge;

                // Per-anchor edge distance that exactly matches the stored B_C value, as in the
                // maximum-based version.
                List<double> Edge_D = new List<double>(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    Edge_D.Add(0);

                int[,] Edge_Id = new int[anchorForce.AnchorLocations.Count, 5];
                // Vector containing which edge a 3D anchor is parallel to
                List<int> v_Edge_P_Id = new List<int>(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    v_Edge_P_Id.Add(0);

                // Editon is created empty and only gets its five zero slots after the first pass,
                // so it must not be indexed before then.
                List<int> Editon = new List<int>(5);

                // Per-anchor smallest non-zero X and Y spacing to later anchors. An anchor with no
                // such spacing ends at 0.
                List<double> v_Spacing_X = new List<double>(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    v_Spacing_X.Add(0);
                List<double> v_Spacing_Y = new List<double>(anchorForce.AnchorLocations.Count);
                for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                    v_Spacing_Y.Add(0);


                //' Calculate The Considered / Neighboring Edge Distances
                I = 0;
                //'==============Check "While" ============================================
                while (I < anchorForce.AnchorLocations.Count)
                {
                    double Anchor_ID_B = 0;
                    if (Col_IDB == 1)
                    {
                        Anchor_ID_B = anchorForce.AnchorLocations[I].Vx;
                    }
                    else if (Col_IDB == 2)
                    {
                        Anchor_ID_B = anchorForce.AnchorLocations[I].Vy;
                    }

                    double Anchor_ID_A = 0;
                    if (Col_IDA == 1)
                    {
                        Anchor_ID_A = anchorForce.AnchorLocations[I].Vx;
                    }
                    else if (Col_IDA == 2)
                    {
                        Anchor_ID_A = anchorForce.AnchorLocations[I].Vy;
                    }


                    //'==============Check "If" ============================================
                    if (Sign_V * Anchor_ID_B > 0 || Anchor_ID_A != 0)
                    {
                        //'==============Check "If" ============================================
                        if (Caone[I, E_ID] == Caone_Min)
                        {
                            // Only anchors whose Caone exactly equals Caone_Min reach this point.
                            // E_ID 1 or 3 tests the X edges; every other value tests the Y edges.
                            if (E_ID == 1 || E_ID == 3)
                            {
                                //'==============Check "If" ============================================
                                if (anchorForce.Con_Edge_XM > anchorForce.AnchorLocations[I].PointX - 1.5 * Caone_Min)
                                {
                                    //'==============Check "If" ============================================
                                    if ((anchorForce.AnchorLocations[I].PointX - anchorForce.Con_Edge_XM) == anchorForce.B_Cxm)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.AnchorLocations[I].PointX - anchorForce.Con_Edge_XM);

                                    }
                                    // The minus X edge goes into slot 0 and the plus X edge into
                                    // slot 2, unlike the maximum-based method's slot layout.
                                    Edge_Id[I, 0] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                //'==============Check "If" ============================================
                                if (anchorForce.Con_Edge_XP < anchorForce.AnchorLocations[I].PointX + 1.5 * Caone_Min)
                                {
                                    //'==============Check "If" ============================================
                                    if ((anchorForce.Con_Edge_XP - anchorForce.AnchorLocations[I].PointX) == anchorForce.B_Cxp)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.Con_Edge_XP - anchorForce.AnchorLocations[I].PointX);

                                    }
                                    Edge_Id[I, 2] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                Edge_Id[I, 1] = 0;
                                Edge_Id[I, 3] = 0;
                            }
                            else
                            {
                                //'==============Check "If" ============================================
                                if (anchorForce.Con_Edge_YM > anchorForce.AnchorLocations[I].PointY - 1.5 * Caone_Min)
                                {
                                    //'==============Check "If" ============================================
                                    if ((anchorForce.AnchorLocations[I].PointY - anchorForce.Con_Edge_YM) == anchorForce.B_Cym)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.AnchorLocations[I].PointY - anchorForce.Con_Edge_YM);
                                    }
                                    // The minus Y edge goes into slot 1 and the plus Y edge into
                                    // slot 3.
                                    Edge_Id[I, 1] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                //'==============Check "If" ============================================
                                if (anchorForce.Con_Edge_YP < anchorForce.AnchorLocations[I].PointY + 1.5 * Caone_Min)
                                {
                                    //'==============Check "If" ============================================
                                    if ((anchorForce.Con_Edge_YP - anchorForce.AnchorLocations[I].PointY) == anchorForce.B_Cyp)
                                    {
                                        Edge_D[I] = Math.Max(Edge_D[I], anchorForce.Con_Edge_YP - anchorForce.AnchorLocations[I].PointY);
                                    }
                                    Edge_Id[I, 3] = 1;
                                    v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                                }
                                Edge_Id[I, 0] = 0;
                                Edge_Id[I, 2] = 0;
                            }

                            //This isn't shown in the manual
                            if (anchorForce.BaseMaterialThickness < 1.5 * Caone_Min)
                            {
                                // Thickness uses slot 4 in this method.
                                Edge_Id[I, 4] = 1;
                                v_Edge_P_Id[I] = v_Edge_P_Id[I] + 1;
                            }


                        }
                    }
                    //'==============End "If" ============================================
                    I = I + 1;
                }

                // The five counters are added only now, after the first pass has finished.
                Editon.Add(0); // 'Edge Object Index
                Editon.Add(0); // 'Edge Object Index
                Editon.Add(0); // 'Edge Object Index
                Editon.Add(0); // 'Edge Object Index
                Editon.Add(0); // 'Edge Object Index

                I = 0;
                //'==============Check "While" ============================================
                while (I < anchorForce.AnchorLocations.Count)
                {
                    //'==============Check "If" ============================================
                    if (v_Edge_P_Id.Count == 0)
                    {
                        break;
                    }
                    //'==============Check "If" ============================================
                    if (v_Edge_P_Id.Count >= I + 1)
                    {
                        // Only Case_List anchors with at least one influencing boundary add their
                        // flags.
                        if (v_Edge_P_Id[I] >= 1 && Case_List[I, E_ID])
                        {
                            Editon[0] = Edge_Id[I, 0] + Editon[0];
                            Editon[1] = Edge_Id[I, 1] + Editon[1];
                            Editon[2] = Edge_Id[I, 2] + Editon[2];
                            Editon[3] = Edge_Id[I, 3] + Editon[3];
                            Editon[4] = Edge_Id[I, 4] + Editon[4];
                        }
                    }
                    I = I + 1;
                }

                Ind_3 = 0;

                //'===============EdgePlusOneIndexCalculate ==================================
                J = 0;

                //'==============Check "While" ============================================
                while (J < 5)
                {
                    //'==============Check "If" ============================================
                    if (Editon[J] > 0)
                    {
                        // Each slot is collapsed to 1 when used, so Ind_3 counts distinct
                        // boundaries from 0 to 5.
                        Editon[J] = 1;
                    }
                    Ind_3 = Editon[J] + Ind_3;
                    J = J + 1;
                }

                //'For Spacing_Min and Spacing_Layer
                Spacing_Layer = 0;
                // Spacing_Layer becomes the largest matched edge distance among the Case_List
                // anchors; Spacing_Min is reused further down.
                Spacing_Min = 0;
                I = 0;

                //'==============Check "While" ============================================
                while (I < anchorForce.AnchorLocations.Count)
                {
                    //'==============Check "If" ============================================
                    if (Case_List[I, E_ID])
                    {
                        Spacing_Layer = Math.Max(Edge_D[I], Spacing_Layer);
                    }
                    I = I + 1;
                }

                //'==============Check "If" ============================================
                if (Ind_3 >= 3)
                {
                    // Spacing_Index follows the same pair order (0,1),(0,2),...,(1,2) as the
                    // maximum-based method, and advances for every pair.
                    Spacing_Index = 0;
                    I = 0;

                    while (I < anchorForce.AnchorLocations.Count - 1)
                    {
                        // 999999 acts as a "none found" sentinel for the running minimum.
                        v_Spacing_X[I] = 999999;
                        v_Spacing_Y[I] = 999999;
                        ind_last = I + 1;
                        //'==============Check "While" ============================================
                        while (ind_last < anchorForce.AnchorLocations.Count)
                        {
                            //'==============Check "If" ============================================
                            if (Case_List[I, E_ID] && Case_List[ind_last, E_ID])
                            {
                                //'==============Check "If" ============================================
                                if (Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingX) > 0)
                                {
                                    // Zero spacings are skipped, so the minimum is taken only over
                                    // non-zero magnitudes.
                                    v_Spacing_X[I] = Math.Min(v_Spacing_X[I], Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingX));
                                }
                                //'==============Check "If" ============================================
                                if (Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingY) > 0)
                                {
                                    v_Spacing_Y[I] = Math.Min(v_Spacing_Y[I], Math.Abs(anchorForce.AnchorSpacings[Spacing_Index].SpacingY));
                                }
                            }
                            Spacing_Index = Spacing_Index + 1;
                            ind_last = ind_last + 1;
                        }
                        //'==============Check "If" ============================================
                        if (v_Spacing_X[I] == 999999)
                        {
                            // Example: for anchor 0, X spacings 4 and 0 leave 4, while all-zero Y
                            // spacings leave the sentinel, which is reset to 0 here.
                            v_Spacing_X[I] = 0;
                        }
                        //'==============Check "If" ============================================
                        if (v_Spacing_Y[I] == 999999)
                        {
                            v_Spacing_Y[I] = 0;
                        }
                        I = I + 1;
                    }


                    // Despite its name, Spacing_Min here takes the largest of the per-anchor
                    // minimum X spacings, and Spacing_Temp the largest Y. Spacing_Max then holds
                    // the larger of the two.
                    Spacing_Min = 0;
                    Spacing_Temp = 0;
                    I = 0;
                    //'==============Check "While" ============================================
                    while (I < anchorForce.AnchorLocations.Count)
                    {
                        //'==============Check "If" ============================================
                        if (Case_List[I, E_ID])
                        {
                            Spacing_Min = Math.Max(v_Spacing_X[I], Spacing_Min);
                            Spacing_Temp = Math.Max(v_Spacing_Y[I], Spacing_Temp);
                        }
                        I = I + 1;
                    }
                    Spacing_Max = Math.Max(Spacing_Min, Spacing_Temp);
                }
                //'==============Check "If" ============================================
                if (Ind_3 >= 3)
                {
                    // Example: Spacing_Layer 3, thickness 6, Spacing_Max 15 and Caone_Min 8 give
                    // 2, 4 and 5. The largest is 5, and min(5, 8) returns 5.
                    Caone_Prime_New = Spacing_Layer / 1.5;
                    Caone_Prime_Max_New = anchorForce.BaseMaterialThickness / 1.5;
                    Caone_Prime_Max_Edge = Spacing_Max / 3;
                    return Math.Min(Math.Max(Math.Max(Caone_Prime_New, Caone_Prime_Max_New), Caone_Prime_Max_Edge), Caone_Min);
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows with the original stack trace.
                Log.WriteLog("Error occured in Calc_Caone_Prime()", Logging.LogType.ERROR, ex);
                throw;
            }

            // Reached only when fewer than three distinct boundaries were found; Caone_Min is
            // returned unchanged.
            return Caone_Min;
        }

        /// <summary>
        /// Calculation Length_arm for EVERY anchor
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_Length_Arm(AnchorForce anchorForce)
        {
            // The lever arm is standoff + plate/2 + spalling factor × diameter. The diameter comes
            // from SelectedAnchorSize when it is set, otherwise from the cast-in insert's
            // NominalDiameter. As side effects, the method stores Spalling_Factor and also
            // E_Length, the arm without the spalling term. Example: standoff 0.5, plate 1.0,
            // factor 0.5 and diameter 0.75 give 1.375, with E_Length 1.0.
            double spalling_factor = 0;

            spalling_factor = Calc_Spalling_Factor(anchorForce);
            anchorForce.Spalling_Factor = spalling_factor;

            anchorForce.E_Length = anchorForce.StandoffDistance + anchorForce.BasePlateThickness / 2;

            if (anchorForce.SelectedAnchorSize != null)
            {
                return (anchorForce.StandoffDistance + anchorForce.BasePlateThickness / 2 + spalling_factor * anchorForce.SelectedAnchorSize.AnchorDiameter);
            }
            return (anchorForce.StandoffDistance + anchorForce.BasePlateThickness / 2 + spalling_factor * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter);
        }

        /// <summary>
        ///  Check the Standoff type and Calculate the spalling factor
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_Spalling_Factor(AnchorForce anchorForce)
        {
            // Standoff type value 5 gives no spalling allowance; every other value gives 0.5 of
            // the diameter.
            if (anchorForce.SelectedStandoffType.Value == 5) //FIO
            {
                return 0;
            }
            return 0.5;


        }

        private double Calc_W_Elastic(AnchorForce anchorForce)
        {
            // Elastic section modulus of a solid circle, pi*d^3/32, using the effective diameter.
            // Example: d 2 gives pi*8/32, about 0.785.
            double W_elastic = 0;
            double D_e = 0;
            D_e = Calc_Effective_Diameter(anchorForce);
            W_elastic = Math.PI * Math.Pow(D_e, 3) / 32;

            return W_elastic;
        }

        /// <summary>
        /// Calculate the Effective Diameter
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_Effective_Diameter(AnchorForce anchorForce)
        {
            // This is the diameter of a circle whose area equals F_AseV. For example, an area of
            // pi gives 2*sqrt(1) = 2.
            return (2 * Math.Sqrt(anchorForce.F_AseV / Math.PI));
        }

        /// <summary>
        /// Check the StandOff and determine the coefficient
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calculate_PHI_Grout(AnchorForce anchorForce)
        {
            // Returns 0.8 only for standoff type value 2; a missing type or any other value gives
            // 1.
            if (anchorForce.SelectedStandoffType != null && anchorForce.SelectedStandoffType.Value == 2)
            {
                return 0.8;
            }
            return 1;
        }

        #endregion

        #region Tension

        /// <summary>
        /// Calculate Nag
        /// </summary>
        /// <param name="Ana"></param>
        /// <param name="Anao"></param>
        /// <param name="PSI_EC_NA"></param>
        /// <param name="PSI_ED_NA"></param>
        /// <param name="PSI_CP_NA"></param>
        /// <param name="PSI_G_NA"></param>
        /// <param name="Nba"></param>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_Nag(double Ana, double Anao, double PSI_EC_NA, double PSI_ED_NA, double PSI_CP_NA, double PSI_G_NA, double Nba, AnchorForce anchorForce)
        {
            // Multiplies the area ratio by all tension modification factors and the basic
            // strength. Example: Ana/Anao 0.5 with every factor 1 halves Nba.
            return (Ana / Anao * PSI_EC_NA * PSI_ED_NA * PSI_CP_NA * PSI_G_NA * Nba);
        }

        /// <summary>
        /// Calculate the PSI_CP_Na factor
        /// </summary>
        /// <param name="C_Na"></param>
        /// <param name="A_Cac"></param>
        /// <param name="A_Camin"></param>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_PSI_CP_NA(double C_Na, double A_Cac, double A_Camin, AnchorForce anchorForce)
        {
            // Applies only when A_Camin < A_Cac, state is "2" and there is no supplemental
            // reinforcement. The result is then the larger of A_Camin and C_Na, divided by A_Cac.
            // Example: A_Camin 4, C_Na 6 and A_Cac 10 give 0.6. All other cases return 1.
            if (A_Camin < A_Cac && (anchorForce.SelectedState.Value == "2") && !anchorForce.R_Supplemental)
                return Math.Max(A_Camin / A_Cac, C_Na / A_Cac);

            return 1;
        }

        /// <summary>
        /// Calculate the PSI_G_Na factor
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_PSI_G_NA(AnchorForce anchorForce)
        {
            double Criti_Spac_N = 0;
            double Anchor_Group_Count = 0;
            double Criti_Spac_N_Temp = 0;
            double PSI_G_Nao_TEMP = 0;
            double PSI_G_Nacr = 0;
            double PSI_G_Na = 0;

            //'===============Check "If" ==============================================
            if (anchorForce.IsCloslySpaced)
            {
                // Group effects are computed only for closely spaced anchors; otherwise the factor
                // is 1.
                Criti_Spac_N = Calc_Critical_Spacing(anchorForce);
                var anchorGroupData = Calc_Anchor_Group_Data(anchorForce);

                // Index 0 of the group data is the largest linked group size, and index 1 is the
                // largest spacing inside a linked group.
                Anchor_Group_Count = anchorGroupData[0];
                Criti_Spac_N_Temp = anchorGroupData[1];

                PSI_G_Nao_TEMP = Calc_PSI_G_Nao(anchorForce.Kc, Anchor_Group_Count, anchorForce.A_Heff, anchorForce);
                // The factor moves from the base group factor toward 1 as the spacing ratio grows:
                // psi = psi0 + sqrt(s/scr)*(1 - psi0). Example: psi0 1.5 with s/scr 0.25 gives 1.5
                // + 0.5*(-0.5) = 1.25. The Max below keeps it at least 1.
                PSI_G_Nacr = PSI_G_Nao_TEMP + Math.Pow(Criti_Spac_N_Temp / Criti_Spac_N, 0.5) * (1 - PSI_G_Nao_TEMP);
                PSI_G_Na = Math.Max(1, PSI_G_Nacr);

                return PSI_G_Na;
            }
            return 1;
        }

        /// <summary>
        /// Calculate PG_G_Nao factor (modified)
        /// </summary>
        /// <param name="kc"></param>
        /// <param name="group_Count"></param>
        /// <param name="embedment"></param>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_PSI_G_Nao(double kc, double group_Count, double embedment, AnchorForce anchorForce)
        {
            // The bond-stress limit is kc/(pi*d) * sqrt(embedment * B_Strength), with d taken from
            // the adhesive insert properties. The group factor is sqrt(n) - (sqrt(n) -
            // 1)*(Tau_Final/TauLimit)^1.5. Example: n 4 with a ratio of 0.25 gives 2 - 1*0.125 =
            // 1.875.
            double TauLimit = kc / (Math.PI * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter) * Math.Sqrt(embedment * anchorForce.B_Strength);
            var Once = 1; // if one then no change to Tau_Final
            var GroupMultiplied = (Math.Sqrt(group_Count) - (Math.Sqrt(group_Count) - 1) * Math.Pow(anchorForce.Tau_Final / TauLimit, 1.5));
            // A single anchor gives sqrt(1) = 1 regardless of the stress ratio, and the floor also
            // keeps larger stress ratios from going below 1.
            return Math.Max(Once, GroupMultiplied);
        }

        /// <summary>
        /// Calculate the critical spacing
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_Critical_Spacing(AnchorForce anchorForce)
        {


            // This candidate scales with the anchor diameter and the square root of Tau_Uncr/1450.
            // Example: Tau_Uncr 1450 and diameter 0.5 give 20*0.5*1 = 10.
            double CritSpacingTau = 20 * anchorForce.SelectedAnchorSize.AnchorDiameter * Math.Sqrt((anchorForce.Tau_Uncr / 1450)); //tau_sc UN-CRACKED CONCRETE ONLY
            double CritSpacingBoundary = 3 * anchorForce.A_Heff;

            // The smaller of the two candidates wins. With the example above and A_Heff 4 (3*4 =
            // 12), the result is 10.
            return Math.Min(CritSpacingTau, CritSpacingBoundary);
        }

        /// <summary>
        /// Calculate the group data
        /// </summary>
        /// <param name="anchorForce"></param>
        private List<double> Calc_Anchor_Group_Data(AnchorForce anchorForce)
        {
            // Links each pair of tension anchors (Tension_N > 0) whose larger stored X/Y spacing
            // is under 3*A_Heff. It then counts, per row, the anchors linked to each tension
            // anchor, itself included. It returns [largest count, largest linked spacing].
            // Group_Index and Group_Spacing on anchorForce are replaced with new arrays, and
            // A_Spacings_Max is written for each tension pair.
            int I;
            List<double> returnList = new List<double>(2);
            returnList.Add(0);
            returnList.Add(0);
            //'====================================================================Check for Applied Stress
            List<double> Stress_Distance = new List<double>();
            for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                Stress_Distance.Add(0);
            List<int> individualGroupCount = new List<int>();
            //'==============Check "While" ============================================
            for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                individualGroupCount.Add(0);

            anchorForce.Group_Index = new double[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count]; //'Matrix 2d Array containin the references to the anchors in tension
            anchorForce.Group_Spacing = new List<double>(anchorForce.AnchorLocations.Count); // 'Array containing the maximum spacing for each anchor in tension
            for (int loop = 0; loop < anchorForce.AnchorLocations.Count; loop++)
                anchorForce.Group_Spacing.Add(0);
            double ActualAnchorGroupCount = 0; //'Number of anchor in a particular tension group
            double CriticalSpacingGroup = 0; //'Maximum Tau-critical spacing for a particular tension group
            //'****************************************
            int J = 0;
            while (J < anchorForce.AnchorLocations.Count - 1)
            {
                // Only tension anchors start a row; the rows of other anchors stay zero.
                if (anchorForce.Tension_N[J] > 0)
                {
                    //'Sets up an index tying the tension anchors
                    anchorForce.Group_Index[J, J] = 1;
                    anchorForce.Group_Spacing[J] = 0;
                    I = J + 1;
                    //'==============Check "While" ============================================
                    while (I < anchorForce.AnchorLocations.Count)
                    {
                        //'==============Check "If" ============================================
                        if (anchorForce.Tension_N[I] > 0)
                        {
                            anchorForce.Group_Index[I, I] = 1;
                            // Spacings are read from the upper triangle [J, I] with J < I.
                            double Sx = anchorForce.A_Spacings_X[J, I];
                            double Sy = anchorForce.A_Spacings_Y[J, I];
                            anchorForce.A_Spacings_Max[J, I] = Math.Max(Sx, Sy);

                            //'==============Check "If" ============================================
                            if (anchorForce.A_Spacings_Max[J, I] < 3 * anchorForce.A_Heff)
                            {
                                // The link is strict: with A_Heff 4 the limit is 12, so a spacing
                                // of 10 links the pair and a spacing of 12 does not.
                                Stress_Distance[J] = Math.Max(anchorForce.A_Spacings_Max[J, I], Stress_Distance[J]);
                                anchorForce.Group_Index[J, I] = 1;
                            }
                            else
                            {
                                anchorForce.Group_Index[J, I] = 0;
                            }
                        }
                        //'==============Check "If" ============================================
                        if (anchorForce.Group_Index[J, I] == 1)
                        {
                            // Mirrors the link so that later rows also count earlier partners. For
                            // a non-tension partner, Group_Index[J, I] was never set, so nothing
                            // is mirrored.
                            anchorForce.Group_Index[I, J] = 1;
                        }

                        I = I + 1;
                    }

                    // Counts the ones in row J: the diagonal, links found in this row and links
                    // mirrored from earlier rows. Example: three tension anchors 10 apart with
                    // limit 12 link (0,1) and (1,2) but not (0,2), so rows 0 and 1 count 2 and 3.
                    I = 0;
                    //'==============Check "While" ============================================
                    while (I < anchorForce.AnchorLocations.Count)
                    {

                        //'==============Check "If" ============================================
                        if (anchorForce.Group_Index[J, I] == 1)
                        {
                            individualGroupCount[J] = individualGroupCount[J] + 1;
                        }

                        I = I + 1;
                    }
                    // Continuing the example, ActualAnchorGroupCount becomes 3 and
                    // CriticalSpacingGroup becomes 10.
                    ActualAnchorGroupCount = Math.Max(ActualAnchorGroupCount, individualGroupCount[J]);
                    CriticalSpacingGroup = Math.Max(CriticalSpacingGroup, Stress_Distance[J]);
                }
                J = J + 1;
            } //do once for EVERY ANCHOR. Loop
            // With no tension anchors, both entries stay 0.
            returnList[0] = ActualAnchorGroupCount;
            returnList[1] = CriticalSpacingGroup;
            return returnList;
        }


        /// <summary>
        /// Calculate the PSI_ED_Na factor
        /// </summary>
        /// <param name="Ca_Min"></param>
        /// <param name="C_Na"></param>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private double Calc_PSI_ED_NA(double Ca_Min, double C_Na, AnchorForce anchorForce)
        {
            if (Ca_Min < C_Na)
            {
                // Example: Ca_Min 6 and C_Na 12 give 0.7 + 0.3*0.5 = 0.85. Ca_Min equal to or
                // beyond C_Na gives 1.
                return 0.7 + 0.3 * Ca_Min / C_Na;

            }

            else
            {
                return 1;
            }
        }

        #endregion



    }
}

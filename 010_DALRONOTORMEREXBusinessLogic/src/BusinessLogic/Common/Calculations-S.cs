/*
 * Computes concrete shear capacities for an anchor group and stores them on the AnchorForce object
 * that is passed in and returned. V_Breakout_Case2 checks each active slab edge, builds the
 * breakout capacity against that edge and keeps the edge with the highest demand/capacity ratio.
 * The shear pryout path runs the tension breakout recomputation in
 * DCR_Tension_Breakout_ToCalculate_Pryout, and for adhesive anchors also the bond recomputation in
 * DCR_Tension_Bond_ToCalculate_Pryout, then scales the smaller result by K_CP. Calc_Tau_Final
 * writes Tau_Uncr and Tau_Limit, which Calc_Cac reads to write the adhesive Cac, which the bond
 * recomputation in turn reads, so these must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using AnchorForce = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorForce;
using Breakout = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Breakout;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;
using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        #region Shear

        #region Shear Breakout

        /// <summary>
        /// Runs once per active edge (index 0 to 3) and keeps the edge with the largest shear
        /// breakout ratio Vu / (phi * Vcbg). Per edge it finds the loading anchors nearest that
        /// edge, derives the projected areas and the basic strength Vb, applies the PSI factors,
        /// and records the ratio. Only the governing edge's intermediate values are copied into a
        /// new DCR_V_Breakout_2. If no edge is processed, an empty Breakout is stored instead.
        /// </summary>
        private AnchorForce V_Breakout_Case2(AnchorForce anchorForce)
        {
            int i, j, k;
            double cb;
            bool bTemp;
            double dTemp2 = -1;
            int n, p, q;
            double Sum_Vcx = 0.0, Sum_Vcy = 0.0, Sum_V = 0.0;
            double PHI_V_Breakout = 0.0;
            double Anchor_Length = 0.0;
            // Each per-edge list has exactly four slots indexed by edge number. Edges that are
            // skipped keep 0.0, and only the governing slot is read after the loop.
            List<double> Caone_Edge = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                Caone_Edge.Add(0.0);
            }
            List<double> Caone_Max_Prime = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                Caone_Max_Prime.Add(0.0);
            }
            List<double> Avc = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                Avc.Add(0.0);
            }
            List<double> Avco = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                Avco.Add(0.0);
            }
            List<double> Vu = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                Vu.Add(0.0);
            }
            List<double> Vb = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                Vb.Add(0.0);
            }
            List<double> PSI_EC_V = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                PSI_EC_V.Add(0.0);
            }
            List<double> PSI_ED_V = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                PSI_ED_V.Add(0.0);
            }
            List<double> PSI_C_V = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                PSI_C_V.Add(0.0);
            }
            List<double> PSI_H_V = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                PSI_H_V.Add(0.0);
            }
            List<double> Vcbg = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                Vcbg.Add(0.0);
            }
            List<double> PHI_Vcbg = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                PHI_Vcbg.Add(0.0);
            }
            List<double> DCR_V = new List<double>(4);
            for (int jj = 0; jj < 4; jj++)
            {
                DCR_V.Add(0.0);
            }
            // Distance of each anchor to each edge, [anchor, edge]. Entries for anchors that do
            // not load a given edge keep the array default of 0.
            double[,] Con_Edge_X = new double[anchorForce.AnchorLocations.Count, 4];
            // Marks, per edge, the anchors at the minimum edge distance. These flags are passed on
            // to Calc_Caone_Prime_Max and Calc_Avc.
            bool[,] Flag = new bool[anchorForce.AnchorLocations.Count, 4];
            double Anchor_Diameter = GetAnchorDiameter(anchorForce);
            // m is incremented on every path through the edge loop (inactive edge, edge with no
            // loading anchor, and the normal end), so at edge i it always equals i + 1. The p, q
            // and n values below depend on that.
            int m = 1;
            for (i = 0; i < 4; i++)
            {
                if (!anchorForce.Active_Edges[i])
                {
                    m = m + 1;
                    continue;
                }

                Caone_Edge[i] = 0.0;
                bTemp = false;
                // Sign of the edge direction: floor((i+1)/3) is 0 for i = 0 and 1 and is 1 for i =
                // 2 and 3. That gives cb = -1 for edges 0 and 1 and cb = +1 for edges 2 and 3.
                cb = Math.Pow(-1.0, Math.Floor(((double)(i + 1) / 3)) + 1);
                // With m = i + 1, edges 0 and 2 get p = 2, q = 1, n = 4, and edges 1 and 3 get p =
                // 1, q = 2, n = 3. So q selects the axis perpendicular to the edge (X or Y) and p
                // selects the other axis.
                p = 1 + m % 2;
                q = 2 - m % 2;
                n = 3 + m % 2;
                for (j = 0; j < anchorForce.AnchorLocations.Count; j++)
                {
                    double Forcedir = 0.0;
                    double PointLocation = 0.0;

                    // Shear and coordinate along the q axis, measured perpendicular to the edge.
                    if (q == 1)
                    {
                        Forcedir = anchorForce.AnchorLocations[j].Vx;
                        PointLocation = anchorForce.AnchorLocations[j].PointX;
                    }
                    else if (q == 2)
                    {
                        Forcedir = anchorForce.AnchorLocations[j].Vy;
                        PointLocation = anchorForce.AnchorLocations[j].PointY;
                    }

                    double primeForceDir = 0.0;

                    //V_prime
                    if (p == 1)
                    {
                        // Shear along the p axis, used only to test whether it is nonzero.
                        primeForceDir = anchorForce.AnchorLocations[j].Vx;
                    }
                    else if (p == 2)
                    {
                        primeForceDir = anchorForce.AnchorLocations[j].Vy;
                    }

                    // An anchor counts toward this edge when its q-axis shear points the way cb
                    // gives, or when it has any p-axis shear at all. For example, on edge 2 (cb =
                    // +1, q = 1) an anchor with Vx = 3 counts, but one with Vx = -3 and Vy = 0
                    // does not.
                    if (((cb * Forcedir) > 0) || primeForceDir != 0)
                    {
                        // Distance from the anchor to the edge line stored in Con_Edge_Array[i],
                        // taken along the q axis.
                        Con_Edge_X[j, i] = Math.Abs(anchorForce.Con_Edge_Array[i] - PointLocation);

                        // The first loading anchor sets Caone_Edge[i], and later loading anchors
                        // keep the smallest distance. Anchors at that distance are flagged below.
                        Caone_Edge[i] = bTemp ? Math.Min(Caone_Edge[i], Con_Edge_X[j, i]) : Con_Edge_X[j, i];

                        bTemp = true;
                    }
                }
                // bTemp remains false when no anchor loads this edge, so the edge is skipped and
                // its slots stay 0.
                if (!bTemp)
                {
                    //skip the edges for corner anchor
                    m = m + 1;
                    continue;
                }
                for (j = 0; j < anchorForce.AnchorLocations.Count; j++)
                {
                    // The comparison is exact floating-point equality, so only anchors whose
                    // distance is exactly the minimum are flagged. When the minimum is 0, that
                    // includes unloaded anchors whose entry was left at 0.
                    if (Con_Edge_X[j, i] == Caone_Edge[i])
                    {
                        Flag[j, i] = true;
                    }
                    else
                    {
                        Flag[j, i] = false;
                    }
                }

                //Calculate Caone_Max_Prime
                Caone_Max_Prime[i] = Calc_Caone_Prime_Max(anchorForce, cb, p, q, Con_Edge_X, Caone_Edge, i, Flag);
                // Caone_Max_Prime[i], the edge distance returned by Calc_Caone_Prime_Max from the
                // flagged anchors, is used for Avc, Avco, Vb, and the eccentricity, edge and
                // thickness factors below.
                Avc[i] = Calc_Avc(cb, p, q, n, Caone_Max_Prime[i], Flag, i, anchorForce) ; //Avc
                // Single-anchor projected area, 4.5 * ca1^2. For example, ca1 = 4 gives Avco = 72.
                Avco[i] = 4.5 * Math.Pow(Caone_Max_Prime[i], 2); //Avco

                // The group area is capped at anchor count times Avco. With three anchors and Avco
                // = 72, Avc cannot exceed 216, so Avc / Avco is at most 3.
                Avc[i] = Math.Min(Avc[i], anchorForce.AnchorLocations.Count * Avco[i]);
                k = 0;
                Vu[i] = 0.0;
                Sum_Vcx = 0.0;
                Sum_Vcy = 0.0;
                // Sums absolute shear magnitudes over all anchors, not only the flagged ones, and
                // the sums are reset for each edge.
                for (k = 0; k < anchorForce.AnchorLocations.Count; k++)
                {
                            
                        // For edge index 2, the Vy magnitudes go into Sum_Vcx and the Vx
                        // magnitudes into Sum_Vcy. Every other edge sums each component directly.
                        if (i == 2 || i == 4)
                        {
                            // Sum_Vcx and Sum_Vcy are reset for each edge, so Vu for an edge
                            // includes only the anchor shears summed for that edge.
                            Sum_Vcx = Sum_Vcx + Math.Abs(anchorForce.AnchorLocations[k].Vy);
                            Sum_Vcy = Sum_Vcy + Math.Abs(anchorForce.AnchorLocations[k].Vx); //New sum Vc per Axis
                        }
                        else
                        {
                            Sum_Vcx = Sum_Vcx + Math.Abs(anchorForce.AnchorLocations[k].Vx);
                            Sum_Vcy = Sum_Vcy + Math.Abs(anchorForce.AnchorLocations[k].Vy); //New sum Vc per Axis
                        
                    
                }
                }

                // Resultant demand for this edge. For example, sums of 3 and 4 give Vu = 5.
                Vu[i] = Math.Sqrt(Math.Pow(Sum_Vcx, 2) + Math.Pow(Sum_Vcy, 2));//Plane summation

                // Lambda and Lambda_A are recomputed for each edge from the same anchorForce, so
                // every edge uses the same values.
                double Lambda = Calc_Lambda(anchorForce);
                double Lambda_A = Calc_Lambda_A(Lambda, anchorForce, false);

                // A positive AnchorLengthEffective overrides the default, min(A_Heff, 8d). For
                // example, A_Heff = 6 and d = 0.5 give min(6, 4) = 4.
                if (anchorForce.AnchorLengthEffective > 0)
                {
                    Anchor_Length = anchorForce.AnchorLengthEffective;
                }
                else
                {
                    Anchor_Length = Math.Min(anchorForce.A_Heff, 8.0 * Anchor_Diameter);
                }

                double Vb1 = 0;
                double Vb2 = 0;
                double Vb3 = 0;

                // The coefficients depend on the unit system: 8, 7 and 9 for imperial, and 0.66,
                // 0.6 and 3.7 otherwise. Vb1 and Vb2 scale with (length/d)^0.2 * sqrt(d), while
                // Vb3 does not depend on length or diameter.
                if(anchorForce.CurrentDesignUnit == (int)DesignUnit.ImperialDesignUnit)
                {
                    Vb1 = 8.0 * Math.Pow((Anchor_Length / Anchor_Diameter), 0.2) * Math.Sqrt(Anchor_Diameter) * Lambda_A * Math.Sqrt(anchorForce.B_Strength ) 
                   * Math.Pow(Caone_Max_Prime[i], 1.5); //Vb   

                    Vb2 = 7.0 * Math.Pow((Anchor_Length / Anchor_Diameter), 0.2) * Math.Sqrt(Anchor_Diameter) * Lambda_A * Math.Sqrt(anchorForce.B_Strength ) 
                  * Math.Pow(Caone_Max_Prime[i], 1.5); //Vb   

                    Vb3 = 9.0 * Lambda_A * Math.Sqrt(anchorForce.B_Strength) * Math.Pow(Caone_Max_Prime[i], 1.5);
                }
                else
                {
                    Vb1 = 0.66 * Math.Pow((Anchor_Length / Anchor_Diameter), 0.2) * Math.Sqrt(Anchor_Diameter) * Lambda_A * Math.Sqrt(anchorForce.B_Strength) 
                   * Math.Pow(Caone_Max_Prime[i], 1.5); //Vb   

                    Vb2 = 0.6 * Math.Pow((Anchor_Length / Anchor_Diameter), 0.2) * Math.Sqrt(Anchor_Diameter) * Lambda_A * Math.Sqrt(anchorForce.B_Strength) 
                  * Math.Pow(Caone_Max_Prime[i], 1.5); //Vb   

                    Vb3 = 3.7 * Lambda_A * Math.Sqrt(anchorForce.B_Strength) * Math.Pow(Caone_Max_Prime[i], 1.5);
                }
                
                // Only a welded stud whose base plate is thicker than max(0.375, d/2) uses the
                // larger Vb1. For d = 1.0 the threshold is 0.5, so a 0.625 plate gets Vb1 and a
                // 0.5 plate gets Vb2. All other anchors use Vb2.
                if (anchorForce.SelectedAnchor.AnchorFamilyName == "WELDED STUD")
                {
                    double temp_ref = Math.Max(0.375, Anchor_Diameter / 2);
                    if (anchorForce.BasePlateThickness > temp_ref)
                    {
                        Vb[i] = (Vb1);
                    }
                    else
                    {
                        Vb[i] = (Vb2);
                    }
                }
                else
                {
                    Vb[i] = (Vb2);
                }
                // Vb is capped by the Vb3 expression, which depends only on concrete strength and
                // edge distance.
                Vb[i] = Math.Min(Vb[i], Vb3);

                // The eccentricity and edge factors depend on the edge orientation (cb, p, q) and
                // on ca1. The cracking factor depends only on anchorForce, so it is the same for
                // every edge.
                PSI_EC_V[i] = Calc_PSI_EC_V(i, cb, q, Caone_Max_Prime[i], anchorForce);
                PSI_ED_V[i] = Calc_PSI_ED_V(i, cb, p, q, Caone_Max_Prime[i], anchorForce);
                PSI_C_V[i] = Calc_PSI_C_V(anchorForce);
                PSI_H_V[i] = Calc_PSI_H_V(Caone_Max_Prime[i], anchorForce);
                // For example, Avc/Avco = 1.5 with all PSI = 1 and Vb = 10 gives Vcbg = 15.
                Vcbg[i] = Avc[i] / Avco[i] * PSI_EC_V[i] * PSI_ED_V[i] * PSI_C_V[i] * PSI_H_V[i] * Vb[i];//Vcbg

                int anchorCategory = GetAnchorCategory(anchorForce);
                // The strength reduction factor depends only on the anchor category and the "V"
                // load type, so it is the same for every edge. The value from the last processed
                // edge is the one stored.
                PHI_V_Breakout = Calc_PHI_General(anchorCategory, "V", anchorForce);
                PHI_Vcbg[i] = PHI_V_Breakout * Vcbg[i];
                // This is plain double division, so a PHI_Vcbg of 0 gives infinity, or NaN when Vu
                // is also 0, rather than an exception.
                DCR_V[i] = Vu[i] / PHI_Vcbg[i];
                // Sum_V holds the running maximum ratio. Because equality is tested after the
                // update, a later edge with a ratio equal to the maximum replaces an earlier one
                // as the critical edge.
                Sum_V = Math.Max(DCR_V[i], Sum_V);
                if (Sum_V == DCR_V[i])
                {
                    dTemp2 = i;
                }

                m = m + 1;

            }

            // dTemp2 stays -1 when every edge was inactive or had no loading anchor.
            if (dTemp2 < 0)
            {
                anchorForce.DCR_V_Breakout_2 = new Breakout();
                return anchorForce;
            }
            // Index of the governing edge, used to read each per-edge list below.
            i = (int)dTemp2;

            // A new Breakout object replaces any earlier one on every call, so no values from a
            // previous run remain.
            anchorForce.DCR_V_Breakout_2 = new Breakout();
            anchorForce.DCR_V_Breakout_2.Caone_Max_Prime = Caone_Max_Prime[i];
            anchorForce.DCR_V_Breakout_2.Avco = Avco[i];
            anchorForce.DCR_V_Breakout_2.Avc = Avc[i];
            anchorForce.DCR_V_Breakout_2.Vu = Vu[i];
            anchorForce.DCR_V_Breakout_2.Vb = Vb[i];
            anchorForce.DCR_V_Breakout_2.PSI_EC_V = PSI_EC_V[i];
            anchorForce.DCR_V_Breakout_2.PSI_ED_V = PSI_ED_V[i];
            anchorForce.DCR_V_Breakout_2.PSI_C_V = PSI_C_V[i];
            anchorForce.DCR_V_Breakout_2.PSI_H_V = PSI_H_V[i];
            anchorForce.DCR_V_Breakout_2.Vcbg = Vcbg[i];
            anchorForce.DCR_V_Breakout_2.PHI_V_Breakout = PHI_V_Breakout;
            anchorForce.DCR_V_Breakout_2.PHI_Vcbg = PHI_Vcbg[i];
            anchorForce.DCR_V_Breakout_2.DCR_V_Breakout = DCR_V[i];
            // Edge index 0 to 3 of the governing edge.
            anchorForce.DCR_V_Breakout_2.Critical_Edge = (int)dTemp2;
            // Anchor_Length is computed the same way on every processed edge, so the value left
            // from the last edge applies to the governing one.
            anchorForce.DCR_V_Breakout_2.A_Length_B = Anchor_Length;

            return anchorForce;

        }

        /// <summary>
        /// Picks the diameter source by anchor group. Adhesive anchors read the adhesive insert
        /// size. Cast-in-place families 20, 36, 37 and 38 read the bolt insert size. Mechanical
        /// drop-in anchors (connection style 2) prefer the mechanical additional-properties
        /// diameter when that object exists. All remaining mechanical and cast-in-place anchors use
        /// SelectedAnchorSize.AnchorDiameter. Any other group returns 0.0. Exceptions are logged
        /// with their text and rethrown.
        /// </summary>
        public double GetAnchorDiameter(AnchorForce anchorForce)
        {
            double result = 0.0;
            try{
            if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.AdhesiveAnchors))
            {
                result = Convert.ToDouble(anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter);
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.CastInPlaceAnchors)
                && (anchorForce.SelectedAnchor.AnchorFamilyID == 20 || anchorForce.SelectedAnchor.AnchorFamilyID == 36 || anchorForce.SelectedAnchor.AnchorFamilyID == 37 || anchorForce.SelectedAnchor.AnchorFamilyID == 38))
            {
                result = Convert.ToDouble(anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter);
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.MechanicalAnchors))
            {
                // Only connection style 2 consults the additional-properties object, and it falls
                // back to AnchorDiameter when that object is null.
                if (anchorForce.SelectedAnchorSize.ConnectionStyleID == 2)//drop in anchor
                {
                    //we have to consider Nominal_Diameter coming from database here
                    if (anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
                    {
                        result = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NominalDiameter;
                    }
                    else
                    {
                        result = Convert.ToDouble(anchorForce.SelectedAnchorSize.AnchorDiameter);
                    }                    
                }
                else
                {
                    result = Convert.ToDouble(anchorForce.SelectedAnchorSize.AnchorDiameter);
                }
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.CastInPlaceAnchors)
                && anchorForce.SelectedAnchor.AnchorFamilyID != 20 && anchorForce.SelectedAnchor.AnchorFamilyID != 36 && anchorForce.SelectedAnchor.AnchorFamilyID != 37 && anchorForce.SelectedAnchor.AnchorFamilyID != 38)
            {
                result = Convert.ToDouble(anchorForce.SelectedAnchorSize.AnchorDiameter);
            }
            }catch(Exception ex)
            {
                DALRONO.TORMEREX.Logging.Log.WriteLog("Error when calculating Anchor diameter in : GetAnchorDiameter() " + ex.ToString(), LogType.Error);
                throw ex;
            }
            return result;
        }

        #endregion

        #region Shear Bond

        #region To Calculate Pryout Cracking

        /// <summary>
        /// Recomputes the adhesive bond capacity Nag for the pryout check and stores it in NagP and
        /// the Pryout_* fields. It also overwrites anchorForce.C_Na as a side effect. When
        /// torsional is true, the projected area equals the single-anchor area ANa0 and the
        /// eccentricity factor is 1.0, so only the remaining factors reduce Nba.
        /// </summary>
        private AnchorForce DCR_Tension_Bond_ToCalculate_Pryout(AnchorForce anchorForce, bool torsional = false)
        {
            double Seismic_Factor_βs = 0;
            double cNa = 0;
            double ANa0 = 0;
            double ANa = 0;  
            double Nba = 0;
            double Psi_ec_NA = 0;
            double Psi_ed_NA = 0;
            double Psi_cp_NA = 0;
            double Psi_g_NA = 0;
            double Nag = 0;

            try
            {
                // Reads the Cac that Calc_Cac writes onto the adhesive insert size, so Calc_Cac
                // must have run first for this value to be current. Under this name it is passed
                // to the splitting factor.
                Seismic_Factor_βs = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Cac;

                cNa = anchorForce.C_Na = Calc_C_NA(anchorForce);
                ANa0 = Calc_Anao(anchorForce);

                if (!torsional)
                {
                    // The projected area is built with the bond influence distance cNa rather than
                    // a multiple of the embedment depth.
                    ANa = Area_Anc(anchorForce, cNa, true);
                    Psi_ec_NA = Calc_PSI_EC_N(anchorForce, cNa, true, true);
                }
                else {
                    ANa = ANa0;
                    Psi_ec_NA = 1.0;
                }

                Nba = Calc_Nba(anchorForce);

                // Both the edge factor and the splitting factor use the smallest edge distance
                // Camin together with cNa.
                Psi_ed_NA = Calc_PSI_ED_NA(anchorForce.Camin,cNa,anchorForce);

                Psi_g_NA = Calc_PSI_G_NA(anchorForce);

                Psi_cp_NA = Calc_PSI_CP_NA(cNa,Seismic_Factor_βs,anchorForce.Camin, anchorForce);

                Nag = Calc_Nag(ANa, ANa0, Psi_ec_NA, Psi_ed_NA, Psi_cp_NA, Psi_g_NA, Nba, anchorForce);

                anchorForce.NagP = Nag;
                anchorForce.Pryout_NagP = Nag;
                anchorForce.Pryout_C_Na = cNa;
                anchorForce.Pryout_Anao = ANa0;
                anchorForce.Pryout_Ana = ANa;
                anchorForce.Pryout_Nba = Nba;
                anchorForce.Pryout_PSI_EC_NA = Psi_ec_NA;
                anchorForce.Pryout_PSI_ED_NA = Psi_ed_NA;
                anchorForce.Pryout_PSI_CP_NA = Psi_cp_NA;
                anchorForce.Pryout_PSI_G_NA = Psi_g_NA;

            }
            catch (Exception ex)
            {
                Log.WriteLog("Error occored in DCR_Tension_Bond_ToCalculate_Pryout(): ", LogType.Error, ex);
                throw ex;
            }

            return anchorForce;
        }

        /// <summary>
        /// Recomputes the concrete tension breakout Breakout_NP for pryout using the modified
        /// embedment depth from Calc_Heff_Prime. It stores every intermediate value on the Pryout_*
        /// fields of anchorForce. A torsional load uses the single-anchor area and an eccentricity
        /// factor of 1.0.
        /// </summary>
        public AnchorForce DCR_Tension_Breakout_ToCalculate_Pryout(AnchorForce anchorForce, bool torsional = false)
        {
            double Nbp = 0;
            double Psi_ec_NP = 1;
            double Anco = 0;
            double Anc = 0;

            double Psi_ed_N = 0;
            double Psi_c_N = 0;
            double Psi_cp_N = 0;
            double Lambda = 0;
            double Lambda_A = 0;
            double Nb = 0;
            double Kc = 0;
            double A_Heff_P = 0;

            try
            {
                Lambda = Calc_Lambda(anchorForce);
                Lambda_A = Calc_Lambda_A(Lambda, anchorForce, false);

                A_Heff_P = Calc_Heff_Prime(anchorForce);

                Anco = Area_Anco(A_Heff_P);

                if (!torsional)
                {
                    // The group area is projected at 1.5 times the modified embedment depth.
                    Anc = Area_Anc(anchorForce, 1.5 * A_Heff_P, true);
                    Psi_ec_NP = Calc_PSI_EC_N(anchorForce, A_Heff_P, true, false);
                }
                else
                {
                    Anc = Anco;
                    Psi_ec_NP = 1.0;
                }

                Kc = Calc_Kc(anchorForce);

                Nb = Calc_Nb(Kc, Lambda_A, A_Heff_P,anchorForce);

                Psi_ed_N = Calc_PSI_EDN( A_Heff_P, anchorForce);

                Psi_c_N = Calc_PSI_CN(anchorForce);

                Psi_cp_N = Calc_PSI_CP_N(anchorForce) ;

                // The area ratio is capped at the anchor count. For example, Anc = 500 and Anco =
                // 324 with one anchor give min(500, 324) / 324 = 1, so Nbp equals the product of
                // the PSI factors and Nb.
                anchorForce.Breakout_NP = Nbp = Math.Min(Anc,anchorForce.AnchorLocations.Count * Anco) / Anco * Psi_ec_NP * Psi_ed_N * Psi_c_N * Psi_cp_N * Nb;
                anchorForce.Pryout_Anco = Anco;
                anchorForce.Pryout_Anc = Anc;
                anchorForce.Pryout_Nb = Nb;
                anchorForce.Pryout_Kc = Kc;
                anchorForce.Pryout_Lambda = Lambda;
                anchorForce.Pryout_Lambda_A = Lambda_A;
                anchorForce.Pryout_Psi_EC_N = Psi_ec_NP;
                anchorForce.Pryout_Psi_ED_N = Psi_ed_N;
                anchorForce.Pryout_Psi_C_N = Psi_c_N;
                anchorForce.Pryout_Psi_CP_N = Psi_cp_N;
                anchorForce.Pryout_A_Heff_P = A_Heff_P;
            }
            catch (Exception ex)
            {
                DALRONO.TORMEREX.Logging.Log.WriteLog("Error Occoured in DCR_Tension_Breakout_ToCalculate_Pryout(): " + ex.Message, LogType.Error, ex);
                throw ex;
            }

            return anchorForce;
        }

        #endregion

        #region Shear Pryout

        /// <summary>
        /// Computes the pryout ratio as demand over phi * K_CP times the nominal tension capacity.
        /// It also copies the already stored Breakout_N and Nag into Tension_Breakout and
        /// Tension_Bond for reporting.
        /// </summary>
        private AnchorForce DCR_Shear_Pryout(AnchorForce anchorForce)
        {
            double Breakout_N = anchorForce.Breakout_N;
            double Nag = anchorForce.Nag;
            double K_CP = 0;
            double V_cpg = 0;
            double PHIuniversal;
            double temp_limit = 0;
            double V_Capacity_Pryout = 0; // Nominal_Pryout
            double V_Demand_Pryout = 0;
            double DCR_V_Pryout = 0;

            bool torsional_1 = false;
            // Torsion changes both the capacity path (single-anchor areas in the tension
            // recomputations) and the demand used below.
            torsional_1 = Chk_Torsion(anchorForce);

            // The threshold comes from the global unit setting, not from
            // anchorForce.CurrentDesignUnit: 65 for metric and 2.5 otherwise.
            if(Globals.Default.CurrentDesignUnit == (int) DesignUnit.MetricDesignUnit)
            {
                temp_limit = 65;
            }
            else
            {
                temp_limit = 2.5;
            }

            // For example, in imperial units A_Heff = 2.0 gives K_CP = 1.0, and A_Heff = 2.5 or
            // more gives 2.0.
            if (anchorForce.A_Heff < temp_limit)
                K_CP = 1.0;
            else
                K_CP = 2.0;// Kcp

            V_cpg = Calc_Nominal_Pryout(anchorForce, K_CP, torsional_1);

            int anchorCategory = GetAnchorCategory(anchorForce);

            PHIuniversal = Calc_PHI_General((int)anchorCategory,"V",anchorForce);

            V_Capacity_Pryout = PHIuniversal * V_cpg;

            // Without torsion the group shear V_uag is the demand. With torsion the demand is
            // Demand_Steel_V.
            if (!torsional_1)
            {
                V_Demand_Pryout = anchorForce.V_uag;
                DCR_V_Pryout = V_Demand_Pryout / V_Capacity_Pryout; // DCR_Pryout 
            }
            else
            {
                V_Demand_Pryout = anchorForce.Demand_Steel_V;
                DCR_V_Pryout = V_Demand_Pryout / V_Capacity_Pryout; // DCR_Pryout 
            }

            anchorForce.Tension_Breakout = Breakout_N;
            anchorForce.Tension_Bond = Nag;
            anchorForce.K_CP = K_CP;
            anchorForce.V_cpg = V_cpg;
            anchorForce.PHI_V_Pryout = PHIuniversal;
            anchorForce.V_Capacity_Pryout = V_Capacity_Pryout;
            anchorForce.V_Demand_Pryout = V_Demand_Pryout;
            anchorForce.DCR_V_Pryout = DCR_V_Pryout;

            return anchorForce;
        }

        /// <summary>
        /// Always recomputes the tension breakout. For adhesive anchors it also recomputes bond,
        /// and the smaller of the two governs. For example, K_CP = 2, NagP = 8 and Breakout_NP = 10
        /// give V_cpg = 16.
        /// </summary>
        private double Calc_Nominal_Pryout(AnchorForce anchorForce, double K_CP, bool torsional = false)
        {
            double Breakout_Np = DCR_Tension_Breakout_ToCalculate_Pryout(anchorForce, torsional).Breakout_NP;
            double V_cpg;

            if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.AdhesiveAnchors))
            {
                double Bond_Np = DCR_Tension_Bond_ToCalculate_Pryout(anchorForce, torsional).NagP;
                // Both recomputation methods write into and return the same anchorForce, so NagP
                // and Breakout_NP here hold the values just computed.
                V_cpg = K_CP * Math.Min(anchorForce.NagP, anchorForce.Breakout_NP);
            }
            else
            {
                V_cpg = K_CP * (Breakout_Np); // Nominal_Pryout
            }

            return V_cpg;
        }

        /// <summary>
        /// Reports torsion when some anchor has a different sign from anchor 0 in both Vx and Vy.
        /// For example, (+, +) against (-, -) is torsional, but (+, +) against (-, +) is not.
        /// Math.Sign(0) is 0, so a zero component counts as a different sign. With fewer than two
        /// anchors the loop does not run and the result is false. An exception is logged and also
        /// yields false.
        /// </summary>
        private bool Chk_Torsion(AnchorForce anchorForce)
        {
            try
            {
                bool torsional_1 = false;

                //for torsional conditions
                for (int j = 0; j < anchorForce.AnchorLocations.Count - 1; j++)
                {
                    if ((Math.Sign(anchorForce.AnchorLocations[0].Vx) != Math.Sign(anchorForce.AnchorLocations[j + 1].Vx)) &&
                        (Math.Sign(anchorForce.AnchorLocations[0].Vy) != Math.Sign(anchorForce.AnchorLocations[j + 1].Vy)))
                    {
                        torsional_1 = true;
                        break;
                    }
                }
                return torsional_1;
            }
            catch (Exception error)
            {
                Log.WriteLog(error.Message, LogType.Error);
            }
            return false;
        }

        /// <summary>
        /// Combines the governing tension and shear ratios. When both exceed 0.2 the result is (N +
        /// V) / 1.2, so N = 0.5 and V = 0.4 give 0.75. When both are at most 0.2 the larger one is
        /// used. Otherwise only the ratio above 0.2 counts, so N = 0.1 and V = 0.6 give 0.6. The
        /// result is rounded to 6 decimals.
        /// </summary>
        private AnchorForce DCR_Interaction_Check(AnchorForce anchorForce)
        {
            double DCR_Interaction = 0;
            if (anchorForce.DCR_N_Max > 0.2 && anchorForce.DCR_V_Max > 0.2)
            {
                DCR_Interaction = (anchorForce.DCR_N_Max + anchorForce.DCR_V_Max) / 1.2;
            }
            else if (anchorForce.DCR_N_Max <= 0.2 && anchorForce.DCR_V_Max <= 0.2)
            {
                DCR_Interaction = Math.Max(anchorForce.DCR_N_Max, anchorForce.DCR_V_Max);
            }
            else if (anchorForce.DCR_N_Max <= 0.2)
            {
                DCR_Interaction = anchorForce.DCR_V_Max;
            }
            else if (anchorForce.DCR_V_Max <= 0.2)
            {
                DCR_Interaction = anchorForce.DCR_N_Max;
            }

            anchorForce.EQ_Interaction_Exp = 1.2; //eqn_interaction_exp
            anchorForce.DCR_Interaction = Math.Round(DCR_Interaction, 6);
            return anchorForce;
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Selects the adhesive bond stresses for the service temperatures, scales them for
        /// concrete strength, and picks the design stress by cracking state. It also writes
        /// Tau_Limit, which Calc_Cac needs.
        /// </summary>
        private AnchorForce Calc_Tau_Final(AnchorForce anchorForce)
        {
            double Tau_Uncr = 0;
            double Tau_Cr = 0;
            double Kuncracked = 0;
            double Tau_Limit = 0;
            double Tau_final = 0;
            double Short_Term_Temperature;
            double Long_Term_Temperature;

            // TrimEnd removes any trailing run of '°' and 'F' characters, so "110°F" becomes
            // "110". A string that still fails to parse leaves the temperature at 0.
            string Temperature_Short = anchorForce.ShortTerm.TrimEnd(new char[] { '°', 'F' });
            string Temperature_Long = anchorForce.LongTerm.TrimEnd(new char[] { '°', 'F' });
            double Temp_Short = 0;
            double Temp_Long = 0;

            double.TryParse(Temperature_Short, out Temp_Short);
            double.TryParse(Temperature_Long, out Temp_Long);

            Short_Term_Temperature = Temp_Short;
            Long_Term_Temperature = Temp_Long;

            DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSizeAdditionalPropertiesForAdhesiveAnchors Adhesive_Anchor_additionalsize = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors;

            // Bands are tested in order 1, 2, 3, and both the short-term and long-term
            // temperatures must fall within the same band. If none matches, both stresses stay 0,
            // and so do the scaled values.
            if (Short_Term_Temperature <= Adhesive_Anchor_additionalsize.A_TempShort1
                && Long_Term_Temperature <= Adhesive_Anchor_additionalsize.A_TempLong1)
            {
                Tau_Uncr = (double)Adhesive_Anchor_additionalsize.TauUnCrackedT1;
                Tau_Cr = (double)Adhesive_Anchor_additionalsize.TauCrackedT1;

            }
            else if (Short_Term_Temperature <= Adhesive_Anchor_additionalsize.A_TempShort2
                    && Long_Term_Temperature <= Adhesive_Anchor_additionalsize.A_TempLong2)
            {
                Tau_Uncr = (double)Adhesive_Anchor_additionalsize.TauUnCrackedT2;
                Tau_Cr = (double)Adhesive_Anchor_additionalsize.TauCrackedT2;
            }
            else if (Short_Term_Temperature <= Adhesive_Anchor_additionalsize.A_TempShort3
                    && Long_Term_Temperature <= Adhesive_Anchor_additionalsize.A_TempLong3)
            {
                Tau_Uncr = (double)Adhesive_Anchor_additionalsize.TauUnCrackedT3;
                Tau_Cr = (double)Adhesive_Anchor_additionalsize.TauCrackedT3;
            }

            // Both stresses use Calc_Increasing_Factor, each with its own exponent (nExpUncr or
            // nExpCr).
            double Calc_Tau_Uncr = Calc_Increasing_Factor(anchorForce, (double)Adhesive_Anchor_additionalsize.nExpUncr);
            double Calc_Tau_Cr = Calc_Increasing_Factor(anchorForce, (double)Adhesive_Anchor_additionalsize.nExpCr);

            anchorForce.Tau_Uncr = Tau_Uncr * Calc_Tau_Uncr;
            anchorForce.Tau_Cr = Tau_Cr * Calc_Tau_Cr;

            // Tau_Limit = KcUncracked * sqrt(A_Heff * B_Strength) / (pi * nominal diameter).
            Kuncracked = (double)Adhesive_Anchor_additionalsize.KcUncracked
                                    * Math.Sqrt(anchorForce.A_Heff * anchorForce.B_Strength) / (Math.PI * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter);
            Tau_Limit = Kuncracked;

            // SelectedState "2" uses the uncracked stress. Otherwise, L_State values 2, 4, 6 and 8
            // apply the AlphaSeismic reduction to the cracked stress, and every other state uses
            // the cracked stress unchanged.
            if (anchorForce.SelectedState.Value == "2") //crack working
            {
                Tau_final = anchorForce.Tau_Uncr;
            }
            else if (anchorForce.L_State.Value == 2 || anchorForce.L_State.Value == 4 || anchorForce.L_State.Value == 6 || anchorForce.L_State.Value == 8)
            {
                Tau_final = (double)Adhesive_Anchor_additionalsize.AlphaSeismic * anchorForce.Tau_Cr;
            }
            else
            {
                Tau_final = anchorForce.Tau_Cr;
            }
            anchorForce.Tau_Final = Tau_final;
            anchorForce.Tau_Limit = Tau_Limit;
            return anchorForce;
        }

        /// <summary>
        /// Sets anchorForce.Cac by anchor group. Adhesive anchors compute it and write it back to
        /// the insert size. Mechanical anchors read the table value. Cast-in-place anchors use 1.5
        /// * A_Heff and write it to either the bolt insert size or the cast-in-place anchor size.
        /// Any other group leaves Cac at 0.
        /// </summary>
        private void Calc_Cac(AnchorForce anchorForce)
        {
            double helpvalue = 0;
            double Cac = 0;
            // Ratio of member thickness to embedment, capped at 2.4 in the formula below. A ratio
            // of 3 gives a last factor of 3.1 - 0.7 * 2.4 = 1.42.
            helpvalue = anchorForce.BaseMaterialThickness / anchorForce.A_Heff;
            if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.AdhesiveAnchors))
            {
                // Uses the smaller of the scaled uncracked stress and Tau_Limit, so Calc_Tau_Final
                // must have run first.
                Cac = (anchorForce.A_Heff) * Math.Pow((Math.Min(anchorForce.Tau_Uncr, anchorForce.Tau_Limit) / 1160), 0.4) * (3.1 - 0.7 * Math.Min(helpvalue, 2.4));
                anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Cac = Cac;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.MechanicalAnchors))
            {
                Cac = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Cac;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.CastInPlaceAnchors))
            {
                // Families 20, 36, 37 and 38 are the cast-in-place bolts, matching the split used
                // in GetAnchorDiameter.
                if ((anchorForce.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.CastInPlaceAnchors)) && (anchorForce.SelectedAnchor.AnchorFamilyID == 20 || anchorForce.SelectedAnchor.AnchorFamilyID == 36 || anchorForce.SelectedAnchor.AnchorFamilyID == 37 || anchorForce.SelectedAnchor.AnchorFamilyID == 38))//bolt
                {
                    Cac = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.Cac = (1.5 * anchorForce.A_Heff);
                }
                else
                {
                    Cac = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Cac = (1.5 * anchorForce.A_Heff);
                }
            }
            anchorForce.Cac = Cac;
        }

        /// <summary>
        /// Returns (B_Strength / 2500) raised to the given exponent. For example, B_Strength = 5000
        /// and an exponent of 0.1 give about 1.072, and B_Strength = 2500 always gives 1. The same
        /// method serves both the uncracked and the cracked exponent.
        /// </summary>
        private double Calc_Increasing_Factor(AnchorForce anchorForce, double nExpUncr)
        {
            double dFactor = 0.0;
            dFactor = Math.Pow((anchorForce.B_Strength / 2500), nExpUncr);
            return dFactor;
        }
    }
}

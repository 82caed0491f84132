/*
 * For a trial neutral-axis angle Theta and compression depth, these methods measure how far a base
 * plate carrying an axial load and two moments is from equilibrium. Plate corners and anchors are
 * rotated by Theta and shifted so the neutral axis sits at y = 0, with the stressed part of the
 * plate above it. A stress that grows linearly from zero at the axis is integrated over the closed
 * plate outline one edge at a time through Sum_Pzi, Sum_Mxi and Sum_Myi. Anchors below the axis
 * get forces proportional to their distance from it. Summed moments are rotated back by -Theta and
 * compared with Loading_Pn, Mxx and Myy.
 */
using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        #region Forces
        /// <summary>
        /// Used by Calc_Loading_Forces to determine the max N and V.
        /// </summary>
        private void Calc_Force_Maximums(AnchorForce anchorForce)
        {
            double N_Value = 0;
            double V_Value = 0;
            double pN_uag = 0;
            double pV_uag = 0;

            #region  N and V loading for steel_tension.
            // N_Value is the largest tension on any single anchor and V_Value the largest shear.
            // Enumerable.Max throws on an empty sequence, so AnchorLocations must hold at least
            // one anchor.
            N_Value = anchorForce.AnchorLocations.Max(T => T.Tensions_N);
            V_Value = anchorForce.AnchorLocations.Max(T => T.V);
            // The group tension N_uag is read back unchanged, while the group shear is rebuilt as
            // the sum of all anchor shears. For example, shears of 2, 3 and 5 give V_uag = 10 and
            // Demand_Steel_V = 5.
            pN_uag  = anchorForce.N_uag;
            pV_uag  = anchorForce.AnchorLocations.Sum(T => T.V);
            #endregion

            // Results are written back onto anchorForce, and nothing else is returned.
            anchorForce.Demand_Steel_N = N_Value;
            anchorForce.N_uag = pN_uag;
            anchorForce.Demand_Steel_V = V_Value;
            anchorForce.V_uag = pV_uag;
        }  
        #endregion

        #region Anchor Moments
        /// <summary>
        /// For calculating resulting forces on each individual anchors.
        /// </summary>
        private List<double> Compression_Only(AnchorForce anchorForce, double Theta, double Length, double Stress)
        {
            // Index 0 holds the axial residual; indexes 1 and 2 hold the moment residuals in the
            // unrotated axes.
            List<double> unknown_Forces = new List<double>() { 0, 0, 0 };
            //* Biuld cap0 into an Array, BasePlatePoint() Structure
            //* Firstly it's rotated----后面要旋转回去

            //* Format Values
            double Ii = 0; double Ij = 0; double Xi = 0;
            double Xj = 0; double Yi = 0; double Yj = 0;
            double Max_Offset = 0; double Offset = 0;
            ObservableCollection<BasePlatePoint> PL = new ObservableCollection<BasePlatePoint>();

            int x = 0;
            double Total_Pzi = 0; double Total_Mxi = 0; double Total_Myi = 0;
            
            #region Calculate Sum Pzi, Mxi, Myi
            //Sum_forces is really a balance of Resulting forces.
            //* Init
            Total_Pzi = 0; Total_Mxi = 0; Total_Myi = 0;

            //* Start rotation at face of concrete
            PL = Rotate_Coords(anchorForce.BasePlatePoints, Theta);

            // Each pass takes one edge of the plate outline, from point x to point x + 1. The last
            // point wraps to point 0 so the outline is closed.
            for (x = 0; x < PL.Count; x++)
            {
                Ii = PL[x].PointX;
                Yi = PL[x].PointY;
                if (x == PL.Count - 1)
                {
                    Ij = PL[0].PointX;
                    Yj = PL[0].PointY;
                }

                else
                {
                    Ij = PL[x + 1].PointX;
                    Yj = PL[x + 1].PointY;
                }

                Max_Offset = 0;
                // Max_Offset is the highest rotated plate coordinate. It does not depend on x, so
                // every pass gets the same value.
                Max_Offset = PL.Max(T => T.PointY);

                // Shifting by Length - Max_Offset puts the plate top at y = Length and the neutral
                // axis at y = 0. For example, with a top at 4 and Length 3, a corner at 4 moves to
                // 3 and a corner at 1 moves to 0.
                Yi = Length + Yi - Max_Offset;
                Yj = Length + Yj - Max_Offset;

                // Stress rises linearly from zero at the axis to Stress at the plate top. These
                // values go into the edge integrals as they are, without being clipped at the
                // axis.
                Xi = Stress / Length * Yi;
                Xj = Stress / Length * Yj;

                // Arguments are passed in the order x, y, stress, which is the order the three
                // edge helpers expect.
                Total_Pzi = Total_Pzi + Sum_Pzi(Ii, Yi, Xi, Ij, Yj, Xj);
                Total_Mxi = Total_Mxi + Sum_Mxi(Ii, Yi, Xi, Ij, Yj, Xj);
                Total_Myi = Total_Myi + Sum_Myi(Ii, Yi, Xi, Ij, Yj, Xj);

            }
            #endregion

            //* find distance between 0 stress line and N axis - 
            Offset = Length - Max_Offset;

            // The moment pair is built as a point with its y component negated, then rotated by
            // -Theta to express it in the unrotated axes.
            AnchorLocation MomentPoint = new AnchorLocation() { PointX = Total_Mxi + anchorForce.Loading_Pn * Offset,  PointY = Total_Myi * -1 };

            ObservableCollection<AnchorLocation> Moment = Rotate_Coords(new ObservableCollection<AnchorLocation>() { MomentPoint }, Theta *-1);

            // The applied axial load is added to the compressive resultant, and each applied
            // moment has the rotated internal moment subtracted from it.
            unknown_Forces[0] = anchorForce.Loading_Pn + Total_Pzi;
            unknown_Forces[1] = anchorForce.Mxx -  Moment[0].PointX;
            unknown_Forces[2] = anchorForce.Myy -  Moment[0].PointY;

            return unknown_Forces; ;
        }
        #endregion


        #region Closed Form Column Methods

        /// <summary>
        /// Returns one force per anchor for a trial neutral axis. Anchors at or below y = 0 after
        /// shifting get Sigma_1 / Offset * Yi when that value is negative, and every other anchor
        /// gets zero.
        /// </summary>
        private List<double> Max_T(AnchorForce anchorForce, double Theta, double Stress, double Y_Length)
        {
            ObservableCollection<AnchorLocation> NA_Anchors_Rotated = new ObservableCollection<AnchorLocation>();
            ObservableCollection<BasePlatePoint> NA_BaseP_Rotated = new ObservableCollection<BasePlatePoint>();
            List<double> Forces = new List<double>();

            NA_Anchors_Rotated = Rotate_Coords(anchorForce.AnchorLocations, Theta);

            NA_BaseP_Rotated = Rotate_Coords(anchorForce.BasePlatePoints, Theta);

            //' **** Finding Max y dist of concrete they're the same though
            double C_Max = Math.Max(Max_Value(NA_BaseP_Rotated, Points.PointY), -999999);
            double C_Min = Math.Min(Min_Value(NA_BaseP_Rotated, Points.PointY), 999999);

            double A_Max = Math.Max(Max_Value(NA_Anchors_Rotated, Points.PointY), -999999);
            double A_Min = Math.Min(Min_Value(NA_Anchors_Rotated, Points.PointY), 999999);

            // This is the height from the plate top down to the lowest anchor. Offset is the part
            // of it below the compression depth Y_Length. For example, a top at 5, lowest anchor
            // at -3 and Y_Length 2 give a height of 8 and an Offset of 6.
            double BasePlateHeight = C_Max - A_Min;
            double Offset = BasePlateHeight - Y_Length;

            //' **** Space Anchors w.r.t. C_Min
            for (int x = 0; x < NA_Anchors_Rotated.Count; x++)
            {
                // After this shift the lowest anchor sits at y = -Offset. In the same frame the
                // plate top would sit at Y_Length and the neutral axis at 0; in the example above
                // the anchor at -3 moves to -6.
                NA_Anchors_Rotated[x].PointY = NA_Anchors_Rotated[x].PointY - Offset - A_Min;
            }
            
            //'  **** Tension / Compression at anchors via plane stress similar triangles ****
            double Sigma_1 = anchorForce.Youngs * Stress * anchorForce.Ase_N * Offset / Y_Length;

            Forces = new List<double>();
            // One zero entry per anchor, so every anchor's result keeps the same index as its
            // anchor.
            for (int y = 0; y < anchorForce.AnchorLocations.Count; y++)
            {
                Forces.Add(0);
            }

            for (int x = 0; x < NA_Anchors_Rotated.Count; x++)
            {
                double Ai = NA_Anchors_Rotated[x].PointX;
                double Yi = NA_Anchors_Rotated[x].PointY;
                //if anchor y distance is greater than 0(N axis) it will be in tension.
                if (Yi > 0)
                {
                    // Anchors above the axis lie in the stressed plate zone and carry no force
                    // here.
                    Forces[x] = 0;
                }
                //if anchors are below the N axis, the min value would not be below N axis, skip.
                else if (Offset == 0)
                {
                    // An Offset of zero would divide by zero below, so these anchors get zero
                    // instead.
                    Forces[x] = 0;
                }
                //Anchors below N axis have compression forces.
                else
                {
                    // The conditional keeps only negative results. With a positive Sigma_1 and a
                    // negative Yi the force is negative; any non-negative product becomes zero.
                    Forces[x] = Sigma_1 / Offset * Yi < 0 ? Sigma_1 / Offset * Yi : 0;
                }
            }
            return Forces;

        }
        /// <summary>
        /// Uses the same anchor shift as Max_T and also shifts the plate so its top sits at
        /// Y_Length. It then integrates the clipped stress block over the plate edges and adds the
        /// anchor forces. It returns the axial residual and two moment residuals, passed through
        /// float.
        /// </summary>
        private List<double> Sum_Forces(AnchorForce anchorForce, double Theta, double S_C, double Y_Length)
        {
            ObservableCollection<AnchorLocation> NA_Anchors_Rotated = new ObservableCollection<AnchorLocation>();
            ObservableCollection<BasePlatePoint> NA_BaseP_Rotated = new ObservableCollection<BasePlatePoint>();           
            double C_Max = 0;
            double A_Max = 0; double A_Min = 0;
            double Offset = 0;
            double Total_Height = 0; double Load_Offset = 0;
            double Total_M_Set_1 = 0; double Total_M_Set_2 = 0;
            double Cap_X1 = 0; double Cap_X2 = 0; double Cap_Y1 = 0;
            double Cap_Y2 = 0; double Stress_1 = 0; double Stress_2 = 0;
            double Xi = 0;double Yi = 0; double Xi1 = 0; double Yi1 = 0;
            double Total_Forces = 0; double Total_Force_M2 = 0;
            double Total_Force_M3 = 0; double Sigma_1 = 0;

            ObservableCollection<AnchorLocation> Moment = new ObservableCollection<AnchorLocation>();
            List<double> Forces = new List<double>();
            List<double> unknown_Forces = new List<double>() { 0, 0, 0 };
            List<float> Unknowns_f = new List<float>() { 0, 0, 0 };
            List<double> Volume = new List<double> { 0, 0, 0 };

            NA_Anchors_Rotated = Rotate_Coords(anchorForce.AnchorLocations,Theta);

            NA_BaseP_Rotated = Rotate_Coords(anchorForce.BasePlatePoints,Theta);

            // Clamping against 0 keeps C_Max at zero or above and A_Min at zero or below. This
            // guarantees the rotated origin lies between the plate top and the lowest anchor, so
            // Total_Height is never negative.
            C_Max = Math.Max(NA_BaseP_Rotated.Max(T => T.PointY),val2: 0);
            A_Max = Math.Max(NA_Anchors_Rotated.Max(T => T.PointY), val2: 0);
            A_Min = Math.Min(NA_Anchors_Rotated.Min(T => T.PointY), val2: 0);

            Total_Height = C_Max - A_Min;
            // The axial load's offset matches the plate shift below, whether or not the
            // compression depth exceeds the plate height.
            Load_Offset = Y_Length - C_Max;

            Offset = Total_Height - Y_Length;

            for (int x = 0; x < NA_BaseP_Rotated.Count; x++)
            {
                // After this loop the plate top is at Y_Length and the neutral axis is at y = 0,
                // in the same frame as the shifted anchors.
                NA_BaseP_Rotated[x].PointY = NA_BaseP_Rotated[x].PointY + Y_Length - C_Max;
            }

            for (int x = 0; x < NA_Anchors_Rotated.Count; x++)
            {
                NA_Anchors_Rotated[x].PointY = NA_Anchors_Rotated[x].PointY - Offset - A_Min;
            }

            Total_Forces = 0;
            Total_M_Set_1 = 0;
            Total_M_Set_2 = 0;


            #region init anchor forces
            Forces = new List<double>();
            for (int i = 0; i < NA_Anchors_Rotated.Count; i++)
            {
                Forces.Add(0);
            }
            #endregion
            
            // Edges are taken as in Compression_Only, with the last corner joined back to the
            // first.
            for (int x = 0; x < NA_BaseP_Rotated.Count; x++)
            {
                Xi = NA_BaseP_Rotated[x].PointX;
                Yi = NA_BaseP_Rotated[x].PointY;
                if (x == NA_BaseP_Rotated.Count - 1)
                {
                    Xi1 = NA_BaseP_Rotated[0].PointX;
                    Yi1 = NA_BaseP_Rotated[0].PointY;
                }
                else
                {
                    Xi1 = NA_BaseP_Rotated[x + 1].PointX;
                    Yi1 = NA_BaseP_Rotated[x + 1].PointY;
                }
                Cap_X1 = Xi;
                Cap_X2 = Xi1;
                Cap_Y1 = Yi;
                Cap_Y2 = Yi1;

                Stress_1 = S_C / Y_Length * Cap_Y1;
                Stress_2 = S_C / Y_Length * Cap_Y2;

                // This handles an edge rising from below the axis to above it. Its start point
                // moves to the axis crossing found by linear interpolation, where y and stress are
                // zero. For example, (0,-1) to (4,3) crosses at x = 1.
                if (Cap_Y1 < 0 && Cap_Y2 > 0 && Stress_1 < 0 && Stress_2 > 0)
                {
                    //* Stress is below the N axis
                    Cap_X1 = -Cap_Y1 / (Cap_Y2 - Cap_Y1) * (Cap_X2 - Cap_X1) + Cap_X1;
                    Cap_Y1 = 0;
                    Stress_1 = 0;

                }
                // This handles the reverse crossing, where the end point moves to the axis. For
                // example, (0,3) to (4,-1) crosses at x = 3.
                if (Cap_Y2 < 0 && Cap_Y1 > 0 && Stress_2 < 0 && Stress_1 > 0)
                {
                    //* Stress is below the N axis
                    Cap_X2 = -Cap_Y1 / (Cap_Y2 - Cap_Y1) * (Cap_X2 - Cap_X1) + Cap_X1;
                    Cap_Y2 = 0;
                    Stress_2 = 0;
                }
                // Negative stresses left over come from edges lying wholly below the axis. With
                // both stresses zero, all three terms below vanish and the edge adds nothing.
                if (Stress_1 < 0)
                {
                    Stress_1 = 0;
                }
                if (Stress_2 < 0)
                {
                    Stress_2 = 0;
                }
                // These terms are the exact integral of the linear stress over the strip between
                // the edge and y = 0. Summed around the closed outline, they give the stress
                // volume with a sign set by the vertex order. For example, edge (0,0) to (2,2)
                // with S_C / Y_Length = 1 adds 4/3.
                Total_Forces = Total_Forces
                    + 0.5 * (Cap_X2 - Cap_X1) * Cap_Y1 * Stress_1
                    + 0.5 * (Cap_X2 - Cap_X1) * (Cap_Y2 - Cap_Y1) * Stress_1
                    + (1.0 / 6) * (Cap_X2 - Cap_X1) * (Cap_Y2 - Cap_Y1) * (Stress_2 - Stress_1);
                // Each term uses the y lever arm of its piece, matching Sum_Mxi.
                Total_M_Set_1 = Total_M_Set_1
                    + 0.5 * (Cap_X2 - Cap_X1) * Cap_Y1 * Stress_1 * (2.0 / 3 * Cap_Y1)
                    + 0.5 * (Cap_X2 - Cap_X1) * (Cap_Y2 - Cap_Y1) * Stress_1 * (1.0 / 3 * (Cap_Y2 + 2 * Cap_Y1))
                    + (1.0 / 6) * (Cap_X2 - Cap_X1) * (Cap_Y2 - Cap_Y1) * (Stress_2 - Stress_1) * (0.5 * (Cap_Y2 + Cap_Y1));
                // Each term uses the x lever arm of its piece, matching Sum_Myi.
                Total_M_Set_2 = Total_M_Set_2
                    + 0.5 * (Cap_X2 - Cap_X1) * Cap_Y1 * Stress_1 * 0.5 * (Cap_X2 + Cap_X1)
                    + 0.5 * (Cap_X2 - Cap_X1) * (Cap_Y2 - Cap_Y1) * Stress_1 * (1.0 / 3) * (2 * Cap_X2 + Cap_X1)
                    + (1.0 / 6) * (Cap_X2 - Cap_X1) * (Cap_Y2 - Cap_Y1) * (Stress_2 - Stress_1) * (1.0 / 4 * (3 * Cap_X2 + Cap_X1));

            }


            // The stress volume and its y-arm moment change sign, while the x-arm moment keeps its
            // sign. These are the signs used when they are combined with the anchor sums below.
            Total_Forces = -Total_Forces;
            Total_M_Set_1 = -Total_M_Set_1;
            Total_M_Set_2 = Total_M_Set_2;
            // This matches the anchor force scaling in Max_T.
            Sigma_1 = anchorForce.Youngs * S_C * anchorForce.Ase_N * Offset / Y_Length;

            Total_Force_M2 = 0;
            Total_Force_M3 = 0;
            double Forces_Total = 0;
            #region Calculate Compression
            for (int i = 0; i < NA_Anchors_Rotated.Count; i++)
            {
                double Ai = NA_Anchors_Rotated[i].PointX;
                Yi = NA_Anchors_Rotated[i].PointY;
                //if anchor y distance is greater than 0(N axis) it will be in tension.
                if (Yi > 0)
                {
                    Forces[i] = 0;
                }
                //if anchors are below the N axis, the min value would not be below N axis, skip.
                else if (Offset == 0)
                { 
                    Forces[i] = 0;
                }
                //Anchors below N axis have compression forces.
                else
                {
                    // Math.Min with 0 has the same effect as the conditional in Max_T.
                    Forces[i] = Math.Min(Sigma_1 / Offset * Yi, 0);
                }

                Forces_Total += Forces[i];

                // Each anchor force contributes a moment using its x position as the arm and
                // another using its y position. M2 is negated afterwards to match the plate moment
                // signs.
                Total_Force_M2 += Ai * Forces[i];
                Total_Force_M3 += Yi * Forces[i];

            }
            #endregion
            Total_Force_M2 = -Total_Force_M2;

            // Loading_Pn * Load_Offset moves the axial load's moment onto the shifted axis.
            Total_Force_M3 = Total_Force_M3 - anchorForce.Loading_Pn * Load_Offset;
            #region Resulting x-y axis force values
            unknown_Forces[0] = Total_Forces + Forces_Total;
            unknown_Forces[1] = Total_M_Set_1 + Total_Force_M3;
            unknown_Forces[2] = Total_M_Set_2 + Total_Force_M2;
            
            Moment = new ObservableCollection<AnchorLocation>();
            // The combined moments are rotated back by -Theta into the original axes. The result
            // replaces the rotated values stored in entries 1 and 2 just above.
            AnchorLocation MomentPoint = new AnchorLocation() { PointX = Total_M_Set_1 + Total_Force_M3, PointY = Total_M_Set_2 + Total_Force_M2 };
            Moment.Add(MomentPoint);
            Moment = Rotate_Coords(Moment, Theta * -1);

            unknown_Forces[1] = Moment[0].PointX;
            unknown_Forces[2] = Moment[0].PointY;

            // The axial residual is the applied load minus the internal total, and the moment
            // residuals are the applied moments plus the internal ones. The float casts reduce the
            // returned values to single precision.
            Unknowns_f[0] = (float)(anchorForce.Loading_Pn - unknown_Forces[0]);
            Unknowns_f[1] = (float)(anchorForce.Mxx + unknown_Forces[1]);
            Unknowns_f[2] = (float)(anchorForce.Myy + unknown_Forces[2]);

            Volume[0] = Unknowns_f[0];
            Volume[1] = Unknowns_f[1];
            Volume[2] = Unknowns_f[2];
            #endregion
            return Volume;
        }

        /// <summary>
        /// Finding Min value of Y and X for each row
        /// </summary>
        private double Min_Value( ObservableCollection<AnchorLocation> Coordinates, Shared.Points point)
        {
            // An empty list returns 9999999. So does a Points value other than PointY or PointX,
            // because neither loop runs.
            double Min_Value = 9999999;

            if (point == Points.PointY)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Min_Value = Min_Value < Coordinates[i].PointY ? Min_Value : Coordinates[i].PointY;
                }
            }
            else if (point == Points.PointX)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Min_Value = Min_Value < Coordinates[i].PointX ? Min_Value : Coordinates[i].PointX;
                }
            }
            return Min_Value;
        }
        private double Max_Value(ObservableCollection<AnchorLocation> Coordinates, Shared.Points point)
        {
            // This mirrors Min_Value: it starts at -9999999 and keeps the larger value. An empty
            // list or an unmatched Points value returns the starting value.
            double Max_Value = -9999999;

            if (point == Points.PointY)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Max_Value = Max_Value > Coordinates[i].PointY ? Max_Value : Coordinates[i].PointY;
                }
            }
            else if (point == Points.PointX)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Max_Value = Max_Value > Coordinates[i].PointX ? Max_Value : Coordinates[i].PointX;
                }
            }
            return Max_Value;
        }


        //* Finding Min value of Y and X for each row
        //* Output Min Y coord, Min X coord
        private double Min_Value(ObservableCollection<BasePlatePoint> Coordinates, Shared.Points point)
        {
            // Same scan as the AnchorLocation overload, applied to plate corners.
            double Min_Value = 9999999;

            if (point == Points.PointY)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Min_Value = Min_Value < Coordinates[i].PointY ? Min_Value : Coordinates[i].PointY;
                }
            }
            else if (point == Points.PointX)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Min_Value = Min_Value < Coordinates[i].PointX ? Min_Value : Coordinates[i].PointX;
                }
            }
            return Min_Value;
        }
    
        private double Max_Value(ObservableCollection<BasePlatePoint> Coordinates, Shared.Points point)
        {
            // Same scan as the AnchorLocation Max_Value, applied to plate corners.
            double Max_Value = -9999999; // Should be small

            if (point == Points.PointY)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Max_Value = Max_Value > Coordinates[i].PointY ? Max_Value : Coordinates[i].PointY;
                }
            }
            else if (point == Points.PointX)
            {
                for (int i = 0; i < Coordinates.Count; i++)
                {
                    Max_Value = Max_Value > Coordinates[i].PointX ? Max_Value : Coordinates[i].PointX;

                }
            }
            return Max_Value;
        }
        //*****************************
        //* For Calculating Resulting Forces on each individual anchors.
        private List<double> Max_C(AnchorForce anchorForce, double Theta, double Stress, double Y_Length)
        {
            // Computes only the plate's compressive resultant and moments, with no anchor forces.
            // The corners are rotated by Theta, shifted so the top sits at Y_Length, and then
            // passed to Compression_Sums.
            List<double> Temp_Comp = new List<double>();
            List<double> unknown_Forces = new List<double>() { 0, 0, 0 };

            ObservableCollection<BasePlatePoint> NA_BaseP_Rotated = new ObservableCollection<BasePlatePoint>();
            ObservableCollection<BasePlatePoint> NA_BaseP = new ObservableCollection<BasePlatePoint>();

            NA_BaseP_Rotated = Rotate_Coords(anchorForce.BasePlatePoints, Theta);

            //' **** Space BasePlatePoints above the N-axis ****
            double C_Max = Math.Max(NA_BaseP_Rotated.Max(T => T.PointY), 0);
            // New points are built rather than shifting the rotated list in place, so the shift is
            // applied to copies.
            foreach (BasePlatePoint BPP in NA_BaseP_Rotated)
            {
                BasePlatePoint NA_BPP = new BasePlatePoint()
                {
                    PointX = BPP.PointX,
                    PointY = BPP.PointY + Y_Length - C_Max
                };
                NA_BaseP.Add(NA_BPP);
            }

            Temp_Comp = Compression_Sums(anchorForce, NA_BaseP, Y_Length, Stress);


            // The axial force and the x-arm moment are negated and the y-arm moment keeps its
            // sign. The moments are not rotated back by -Theta, so they stay in the rotated axes.
            unknown_Forces[0] = Temp_Comp[0] * -1;
            unknown_Forces[1] = Temp_Comp[1];
            unknown_Forces[2] = Temp_Comp[2] * -1;

            return unknown_Forces;
        }
        #endregion


        /// <summary>
        /// Integrates the stress S_C / Y_Length * y over the closed outline. Each edge is clipped
        /// at y = 0 and negative stresses are clamped to zero. Returns the force, the moment with y
        /// arms and the moment with x arms, in that order.
        /// </summary>
        private List<double> Compression_Sums(AnchorForce anchorForce, ObservableCollection<BasePlatePoint> BP_Location_R, double Y_Length, double S_C)
        {
            List<double> Volume = new List<double>();
            double PzSum = 0;
            double Mx_Sum = 0;
            double My_Sum = 0;
            double Xi = 0; double Yi = 0; double Xi1 = 0; double Yi1 = 0;
            double C1_Px1 = 0; double C1_Px2 = 0; double C1_Py1 = 0; double C1_Py2 = 0;
            double Stress1 = 0; double Stress2 = 0;

            for (int i = 0; i < BP_Location_R.Count; i++)
            {
                 // Idealized version of C1
                Xi = BP_Location_R[i].PointX;
                Yi = BP_Location_R[i].PointY;
                if (i == BP_Location_R.Count - 1)
                {
                    Xi1 = BP_Location_R[0].PointX;
                    Yi1 = BP_Location_R[0].PointY;
                }
                else
                {
                    Xi1 = BP_Location_R[i + 1].PointX;
                    Yi1 = BP_Location_R[i + 1].PointY;
                }

                C1_Px1 = Xi;
                C1_Px2 = Xi1;
                C1_Py1 = Yi;
                C1_Py2 = Yi1;

                // For example, S_C 10 and Y_Length 2 give a stress of 5 at a corner with y = 1.
                Stress1 = S_C / Y_Length * C1_Py1;
                Stress2 = S_C / Y_Length * C1_Py2;

                // The clipping follows the same two interpolation cases as in Sum_Forces.
                if (C1_Py1 < 0 && C1_Py2 > 0 && Stress1 < 0 && Stress2 > 0)
                {
                    //* Stress is below the N axis
                    C1_Px1 = -C1_Py1 / (C1_Py2 - C1_Py1) * (C1_Px2 - C1_Px1) + C1_Px1;
                    C1_Py1 = 0;
                    Stress1 = 0;
                }

                if (C1_Py1 > 0 && C1_Py2 < 0 && Stress1 > 0 && Stress2 < 0)
                {
                    //* Stress is below the N axis
                    C1_Px2 = -C1_Py1 / (C1_Py2 - C1_Py1) * (C1_Px2 - C1_Px1) + C1_Px1;
                    C1_Py2 = 0;
                    Stress2 = 0;
                }
                if (Stress1 < 0)
                {
                    Stress1 = 0;
                }
                if (Stress2 < 0)
                {
                    Stress2 = 0;
                }

                // The three sums are filled from the same clipped edge, so they always describe
                // the same stress strip.
                PzSum = PzSum + Sum_Pzi(C1_Px1, C1_Py1, Stress1, C1_Px2, C1_Py2, Stress2);
                Mx_Sum = Mx_Sum + Sum_Mxi(C1_Px1, C1_Py1, Stress1, C1_Px2, C1_Py2, Stress2);
                My_Sum = My_Sum + Sum_Myi(C1_Px1, C1_Py1, Stress1, C1_Px2, C1_Py2, Stress2);

            }

            Volume.Add(PzSum); Volume.Add(Mx_Sum); Volume.Add(My_Sum);

            return Volume;

        }

        /// <summary>
        /// Signed volume of stress under one edge, with stress varying linearly from Si to Sii. It
        /// splits into a rectangle-based piece, a triangle piece and a stress-gradient piece. For
        /// example, (0,0,0) to (2,2,2) gives 4/3.
        /// </summary>
        private double Sum_Pzi(double Xi, double Yi, double Si, double Xii, double Yii, double Sii)
        {
            double Relative_Force = 0;
            Relative_Force =
                0.5 * (Xii - Xi) * Yi * Si +
                0.5 * (Xii - Xi) * (Yii - Yi) * Si +
                1.0 / 6 * (Xii - Xi) * (Yii - Yi) * (Sii - Si);
            return Relative_Force;
        }
        /// <summary>
        /// Uses the same three pieces as Sum_Pzi, each weighted by an x lever arm: (Xii+Xi)/2,
        /// (2Xii+Xi)/3 and (3Xii+Xi)/4. For example, edge (0,0,0) to (2,2,2) gives 2.
        /// </summary>
        private double Sum_Myi(double Xi, double Yi, double Si, double Xii, double Yii, double Sii)
        {
            double dZF1_My =
                0.5 * (Xii - Xi) * Yi * Si * 0.5 * (Xii + Xi) +
            0.5 * (Xii - Xi) * (Yii - Yi) * Si * 1 / 3 * (2 * Xii + Xi) +
            1.0 / 6 * (Xii - Xi) * (Yii - Yi) * (Sii - Si) * 1 / 4 * (3 * Xii + Xi);

            return dZF1_My;

        }

        /// <summary>
        /// Uses the same three pieces, weighted by y lever arms: 2Yi/3, (Yii+2Yi)/3 and (Yii+Yi)/2.
        /// For example, edge (0,0,0) to (2,2,2) gives 4/3.
        /// </summary>
        private double Sum_Mxi(double Xi, double Yi, double Si, double Xii, double Yii, double Sii)
        {
            double dZF1_Mx =
                0.5 * (Xii - Xi) * Yi * Si * 2 / 3 * Yi
                + 0.5 * (Xii - Xi) * (Yii - Yi) * Si * 1 / 3 * (Yii + 2 * Yi)
                + 1.0 / 6 * (Xii - Xi) * (Yii - Yi) * (Sii - Si) * 0.5 * (Yii + Yi);

            return dZF1_Mx;
        }

        /// <summary>
        /// Transposes a two-dimensional matrix.
        /// </summary>
        public double[,] Transpose(double[,] matrix)
        {
            // The result swaps the dimensions, so a 2x3 input becomes 3x2 with result[j,i] =
            // matrix[i,j]. A zero-length dimension yields an empty array.
            int w = matrix.GetLength(0);
            int h = matrix.GetLength(1);

            double[,] result = new double[h, w];

            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    result[j, i] = matrix[i, j];
                }
            }

            return result;
        }
    }
}

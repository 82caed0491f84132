/*
 * Computes the extents of the base-material and base-plate point sets, polygon area and centroid,
 * and the first-use geometry constants for the masonry wall 3D layout. FindBMMinMaxPoints and
 * FindBPMinMaxPoints pick the extreme points of BMPointsList and BPPointsList and turn them into
 * non-negative distances for dimensioning. FindBPMinMaxPoints also copies its four distances into
 * the shared Globals.Default. Initialize3DObjectForFirstUse sets ScaleFactor before any other
 * constant, because nearly every length is an inch value multiplied by it. It then hands
 * _valuesTo3D to On_CMUWall_LayoutViewModel and checks the dimension toggle buttons.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using CBPBusinessLogic = DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Does nothing when BMPointsList is null or empty, so the previous extreme points and
        /// distances stay as they were.
        /// </summary>
        private void FindBMMinMaxPoints()
        {
            if (BMPointsList != null && BMPointsList.Count > 0)
            {
                // OrderBy is a stable sort, so when several points share the extreme coordinate,
                // First and Last return the earliest and latest of them in list order.
                BMMinXPoint = BMPointsList.OrderBy(t => t.X).First();
                BMMinYPoint = BMPointsList.OrderBy(t => t.Y).First();
                BMMaxXPoint = BMPointsList.OrderBy(t => t.X).Last();
                BMMaxYPoint = BMPointsList.OrderBy(t => t.Y).Last();

                if (BMMinYPoint != null && BMMaxYPoint != null)
                {
                    // BMYMaxDistance is the absolute value of the largest Y.
                    if (BMMaxYPoint.Y >= 0)
                       BMYMaxDistance = BMMaxYPoint.Y;
                    else BMYMaxDistance = -BMMaxYPoint.Y;

                    if (BMMinYPoint.Y < 0)
                        BMYMinDistance = -BMMinYPoint.Y;
                    else BMYMinDistance = -BMMinYPoint.Y;
                }
                // For structure value 2, the X distances are the largest X and the negated
                // smallest X, not absolute values. For X values from -3 to 5 both branches give 5
                // and 3. With a smallest X of 2, this branch gives -2 and the other branch gives
                // 2.
                if(this._valuesTo3D.SelectedMasonryStructure.Value == 2)
                {
                    if(BMMinXPoint != null && BMMaxXPoint != null)
                    {
                        BMXMaxDistance = 
                            IsEdgeCxPlusInfinity ? 
                            BMPointsList.Max(l => l.X)
                            : BMPointsList.Max(l => l.X)
                            ;
                        BMXMinDistance = -
                            BMPointsList.Min(l => l.X)
                            ;
                    }
                }
                else
                {
                    if (BMMinXPoint != null && BMMinYPoint != null && BMMaxXPoint != null && BMMaxYPoint != null)
                    {
                        BMXMaxDistance = (BMMaxXPoint.X >= 0) ? BMMaxXPoint.X : -BMMaxXPoint.X;
                        BMXMinDistance = (BMMinXPoint.X < 0) ? -BMMinXPoint.X : BMMinXPoint.X;
                    }
                }
            }
        }

        private void FindBPMinMaxPoints()
        {
            // When Globals.Default.NoBP is set, every base-plate point and distance is zeroed in
            // the else branch below.
            if (!DALRONO.TORMEREX.Shared.Globals.Default.NoBP)
            {
                if (BPPointsList != null && BPPointsList.Count > 0)
                {
                    // The fixture location chooses the plane that is measured: 2 uses X/Y, 1 uses
                    // X/Z and 3 uses Y/Z. In locations 1 and 3 the fields named "Y" hold the Z
                    // extremes.
                    if (this._valuesTo3D.SelectedFixtureLocation.Value == 2)
                    {
                        BPMinXPoint = BPPointsList.OrderBy(t => t.X).First();
                        BPMinYPoint = BPPointsList.OrderBy(t => t.Y).First();
                        BPMaxXPoint = BPPointsList.OrderBy(t => t.X).Last();
                        BPMaxYPoint = BPPointsList.OrderBy(t => t.Y).Last();
                    }
                    else if (this._valuesTo3D.SelectedFixtureLocation.Value == 1)
                    {
                        BPMinXPoint = BPPointsList.OrderBy(t => t.X).First();
                        BPMinYPoint = BPPointsList.OrderBy(t => t.Z).First();
                        BPMaxXPoint = BPPointsList.OrderBy(t => t.X).Last();
                        BPMaxYPoint = BPPointsList.OrderBy(t => t.Z).Last();
                    }
                    else if (this._valuesTo3D.SelectedFixtureLocation.Value == 3)
                    {
                        BPMinXPoint = BPPointsList.OrderBy(t => t.Y).First();
                        BPMinYPoint = BPPointsList.OrderBy(t => t.Z).First();
                        BPMaxXPoint = BPPointsList.OrderBy(t => t.Y).Last();
                        BPMaxYPoint = BPPointsList.OrderBy(t => t.Z).Last();
                    }
                }
                // This block runs even when BPPointsList is empty. In that case the distances come
                // from whatever extreme points were set before, and are skipped only while any of
                // them is null.
                if (this._valuesTo3D.SelectedFixtureLocation.Value == 2)
                {
                    if (BPMaxXPoint != null && BPMaxYPoint != null && BPMinXPoint != null && BPMinYPoint != null)
                    {
                        BPXMaxDistance = (BPMaxXPoint.X >= 0) ? BPMaxXPoint.X : -BPMaxXPoint.X;
                        
                        BPYMaxDistance = (BPMaxYPoint.Y >= 0) ? BPMaxYPoint.Y : -BPMaxYPoint.Y;
                        
                        BPXMinDistance = (BPMinXPoint.X < 0) ? -BPMinXPoint.X : BPMinXPoint.X;
                       
                        BPYMinDistance = (BPMinYPoint.Y < 0) ? -BPMinYPoint.Y : BPMinYPoint.Y;
                       
                    }
                }
                else if (this._valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    if (BPMaxXPoint != null && BPMaxYPoint != null && BPMinXPoint != null && BPMinYPoint != null)
                    {
                        BPXMaxDistance = (BPMaxXPoint.X >= 0) ? BPMaxXPoint.X : -BPMaxXPoint.X;

                        BPYMaxDistance = (BPMaxYPoint.Z >= 0) ? BPMaxYPoint.Z : -BPMaxYPoint.Z;

                        BPXMinDistance = (BPMinXPoint.X < 0) ? -BPMinXPoint.X : BPMinXPoint.X;

                        BPYMinDistance = (BPMinYPoint.Z < 0) ? -BPMinYPoint.Z : BPMinYPoint.Z;

                        // For fixture type 2, the vertical extremes are shifted by maxTargetZ so
                        // the measured heights are taken from the offset target level instead of
                        // from the raw point Z.
                        if (this._valuesTo3D.SelectedFixtureType?.Value == 2)
                        {
                            // Uses the wall's bounding-box bottom when wallRef exists, otherwise
                            // -(EdgeYLevy + BlockH / 2).
                            double edgeTopZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2);

                            // MAX = to bottom edge of reinforcing pattern cage
                            double maxTargetZ = IsEdgeCyMinusInfinity
                                ? 0.0
                                : (edgeTopZ + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName) - GetBedJointVerticalOffset());

                            // maxTargetZ is 0 when the minus-Y edge is infinite, and then no shift
                            // is applied. Example: points at Z -2 and 4 with maxTargetZ = -10
                            // become -12 and -6, giving distances 12 and 6.
                            if (maxTargetZ != 0.0)
                            {
                                BPMinYPoint = new Point3D(BPMinYPoint.X, BPMinYPoint.Y, BPMinYPoint.Z + maxTargetZ);
                                BPMaxYPoint = new Point3D(BPMaxYPoint.X, BPMaxYPoint.Y, BPMaxYPoint.Z + maxTargetZ);

                                BPYMinDistance = System.Math.Abs(BPMinYPoint.Z);
                                BPYMaxDistance = System.Math.Abs(BPMaxYPoint.Z);
                            }
                        }
                    }
                }
                else if (this._valuesTo3D.SelectedFixtureLocation.Value == 3)
                {
                    // Same as location 1, but the horizontal distances use Y.
                    if (BPMaxXPoint != null && BPMaxYPoint != null && BPMinXPoint != null && BPMinYPoint != null)
                    {
                        BPXMaxDistance = (BPMaxXPoint.Y >= 0) ? BPMaxXPoint.Y : -BPMaxXPoint.Y;

                        BPYMaxDistance = (BPMaxYPoint.Z >= 0) ? BPMaxYPoint.Z : -BPMaxYPoint.Z;

                        BPXMinDistance = (BPMinXPoint.Y < 0) ? -BPMinXPoint.Y : BPMinXPoint.Y;

                        BPYMinDistance = (BPMinYPoint.Z < 0) ? -BPMinYPoint.Z : BPMinYPoint.Z;

                        if (this._valuesTo3D.SelectedFixtureType?.Value == 2)
                        {
                            double edgeTopZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2);

                            // MAX = to bottom edge of reinforcing pattern cage
                            double maxTargetZ = IsEdgeCyMinusInfinity
                                ? 0.0
                                : (edgeTopZ + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName) - GetBedJointVerticalOffset());

                            if (maxTargetZ != 0.0)
                            {
                                BPMinYPoint = new Point3D(BPMinYPoint.X, BPMinYPoint.Y, BPMinYPoint.Z + maxTargetZ);
                                BPMaxYPoint = new Point3D(BPMaxYPoint.X, BPMaxYPoint.Y, BPMaxYPoint.Z + maxTargetZ);

                                BPYMinDistance = System.Math.Abs(BPMinYPoint.Z);
                                BPYMaxDistance = System.Math.Abs(BPMaxYPoint.Z);
                            }
                        }
                    }
                }
            }
            else
            {
                BPMinXPoint = new Point3D(0, 0, 0);
                BPMinYPoint = new Point3D(0, 0, 0);
                BPMaxXPoint = new Point3D(0, 0, 0);
                BPMaxYPoint = new Point3D(0, 0, 0);
                BPXMaxDistance = 0;
                BPXMinDistance = 0;
                BPYMaxDistance = 0;
                BPYMinDistance = 0;
            }

            // Runs on every path, including NoBP, so Globals.Default always holds the latest
            // base-plate distances, zeros included, for code that reads them there.
            DALRONO.TORMEREX.Shared.Globals.Default.BPXMaxDistance = BPXMaxDistance;
            DALRONO.TORMEREX.Shared.Globals.Default.BPXMinDistance = BPXMinDistance;
            DALRONO.TORMEREX.Shared.Globals.Default.BPYMaxDistance = BPYMaxDistance;
            DALRONO.TORMEREX.Shared.Globals.Default.BPYMinDistance = BPYMinDistance;
        }

        /// <summary>
        /// Returns the centroid as [x, y] using the shoelace-weighted sums divided by 6 times the
        /// signed area. The loop pairs each point with the next one and does not wrap from the last
        /// point back to the first. For the closed square (0,0),(1,0),(1,1),(0,1),(0,0) the sums
        /// are 3 and 3 and the area is 1, giving (0.5, 0.5).
        /// </summary>
        public List<double> Calc_Area_Centroids(List<Point3D> listPlatepts)
        {
            List<double> areaCentroids = new List<double>();
            try
            {
                int i = 0;
                double sum_x = 0, sum_y = 0, cross = 0, xi = 0, yi = 0;
                for (i = 0; i < listPlatepts.Count - 1; i++)
                {
                    cross = ((listPlatepts[i]).X * (listPlatepts[i + 1]).Y) - ((listPlatepts[i + 1]).X * (listPlatepts[i]).Y);
                    xi = (listPlatepts[i]).X + (listPlatepts[i + 1]).X;
                    sum_x = sum_x + (xi * cross);

                    yi = (listPlatepts[i]).Y + (listPlatepts[i + 1]).Y;
                    sum_y = sum_y + (yi * cross);
                }
                double area = Area_Calculator(listPlatepts);
                // A zero area, such as from collinear or fewer than three distinct points, yields
                // (0, 0) rather than a division by zero.
                if (area == 0)
                {
                    areaCentroids.Add(0);
                    areaCentroids.Add(0);
                }
                else
                {
                    areaCentroids.Add((1 / (6 * area)) * sum_x);
                    areaCentroids.Add((1 / (6 * area)) * sum_y);
                }
                return areaCentroids;
            }
            catch (Exception)
            { 
            }

            return areaCentroids;
        }

        /// <summary>
        /// Sums -(x2 - x1) * (y1 + y2) / 2 over consecutive point pairs, split into a rectangle
        /// term and a triangle term. This gives a signed area that is positive for
        /// counter-clockwise order. The square example in Calc_Area_Centroids yields 1.
        /// </summary>
        private double Area_Calculator(List<Point3D> listPlatepts)
        {
            double area = 0;
            try
            {
                double x1 = 0, y1 = 0, x2 = 0, y2 = 0;

                for (int i = 0; i < listPlatepts.Count; i++)
                {
                    x1 = listPlatepts[i].X;
                    y1 = listPlatepts[i].Y;
                    // For the last point, x2 and y2 equal x1 and y1, so that step adds nothing.
                    // Closing the polygon therefore depends on the list repeating its first point
                    // at the end.
                    if (i == listPlatepts.Count - 1)
                    {
                        x2 = listPlatepts[i].X;
                        y2 = listPlatepts[i].Y;
                    }
                    else
                    {
                        x2 = (listPlatepts[i + 1]).X;
                        y2 = (listPlatepts[i + 1]).Y;
                    }
                    area = area + (-(x2 - x1) * y1) + (-0.5 * (x2 - x1) * (y2 - y1));
                }
            }
            catch (Exception)
            {}
            return area;
        }

        private void UpdateMasonryUnitGeometryParameters(MasonryUnitSize masonryUnitSize)
        {
            // Face shell thickness is 1.0 inch scaled for unit size value 1. It is 1.25 for any
            // other value, including a null size.
            FaceShellT = ScaleFactor * (masonryUnitSize?.Value == 1 ? 1.0 : 1.25);
        }
        private void Initialize3DObjectForFirstUse()
        {
            // Unit setup and constant geometry values
            ScaleFactor = DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 2 ? 25.4 : 1;
            ConfigureMasonryFixedGrid();
            BPThicknessUpperLimit = ScaleFactor * 2;
            BPThicknessLowerLimit = ScaleFactor * 0.375;  // 3/8" to show the minimum dimension
            DimensionCorrectionFactor = ScaleFactor * 0.137;
            DimensionCorrectionFactor2 = ScaleFactor * 2;
            DimensionFontSize = ScaleFactor * 0.5;
            EdgeXLevy = ScaleFactor * 16.0;
            EdgeYLevy = ScaleFactor * 20.0;
            DefaultEdgeWithZero = ScaleFactor * 1.0;
            WebT = ScaleFactor * 0.75;
            UpdateMasonryUnitGeometryParameters(this._valuesTo3D?.SelectedMasonryUnitSize);
            JointH = ScaleFactor * 0.375;
            cornerR = ScaleFactor * (5 / 8.0);
            earL = ScaleFactor * 0.5;
            BPSize = ScaleFactor * 8;
            deviation = 0.0001 * ScaleFactor;
            // For design unit 2 with design method 3 or 38, the base plate size becomes exactly
            // 200, replacing 8 × 25.4 = 203.2.
            if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 2)
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 3 || DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value == 38)
                {
                    BPSize = 200;

                }

            }
            

            EdgeUpperLimit = ScaleFactor * 150;
            EdgeLowerLimit = ScaleFactor * 8;
            AnchorDiameter = ScaleFactor * 0.25;
            ProfileThickness = ScaleFactor * 0.375;
            AnchorEmbedmentDepth = ScaleFactor * 1;

            BasePlateTop = ScaleFactor * 0.25;
            DefaultDimTextGap = ScaleFactor * 1;
            AnchorSpacingDimValue = 5.0 * ScaleFactor;

            arrowHeadSize = (float)ScaleFactor * 0.8f;
            // The CMU-visible flag and its toggle button are both set to true, so the view starts
            // with the CMU shown.
            _showCmu = true;
            btn_ShowHideCMU.IsChecked = true;
            if (IsQAEnvironment)
            {
                // Toolbar button index 10 takes the active CMU toggle icon for both normal and
                // hover states, matching the visible state set above.
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].Image = activeCmuToggleIcon;
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].HoverImage = activeCmuToggleIcon;
            }

            // Called after all constants are set, so the view-model handler sees the scaled
            // values.
            On_CMUWall_LayoutViewModel(_valuesTo3D);

            // The dimension, load, anchor and profile toggles start checked.
            btn_HideBMDimentions.IsChecked = true;
            btn_HideBPDimentions.IsChecked = true;
            btn_LoadsDimentions.IsChecked = true;
            btn_AnchorSpacing.IsChecked = true;
            btn_AnchorNumbering.IsChecked = true;
            btn_ProfileDimentions.IsChecked = true;
        }
    }
}

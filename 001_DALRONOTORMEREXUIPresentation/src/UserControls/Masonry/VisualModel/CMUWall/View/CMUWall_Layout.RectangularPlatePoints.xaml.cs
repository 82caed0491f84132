/*
 * Builds the four corner points of a rectangular baseplate and rotates anchor points, placing each
 * in the plane that matches the selected fixture location (1, 2 or 3), and resets the 3D viewport
 * when a view cube choice is made. GenerateRectangularBPPoints appends corners to the shared
 * BPPointsList, and RotatePoint turns a point within the same plane that location uses. Errors are
 * logged through applicationLogger; only RotatePoint rethrows.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Function to Generate Points of Rectangular Baseplate
        /// </summary>
        private void GenerateRectangularBPPoints(double width, double height, devDept.Geometry.Point3D center)
        {
            try
            {
                // When the NoBP flag is set, no corners are added and BPPointsList is left as it
                // is.
                if (!DALRONO.TORMEREX.Shared.Globals.Default.NoBP)
                {
                    // The center argument is replaced by the origin, so the corners always sit
                    // symmetrically about (0,0,0).
                    center = new devDept.Geometry.Point3D(0, 0, 0);
                    double width_half =  (width) / 2;
                    double height_half = (height) / 2;
                    // Paired with YPoints, the corners run in order; for width 10 and height 6
                    // they are (5,3), (5,-3), (-5,-3), (-5,3).
                    double[] XPoints = new double[] { width_half,width_half, -width_half, -width_half };
                    double[] YPoints = new double[] { height_half, -height_half, -height_half,height_half};

                    for (int PointP = 0; PointP < XPoints.Length; PointP++)
                    {
                        // Coordinates are rounded to three decimals before being stored.
                        double x = System.Math.Round(center.X + XPoints[PointP], 3);
                        double y = System.Math.Round(center.Y + YPoints[PointP], 3);
                        // Location 2 puts the corner in the XY plane at z 0, location 1 in the XZ
                        // plane at y equal to minus BPThickness, and location 3 in the YZ plane at
                        // x 0; any other value adds nothing.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                        {
                            BPPointsList.Add(new DALRONO.TORMEREX.Shared.AnchorPoint(x, y, 0.000, false, false));
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                        {
                            BPPointsList.Add(new DALRONO.TORMEREX.Shared.AnchorPoint(x, -BPThickness, y, false, false));
                        }
                        else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            BPPointsList.Add(new DALRONO.TORMEREX.Shared.AnchorPoint(0.000, x, y, false, false));
                        }
                    }
                 }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so BPPointsList may hold only some of the
                // corners.
                applicationLogger.ErrorAsync("CMUWall - Error in function GenerateRectangularBPPoints(): ", ex);
            }
        }
        /// <summary>
        /// Rotates a Point about a Center Point by the given Angle in Degrees
        /// </summary>
        public DALRONO.TORMEREX.Shared.AnchorPoint RotatePoint(Double Angle, DALRONO.TORMEREX.Shared.AnchorPoint PT, DALRONO.TORMEREX.Shared.AnchorPoint CenterPoint)
        {
            double newX;
            double newY, newZ = 0;
            try
            {
                // Degrees become radians, e.g. 90 gives pi/2.
                double AngleInRadians = Angle * Math.PI / 180;
                double CosTheta = Math.Cos(AngleInRadians);
                double SinTheta = Math.Sin(AngleInRadians);
                // Location 1 rotates in the XZ plane and keeps Y, location 3 rotates in the YZ
                // plane and keeps X, and any other value rotates in the XY plane and keeps Z,
                // matching the planes used when corners are generated.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    newX = (CosTheta * (PT.X - CenterPoint.X) - SinTheta *
                    (PT.Z - CenterPoint.Z) + CenterPoint.X);
                    newY = PT.Y;
                    newZ = (SinTheta * (PT.X - CenterPoint.X) + CosTheta *
                    (PT.Z - CenterPoint.Z) + CenterPoint.Z);
                    return new DALRONO.TORMEREX.Shared.AnchorPoint(newX, newY, newZ, false, false);
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                {
                    newX = PT.X;
                    newY = CosTheta * (PT.Y - CenterPoint.Y) - SinTheta *
                    (PT.Z - CenterPoint.Z) + CenterPoint.Y;
                    newZ = SinTheta * (PT.Y - CenterPoint.Y) + CosTheta *
                    (PT.Z - CenterPoint.Z) + CenterPoint.Z;
                    return new DALRONO.TORMEREX.Shared.AnchorPoint(newX, newY, newZ, false, false);
                }
                else
                {
                    // For example (1,0,0) turned 90 degrees about the origin gives x = 0*1 - 1*0 =
                    // 0 and y = 1*1 + 0*0 = 1, so about (0,1,0) up to floating-point error.
                    newX = CosTheta * (PT.X - CenterPoint.X) - SinTheta *
                    (PT.Y - CenterPoint.Y) + CenterPoint.X;
                    newY = SinTheta * (PT.X - CenterPoint.X) + CosTheta *
                    (PT.Y - CenterPoint.Y) + CenterPoint.Y;
                    newZ = PT.Z;
                    return new DALRONO.TORMEREX.Shared.AnchorPoint(newX, newY, newZ, false, false);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function RotatePoint() overloaded : ", ex);
                // After logging, the exception is rethrown so the caller sees the failure.
                throw;
            }
        }
        /// <summary>
        /// Function to Handle View Cube Icon Click Event
        /// </summary>
        private void ViewCubeIcon_Click(object sender, devDept.Eyeshot.Control.Workspace.ViewChangedEventArgs e)
        {
            try
            {
                // The view is set first, then zoomed to fit with an argument of 15, then
                // invalidated so the control redraws with both changes.
                this.ViewportLayout_CMUWall.SetView(e.ViewType, false, false);
                this.ViewportLayout_CMUWall.ZoomFit(15);
                this.ViewportLayout_CMUWall.Invalidate();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall: Error in function ViewCubeIcon_Click(): ", ex);
            }
        }
    }

}

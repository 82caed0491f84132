/*
 * Draws the Eyeshot dimension entities for the base material thickness and the profile
 * eccentricity, sends layout values from the 3D geometry to the input controls over the Messenger,
 * and turns a viewport toolbar button on or off from a set of heat-map disable flags. Both
 * dimension methods remove their previous entity before building a new one, and on any failure
 * they set is3DRendered to false and log the error. Each trigger overload fills a different subset
 * of a CBP_LayoutInput message. OnHeatMapEnableOnCalculationHardStop reads the flags kept by the
 * setters on the UI dispatcher and broadcasts the matching FEAStatus under the
 * "OptimizedThickness" token.
 */
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Windows;
using System.Configuration;
using Color = System.Drawing.Color;
using Point3D = devDept.Geometry.Point3D;
using Application = System.Windows.Application;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : System.Windows.Controls.UserControl
    {
        private void DrawBMThicknessDimension()
        {
            try
            {
                // Both extreme points are needed to place the dimension; when either is null,
                // nothing is removed or redrawn and any earlier dimension stays in the viewport.
                if (BMMinYPoint != null && BMMinXPoint != null)
                {
                    // The old dimension is removed first so that a redraw replaces it instead of
                    // stacking a second copy.
                    RemoveEntityFromViewport(BMHeightDim);
                    // The stand-off used below is capped at Constants.StandOffValue(): with a
                    // distance of 5 and a cap of 3 the result is 3, and with 2 and 3 it stays 2.
                    var StandOffDistanceMaximum = ((StandOffDistance <= Constants.StandOffValue()) ? StandOffDistance : Constants.StandOffValue());
                    // This assigns to the stored point's Y, so the shift carries into every later
                    // use of BMMinXPoint.
                    BMMinXPoint.Y = BMMinXPoint.Y + DimensionCorrectionFactor;
                    Point3D DimensionlineOffset = new Point3D(BMMinXPoint.X, BMMinYPoint.Y - DimensionCorrectionFactor2, 0);
                    var varplane = Plane.ZY;
                    // Under the CBP_2024 preset the drawn height grows by 1.3 scaled units; for
                    // example, BMThickness 10 with ScaleFactor 2 gives 12.6.
                    double thickness = Globals.Default.SelectedDesignPreset == DesignPresets.CBP_2024 ? BMThickness + (1.3 * ScaleFactor) : BMThickness;
                    // The dimension spans from the shifted point up to the chosen height in the ZY
                    // plane, with its line at mid-height. TextOverride shows
                    // BMThicknessDisplayValue, so the extra preset height changes the drawn length
                    // but not the label.
                    BMHeightDim = new LinearDim(varplane, BMMinXPoint, new Point3D(BMMinXPoint.X, BMMinYPoint.Y + DimensionCorrectionFactor, thickness), DimensionlineOffset, DimensionFontSize)
                    {
                        LineTypeName = Constants.Const_BmHeightDim,
                        TextGap = DefaultDimTextGap - 0.5 * ScaleFactor,
                        DimLinePosition = new Point3D(BMMinXPoint.X, BMMinYPoint.Y - DimensionCorrectionFactor2, thickness / 2),
                        Billboard = true,
                        LeftArrowhead = arrowheadType.ArrowFilled,
                        RightArrowhead = arrowheadType.ArrowFilled,
                        Selectable = true,
                        TextOverride = BMThicknessDisplayValue.ToString()
                    };

                    BMHeightDim.LineWeightMethod = colorMethodType.byLayer;
                    BMHeightDim.LineWeight = DimensionlineThickness;
                    BMHeightDim.ArrowheadSize = arrowHeadSize;

                    // The dimension is moved down so that it lines up with the material below the
                    // plate. With an embedded anchor it drops by thickness plus stand-off.
                    // Otherwise it also drops by BPThickness: thickness 12.6, stand-off 3 and
                    // BPThickness 20 give -35.6 instead of -15.6.
                    if (Globals.Default.IsEmbeddedAnchor)
                    {
                        BMHeightDim.Translate(0, 0, -(thickness + (StandOffDistanceMaximum)));
                    }
                    else
                    {
                        BMHeightDim.Translate(0, 0, -(thickness + BPThickness + (StandOffDistanceMaximum)));
                    }
                    // The entity goes into GraphicalEntityList instead of being passed to
                    // AddEntityToViewport, unlike the eccentricity dimensions.
                    GraphicalEntityList.Add(BMHeightDim);
                }
            }
            catch (EyeshotException ee)
            {
                // Clearing the flag records that the 3D scene was not fully built.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawBMThicknessDimension() : ", ee);
            }
            catch (Exception e)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function DrawBMThicknessDimension(): ", e);
            }
        }

        private void DrawProfileEccentricityDimensions(Point3D ProfileCenter, double MaxX, double MinY)
        {
            try
            {
                // Both old dimensions are removed up front, so an axis whose eccentricity is now
                // zero is left with no stale dimension.
                RemoveEntityFromViewport(ProfileEccentricityHorizontalDim);
                RemoveEntityFromViewport(ProfileEccentricityVerticalDim);
                // Both dimensions start at the origin, raised just above the base plate by 0.15
                // scaled units.
                Point3D varPoint = new Point3D(0, 0, BPThickness + 0.15 * ScaleFactor);
                Point3D CenterPointXY = new Point3D();
                Point3D DimensionLineOffset = new Point3D();
                CenterPointXY.X = ProfileCenter.X;
                CenterPointXY.Y = ProfileCenter.Y;
                CenterPointXY.Z = BPThickness + 0.15;
                // The horizontal dimension is drawn only for a non-zero X eccentricity and
                // measures from the origin to the profile centre's X.
                if (ProfileEccentricity.X != 0)
                {
                    // The dimension line sits halfway along X and one scaled unit beyond MinY on
                    // its outer side: MinY 3 gives 4, and MinY -4 gives -5 (ScaleFactor 1). Its Z
                    // is one unit above the top of the profile.
                    DimensionLineOffset.X = CenterPointXY.X / 2;
                    if (MinY >= 0)
                        DimensionLineOffset.Y = MinY + 1 * ScaleFactor;
                    else
                        DimensionLineOffset.Y = MinY - 1 * ScaleFactor;
                    DimensionLineOffset.Z = BPThickness + ProfileThickness + 1 * ScaleFactor;
                    ProfileEccentricityHorizontalDim = DrawLinearDimension(Plane.XY, varPoint, CenterPointXY, DimensionLineOffset, 2, Constants.Const_ProfileEccentricityHorizontal, -0.5);
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {

                        // The label shows the profile centre's X coordinate instead of the
                        // measured length.
                        ProfileEccentricityHorizontalDim.TextOverride = (CenterPointXY.X).ToString();

                    }
                    else
                    {
                        ProfileEccentricityHorizontalDim.TextOverride = (CenterPointXY.X).ToString();
                    }
                    ProfileEccentricityHorizontalDim.TextLocation = elementPositionType.Above;
                    AddEntityToViewport(ProfileEccentricityHorizontalDim, 0, PelratecBlackColor);
                }
                if (ProfileEccentricity.Y != 0)
                {
                    // This mirrors the horizontal case: the line is pushed one scaled unit outside
                    // MaxX and placed halfway along Y.
                    if (MaxX >= 0)
                        DimensionLineOffset.X = MaxX + 1 * ScaleFactor;
                    else
                        DimensionLineOffset.X = MaxX - 1 * ScaleFactor;
                    DimensionLineOffset.Y = CenterPointXY.Y / 2;
                    DimensionLineOffset.Z = BPThickness + ProfileThickness + 1 * ScaleFactor;
                    // This uses Plane.YX and an opposite text offset (0.5) compared with the
                    // horizontal dimension.
                    ProfileEccentricityVerticalDim = DrawLinearDimension(Plane.YX, varPoint, CenterPointXY, DimensionLineOffset, 2, Constants.Const_ProfileEccentricityVertical, 0.5);
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                        ProfileEccentricityVerticalDim.TextOverride = (CenterPointXY.Y).ToString();
                    else
                        ProfileEccentricityVerticalDim.TextOverride = (CenterPointXY.Y).ToString();

                    ProfileEccentricityVerticalDim.TextLocation = elementPositionType.Above;
                    AddEntityToViewport(ProfileEccentricityVerticalDim, 0, PelratecBlackColor);
                }

                // The axis entities are drawn after the eccentricity dimensions, whether or not
                // any dimension was created.
                DrawAxisEntities();
            }
            catch (EyeshotException ee)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawProfileEccentricityDimensions() : ", ee);
                // Unlike DrawBMThicknessDimension, a failure here also shows an alert box to the
                // user.
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception e)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function DrawProfileEccentricityDimensions(): ", e);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        private void TriggerValueChangeFromGeometryToControls(string GeometryName, double Value, bool CallBack = false)
        {
            try
            {
                // Subscribers registered for CBP_LayoutInput receive the geometry name, the new
                // value and whether a callback is wanted. isEdgeEnable is left at its default.
                CBP_LayoutInput cBP_LayoutInput = new CBP_LayoutInput();
                cBP_LayoutInput._cBP_LayoutInputName = GeometryName;
                cBP_LayoutInput._cBP_LayoutInputValue = Value;
                cBP_LayoutInput.isCallBackRequired = CallBack;
                Messenger.Default.Send(cBP_LayoutInput);
            }
            catch (EyeshotException ee)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValueChangeFromGeometryToControls() : ", ee);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TriggerValueChangeFromGeometryToControls(): ", e);
            }
        }
        /// <summary>
        /// This overload also sets isEdgeEnable from Flag. Both bools are required here, so calls
        /// cannot be confused with the defaulted overload.
        /// </summary>
        private void TriggerValueChangeFromGeometryToControls(string GeometryName, double Value, bool Flag, bool CallBack)
        {
            try
            {
                Messenger.Default.Send(new CBP_LayoutInput
                {
                    _cBP_LayoutInputName = GeometryName,
                    _cBP_LayoutInputValue = Value,
                    isEdgeEnable = Flag,
                    isCallBackRequired = CallBack
                });
            }
            catch (EyeshotException ee)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValueChangeFromGeometryToControls() Overloaded-1 : ", ee);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TriggerValueChangeFromGeometryToControls() Overloaded-1 : ", e);
            }
        }
        /// <summary>
        /// This sends only the name and callback flag, so _cBP_LayoutInputValue keeps its default.
        /// </summary>
        private void TriggerValueChangeFromGeometryToControls(string GeometryName, bool CallBack = false)
        {
            try
            {
                Messenger.Default.Send(new CBP_LayoutInput
                {
                    _cBP_LayoutInputName = GeometryName,
                    isCallBackRequired = CallBack
                });
            }
            catch (EyeshotException ee)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValueChangeFromGeometryToControls() Overloaded-2 : ", ee);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TriggerValueChangeFromGeometryToControls(): Overloaded-2 ", e);
            }
        }

        /// <summary>
        /// This sends a value with no geometry name, leaving _cBP_LayoutInputName at its default.
        /// </summary>
        private void TriggerValueChangeFromGeometryToControls(double Value, bool CallBack)
        {
            try
            {
                Messenger.Default.Send(new CBP_LayoutInput
                {
                    _cBP_LayoutInputValue = Value,
                    isCallBackRequired = CallBack
                });
            }
            catch (EyeshotException ee)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValueChangeFromGeometryToControls() Overloaded-3 : ", ee);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TriggerValueChangeFromGeometryToControls(): Overloaded-3", e);
            }
        }
        public void ShowOrHidePopup(bool _popUp)
        {
            try
            {
                // HidePopup is set to closed each time this runs.
                HidePopup.IsOpen = false;
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ShowOrHidePopup(): ", e);
            }
        }
        public void OnHeatMapEnableGS(bool isMapDisableGS)
        {
            // This only stores the flag; the toolbar is updated when
            // OnHeatMapEnableOnCalculationHardStop runs.
            IsHeatMapButtonDisableGS = isMapDisableGS;
        }
        public void OnHeatMapEnableSD(bool isMapDisableSD)
        {
            // This only stores the flag, as for the GS flag above.
            IsHeatMapButtonDisableSD = isMapDisableSD;
        }
        public void OnHeatMapEnableOnCalculationHardStop(bool isMapDisableHardStop)
        {
            try
            {

                IsHeatMapButtonDisableHardStop = isMapDisableHardStop;
                // Invoke runs the toolbar change and the messages on the UI thread and blocks the
                // caller until they are done.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // The comparison with "true" is exact and case-sensitive. A missing key or any
                    // other text takes the else branch, which enables the button.
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        // Any single disable flag blocks the button. For example, SD true with all
                        // others false disables it and sends FEAStatus.Inactive.
                        if (IsHeatMapButtonDisableGS || IsHeatMapButtonDisableSD || IsHeatMapButtonDisableBPMinAngle || IsHeatMapButtonDisableHardStop || IsHeatMapButtonDisableProfileOverLap || IsHeatMapButtonDisableProfileToPlate || IsHeatMapButtonDisableBasePlateThickness)
                        {
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = false;
                            Messenger.Default.Send(FEAStatus.Inactive, "OptimizedThickness");
                        }
                        else
                        {
                            ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = true;
                            Messenger.Default.Send(FEAStatus.Active, "OptimizedThickness");
                        }
                    }
                    else
                    {
                        // When FEA is not enabled the flags are ignored, and the button is always
                        // enabled and reported Active.
                        ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = true;
                        Messenger.Default.Send(FEAStatus.Active, "OptimizedThickness");
                    }
                });
            }
            catch (EyeshotException ee)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function OnHeatMapEnableOnCalculationHardStop() : ", ee);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("CBP - Error in function OnHeatMapEnableOnCalculationHardStop(): ", e);
            }
        }
    }
}

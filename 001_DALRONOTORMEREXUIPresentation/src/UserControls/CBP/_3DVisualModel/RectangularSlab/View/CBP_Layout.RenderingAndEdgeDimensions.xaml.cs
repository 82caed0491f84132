/*
 * Rebuilds the 3D layout scene and its edge dimensions. It clears the viewport entities and every
 * label except the six axis-arrow labels, then draws the anchors. Dimension entities are built on
 * a worker task that the calling thread waits on, and are then pushed to the viewport in one call.
 * The edge-dimension methods share mutable fields with the renderer: `GraphicalEntityList`,
 * `EdgeDimensionColor` and `arrowHeadSize`. Each method appends a styled `LinearDim` plus its
 * dash-dot connector line. `is3DRendered` starts true, any caught failure clears it, and its final
 * value is broadcast as "3DRenderCompleted" for two design presets.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using devDept;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Full redraw of the layout. The order is: reset the lists and viewport, draw anchors,
        /// build dimensions and wait, add the entities, then handle the preset, axis, profile and
        /// transparency steps, and finally start a background global-value update. The anchor-list
        /// parameter is not read; the anchors come from `TempAnchorPointsList`.
        /// </summary>
        private void GraphicalObjectRenderer(List<Shared.AnchorPoint> AnchorPointList)
        {
            // Set optimistically before any work; each catch below, including those inside the
            // tasks, resets it to false, and the value is what gets sent at the end.
            is3DRendered = true;
            try
            {
                applicationLogger.DebugAsync("############ Performance - GraphicalObjectRenderer (Start): " + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " ############");
                // Both collections are emptied so a repeated render does not re-add entities or
                // labels built by the previous call.
                GraphicalEntityList.Clear();
                GraphicalLabelList.Clear();
                if (ViewportLayout_CBP.Entities != null && ViewportLayout_CBP.Entities.Count > 0)
                {
                    ViewportLayout_CBP.Entities.Clear();
                }
                if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                {
                    // Walks backwards because removing an item shifts every later index down by
                    // one; a forward loop would skip the label right after each removed one.
                    for (int i = ViewportLayout_CBP.ActiveViewport.Labels.Count - 1; i >= 0; i--)
                    {
                        // A label survives only if its `Uid` equals "Label" plus one of the six
                        // arrow constants; every other label is removed.
                        if (ViewportLayout_CBP.ActiveViewport.Labels[i].Uid != "Label" + Constants.XStraightArrow
                            && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid != "Label" + Constants.YStraightArrow
                            && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid != "Label" + Constants.XTwsitedArrow
                            && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid != "Label" + Constants.YTwsitedArrow
                            && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid != "Label" + Constants.ZTwsitedArrow
                            && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid != "Label" + Constants.ZStraightArrow)
                        {
                            ViewportLayout_CBP.ActiveViewport.Labels.Remove(ViewportLayout_CBP.ActiveViewport.Labels[i]);
                        }
                    }
                }
                // Runs on the calling thread before the dimension task starts; the dimension
                // methods read `TempAnchorPointsList`.
                ShowAnchors(GetAnchorCountFromPatternName(SelectedAnchorPatternName), TempAnchorPointsList, BasePlane);
                // `Wait()` blocks until every dimension builder has run, so `GraphicalEntityList`
                // is complete before `AddEntityToViewport` reads it. Exceptions are caught inside
                // the lambda, so `Wait` does not rethrow them; it only marks the render as failed.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Arrowhead size scales with the model, for example ScaleFactor 5 gives
                        // 4.0; the value is stored in a shared field that the dimension methods
                        // read.
                        arrowHeadSize = (float)ScaleFactor * 0.8f;
                        // The calls run one after another on a single worker thread and each
                        // appends to `GraphicalEntityList`. The Cx and Cy methods catch their own
                        // exceptions, so a failure in one of them does not stop the later calls.
                        DrawBPDimensions();
                        ShowBaseMaterial();
                        DrawBMThicknessDimension();
                        DimensionForCyMinus();
                        DimensionForCyPlus();
                        DimensionForCxMinus();
                        DimensionForCxPlus();
                        A2ADimForXMinus(TempAnchorPointsList);
                        A2ADimForYPlus(TempAnchorPointsList);
                    }
                    catch (Exception ex)
                    {
                        is3DRendered = false;
                        applicationLogger.ErrorAsync("Task for GraphicalObjectRenderer", ex);
                    }
                }).Wait();

                AddEntityToViewport(GraphicalEntityList, 0);
                // The concrete minimum-thickness preset takes its own path. Otherwise the FEA
                // toolbar button at index 10 is shown only when the "FEAEnabled" app setting is
                // exactly the string "true" (case-sensitive comparison).
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MinThicknessConcrete)
                {
                    TODMBaseMaterialConcrete();
                }
                else if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Visible = true;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Enabled = true;
                    Messenger.Default.Send(FEAStatus.Ready, "OptimizedThickness");
                }

                // The first pass builds the axis entities and switches to the dirty flag. Later
                // passes re-add the stored `AxisForceMomentEntityList` instead of rebuilding it,
                // which is needed because the viewport entities were cleared above.
                if (ExecAxisForceMoment)
                {
                    DrawAxisEntities();
                    ExecAxisForceMoment = false;
                    ExecAxisForceMomentDirty = true;
                }
                else if (ExecAxisForceMomentDirty)
                {
                    AddEntityToViewport(AxisForceMomentEntityList, 0);
                }
                // The angle is rounded to three decimals, then converted from degrees to radians;
                // for example 30.00049 becomes 30.0 and then about 0.5236.
                double angle = (Math.Round(AngleOfRotationForProfile, 3)) * Math.PI / 180;
                // The profile is drawn only when both `PT` and `PM` are set. When `NoBP` is true,
                // the profile is removed and both are nulled, so later renders skip this block.
                if (PT != null && PM != null)
                {
                    if (NoBP)
                    {
                        RemoveProfileEntity();
                        PT = null;
                        PM = null;
                    }
                    else
                    {
                        ShowProfile(PT, PM, ProfileEccentricity, angle);
                    }
                }
                // Transparency follows `IsEmbeddedAnchor` on every render, so a previous
                // transparent state is always overwritten.
                if (Globals.Default.IsEmbeddedAnchor == true)
                {
                    TransparentView(true);
                }
                else
                {
                    TransparentView(false);
                }
                // This task is not waited on, so the rest of the method and the completion message
                // proceed without it. A failure inside it is only logged and clears
                // `is3DRendered`.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        AssignValuesToGlobalVariables();
                    }
                    catch (Exception ex)
                    {
                        is3DRendered = false;
                        applicationLogger.ErrorAsync("CBP -Task for GraphicalObjectRenderer - AssignValuesToGlobalVariables(): ", ex);
                    }
                });
            }
            catch (EyeshotException eyeshotEx)
            {
                // Eyeshot exceptions are caught ahead of the general handler only to give the log
                // entry a distinct prefix; the user sees the same loading-error box in both cases.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function GraphicalObjectRenderer(): ", eyeshotEx);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function GraphicalObjectRenderer(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            // This sits outside the try, so the message is also sent after a failure, carrying
            // false; it goes out only for the MinBaseMetal and MinThicknessConcrete presets.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.MinBaseMetal || Globals.Default.SelectedDesignPreset == DesignPresets.MinThicknessConcrete)
            {
                Messenger.Default.Send(is3DRendered, "3DRenderCompleted");
            }
            applicationLogger.DebugAsync("############ Performance - GraphicalObjectRenderer (End): " + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " ############");
        }
        /// <summary>
        /// Builds the horizontal edge dimension on the X+ side. It draws a `LinearDim` in the XY
        /// plane between an anchor-side point and the Cx+ connector, placed above the base
        /// material, then styles it and appends it and the connector to `GraphicalEntityList`. It
        /// does nothing when `BMMaxYPoint` is null or there are no anchors; exceptions are logged
        /// and swallowed.
        /// </summary>
        private void DimensionForCxPlus()
        {
            try
            {
                arrowHeadSize = (float)ScaleFactor * 0.8f;
                if (BMMaxYPoint != null && TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
                {
                    // The dimension line starts `DimensionCorrectionFactor2` above the base
                    // material's top point, at z = -`BPThickness`.
                    Point3D point = new Point3D(BMMaxYPoint.X, BMMaxYPoint.Y + DimensionCorrectionFactor2, -BPThickness);
                    // If the offset point is still within both the base-material and base-plate
                    // max-Y extents plus the offset, it is pushed out once more. Example:
                    // `BMMaxYPoint.Y` = 100 and the factor = 10 give 110; with both extents at
                    // 100, 110 ≤ 110 holds, so Y becomes 120.
                    if (point.Y <= BMYMaxDistance + DimensionCorrectionFactor2 && point.Y <= BPYMaxDistance + DimensionCorrectionFactor2)
                    {
                        point.Y = point.Y + DimensionCorrectionFactor2;
                    }
                    // The first measured point is chosen by case. With no anchors on X+, it is
                    // (-AnchorXMaxDistance, AnchorYMaxDistance). For a custom pattern, the
                    // dimension runs from the top base-material point to the anchor with the
                    // largest X. Otherwise, it is (AnchorXMaxDistance, AnchorYMaxDistance).
                    if (NoAnchorOnXPlus)
                    {
                        // The second point is the connector's end point moved down by
                        // `DimensionCorrectionFactor`; both points sit at z 0.2.
                        CxPlusEdgeDim = new LinearDim(Plane.XY, new Point3D(-AnchorXMaxDistance, AnchorYMaxDistance, 0.2), new Point3D(CxPlusDimensionConnector.EndPoint.X, CxPlusDimensionConnector.EndPoint.Y - DimensionCorrectionFactor, 0.2), point, DimensionFontSize);
                        CxPlusEdgeDim.DimLinePosition = new Point3D(((BMXMaxDistance + AnchorXMaxDistance) / 2) - AnchorXMaxDistance, point.Y, 0);
                    }
                    else if (SelectedAnchorPatternName == Constants.Const_Custom)
                    {
                        // The list is non-empty because of the count check above.
                        // `OrderByDescending` is stable, so among anchors tied on X the earliest
                        // in the list wins.
                        AnchorPoint anchorPoint = TempAnchorPointsList.OrderByDescending(p => p.X).First();
                        Point3D point3D = new Point3D(anchorPoint.X, anchorPoint.Y, 0.2);
                        CxPlusEdgeDim = new LinearDim(Plane.XY, new Point3D(BMMaxYPoint.X, BMMaxYPoint.Y, 0.2), point3D, point, DimensionFontSize);
                        CxPlusEdgeDim.DimLinePosition = new Point3D(((BMXMaxDistance - AnchorXMaxDistance) / 2) + AnchorXMaxDistance, point.Y, 0);
                    }
                    else
                    {
                        CxPlusEdgeDim = new LinearDim(Plane.XY, new Point3D(AnchorXMaxDistance, AnchorYMaxDistance, 0.2), new Point3D(CxPlusDimensionConnector.EndPoint.X, CxPlusDimensionConnector.EndPoint.Y - DimensionCorrectionFactor, 0.2), point, DimensionFontSize);
                        // The text is centred between the anchor extent and the base-material
                        // extent: with `BMXMaxDistance` 200 and `AnchorXMaxDistance` 50, X = (200
                        // - 50) / 2 + 50 = 125.
                        CxPlusEdgeDim.DimLinePosition = new Point3D(((BMXMaxDistance - AnchorXMaxDistance) / 2) + AnchorXMaxDistance, point.Y, 0);
                    }
                    CxPlusEdgeDim.LineTypeName = Constants.Const_EdgeCXPlus;
                    // The gap shrinks with model scale; for example a default of 3 with
                    // ScaleFactor 2 gives 2.
                    CxPlusEdgeDim.TextGap = DefaultDimTextGap - (0.5 * ScaleFactor);
                    CxPlusEdgeDim.Billboard = true;
                    // An infinite edge distance shows the infinity symbol with a "*" suffix in
                    // gray; a finite one shows the value in black. `EdgeDimensionColor` is a
                    // shared field, set here and reused for the connector below.
                    if (IsEdgeCxPlusInfinity)
                    {
                        CxPlusEdgeDim.TextOverride = Constants.Const_Infinity_Symbol;
                        CxPlusEdgeDim.TextSuffix = "*";
                        EdgeDimensionColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        CxPlusEdgeDim.TextOverride = EdgeCxPlusValue.ToString();
                        EdgeDimensionColor = PelratecBlackColor;
                    }
                    // Both arrowheads are suppressed, so the `ArrowheadSize` set below has no
                    // visible arrows to size.
                    CxPlusEdgeDim.LeftArrowhead = arrowheadType.None;
                    CxPlusEdgeDim.RightArrowhead = arrowheadType.None;
                    CxPlusEdgeDim.Selectable = true;
                    CxPlusEdgeDim.Translate(0, 0, 0);
                    CxPlusEdgeDim.Color = EdgeDimensionColor;
                    CxPlusEdgeDim.LineWeightMethod = colorMethodType.byEntity;
                    CxPlusEdgeDim.LineWeight = DimensionlineThickness;
                    CxPlusEdgeDim.ArrowheadSize = arrowHeadSize;
                    GraphicalEntityList.Add(CxPlusEdgeDim);

                    // The connector is restyled dash-dot and given the same color as its
                    // dimension, and is appended after it.
                    CxPlusDimensionConnector.LineTypeName = "DashDot";
                    CxPlusDimensionConnector.LineWeightMethod = colorMethodType.byEntity;
                    CxPlusDimensionConnector.LineWeight = LineThickness;
                    CxPlusDimensionConnector.Color = EdgeDimensionColor;
                    GraphicalEntityList.Add(CxPlusDimensionConnector);
                }
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function DimensionForCxPlus(): ", eyeshotEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DimensionForCxPlus(): ", ex);
            }
        }
        /// <summary>
        /// Mirror of the X+ dimension for the X- side. It uses the connector's `StartPoint`, picks
        /// the anchor with the smallest X for custom patterns, and places the text at negative X.
        /// It does not recompute `arrowHeadSize`, so it uses the current field value.
        /// </summary>
        private void DimensionForCxMinus()
        {
            try
            {
                if (BMMinXPoint != null && TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
                {
                    Point3D point = new Point3D(BMMinXPoint.X, BMMaxYPoint.Y + DimensionCorrectionFactor2, -BPThickness);
                    // Same extra-offset rule as the X+ side, but checked against the min-Y extents
                    // of the base material and base plate.
                    if (point.Y <= BMYMinDistance + DimensionCorrectionFactor2 && point.Y <= BPYMinDistance + DimensionCorrectionFactor2)
                    {
                        point.Y = point.Y + DimensionCorrectionFactor2;
                    }
                    if (NoAnchorOnXMinus)
                    {
                        CxMinusEdgeDim = new LinearDim(Plane.XY, new Point3D(AnchorXMinDistance, AnchorYMaxDistance, 0.2), new Point3D(CxMinusDimensionConnector.StartPoint.X, CxMinusDimensionConnector.StartPoint.Y - DimensionCorrectionFactor, 0.2), point, DimensionFontSize);
                        CxMinusEdgeDim.DimLinePosition = new Point3D(-((BMXMinDistance + AnchorXMinDistance) / 2 - AnchorXMinDistance), point.Y, 0);
                    }
                    else if (SelectedAnchorPatternName == Constants.Const_Custom)
                    {
                        // `OrderBy` on X picks the leftmost anchor; ties go to the earliest anchor
                        // in the list.
                        AnchorPoint anchorPoint = TempAnchorPointsList.OrderBy(p => p.X).First();
                        Point3D point3D = new Point3D(anchorPoint.X, anchorPoint.Y, 0.2);
                        CxMinusEdgeDim = new LinearDim(Plane.XY, point3D, new Point3D(CxMinusDimensionConnector.StartPoint.X, CxMinusDimensionConnector.StartPoint.Y - DimensionCorrectionFactor, 0.2), point, DimensionFontSize);
                        // The X+ midpoint formula is negated: with `BMXMinDistance` 200 and
                        // `AnchorXMinDistance` 50, X = -((200 - 50) / 2 + 50) = -125.
                        CxMinusEdgeDim.DimLinePosition = new Point3D(-((BMXMinDistance - AnchorXMinDistance) / 2 + AnchorXMinDistance), point.Y, 0);
                    }
                    else
                    {
                        CxMinusEdgeDim = new LinearDim(Plane.XY, new Point3D(-AnchorXMinDistance, AnchorYMaxDistance, 0.2), new Point3D(CxMinusDimensionConnector.StartPoint.X, CxMinusDimensionConnector.StartPoint.Y - DimensionCorrectionFactor, 0.2), point, DimensionFontSize);
                        CxMinusEdgeDim.DimLinePosition = new Point3D(-((BMXMinDistance - AnchorXMinDistance) / 2 + AnchorXMinDistance), point.Y, 0);
                    }
                    CxMinusEdgeDim.LineTypeName = Constants.Const_EdgeCXMinus;
                    CxMinusEdgeDim.TextGap = DefaultDimTextGap - (0.5 * ScaleFactor);
                    CxMinusEdgeDim.Billboard = true;
                    if (IsEdgeCxMinusInfinity)
                    {
                        CxMinusEdgeDim.TextOverride = Constants.Const_Infinity_Symbol;
                        CxMinusEdgeDim.TextSuffix = "*";
                        EdgeDimensionColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        CxMinusEdgeDim.TextOverride = EdgeCxMinusValue.ToString();
                        EdgeDimensionColor = PelratecBlackColor;
                    }
                    CxMinusEdgeDim.LeftArrowhead = arrowheadType.None;
                    CxMinusEdgeDim.RightArrowhead = arrowheadType.None;
                    CxMinusEdgeDim.Selectable = true;
                    CxMinusEdgeDim.Translate(0, 0, 0);
                    CxMinusEdgeDim.Color = EdgeDimensionColor;
                    CxMinusEdgeDim.LineWeightMethod = colorMethodType.byEntity;
                    CxMinusEdgeDim.LineWeight = DimensionlineThickness;
                    CxMinusEdgeDim.ArrowheadSize = arrowHeadSize;
                    GraphicalEntityList.Add(CxMinusEdgeDim);
                    // The connector takes the color just chosen for this side's dimension, so an
                    // infinite edge gives a gray connector as well.
                    CxMinusDimensionConnector.LineTypeName = "DashDot";
                    CxMinusDimensionConnector.LineWeightMethod = colorMethodType.byEntity;
                    CxMinusDimensionConnector.LineWeight = LineThickness;
                    CxMinusDimensionConnector.Color = EdgeDimensionColor;
                    GraphicalEntityList.Add(CxMinusDimensionConnector);
                }
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function DimensionForCxMinus(): ", eyeshotEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DimensionForCxMinus(): ", ex);
            }
        }
        /// <summary>
        /// Vertical edge dimension on the Y+ side, measured in the YX plane. The dimension line
        /// sits to the left of the base material's min-X point, and the connector end is shifted
        /// right by `DimensionCorrectionFactor`. It is skipped when `BMMinXPoint` is null or there
        /// are no anchors.
        /// </summary>
        private void DimensionForCyPlus()
        {
            try
            {
                if (BMMinXPoint != null && TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
                {
                    // The start point is moved left and down by `DimensionCorrectionFactor2`.
                    Point3D point = new Point3D(BMMinXPoint.X - DimensionCorrectionFactor2, BMMinXPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                    // The check is mirrored on X. Example: `BMMinXPoint.X` = -100 and the factor =
                    // 10 give -110; with both max-X extents at 100, -110 ≥ -110 holds, so X
                    // becomes -120.
                    if (point.X >= -(BMXMaxDistance + DimensionCorrectionFactor2) && point.X >= -(BPXMaxDistance + DimensionCorrectionFactor2))
                    {
                        point.X = point.X - DimensionCorrectionFactor2;
                    }
                    if (NoAnchorOnYPlus)
                    {
                        CyPlusEdgeDim = new LinearDim(Plane.YX, new Point3D(-AnchorXMinDistance, -AnchorYMaxDistance, 0.2), new Point3D(CyPlusDimensionConnector.EndPoint.X + DimensionCorrectionFactor, CyPlusDimensionConnector.EndPoint.Y, 0.2), point, DimensionFontSize);
                        CyPlusEdgeDim.DimLinePosition = new Point3D(point.X, ((BMYMaxDistance + AnchorYMaxDistance) / 2) - AnchorYMaxDistance, 0);
                    }
                    else if (SelectedAnchorPatternName == Constants.Const_Custom)
                    {
                        // The anchor with the largest Y is used; ties go to the earliest anchor in
                        // the list.
                        AnchorPoint anchorPoint = TempAnchorPointsList.OrderByDescending(p => p.Y).First();
                        Point3D point3D = new Point3D(anchorPoint.X, anchorPoint.Y, 0.2);
                        CyPlusEdgeDim = new LinearDim(Plane.YX, point3D, new Point3D(CyPlusDimensionConnector.EndPoint.X + DimensionCorrectionFactor, CyPlusDimensionConnector.EndPoint.Y, 0.2), point, DimensionFontSize);
                        // The text is centred on Y: with `BMYMaxDistance` 200 and
                        // `AnchorYMaxDistance` 50, Y = (200 - 50) / 2 + 50 = 125.
                        CyPlusEdgeDim.DimLinePosition = new Point3D(point.X, ((BMYMaxDistance - AnchorYMaxDistance) / 2) + AnchorYMaxDistance, 0);
                    }
                    else
                    {
                        CyPlusEdgeDim = new LinearDim(Plane.YX, new Point3D(-AnchorXMinDistance, AnchorYMaxDistance, 0.2), new Point3D(CyPlusDimensionConnector.EndPoint.X + DimensionCorrectionFactor, CyPlusDimensionConnector.EndPoint.Y, 0.2), point, DimensionFontSize);
                        CyPlusEdgeDim.DimLinePosition = new Point3D(point.X, ((BMYMaxDistance - AnchorYMaxDistance) / 2) + AnchorYMaxDistance, 0);
                    }
                    CyPlusEdgeDim.LineTypeName = Constants.Const_EdgeCYPlus;
                    // Unlike the Cx dimensions, the gap here is the negated default with no scale
                    // adjustment.
                    CyPlusEdgeDim.TextGap = -DefaultDimTextGap;
                    CyPlusEdgeDim.Billboard = true;
                    if (IsEdgeCyPlusInfinity)
                    {
                        CyPlusEdgeDim.TextOverride = Constants.Const_Infinity_Symbol;
                        CyPlusEdgeDim.TextSuffix = "*";
                        EdgeDimensionColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        CyPlusEdgeDim.TextOverride = EdgeCyPlusValue.ToString();
                        EdgeDimensionColor = PelratecBlackColor;
                    }
                    CyPlusEdgeDim.LeftArrowhead = arrowheadType.None;
                    CyPlusEdgeDim.RightArrowhead = arrowheadType.None;
                    CyPlusEdgeDim.Selectable = true;
                    CyPlusEdgeDim.Translate(0, 0, 0);
                    CyPlusEdgeDim.LineWeightMethod = colorMethodType.byEntity;
                    CyPlusEdgeDim.LineWeight = DimensionlineThickness;
                    CyPlusEdgeDim.ArrowheadSize = arrowHeadSize;
                    CyPlusEdgeDim.Color = EdgeDimensionColor;
                    GraphicalEntityList.Add(CyPlusEdgeDim);

                    // The connector is styled like the Cx connectors and appended last, after its
                    // dimension.
                    CyPlusDimensionConnector.LineTypeName = "DashDot";
                    CyPlusDimensionConnector.LineWeightMethod = colorMethodType.byEntity;
                    CyPlusDimensionConnector.LineWeight = LineThickness;
                    CyPlusDimensionConnector.Color = EdgeDimensionColor;
                    GraphicalEntityList.Add(CyPlusDimensionConnector);
                }
            }
            catch (EyeshotException eyeshotEx)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function DimensionForCyPlus(): ", eyeshotEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DimensionForCyPlus(): ", ex);
            }
        }
    }
}

/*
 * Builds two edge-distance dimensions for the masonry wall view, the Cx minus and the Cy plus, and
 * adds them to the Eyeshot viewport. Each method removes its previous dimension entity and then,
 * only when BMMinXPoint is set, picks a plane and Z height from the selected fixture location and
 * builds a LinearDim from two extension points and a dimension-line point. It then overrides
 * extension X values for fixture type 1 with masonry structure 2 or 3, and styles the dimension
 * with the shared EdgeDimensionColor field, which each method sets just before use. The number
 * shown to the user is a separate TextOnly label holding the rounded edge value or the infinity
 * symbol. Errors are logged and swallowed, so a failed call leaves the view without the new
 * dimension or its label.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Font = System.Drawing.Font;
using Vector3D = devDept.Geometry.Vector3D;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.Shared;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout : UserControl
    {
        private void DimensionForCxMinus()
        {
            try
            {

                // Removing the old entity first keeps repeated calls from stacking several Cx
                // minus dimensions in the viewport.
                if (CxMinusEdgeDim != null)
                {
                    RemoveEntityFromViewport(CxMinusEdgeDim);
                }

                if (BMMinXPoint != null)
                {
                    #region Setting Local variables for BM X and Y Min and Max Values
                    var BMXMinValSelected = BMXMinDistance;
                    var BMXMaxValSelected = BMXMaxDistance;
                    var BMYMinValSelected = BMYMinDistance;
                    var BMYMaxValSelected = BMYMaxDistance;
                    #endregion

                    #region Setting Local variables for fixture diameter value and distance value for 4 directions
                    var MinXPoint = new Point3D(-BMXMinValSelected, -BMYMinValSelected, 0);
                    var MaxYPoint = new Point3D(-BMXMinValSelected, BMYMinValSelected, 0);
                    var AnchorMinXValue = AnchorXMinDistance;
                    var anchorXvalue = CxMinusDimensionConnector.StartPoint.X - AnchorMinXValue;
                    #endregion

                    #region Setting ZCoordinate, plane and position of the first Cx Edge Dimension
                    // Default height is mid-wall; wallRef is also read without a null check
                    // further down, so a null wallRef ends in the general catch below.
                    var ZCoordinate = wallRef != null ? wallRef.BoxMax.Z / 2 : (wallHeight + BPSize) / 2;

                    // For fixture location 2 with masonry structure 2 or 3, this sign is flipped
                    // back to positive in the switch below.
                    var DifferenceBetweenXminusandBMxmin = (BMXMaxValSelected - AnchorXMaxDistance) / 2;
                    var AnchorXMaxValSelected = AnchorXMaxDistance;
                    var plane = Plane.XY;
                    var AnchorY = -AnchorXMinDistance;
                    // Masonry structures 2 and 3 mirror the anchor X to the negative side; fixture
                    // location 1 then resets it to 0 for these structures.
                    if (_valuesTo3D.SelectedMasonryStructure.Value == 2 || _valuesTo3D.SelectedMasonryStructure.Value == 3)
                        AnchorMinXValue = -AnchorXMinDistance;

                    var DimensionZValuetoDisplay = BPYMaxDistance + DimensionCorrectionFactor2;
                    // Location 1 draws in the XZ plane at the anchor's Z; location 2 lifts Z to
                    // the wall top plus base plate thickness; any other value keeps the defaults
                    // above.
                    switch (_valuesTo3D.SelectedFixtureLocation.Value)
                    {
                        case 1:
                            plane = Plane.XZ;
                            ZCoordinate = AnchorMaxYPoint.Z;
                            // Negative eccentricity or masonry structure 1 puts the anchor point
                            // on the negative X side; structure 3 forces it negative again just
                            // below.
                            AnchorY = _valuesTo3D.EccentricityX < 0 || _valuesTo3D.SelectedMasonryStructure.Value == 1 ? -AnchorXMinDistance : AnchorXMinDistance;
                            if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                            {
                                AnchorMinXValue = 0;
                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                            {
                                AnchorY = -AnchorXMinDistance;
                                AnchorMinXValue = 0;
                            }
                            DimensionZValuetoDisplay = ZCoordinate;
                            anchorXvalue = wallRef.BoxMin.X;
                            break;
                        case 2:
                            ZCoordinate = (wallRef != null ? wallRef.BoxMax.Z + BPThickness : (wallHeight + 8d * ScaleFactor) / 2);
                            if (_valuesTo3D.SelectedMasonryStructure.Value == 2 || _valuesTo3D.SelectedMasonryStructure.Value == 3)
                                AnchorMinXValue = AnchorXMinDistance;
                            anchorXvalue = wallRef.BoxMin.X;
                            break;
                    }
                    #endregion

                    #region Dimension connector points
                    // Zero-length lines whose start and end coincide, marking the two base-member
                    // corner points at the chosen Z.
                    CyMinusDimensionConnector = new Line(new Point3D(MinXPoint.X, MinXPoint.Y, ZCoordinate), new Point3D(MinXPoint.X, MinXPoint.Y, ZCoordinate)); //3
                    CyPlusDimensionConnector = new Line(new Point3D(MaxYPoint.X, MaxYPoint.Y, ZCoordinate), new Point3D(MaxYPoint.X, MaxYPoint.Y, ZCoordinate));//2
                    #endregion

                    // LinearDim takes this third point as the dimension-line position, and
                    // DimensionFontSize as the text height.
                    var firstPoint = new Point3D((BMMinXPoint as devDept.Geometry.Point3D).X, DimensionCorrectionFactor2, ZCoordinate);

                    #region Special Cases for position of X minus Dimensions based on fixture location and masonry structure
                    if(_valuesTo3D.SelectedFixtureLocation.Value == 1)
                    {
                        {
                            // Without an anchor on the X minus side the dimension starts at the
                            // positive anchor X. The X set in DimLinePosition here is replaced at
                            // the midpoint step below, so only its Y and Z remain.
                            if (NoAnchorOnXMinus)
                            {
                                CxMinusEdgeDim = new LinearDim(plane, new Point3D(AnchorXMinDistance, AnchorYMaxDistance, ZCoordinate ), new Point3D(anchorXvalue, AnchorXMinDistance, wallRef.BoxMax.Z), firstPoint, DimensionFontSize);
                                // X works out to -(BMXMin - AnchorXMin)/2, for example BMXMin 10
                                // and AnchorXMin 4 give -((14)/2 - 4) = -3.
                                CxMinusEdgeDim.DimLinePosition = new Point3D(-((BMXMinValSelected + AnchorXMinDistance) / 2 - AnchorXMinDistance), DimensionZValuetoDisplay, wallRef.BoxMax.Z + DimensionCorrectionFactor2);

                            }
                            else
                            {
                                // Fixture type 3 lowers the second point's Y by half a scaled
                                // unit.
                                CxMinusEdgeDim = new LinearDim(plane, new Point3D(AnchorY, AnchorYMaxDistance, ZCoordinate ), new Point3D(anchorXvalue, _valuesTo3D.SelectedFixtureType.Value == 3 ? (AnchorXMinDistance) - 0.5 * ScaleFactor : AnchorXMinDistance, wallRef.BoxMax.Z), firstPoint, DimensionFontSize);
                                // This block runs only for location 1, so the first assignment is
                                // the one that takes effect.
                                if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                                    CxMinusEdgeDim.DimLinePosition = new Point3D(wallRef.BoxMin.X, DimensionZValuetoDisplay, wallRef.BoxMax.Z + DimensionCorrectionFactor2);
                                else
                                    CxMinusEdgeDim.DimLinePosition = new Point3D(-BMXMinDistance, wallRef.BoxMax.Y + DimensionCorrectionFactor2, wallRef.BoxMin.Z);
                            }
                        }
                    }
                    else
                    {
                        // For every location other than 1, the dimension line sits just outside
                        // the block width at the wall bottom.
                        firstPoint = new Point3D(-AnchorXMinDistance, BlockW + DimensionCorrectionFactor2 + 1d * ScaleFactor, wallRef.BoxMin.Z);
                        if(NoAnchorOnXMinus)
                        {
                            CxMinusEdgeDim = new LinearDim(Plane.XY, new Point3D(AnchorXMinDistance, AnchorYMaxDistance + BlockW / 2d, ZCoordinate), new Point3D(wallRef.BoxMin.X, BlockW, ZCoordinate), firstPoint, DimensionFontSize);//1
                            CxMinusEdgeDim.DimLinePosition = new Point3D(-((BMXMinValSelected + AnchorXMinDistance) / 2d - AnchorXMinDistance), firstPoint.Y, ZCoordinate);

                        }
                        else
                        {
                            // && binds before ||, so the negative anchor X is used when (location
                            // 2 and eccentricity ≤ 2) or (structure 3 and eccentricity > 0).
                            CxMinusEdgeDim = new LinearDim(Plane.XY, new Point3D(_valuesTo3D.SelectedFixtureLocation.Value == 2 && _valuesTo3D.EccentricityX <= 2 || _valuesTo3D.SelectedMasonryStructure.Value == 3 && _valuesTo3D.EccentricityX > 0 ? -AnchorXMinDistance : AnchorXMinDistance, AnchorYMaxDistance + BlockW / 2d, ZCoordinate), new Point3D(wallRef.BoxMin.X, BlockW, ZCoordinate), firstPoint, DimensionFontSize);//1
                            CxMinusEdgeDim.DimLinePosition = new Point3D(wallRef.BoxMin.X, firstPoint.Y, ZCoordinate);

                        }
                    }

                    if (_valuesTo3D.SelectedFixtureType.Value == 1 && _valuesTo3D.SelectedMasonryStructure.Value == 2)
                    {
                        // Inside this branch the fixture type is always 1, so the ternary always
                        // takes its first arm: 8 × ScaleFactor for an infinite edge, otherwise
                        // EdgeCxMinusValue.
                        CxMinusEdgeDim.ExtLine2.X = _valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxMinusInfinity ? 8d * ScaleFactor : EdgeCxMinusValue) : CxMinusEdgeDim.ExtLine2.X - BlockL / 2 + BPXMaxDistance;
                    }
                    else if (_valuesTo3D.SelectedFixtureType.Value == 1 && _valuesTo3D.SelectedMasonryStructure.Value == 3)
                    {
                        // Same pattern as above with the Cx plus value negated, for example an
                        // infinite edge with ScaleFactor 1 gives -8.
                        CxMinusEdgeDim.ExtLine2.X = _valuesTo3D.SelectedFixtureType.Value == 1 ? (IsEdgeCxPlusInfinity ? -(8d * ScaleFactor) : -EdgeCxPlusValue) : CxMinusEdgeDim.ExtLine2.X + BlockL / 2 - BPXMaxDistance;
                    }
                   
                    #endregion

                    // Centers the dimension line between the extension lines, for example
                    // ExtLine1.X -4 and ExtLine2.X 2 give -1, overriding the X of every branch
                    // above.
                    CxMinusEdgeDim.DimLinePosition.X = (CxMinusEdgeDim.ExtLine1.X + CxMinusEdgeDim.ExtLine2.X) / 2;
                    CxMinusEdgeDim.TextGap = DefaultDimTextGap;
                    CxMinusEdgeDim.Billboard = true;
                    // Gray marks an infinite edge distance; the same field is read again when the
                    // label is built.
                    if (IsEdgeCxMinusInfinity)
                    {
                        EdgeDimensionColor = System.Drawing.Color.Gray;

                    }
                    else
                    {
                        EdgeDimensionColor = PelratecBlackColor;

                    }
                    CxMinusEdgeDim.LineTypeName = Constants.Const_EdgeCXMinus;
                    CxMinusEdgeDim.LeftArrowhead = arrowheadType.ClosedFilled;
                    CxMinusEdgeDim.RightArrowhead = arrowheadType.ClosedFilled;
                    // Fixture type 3 makes both the dimension and its label non-selectable.
                    CxMinusEdgeDim.Selectable = !(_valuesTo3D.SelectedFixtureType.Value == 3);
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                    {
                        // In the XZ plane of location 1, the dimension line and both extension
                        // points are moved onto the same Y, -BPThickness.
                        var value = CxMinusEdgeDim.DimLinePosition.Y = CxMinusEdgeDim.ExtLine1.Y = CxMinusEdgeDim.ExtLine2.Y = -BPThickness;

                    }
                    CxMinusEdgeDim.Color = EdgeDimensionColor;
                    CxMinusEdgeDim.LineWeightMethod = colorMethodType.byLayer;
                    CxMinusEdgeDim.LineWeight = DimensionlineThickness;
                    CxMinusEdgeDim.ArrowheadSize = arrowHeadSize;
                    ViewportLayout_CMUWall.Entities.Add(CxMinusEdgeDim);
                    (CxMinusEdgeDim as devDept.Eyeshot.Entities.Dimension).TextOverride = String.Empty;
                    // Rounded to 4 decimals through the current culture's ToString unless the edge
                    // is infinite.
                    var value2 = (!IsEdgeCxMinusInfinity) ? Math.Round(EdgeCxMinusValue, 4).ToString() : Constants.Const_Infinity_Symbol;
                    // Only the Y and Z of the branch chosen here remain, because X is reset to the
                    // extension-line midpoint two steps later.
                    var point3D1 = new Point3D(IsEdgeCxMinusInfinity ? wallRef.BoxMin.X : wallRef.BoxMin.X + DimensionCorrectionFactor2, CxMinusEdgeDim.DimLinePosition.Y + DefaultDimTextGap, CxMinusEdgeDim.DimLinePosition.Z);
                    // Location 1 places the label above the wall top by the correction factor plus
                    // the text gap; location 3 places it one gap below the dimension line.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                        point3D1 = new Point3D(CxMinusEdgeDim.DimLinePosition.X / 2, 0, wallRef.BoxMax.Z + DimensionCorrectionFactor2 + DefaultDimTextGap);
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                        point3D1 = new Point3D(CxMinusEdgeDim.DimLinePosition.X / 2, CxMinusEdgeDim.DimLinePosition.Y - DefaultDimTextGap, CxMinusEdgeDim.DimLinePosition.Z);

                    point3D1.X = (CxMinusEdgeDim.ExtLine1.X + CxMinusEdgeDim.ExtLine2.X) / 2;
                    // The label uses the dimension's colour, so infinite edges show a gray label.
                    var textLabel2 = new TextOnly(point3D1, value2, new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), CxMinusEdgeDim.Color);
                    // The label's Uid matches the dimension's LineTypeName, pairing the two by the
                    // same constant.
                    textLabel2.Uid = Constants.Const_EdgeCXMinus;
                    textLabel2.Selectable = !(_valuesTo3D.SelectedFixtureType.Value == 3);
                    textLabel2.Alignment = ContentAlignment.MiddleCenter;
                    textLabel2.AutoHide = true;
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textLabel2);

                }
            }
            catch (EyeshotException ex)
            {
                // Eyeshot failures are logged separately from all other exceptions; neither is
                // rethrown.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function DimensionForCxMinus(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function DimensionForCxMinus(): ", ex);
            }
        }

        private void DimensionForCyPlus()
        {
            try
            {
                // Same replace-then-rebuild pattern as the Cx minus dimension.
                if (CyPlusEdgeDim != null) RemoveEntityFromViewport(CyPlusEdgeDim);

                if (BMMinXPoint != null)
                {

                    #region Setting Local variables for BM X and Y Min and Max Values
                    var BMYMaxValSelected = BMYMaxDistance;
                    #endregion

                    #region Setting ZCoordinate, plane and position of the first Cx Edge Dimension
                    // Without wallRef the fallback height adds a fixed 8 without ScaleFactor.
                    var ZCoordinate = wallRef != null ? wallRef.BoxMax.Z / 2 : (wallHeight + 8) / 2;
                    var defaultTextGap = 0.1;
                    // Defaults to the YX plane; fixture locations 1 and 2 both switch to ZX.
                    var plane = Plane.YX;
                    var DifferenceBetweenXPlusandBMXmax = (BMYMaxValSelected - AnchorYMaxDistance) / 2; ;
                    var AnchorYMaxValSelected = AnchorYMaxDistance;
                    // Becomes the Y of the dimension-line point; locations 1 and 2 replace it with
                    // AnchorYMaxDistance.
                    var DimensionZValuetoDisplay = (BMMinXPoint as devDept.Geometry.Point3D).Y - DimensionCorrectionFactor2;

                    var AnchorY = -AnchorYMaxDistance;
                    switch (_valuesTo3D.SelectedFixtureLocation.Value)
                    {
                        case 1:
                            plane = Plane.ZX;
                            ZCoordinate = AnchorMaxYPoint.Z;
                            // Location 1 puts both extension points at Y = -BPThickness.
                            AnchorY = -BPThickness;
                            DimensionZValuetoDisplay = AnchorYMaxDistance;

                            break;
                        case 2:
                            plane = Plane.ZX;
                            ZCoordinate = (wallRef != null ? wallRef.BoxMax.Z + BPThickness : (wallHeight + 8d) / 2);
                            DimensionZValuetoDisplay = AnchorYMaxDistance;

                            break;
                    }

                    // The dimension-line point starts one correction step left of the wall's
                    // minimum X, at Z = -BPThickness.
                    var firstPoint = new Point3D(wallRef.BoxMin.X - DimensionCorrectionFactor2, DimensionZValuetoDisplay, -BPThickness);
                    // When that X is still right of both the base-member and base-plate limits, it
                    // moves left by one more step. For example, a wall min X of -5, correction 1,
                    // BMXMax 10 and BPXMax 8 give -6, which is ≥ -11 and ≥ -9, so X becomes -7.
                    if ((firstPoint as devDept.Geometry.Point3D).X >= -(BMXMaxDistance + DimensionCorrectionFactor2) && (firstPoint as devDept.Geometry.Point3D).X >= -(BPXMaxDistance + DimensionCorrectionFactor2))
                        (firstPoint as devDept.Geometry.Point3D).X = (firstPoint as devDept.Geometry.Point3D).X - DimensionCorrectionFactor2;
                    // The first point takes the negative anchor X for negative eccentricity,
                    // structure 3, or structure 1 with the anchor's min X below zero. The second
                    // point is the wall's min X at the wall top.
                    CyPlusEdgeDim = new LinearDim(plane, new Point3D(_valuesTo3D.EccentricityX < 0 || _valuesTo3D.SelectedMasonryStructure.Value == 3 || (_valuesTo3D.SelectedMasonryStructure.Value == 1 && (AnchorMinXPoint as devDept.Geometry.Point3D).X < 0) ? -AnchorXMinDistance : AnchorXMinDistance, AnchorY, ZCoordinate), new Point3D(wallRef.BoxMin.X, AnchorY, wallRef.BoxMax.Z), firstPoint, DimensionFontSize);//4
                    // The line position keeps firstPoint's X but moves to the wall's maximum Y and
                    // Z.
                    CyPlusEdgeDim.DimLinePosition = new Point3D(((devDept.Geometry.Point3D)firstPoint).X, wallRef.BoxMax.Y, wallRef.BoxMax.Z);
                    #endregion
                    // The fixture-type-2 test is always false inside this branch, and both arms
                    // are equal anyway. Structure 3 gets -8 × ScaleFactor or -EdgeCxPlusValue;
                    // structure 2 gets the positive Cx minus counterpart.
                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3 && _valuesTo3D.SelectedFixtureType.Value == 1)
                        CyPlusEdgeDim.ExtLine1.X = _valuesTo3D.SelectedFixtureType.Value == 2 ? (IsEdgeCxPlusInfinity ? -(8d * ScaleFactor) : -EdgeCxPlusValue) : (IsEdgeCxPlusInfinity ? -(8d * ScaleFactor) : -EdgeCxPlusValue);
                    else if (_valuesTo3D.SelectedMasonryStructure.Value == 2 && _valuesTo3D.SelectedFixtureType.Value == 1)
                        CyPlusEdgeDim.ExtLine1.X = _valuesTo3D.SelectedFixtureType.Value == 2 ? (IsEdgeCxMinusInfinity ? 8d * ScaleFactor : EdgeCxMinusValue) : (IsEdgeCxMinusInfinity ? 8d * ScaleFactor : EdgeCxMinusValue);
                    CyPlusEdgeDim.LineTypeName = Constants.Const_EdgeCYPlus;
                    // A negative gap, unlike the positive one on the Cx minus dimension.
                    CyPlusEdgeDim.TextGap = -DefaultDimTextGap;
                    CyPlusEdgeDim.Billboard = true;
                    if (IsEdgeCyPlusInfinity)
                    {
                        EdgeDimensionColor = System.Drawing.Color.Gray;

                    }
                    else
                    {
                        EdgeDimensionColor = PelratecBlackColor;

                    }
                    CyPlusEdgeDim.LeftArrowhead = arrowheadType.ClosedFilled;
                    CyPlusEdgeDim.RightArrowhead = arrowheadType.ClosedFilled;
                    CyPlusEdgeDim.Selectable = !(_valuesTo3D.SelectedFixtureType.Value == 3);
                    // Outside location 1 the built dimension is shifted down in Y by BasePlateTop
                    // before it is added.
                    if (_valuesTo3D.SelectedFixtureLocation.Value != 1) { CyPlusEdgeDim.Translate(0, -BasePlateTop, 0); }
                    CyPlusEdgeDim.LineWeightMethod = colorMethodType.byLayer;
                    CyPlusEdgeDim.LineWeight = DimensionlineThickness;
                    CyPlusEdgeDim.ArrowheadSize = arrowHeadSize;
                    CyPlusEdgeDim.Color = EdgeDimensionColor;

                    ViewportLayout_CMUWall.Entities.Add(CyPlusEdgeDim);
                    (CyPlusEdgeDim as devDept.Eyeshot.Entities.Dimension).TextOverride = String.Empty;
                    // The value is rounded to 4 decimals for display, e.g.
                    // 2.123456 becomes "2.1235".
                    var value2 = Math.Round(EdgeCyPlusValue, 4).ToString();
                    // An infinite edge replaces the rounded number with the infinity symbol.
                    if (IsEdgeCyPlusInfinity)
                        value2 = Constants.Const_Infinity_Symbol;

                    var point3D1 = new Point3D(CyPlusEdgeDim.DimLinePosition.X, CyPlusEdgeDim.DimLinePosition.Y, CyPlusEdgeDim.DimLinePosition.Z);
                    // Location 1 moves the label one correction step left, to Y 0 and midway in Z
                    // between the anchor height and the wall top.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                        point3D1 = new Point3D(CyPlusEdgeDim.DimLinePosition.X - DimensionCorrectionFactor2, 0, (ZCoordinate + wallRef.BoxMax.Z) / 2);


                    // As with Cx minus, the label carries the value and colour and shares its Uid
                    // with the dimension's LineTypeName.
                    var textLabel2 = new TextOnly(point3D1, value2, new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), CyPlusEdgeDim.Color);
                    textLabel2.Uid = Constants.Const_EdgeCYPlus;
                    textLabel2.Selectable = !(_valuesTo3D.SelectedFixtureType.Value == 3);
                    textLabel2.Alignment = ContentAlignment.MiddleCenter;
                    textLabel2.AutoHide = true;
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textLabel2);

                }

            }
            catch (EyeshotException ex)
            {
                // Both handlers log and swallow the error, so the Cy plus dimension may be missing
                // after a failure.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function DimensionForCyPlus(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function DimensionForCyPlus(): ", ex);
            }
        }

    }
}

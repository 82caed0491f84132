/*
 * Rebuilds the CY- edge dimension and its value label in the CMU wall 3D view. It picks the
 * dimension's plane and height from the fixture location and places it just left of the wall's
 * minimum X. The end point's X sign, the second extension line and the colour follow the masonry
 * structure, eccentricity and the infinite-edge flag. For fixture location 1 with fixture type 2,
 * the shown value is computed from the anchor and wall geometry and may be pushed back to the
 * input controls. Errors are logged, not rethrown.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Line = devDept.Eyeshot.Entities.Line;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;

/// <summary>
/// Interaction logic for CMUWall_Layout.xaml
/// </summary>
public partial class CMUWall_Layout : UserControl
{
    #region Dimension
    /// <summary>
    /// A function for CY- Edge Dimension
    /// </summary>
    void DimensionForCyMinus()
    {
        try
        {
            // The previous dimension is passed to RemoveEntityFromViewport before CyMinusEdgeDim
            // is reassigned below.
            if (CyMinusEdgeDim != null)
                RemoveEntityFromViewport(CyMinusEdgeDim);
            if (BMMinXPoint != null && wallRef != null)
            {

                // By default the dimension line sits at half the wall height. The dimension is
                // built only once the wall reference exists.
                double DimLineHeight = wallRef.BoxMax.Z / 2;
                devDept.Geometry.Plane Dimplane = devDept.Geometry.Plane.YX;

                // The default Y lies midway between AnchorYMaxDistance and BMYMaxDistance: with 10
                // and 4 it is (10 - 4) / 2 + 4 = 7.
                double BMMinMaxDistancetoY_3 = (BMYMaxDistance - AnchorYMaxDistance) / 2 + AnchorYMaxDistance;
                double ConnectorYPoint = CyMinusDimensionConnector.StartPoint.Y;
                // Locations 1 and 2 switch to the ZX plane. Location 1 drops the dimension to the
                // anchor's Z and moves Y to -BPThickness. Location 2 raises it BPThickness above
                // the wall top. Any other value keeps the YX plane at half height.
                switch (_valuesTo3D.SelectedFixtureLocation.Value)
                {
                    case 1:
                        Dimplane = devDept.Geometry.Plane.ZX;

                        DimLineHeight = AnchorMinYPoint.Z;
                        BMMinMaxDistancetoY_3 = -BPThickness;
                        ConnectorYPoint = -BPThickness;
                        break;
                    case 2:
                        Dimplane = devDept.Geometry.Plane.ZX;
                        DimLineHeight = wallRef.BoxMax.Z + BPThickness;
                        break;
                }
                // The dimension line starts DimensionCorrectionFactor2 left of the wall's minimum
                // X.
                Point3D dimLinePosition = new(wallRef.BoxMin.X - DimensionCorrectionFactor2, BMMinMaxDistancetoY_3, 0);

                // If that point is still not left of both the base-member and base-plate offsets,
                // it moves left by the factor once more. For example, BoxMin.X -5 and factor 2
                // give -7; with both distances 5, -7 >= -7 holds, so X becomes -9.
                if (dimLinePosition.X >= -BMXMinDistance - DimensionCorrectionFactor2 && dimLinePosition.X >= -BPXMinDistance - DimensionCorrectionFactor2)
                    dimLinePosition.X = dimLinePosition.X - DimensionCorrectionFactor2;

                // The end X takes the negative anchor distance when eccentricity X is negative,
                // for structure 3, or for structure 1 with the anchor left of the origin.
                // Otherwise it is positive.
                CyMinusEdgeDim = new(Dimplane,
                    new(wallRef.BoxMin.X, ConnectorYPoint, wallRef.BoxMin.Z),
                    new(_valuesTo3D.EccentricityX < 0 || _valuesTo3D.SelectedMasonryStructure.Value == 3 || (_valuesTo3D.SelectedMasonryStructure.Value == 1 && AnchorMinXPoint.X < 0) ? -AnchorXMinDistance : AnchorXMinDistance, ConnectorYPoint, DimLineHeight),
                    dimLinePosition,
                    DimensionFontSize);

                // Only the adjusted X is kept; Y and Z are reset to the wall's minimum corner.
                CyMinusEdgeDim.DimLinePosition = new(dimLinePosition.X, wallRef.BoxMin.Y, wallRef.BoxMin.Z);

                // Structure 3 with fixture type 1 moves the second extension line to minus the CX+
                // value. Structure 2 uses the positive CX- value. In both cases an infinite edge
                // uses 8 * ScaleFactor instead.
                if (_valuesTo3D.SelectedMasonryStructure.Value == 3 && _valuesTo3D.SelectedFixtureType.Value == 1)
                {
                    CyMinusEdgeDim.ExtLine2.X = _valuesTo3D.SelectedFixtureType.Value == 2 ? (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue) : (IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue);
                }
                else if (_valuesTo3D.SelectedMasonryStructure.Value == 2 && _valuesTo3D.SelectedFixtureType.Value == 1)
                {
                    CyMinusEdgeDim.ExtLine2.X = _valuesTo3D.SelectedFixtureType.Value == 2 ? (IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue) : (IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue);
                }

                CyMinusEdgeDim.LineTypeName = Constants.Const_EdgeCYMinus;
                CyMinusEdgeDim.TextGap = -DefaultDimTextGap;
                CyMinusEdgeDim.Billboard = true;

                // An infinite CY- edge is drawn in gray, a finite one in the black colour.
                if (IsEdgeCyMinusInfinity)
                {
                    EdgeDimensionColor = System.Drawing.Color.Gray;
                }
                else
                {
                    EdgeDimensionColor = PelratecBlackColor;
                }
                CyMinusEdgeDim.LeftArrowhead = arrowheadType.None;
                CyMinusEdgeDim.RightArrowhead = arrowheadType.None;
                // The dimension cannot be picked when fixture type is 3; the label below follows
                // the same rule.
                CyMinusEdgeDim.Selectable = _valuesTo3D.SelectedFixtureType.Value != 3;
                CyMinusEdgeDim.Color = EdgeDimensionColor;
                CyMinusEdgeDim.LineWeightMethod = colorMethodType.byEntity;
                CyMinusEdgeDim.LineWeight = DimensionlineThickness;
                CyMinusEdgeDim.ArrowheadSize = arrowHeadSize;
                ViewportLayout_CMUWall.Entities.Add(CyMinusEdgeDim);

                // The number is drawn by the separate TextOnly label, not by the dimension's own
                // text.
                CyMinusEdgeDim.TextOverride = string.Empty;
                string EdgeCyMinusData = EdgeCyMinusValue.ToString();
                if (IsEdgeCyMinusInfinity)
                {
                    EdgeCyMinusData = Constants.Const_Infinity_Symbol;
                }

                // For fixture location 1 with fixture type 2, the CY- value is the distance from the anchor
                // to the bottom of the wall plus half a joint. It is pushed back to the controls unless
                // _suppressCyMinusAutoPush is set.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1 && _valuesTo3D.SelectedFixtureType.Value == 2 && !IsEdgeCyMinusInfinity && AnchorMinYPoint != null && !_suppressCyMinusAutoPush)
                {
                    // For example, anchor Z 20, wall bottom Z 0 and JointH 0.375 give 20 + 0.1875
                    // = 20.1875.
                    double cyOppositeBpFromAnchorFixture = AnchorMinYPoint.Z - wallRef.BoxMin.Z + (JointH / 2);
                    EdgeCyMinusData = Math.Round(cyOppositeBpFromAnchorFixture, 4).ToString();
                    // No push happens while the main unit switch flag is set.
                    if (!Shared.Globals.Default.MainUnitSwitched)
                    {
                        TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYMinus, Math.Round(cyOppositeBpFromAnchorFixture, 4), CallBack: true);
                    }
                }

                var txtPoint = new Point3D(CyMinusEdgeDim.DimLinePosition.X,
                CyMinusEdgeDim.DimLinePosition.Y,
                CyMinusEdgeDim.DimLinePosition.Z);
                // For location 1, the label moves further left, to Y 0 and halfway between the
                // wall bottom and the dimension height. With bottom 0 and height 20, Z is 10.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    txtPoint = new Point3D(CyMinusEdgeDim.DimLinePosition.X - DimensionCorrectionFactor2,
                     0,
                     (wallRef.BoxMin.Z + DimLineHeight) / 2);
                }

                var cxOrigin = new TextOnly(
                    txtPoint,
                    Math.Round(Convert.ToDouble(EdgeCyMinusData), 4).ToString(),
                    new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold),
                    CyMinusEdgeDim.Color)
                {
                    Uid = Constants.Const_EdgeCYMinus,
                    Selectable = _valuesTo3D.SelectedFixtureType.Value != 3,
                    Alignment = System.Drawing.ContentAlignment.MiddleCenter,
                    AutoHide = true
                };


                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(cxOrigin);
            }
        }
        catch (devDept.EyeshotException eyEx)
        {
            // The logging task is discarded, so the method returns without waiting for the write.
            _ = applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function DimensionForCyMinus(): ", eyEx, null);
        }
        catch (Exception ex)
        {
            _ = applicationLogger.ErrorAsync("Masonry - Error in function DimensionForCyMinus(): ", ex, null);

        }
    }

    #endregion

}

/*
 * Builds two pieces of hardware geometry in the CMU wall viewport: an L-shaped ledger angle with a
 * vertical and a horizontal dimension shown as bold screen labels, and a base plate extruded from
 * an outline of points and placed by fixture location, wall side, layout pattern and edge
 * distances. Both methods read shared partial-class state (ScaleFactor, _valuesTo3D, block sizes,
 * edge values), add entities to ViewportLayout_CMUWall, invalidate it and publish the finished
 * mesh to Globals.Default. Any exception is logged and the method still returns the current mesh
 * field.
 */
#nullable disable

using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Creation part of Ledger Angle with its Dimensions.
        /// </summary>
        public Mesh CreateLedgerAngleWithDims(double wallLength, double wallHeight, int ledgerType, string orientation = "top", double ledgerHeight = 10.0, double ledgerLength = 10.0, double ledgerThickness = .5, double elevation = 8.0)
        {
            // On any exception the catch logs it and the method returns LedgerMesh as it then
            // stands, which may be partly built or left over from an earlier call.
            try
            {
                var localwallLength = wallLength;
                // The ledgerThickness argument is overwritten, so the angle is always 0.5 *
                // ScaleFactor thick; with ScaleFactor 2 that is 1.0.
                ledgerThickness = .5 * ScaleFactor;
                LedgerMesh = Mesh.CreateBox(wallLength, ledgerThickness, ledgerHeight);

                // The vertical leg (Z extent) takes the larger of height and length when
                // orientation is 2 or height exceeds length, otherwise the smaller; e.g. height
                // 10, length 6 gives 10, while height 4, length 6, orientation 1 gives 4.
                if (_valuesTo3D.SelectedLedgerOrientation.Value == 2 || ledgerHeight > ledgerLength)
                {
                    LedgerMesh = Mesh.CreateBox(wallLength, ledgerThickness, ledgerHeight > ledgerLength ? ledgerHeight : ledgerLength);
                }
                else
                {
                    LedgerMesh = Mesh.CreateBox(wallLength, ledgerThickness, ledgerHeight > ledgerLength ? ledgerLength : ledgerHeight);
                }

                // Moves the vertical leg so its thickness spans Y from -thickness to 0, putting
                // its face on the y = 0 plane.
                LedgerMesh.Translate(0, -ledgerThickness, 0);

                // The horizontal leg always takes whichever of height and length the vertical leg
                // did not, and is shifted by its own depth so it spans Y from -depth to 0, meeting
                // the vertical leg at the origin corner to form the L.
                Mesh tempLedgerMesh = Mesh.CreateBox(wallLength, ledgerHeight, ledgerThickness);
                if (_valuesTo3D.SelectedLedgerOrientation.Value == 2 || ledgerHeight > ledgerLength)
                {
                    tempLedgerMesh = Mesh.CreateBox(wallLength, ledgerHeight > ledgerLength ? ledgerLength : ledgerHeight, ledgerThickness);
                    tempLedgerMesh.Translate(0, -(ledgerHeight > ledgerLength ? ledgerLength : ledgerHeight), 0);
                }
                else
                {
                    tempLedgerMesh = Mesh.CreateBox(wallLength, ledgerHeight > ledgerLength ? ledgerHeight : ledgerLength, ledgerThickness);
                    tempLedgerMesh.Translate(0, -(ledgerHeight > ledgerLength ? ledgerHeight : ledgerLength), 0);
                }

                // Merging makes the later rotate and translate move both legs together as one
                // entity.
                LedgerMesh.MergeWith(tempLedgerMesh, true, true);

                // x is half the wall length and z is half the larger leg size, positive for
                // orientation 1 and negative otherwise; wall 40, height 10, length 6 gives x 20
                // and z 5 or -5.
                double x = wallLength / 2;
                double y = 0;
                double z = ledgerHeight > ledgerLength ? ledgerHeight / 2 : ledgerLength / 2;
                z = _valuesTo3D.SelectedLedgerOrientation.Value == 1 ? z : -z;
                // A half turn about Y maps X 0..L to -L..0, so +x recentres it to -L/2..L/2; the
                // unrotated branch gets the same X span with -x, so both orientations end centred
                // on X = 0.
                if (_valuesTo3D.SelectedLedgerOrientation.Value == 1)
                {
                    LedgerMesh.Rotate(Math.PI, Vector3D.AxisY);
                    LedgerMesh.Translate(x, y, z);
                }
                else
                {
                    LedgerMesh.Translate(-x, y, z);
                }

                LedgerMesh.Color = System.Drawing.Color.DarkSlateGray;
                LedgerMesh.ColorMethod = colorMethodType.byLayer;
                LedgerMesh.Selectable = false;
                LedgerMesh.LineTypeName = "ledger";
                ViewportLayout_CMUWall.Entities.Add(LedgerMesh, System.Drawing.Color.DarkSlateGray);
                #region AddingDim for Ledger

                // The vertical dimension runs through X = x, just in front of the angle at Y
                // -0.015, spanning Z from minus to plus half the larger leg; larger leg 10 gives
                // -5 to 5.
                Point3D a = new Point3D(x, -0.015, ledgerHeight > ledgerLength ? -(ledgerHeight) / 2 : -ledgerLength / 2);
                Point3D b = new Point3D(x, -0.015, ledgerHeight > ledgerLength ? (ledgerHeight / 2) : (ledgerLength / 2));
                Point3D c = new Point3D(x + ledgerLength, -ledgerLength, _valuesTo3D.SelectedLedgerOrientation.Value == 1 ? z + (ledgerHeight / 2) : z - (ledgerHeight / 2));

                // The dimension text point sits 2 * ScaleFactor along X from a and midway between
                // a and b in Z.
                Point3D PlaceDimText_1 = new Point3D((a.X + 2 * ScaleFactor), -ledgerThickness, (a.Z + b.Z) / 2);
                LinearDim dimLength_ledger = new LinearDim(Plane.ZX, a, b, PlaceDimText_1, .5);
                dimLength_ledger.Selectable = false;
                dimLength_ledger.TextGap = 0;
                dimLength_ledger.LineTypeName = "ledgerDim";
                dimLength_ledger.Billboard = true;
                // Both arrowheads are suppressed.
                dimLength_ledger.LeftArrowhead = arrowheadType.NoArrowhead;
                dimLength_ledger.RightArrowhead = arrowheadType.NoArrowhead;
                dimLength_ledger.LineWeightMethod = colorMethodType.byLayer;
                dimLength_ledger.LineWeight = DimensionlineThickness;
                dimLength_ledger.ArrowheadSize = arrowHeadSize;
                // Pushes the whole dimension a further 0.5 * ScaleFactor toward -Y.
                dimLength_ledger.Translate(0, -.5 * ScaleFactor, 0);
                ViewportLayout_CMUWall.Entities.Add(dimLength_ledger, System.Drawing.Color.Black);
                // The measured text is read from the dimension's TextString and drawn as a
                // separate bold Tahoma label at the dimension line, shifted in X by
                // DimensionCorrectionFactor2.
                Point3D DimLinePosition = new Point3D(dimLength_ledger.DimLinePosition.X + DimensionCorrectionFactor2, dimLength_ledger.DimLinePosition.Y, dimLength_ledger.DimLinePosition.Z);

                dimLength_ledger.TextOverride = string.Empty;
                var textOnly_0 = new TextOnly(DimLinePosition, dimLength_ledger.TextString, new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), dimLength_ledger.Color);
                // The fixed Uid tells this vertical-dimension label apart from the horizontal one
                // added below.
                textOnly_0.Uid = "LedgerVerticalDimText";
                textOnly_0.Selectable = true;
                textOnly_0.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                textOnly_0.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly_0);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly_0);

                // A plane through the origin with its normal along X, i.e. the YZ plane, which the
                // horizontal dimension lies in.
                Plane ps = new Plane(Point3D.Origin, Vector3D.AxisX);
                // Start point at the wall end on Y = 0, at Z minus half the larger leg, mirrored
                // to plus for orientation 1; height 10, length 6, orientation 1 gives Z = 5.
                Point3D s1_Ledger = new Point3D(wallLength, 0, ledgerHeight >= ledgerLength ? -ledgerHeight / 2 : -ledgerLength / 2);
                s1_Ledger.Z = _valuesTo3D.SelectedLedgerOrientation.Value == 1 ? -s1_Ledger.Z : s1_Ledger.Z;
                // The dimension line point sits at Y of minus half the height when orientation is
                // 1 and height is below length, else minus half the length, and one ScaleFactor
                // below the start point in Z.
                Point3D e1_ledger = new Point3D(wallLength,
                    _valuesTo3D.SelectedLedgerOrientation.Value == 1 && ledgerHeight < ledgerLength ? -(ledgerHeight / 2) : -ledgerLength / 2,
                    s1_Ledger.Z - 1 * ScaleFactor);
                // c is reassigned in full before use: X at mid wall, Y at -ledgerHeight or
                // -ledgerLength under the same test as e1_ledger, Z level with s1_Ledger, so the
                // dimension spans Y from 0 to that depth; length 6 measures 6.
                c.X = wallLength / 2;
                c.Y = _valuesTo3D.SelectedLedgerOrientation.Value == 1 && ledgerHeight < ledgerLength ? -ledgerHeight : -ledgerLength;
                c.Z = s1_Ledger.Z;


                LinearDim dimLength_wall1 = new LinearDim(ps, s1_Ledger, c, e1_ledger, .5);
                dimLength_wall1.Selectable = false;
                dimLength_wall1.LineTypeName = "ledgerDim";
                ViewportLayout_CMUWall.Entities.Add(dimLength_wall1, System.Drawing.Color.Black);

                // The horizontal label takes its X from the vertical dimension line less one
                // ScaleFactor, and its Y and Z from this dimension's line.
                Point3D DimLinePosition_wall1 = new Point3D(dimLength_ledger.DimLinePosition.X - (1 * ScaleFactor), dimLength_wall1.DimLinePosition.Y, dimLength_wall1.DimLinePosition.Z);

                dimLength_wall1.TextOverride = string.Empty;
                var textOnly_01 = new TextOnly(DimLinePosition_wall1, dimLength_wall1.TextString, new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), dimLength_wall1.Color);
                textOnly_01.Uid = "LedgerHorizontalDimText";
                textOnly_01.Selectable = true;
                textOnly_01.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                textOnly_01.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly_01);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly_01);
                #endregion
                wallLength = localwallLength;
                // Redraws the viewport so the new mesh, dimensions and labels appear.
                ViewportLayout_CMUWall.Invalidate();
                // Publishes the ledger mesh globally for code outside this control.
                Globals.Default.LedgerMesh = LedgerMesh;
            }

            catch (Exception ex)
            {
                // Logs with the function name and falls through to the return.
                applicationLogger.ErrorAsync(@"Masonry - Error in function CreateLedgerAngleWithDims(): ", ex);
            }
            return LedgerMesh;
        }

        /// <summary>
        /// Creation part of Rectangular/Custom Base Plate
        /// </summary>
        public Mesh CreateBasePlate(int sides, double length, FixtureLocation location)
        {
            try
            {
                // The centroid is cleared first and only recomputed once a new plate mesh is
                // extruded.
                _positionedBasePlateCentroid = null;
                // An earlier plate is taken out of the viewport and its offset curves dropped, so
                // repeated calls replace the plate rather than stack copies.
                if (BPMesh != null)
                {
                    RemoveEntityFromViewport(BPMesh);
                    basePlateOffsetEntity = null;
                    basePlateOffsetForProfileExtend = null;
                }

                #region Creation part of Base Plate
                // With no outline points nothing is built and the current BPMesh is returned, even
                // though a previous plate was just removed from the viewport.
                if (BPPointsList != null && BPPointsList.Count > 0)
                {
                    // The outline is replaced in place only when remapping yields points, so the
                    // same list instance stays shared and the old points survive an empty result.
                    var remappedList = ReMapBPPoints(BPPointsList, _valuesTo3D.SelectedFixtureLocation);
                    if (remappedList?.Count > 0)
                    {
                        BPPointsList.Clear();
                        BPPointsList.AddRange(remappedList);
                    }

                    double bpThickness = BPThickness;
                    BPLinearPath = new LinearPath(BPPointsList);
                    BPRegion = new Region(BPLinearPath);
                    // The closed outline becomes a region extruded by minus the plate thickness.
                    BPMesh = BPRegion.ExtrudeAsMesh(-bpThickness, .1, Mesh.natureType.Plain);
                    SetPositionedBasePlateCentroid();
                    BPMesh.ColorMethod = colorMethodType.byLayer;
                    BPMesh.Color = System.Drawing.Color.DarkSlateBlue;
                    BPMesh.LineTypeName = "rectplate";
                    BPMesh.EdgeStyle = Mesh.edgeStyleType.Feature;
                    BPMesh.Selectable = false;

                    double blockW = BlockW;
                    double blockH = BlockH;
                    // By default the plate sits at half the block width across the wall; locations
                    // 2 and 3 move it to an edge distance when the plate was moved or edges
                    // differ.
                    double y = blockW / 2;
                    double anchorspacing = GetAnchorSpacing();
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                    {
                        if (IsBasePlateMove || ((Isedgecyplus == false && EdgeCyPlusValue != EdgeCyMinusValue) || Isedgecyplus == true))
                        {
                            if (_valuesTo3D.SelectedLayoutPattern.Value == 1 || ((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == 2 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == 3 || (IsCustomAnchorLayout && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 && MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2)) && (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180 || _valuesTo3D.AnchorRotation == 360)))
                            {
                                // Measured from the plus face or from the minus face; blockW 8,
                                // EdgeCyPlus 2, plus side gives 6.
                                y = Isedgecyplus ? blockW - (EdgeCyPlusValue) : EdgeCyMinusValue;
                            }
                            else
                            {
                                // Other patterns also step in by the anchor spacing; with spacing
                                // 3 the same case gives 8 - (3 + 2) = 3.
                                y = Isedgecyplus ? blockW - (anchorspacing + EdgeCyPlusValue) : anchorspacing + EdgeCyMinusValue;
                            }
                        }
                    }
                    // Location 3 uses the Cx edge values in place of Cy and tests only for layout
                    // pattern 1.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                    {
                        if (IsBasePlateMove || ((Isedgecyplus == false && EdgeCxPlusValue != EdgeCxMinusValue) || Isedgecyplus == true))
                        {
                            if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                            {
                                y = Isedgecyplus ? blockW - (EdgeCxPlusValue) : EdgeCxMinusValue;
                            }
                            else
                            {
                                y = Isedgecyplus ? blockW - (anchorspacing + EdgeCxPlusValue) : anchorspacing + EdgeCxMinusValue;
                            }
                        }
                    }
                    // Half the anchor X spacing by default; custom layouts derive it from the
                    // column count: more than 3 gives 1.5 * nXSpacing, 3 gives nXSpacing, 2 gives
                    // half of it, fewer gives 0; nXSpacing 4 with 4 columns gives 6.
                    double anchorX = AnchorXSpacing / 2;
                    if (IsCustomAnchorLayout)
                    {
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
                        {
                            anchorX = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2 + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                        }
                        else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
                        {
                            anchorX = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
                        }

                        else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
                        {
                            anchorX = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
                        }
                        else
                        {
                            anchorX = (0);
                        }
                    }
                    ICurve[] offset;

                    // At the wall end the plate is offset in X by the anchor offset plus the edge
                    // distance, negative for the left side and positive for the right, with 8 *
                    // ScaleFactor when the edge is infinite; left, custom, anchorX 6, EdgeCxPlus 3
                    // gives X = -9. Z is the top of wallRef when present, else wall height plus
                    // plate thickness.
                    if (location.Value == 2)//End of wall
                    {
                        if (_valuesTo3D.SelectedMasonryStructure.Value == 3)//Left
                        {
                            if (IsCustomAnchorLayout)
                            {

                                TranslateBasePlate(IsEdgeCxPlusInfinity ? -anchorX - (8 * ScaleFactor) : -anchorX - EdgeCxPlusValue, y, wallRef != null ? wallRef.BoxMax.Z : wallHeight + bpThickness);
                            }
                            else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                            {
                                TranslateBasePlate(IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -(EdgeCxPlusValue), y, wallRef != null ? wallRef.BoxMax.Z : wallHeight + bpThickness);
                            }
                            else
                            {
                                TranslateBasePlate(IsEdgeCxPlusInfinity ? -(AnchorXSpacing / 2) - (8 * ScaleFactor) : -(AnchorXSpacing / 2) - (EdgeCxPlusValue), y, wallRef != null ? wallRef.BoxMax.Z : wallHeight + bpThickness);
                            }
                        }
                        else if (_valuesTo3D.SelectedMasonryStructure.Value == 2)//Right
                        {
                            if (IsCustomAnchorLayout)
                            {

                                TranslateBasePlate(IsEdgeCxMinusInfinity ? anchorX + (8 * ScaleFactor) : anchorX + EdgeCxMinusValue, y, wallRef != null ? wallRef.BoxMax.Z : wallHeight + bpThickness);
                            }
                            else if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
                            {
                                TranslateBasePlate(IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : (EdgeCxMinusValue), y, wallRef != null ? wallRef.BoxMax.Z : wallHeight + bpThickness);
                            }
                            else
                            {
                                TranslateBasePlate(IsEdgeCxMinusInfinity ? AnchorXSpacing / 2 + (8 * ScaleFactor) : AnchorXSpacing / 2 + (EdgeCxMinusValue), y, wallRef != null ? wallRef.BoxMax.Z : wallHeight + bpThickness);
                            }
                        }
                        else
                        {
                            TranslateBasePlate(0, y, wallRef != null ? wallRef.BoxMax.Z : wallHeight + bpThickness);
                        }
                        ViewportLayout_CMUWall.Entities.Add(BPMesh, System.Drawing.Color.DarkSlateGray);

                    }
                    else if (location.Value == 3) //Along Length
                    {

                        // Without wallRef the X position is the midpoint of BMXMinDistance and
                        // BMXMaxDistance; Z comes from the end-of-wall placement helper.
                        TranslateBasePlate(wallRef != null ? wallRef.BoxMax.X : BMXMaxDistance / 2 + (BMXMinDistance / 2), y, GetEndOfWallPlacement(0, false).NormalPlateZ);
                        ViewportLayout_CMUWall.Entities.Add(BPMesh, System.Drawing.Color.DarkSlateGray);
                    }
                    else//Within
                    {
                        // Within the wall the plate is attached to the centre block first; for
                        // fixture type 2 it is then raised by base Z + EdgeCyMinus + half the
                        // anchor pattern height - bed joint offset, unless that edge is infinite.
                        AttachBasePlateToBlock(centerBlock, BPMesh, BlockW: BlockW, plateThickness: BPThickness);
                        if (_valuesTo3D.SelectedFixtureType.Value == 2)
                        {
                            double currentBasePlateZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + blockH / 2);
                            double ZTranslation = IsEdgeCyMinusInfinity ? 0 : currentBasePlateZ + EdgeCyMinusValue + GetAnchorPatternHalfHeightZ(SelectedAnchorPatternName) - GetBedJointVerticalOffset();
                            // A zero shift is skipped, so the attached position is kept.
                            if (ZTranslation != 0)
                            {
                                TranslateBasePlate(0, 0, ZTranslation);
                            }
                        }

                        ViewportLayout_CMUWall.Entities.Add(BPMesh, System.Drawing.Color.DarkSlateGray);
                    }
                    // Offset curves of the plate region are kept for extending profiles.
                    offset = BPRegion.Offset(0, .001);

                    basePlateOffsetForProfileExtend = offset.Cast<ICurve>();

                    ViewportLayout_CMUWall.Invalidate();


                    // The outline points are copied into both the global and the business object's
                    // plate coordinate lists, with Clear then AddRange keeping the existing list
                    // instances.
                    Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                    Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.AddRange(BPPointsList);

                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.AddRange(BPPointsList);

                    Globals.Default.BasePlateMesh = BPMesh;
                    FindBPMinMaxPoints(); //For SWEEP Profiling 
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs with the function name and still returns BPMesh, which may hold the earlier
                // plate or be partly set up.
                applicationLogger.ErrorAsync(@"Masonry - Error in function CreateBasePlate(): ", ex);
            }
            return BPMesh;
        }
    }
}

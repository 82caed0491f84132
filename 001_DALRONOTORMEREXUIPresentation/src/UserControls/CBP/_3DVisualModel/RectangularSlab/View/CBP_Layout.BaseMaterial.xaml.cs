/*
 * Builds the gray concrete base-material mesh for the 3D layout and, in top-of-deck cases, cuts a
 * steel deck plate out of it. ShowBaseMaterial recomputes coordinates, extrudes a region bounded
 * by rough-edge lines downward, offsets it below the base plate and stand-off, queues it in
 * GraphicalEntityList and publishes coordinates and mesh to Globals. TODMBaseMaterialConcrete
 * needs the non-null BMMesh that ShowBaseMaterial sets; it builds and places a deck plate,
 * subtracts it from the concrete with a solid difference and adds the plate to the viewport. Both
 * methods log failures, and only ShowBaseMaterial also shows a message box.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Environment;
using devDept.Eyeshot.Rendering;
using devDept.Eyeshot.Scene;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using Point3D = devDept.Geometry.Point3D;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public partial class CBP_Layout : UserControl
    {
        public void ShowBaseMaterial()
        {
            try
            {
                this.BMPointsList.Clear();
                this.CalculateBMCoOrdinates();

                // The mesh is rebuilt only when the coordinate step left points; otherwise BMMesh
                // keeps its previous value, which is still published to Globals below.
                if (TempBMPointsList.Count > 0)
                {
                    // The old mesh leaves the viewport before it is replaced, so two slabs are
                    // never drawn.
                    if (BMMesh != null)
                        RemoveEntityFromViewport(BMMesh);

                    BMMesh = null;
                    List<Line> roughEdges = new List<Line>();
                    List<devDept.Eyeshot.Entities.ICurve> newIcurves = new List<devDept.Eyeshot.Entities.ICurve>();

                    roughEdges.AddRange(GetRoughEdgeSectionLines());

                    newIcurves.Add(new CompositeCurve(roughEdges));
                    devDept.Eyeshot.Entities.Region region = new devDept.Eyeshot.Entities.Region(newIcurves, Plane.XY, false);
                    // Negative extrusion depth grows the slab downward from the XY plane. For the
                    // parallel-to-beam preset with BMThickness 8 and ScaleFactor 1 the depth is
                    // -(8 + 4.5) = -12.5.
                    BMMesh = region.ExtrudeAsMesh(-((Globals.Default.SelectedDesignPreset == DesignPresets.SteelDECK_PARALLEL_TO_BEAM) ? (BMThickness + ScaleFactor * 4.5) : BMThickness), 0, Mesh.natureType.PlasticGlossy);
                    BMMesh.Selectable = false;

                    BMMesh.ColorMethod = colorMethodType.byLayer;
                    BMMesh.ApplyMaterial("concreteMaterial", textureMappingType.Box, 1, 1);
                    BMMesh.EdgeStyle = Mesh.edgeStyleType.Sharp;

                    if (Globals.Default.IsEmbeddedAnchor)
                    {
                        // An embedded anchor sinks the slab only by a tiny 0.0003*ScaleFactor and
                        // zeroes the stand-off, so no gap is shown.
                        BMMesh.Translate((double)0, (double)0, -(0.0003 * ScaleFactor));
                        StandOffDistance = 0;
                    }
                    else
                    {
                        // The stand-off is capped at Constants.StandOffValue(). With BPThickness
                        // 0.75 and an allowed stand-off of 0.5 the slab moves down by 1.25, so its
                        // top sits under the plate and gap.
                        double stdOfstVal = (StandOffDistance <= Constants.StandOffValue()) ? StandOffDistance : Constants.StandOffValue();

                        if (BPThickness > 0)
                            BMMesh.Translate((double)0, (double)0, -(BPThickness + stdOfstVal));
                        else
                            BMMesh.Translate((double)0, (double)0, -(stdOfstVal));
                    }
                    BMMesh.Color = Color.Gray;

                    GraphicalEntityList.Add(BMMesh);
                }

                // These run even when no points were found, so the globals always reflect the
                // latest attempt.
                Globals.Default.MemberCoodinate = TempBMPointsList;
                Globals.Default.BaseMaterialMesh = BMMesh;
            }
            catch (EyeshotException eyeEx)
            {
                // The Eyeshot-specific catch must stay before the general one, or it would never
                // be reached.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ShowBaseMaterial(): ", eyeEx);

                WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception excp)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ShowBaseMaterial(): ", excp);

                WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        private void TODMBaseMaterialConcrete()
        {
            try
            {
                // Only top-of-deck layouts with an existing slab are cut; otherwise the method
                // does nothing.
                if (IsTopOftheDeck && BMMesh != null)
                {
                    RemoveEntityFromViewport(BMMesh);
                    RemoveDeckMemberFromViewport();

                    #region Get Data
                    // Same stand-off cap as ShowBaseMaterial, so the plate lines up with the
                    // slab's vertical offset.
                    double stdOfstVal = (StandOffDistance <= DALRONO.TORMEREX.Shared.Constants.StandOffValue()) ? StandOffDistance : DALRONO.TORMEREX.Shared.Constants.StandOffValue();
                    #region Steel Deck Plate Data
                    double BMBoxMin_X = BMMesh.BoxSize.X;
                    // Plate span across Y is the slab's Y extent on both sides plus a
                    // 0.2*ScaleFactor margin.
                    double BMBoxMin_Y = BMYMaxDistance + BMYMinDistance + (0.2 * ScaleFactor);
                    Point3D BMBoxMin = GetCenterForBox(BMMesh.BoxSize, BMMesh.BoxMax, BMMesh.BoxMin);

                    double steeldeckW = 4.5 * ScaleFactor;
                    double steeldeckH = 4.5 * ScaleFactor;
                    double steeldeckD = 12.0 * ScaleFactor;

                    // Change values for 1" Minimum plan distance between the steel deck and base material in the X and Z direction.
                    if (TempAnchorPointsList != null && TempAnchorPointsList.Count == 1)
                    {
                        // With a single anchor closer than 3.88976*ScaleFactor to an edge, the
                        // plate shrinks from 4.5 x 4.5 x 12 to 1.5 on every side, keeping the
                        // minimum plan distance noted above.
                        if (BMXMaxDistance < 3.88976 * ScaleFactor || BMYMaxDistance < 3.88976 * ScaleFactor)
                        {
                            steeldeckW = 1.5 * ScaleFactor;
                            steeldeckH = 1.5 * ScaleFactor;
                            steeldeckD = 1.5 * ScaleFactor;
                        }
                    }
                    #endregion
                    #endregion

                    SODM3DGraphics objDeckMemGraphics = ObjectCBPHelper.GetDeckMemberWithPlate(
                        BMBoxMin_Y, BMBoxMin_X,
                        Constants.DeckMemberTypeW4,
                        6, ScaleFactor,
                        steeldeckW, steeldeckH, steeldeckD,   // Steel Deck Plate
                        0.01 * ScaleFactor      // Square mesh side length
                        );

                    Mesh mshSteelDeckPlate = objDeckMemGraphics.GetSteelDeckPlate();

                    // Rotating about Z and then Y stands the plate in the slab's orientation;
                    // swapping the two rotations gives a different pose.
                    mshSteelDeckPlate.Rotate(devDept.Geometry.Utility.DegToRad(90), Vector3D.AxisZ);
                    mshSteelDeckPlate.Rotate(devDept.Geometry.Utility.DegToRad(90), Vector3D.AxisY);
                    // X starts at the slab's left edge less the margin; Z drops by the stacked
                    // slab, deck concrete, base plate, stand-off and slant-edge heights, so the
                    // plate sits under the concrete.
                    mshSteelDeckPlate.Translate((-BMBoxMin_X / 2) + BMBoxMin.X - (0.2 * ScaleFactor), BMBoxMin.Y, -(BMThickness + objDeckMemGraphics.DeckConcreteHeight + BPThickness + stdOfstVal + objDeckMemGraphics.SlantEdgeWidth));

                    mshSteelDeckPlate.ApplyMaterial("plateMaterial", textureMappingType.Planar, 1, 1);
                    MeshSteelDeckPlate = mshSteelDeckPlate;
                    objDeckMemGraphics.MeshSteelDeckPlate = mshSteelDeckPlate;

                    #region Steel Deck Plate Intersection

                    //Cast to solid so we can perform intersection
                    Solid baseMaterial = BMMesh.ConvertToSolid();
                    Solid steelDeckPlate = mshSteelDeckPlate.ConvertToSolid();

                    // The tolerance scales with ScaleFactor so the Boolean difference behaves the
                    // same in every unit system.
                    Solid[] diffSld = Solid.Difference(baseMaterial, steelDeckPlate, 0.001 * ScaleFactor); // substract the Mesh B or steelDeck & Mesh A or BaseMaterial
                    if (diffSld != null)
                    {
                        // Only the first resulting solid becomes the new slab; if the difference
                        // returns null, the uncut mesh is kept and re-textured.
                        BMMesh = diffSld[0].ConvertToMesh(0, 0, Mesh.natureType.Smooth, true);
                        BMMesh.Selectable = false;
                    }
                    BMMesh.ApplyMaterial("concreteMaterial", textureMappingType.Box, 1, 1);

                    // Regen rebuilds entity data before the plate is added, and Invalidate
                    // triggers the redraw.
                    ViewportLayout_CBP.Entities.Regen();
                    ViewportLayout_CBP.Entities.Add(MeshSteelDeckPlate);
                    ViewportLayout_CBP.Invalidate();

                    // Runs after the plate mesh is assigned to the graphics object, since it works
                    // on that object's data.
                    objDeckMemGraphics.SetSortedCordValues();
                    #endregion
                }
            }
            catch (EyeshotException eyeEx)
            {
                // Failures here are only logged, unlike ShowBaseMaterial, so the user gets no
                // dialog.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function TODMBaseMaterialConcrete(): ", eyeEx);
            }
            catch (Exception excp)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TODMBaseMaterialConcrete(): ", excp);
            }
        }
    }
}

/*
 * Part of a WPF user control that drives an Eyeshot Design viewport for a CMU wall model. It
 * registers materials and line types, adds and removes entities, shows or hides them, and restores
 * solids after the transparent view. It also copies anchor points, plate profile points and edge
 * values into Globals.Default.PlateAndAnchorData and the MasonryCMUWall singleton's business
 * object. Rectangular plate outlines are kept per fixture location:
 * UpdateCurrentLocationCustomBPSnapshot saves CustomBPPoints into one of three lists, and
 * ApplyRectangularCustomPlateLocationDefaults loads them back. Every method except that snapshot
 * method catches its own exceptions and logs them through applicationLogger.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using ViewportToolBarItemType = ButtonsList;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Adds materials to the Eyeshot viewport with custom textures and properties.
        /// The function loads textures from resources for concrete and joint materials, 
        /// defines materials for plates, profiles, and anchors, and adds them to the viewport materials collection.
        /// Also defines custom line types for visual representation.
        /// </summary>
        /// <param name="VP">The Eyeshot design viewport to which materials are added.</param>
        public void AddMaterials(devDept.Eyeshot.Control.Design VP)
        {
            // Any exception stops the remaining steps and is logged, not rethrown. A failure while
            // building a texture bitmap therefore leaves no materials and no line types added.
            try
            {
                // The two resources are wrapped in streams that stay open while the bitmaps are
                // built from them inside the nested using blocks. Both streams are disposed when
                // the blocks end.
                using (MemoryStream ms1 = new MemoryStream(Resource.wall))
                {
                    using (MemoryStream ms2 = new MemoryStream(Resource.joint))
                    {
                        //  material designatinos for the structure
                        devDept.Eyeshot.Material concreteMaterial = Extensions.CreateMaterial(new Bitmap(ms1), "concreteMaterial");
                        devDept.Eyeshot.Material jointMaterial = Extensions.CreateMaterial(new Bitmap(ms2), "jointMaterial");
                        // Plate and profile start from the library's StructuralSteel material and
                        // the anchor from Aluminium. Each is renamed below so entities can refer
                        // to it by its own name, as ApplyMaterial does with recorded material
                        // names in ResetTransparentView.
                        devDept.Eyeshot.Material defineplateMaterial = devDept.Eyeshot.Material.StructuralSteel;
                        devDept.Eyeshot.Material defineprofilematerial = devDept.Eyeshot.Material.StructuralSteel;
                        devDept.Eyeshot.Material defineanchorMaterial = devDept.Eyeshot.Material.Aluminium;
                        // A very low shininess gives the profile material a nearly matte look.
                        defineprofilematerial.Shininess = 0.01f;
                        defineplateMaterial.Name = "plateMaterial";
                        defineprofilematerial.Name = "profileMaterial";
                        defineanchorMaterial.Name = "anchorMaterial";
                        defineanchorMaterial.Environment = 0.1f;
                        // Dash and gap lengths of the dotted pattern scale with ScaleFactor. With
                        // ScaleFactor 1 each dash and each gap is 0.6; with ScaleFactor 2 each is
                        // 1.2.
                        float dotted_line_thickness = (float)(0.6 * ScaleFactor);
                        // Materials are registered in the viewport's collection in this order,
                        // after all of them have been created and renamed above.
                        VP.Materials.Add(concreteMaterial);
                        VP.Materials.Add(jointMaterial);
                        VP.Materials.Add(defineplateMaterial);
                        VP.Materials.Add(defineprofilematerial);
                        VP.Materials.Add(defineanchorMaterial);

                        //  line type definitions to dashed and dotted lines 
                        VP.LineTypes.Add("DashDot", new float[4] { 0.4f, -0.4f, 0.4f, -0.4f });
                        // In a line type pattern, positive values are drawn dashes and negative
                        // values are gaps, so both patterns alternate equal dashes and gaps.
                        // HideEntityFromViewport matches entities by line type name strings like
                        // these.
                        VP.LineTypes.Add("DottedLine", new float[4] { dotted_line_thickness, -dotted_line_thickness, dotted_line_thickness, -dotted_line_thickness });
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot-specific exceptions are logged with their own prefix, and the general
                // catch below logs everything else.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function AddMaterials(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function AddMaterials(): ", ex);
            }

        }


        /// <summary>
        /// Adds an entity to the Eyeshot viewport with a specified color.
        /// Adjusts line thickness if the entity is a linear dimension.
        /// Invalidates the viewport after adding the entity.
        /// </summary>
        /// <param name="EntityToAdd">The entity to be added to the viewport.</param>
        /// <param name="LayerIndex">The layer index where the entity is added.</param>
        /// <param name="EntityColor">The color of the entity.</param>
        public void AddEntityToViewport(Entity EntityToAdd, int LayerIndex, System.Drawing.Color EntityColor)
        {
            try
            {
                // A null entity is ignored: nothing is added and no redraw happens.
                if (EntityToAdd != null)
                {
                    // The check compares the exact runtime type, so only LinearDim itself gets the
                    // line weight change, not types derived from it.
                    if (EntityToAdd.GetType() == typeof(devDept.Eyeshot.Entities.LinearDim))
                    {
                        // Linear dimensions are switched to the by-layer method and given
                        // LineThickness, so every linear dimension added here carries the same
                        // thickness value.
                        EntityToAdd.LineWeightMethod = colorMethodType.byLayer;
                        EntityToAdd.LineWeight = LineThickness;
                    }

                    // The entity is added with the given color, and Invalidate redraws the
                    // viewport once per call. Adding many entities in a loop therefore redraws
                    // after each one.
                    ViewportLayout_CMUWall.Entities.Add(EntityToAdd, EntityColor);
                    ViewportLayout_CMUWall.Invalidate();
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function AddEntityToViewport(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function AddEntityToViewport(): ", ex);
            }
        }

        /// <summary>
        /// Removes an entity from the Eyeshot viewport and disposes it to free resources.
        /// Invalidates the viewport after removing the entity.
        /// </summary>
        /// <param name="EntityToRemove">The entity to be removed from the viewport.</param>
        public void RemoveEntityFromViewport(Entity EntityToRemove)
        {

            try
            {
                // Null input does nothing and causes no redraw.
                if (EntityToRemove != null)
                {
                    // The entity is disposed before it is removed from the collection, so callers
                    // must not use it after this call.
                    EntityToRemove.Dispose();
                    ViewportLayout_CMUWall.Entities.Remove(EntityToRemove);
                    ViewportLayout_CMUWall.Invalidate();
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function RemoveEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function RemoveEntityFromViewport(): ", ex);
            }
        }

        /// <summary>
        /// Toggles the visibility of entities and labels in the Eyeshot viewport based on their LineTypeName identifier.
        /// Iterates through all entities and labels, setting their visibility according to the specified isVisible flag.
        /// </summary>
        /// <param name="LineTypeName">The identifier used to filter entities and labels for visibility toggling.</param>
        /// <param name="isVisible">A boolean indicating whether to make matched entities and labels visible (true) or hidden (false). Defaults to true.</param>

        public void HideEntityFromViewport(string LineTypeName, bool isVisible = true)
        {

            try
            {
                // The loop runs over a ToList copy of the entity collection, not the live
                // collection.
                foreach (var entity in ViewportLayout_CMUWall.Entities.ToList())
                {
                    if (entity != null)
                    {
                        // Matching is an exact, case-sensitive comparison on the line type name.
                        // Entities with any other name keep their current visibility.
                        if (entity.LineTypeName == LineTypeName)
                        {
                            // Because isVisible defaults to true, a call without the second
                            // argument shows the matched items instead of hiding them.
                            entity.Visible = isVisible;
                        }
                    }
                }
                // Labels are matched by Uid against the same string, so a label meant to follow a
                // line type must carry that name as its Uid. Only labels of the active viewport
                // are visited.
                foreach (var label in ViewportLayout_CMUWall.ActiveViewport.Labels.ToList())
                {
                    if (label != null)
                    {
                        if (label.Uid == LineTypeName)
                        {
                            label.Visible = isVisible;
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function HideEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function HideEntityFromViewport(): ", ex);
            }
        }
        /// <summary>
        /// Sets the Base Plate thickness value, constrained within predefined limits.
        /// Updates both the actual BPThickness and its display value (BPThicknessDisplayValue).
        /// </summary>
        /// <param name="Thickness">The desired Base Plate thickness value.</param>
        private void SetBPThickness(double Thickness)
        {
            try
            {
                // Thickness is clamped to the limits. With limits 5 and 50, an input of 60 stores
                // 50, an input of 2 stores 5, and 20 stays 20.
                if (Thickness > BPThicknessUpperLimit)
                {
                    BPThickness = BPThicknessUpperLimit;
                }
                else if (Thickness < BPThicknessLowerLimit)
                {
                    BPThickness = BPThicknessLowerLimit;
                }
                else
                {
                    BPThickness = Thickness;
                }
                // The display value keeps the requested input, not the clamped one. For an input
                // of 60 it holds 60 while BPThickness holds 50.
                BPThicknessDisplayValue = Thickness;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function SetBPThickness(): ", ex);
            }
        }


        /// <summary>
        /// Assigns current 3D model values to global variables and business objects for calculations.
        /// Handles different fixture types, anchor layouts, plate coordinates, profiles, and recalculates designs if anchor spacing was changed.
        /// Also applies special eccentricity and edge value adjustments based on fixture type and location.
        /// </summary>
        private void AssignValuesToGlobalVariables()
        {
            try
            {
                // For fixture type 2 with a built plate mesh and a known centroid, the centroid is
                // copied into the business object as a new Point3D and the origin version is set
                // to 1.
                if (_valuesTo3D.SelectedFixtureType?.Value == 2 && BPMesh != null && _positionedBasePlateCentroid != null)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.RectangularFixtureOrigin = new Point3D(_positionedBasePlateCentroid.X, _positionedBasePlateCentroid.Y, _positionedBasePlateCentroid.Z);
                    // This version matters below: the branch that zeroes the coordinates for
                    // fixture type 2 only runs while the version is under 1.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.RectangularFixtureOriginVersion = 1;
                }

                //anchorpoitns
                if (Globals.Default.PlateAndAnchorData != null)
                {
                    if (Globals.Default.PlateAndAnchorData.holeData != null)
                    {
                        if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                        {
                            // A standard layout copies AnchorPointList into both the global data
                            // and the business object. A custom layout copies
                            // CustomAnchorPointsList instead, but only when it is not null;
                            // otherwise both lists keep their old contents.
                            if (IsCustomAnchorLayout == false)
                            {
                                // Clear followed by AddRange replaces the contents in place, so
                                // other holders of the same list objects see the new points.
                                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(AnchorPointList);
                                // The null-conditional calls skip the business object's list when
                                // it is null. The global list was already checked above.
                                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints?.Clear();
                                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints?.AddRange(AnchorPointList);
                                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                            }
                            else//ncustom anchor point
                            {
                                if (CustomAnchorPointsList != null)
                                {
                                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(CustomAnchorPointsList);
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints?.Clear();
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints?.AddRange(CustomAnchorPointsList);
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                                }
                            }


                        }
                    }

                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                    {

                        // ToArray gives the business object a new array of the profile points
                        // rather than the global sequence itself.
                        if (Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints != null)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints =
                                Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints.ToArray();
                        }
                    }
                    // anchor point array
                    if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                    {
                        // Coordinates become 2D projections of the anchor points. Masonry
                        // structures 2 and 3 get a special case that is checked first.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryStructure.Value == 2 ||
                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryStructure.Value == 3)
                        {
                            // The coordinates are zeroed when EccentricityX is 0, layout pattern
                            // is 1, and the fixture is either type 1 or type 2 with an origin
                            // version still below 1. The list then holds one (0, 0) entry per
                            // anchor.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.EccentricityX == 0 &&
                                (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value == 1 ||
                                 (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value == 2 && MasonryCMUWall.Instance._CMUWallBusinessObject.RectangularFixtureOriginVersion < 1)) &&
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == 1)
                            {

                                MasonryCMUWall.Instance._CMUWallBusinessObject.Coordinates =
                                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY
                                    {
                                        X = 0,
                                        Y = 0
                                    })
                                    .ToList();

                            }
                            else
                            {
                                // The fixture location picks the two axes: location 1 uses X and
                                // Z, location 2 uses X and Y, and location 3 uses Y and Z. For an
                                // anchor at (10, 20, 30) these give (10, 30), (10, 20) and (20,
                                // 30). Any other location value leaves Coordinates unchanged.
                                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 1)
                                {
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.Coordinates =
                                                     Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY
                                                     {
                                                         X = points.X,
                                                         Y = points.Z
                                                     })
                                                     .ToList();
                                }
                                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 2)
                                {
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.Coordinates =
                                                     Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY
                                                     {
                                                         X = points.X,
                                                         Y = points.Y

                                                     })
                                                     .ToList();
                                }
                                else if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 3)
                                {
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.Coordinates =
                                                     Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY
                                                     {
                                                         X = points.Y,
                                                         Y = points.Z
                                                     })
                                                     .ToList();
                                }
                            }
                        }
                        else
                        {
                            // All other masonry structures use the same axis choice by location,
                            // without the zeroing case.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 1)
                            {
                                MasonryCMUWall.Instance._CMUWallBusinessObject.Coordinates =
                                                 Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY
                                                 {
                                                     X = points.X,
                                                     Y = points.Z
                                                 })
                                                 .ToList();
                            }
                            else if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 2)
                            {
                                MasonryCMUWall.Instance._CMUWallBusinessObject.Coordinates =
                                                 Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY
                                                 {
                                                     X = points.X,
                                                     Y = points.Y

                                                 })
                                                 .ToList();
                            }
                            else if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == 3)
                            {
                                MasonryCMUWall.Instance._CMUWallBusinessObject.Coordinates =
                                                 Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY
                                                 {
                                                     X = points.Y,
                                                     Y = points.Z
                                                 })
                                                 .ToList();
                            }
                        }

                    }

                    // The flag is cleared before CalculateCMUWall runs, so one spacing change
                    // leads to one recalculation from here. CanCalculate is set to true just
                    // before the call.
                    if (IsAnchorSpacingChanged)
                    {
                        IsAnchorSpacingChanged = false;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;
                        MasonryCMUWall.Instance.CalculateCMUWall();
                    }

                    // The edge adjustments below apply only to fixture type 2 at location 2 or 3.
                    // They read the _valuesTo3D selections, not the business object's selections.
                    if (_valuesTo3D.SelectedFixtureType.Value == 2)
                    {
                        if (_valuesTo3D.SelectedFixtureLocation.Value == 2 || _valuesTo3D.SelectedFixtureLocation.Value == 3)
                        {
                            // Both location cases first store DefaultEdgeVal and Isedgecyplus in
                            // the business object.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.DefaultEdgeValue = DefaultEdgeVal;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsEdgeCyPlus = Isedgecyplus;
                            // At location 3 with a nonzero EccentricityX, the current XP and XM
                            // edges are saved as strings in the eccentricity fields. Both edges
                            // are then set to DefaultEdgeVal as a string.
                            if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 3)
                            {
                                if (_valuesTo3D.EccentricityX != 0)
                                {
                                    // These copies must be taken before the overwrite two lines
                                    // down; otherwise they would hold the default value instead of
                                    // the earlier edges.
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXPEccentricity = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXP.ToString();
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXMEccentricity = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXM.ToString();
                                    // The chained assignment gives FixtureEdgeXP and FixtureEdgeXM
                                    // the same string; with DefaultEdgeVal 25, both become 25.
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXP = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXM = DefaultEdgeVal.ToString();
                                }
                            }
                            // Location 2 with a nonzero EccentricityY does the same for the Y
                            // edges. YP and YM are saved into their eccentricity fields first,
                            // then both are set to DefaultEdgeVal.
                            if (_valuesTo3D.SelectedFixtureType.Value == 2 && _valuesTo3D.SelectedFixtureLocation.Value == 2)
                            {
                                if (_valuesTo3D.EccentricityY != 0)
                                {
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYPEccentricity = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYP.ToString();
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYMEccentricity = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYM.ToString();
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYP = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYM = DefaultEdgeVal.ToString();
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure part way through is logged and the remaining assignments are skipped,
                // so the global and business data may be only partly updated.
                applicationLogger.ErrorAsync("CMUWall - Error in function AssignValuesToGlobalVariables(): ", ex);
            }

        }

        /// <summary>
        /// Resets the viewport from transparent mode back to the original state by restoring original colors and materials of all solids.
        /// Updates the transparent view button icon to the transparent icon and restores selectability.
        /// </summary>
        public void ResetTransparentView()
        {
            try
            {
                // Set the button icon back to transparentIcon
                ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[(int)ViewportToolBarItemType.TransparentView].Image = transparentIcon;
                // Restore each solid's original color and material
                foreach (var kvp in _originalSolidState)
                {
                    // Each entry pairs a solid with the state recorded for it, and only solids in
                    // the dictionary are restored.
                    Solid solid = kvp.Key;
                    var state = kvp.Value;

                    // Restore material if any
                    if (!string.IsNullOrEmpty(state.MaterialName))
                        solid.ApplyMaterial(state.MaterialName, textureMappingType.Cylindrical, 1, 1);

                    // Restore appearance
                    solid.Color = state.Color;
                    solid.ColorMethod = state.ColorMethod;

                    // Restore selectability
                    solid.Selectable = state.Selectable;
                }

                // Clear the dictionary after restore
                _originalSolidState.Clear();

                // The dictionary was just cleared, so a second call restores nothing. Regen
                // rebuilds the entity graphics after the material and color changes, and
                // Invalidate then redraws.
                IsActiveTransparent = false;
                ViewportLayout_CMUWall.Entities.Regen();
                ViewportLayout_CMUWall.Invalidate();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in ResetTransparentView(): ", ex);
            }
        }

        /// <summary>
        /// Sets the rotation angle for arranging anchors in a circular layout based on the total anchor count.
        /// Depending on the modulo result of the anchor count, the function computes an appropriate rotation value in degrees.
        /// </summary>
        /// <param name="AnchorCount">The total number of anchors, used to determine the rotation.</param>
        private void SetRotationForCircularAnchorPattern(double AnchorCount)
        {
            try
            {
                //  CountOfAnchor % 4 is 3
                if ((AnchorCount - 3) % 4 == 0)
                {
                    // The first branch takes counts 3, 7, 11 and so on. Three anchors give 90 - 90
                    // = 0, and seven give about 90 - 38.57 = 51.43.
                    AnchorPointRotation = (90 - (270 / AnchorCount));
                }

                //  check if count of anchor % 4 is 0
                else if ((AnchorCount - 4) % 4 == 0)
                {
                    // Counts 4, 8, 12 and so on land here. Four anchors give 90 - 45 = 45, and
                    // eight give 67.5.
                    AnchorPointRotation = (90 - (180 / AnchorCount));
                }

                //  check if count of anchor % 4 is 1
                else if ((AnchorCount - 5) % 4 == 0)
                {
                    // Counts 5, 9, 13 and so on land here, and five anchors give 90 - 18 = 72.
                    // Because the C# remainder keeps the dividend's sign, (1 - 5) % 4 is -0, which
                    // equals 0. A count of 1 therefore also lands here and gives 0.
                    AnchorPointRotation = (90 - (90 / AnchorCount));
                }
                else
                {
                    // Counts 2, 6, 10 and so on, and any non-integer count, fall through to 0.
                    AnchorPointRotation = 0; // default case if countOfAnchor doesn't satisfy any condition
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function SetRotationForCircularAnchorPattern(): ", ex);
            }
        }

        /// <summary>
        /// Sets the active rectangular Base Plate profile and flags (IsCustomBP and IsCustomStandardBP)
        /// based on the selected fixture location defaults (Face / Top / End).
        /// </summary>
        private void ApplyRectangularCustomPlateLocationDefaults(FixtureLocation location)
        {
            try
            {
                // A null location returns without changing the flags, the point lists or the
                // business object.
                if (location == null)
                {
                    return;
                }

                List<Point3D> locationProfilePoints = null;

                // Values 1, 2 and 3 pick _faceCustomBPPoints, _topCustomBPPoints or
                // _endCustomBPPoints, which are filled by UpdateCurrentLocationCustomBPSnapshot.
                // Any other value returns with nothing changed.
                switch (location.Value)
                {
                    case 1:
                        locationProfilePoints = _faceCustomBPPoints;
                        break;
                    case 2:
                        locationProfilePoints = _topCustomBPPoints;
                        break;
                    case 3:
                        locationProfilePoints = _endCustomBPPoints;
                        break;
                    default:
                        return;
                }

                // A non-empty saved list becomes both the custom outline and BPPointsList, and
                // both flags go true. The two lists receive the same elements.
                if (locationProfilePoints != null && locationProfilePoints.Count > 0)
                {
                    IsCustomBP = true;
                    IsCustomStandardBP = true;
                    CustomBPPoints.Clear();
                    CustomBPPoints.AddRange(locationProfilePoints);
                    BPPointsList.Clear();
                    BPPointsList.AddRange(locationProfilePoints);
                }
                else
                {
                    // When no points are saved, both flags go false, while CustomBPPoints and
                    // BPPointsList keep whatever they already held.
                    IsCustomBP = false;
                    IsCustomStandardBP = false;
                }

                // The business object's flag is synced from IsCustomStandardBP in both branches.
                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate = IsCustomStandardBP;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ApplyRectangularCustomPlateLocationDefaults(): ", ex);
            }
        }

        /// <summary>
        /// Recomputes rectangular base-plate geometry dimensions from the active custom plate points,
        /// stores a copy of those points for the current fixture location and
        /// syncs the latest values to the controls.
        /// </summary>
        private void UpdateCurrentLocationCustomBPSnapshot()
        {
            // Only fixture type 2 is handled; any other type, or a null type, returns at once.
            // Unlike the other methods here, this one has no catch, so its exceptions reach the
            // caller.
            if (_valuesTo3D.SelectedFixtureType?.Value != 2)
            {
                return;
            }

            // If no height and width can be derived from the points for this location, nothing is
            // saved and the controls keep their values.
            if (!CMUWallFixtureDimensionCalculator.TryGetFixtureDimensions(
                    CustomBPPoints,
                    _valuesTo3D.SelectedFixtureLocation?.Value,
                    out double fixtureHeight,
                    out double fixtureWidth))
            {
                return;
            }

            // The per-location field takes the ClonePoints result rather than CustomBPPoints
            // itself. The list object that ApplyRectangularCustomPlateLocationDefaults later
            // clears and refills is therefore not the saved one.
            List<Point3D> clonedPoints = ClonePoints(CustomBPPoints);
            // A location other than 1, 2 or 3 saves nothing, but the dimensions are still pushed
            // to the controls below.
            switch (_valuesTo3D.SelectedFixtureLocation.Value)
            {
                case 1:
                    _faceCustomBPPoints = clonedPoints;
                    break;
                case 2:
                    _topCustomBPPoints = clonedPoints;
                    break;
                case 3:
                    _endCustomBPPoints = clonedPoints;
                    break;
            }

            TriggerValueChangeFromGeometryToControls(Constants.Const_FixtureHeight, fixtureHeight, CallBack: false);
            TriggerValueChangeFromGeometryToControls(Constants.Const_FixtureWidth, fixtureWidth, CallBack: false);

            // During initial loading, the business object's fixture height and width are copied to
            // _CMUWallBusinessObjectCopy. This runs after the two pushes above, so the copy gets
            // the values as they stand once those calls return.
            if (_isLoadingInitialDesign)
            {
                MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureHeight = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureHeight;
                MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureWidth = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureWidth;
            }
        }
    }

}

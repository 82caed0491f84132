/*
 * Manages what the CBP_Layout Eyeshot viewport shows, and copies plate and anchor geometry into
 * shared state. Labels are added to the active viewport. Entities are removed by reference or by
 * LineTypeName, which serves as a kind tag, and they are shown or hidden by that tag, with labels
 * matched by Uid. The concrete, plate and profile meshes get restyled for the transparency mode.
 * AssignValuesToGlobalVariables writes plate coordinates and anchor points both to
 * Globals.Default.PlateAndAnchorData and to the RectangularSlab singleton's business object, and
 * it can trigger a slab recalculation. Each method logs exceptions through
 * applicationLogger.ErrorAsync instead of rethrowing, so callers get no failure signal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Printing;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Rendering;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;                                                                   // Used for Globals to access value that stores in LocalData folder
using DP = System.Windows.DependencyProperty;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Class Variables
        #endregion
        #region Function Definition

        /// <summary>
        /// Adds each non-null label to the active viewport's Labels with AutoHide turned on, and
        /// skips null entries.
        /// </summary>
        public void AddLabelToViewport(List<TextOnly> LabelToAdd, int LayerIndex)
        {
            try
            {
                foreach (var Label in LabelToAdd)
                {
                    if (Label != null)
                    {
                        Label.AutoHide = true;
                        ViewportLayout_CBP.ActiveViewport.Labels.Add(Label);
                        // Invalidate runs once per added label, so three labels request three
                        // redraws and an empty list requests none.
                        ViewportLayout_CBP.Invalidate();
                    }
                }
            }
            catch (EyeshotException EXC)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function AddLabelToViewport() : ", EXC);
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function AddLabelToViewport(): ", EXC);
            }
        }

        /// <summary>
        /// Removes a single entity by reference and redraws; a null argument does nothing, not even
        /// a redraw.
        /// </summary>
        public void RemoveEntityFromViewport(Entity EntityToRemove)
        {
            try
            {
                if (EntityToRemove != null)
                {
                    ViewportLayout_CBP.Entities.Remove(EntityToRemove);
                    ViewportLayout_CBP.Invalidate();
                }
            }
            catch (EyeshotException EXC)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function RemoveEntityFromViewport() : ", EXC);
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RemoveEntityFromViewport(): ", EXC);
            }
        }

        /// <summary>
        /// Removes every non-null entity in the list and redraws once at the end, even when the
        /// list is empty. A null list makes the foreach throw, and that exception is only logged by
        /// the general catch.
        /// </summary>
        public void RemoveEntityFromViewport(List<Entity> EntityToRemove)
        {
            try
            {
                foreach (var MeshToRemove in EntityToRemove)
                {
                    if (MeshToRemove != null)
                    {
                        ViewportLayout_CBP.Entities.Remove(MeshToRemove);
                    }
                }
                ViewportLayout_CBP.Invalidate();
            }
            catch (EyeshotException EXC)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function RemoveEntityFromViewport() : ", EXC);
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RemoveEntityFromViewport(): ", EXC);
            }
        }

        /// <summary>
        /// Removes the deck entities, meaning every entity whose LineTypeName equals one of the six
        /// concrete-deck, steel-plate or flute constants below.
        /// </summary>
        public void RemoveDeckMemberFromViewport()
        {
            try
            {
                var entitiesToRemove = new List<Entity>();
                var ldsdMeshNames = new List<string> {
                    Constants.MeshConcreteDeck,
                    Constants.MeshSteelDeckPlate,
                    Constants.LDSDLowerFluteWidth,
                    Constants.LDSDUpperFluteWidth,
                    Constants.LDSDFluteSpanWidth,
                    Constants.LDSDHeight
                };
                // Matches are collected first and removed in a second loop, so the Entities
                // collection is never changed while it is being enumerated.
                foreach (var entity in ViewportLayout_CBP.Entities)
                {
                    foreach (var mesh in ldsdMeshNames)
                    {
                        if (entity.LineTypeName == mesh)
                        {
                            entitiesToRemove.Add(entity);
                        }
                    }
                }

                foreach (var entity in entitiesToRemove)
                {
                    ViewportLayout_CBP.Entities.Remove(entity);
                }

                ViewportLayout_CBP.Invalidate();
            }
            catch (EyeshotException EXC)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function RemoveDeckMemberFromViewport() : ", EXC);
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RemoveDeckMemberFromViewport(): ", EXC);
            }
        }

        /// <summary>
        /// Sets Visible on every entity whose LineTypeName equals the given name and on every label
        /// whose Uid equals it. isVisible defaults to true, so callers pass false to hide. No
        /// Invalidate is issued here, so the change appears on the next redraw.
        /// </summary>
        public void HideEntityFromViewport(string LineTypeName, bool isVisible = true)
        {
            try
            {
                // ToList iterates over a snapshot of the entities rather than the live collection.
                foreach (var entity in ViewportLayout_CBP.Entities.ToList())
                {
                    if (entity != null && entity.LineTypeName == LineTypeName)
                    {
                        entity.Visible = isVisible;
                    }
                }
                foreach (var label in ViewportLayout_CBP.ActiveViewport.Labels.ToList())
                {
                    if (label != null && label.Uid == LineTypeName)
                    {
                        label.Visible = isVisible;
                    }
                }
            }
            catch (EyeshotException EXC)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function HideEntityFromViewport() : ", EXC);
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function HideEntityFromViewport(): ", EXC);
            }
        }

        /// <summary>
        /// Clamps the requested thickness into [BPThicknessLowerLimit, BPThicknessUpperLimit],
        /// while BPThicknessDisplayValue keeps the raw input.
        /// </summary>
        private void SetBPThickness(double Thickness)
        {
            try
            {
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
                // With limits of 5 and 50, an input of 60 stores BPThickness 50, yet the display
                // value stays 60.
                BPThicknessDisplayValue = Thickness;
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function SetBPThickness(): ", EXC);
            }
        }

        /// <summary>
        /// Caps the stand-off distance at Constants.StandOffValue(). There is no lower clamp, so
        /// zero or negative inputs are stored unchanged.
        /// </summary>
        private void SetStandOffDistance(double standoffDistance)
        {
            try
            {
                if (standoffDistance > Constants.StandOffValue())
                {
                    StandOffDistance = Constants.StandOffValue();
                    // The early return keeps the assignment below from overwriting the capped
                    // value.
                    return;
                }

                StandOffDistance = standoffDistance;
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function SetStandOffDistance(): ", EXC);
            }
        }

        /// <summary>
        /// Copies the plate outline, anchor points and beam profile into both the global
        /// PlateAndAnchorData and the RectangularSlab business object, then recalculates the slab
        /// if anchor spacing changed. Nothing happens when Globals.Default.PlateAndAnchorData is
        /// null.
        /// </summary>
        private void AssignValuesToGlobalVariables()
        {
            try
            {
                if (Globals.Default.PlateAndAnchorData != null)
                {
                    if (Globals.Default.PlateAndAnchorData.plateData != null && Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes != null)
                    {
                        // Standard-plate path: both coordinate lists are cleared before refilling
                        // from BPPointsList. If BPPointsList is null, both end up empty.
                        if (IsCustomBP == false)
                        {
                            Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                            if (BPPointsList != null)
                            {
                                foreach (var item in BPPointsList)
                                {
                                    Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(item);
                                }
                            }

                            RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                            if (BPPointsList != null)
                            {
                                foreach (var item in BPPointsList)
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(item);
                                }
                            }
                            RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate = IsCustomStandardBP;
                            if (IsCircularBP == true)
                            {
                                // The stored radius is half the circular plate size, so a size of
                                // 300 gives a radius of 150. Non-circular plates store 0.
                                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = CircularBPSize / 2.0;
                            }
                            else
                            {
                                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = 0.0;
                            }
                        }
                        else
                        {
                            // Custom-plate path: when CustomBPPoints is null, neither target is
                            // touched, so the previous coordinates, flag and radius stay as they
                            // were.
                            if (CustomBPPoints != null)
                            {
                                Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                                foreach (var item in CustomBPPoints)
                                {
                                    Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(item);
                                }

                                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                                foreach (var item in CustomBPPoints)
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(item);
                                }
                                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate = IsCustomStandardBP;
                                // A custom radius is set only when the plate is circular
                                // (custom-standard or regular) and CustomCircularBPSize is
                                // positive. Otherwise the radius is reset to 0.
                                if ((IsCircularCustomStandardBP == true || IsCircularBP == true) && CustomCircularBPSize > 0.0)
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = CustomCircularBPSize / 2.0;
                                }
                                else
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = 0.0;
                                }
                            }
                        }
                    }

                    if (Globals.Default.PlateAndAnchorData.holeData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                    {
                        // Anchor points follow the same pattern as the plate. The standard layout
                        // clears and refills from AnchorPointList, leaving the lists empty if that
                        // list is null.
                        if (IsCustomAnchorLayout == false)
                        {
                            Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                            if (AnchorPointList != null)
                            {
                                foreach (var item in AnchorPointList)
                                {
                                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Add(item);
                                }
                            }

                            RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints?.Clear();
                            if (AnchorPointList != null)
                            {
                                foreach (var item in AnchorPointList)
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(item);
                                }
                            }
                            RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                        }
                        else
                        {
                            // Custom anchor layout: when CustomAnchorPointsList is null, both
                            // anchor lists keep their previous contents.
                            if (CustomAnchorPointsList != null)
                            {
                                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                                foreach (var item in CustomAnchorPointsList)
                                {
                                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Add(item);
                                }

                                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints?.Clear();
                                foreach (var item in CustomAnchorPointsList)
                                {
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(item);
                                }
                                RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                            }
                        }
                    }

                    if (Globals.Default.PlateAndAnchorData.plateData != null && Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints != null)
                    {
                        // ToArray gives the business object its own array, so later changes to the
                        // global list do not reach it.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints.ToArray();
                    }

                    // The flag is cleared before the recalculation, which runs after all the
                    // copies above so it works from the new points. If the calculation throws, the
                    // flag stays false and the error is only logged.
                    if (IsAnchorSpacingChanged)
                    {
                        IsAnchorSpacingChanged = false;
                        RectangularSlab.Instance.CalculateRectangularSlab();
                    }
                }
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function AssignValuesToGlobalVariables(): ", EXC);
            }
        }

        /// <summary>
        /// Re-applies the look for the current IsActiveTransparent value without toggling it.
        /// Meshes are removed, restyled and re-added, then the scene is regenerated and redrawn.
        /// </summary>
        private void ResetTransparentView()
        {
            try
            {
                if (IsActiveTransparent)
                {
                    // The flag is written back with its current value, so the mode stays as it
                    // was.
                    IsActiveTransparent = true;
                    // Toolbar button 4 gets the icon that matches this state.
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Image = transparentIcon;
                    // The meshes leave the scene before their materials change and are added back
                    // after, so they are not left in while being restyled.
                    ViewportLayout_CBP.Entities.Remove(BMMesh);
                    ViewportLayout_CBP.Entities.Remove(BPMesh);
                    if (BMMesh != null)
                    {
                        BMMesh.ColorMethod = colorMethodType.byEntity;
                        BMMesh.ApplyMaterial("concreteMaterial", textureMappingType.Cubic, 1, 1);
                    }
                    //RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor could be null because of removing the radio button in In UI
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 72)
                    {
                        if (ProfileMesh != null)
                        {
                            ProfileMesh.ColorMethod = colorMethodType.byEntity;
                            ProfileMesh.Color = Color.Transparent;
                            ProfileMesh.ApplyMaterial("profileMaterial", textureMappingType.Plane, 1, 1);
                        }
                    }
                    // The plate mesh is re-added only when NoBP is false and BPMesh exists;
                    // otherwise only the concrete mesh goes back.
                    if (NoBP || BPMesh == null)
                    {
                        if (BMMesh != null)
                        {
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh });
                        }
                    }
                    else
                    {
                        if (BMMesh != null && BPMesh != null)
                        {
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh, BPMesh });
                        }
                    }
                }
                else
                {
                    IsActiveTransparent = false;
                    // In this state button 4 shows the other icon, and the meshes drop their
                    // materials.
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Image = activeTransparentIcon;
                    ViewportLayout_CBP.Entities.Remove(BMMesh);
                    ViewportLayout_CBP.Entities.Remove(BPMesh);
                    if (BMMesh != null)
                    {
                        BMMesh.RemoveMaterial();
                        // An alpha of 127 out of 255 renders the concrete mesh about half opaque,
                        // showing free edges only.
                        BMMesh.Color = Color.FromArgb(127, Color.LightGray);
                        BMMesh.EdgeStyle = Mesh.edgeStyleType.FreeEdges;
                    }
                    // As in the other branch, the profile mesh is restyled only when a selected
                    // anchor exists and its AnchorFamilyID is not 72.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 72)
                    {
                        if (ProfileMesh != null)
                        {
                            ProfileMesh.RemoveMaterial();
                            ProfileMesh.Color = Color.FromArgb(127, Color.White);
                            ProfileMesh.EdgeStyle = Mesh.edgeStyleType.FreeEdges;
                        }
                    }
                    if (NoBP || BPMesh == null)
                    {
                        if (BMMesh != null)
                        {
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh });
                        }
                    }
                    else
                    {
                        if (BMMesh != null && BPMesh != null)
                        {
                            ViewportLayout_CBP.Entities.AddRange(new Entity[] { BMMesh, BPMesh });
                        }
                    }
                }
                // Regen rebuilds the graphics data after the material changes, and Invalidate
                // redraws. The highlight colour is set to the background top colour.
                // CompileUserInterfaceElements rebuilds the viewport UI so the new button image
                // takes effect.
                ViewportLayout_CBP.Entities.Regen();
                ViewportLayout_CBP.Invalidate();
                ViewportLayout_CBP.ButtonStyle.HighlightColor = ViewportLayout_CBP.ActiveViewport.Background.TopColor;
                ViewportLayout_CBP.CompileUserInterfaceElements();
            }
            catch (EyeshotException EXC)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ResetTransparentView() : ", EXC);
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ResetTransparentView(): ", EXC);
            }

            // This line sits outside the try, so Globals.Default.NoBP is updated even when a
            // viewport exception was logged.
            Globals.Default.NoBP = NoBP;
        }

        /// <summary>
        /// Sets AnchorPointRotation in degrees from the anchor count, grouping counts by their
        /// remainder modulo 4. Counts of 3, 7, 11 use 270, counts of 4, 8, 12 use 180, and counts
        /// of 5, 9, 13 use 90, each divided by the count and subtracted from 90. Other counts, such
        /// as 6 or 10, give 0.
        /// </summary>
        private void SetRotationForCircularAnchorPattern(double AnchorCount)
        {
            try
            {
                if ((AnchorCount - 3) % 4 == 0)
                {
                    // For 3 anchors this is 90 - 90 = 0, and for 7 it is 90 - 270/7, about 51.43.
                    AnchorPointRotation = 90 - (270 / AnchorCount);
                }
                else if ((AnchorCount - 4) % 4 == 0)
                {
                    // For 4 anchors, 90 - 45 = 45; for 8, 90 - 22.5 = 67.5. A count of 0 also
                    // lands here, because (0-4) % 4 is zero, and double division then gives 90
                    // minus infinity, which is negative infinity, with no exception.
                    AnchorPointRotation = 90 - (180 / AnchorCount);
                }
                else if ((AnchorCount - 5) % 4 == 0)
                {
                    // For 5 anchors, 90 - 18 = 72. A count of 1 also lands here and gives 90 - 90
                    // = 0.
                    AnchorPointRotation = 90 - (90 / AnchorCount);
                }
                else
                {
                    AnchorPointRotation = 0.0;
                }
            }
            catch (Exception EXC)
            {
                applicationLogger.ErrorAsync("CBP - Error in function SetRotationForCircularAnchorPattern(): ", EXC);
            }
        }
        #endregion
    }
}

/*
 * Edits and draws the anchor layout in the 2D viewport: it applies dimension values typed into a
 * popup, reacts to entity selection, and builds the concrete block, anchor plate and beam profile
 * regions. Selecting a dimension in viewportLayout1_SelectionChanged stores it in m_editedDim and
 * opens the popup; DimValue_Updated later reads m_editedDim to decide which anchors to move, so
 * selection must come first. ShowAnchorPlate sets m_AnchorPlate and the ptPlate extreme points.
 * DimValue_Updated then uses m_AnchorPlate to check that moved anchors lie inside the plate.
 * Errors throughout are logged through applicationLogger and never rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using devDept;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Rendering;
using devDept.Serialization;
using Newtonsoft.Json;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using UnitsNet.Units;
using Region = devDept.Eyeshot.Entities.Region;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
   /// <summary>
   /// Viewport for Scheme Editor
   /// </summary>
   public partial class AnchorLayoutViewport : Design
   {
        #region Dimension Setting from Dialog
        /// <summary>
        /// Picks a branch by reference identity of m_editedDim against the known dimension fields.
        /// It compares the typed value dInput with the value currently shown, dEditedDim, and moves
        /// or regenerates the anchors. Only matrix spacing edits are validated and rolled back
        /// here.
        /// </summary>
        public void DimValue_Updated(string strEditVal)
        {
            try
            {
                // A non-numeric entry makes double.Parse throw. The general catch below logs it,
                // and the popup stays open because HideDimensionPopup is skipped.
                double dInput = double.Parse(strEditVal);
                // The old value is read from the dimension's displayed text, so it must be
                // numeric. A null m_editedDim throws here and is logged the same way.
                double dEditedDim = double.Parse(m_editedDim.TextString);
                bool bValidAnchors = true;

                // For the left edge offset, dx = typed minus shown. For example, shown 50 and
                // typed 70 gives TranslateAnchors(20, 0).
                if (m_dimPlateXMinToAnchorXMin == m_editedDim)
                {
                    m_dimPlateXMinToAnchorXMin.TextOverride = strEditVal;

                    TranslateAnchors(dInput - dEditedDim, 0);
                }
                else if (m_dimPlateXMaxToAnchorXMax == m_editedDim)
                {
                    // For the right edge offset the sign is reversed. Shown 50 and typed 70 gives
                    // TranslateAnchors(-20, 0), since a larger gap to the maximum X edge needs
                    // anchors further toward negative X.
                    m_dimPlateXMaxToAnchorXMax.TextOverride = strEditVal;

                    TranslateAnchors(dEditedDim - dInput, 0);
                }
                else if (m_dimPlateYMaxToAnchorYMax == m_editedDim )
                {
                    // For the top edge offset, dy = shown minus typed. Shown 40 and typed 60 gives
                    // TranslateAnchors(0, -20).
                    m_dimPlateYMaxToAnchorYMax.TextOverride = strEditVal;

                    TranslateAnchors(0, (dEditedDim - dInput));
                }
                else if (m_dimPlateYMinToAnchorYMin == m_editedDim)
                {
                    m_dimPlateYMinToAnchorYMin.TextOverride = strEditVal;

                    // For the bottom edge offset, dy = typed minus shown. Shown 40 and typed 60
                    // gives TranslateAnchors(0, 20).
                    TranslateAnchors(0, dInput - dEditedDim);
                }
                else if (m_editedHorMatrixDim == m_editedDim)
                {
                    // An unchanged value moves nothing, but validation and relayout below still
                    // run for matrix dimensions.
                    if(dEditedDim != dInput)
                    {
                        if (dEditedDim > dInput)
                        {
                            // The spacing shrinks symmetrically: each column moves half the
                            // difference toward the other. For example, shown 100 and typed 80
                            // gives dAddX = 10, so left points gain 10 and right points lose 10,
                            // closing the gap by 20 about the same midpoint.
                            double dAddX = (dEditedDim - dInput) / 2;

                            //X will be increased
                            for (int nIndex = 0; nIndex < m_editedHorMatrixDim.m_listLeftColAnchorPoints.Count; nIndex++)
                            {
                                m_editedHorMatrixDim.m_listLeftColAnchorPoints[nIndex].X = m_editedHorMatrixDim.m_listLeftColAnchorPoints[nIndex].X + dAddX;
                            }

                            //X will be reduced
                            for (int nIndex = 0; nIndex < m_editedHorMatrixDim.m_listRightColAnchorPoints.Count; nIndex++)
                            {
                                m_editedHorMatrixDim.m_listRightColAnchorPoints[nIndex].X = m_editedHorMatrixDim.m_listRightColAnchorPoints[nIndex].X - dAddX;
                            }
                        }
                        else if (dEditedDim < dInput)
                        {
                            // The spacing grows symmetrically. Shown 80 and typed 100 gives
                            // dReduceX = 10, so left points lose 10 and right points gain 10.
                            double dReduceX = (dInput - dEditedDim) / 2;

                            //X will be reduced
                            for (int nIndex = 0; nIndex < m_editedHorMatrixDim.m_listLeftColAnchorPoints.Count; nIndex++)
                            {
                                m_editedHorMatrixDim.m_listLeftColAnchorPoints[nIndex].X = m_editedHorMatrixDim.m_listLeftColAnchorPoints[nIndex].X - dReduceX;
                            }

                            //X will be incresed
                            for (int nIndex = 0; nIndex < m_editedHorMatrixDim.m_listRightColAnchorPoints.Count; nIndex++)
                            {
                                m_editedHorMatrixDim.m_listRightColAnchorPoints[nIndex].X = m_editedHorMatrixDim.m_listRightColAnchorPoints[nIndex].X + dReduceX;
                            }
                        }
                    }                    
                }
                else if (m_editedVerMatrixDim == m_editedDim)
                {
                    if(dEditedDim != dInput)
                    {
                        if (dEditedDim > dInput)
                        {
                            // Shrinking the row spacing moves the upper row down and the lower row
                            // up by half the difference each. Shown 100 and typed 80 moves each
                            // row by 10.
                            double dAddY = (dEditedDim - dInput) / 2;

                            //Y will be reduced
                            for (int nIndex = 0; nIndex < m_editedVerMatrixDim.m_listUpperRowAnchorPoints.Count; nIndex++)
                            {
                                m_editedVerMatrixDim.m_listUpperRowAnchorPoints[nIndex].Y = m_editedVerMatrixDim.m_listUpperRowAnchorPoints[nIndex].Y - dAddY; ;
                            }

                            //Y will be increased
                            for (int nIndex = 0; nIndex < m_editedVerMatrixDim.m_listLowerRowAnchorPoints.Count; nIndex++)
                            {
                                m_editedVerMatrixDim.m_listLowerRowAnchorPoints[nIndex].Y = m_editedVerMatrixDim.m_listLowerRowAnchorPoints[nIndex].Y + dAddY;
                            }
                        }
                        else if (dEditedDim < dInput)
                        {
                            // Growing the row spacing moves the upper row up and the lower row
                            // down. Shown 80 and typed 100 moves each row by 10.
                            double dReduceY = (dInput - dEditedDim) / 2;

                            //Y will be increased
                            for (int nIndex = 0; nIndex < m_editedVerMatrixDim.m_listUpperRowAnchorPoints.Count; nIndex++)
                            {
                                m_editedVerMatrixDim.m_listUpperRowAnchorPoints[nIndex].Y = m_editedVerMatrixDim.m_listUpperRowAnchorPoints[nIndex].Y + dReduceY;
                            }

                            //Y will be reduced
                            for (int nIndex = 0; nIndex < m_editedVerMatrixDim.m_listLowerRowAnchorPoints.Count; nIndex++)
                            {
                                m_editedVerMatrixDim.m_listLowerRowAnchorPoints[nIndex].Y = m_editedVerMatrixDim.m_listLowerRowAnchorPoints[nIndex].Y - dReduceY;
                            }
                        }
                    }
                }
                else if (m_dimCircAnchorRadius == m_editedDim)
                {
                    // The radius edit rebuilds the whole circular pattern from the typed radius.
                    // The current anchor count and eccentricities are kept.
                    m_dimCircAnchorRadius.TextOverride = strEditVal;
                    PutAnchorsInCircularPattern(m_nNumOfAnchors, dInput, m_dEccentricityInX, m_dEccentricityInY);
                }

                // Validation, rollback and relayout happen only for matrix spacing edits. Edge
                // offset and radius edits leave this method without them.
                if (m_editedVerMatrixDim == m_editedDim || m_editedHorMatrixDim == m_editedDim)
                {
                    //Verify valid anchors and overlapping anchors while modifying the matrix pattern alone
                    foreach (AnchorPoint anchorPoint in m_listAnchorPoints)
                    {
                        // The loop stops at the first anchor that IsValidAnchor rejects.
                        if (!IsValidAnchor(anchorPoint))
                        {
                            bValidAnchors = false;
                            break;
                        }
                    }

                    if (bValidAnchors)
                    {  
                        // The overlap check runs only when every anchor passed the individual
                        // check, so at most one error path is taken.
                        bool flag = CheckFOrOverlappingHole();
                        if(flag)
                        {
                            ShowError(LocalizedText.OverlappingAnchors);
                            bValidAnchors = false;
                        }
                        
                    }
                    
                    if(bValidAnchors)
                    {
                        foreach (AnchorPoint anchorPoint in m_listAnchorPoints)
                        {
                            if (m_AnchorPlate != null)
                            {
                                // An anchor outside the plate does not reject the edit;
                                // bValidAnchors stays true. The test point is raised to Z = 0.01 *
                                // ScaleFactor, the thickness the circular plate is extruded to.
                                if (!m_AnchorPlate.IsPointInside(new Point3D(anchorPoint.X, anchorPoint.Y, 0.01 * ScaleFactor)))
                                {
                                    // For the adjustable-hold preset the loop ends silently.
                                    // Otherwise a single warning is shown. Both paths break, so at
                                    // most one warning appears per edit.
                                    if (Globals.Default.SelectedDesignPreset == DesignPresets.ExposedBaseplateAdjustableHold)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        ShowWarning(LocalizedText.BaseplateSize);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    
                    if (!bValidAnchors)
                    {
                        // Rollback clears the moved anchors and copies back the snapshot held in
                        // m_listAnchorPointsBeforeTranslation.
                        m_listAnchorPoints?.Clear();
                        CopyAnchorPointData(m_listAnchorPointsBeforeTranslation, ref m_listAnchorPoints);

                        // The label is reset to its previous text so the shown value matches the
                        // restored anchors. The else branch assumes the vertical matrix dimension,
                        // the only other case that reaches here.
                        if (m_editedHorMatrixDim == m_editedDim)
                        {
                            m_editedHorMatrixDim.TextOverride = m_editedDim.TextString;
                        }
                        else
                        {
                            m_editedVerMatrixDim.TextOverride = m_editedDim.TextString;
                        }
                    }
                    else
                    {
                        if (m_editedHorMatrixDim == m_editedDim)
                        {
                            // On success the label shows the typed value, and the new positions
                            // are stored as the base data used for later matrix checks.
                            m_editedHorMatrixDim.TextOverride = strEditVal;
                        }
                        else
                        {
                            m_editedVerMatrixDim.TextOverride = strEditVal;
                        }

                        StoreBaseAnchorData();

                        //update base xy
                        StoreAnchorsForMatrixValidation();                       
                    }

                    // Runs after both acceptance and rollback, so the matrix dimensions and layout
                    // always reflect the final anchor positions.
                    UpdateMatrixDimPoints(); 
                    isEccentricitySetFromGrid = false;
                    UpdateAnchorLayout(true);

                }

                //Hide the dialog 
                m_AppMainWnd.HideDimensionPopup();
                // Redraws after any branch, including the edge offset and radius edits that skip
                // the relayout above.
                Invalidate();
            }
            catch (EyeshotException eye)
            {
                // Eyeshot failures are logged separately from other exceptions; neither reaches
                // the caller.
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in method DimValue_Updated() : ", eye);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function DimValue_Updated : ", ex);
            }
        }
        #endregion

        #region Entity selection in 3D viewer
        /// <summary>
        /// Ctrl-click to select multiple entities.
        /// Box-selection using mouse dragged from left to right.
        /// Box-selection using mouse dragged from right to left.
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event parameters</param>
        public void viewportLayout1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Walks every entity and acts on each one that is selected. With several selected,
                // the last one in Entities order determines m_SelectedEntity and m_editedDim.
                if (Entities?.Count > 0)
                {
                    for (int ii = 0; ii < Entities.Count; ii++)
                    {
                        Entity ent = Entities[ii];

                        if (ent.Selected)
                        {
                            // Any open popup is closed first, so a new selection never edits
                            // through a stale popup.
                            m_AppMainWnd.HideDimensionPopup();
                            m_SelectedEntity = ent;

                            if (ent is AnchorHole)
                            {
                                m_CurrentSelNode = (AnchorHole)ent;                              

                                // In delete mode the hole is not highlighted yellow, because it is
                                // removed just below.
                                if (m_cmdState != eCommandState.DELETE_POINT)
                                {
                                    m_CurrentSelNode.Color = Color.Yellow;
                                }

                                // The previous-node pointer is set to the same hole at once, so it
                                // always equals the latest selected hole.
                                m_PreviousSelNode = m_CurrentSelNode;                             

                                // The index is found by reference identity, not coordinates, so
                                // two holes at the same position stay distinct. The same index
                                // drives the main window list, so m_listAnchorHoles must stay in
                                // that list's order.
                                m_nSelectedHoleIndex = m_listAnchorHoles.FindIndex(a => object.ReferenceEquals(a, m_CurrentSelNode));
                                if (m_nSelectedHoleIndex == -1)
                                {
                                    // An untracked hole ends the whole handler, and any later
                                    // selected entities are not processed.
                                    return;
                                }

                                m_AppMainWnd.HighlightNodeEntry(m_nSelectedHoleIndex);

                                if (m_cmdState == eCommandState.DELETE_POINT)
                                {
                                    // After deleting, the anchor extremes are recomputed before
                                    // relayout so the edge dimensions use the remaining anchors.
                                    DeleteNode(m_nSelectedHoleIndex);
                                    FindAnchorMinMaxPoints();

                                    isEccentricitySetFromGrid = false;
                                    UpdateAnchorLayout(true);
                                }

                            }
                            else if (ent is AnchorDimHorizontal)
                            {
                                // Only the two plate-edge offset dimensions open the popup. Any
                                // other AnchorDimHorizontal selection is ignored.
                                if (m_dimPlateXMinToAnchorXMin == ent)
                                {
                                    m_editedDim = m_dimPlateXMinToAnchorXMin;
                                    m_AppMainWnd.ShowDimensionPopup(m_dimPlateXMinToAnchorXMin.TextString);
                                }
                                else if(m_dimPlateXMaxToAnchorXMax == ent)
                                {
                                    m_editedDim = m_dimPlateXMaxToAnchorXMax;
                                    m_AppMainWnd.ShowDimensionPopup(m_dimPlateXMaxToAnchorXMax.TextString);
                                }
                              
                            }
                            else if(ent is AnchorDimVertical)
                            {
                                // Only the top and bottom offset dimensions open the popup. Other
                                // AnchorDimVertical entities are ignored.
                                if (m_dimPlateYMaxToAnchorYMax == ent)
                                {
                                    m_editedDim = m_dimPlateYMaxToAnchorYMax;
                                    m_AppMainWnd.ShowDimensionPopup(m_dimPlateYMaxToAnchorYMax.TextString);
                                }
                                else if (m_dimPlateYMinToAnchorYMin == ent)
                                {
                                    m_editedDim = m_dimPlateYMinToAnchorYMin;
                                    m_AppMainWnd.ShowDimensionPopup(m_dimPlateYMinToAnchorYMin.TextString);
                                }

                            }
                            else if(ent is MatrixDimHorizontal)
                            {
                                // The radius dimension is itself a MatrixDimHorizontal, so it is
                                // matched by identity first. Any other MatrixDimHorizontal is
                                // treated as column spacing and remembered for DimValue_Updated.
                                if (m_dimCircAnchorRadius == ent)
                                {
                                    m_editedDim = m_dimCircAnchorRadius;
                                    m_AppMainWnd.ShowDimensionPopup(m_dimCircAnchorRadius.TextString);
                                }
                                else
                                {
                                    m_editedHorMatrixDim = (MatrixDimHorizontal)ent;
                                    m_editedDim = m_editedHorMatrixDim;
                                    m_AppMainWnd.ShowDimensionPopup(m_editedHorMatrixDim.TextString);
                                }                               
                            }
                            else if(ent is MatrixDimVertical)
                            {
                                // Every MatrixDimVertical counts as row spacing. It is stored in
                                // both m_editedVerMatrixDim and m_editedDim so DimValue_Updated
                                // finds it by identity.
                                m_editedVerMatrixDim = (MatrixDimVertical)ent;
                                m_editedDim = m_editedVerMatrixDim;
                                m_AppMainWnd.ShowDimensionPopup(m_editedVerMatrixDim.TextString);
                            }
                        }
                    }
                }
            }
            catch (EyeshotException eye)
            {
                // Logged failures leave whatever selection state was already assigned in place.
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function viewportLayout1_SelectionChanged: ", eye);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function viewportLayout1_SelectionChanged : ", ex);
            }
        }
        #endregion

        #region Ref. axis - in construction phase
        /// <summary>
        /// Forwards to m_2DUtils with a null argument and does nothing while m_2DUtils is unset.
        /// </summary>
        public void ShowRefAxis()
        {
            try
            {
                if (m_2DUtils != null)
                {
                    m_2DUtils.ShowRefAxis(null); ;
                }
            }
            catch (EyeshotException eye)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function ShowRefAxis: ", eye);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowRefAxis : ", ex);
            }
        }
        #endregion

        #region Show beam profile
        /// <summary>
        /// Generates Beam Profile , brought from Version 2
        /// </summary>
        public void ShowBeamProfile()
        {
            try
            {
                if (Globals.Default.ProfileRegion == null) { return; }

                // A clone is added, so the region held in Globals never becomes a viewport entity
                // itself.
                Region regProfileRegion = (Region)Globals.Default.ProfileRegion.Clone();

                if (Globals.Default.PlateAndAnchorData?.plateData == null)
                {
                    return;
                }

                // Drawing needs both stored profile points and a region. If either is missing the
                // method returns before adding anything.
                if (Globals.Default.PlateAndAnchorData?.plateData?.beamProfileData.beamProfilePoints == null || regProfileRegion == null)
                {
                    return;
                }

                // For the adjustable-hold preset the stored profile points are cleared after the
                // checks, so a later call returns early at the guard above.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.ExposedBaseplateAdjustableHold)
                {
                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                }
                // Not selectable, so clicking the profile never reaches the selection handler.
                regProfileRegion.Selectable = false;

                // The regeneration tolerance scales with ScaleFactor, so tessellation detail
                // follows the model's unit scale.
                regProfileRegion.Regen(0.0001 * ScaleFactor);
                AddEntity(regProfileRegion, 0, Color.Black, 1);

                Invalidate();
            }
            catch (EyeshotMemoryLeakException eyemem)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function ShowBeamProfile: ", eyemem);
            }
            catch (EyeshotException eye)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ShowBeamProfile: ", eye);
            }
            catch (OutOfMemoryException oexmem)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function ShowBeamProfile: ", oexmem);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor :Exception in function ShowBeamProfile : ", ex);
            }
        }      

        #endregion

        #region Show Base Plate
        /// <summary>
        /// Call this function to create the Anchor layout with plate 
        /// </summary>
        /// <param name="isCustomAncorPattern">Is the currently active anchor pattern a user defined patten?</param>
        public void ShowConcreteBlockAndAnchorPlate(bool isCustomAncorPattern = false)
        {
            try
            {
                // The block is drawn before the plate, then the beam profile, which is added only
                // for the two fixed-hole presets.
                ShowConcreteBlock(m_nBasePlateSize, isCustomAncorPattern);
                ShowAnchorPlate(m_nAnchorPlateSize); 

                if(Globals.Default.SelectedDesignPreset == DesignPresets.ExposedBaseplateFixedHole || Globals.Default.SelectedDesignPreset == DesignPresets.EmbeddedBaseplateFixedHole)
                {
                    ShowBeamProfile();
                }                
            }
            catch (EyeshotException eye)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function ShowConcreteBlockAndAnchorPlate : ", eye);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor :Exception in function ShowConcreteBlockAndAnchorPlate : ", ex);
            }
        }
        #endregion

        #region Show Concrete Block
        /// <summary>
        /// Creates the Concrete Block for Anchor Layout
        /// </summary>
        /// <param name="nBasePlateSize">Inner csb plate size</param>
        /// <param name="isCustomAncorPattern"> Is the currently active anchor pattern a user defined patten?</param>
        public void ShowConcreteBlock(int nBasePlateSize, bool isCustomAncorPattern = false)
        {
            try
            {
                // The previous block is removed first, so repeated calls replace it and do not
                // stack regions.
                if (m_basePlate != null)
                {
                    RemoveEntity(m_basePlate);
                }

                List<Line> listLines = new List<Line>();

                //Approach for showing shadow of concrete block
                List<ICurve> listICurves = new List<ICurve>();

                // The extents come from the m_nBasePlateSize field and are written to the BM
                // distance fields before the edge lines are built from them.
                CalculateBMCoOrdinates();

                //Discarded Borders which failed to create from BM coordinates
                listLines.AddRange(Utilities.GetEdgeSectionLines(BMXMaxDistance, BMXMinDistance, BMYMaxDistance, BMYMinDistance));

                // The lines are joined into one composite curve, giving a single closed outline
                // for the region.
                listICurves.Add(new CompositeCurve(listLines));

                m_basePlate = new ConcreteBlockRegionForAnchorLayout(listICurves);
                m_basePlate.Selectable = false;
                m_basePlate.EdgeColor = Color.FromArgb(128, 124, 124);
                m_basePlate.DrawingSize = 2;

                // Filled semi-transparent dark grey (alpha 150) on layer 0 with a grey edge.
                AddEntity(m_basePlate, 0, Color.FromArgb(150, Color.DarkGray), 0);
                Invalidate();
            }
            catch (EyeshotMemoryLeakException eyemem)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function ShowConcreteBlock: ", eyemem);
            }
            catch (EyeshotException eye)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ShowConcreteBlock: ", eye);
            }
            catch (OutOfMemoryException oexmem)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function ShowConcreteBlock: ", oexmem);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowConcreteBlock : ", ex);
            }
        }


        /// <summary>
        /// The base material is the square of half size m_nBasePlateSize about the origin, the
        /// region the anchors are laid out in.
        /// </summary>
        private void CalculateBMCoOrdinates()
        {
            // All four distances are equal, so the extents are symmetric. For example, 300 gives
            // extreme points at (300,0), (-300,0), (0,300) and (0,-300).
            BMXMaxDistance = BMXMinDistance = BMYMaxDistance = BMYMinDistance = m_nBasePlateSize;
            BMMaxXPoint = new Point3D(BMXMaxDistance, 0, 0);
            BMMinXPoint = new Point3D(-BMXMinDistance, 0, 0);
            BMMaxYPoint = new Point3D(0, BMYMaxDistance, 0);
            BMMinYPoint = new Point3D(0, -BMYMinDistance, 0);
        }
        #endregion

        #region Get basepoint list related methods
        /// <summary>
        /// Extracts XY points from the anchor data based on currently selected anchor pattern
        /// </summary>
        /// <param name="lstInAncPts">Input anchor data</param>
        /// <returns>Output list, Value based on current pattern</returns>
        public List<Point3D> GetPoint3DList(List<AnchorPoint> lstInAncPts)
        {
            try
            {
                // Converts one to one in input order, using the explicit AnchorPoint to Point3D
                // cast.
                List<Point3D> lstOut = new List<Point3D>();

                for (int nIndex = 0; nIndex < lstInAncPts.Count; nIndex++)
                {
                    lstOut.Add((Point3D)lstInAncPts[nIndex]);
                }
               
                return lstOut;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function GetPoint3DList : ", ex);
                // A null input list throws inside the try and yields null, so callers must handle
                // a null result.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Divides all three coordinates by the grid spacing; ScaledUpNode multiplies them back.
        /// With spacing 50, X = 250 becomes 5 and then returns to 250.
        /// </summary>
        private void ScaledDownNode(ref AnchorPoint ptIn)
        {
            try
            {
                ptIn.X = ptIn.X / nGridpointsDist;
                ptIn.Y = ptIn.Y / nGridpointsDist;
                ptIn.Z = ptIn.Z / nGridpointsDist;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ScaledDownNode : ", ex);
            }
        }
        private void ScaledUpNode(ref AnchorPoint ptIn)
        {
            try
            {
                ptIn.X = ptIn.X * nGridpointsDist;
                ptIn.Y = ptIn.Y * nGridpointsDist;
                ptIn.Z = ptIn.Z * nGridpointsDist;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ScaledUpNode(ref AnchorPoint ptIn) : ", ex);
            }
        }

        /// <summary>
        /// Same scaling as the AnchorPoint overload, applied to a Point3D.
        /// </summary>
        private void ScaledUpNode(ref Point3D ptIn)
        {
            try
            {
                ptIn.X = ptIn.X * nGridpointsDist;
                ptIn.Y = ptIn.Y * nGridpointsDist;
                ptIn.Z = ptIn.Z * nGridpointsDist;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ScaledUpNode(ref Point3D ptIn) : ", ex);
            }
        }

        #region Anchor Plate 
        /// <summary>
        /// Shows Anchor Plate
        /// Brought from Version 2
        /// </summary>
        /// <param name="nAnchorPlateSize">Anchor Plate Size</param>
        public void ShowAnchorPlate(int nAnchorPlateSize)
        {
            try
            {
                List<Point3D> lstPlatePoints = new List<Point3D>();

                // The old plate is always removed first. If no coordinates follow, the viewport is
                // left without a plate.
                RemoveEntity(m_AnchorPlate);

                // The null-conditional makes a missing plateData compare as false, so nothing is
                // built.
                if (Globals.Default.PlateAndAnchorData.plateData?.listPlateCoordiantes.Count > 0)
                {
                    //Collect XYZ row point data from input
                    foreach (Point3D plateCoordinate in Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes)
                    {
                        // Z is flattened to 0 before deduplication, so points differing only in Z
                        // collapse into one.
                        Point3D pt = new Point3D(plateCoordinate.X, plateCoordinate.Y, 0);
                        if (!lstPlatePoints.Contains(pt))
                        {
                            lstPlatePoints.Add(pt);
                        }
                    }

                    // Two or fewer distinct points mean a circular plate centred at the origin.
                    // The radius is the X difference of the first two raw coordinates; (0,0) and
                    // (150,0) give radius 150.
                    if (lstPlatePoints.Count <= 2)
                    {
                        //Create circular plate region 
                        double fRadius = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes[1].X - Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes[0].X;
                        //Temporary solution for Eyeshot 2023.1 Rendering Angle tolerance issue with ExtrudeMesh -(Render issue too big values available at CircleTest Test Case 4D)
                        double dAngleTolerance = 0.0001 * ScaleFactor;
                        // Larger circles, with radius above 100 * ScaleFactor, get a coarser angle
                        // tolerance of 0.1 * ScaleFactor instead of 0.0001 * ScaleFactor.
                        if (fRadius / 2 > 50*ScaleFactor)
                        {
                            dAngleTolerance = 0.1 * ScaleFactor;
                        }

                        // The circle is extruded to a thin mesh so its tessellated outline can be
                        // read from the vertices.
                        Mesh meshCircle = Region.CreateCircle(Plane.XY, Point2D.Origin, fRadius).ExtrudeAsMesh(0.01 * ScaleFactor, dAngleTolerance, Mesh.natureType.RichSmooth);

                        List<Point3D> lstPoints = new List<Point3D>();

                        // The first half of the vertex array is taken as one face's ring. The
                        // first vertex is appended again to close the loop.
                        for (int i = 0; i < (meshCircle.Vertices.Length / 2); i++)
                        {
                            lstPoints.Add(new Point3D(meshCircle.Vertices[i].X, meshCircle.Vertices[i].Y));
                        }

                        lstPoints.Add(new Point3D(meshCircle.Vertices[0].X, meshCircle.Vertices[0].Y));

                        // The temporary path is disposed when the using block ends, after the
                        // Region has been built from it.
                        using (LinearPath tmpLinearPath = new LinearPath(lstPoints))
                        {
                            m_AnchorPlate?.Dispose();
                            m_AnchorPlate = new Region(tmpLinearPath);
                            m_AnchorPlate.Selectable = false;

                            // A null point list marks the circular case. The extremes are set
                            // directly from the radius, not from FindPlateMinMaxPoints.
                            m_listAnchorPlatePts = null;

                            //Get the min x,y and max x,y for placement processing 
                            ptPlateMinX = new Point3D(-fRadius, 0, 0);
                            ptPlateMaxX = new Point3D(fRadius, 0, 0);
                            ptPlateMinY = new Point3D(0, -fRadius, 0);
                            ptPlateMaxY = new Point3D(0, fRadius, 0);

                        }
                    }
                    else
                    {
                        m_listAnchorPlatePts = new List<Point3D>(lstPlatePoints);

                        //To fix white color region expanding due to 0.0001 tolerance
                        if (m_listAnchorPlatePts?.First() != m_listAnchorPlatePts?.Last())
                        {
                            m_listAnchorPlatePts.Add(m_listAnchorPlatePts[0]);
                        }

                        // The cleaned, Z-flattened and closed outline is written back to the
                        // global plate data. On the next call the closing point is dropped as a
                        // duplicate and then re-added here.
                        Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                        Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.AddRange(m_listAnchorPlatePts);

                        this.m_anchorPlatetelinearPath?.Dispose();
                        // The path is kept in a field and disposed on the next rebuild, along with
                        // the previous plate region.
                        this.m_anchorPlatetelinearPath = new LinearPath(m_listAnchorPlatePts);
                        m_AnchorPlate?.Dispose();
                        m_AnchorPlate = new AnchorPlateRegion(this.m_anchorPlatetelinearPath);
                        m_AnchorPlate.Selectable = false;
                        // Polygon extremes come from the outline's vertices.
                        FindPlateMinMaxPoints();
                    }

                    // Filled semi-transparent dark slate grey (alpha 120) on layer 0.
                    AddEntity(m_AnchorPlate, 0, Color.FromArgb(120, Color.DarkSlateGray), 0.01);

                    Invalidate();
                }
            }
            catch (EyeshotMemoryLeakException eyemem)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function ShowAnchorPlate: ", eyemem);
            }
            catch (EyeshotException eye)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ShowAnchorPlate: ", eye);
            }
            catch (OutOfMemoryException oexmem)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function ShowAnchorPlate: ", oexmem);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ShowAnchorPlate() : ", ex);
            }
        }

        /// <summary>
        /// FindMinMaxPoints
        /// </summary>
        private void FindPlateMinMaxPoints()
        {
            try
            {
                // Each extreme is found by sorting. OrderBy is stable, so ties keep list order.
                // For (0,0),(100,0),(100,50),(0,50),(0,0), MinX is (0,0), the first X=0 point, and
                // MaxX is (100,50), the last X=100 point.
                if (m_listAnchorPlatePts != null && m_listAnchorPlatePts.Count > 0)
                {
                    ptPlateMinX = m_listAnchorPlatePts.OrderBy(t => t.X).First();
                    ptPlateMinY = m_listAnchorPlatePts.OrderBy(t => t.Y).First();
                    ptPlateMaxX = m_listAnchorPlatePts.OrderBy(t => t.X).Last();
                    ptPlateMaxY = m_listAnchorPlatePts.OrderBy(t => t.Y).Last();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function FindPlateMinMaxPoints: ", ex);
            }
        }
        #endregion
    }
}

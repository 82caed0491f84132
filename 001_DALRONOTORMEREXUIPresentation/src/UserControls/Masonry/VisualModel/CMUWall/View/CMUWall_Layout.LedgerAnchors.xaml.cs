/*
 * Rebuilds the anchor display in the CMU wall 3D viewport and builds the meshes for each anchor.
 * RemoveAnchorEntities first clears what an earlier build left behind. It finds those entities by
 * the line type "anchors" and the labels by the Uid "anchorNumber", so those tags must match
 * wherever they are set. ShowLedgerAnchors then builds, for each anchor point, a numbered label
 * placed by fixture location and masonry structure. When a ledger mesh exists it also builds a rod
 * and head parts chosen by the head family id, painted red when the base plate interferes. The
 * state it shares is the viewport, AnchorPointList and the is3DRendered flag.
 * CreateAndStyleAnchorParts builds the same set of parts with an optional fixed colour and
 * selectability, and hands them back through out parameters without adding them to the viewport.
 */
using DevExpress.Utils;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Implementations;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Services;
using Color = System.Drawing.Color;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// OvalCount only goes into the log entry below. Each anchor's label and meshes are added
        /// to the viewport inside the loop, so an exception midway leaves the earlier anchors on
        /// screen while is3DRendered is set false.
        /// </summary>
        public void ShowLedgerAnchors(int OvalCount, List<AnchorPoint> AnchorPointLst, Plane SlotDirection)
        {
            List<Entity> entities = new List<Entity>();
            List<CompositeCurve> poly = new List<CompositeCurve>();
            List<ICurve> curve1 = new List<ICurve>();
            List<AnchorPoint> anchorPoints = new List<AnchorPoint>();
            // The selected anchor's family id, or 0 when no anchor is selected. Further down it
            // only decides whether a washer is built (60 suppresses it).
            int nutFamilyId = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorFamilyID ?? 0;
            try
            {
                // Despite its name, this value comes from GetNutFamilyId and picks the head
                // geometry: 7 or 8 build dome parts, 9 builds a countersunk head, and any other
                // value builds the nut/washer pair.
                var anchorFamilyId = BusinessLogic.BusinessLogic.Common.WarningsandRemarksforReport.GetNutFamilyId(MasonryCMUWall.Instance._CMUWallBusinessObject);
                // Both clears must happen before the loop. Without them, every call would stack
                // another set of meshes and labels and append duplicate points to AnchorPointList.
                RemoveAnchorEntities();
                AnchorPointList.Clear();
                applicationLogger.InfoAsync("Anchors Details ", new Dictionary<string, object>() { { "Anchors Count", AnchorPointLst.Count }, { "SlottedAnchors", OvalCount }, { "DesignPreset", Globals.Default.SelectedDesignPreset },
                { "SelectedAnchorPattern", MasonryCMUWall.Instance?._CMUWallBusinessObject?.SelectedPatternType?.EngName } });
                // The interference check applies only to fixture location 1. It is true when Hmin
                // exceeds BlockW; for example, Hmin 8 with BlockW 7.6 gives true, and every part
                // built below is then painted plain red instead of getting the anchor material.
                double iBPThickness = _valuesTo3D.Hmin;
                bool isBPThicknesInterferes = false;
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1) // basePlate
                    isBPThicknesInterferes = iBPThickness > BlockW;
                if (LedgerMesh != null)
                {
                    var xMin = LedgerMesh.Vertices.OrderBy(t => t.X).First();
                    var yMin = LedgerMesh.Vertices.OrderBy(t => t.Y).First();
                    var zMin = LedgerMesh.Vertices.OrderBy(t => t.Z).First();

                    var xMax = LedgerMesh.Vertices.OrderBy(t => t.X).Last();
                    var yMax = LedgerMesh.Vertices.OrderBy(t => t.Y).Last();
                    var zMax = LedgerMesh.Vertices.OrderBy(t => t.Z).Last();
                }
                // Each iteration builds one anchor's label and parts and pushes them into the
                // viewport before moving to the next point.
                for (int i = 0; i < AnchorPointLst.Count; i++)
                {
                    Mesh anchorMesh = null;
                    Mesh nutMesh = null;
                    Mesh countersunkHeadMesh = null;
                    Mesh washerMesh = null;
                    Mesh domeCircleMesh = null;
                    List<Entity> domeMesh = new List<Entity>();
                    double AnchorOD = AnchorDiameter;
                    if ((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType == null || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6))
                    {
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID != 60 && WasherOD > 0)
                        {
                            WasherOD = WasherOD;
                            int overallLength = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID;
                        }
                        else if (WidthAcrossCorners > 0 && NutHeight > 0 && WasherThickness == 0 || (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null && (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 65)))
                        {
                            WidthAcrossCorners = WidthAcrossCorners;
                            int overallLength = nutFamilyId;
                        }
                    }
                    Point3D anchorPoint = new Point3D(AnchorPointLst[i].X, AnchorPointLst[i].Y, AnchorPointLst[i].Z);
                    if (RotateBasePlane == Plane.XY)
                    {
                        if (anchorPoint.X >= 0)
                            anchorPoint.X = anchorPoint.X + 0.5;
                        else
                            anchorPoint.X = anchorPoint.X - 0.5;
                    }
                    else
                    {
                        if (anchorPoint.Y >= 0)
                            anchorPoint.Y = anchorPoint.Y + 0.5;
                        else
                            anchorPoint.Y = anchorPoint.Y - 0.5;
                    }
                    if (IsCircularBP || IsCircularCustomStandardBP)
                        anchorPoint.Z = -BPThickness;
                    else
                        anchorPoint.Z = 0;
                    // The label text is the 1-based index of the anchor in AnchorPointLst, so the
                    // numbering follows the order of the input list.
                    LeaderAndText labelNew = null;
                    System.Drawing.Font surfaceFont = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
                    double xAxis;
                    // For fixture location 1, the label X is shifted to line up with the base
                    // plate inside the block. Structure 2 subtracts BlockL/2 - BPSize/2, and
                    // structure 3 adds it. For example, BlockL 16 and BPSize 6 give an offset of
                    // 5, so an anchor at X 2 is labelled at X -3 (structure 2) or X 7 (structure
                    // 3).
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                    {
                        xAxis = 0;
                        if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                            xAxis = (BlockL / 2 - BPSize / 2);
                        else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                            xAxis = -(BlockL / 2 - BPSize / 2);
                        double _X = AnchorPointLst[i].X - xAxis;
                        // The label sits below the origin by the nut and washer height plus a
                        // margin that scales with ScaleFactor.
                        double _Y = -(NutHeight + WasherThickness + 0.8 * ScaleFactor);
                        double _Z = AnchorPointLst[i].Z;
                        labelNew = new LeaderAndText(_X, _Y, _Z, (i + 1).ToString(), surfaceFont, System.Drawing.Color.Black, new Vector2D(0, 10));
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                    {
                        // For fixture location 2, the label floats above the top of the wall box
                        // by the nut, washer and plate thickness plus a scaled margin, and is
                        // pushed half a block width along Y. X uses the same structure 2 and 3
                        // offsets as location 1, and structure 1 keeps the anchor X.
                        double _Z = wallRef.BoxMax.Z + NutHeight + WasherThickness + BPThickness + 0.2 * ScaleFactor;
                        switch (_valuesTo3D.SelectedMasonryStructure.Value)
                        {
                            case 1:
                                labelNew = new LeaderAndText(AnchorPointLst[i].X, AnchorPointLst[i].Y + BlockW / 2, _Z, (i + 1).ToString(), surfaceFont, System.Drawing.Color.Black, new Vector2D(0, 10));
                                break;
                            case 2:
                                labelNew = new LeaderAndText(AnchorPointLst[i].X - ((BlockL / 2) - (BPSize / 2)), AnchorPointLst[i].Y + BlockW / 2, _Z, (i + 1).ToString(), surfaceFont, System.Drawing.Color.Black, new Vector2D(0, 10));
                                break;
                            case 3:
                                labelNew = new LeaderAndText(AnchorPointLst[i].X + ((BlockL / 2) - (BPSize / 2)), AnchorPointLst[i].Y + BlockW / 2, _Z, (i + 1).ToString(), surfaceFont, System.Drawing.Color.Black, new Vector2D(0, 10));
                                break;
                        }
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                    {
                        // For fixture location 3, the label goes past the wall's far X face, using
                        // wallLength when wallRef is null, plus the plate, nut and washer
                        // thickness and a scaled margin.
                        double _X = (wallRef != null ? wallRef.BoxMax.X + BPThickness : wallLength + BPThickness) + NutHeight + WasherThickness + 0.2 * ScaleFactor;
                        double _Y = AnchorPointLst[i].Y + BlockW / 2;
                        double _Z = AnchorPointLst[i].Z;
                        labelNew = new LeaderAndText(_X, _Y, _Z, (i + 1).ToString(), surfaceFont, System.Drawing.Color.Black, new Vector2D(0, 10));
                    }

                    // RemoveAnchorEntities matches this Uid to delete the labels, so both places
                    // must use the same string.
                    labelNew.Uid = "anchorNumber";
                    labelNew.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                    // The fill is a light grey with alpha 130 out of 255, so it is partly
                    // see-through.
                    labelNew.FillColor = System.Drawing.Color.FromArgb(130, 241, 241, 241);
                    labelNew.Selectable = false;
                    Point3D pnt = new Point3D(AnchorPointLst[i].X, AnchorPointLst[i].Y, -(AnchorPointLst[i].Z + BPThickness));
                    // Meshes are built only when a ledger mesh is present; otherwise only the
                    // number label is added for this point.
                    if (LedgerMesh != null)
                    {
                        // EntityData carries the AnchorPoint itself, so a picked mesh can be
                        // traced back to its anchor.
                        anchorMesh = GetCircualrAnchorMesh(AnchorPointLst[i], AnchorPointLst[i]);
                        anchorMesh.ColorMethod = colorMethodType.byEntity;
                        anchorMesh.EntityData = AnchorPointLst[i];

                        // With the by-entity colour method, the material has to be removed or the
                        // red colour would not show. The same pattern repeats for every part
                        // below.
                        if(isBPThicknesInterferes)
                        {
                            anchorMesh.RemoveMaterial();
                            anchorMesh.Color = Color.Red;
                        }
                        else
                        {
                            anchorMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                        }

                        // Add Dome Heads and Pan Heads
                        if (anchorFamilyId == 7 || anchorFamilyId == 8) //anchorFamilyId: 7 -> Heavy Hex Dome Nut, 8 -> Heavy Hex Pan Head
                        {
                            // The cap circle and the sub-part list are styled differently. The cap
                            // circle follows the red/material rule, while the sub-parts always get
                            // the material name and are never painted red.
                            domeCircleMesh = GetCircualrDomeAnchorMesh(AnchorPointLst[i]);
                            if (domeCircleMesh != null)
                            {
                                domeCircleMesh.EntityData = AnchorPointLst[i];
                                domeCircleMesh.ColorMethod = colorMethodType.byEntity;
                                if (isBPThicknesInterferes)
                                {
                                    domeCircleMesh.RemoveMaterial();
                                    domeCircleMesh.Color = Color.Red;
                                }
                                else
                                {
                                    domeCircleMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                                }
                            }
                            domeMesh = GetDomeAndPanHeadMesh(AnchorPointLst[i]); // To get the mesh of the Dome of anchor
                            if (domeMesh != null)
                            {
                                foreach (Entity iDomeMesh in domeMesh)
                                {
                                    iDomeMesh.EntityData = AnchorPointLst[i];
                                    iDomeMesh.ColorMethod = colorMethodType.byEntity;
                                    iDomeMesh.MaterialName = "anchorMaterial";
                                }
                            }
                        }
                        else if (anchorFamilyId == 9) //anchorFamilyId: 9 -> Countersunk Head
                        {
                            countersunkHeadMesh = GetCountersunkHeadMesh(AnchorPointLst[i]);
                            if (countersunkHeadMesh != null)
                            {
                                countersunkHeadMesh.EntityData = AnchorPointLst[i];
                                countersunkHeadMesh.ColorMethod = colorMethodType.byEntity;
                                if (isBPThicknesInterferes)
                                {
                                    countersunkHeadMesh.RemoveMaterial();
                                    countersunkHeadMesh.Color = Color.Red;
                                }
                                else
                                {
                                    countersunkHeadMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                                }
                            }
                        }
                        else if ((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType == null || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)) // anchorFamilyId: 1 -> Hex Nut, 4 -> Square Nut
                        {
                            if (nutMesh != null)
                            {
                                RemoveEntityFromViewport(nutMesh);
                            }
                            nutMesh = GetNutMesh(AnchorPointLst[i]);
                            if (nutMesh != null)
                            {
                                nutMesh.EntityData = AnchorPointLst[i];
                                nutMesh.ColorMethod = colorMethodType.byEntity;
                                nutMesh.EdgeStyle = Mesh.edgeStyleType.Smooth;
                                // The "anchors" line type is what lets RemoveAnchorEntities find
                                // this nut again on the next rebuild.
                                nutMesh.LineTypeName = "anchors";
                                if (isBPThicknesInterferes)
                                {
                                    nutMesh.RemoveMaterial();
                                    nutMesh.Color = Color.Red;
                                }
                                else
                                {
                                    nutMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                                }
                            }
                            // This uses the selected anchor's family id, not the head family, so
                            // family 60 gets a nut without a washer.
                            if (nutFamilyId != 60)
                            {
                                if (washerMesh != null)
                                {
                                    RemoveEntityFromViewport(washerMesh);
                                }
                                washerMesh = GetWasherMesh(AnchorPointLst[i]);
                                if (washerMesh != null)
                                {
                                    washerMesh.EntityData = AnchorPointLst[i];
                                    washerMesh.LineTypeName = "anchors";
                                    washerMesh.ColorMethod = colorMethodType.byEntity;
                                    if (isBPThicknesInterferes)
                                    {
                                        washerMesh.RemoveMaterial();
                                        washerMesh.Color = Color.Red;
                                    }
                                    else
                                    {
                                        washerMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                                    }
                                }
                            }
                        }
                        // The flag is raised once a ledger mesh exists and at least one anchor has
                        // been processed, whichever head branch ran.
                        Globals.Default.IsAnchoronBasePlateforWarning = true;
                    }

                    // The rod, countersunk head and dome cap circle get the "anchors" tag here
                    // rather than when they are created. Tagging is what makes them removable by
                    // RemoveAnchorEntities.
                    if (anchorMesh != null)
                    {
                        anchorMesh.LineTypeName = "anchors";
                        anchorMesh.EdgeStyle = Mesh.edgeStyleType.NoSharpEdges;
                        if (anchorFamilyId == 9 && countersunkHeadMesh != null)
                        {
                            countersunkHeadMesh.LineTypeName = "anchors";
                            countersunkHeadMesh.EdgeStyle = Mesh.edgeStyleType.NoSharpEdges;
                        }
                        if (anchorFamilyId == 7 || anchorFamilyId == 8)
                        {
                            if (domeCircleMesh != null)
                            {
                                domeCircleMesh.LineTypeName = "anchors";
                                domeCircleMesh.EdgeStyle = Mesh.edgeStyleType.NoSharpEdges;
                            }
                        }
                    }

                    // The washer and nut are queued before the rod, so for regular heads the order
                    // in the viewport is washer, nut, rod.
                    if (anchorFamilyId != 7 && anchorFamilyId != 8 && anchorFamilyId != 9)
                    {
                        if (nutFamilyId != 60 && washerMesh != null)
                        {
                            entities.Add(washerMesh);
                        }
                        if (nutMesh != null)
                        {
                            entities.Add(nutMesh);
                        }
                    }

                    if (anchorMesh != null)
                        entities.Add(anchorMesh);
                    // The dome parts go in only as a complete set: the cap circle is added only
                    // when a non-empty sub-part list exists as well.
                    if (anchorFamilyId == 7 || anchorFamilyId == 8) // 7 -> Heavy Hex Dome Heads, 8 -> Pan Heads
                    {
                        if (domeMesh != null && domeCircleMesh != null)
                            if (domeMesh.Count > 0)
                            {
                                entities.Add(domeCircleMesh);
                                entities.AddRange(domeMesh);
                            }
                    }
                    else if (anchorFamilyId == 9 && countersunkHeadMesh != null) // For Countersunk Head
                    {
                        entities.Add(countersunkHeadMesh);
                    }

                    // AutoHide lets the viewport hide labels that would overlap.
                    labelNew.AutoHide = true;
                    // This anchor's label and entities are committed to the viewport right away.
                    // The list is then cleared so the next iteration starts empty.
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Add(labelNew);
                    ViewportLayout_CMUWall.Entities.AddRange(entities);
                    entities.Clear();
                    anchorMesh = null;
                    washerMesh = null;
                    nutMesh = null;
                    domeMesh = null;
                    countersunkHeadMesh = null;
                    domeCircleMesh = null;
                }
                // The points are copied into AnchorPointList only after the loop.
                // FindAnchorMinMaxPoints runs after that, so it sees the full new set.
                AnchorPointList.AddRange(AnchorPointLst.ToList());
                FindAnchorMinMaxPoints();
                ViewportLayout_CMUWall.Entities.AddRange(entities);
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot-specific failures are logged under their own message, and both catch
                // blocks clear is3DRendered.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : CMUWallLayout - Error in function ShowLedgerAnchors(): ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CMUWallLayout - Error in function ShowLedgerAnchors(): ", ex);
            }
        }

        /// <summary>
        /// Removes every viewport entity whose line type is "anchors" and every active-viewport
        /// label whose Uid is "anchorNumber". Other entities and labels are left alone.
        /// </summary>
        public void RemoveAnchorEntities()
        {
            List<int> indexes = new List<int>();
            List<int> labelIndexes = new List<int>();
            if (ViewportLayout_CMUWall.Entities != null)
            {
                // Matching indexes are collected in a first pass, so the removal does not change
                // the collection while it is being scanned.
                for (int i = 0; i < ViewportLayout_CMUWall.Entities.Count; i++)
                {
                    if (ViewportLayout_CMUWall.Entities[i].LineTypeName == "anchors")
                    {
                        indexes.Add(i);
                    }
                }
                if (indexes != null && indexes.Count > 0)
                {
                    indexes = indexes.OrderByDescending(t => t).ToList(); // Remove index wise from big to small
                    // Removing from the highest index down keeps the remaining indexes valid. For
                    // example, with matches at 2 and 5, removing 5 first leaves 2 unchanged, while
                    // removing 2 first would shift the entity at 5 to index 4.
                    for (int j = 0; j < indexes.Count; j++)
                    {
                        RemoveEntityFromViewport(ViewportLayout_CMUWall.Entities[indexes[j]]);
                    }
                }
            }

            // Labels follow the same collect-then-remove-descending pattern as the entities.
            if (ViewportLayout_CMUWall.ActiveViewport.Labels != null)
            {
                for (int i = 0; i < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                {
                    if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "anchorNumber")
                    {
                        labelIndexes.Add(i);
                    }
                }
                if (labelIndexes != null && labelIndexes.Count > 0)
                {
                    labelIndexes = labelIndexes.OrderByDescending(t => t).ToList(); // Remove index wise from big to small
                    for (int j = 0; j < labelIndexes.Count; j++)
                    {
                        ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[labelIndexes[j]]);
                    }
                    // The labels are regenerated and the viewport redrawn only when at least one
                    // label was removed.
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Regen();
                    ViewportLayout_CMUWall.Invalidate();
                }
            }
        }

        /// <summary>
        /// Creates and styles the visual parts of an anchor (anchor tube, nut, washer, dome cap, dome sub-parts/pan head, countersunk head) for a given anchor point.
        /// </summary>
        /// <param name="anchorPoint">Anchor location.</param>
        /// <param name="nutFamilyId">Anchor head family id: 7 -> Heavy Hex Dome Nut, 8 -> Heavy Hex Pan Head, 9 -> Countersunk Head; anything else creates the regular nut/washer.</param>
        /// <param name="anchorFamilyId">Anchor family id; 60 suppresses the washer.</param>
        /// <param name="partColor">Fixed color for all parts; when null, the anchor material is applied.</param>
        /// <param name="domeCircleFallbackColor">Color for the dome cap-circle when no fixed color is given; when null, the anchor material is applied.</param>
        /// <param name="makePartsNonSelectable">When true, the dome and countersunk head parts are made non-selectable.</param>
        /// <param name="anchorMesh">Anchor tube mesh.</param>
        /// <param name="nutMesh">Nut mesh; set only for the regular nut/washer case (families not 7/8/9), otherwise null.</param>
        /// <param name="washerMesh">Washer mesh; set only for the regular nut/washer case when its family is not 60, otherwise null.</param>
        /// <param name="domeCircleMesh">Dome cap-circle mesh; set only for head families 7/8, otherwise null.</param>
        /// <param name="domeMesh">Dome sub-parts mesh collection (dome, squelch, counterbore, pan head); populated only for head families 7/8, otherwise empty.</param>
        /// <param name="countersunkHeadMesh">Countersunk head mesh; set only for head family 9, otherwise null.</param>
        private void CreateAndStyleAnchorParts(Point3D anchorPoint, int nutFamilyId, int anchorFamilyId, Color? partColor, Color? domeCircleFallbackColor, bool makePartsNonSelectable, out Mesh anchorMesh, out Mesh nutMesh, out Mesh washerMesh, out Mesh domeCircleMesh, out List<Entity> domeMesh, out Mesh countersunkHeadMesh)
        {
            // The rod's EntityData here is the Point3D that was passed in, not an AnchorPoint.
            // Only the nut and washer get the "anchors" line type inside this method; the rod,
            // dome and countersunk parts come back without it.
            anchorMesh = GetCircualrAnchorMesh(anchorPoint, anchorPoint);
            if (anchorMesh != null)
            {
                anchorMesh.EntityData = anchorPoint;
                anchorMesh.ColorMethod = colorMethodType.byEntity;
                if (partColor != null)
                {
                    anchorMesh.Color = partColor.Value;
                }
                else
                {
                    anchorMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                }
            }

            // Every out parameter must be assigned before the branches below, which fill in only
            // the ones they use. domeMesh starts as an empty list rather than null.
            nutMesh = null;
            washerMesh = null;
            domeCircleMesh = null;
            domeMesh = new List<Entity>();
            countersunkHeadMesh = null;

            if (nutFamilyId == 7 || nutFamilyId == 8) // 7 -> Heavy Hex Dome Nut, 8 -> Heavy Hex Pan Head
            {
                domeCircleMesh = GetCircualrDomeAnchorMesh(anchorPoint);
                if (domeCircleMesh != null)
                {
                    domeCircleMesh.EntityData = anchorPoint;
                    domeCircleMesh.ColorMethod = colorMethodType.byEntity;
                    // Colour precedence for the cap circle: the fixed partColor first, then
                    // domeCircleFallbackColor, then the anchor material.
                    if (partColor != null)
                    {
                        domeCircleMesh.Color = partColor.Value;
                    }
                    else if (domeCircleFallbackColor != null)
                    {
                        domeCircleMesh.Color = domeCircleFallbackColor.Value;
                    }
                    else
                    {
                        domeCircleMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                    }
                    if (makePartsNonSelectable)
                    {
                        domeCircleMesh.Selectable = false;
                    }
                }
                // The returned list replaces the empty default. The null check covers a null
                // return, in which case the caller receives null for domeMesh.
                domeMesh = GetDomeAndPanHeadMesh(anchorPoint);
                if (domeMesh != null)
                {
                    foreach (Entity iDomeMesh in domeMesh)
                    {
                        iDomeMesh.ColorMethod = colorMethodType.byEntity;
                        // Dome sub-parts take either the fixed colour or the material name; the
                        // fallback colour does not apply to them.
                        if (partColor != null)
                        {
                            iDomeMesh.Color = partColor.Value;
                        }
                        else
                        {
                            iDomeMesh.MaterialName = "anchorMaterial";
                        }
                        if (makePartsNonSelectable)
                        {
                            iDomeMesh.Selectable = false;
                        }
                    }
                }
            }
            else if (nutFamilyId == 9) // 9 -> Countersunk Head
            {
                // The countersunk head follows the same rule as the rod: a fixed colour when one
                // is given, otherwise the anchor material.
                countersunkHeadMesh = GetCountersunkHeadMesh(anchorPoint);
                if (countersunkHeadMesh != null)
                {
                    countersunkHeadMesh.EntityData = anchorPoint;
                    countersunkHeadMesh.ColorMethod = colorMethodType.byEntity;
                    if (partColor != null)
                    {
                        countersunkHeadMesh.Color = partColor.Value;
                    }
                    else
                    {
                        countersunkHeadMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                    }

                    if (makePartsNonSelectable)
                    {
                        countersunkHeadMesh.Selectable = false;
                        return;
                    }
                }
            }
            else if ((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType == null || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)) // Create hex or square nut and washer
            {
                nutMesh = GetNutMesh(anchorPoint);
                if (nutMesh != null)
                {
                    nutMesh.EntityData = anchorPoint;
                    nutMesh.ColorMethod = colorMethodType.byEntity;
                    nutMesh.EdgeStyle = Mesh.edgeStyleType.Smooth;
                    nutMesh.LineTypeName = "anchors";
                    if (partColor != null)
                    {
                        nutMesh.Color = partColor.Value;
                    }
                    else
                    {
                        nutMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                    }
                }

                // The washer is suppressed by the anchorFamilyId parameter being 60, not by the
                // head family id.
                if (anchorFamilyId != 60)
                {
                    washerMesh = GetWasherMesh(anchorPoint);
                    if (washerMesh != null)
                    {
                        washerMesh.EntityData = anchorPoint;
                        washerMesh.LineTypeName = "anchors";
                        washerMesh.ColorMethod = colorMethodType.byEntity;
                        if (partColor != null)
                        {
                            washerMesh.Color = partColor.Value;
                        }
                        else
                        {
                            washerMesh.ApplyMaterial("anchorMaterial", textureMappingType.triPlanar, 1, 1);
                        }
                    }
                }
            }
        }
    }
}

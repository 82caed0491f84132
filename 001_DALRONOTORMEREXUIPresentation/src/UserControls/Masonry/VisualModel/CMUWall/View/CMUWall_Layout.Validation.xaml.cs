/*
 * Checks the CMU wall layout and reports the result through TriggerValidationAlert, one component
 * key at a time. Validate either runs a geometric test or copies one value from the business
 * object into a local field. The geometric tests are anchors against the attachment profile,
 * anchors against the ledger, the profile inside the base plate, and the base plate inside the
 * wall edges. Anchor-to-attachment results are cached per anchor and tagged with
 * _profileGeometryVersion, so that version must change whenever the profile geometry changes.
 * Otherwise old results are returned.
 */
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Dispatches on the component key. An unknown key hits default and raises no alert. Cases
        /// without their own try depend on the outer catches, which only log, so an exception there
        /// raises no alert at all.
        /// </summary>
        private void Validate(string Component)
        {
            try
            {
                // Starts as true and is only ever set to false, so a single failing check is
                // enough to report the component invalid.
                bool IsValid = true;

                switch (Component)
                {
                    case "ANCHOR-2-PROFILE":
                        try
                        {
                            IsValid = true;

                            // The temporary list is used when it has points, otherwise the global
                            // hole data is used if it has points. Both sources need a non-empty
                            // list to be chosen.
                            List<AnchorPoint> anchorPoints;
                            if (TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
                            {
                                anchorPoints = TempAnchorPointsList;
                            }
                            else if (Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                            {
                                anchorPoints = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;
                            }
                            else
                            {
                                // With no anchors there is nothing to overlap, so the check is
                                // reported as passing. The break leaves the switch case without
                                // refreshing anchor colours.
                                TriggerValidationAlert("ANCHOR-2-PROFILE", true);
                                break;
                            }

                            // With no profile mesh there is nothing to compare against, so the
                            // check is also reported valid.
                            if (ProfileMesh == null || anchorPoints.Count == 0)
                            {
                                TriggerValidationAlert("ANCHOR-2-PROFILE", true);
                                break;
                            }

                            // The overlap test only runs for fixture type value 2 with an
                            // attachment other than "None". In every other case IsValid stays
                            // true, but colours are still refreshed and the alert is still raised
                            // below.
                            if (_valuesTo3D.SelectedFixtureType?.Value == 2 && _valuesTo3D.SelectedAttachmentType.Name != "None")
                            {
                                // The footprint used for overlap is chosen here. AnchorDiameter is
                                // the default, and it is only replaced when the insert family is
                                // not 6 (or none is selected). In that case the washer OD wins if
                                // the anchor family is not 60 and WasherOD > 0. For example,
                                // AnchorDiameter 0.5, WasherOD 1.0 and family 12 give 1.0 and
                                // family id 12.
                                double anchorDiameterForOverlap = AnchorDiameter;
                                int anchorFamilyId = 0;
                                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType == null ||
                                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertFamilyType.InsertFamilyId != 6)
                                {
                                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null &&
                                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID != 60 &&
                                        WasherOD > 0)
                                    {
                                        anchorDiameterForOverlap = WasherOD;
                                        anchorFamilyId = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID;
                                    }
                                    else if (WidthAcrossCorners > 0 && NutHeight > 0 && WasherThickness == 0 ||
                                             (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null &&
                                              (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 60 ||
                                               MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 65)))
                                    {
                                        anchorDiameterForOverlap = WidthAcrossCorners;
                                        anchorFamilyId = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorFamilyID ?? 0;
                                    }
                                }

                                // The loop does not stop at the first overlap, so every anchor is
                                // tested and gets a cached result that later colouring can reuse.
                                foreach (var anchorPoint in anchorPoints)
                                {
                                    if (IsAnchorOverlappingAttachment(anchorPoint, anchorDiameterForOverlap, anchorFamilyId))
                                    {
                                        {
                                            IsValid = false;
                                        }
                                    }

                                }

                                // Redraws the viewport so any geometry state changed by the checks
                                // becomes visible.
                                ViewportLayout_CMUWall.Invalidate();
                            }
                            // Passes TempAnchorPointsList, not the local anchorPoints, so anchors
                            // taken from the global hole data are not the list handed to
                            // colouring.
                            UpdateAnchorOverlapColors(TempAnchorPointsList);
                            TriggerValidationAlert("ANCHOR-2-PROFILE", IsValid);
                        }
                        catch (Exception ex)
                        {
                            // The error is logged without awaiting, and the component is then
                            // reported valid rather than left without an alert.
                            _ = applicationLogger.ErrorAsync("ANCHOR-2-PROFILE Error", ex);
                            TriggerValidationAlert("ANCHOR-2-PROFILE", true);
                        }
                        break;
                    // Unlike the profile case, the global list is accepted even when it is empty.
                    // If neither source exists, anchorPoints stays null, and the foreach throws
                    // into the catch below, which reports valid.
                    case "ANCHOR-2-LEDGER":
                        try
                        {
                            IsValid = true;
                            List<AnchorPoint> anchorPoints = null;
                            if (TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
                            {
                                anchorPoints = TempAnchorPointsList;
                            }
                            else if (Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints != null)
                            {
                                anchorPoints = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;
                            }

                            // Only fixture type value 3 is checked. For any other type this case
                            // raises no alert at all.
                            if (_valuesTo3D.SelectedFixtureType?.Value == 3)
                            {
                                // The footprint is WasherOD if it is positive, otherwise
                                // WidthAcrossCorners if both nut dimensions are positive,
                                // otherwise AnchorDiameter. No anchor family or insert family is
                                // considered here.
                                double anchorDiameterForOverlap = AnchorDiameter;
                                if (WasherOD > 0)
                                {
                                    anchorDiameterForOverlap = WasherOD;
                                }
                                else if (WidthAcrossCorners > 0 && NutHeight > 0)
                                {
                                    anchorDiameterForOverlap = WidthAcrossCorners;
                                }

                                // Defaults to 1 when no orientation is selected.
                                // IsAnchorIntersectingLedger uses this value to choose the top or
                                // the bottom Z band of the ledger.
                                int ledgerOrientationValue = _valuesTo3D.SelectedLedgerOrientation?.Value ?? 1;

                                foreach (var anchorPoint in anchorPoints)
                                {
                                    if (IsAnchorIntersectingLedger(anchorPoint, LedgerMesh, anchorDiameterForOverlap, ledgerOrientationValue))
                                    {
                                        IsValid = false;
                                    }
                                }
                                ViewportLayout_CMUWall.Invalidate();
                                UpdateAnchorOverlapColors(TempAnchorPointsList);
                                TriggerValidationAlert("ANCHOR-2-LEDGER", IsValid);
                            }
                        }
                        catch
                        {
                            // The bare catch logs nothing and reports the ledger check as valid.
                            TriggerValidationAlert("ANCHOR-2-LEDGER", true);
                        }
                        break;
                    case "PROFILE-2-PLATE":
                        // Skipped entirely when either mesh is missing, which leaves IsValid true.
                        if (ProfileMesh != null && BPMesh != null)
                        {
                            if (_valuesTo3D.SelectedFixtureType?.Value == 2 && _valuesTo3D.SelectedAttachmentType.Name != "None")
                            {
                                // Stays null, so CheckAttachmentWithinPlate gets no curves, only
                                // the two meshes and the fixture location.
                                IEnumerable<ICurve> globalProfileCurves = null;
                                var isWithin = Utilities.CheckAttachmentWithinPlate(null, globalProfileCurves, ProfileMesh, BPMesh, _valuesTo3D.SelectedFixtureLocation.Value);
                                if (!isWithin)
                                {
                                    IsValid = false;
                                    // Marks the profile red by layer colour and removes its
                                    // material so the red is shown. Nothing in this case puts the
                                    // colour back when the check later passes.
                                    ProfileMesh.ColorMethod = colorMethodType.byLayer;
                                    ProfileMesh.Color = System.Drawing.Color.Red;
                                    ProfileMesh.RemoveMaterial();
                                    ViewportLayout_CMUWall.Invalidate();
                                }
                            }

                        }
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "PLATE-2-BM":
                        // Needs a base plate mesh, the wall reference and a masonry unit size, and
                        // a base plate must be in use (NoBP false). Only fixture type value 2 is
                        // then tested.
                        if (BPMesh != null && wallRef != null && _valuesTo3D.SelectedMasonryUnitSize != null && !NoBP)
                        {
                            if (_valuesTo3D.SelectedFixtureType?.Value == 2)
                            {
                                int fixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;
                                // Location 1 compares the plate with the wall in X and Z. Each
                                // ValidateEdge call gets the flag for whether that edge is finite,
                                // the wall bound, the plate bound and an edge name. Max sides pass
                                // true and min sides pass false.
                                if (fixtureLocation == 1)
                                {
                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                    {
                                        // For structure value 3 the X-plus edge is a fixed limit,
                                        // not the wall box. With ScaleFactor 25.4 the plate's max
                                        // X must stay below 38.1.
                                        if (BPMesh.BoxMax.X >= 1.5 * ScaleFactor)
                                        {
                                            IsValid = false;
                                        }
                                    }
                                    else
                                    {
                                        ValidateEdge(!IsEdgeCxPlusInfinity, wallRef.BoxMax.X, BPMesh.BoxMax.X, "EdgeCxPlus-BasePlate", true, ref IsValid);
                                    }

                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                                    {
                                        // For structure value 2 the plate only has to stay at
                                        // non-negative X. No wall bound is used.
                                        if (BPMesh.BoxMin.X < 0)
                                        {
                                            IsValid = false;
                                        }
                                    }
                                    else
                                    {
                                        ValidateEdge(!IsEdgeCxMinusInfinity, wallRef.BoxMin.X, BPMesh.BoxMin.X, "EdgeCxMinus-BasePlate", false, ref IsValid);
                                    }

                                    ValidateEdge(!IsEdgeCyPlusInfinity, wallRef.BoxMax.Z, BPMesh.BoxMax.Z, "EdgeCyPlus-BasePlate", true, ref IsValid);
                                    // The wall's lower Z bound is lowered by the bed joint offset
                                    // before the plate's min Z is compared with it.
                                    ValidateEdge(!IsEdgeCyMinusInfinity, wallRef.BoxMin.Z - GetBedJointVerticalOffset(), BPMesh.BoxMin.Z, "EdgeCyMinus-BasePlate", false, ref IsValid);

                                }
                                else if (fixtureLocation == 2)
                                {
                                    // In location 2 the plate's extent in Y may not exceed the
                                    // masonry unit Width.
                                    if (BPMesh.BoxSize.Y > _valuesTo3D.SelectedMasonryUnitSize.Width)
                                    {
                                        IsValid = false;
                                    }

                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                                    {
                                        // Structure value 3 here tests the edge distance
                                        // EdgeCxPlusValue itself against 1.5 × ScaleFactor, not a
                                        // plate coordinate.
                                        if (EdgeCxPlusValue < 1.5 * ScaleFactor)
                                        {
                                            IsValid = false;
                                        }
                                    }

                                    else
                                    {
                                        ValidateEdge(!IsEdgeCxPlusInfinity, wallRef.BoxMax.X, BPMesh.BoxMax.X, "EdgeCxPlus-BasePlate", true, ref IsValid);
                                    }

                                    if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                                    {
                                        if (BPMesh.BoxMin.X < 0)
                                        {
                                            IsValid = false;
                                        }
                                    }
                                    else
                                    {
                                        ValidateEdge(!IsEdgeCxMinusInfinity, wallRef.BoxMin.X, BPMesh.BoxMin.X, "EdgeCxMinus-BasePlate", false, ref IsValid);
                                    }

                                    ValidateEdge(!IsEdgeCyPlusInfinity, wallRef.BoxMax.Y, BPMesh.BoxMax.Y, "EdgeCyPlus-BasePlate", true, ref IsValid);

                                    // The Y-minus boundary is the origin. The plate's min Y is
                                    // rounded to 4 decimals first, so a residue such as
                                    // -0.00000001 compares as 0.
                                    double BfY_S = 0;
                                    ValidateEdge(!IsEdgeCyMinusInfinity, BfY_S, Math.Round(BPMesh.BoxMin.Y, 4), "EdgeCyMinus-BasePlate", false, ref IsValid);

                                }
                                else if (fixtureLocation == 3)
                                {
                                    // Location 3 works in the Y–Z plane, so the Cx edges are
                                    // checked along Y and the Cy edges along Z.
                                    if (BPMesh.BoxSize.Y > _valuesTo3D.SelectedMasonryUnitSize.Width)
                                    {
                                        IsValid = false;
                                    }

                                    ValidateEdge(!IsEdgeCxPlusInfinity, wallRef.BoxMax.Y, BPMesh.BoxMax.Y, "EdgeCxPlus-BasePlate", true, ref IsValid);

                                    double BfY_S = 0;
                                    ValidateEdge(!IsEdgeCxMinusInfinity, BfY_S, Math.Round(BPMesh.BoxMin.Y, 4), "EdgeCxMinus-BasePlate", false, ref IsValid);

                                    ValidateEdge(!IsEdgeCyPlusInfinity, wallRef.BoxMax.Z, BPMesh.BoxMax.Z, "EdgeCyPlus-BasePlate", true, ref IsValid);
                                    ValidateEdge(!IsEdgeCyMinusInfinity, wallRef.BoxMin.Z - GetBedJointVerticalOffset(), BPMesh.BoxMin.Z, "EdgeCyMinus-BasePlate", false, ref IsValid);

                                }
                            }

                        }
                        // Raised whenever this case is reached, and reports valid when any
                        // precondition above was missing.
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "SINGLE_ANCHOR_NO_BP":
                        // NoBP is tested first, so TempAnchorPointsList.Count is only read when
                        // there is no base plate. This case only sets global warning flags and
                        // raises no alert.
                        if (NoBP && TempAnchorPointsList.Count == 1)
                        {
                            Globals.Default.IsAnchoronBasePlateforWarning = true;
                            Globals.Default.IsStrength_SingleAnchor_NoBP_forWarning = true;
                        }
                        else
                        {
                            // Only the strength flag is cleared, and IsAnchoronBasePlateforWarning
                            // keeps whatever value it had before.
                            Globals.Default.IsStrength_SingleAnchor_NoBP_forWarning = false;
                        }
                        break;
                    case "SHORTTERM":
                        // This case and the similar ones below copy one business-object value into
                        // a local field. IsValid is never changed in them, so their alert always
                        // reports valid.
                        shortTerm = MasonryCMUWall.Instance._CMUWallBusinessObject.ShortTerm;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "LONGTERM":
                        longTerm = MasonryCMUWall.Instance._CMUWallBusinessObject.LongTerm;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "EdgeCXMinus":
                        _edgeCxMinus = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXM;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "EdgeCXPlus":
                        _edgeCxPlus = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXP;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "EdgeCYMinus":
                        _edgeCyMinus = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYM;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "EdgeCYPlus":
                        _edgeCyPlus = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYP;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "GROUTSTRENGTH":
                        _groutStrength = MasonryCMUWall.Instance._CMUWallBusinessObject.GroutStrength;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "ROTATION":
                        _rotation = MasonryCMUWall.Instance._CMUWallBusinessObject.Rotation;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "MomentZAxis":
                        _mz = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMz;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "MomentYAxis":
                        _my = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMy;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "MomentXAxis":
                        _mx = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadMx;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "LOADREVERSALX":
                        _loadReversalX = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadReversalX;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "LOADREVERSALY":
                        _loadReversalY = MasonryCMUWall.Instance._CMUWallBusinessObject.LoadReversalY;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "SUSTAINEDLOADN":
                        _sustainedLoadN = MasonryCMUWall.Instance._CMUWallBusinessObject.SustainedLoadN;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "COVERBASE":
                        _coverBase = MasonryCMUWall.Instance._CMUWallBusinessObject.CoverBase;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "COVEREDGE":
                        _coverEdge = MasonryCMUWall.Instance._CMUWallBusinessObject.CoverEdge;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "BasePlateThickness":
                        _basePlateThickness = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureThickness;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    // Unrecognised keys change nothing and raise no alert.
                    default:
                        break;
                }
            }
            catch (devDept.EyeshotException EXCEP)
            {
                _ = applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function Validate() : ", EXCEP);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync("CMUWall - Error in function Validate(): ", ex);
            }
        }

        /// <summary>
        /// True only in fixture location 1 when Hmin exceeds BlockW. For example, Hmin 8 with
        /// BlockW 7.625 gives true, and the same values in location 2 give false.
        /// </summary>
        private bool ComputeIsRodEmbedmentInvalid()
        {
            return _valuesTo3D.SelectedFixtureLocation.Value == 1 && _valuesTo3D.Hmin > BlockW;
        }

        /// <summary>
        /// Ors together the reasons for highlighting an anchor. The &amp;&amp; short-circuit means
        /// the overlap test, and its cache lookup, only run when enableAttachmentOverlapCheck is
        /// set. The edge test on edgeCminState always runs.
        /// </summary>
        private bool ComputeShouldHighlightAnchor(AnchorPoint anchorPoint, double anchorDiameterForOverlap, int anchorFamilyIdForOverlap, bool enableAttachmentOverlapCheck, bool isRodEmbedmentInvalid, bool isAnchorTooCloseToHeadJoint, bool isAnchorEmbedmentInvalid, EdgeCminState edgeCminState)
        {
            bool isOverlappingAttachment = enableAttachmentOverlapCheck && IsAnchorOverlappingAttachment(anchorPoint, anchorDiameterForOverlap, anchorFamilyIdForOverlap);
            bool isInvalidEdgeCmin = edgeCminState.IsAnchorAtInvalidEdge(anchorPoint);
            return isOverlappingAttachment || isRodEmbedmentInvalid || isAnchorTooCloseToHeadJoint || isInvalidEdgeCmin || isAnchorEmbedmentInvalid;
        }

        /// <summary>
        /// Returns the cached result when the entry's version equals _profileGeometryVersion. The
        /// cache does not record the diameter or family arguments, so changing only those returns
        /// the older result until the version changes. A null anchor is never cached and evaluates
        /// to false.
        /// </summary>
        private bool IsAnchorOverlappingAttachment(AnchorPoint anchorPoint, double anchorDiameter, int anchorFamilyId)
        {
            if (anchorPoint != null && _anchorOverlapCache.TryGetValue(anchorPoint, out var cached) && cached.Item1 == _profileGeometryVersion)
            {
                return cached.Item2;
            }

            var isOverlapping = ComputeIsAnchorOverlappingAttachment(anchorPoint, anchorDiameter, anchorFamilyId);
            if (anchorPoint != null)
            {
                _anchorOverlapCache[anchorPoint] = (_profileGeometryVersion, isOverlapping);
            }
            return isOverlapping;
        }

        /// <summary>
        /// Returns false for a null anchor, a fixture type other than 2, a missing profile region
        /// or location, or an unknown location. Any exception is logged and also counted as no
        /// overlap.
        /// </summary>
        private bool ComputeIsAnchorOverlappingAttachment(AnchorPoint anchorPoint, double anchorDiameter, int anchorFamilyId)
        {
            try
            {
                if (anchorPoint == null)
                {
                    return false;
                }

                if (_valuesTo3D?.SelectedFixtureType?.Value != 2)
                {
                    return false;
                }

                if (ProfileEntity?.ProfileRegion == null)
                {
                    return false;
                }

                if (_valuesTo3D?.SelectedFixtureLocation == null)
                {
                    return false;
                }

                PointXY anchor2DPoint;

                int fixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;

                // Projects the anchor into the attachment's 2D plane with the same axis pairs as
                // PLATE-2-BM. Location 1 uses (X,Z), location 2 uses (X,Y) and location 3 uses
                // (Y,Z).
                switch (fixtureLocation)
                {
                    case 1:
                        anchor2DPoint = new PointXY(anchorPoint.X, anchorPoint.Z);
                        break;

                    case 2:
                        anchor2DPoint = new PointXY(anchorPoint.X, anchorPoint.Y);
                        break;

                    case 3:
                        anchor2DPoint = new PointXY(anchorPoint.Y, anchorPoint.Z);
                        break;

                    default:
                        return false;
                }

                var planeOfTheAttachment = ProfileEntity.ProfileRegion.Plane;
                var attachmentLabel =
                    MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedAttachmentType?.EngName ?? "ATTACHMENT";

                // Halves the diameter for the region radius, so a WasherOD of 1.0 gives a radius
                // of 0.5. The region also uses fixture thickness, anchor family, location and
                // BlockW.
                var anchorRegion = Utilities.CreateMasonryAnchorRegion(
                    anchor2DPoint,
                    anchorDiameter / 2.0,
                    _valuesTo3D.FixtureThickness,
                    anchorFamilyId,
                    attachmentLabel,
                    _valuesTo3D.SelectedFixtureLocation.Value,
                    BlockW);

                if (anchorRegion == null)
                    return false;

                // The anchor overlaps when its region intersects the profile region. Both regions
                // are in the 2D coordinates chosen above.
                return Utilities.DoRegionIntersect(ProfileEntity.ProfileRegion, anchorRegion);


            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync("CMUWall - Error in IsAnchorOverlappingAttachment()", ex);
                return false;
            }
        }

        /// <summary>
        /// Axis-aligned test of the anchor's square footprint (centre ± radius) against the ledger
        /// bounding box. Returns false for a null anchor or mesh, fixture type other than 3, or a
        /// non-positive diameter.
        /// </summary>
        private bool IsAnchorIntersectingLedger(AnchorPoint anchor, Mesh ledgerMesh, double anchorDiameter, int ledgerOrientationValue)
        {
            if (anchor == null || ledgerMesh == null) return false;
            if (_valuesTo3D?.SelectedFixtureType?.Value != 3) return false;
            if (anchorDiameter <= 0) return false;

            var ledgerMinCorner = ledgerMesh.BoxMin;
            var ledgerMaxCorner = ledgerMesh.BoxMax;

            double anchorXCoord = anchor.X;
            double anchorYCoord = anchor.Y;
            double anchorZCoord = anchor.Z;
            double anchorRadius = anchorDiameter / 2.0;

            // The Z band thickness is 0.5 when ToCurrentDesignUnit is 1, otherwise 0.5 × 25.4 =
            // 12.7.
            double lengthConversionFactor = (Globals.Default.ToCurrentDesignUnit == 1) ? 1.0 : 25.4;
            double anchorOffset = 0.5 * lengthConversionFactor;

            // The strict comparisons count touching as intersecting. With ledger X 0..4, an anchor
            // at X 4.25 with radius 0.25 reaches exactly 4 and is not rejected.
            if (anchorXCoord + anchorRadius < ledgerMinCorner.X || anchorXCoord - anchorRadius > ledgerMaxCorner.X)
            {
                return false;
            }

            if (anchorYCoord + anchorRadius < ledgerMinCorner.Y || anchorYCoord - anchorRadius > ledgerMaxCorner.Y)
            {
                return false;
            }

            // In Z only a thin band at one face counts. Orientation 1 uses the top band [maxZ −
            // offset, maxZ], and any other orientation uses the bottom band [minZ, minZ + offset].
            // For example, with ledger Z 0..10 and offset 0.5, the top band is 9.5..10. An anchor
            // at Z 9.0 with radius 0.25 reaches 9.25 < 9.5, so it does not intersect.
            bool isOrientationOne = ledgerOrientationValue == 1;
            double rangeMinZ = isOrientationOne ? ledgerMaxCorner.Z - anchorOffset : ledgerMinCorner.Z;
            double rangeMaxZ = isOrientationOne ? ledgerMaxCorner.Z : ledgerMinCorner.Z + anchorOffset;

            if (anchorZCoord + anchorRadius < rangeMinZ || anchorZCoord - anchorRadius > rangeMaxZ)
            {
                return false;
            }

            return true;
        }
    }
}

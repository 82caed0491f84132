/*
 * Builds the 3D meshes for anchor hardware (anchor rod, slotted anchor, nut, washer and a dome cap
 * with its cylindrical base) in the CMU wall layout view. Each method reads sizes from fields
 * shared across the partial class, plus the selections in _valuesTo3D and the chosen anchor. It
 * extrudes a 2D profile along Z, then rotates and translates the result according to the selected
 * fixture location (1, 2 or 3). Several methods also write shared fields (AnchorHeight,
 * AnchorThickness, Anchor, Nut, Washer, WasherOD), so a call can change what later calls read.
 * Errors are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using devDept;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    // The masonry design method is held as its design method id.
    using MasonryDesignMethod = System.Int32;
    public partial class CMUWall_Layout
    {
        #region AnchorBlockMeshes

        /// <summary>
        /// Circualr anchor mesh
        /// </summary>
        /// <param name="AnchorPoint"></param>
        /// <returns></returns>
        public Mesh GetCircualrAnchorMesh(Point3D AnchorPoint, Point3D anchorPoint = null)
        {
            // This is returned from the catch path as well. It is null if the failure came before
            // the extrusion; otherwise it holds the mesh in whatever position it had reached.
            Mesh anchorMesh = null;
            try
            {
                // Uses the selected nominal embedment when one is set, otherwise one unit scaled
                // by ScaleFactor. For example, ScaleFactor 2 with no selection gives hEff 2.
                double hEff = _valuesTo3D.SelectedHnom != null ? _valuesTo3D.SelectedHnom.Value : (1 * ScaleFactor);

                // If SelectedAnchor is null, the ?. yields a null int?, and the explicit cast
                // throws InvalidOperationException. The catch below logs it.
                int anchorFamilyId = (int)MasonryCMUWall.Instance
                    ._CMUWallBusinessObject.SelectedAnchor?.AnchorFamilyID;

                // Rod length is the embedment plus base plate top, nut and washer, plus an extra
                // when NoBP is false: BPThickness for fixture type 2, otherwise 0.5 * ScaleFactor.
                // Example: hEff 3, BasePlateTop 0, nut 0.5, washer 0.1, type 2 and BPThickness
                // 0.25 give 3.85.
                AnchorHeight = hEff + BasePlateTop + NutHeight + WasherThickness + (NoBP == false ? ((_valuesTo3D.SelectedFixtureType.Value == 2) ? BPThickness : 0.5 * ScaleFactor) : 0);
                AnchorThickness = AnchorHeight;
                // Starts from the shared AnchorDiameter. For the family ids listed below it is
                // replaced by the first AnchorDiameterInsert entry, but only when the size and its
                // property list are present and non-empty.
                double AnchorDim = AnchorDiameter;

                if (anchorFamilyId == 69 || anchorFamilyId == 33 || anchorFamilyId == 29 || anchorFamilyId == 6 || anchorFamilyId == 34 || anchorFamilyId == 10 || anchorFamilyId == 12 || anchorFamilyId == 44 || anchorFamilyId == 68)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize != null)
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                            AnchorDim = (double)MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                }
                // The circle is also kept in the shared Anchor field, and the extrusion by
                // -AnchorHeight makes the rod run from z = 0 down to z = -AnchorHeight before it
                // is placed.
                Anchor = new Circle(Plane.XY, AnchorDim / 2);
                anchorMesh = new Region(new[] { Anchor }, Plane.XY).ExtrudeAsMesh(-1 * (AnchorHeight), deviation, Mesh.natureType.Smooth);

                // Half the block width is added to Y at locations 2 and 3. For example, BlockW 8
                // puts the rod 4 units along Y from AnchorPoint.
                double edgeDistance = BlockW / 2;
                // Any fixture location other than 1, 2 or 3 leaves the rod at the origin,
                // unrotated.
                switch (_valuesTo3D.SelectedFixtureLocation.Value)
                {
                    case 1:
                        {
                            // A +90° turn about X maps the -Z extrusion onto +Y, so the rod runs
                            // from its translated start toward +Y.
                            anchorMesh.Rotate(Math.PI / 2, Vector3D.AxisX);
                            if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                            {
                                // The start is pulled back in Y by base plate top, nut and washer,
                                // and by BPThickness as well when fixture type is not 1. Example:
                                // 0 + 0.5 + 0.1 gives -0.6 for type 1, and adding BPThickness 0.25
                                // gives -0.85 otherwise.
                                anchorMesh.Translate(AnchorPoint.X, -((_valuesTo3D.SelectedFixtureType.Value == 1) ? BasePlateTop + NutHeight + WasherThickness : BPThickness + NutHeight + WasherThickness + BasePlateTop), AnchorPoint.Z);

                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                            {
                                anchorMesh.Translate(AnchorPoint.X, -((_valuesTo3D.SelectedFixtureType.Value == 1) ? BasePlateTop + NutHeight + WasherThickness : BPThickness + NutHeight + WasherThickness + BasePlateTop), AnchorPoint.Z);
                            }
                            else if (_valuesTo3D.SelectedFixtureType.Value == 3)
                            {
                                // Fixture type 3 is reached here only when the masonry structure
                                // is not 2 or 3. It uses 0.5 * ScaleFactor in place of
                                // BPThickness.
                                anchorMesh.Translate(AnchorPoint.X, -(BasePlateTop + NutHeight + WasherThickness + 0.5 * ScaleFactor), AnchorPoint.Z);
                            }
                            else
                            {
                                anchorMesh.Translate(AnchorPoint.X, -((_valuesTo3D.SelectedFixtureType.Value == 1) ? BasePlateTop + NutHeight + WasherThickness : BPThickness + NutHeight + WasherThickness + BasePlateTop), AnchorPoint.Z);
                            }
                            break;
                        }
                    case 2:
                        {
                            // The rod hangs down from this Z, which is the wall box top plus nut,
                            // washer and a 0.2 * ScaleFactor allowance, with BPThickness added
                            // unless fixture type is 1. wallRef must be non-null here.
                            double top = wallRef.BoxMax.Z + NutHeight + WasherThickness + 0.2 * ScaleFactor + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness);
                            anchorMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);

                            break;
                        }
                    case 3:
                        {
                            // A +90° turn about Y maps the -Z extrusion onto -X, so the rod
                            // reaches back into the wall from x.
                            anchorMesh.Rotate(Math.PI / 2, Vector3D.AxisY);
                            // Falls back to wallLength for the wall face when wallRef is null,
                            // then adds BPThickness unless fixture type is 1.
                            double x = (wallRef != null) ? wallRef.BoxMax.X + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness) : wallLength + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness);
                            anchorMesh.Translate(x + NutHeight + WasherThickness + 0.2 * ScaleFactor, AnchorPoint.Y + edgeDistance, AnchorPoint.Z);
                            break;
                        }
                }

                double? _tempNutFamilyId = WarningsandRemarksforReport.GetNutFamilyId(MasonryCMUWall.Instance._CMUWallBusinessObject);

                // Marking the mesh not selectable keeps viewport picking from hitting the anchor
                // hardware.
                anchorMesh.Selectable = false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function GetCircualrAnchorMesh(): ", ex);
            }
            return anchorMesh;
        }


        /// <summary>
        /// Slotted anchor mesh
        /// </summary>
        /// <param name="AnchorPoint"></param>
        /// <param name="SlotDirection"></param>
        /// <returns></returns>
        public Mesh GetSlottedAnchorMesh(Point3D AnchorPoint, Plane SlotDirection)
        {
            try
            {
                // Clamps the stand-off to the constant limit. For example, a distance of 2 with a
                // limit of 1.5 uses 1.5.
                double standOff = (StandOffDistance <= Constants.StandOffValue()) ? StandOffDistance : Constants.StandOffValue();
                // The length is stand-off plus base plate, embedment and base plate top. It
                // overwrites the shared AnchorHeight that GetCircualrAnchorMesh also sets.
                AnchorHeight = standOff + BPThickness + AnchorEmbedmentDepth + BasePlateTop;
                double AnchorDim = AnchorDiameter;

                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null)
                {
                    // Swaps in the insert diameter for seven family ids. Here the SelectedAnchor
                    // null check comes first, so a missing anchor keeps AnchorDiameter.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 6 ||
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 33 ||
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 29 ||
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 34 ||
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 10 ||
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 12 ||
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 44)
                    {
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize != null)
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                                AnchorDim = (double)MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;

                    }
                }
                // The incoming SlotDirection is replaced here. Location 1 draws the slot on
                // Plane.YX, whose in-plane axes are swapped relative to Plane.XY, and every other
                // location uses Plane.XY.
                SlotDirection = Plane.XY;
                if (_valuesTo3D.SelectedFixtureLocation.Value == 1)
                {
                    SlotDirection = Plane.YX;
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 3)
                {
                    SlotDirection = Plane.XY;
                }

                // Both slot dimensions come from AnchorDim. For example, AnchorDim 0.5 passes 0.5
                // and 0.25.
                CompositeCurve slot = CompositeCurve.CreateSlot(SlotDirection, AnchorDim, AnchorDim / 2);
                Mesh anchorMesh = new Region(new[] { slot }, SlotDirection).ExtrudeAsMesh(-1 * (AnchorHeight), deviation, Mesh.natureType.Smooth);

                double edgeDistance = BlockW / 2;

                switch (_valuesTo3D.SelectedFixtureLocation.Value)
                {
                    case 1:
                        {
                            anchorMesh.Rotate(Math.PI / 2, Vector3D.AxisX);
                            // Every masonry-structure branch uses the same Y offset: AnchorHeight
                            // less nut, washer and 0.2 * ScaleFactor. Example: 4 - (0.5 + 0.1 +
                            // 0.2) = 3.2 with ScaleFactor 1.
                            if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                            {
                                anchorMesh.Translate(AnchorPoint.X, AnchorHeight - (NutHeight + WasherThickness + 0.2 * ScaleFactor), AnchorPoint.Z);
                            }
                            else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                            {
                                anchorMesh.Translate(AnchorPoint.X, AnchorHeight - (NutHeight + WasherThickness + 0.2 * ScaleFactor), AnchorPoint.Z);
                            }
                            else
                            {
                                anchorMesh.Translate(AnchorPoint.X, AnchorHeight - (NutHeight + WasherThickness + 0.2 * ScaleFactor), AnchorPoint.Z);
                            }
                            break;
                        }
                    case 2:
                        {
                            // Unlike the round rod, this top always includes BPThickness, whatever
                            // the fixture type.
                            double top = wallRef.BoxMax.Z + NutHeight + WasherThickness + BPThickness + 0.2 * ScaleFactor;

                            // A structure value outside 1 to 3 leaves the slot unmoved at location
                            // 2.
                            switch (_valuesTo3D.SelectedMasonryStructure.Value)
                            {
                                case 1:
                                    anchorMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                    break;
                                case 2:
                                    anchorMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                    break;
                                case 3:
                                    anchorMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                    break;
                            }
                            break;
                        }
                    case 3:
                        {
                            anchorMesh.Rotate(Math.PI / 2, Vector3D.AxisY);
                            // Here BPThickness is always added to the wall face, with wallLength
                            // as the fallback when wallRef is null.
                            double x = (wallRef != null) ? wallRef.BoxMax.X + BPThickness : wallLength + BPThickness;
                            anchorMesh.Translate(x + NutHeight + WasherThickness + 0.2 * ScaleFactor, AnchorPoint.Y + edgeDistance, AnchorPoint.Z);
                            break;
                        }
                }

                anchorMesh.Selectable = false;
                return anchorMesh;
            }
            catch (EyeshotException ex)
            {
                // Clearing is3DRendered marks the render as failed for the rest of the view, and
                // null is returned.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetSlottedAnchorMesh() : ", ex);
                return null;
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in GetSlottedAnchorMesh(): ", ex);
                return null;
            }
        }

        /// <summary>
        /// Nut mesh
        /// </summary>
        /// <param name="AnchorPoint"></param>
        /// <returns></returns>
        public Mesh GetNutMesh(Point3D AnchorPoint)
        {
            // Local copies let the family and washer rules below shrink the nut without changing
            // the shared NutHeight and WidthAcrossCorners.
            double _tempNutThickness = NutHeight;
            double hexagonWidthAcrossCorners = WidthAcrossCorners;
            Mesh NutMesh = null;
            try
            {
                bool nutHRD = false;

                MasonryDesignMethod selectMasonryDesignMethod = Globals.Default.SelectedDesignMethod.Value;

                // nutHRD is passed as the third argument of Region.CreateHexagon for these three
                // family ids. SelectedAnchor is dereferenced without a null check, so a missing
                // anchor ends in the catch and a null return.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 42 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 24 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 28)
                {
                    nutHRD = true;
                }
                // When there is a nut but no washer, the hexagon is shrunk by 1.5. For example,
                // 0.75 across corners becomes 0.5.
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                {
                    hexagonWidthAcrossCorners = WidthAcrossCorners / 1.5;
                }
                // For these families the nut thickness is a fixed 0.1, not scaled by ScaleFactor.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                {
                    _tempNutThickness = 0.1;
                }
                // A zero thickness or width skips the nut entirely, and null is returned.
                if (_tempNutThickness > 0 && hexagonWidthAcrossCorners > 0)
                {
                    // The hexagon is also stored in the shared Nut field. The extruded profile is
                    // the first curve of a 0.0001 offset of its outline, extruded toward +Z.
                    Nut = Region.CreateHexagon(Plane.XY, hexagonWidthAcrossCorners / 2, nutHRD);
                    NutMesh = new Region(new[] { Nut.Offset(0.0001, 0.0001)[0] }, Plane.XY).ExtrudeAsMesh(_tempNutThickness, deviation, Mesh.natureType.Smooth);

                    double edgeDistance = BlockW / 2;
                    switch (_valuesTo3D.SelectedFixtureLocation.Value)
                    {
                        case 1:
                            {
                                // A +90° turn about X maps +Z onto -Y, so the nut extends toward
                                // -Y from its placed Y. For fixture type 1 that is from 0 to
                                // -NutHeight.
                                NutMesh.Rotate(Math.PI / 2, Vector3D.AxisX);

                                if (_valuesTo3D.SelectedFixtureType.Value != 3)
                                {
                                    // The nut starts at y = 0 for fixture type 1 and at
                                    // -BPThickness for other types except 3.
                                    NutMesh.Translate(AnchorPoint.X, (_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : -BPThickness, AnchorPoint.Z);
                                }
                                else
                                {
                                    //HCC Hex value changed to 0.5 * ScaleFactor from 0.1
                                    double top = 0.5 * ScaleFactor;
                                    NutMesh.Translate(AnchorPoint.X, -top, AnchorPoint.Z);
                                }

                                break;
                            }
                        case 2:
                            {
                                // The nut sits on the wall box top, raised by BPThickness unless
                                // fixture type is 1. wallRef must be non-null here.
                                double top = wallRef.BoxMax.Z + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness);

                                switch (_valuesTo3D.SelectedMasonryStructure.Value)
                                {
                                    case 1:
                                        NutMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                        break;
                                    case 2:
                                        NutMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                        break;
                                    case 3:
                                        NutMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                        break;
                                }
                                break;
                            }
                        case 3:
                            {
                                // A +90° turn about Y maps +Z onto +X, so the nut extends outward
                                // from the wall face at x.
                                NutMesh.Rotate(Math.PI / 2, Vector3D.AxisY);
                                double x = (wallRef != null) ? wallRef.BoxMax.X + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness) : wallLength + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness);
                                NutMesh.Translate(x, AnchorPoint.Y + edgeDistance, AnchorPoint.Z);
                                break;
                            }
                    }
                    NutMesh.Selectable = false;

                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetNutMesh() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function GetNutMesh(): ", ex);
            }
            return NutMesh;
        }

        /// <summary>
        /// Washer mesh
        /// </summary>
        /// <param name="AnchorPoint"></param>
        /// <returns></returns>
        public Mesh GetWasherMesh(Point3D AnchorPoint)
        {
            double _tempWasherThickness = WasherThickness;
            Mesh WasherMesh = null;
            try
            {
                // With a nut but no washer, a washer half the nut height is drawn; for example,
                // NutHeight 0.5 gives 0.25. The shared WasherOD is overwritten with
                // WidthAcrossCorners, so later calls see that value.
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    _tempWasherThickness = NutHeight / 2f;
                    WasherOD = WidthAcrossCorners;
                }

                // A zero thickness or diameter leaves the washer unbuilt, and null is returned.
                if (_tempWasherThickness > 0 && WasherOD > 0)
                {
                    // The circle is kept in the shared Washer field, and the extrusion goes toward
                    // +Z before placement.
                    Washer = new Circle(Plane.XY, WasherOD / 2);
                    WasherMesh = new Region(new[] { Washer }, Plane.XY).ExtrudeAsMesh(_tempWasherThickness, deviation, Mesh.natureType.Smooth);

                    double edgeDistance = BlockW / 2;
                    switch (_valuesTo3D.SelectedFixtureLocation.Value)
                    {
                        case 1:
                            {
                                // It is placed with the same rotation and offsets as GetNutMesh at
                                // this location.
                                WasherMesh.Rotate(Math.PI / 2, Vector3D.AxisX);
                                double top = 0;
                                if (_valuesTo3D.SelectedFixtureType.Value != 3)
                                {
                                    WasherMesh.Translate(AnchorPoint.X, (_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : -BPThickness, AnchorPoint.Z);
                                }
                                else
                                {
                                    //HCC Hex value changed to 0.5 * ScaleFactor from 0.1
                                    top = 0.5 * ScaleFactor;
                                    WasherMesh.Translate(AnchorPoint.X, -top, AnchorPoint.Z);
                                }
                                break;
                            }
                        case 2:
                            {
                                    // The Z offset matches GetNutMesh: the wall box top plus
                                    // BPThickness unless fixture type is 1.
                                    double top = wallRef.BoxMax.Z + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness);

                                    switch (_valuesTo3D.SelectedMasonryStructure.Value)
                                    {
                                        case 1:
                                            WasherMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                            break;
                                        case 2:
                                            WasherMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                            break;
                                        case 3:
                                            WasherMesh.Translate(AnchorPoint.X, AnchorPoint.Y + edgeDistance, top);
                                            break;
                                    }
                                break;
                            }
                        case 3:
                            {
                                WasherMesh.Rotate(Math.PI / 2, Vector3D.AxisY);
                                // The wall face is found the same way as for the nut, with
                                // wallLength used when wallRef is null.
                                double x = (wallRef != null) ? wallRef.BoxMax.X + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness) : wallLength + ((_valuesTo3D.SelectedFixtureType.Value == 1) ? 0 : BPThickness);

                                WasherMesh.Translate(x, AnchorPoint.Y + edgeDistance, AnchorPoint.Z);
                                break;
                            }
                    }
                    WasherMesh.Selectable = false;

                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetWasherMesh() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Masonry - Error in function GetWasherMesh(): ", ex);
            }
            return WasherMesh;
        }


        /// <summary>
        /// Dome and pan head mesh
        /// </summary>
        /// <param name="AnchorPoint"></param>
        /// <returns></returns>
        public List<Entity> GetDomeAndPanHeadMesh(Point3D AnchorPoint)
        {
            try
            {
                double _tempWasherThickness = WasherThickness;
                List<Entity> DomeMesh = new List<Entity>();
                Surface Ellipsoid = null;
                // This applies the same no-washer rule as GetWasherMesh, including the overwrite
                // of the shared WasherOD.
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    _tempWasherThickness = NutHeight / 2f;
                    WasherOD = WidthAcrossCorners;
                }
                if (_tempWasherThickness > 0 && WasherOD > 0)
                {
                    // The radii are half WasherOD in X and Y and the thickness less 0.1 in Z. For
                    // example, WasherOD 1 and thickness 0.25 give 0.5, 0.5 and 0.15.
                    Ellipsoid = Surface.CreateEllipsoid(WasherOD / 2, WasherOD / 2, _tempWasherThickness - 0.1);
                    // The surface is tagged with the "anchors" line type name.
                    Ellipsoid.LineTypeName = "anchors";
                    DomeMesh.Add(Ellipsoid);
                    // Only AnchorPoint X and Y are used, with no fixture-location rotation. The
                    // lift of thickness less 0.1 puts the ellipsoid centre level with the top of
                    // the cylinder from GetCircualrDomeAnchorMesh, so its upper half caps that
                    // cylinder.
                    foreach (var item in DomeMesh)
                    {
                        item.Translate(AnchorPoint.X, AnchorPoint.Y, _tempWasherThickness - 0.1);
                    }
                }
                else
                {
                    // The caller gets null, not an empty list, when no washer size is available.
                    DomeMesh = null;
                }

                return DomeMesh;
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetDomeAndPanHeadMesh() : ", ex);
                return null;
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in function GetDomeAndPanHeadMesh() : ", ex);
                return null;
            }
        }


        /// <summary>
        /// On Circualr Dome  anchor mesh
        /// </summary>
        /// <param name="AnchorPoint"></param>
        /// <returns></returns>
        public Mesh GetCircualrDomeAnchorMesh(Point3D AnchorPoint)
        {
            Mesh anchorMesh = null;
            try
            {
                double _tempWasherThickness = WasherThickness;
                // This repeats the no-washer rule, so WasherOD may be overwritten here too.
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    _tempWasherThickness = NutHeight / 2f;
                    WasherOD = WidthAcrossCorners;
                }
                if (_tempWasherThickness > 0 && WasherOD > 0)
                {
                    Anchor = new Circle(Plane.XY, WasherOD / 2);
                    // The cylinder rises from z = 0 to the washer thickness less 0.1. Example:
                    // thickness 0.25 gives height 0.15. It is also stored in the shared Anchor
                    // field.
                    anchorMesh = new Region(new[] { Anchor }, Plane.XY).ExtrudeAsMesh(_tempWasherThickness - 0.1, deviation, Mesh.natureType.Smooth);
                    // The cylinder is moved to AnchorPoint X and Y only; the Z placement and
                    // fixture location are not applied.
                    anchorMesh.Translate(AnchorPoint.X, AnchorPoint.Y, 0);
                }
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetCircualrDomeAnchorMesh() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in function GetCircualrDomeAnchorMesh() : ", ex);
            }
            return anchorMesh;
        }


        #endregion
    }
}

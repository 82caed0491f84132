/*
 * Builds the Eyeshot meshes for the anchor hardware on a rectangular slab's base plate: the anchor
 * rod and its head, hex nuts, washers, stand-off nut and washer pairs with and without clamp,
 * slotted nut and washer, and the stand-off grout pad. Each method extrudes a flat profile
 * (circle, hexagon or polygon) into a mesh, then translates it to the anchor's X/Y and to a Z
 * offset. That offset depends on the selected anchor family, the nut family and whether the anchor
 * point lies over the base-plate mesh. The methods read shared fields of the partial class
 * (NutHeight, WasherThickness, WidthAcrossCorners, BPThickness, BasePlateTop, StandOffDistance,
 * ScaleFactor, BPMesh, NoBP), and several write shared fields too (AnchorHeight, WasherOD, Anchor,
 * Nut, Washer), so call order affects later results. Failures are caught and logged instead of
 * thrown, so a caller gets null, or a mesh that was built but not yet moved.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Collections;
using P = devDept.Geometry;
using devDept.Eyeshot.Graphics;
using devDept.Eyeshot.Targa;
using devDept;
using CAV = devDept.Eyeshot.Control.CameraAnglesChangedEventHandler;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using devDept.Eyeshot.Entities.PdfUtils;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging.Interfaces;
using UnitsNet.Units;
using UnitsNet;
using devDept.Eyeshot;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    public partial class CBP_Layout : UserControl
    {
        public Mesh GetCircualrAnchorMesh(Point3D AnchorPoint, AnchorPoint anchorPoint = null)
        {
            Mesh AnchorGeometry = null;
            try
            {
                // Takes the smaller of StandOffDistance and the cap from
                // Constants.StandOffValue(). For example, a distance of 0.05 with a cap of 0.03
                // gives 0.03.
                var standOffDistnace = StandOffDistance <= Constants.StandOffValue() ? StandOffDistance : Constants.StandOffValue();
                // With no SelectedHnom, one unit times ScaleFactor is used in its place.
                var hnomValue = Instance._valuesTo3D.SelectedHnom != null ? Instance._valuesTo3D.SelectedHnom.Value : 1 * ScaleFactor;
                // If SelectedAnchor is null, the null-conditional gives a null int? and the (int)
                // cast throws InvalidOperationException. The catch below logs it and the method
                // returns null.
                var anchorId = (int)RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorFamilyID;
                // Writes the shared AnchorHeight field, which GetAnchorHead also writes, so the
                // latest call wins. The rod length sums stand-off, plate thickness, hnom and
                // BasePlateTop, e.g. 0.02 + 0.03 + 0.1 + 0.01 = 0.16.
                AnchorHeight = standOffDistnace + BPThickness + hnomValue + BasePlateTop;
                double anchorDiameter = AnchorDiameter;
                // For these family IDs only, the diameter comes from AnchorDiameterInsert of the
                // first mechanical-anchor size entry, when that list exists and is not empty.
                // Otherwise AnchorDiameter is kept.
                if (anchorId == 69 ||
                anchorId == 33 ||
                anchorId == 29 ||
                anchorId == 6 ||
                anchorId == 34 ||
                anchorId == 10 ||
                anchorId == 12 || anchorId == 44 ||
                anchorId == 68)
                {
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                        anchorDiameter = (double)RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                }
                // The circle is centred on the origin in the XY plane and kept in the shared
                // Anchor field. Extruding by -AnchorHeight makes the rod run from Z=0 down to
                // Z=-AnchorHeight, so each translation below sets where the rod's top ends up.
                Anchor = new Circle(Plane.XY, anchorDiameter / 2);
                AnchorGeometry = new Region(Anchor)
                    .ExtrudeAsMesh(-AnchorHeight, 0.0001, Mesh.natureType.BodyColor);
                // The nut family chosen here selects the Z lift applied in the switch below.
                var nutFamilyId = WarningsandRemarksforReport
                   .GetNutFamilyId(RectangularSlab.Instance._rectangularSlabBusinessObject);
                // Marked not selectable so picking in the viewport passes through the rod.
                AnchorGeometry.Selectable = false;

                switch (nutFamilyId)
                {
                    // The rod top sits at NutHeight minus WasherThickness, e.g. 0.015 - 0.005 =
                    // 0.01.
                    case (int)NutsFamilyEnum.NutAndWasher:
                        AnchorGeometry
                            .Translate(AnchorPoint.X, AnchorPoint.Y, NutHeight - WasherThickness);
                        break;
                    case (int)NutsFamilyEnum.NutAndSlotted:
                        // Families 9, 56 and 26 share the nut-and-washer offset. Every other
                        // family in this nut family rises above BasePlateTop by the nut and washer
                        // heights.
                        if (anchorId == 9 ||
                            anchorId == 56 ||
                            anchorId == 26)
                            AnchorGeometry.Translate(AnchorPoint.X, AnchorPoint.Y, NutHeight - WasherThickness);
                        else
                            AnchorGeometry.Translate(AnchorPoint.X, AnchorPoint.Y, BasePlateTop + NutHeight + WasherThickness);
                        break;
                    // Both nut families fall through to the same placement, leaving the rod top at
                    // Z=0.
                    case (int)NutsFamilyEnum.SingleNutingVersion:
                    case (int)NutsFamilyEnum.WithoutNut:
                        AnchorGeometry.Translate(AnchorPoint.X, AnchorPoint.Y, 0);
                        break;
                    case (int)NutsFamilyEnum.SingleNutingUsingClamp:
                        // For families 60 and 65 the hex height becomes 0.1 × ScaleFactor. The rod
                        // top then drops to -(hexHeight - 0.03 × ScaleFactor); with ScaleFactor 1
                        // that is -(0.1 - 0.03) = -0.07.
                        var hexHeight = NutHeight;
                        if (anchorId == 60 || anchorId == 65)
                            hexHeight = ScaleFactor * 0.1;
                        AnchorGeometry.Translate(AnchorPoint.X, AnchorPoint.Y, -(hexHeight - (ScaleFactor * 0.03)));
                        break;
                    default:
                        // Embedded anchors and family 65 get only a tiny lift. For the rest, a
                        // probe point 0.2 × ScaleFactor below Z=0 tests whether the anchor lies
                        // inside BPMesh. A null BPMesh or a set NoBP sends the rod to the
                        // off-plate branch.
                        if (Globals.Default.IsEmbeddedAnchor || anchorId == 65)
                        {
                            AnchorGeometry.Translate(AnchorPoint.X, AnchorPoint.Y, 0.001 * ScaleFactor);
                        }
                        else if (BPMesh != null && BPMesh.IsPointInside(new Point3D(AnchorPoint.X, AnchorPoint.Y, 0.2 * -(ScaleFactor))) && !NoBP)
                        {
                            AnchorGeometry.Translate(AnchorPoint.X, AnchorPoint.Y, BasePlateTop + NutHeight + WasherThickness);
                        }
                        else
                        {
                            AnchorGeometry
                            .Translate(AnchorPoint.X, AnchorPoint.Y, NutHeight + WasherThickness);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // After logging, the method returns what was built so far. That is null if the
                // failure came before extrusion, or an unplaced mesh if it came after.
                applicationLogger.ErrorAsync("CBP - Error in function GetCircualrAnchorMesh(): ", ex);
            }
            return AnchorGeometry;
        }
        /// <summary>
        /// Builds a shorter cylinder for the anchor head. Its length and lift depend on which of
        /// two family groups the anchor belongs to.
        /// </summary>
        public Mesh GetAnchorHead(Point3D AnchorPoint, AnchorPoint anchorPoint = null)
        {
            Mesh AnchorGeometry = null;
            try
            {
                var standOffDistnace = StandOffDistance <= Constants.StandOffValue() ? StandOffDistance : Constants.StandOffValue();
                double hnomValue;

                if (Instance._valuesTo3D.SelectedHnom != null)
                    hnomValue = Instance._valuesTo3D.SelectedHnom.Value;
                else
                    hnomValue = 1 * ScaleFactor;
                var anchorId = (int)RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorFamilyID;
                double anchorDiameter = AnchorDiameter;
                // For families outside both groups below, hexHeight stays 0 and AnchorHeight keeps
                // whatever value an earlier call left in the shared field.
                double hexHeight = 0;

                // In the first group, length and lift are both nut + washer + BasePlateTop. In the
                // second group, the length also adds plate thickness and stand-off, and the lift
                // adds 0.002 × ScaleFactor above nut + washer + BasePlateTop.
                if (anchorId == 69 ||
                anchorId == 33 ||
                anchorId == 29)
                {
                    AnchorHeight = NutHeight + WasherThickness + BasePlateTop;
                    hexHeight = NutHeight + WasherThickness + BasePlateTop;
                }
                else if (anchorId == 6 ||
                    anchorId == 34 ||
                    anchorId == 10 ||
                    anchorId == 12 ||
                    anchorId == 44 ||
                    anchorId == 68)
                {
                    AnchorHeight = NutHeight + WasherThickness + BPThickness + standOffDistnace + BasePlateTop;
                    hexHeight = NutHeight + WasherThickness + BasePlateTop + 0.002 * ScaleFactor;
                }
                // Unlike GetCircualrAnchorMesh, the insert-diameter override here applies to every
                // family whenever the size list has an entry.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                {
                    anchorDiameter = (double)RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                }
                var Anchorhead = new Circle(Plane.XY, anchorDiameter / 2);

                AnchorGeometry = new Region(Anchorhead)
                    .ExtrudeAsMesh(-AnchorHeight, 0.0001, Mesh.natureType.BodyColor);

                // Over the plate, the head's top is lifted to hexHeight. Off the plate, or when
                // NoBP is set, it sits at NutHeight + WasherThickness regardless of family.
                if (BPMesh != null && BPMesh.IsPointInside(new Point3D(AnchorPoint.X, AnchorPoint.Y, 0.2 * -(ScaleFactor))) && !NoBP)
                {
                    AnchorGeometry.Translate(AnchorPoint.X, AnchorPoint.Y, hexHeight);
                }
                else
                {
                    AnchorGeometry
                        .Translate(AnchorPoint.X, AnchorPoint.Y, NutHeight + WasherThickness);
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetAnchorHead() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetAnchorHead(): ", ex);
            }
            return AnchorGeometry;
        }

        /// <summary>
        /// Builds a hex nut resting on the plate top, or one plate thickness lower when the anchor
        /// is off the plate.
        /// </summary>
        public Mesh GetNutMesh(Point3D AnchorPoint)
        {
            double thickness = NutHeight;
            double corners = WidthAcrossCorners;
            Mesh AnchorGeometry = null;
            try
            {
                bool nutsUnit = false;
                var _isImperial = Globals.Default.SelectedDesignMethod.Value;
                // Only families 42, 24 and 28 pass true as the third argument of CreateHexagon.
                // Other nut builders in this class pass it for 42 alone.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 42 ||
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 24 ||
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 28)
                    nutsUnit = true;
                // When a nut exists but no washer, the width across corners is divided by 1.5,
                // e.g. 0.03 becomes 0.02.
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                {
                    corners = WidthAcrossCorners / 1.5;
                }

                // Families 60 and 65 use a fixed thickness of 0.1, not multiplied by ScaleFactor.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 60 ||
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                    thickness = 0.1;



                // A zero or negative thickness or width means no mesh, and the method returns
                // null.
                if (thickness > 0 && corners > 0)
                {
                    // CreateHexagon takes corners / 2 as its size. The profile is stored in the
                    // shared Nut field.
                    Nut = Region.CreateHexagon(Plane.XY, corners / 2, nutsUnit);

                    // The hexagon is offset outward by 0.0001 and only the first resulting region
                    // is extruded, upward from Z=0 by the thickness.
                    AnchorGeometry = new Region(Nut.Offset(0.0001, 0.0001)[0])
               .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.BodyColor);


                    // The same probe as the rod decides placement. Over the plate the nut starts
                    // at Z=0; otherwise its base drops by BPThickness.
                    if (BPMesh != null && BPMesh.IsPointInside(new Point3D(AnchorPoint.X, AnchorPoint.Y, 0.2 * -(ScaleFactor))) && !NoBP)
                    {
                        AnchorGeometry
                            .Translate(AnchorPoint.X, AnchorPoint.Y, 0);
                    }
                    else
                    {
                        AnchorGeometry
                            .Translate(AnchorPoint.X, AnchorPoint.Y, -BPThickness);
                    }


                    AnchorGeometry.Selectable = false;


                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetNutMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetNutMesh(): ", ex);
            }
            return AnchorGeometry;

        }

        /// <summary>
        /// Builds a round washer placed the same way as GetNutMesh places the nut.
        /// </summary>
        public Mesh GetWasherMesh(Point3D AnchorPoint)
        {
            double thickness = WasherThickness;
            Mesh AnchorGeometry = null;

            try
            {
                // With a nut but no washer, a washer half the nut height is drawn. This overwrites
                // the shared WasherOD with WidthAcrossCorners, which later washer calls then read.
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    thickness = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }
                if (thickness > 0 && WasherOD > 0)
                {
                    Washer = new Circle(Plane.XY, WasherOD / 2);
                    // Uses the Plastic nature type, not BodyColor, which sets it apart from the
                    // nuts.
                    AnchorGeometry = new Region(Washer)
                        .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.Plastic);


                    // Over the plate the washer starts at Z=0; otherwise it is moved down by
                    // BPThickness.
                    if (BPMesh != null && BPMesh.IsPointInside(new Point3D(AnchorPoint.X, AnchorPoint.Y, 0.2 * -(ScaleFactor))) && !NoBP)
                    {
                        AnchorGeometry
                            .Translate(AnchorPoint.X, AnchorPoint.Y, 0);
                    }
                    else
                    {
                        AnchorGeometry
                            .Translate(AnchorPoint.X, AnchorPoint.Y, -BPThickness);
                    }

                    AnchorGeometry.Selectable = false;
                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetWasherMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetWasherMesh(): ", ex);
            }
            return AnchorGeometry;

        }

        /// <summary>
        /// Builds a nut hanging directly under the base plate, for a stand-off without clamp.
        /// </summary>
        public Mesh GetStandOffWithoutClampNutMesh(Point3D AnchorPoint)
        {
            double corners = WidthAcrossCorners;
            Mesh AnchorGeometry = null;
            try
            {
                bool nutsUnit = false;
                var _isImperial = Globals.Default.SelectedDesignMethod.Value;
                // Only family 42 passes true to CreateHexagon here.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 42)
                    nutsUnit = true;
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                {
                    corners = WidthAcrossCorners / 1.5;
                }
                var thickness = 0.0;
                // Families 60 and 65 use a fixed 0.1 thickness; all others use NutHeight.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                    thickness = 0.1;
                else
                    thickness = NutHeight;

                if (thickness > 0 && corners > 0)
                {
                    Nut = new Region();
                    Nut = Region.CreateHexagon(Plane.XY, corners / 2, nutsUnit);

                    AnchorGeometry = new Region(Nut.Offset(0.0001, 0.0001)[0])
               .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.BodyColor);


                    // The nut's top face lands on the plate underside. With BPThickness 0.02 and
                    // thickness 0.015 it spans Z = -0.035 to -0.02.
                    AnchorGeometry
                        .Translate(AnchorPoint.X, AnchorPoint.Y, -(BPThickness + thickness));


                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetStandOffWithoutClampNutMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetStandOffWithoutClampNutMesh(): ", ex);
            }
            return AnchorGeometry;
        }
        /// <summary>
        /// Builds a washer under the plate for the no-clamp stand-off, sized by the same no-washer
        /// rule as GetWasherMesh.
        /// </summary>
        public Mesh GetStandOffWithoutClampWasherMesh(Point3D AnchorPoint)
        {
            Mesh AnchorGeometry = null;
            try
            {
                double thickness = WasherThickness;
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    thickness = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }
                if (thickness > 0 && WasherOD > 0)
                {
                    Washer = new Circle(Plane.XY, WasherOD / 2);
                    AnchorGeometry = new Region(Washer)
                        .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.Plastic);


                    // The washer's top face touches the plate underside, spanning -(BPThickness +
                    // thickness) to -BPThickness.
                    AnchorGeometry
                        .Translate(AnchorPoint.X, AnchorPoint.Y, -(BPThickness + thickness));


                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetStandOffWithoutClampWasherMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetStandOffWithoutClampWasherMesh(): ", ex);
            }
            return AnchorGeometry;

        }
        /// <summary>
        /// Builds the clamp nut at the bottom of the stand-off gap. The stand-off is capped as in
        /// the rod builder.
        /// </summary>
        public Mesh GetStandOffWithClampNutMesh(Point3D AnchorPoint)
        {
            Mesh AnchorGeometry = null;
            try
            {
                var standOffDistnace = StandOffDistance <= Constants.StandOffValue() ? StandOffDistance : Constants.StandOffValue();
                var thickness = NutHeight;
                var corners = WidthAcrossCorners;
                bool nutsUnit = false;
                var _isImperial = Globals.Default.SelectedDesignMethod.Value;
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 42)
                    nutsUnit = true;
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                {
                    corners = WidthAcrossCorners / 1.5;
                }
                // Families 60 and 65 again override the thickness with an unscaled 0.1.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                    thickness = 0.1;
                if (thickness > 0 && corners > 0)
                {
                    Nut = new Region();
                    Nut = Region.CreateHexagon(Plane.XY, corners / 2, nutsUnit);

                    AnchorGeometry = new Region(Nut.Offset(0.0001, 0.0001)[0])
               .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.BodyColor);


                    // The nut's base sits at -(BPThickness + standoff) and rises by thickness. For
                    // example, 0.02 + 0.03 puts the base at -0.05 and, with a 0.015 nut, the top
                    // at -0.035.
                    AnchorGeometry
                        .Translate(AnchorPoint.X, AnchorPoint.Y, -(BPThickness + standOffDistnace));
                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetStandOffWithClampNutMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetStandOffWithClampNutMesh(): ", ex);
            }
            return AnchorGeometry;

        }
        /// <summary>
        /// Builds the clamp washer at the same base height as the clamp nut.
        /// </summary>
        public Mesh GetStandOffWithClampWasherMesh(Point3D AnchorPoint)
        {
            Mesh AnchorGeometry = null;
            try
            {
                var standOffDistnace = StandOffDistance <= Constants.StandOffValue() ? StandOffDistance : Constants.StandOffValue();
                double thickness = WasherThickness;
                // The no-washer fallback again rewrites WasherOD for later callers.
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    thickness = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }
                if (thickness > 0 && WasherOD > 0)
                {
                    Washer = new Circle(Plane.XY, WasherOD / 2);
                    AnchorGeometry = new Region(Washer)
                        .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.Plastic);


                    // Its base shares the nut's Z, so the two solids start at the same level
                    // rather than stacking.
                    AnchorGeometry
                        .Translate(AnchorPoint.X, AnchorPoint.Y, -(BPThickness + standOffDistnace));


                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetStandOffWithClampWasherMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetStandOffWithClampWasherMesh(): ", ex);
            }
            return AnchorGeometry;

        }
        /// <summary>
        /// Builds the slotted nut resting on BasePlateTop. The profile is kept in the shared
        /// SlottedNutAnchor field.
        /// </summary>
        public Mesh GetSlottedNutMesh(Point3D AnchorPoint)
        {
            Mesh AnchorGeometry = null;
            try
            {
                var nutsUnit = false;
                var thickness = NutHeight;
                var corners = WidthAcrossCorners;
                var _isImperial = Globals.Default.SelectedDesignMethod.Value;
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 42)
                    nutsUnit = true;
                // Uses the same width shrink and 60/65 thickness override as the other nut
                // builders.
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                {
                    corners = WidthAcrossCorners / 1.5;
                }
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 65)
                    thickness = 0.1;
                if (thickness > 0 && corners > 0)
                {
                    SlottedNutAnchor = new Region();
                    SlottedNutAnchor = Region.CreateHexagon(Plane.XY, corners / 2, nutsUnit);

                    AnchorGeometry = new Region(SlottedNutAnchor.Offset(0.0001, 0.0001)[0])
               .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.BodyColor);


                    // There is no over-plate test here; the nut's base is always at BasePlateTop.
                    AnchorGeometry
                        .Translate(AnchorPoint.X, AnchorPoint.Y, BasePlateTop);


                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetSlottedNutMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetSlottedNutMesh(): ", ex);
            }
            return AnchorGeometry;

        }
        /// <summary>
        /// Builds the slotted washer with BodyColor, unlike the Plastic washers above, and keeps
        /// its circle in SlottedWasher.
        /// </summary>
        public Mesh GetSlottedWasherMesh(Point3D AnchorPoint)
        {
            Mesh AnchorGeometry = null;
            try
            {
                double thickness = WasherThickness;
                if (NutHeight > 0 && WasherThickness == 0)
                {
                    thickness = NutHeight / 2;
                    WasherOD = WidthAcrossCorners;
                }
                if (thickness > 0 && WasherOD > 0)
                {
                    SlottedWasher = new Circle(Plane.XY, WasherOD / 2);
                    AnchorGeometry = new Region(SlottedWasher)
                        .ExtrudeAsMesh(thickness, 0.0001, Mesh.natureType.BodyColor);


                    // Its base is also at BasePlateTop, so it shares its starting level with the
                    // slotted nut.
                    AnchorGeometry
                        .Translate(AnchorPoint.X, AnchorPoint.Y, BasePlateTop);


                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetSlottedWasherMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetSlottedWasherMesh(): ", ex);
            }
            return AnchorGeometry;

        }
        /// <summary>
        /// Builds the grout pad filling the stand-off gap, shaped like the base-plate outline.
        /// </summary>
        public Mesh GetStandOffGrountPadMesh(List<Point3D> BasePlatePointsList)
        {
            Mesh AnchorGeometry = null;
            try
            {
                // A null or empty outline list skips all work and returns null.
                if (BasePlatePointsList != null && BasePlatePointsList.Count > 0)
                {
                    // The pad's height is the stand-off distance, capped by
                    // Constants.StandOffValue().
                    double standOffDistance = StandOffDistance <= Constants.StandOffValue() ? StandOffDistance : Constants.StandOffValue();

                    // GetPoint3DList turns the plate points into a LinearPath, which becomes the
                    // AnchorPlateRegion profile.
                    AnchorPlateRegion apRegion = new AnchorPlateRegion(new LinearPath(GetPoint3DList(BasePlatePointsList)));
                    // The outline is offset by 0.0001 and only the first region is extruded upward
                    // by the stand-off height. It uses zero tolerance and the ShinyPlastic nature
                    // type.
                    AnchorGeometry = new Region(apRegion.Offset(0.0001, 0.0001)[0])
                    .ExtrudeAsMesh(standOffDistance, 0, devDept.Eyeshot.Entities.Mesh.natureType.ShinyPlastic);
                }
                return AnchorGeometry;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetStandOffGrountPadMesh() : ", (Exception)ex);
            }
            catch (Exception ex)
            {
                // Only a general exception clears is3DRendered; an EyeshotException is logged but
                // leaves the flag as it was.
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function GetStandOffGrountPadMesh() : ", ex);
            }
            return AnchorGeometry;

        }

    }
}

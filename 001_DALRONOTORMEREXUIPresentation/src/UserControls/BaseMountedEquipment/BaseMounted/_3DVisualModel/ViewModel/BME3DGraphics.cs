/*
 * Holds the state for a 3D preview of base-mounted equipment drawn with the Eyeshot library. That
 * state covers dimensions, meshes, point lists, colors, the extents of the base material, base
 * plate and anchors, and the applied forces, moments and centroid. Validate is the one routine
 * here: callers pass it a component key. For the geometric keys it compares stored extents or
 * meshes and keeps the shared Globals.Default.ErrorList3D of error keys current. For the other
 * keys it copies one value from the BaseMounted business-logic singleton into a private field.
 * Every handled key ends with TriggerValidationAlert, and some also post
 * Globals.Default.ValidationPropertiesUI through the Messenger. The extent fields must be filled
 * before "PLATE-2-BM" is validated, because the comparison reads whatever they hold at the time.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Shared.Enums;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    using BaseMountedLogic = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    public partial class BME3DGraphics
    {
        /// <summary>
        /// Used only by the catch block in Validate, so it must be assigned before Validate can
        /// fail.
        /// </summary>
        IApplicationLogger applicationLogger;
        #region Class variables

        #region Variables for BME preview generation with VPLp2 file and Synchronization with LBP 2.0 file
        /// <summary>
        /// When true, the "PLATE-2-BM" check skips all four edge comparisons: no error keys are
        /// added or removed, and the result is reported as valid.
        /// </summary>
        bool NoBasePlate;
        /// <summary>
        /// This field, selectedType and the fields below it down to _coverEdge are filled by
        /// Validate's value cases from the business object. Each keeps the value from the last call
        /// for its key and stays at its default until that key is validated.
        /// </summary>
        double _strength;
        double _buildingLength;
        double _buildingWidth;
        double _meanRoofHeight;
        double _equipmentElevation;
        BaseMaterialType selectedType;
        int _baseplatestrength;
        double _equipmentHeight;
        double _equipmentLength;
        double _equipmentWidth;
        double _equipmentDiameter;
        double _cGz;
        double _coverBase;
        double _coverEdge;
        #endregion
        Region Nut;
        Circle Washer;

        LinearDim XMinus_Anchor2Anchor_Dim;
        LinearDim YPlus_Anchor2Anchor_Dim;

        /// <summary>
        /// Read by the "PLATE-2-BM" check: each plus-side edge compares the BM max against the BP
        /// max, and each minus-side edge compares the BM min against the BP min, using &lt; in both
        /// cases.
        /// </summary>
        public double BMXmax, BMYmax, BMXmin, BMYmin;
        public double BPXmax, BPYmax, BPXmin, BPYmin;
        public double AnchorXMax, AnchorXMin, AnchorYMax, AnchorYMin;
        public double XMaxDistance, YMaxDistance;

        /// <summary>
        /// Second set of bounds for the same four edges. They take part in the "PLATE-2-BM" check
        /// only while IsHouseKeepingPadChecked is true, and a failure on them raises the same edge
        /// key as the BM bounds.
        /// </summary>
        public double LBMXmax, LBMYmax, LBMXmin, LBMYmin;
        public bool IsAnchorSpacingChanged;
        bool IsCustomAnchorLayout, IsCustomStandardAnchorLayout;
        bool IsCustomStandardBP;
        bool IsCircularCustomStandardBP;
        bool IsEccentricityShiftNeeded;
        bool IsCustomBP, IsCircularBP;
        bool ExecAxisForceMoment;
        int OvalAnchorCount;
        LinearDim SelectedDim;
        public double StandOffDistance;
        public bool NoAnchorOnXPlus, NoAnchorOnYPlus, NoAnchorOnXMinus, NoAnchorOnYMinus;
        Line CyMinusDimensionConnector, CyPlusDimensionConnector, CxMinusDimensionConnector, CxPlusDimensionConnector;
        LinearDim CentroidEccentricityHorizontalDim, CentroidEccentricityVerticalDim;
        LinearDim CentroidEccentricityZAxisVerticalDim;

        /// <summary>
        /// Starts at 0, so ScaleFactor reads as 1 until a positive value is assigned.
        /// </summary>
        private double _ScaleFactor;
        public Design CurrentViewPort
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 0, so LinearDimensionFactor reads as 1 until a positive value is assigned.
        /// </summary>
        double _LinearDimensionFactor;
        Text XPlusText, YPlusText, ZPlusText;

        bool Is3DRendered;
        #endregion

        #region Properties
        public bool IsNewBMELoading { get; set; }
        public double BaseMaterialThickness { get; set; }

        public int NumberOfSides { get; set; }
        public double BasePlateLength { get; set; }

        public double BasePlateWidth { get; set; }
        public double BasePlateRadius { get; set; }
        public double BasePlateThickness { get; set; }
        public double AnchorDiameter { get; set; }
        public double AnchorEmbedmentDepth { get; set; }
        public double AnchorHeight { get; set; }
        public double AnchorPatternRadius { get; set; }
        // Equipment variables
        public double RectangularEquipmentWidth { get; set; }
        public double RectangularEquipmentLength { get; set; }
        public double RectangularEquipmentHeight { get; set; }
        public double CylinderEquipmentRadius { get; set; }
        public double CylinderEquipmentHeight { get; set; }
        public double EquipmentHeight { get; set; }


        public double ZMaxDistance { get; set; }
        public double CGSphereRadius { get; set; }
        public List<devDept.Geometry.Point3D> BasePlatePoints { get; set; }
        public Mesh MeshBasePlateShape { get; set; }
        //Custom Define the Shape of the BasePlate
        public BasePlateShape CurrentBasePlateShape { get; set; }
        public EquipmentShape CurrentEquipmentShape { get; set; }
        public double BPThicknessDisplayValue { get; set; }
        public double BMThicknessDisplayValue { get; set; }
        public double PadThicknessDisplayValue { get; set; }

        //Anchor Output Data
        public int AnchorCount { get; set; }

        // Nut and Washer variables
        public double NutHeight { get; set; }
        public double WidthAcrossFlats { get; set; }

        public double WasherOD { get; set; }
        public double WasherThickness { get; set; }

        // House keeping pad
        public double WidthAcrossCorners { get; set; }
        public double PadThickness { get; set; }
        //Slab Thickness
        public double SlabThickness { get; set; }
        public bool IsHouseKeepingPadChecked { get; set; }

        //Meshes to represent the base material (concrete or steel) 
        public List<Point3D> ConcreteBaseMaterialXDesc { get; set; } = null;
        public List<Point3D> ConcreteBaseMaterialYDesc { get; set; } = null;
        public List<Point3D> ConcreteBaseMaterialZDesc { get; set; } = null;

        public List<Point3D> LowerConcreteBaseMaterialXDesc { get; set; } = null;
        public List<Point3D> LowerConcreteBaseMaterialYDesc { get; set; } = null;
        public List<Point3D> LowerConcreteBaseMaterialZDesc { get; set; } = null;


        public List<Point3D> BasePlateXDesc { get; set; } = null;
        public List<Point3D> BasePlateYDesc { get; set; } = null;
        public List<Point3D> BasePlateZDesc { get; set; } = null;

        public List<Point3D> CylinderEquipmentXDesc { get; set; } = null;
        public List<Point3D> CylinderEquipmentYDesc { get; set; } = null;
        public List<Point3D> CylinderEquipmentZDesc { get; set; } = null;

        public List<Point3D> RectangularEquipmentXDesc { get; set; } = null;
        public List<Point3D> RectangularEquipmentYDesc { get; set; } = null;
        public List<Point3D> RectangularEquipmentZDesc { get; set; } = null;

        public Mesh MeshConcreteBaseMaterial { get; set; }
        public Mesh MeshHouseKeepingPad { get; set; }
        public Mesh MeshLowerConcreteBaseMaterial { get; set; }
        public Mesh MeshBasePlate { get; set; }
        public Mesh MeshRectangularEquipment { get; set; }
        public Mesh MeshCylinderEquipment { get; set; }
        public Mesh MeshCGSphere { get; set; }
        public Point3D CGSphereLocation { get; set; }
        public double ForceXAxis { get; set; }
        public double ForceYAxis { get; set; }
        public double ForceZAxis { get; set; }
        public double MomentZAxis { get; set; }
        public double MomentXAxis { get; set; }
        public double MomentYAxis { get; set; }
        public double CGx { get; set; }
        public double CGy { get; set; }
        public double CGz { get; set; }

        /// <summary>
        /// Builds a new Point3D on every read, so a caller that changes the returned point does not
        /// move the origin seen by other readers.
        /// </summary>
        public Point3D Origin { get { return new Point3D(0, 0, 0); } }

        #region Supporting Colors for Entities
        public System.Drawing.Color BlackColor { get { return System.Drawing.Color.Black; } }
        public System.Drawing.Color RedColor { get { return System.Drawing.Color.Red; } }
        public System.Drawing.Color GrayColor { get { return System.Drawing.Color.Gray; } }
        /// <summary>
        /// The three-argument FromArgb gives full opacity. EquipmentColor below sets alpha to 80 of
        /// 255, about 31 percent opaque, so geometry behind the equipment mesh shows through.
        /// </summary>
        public System.Drawing.Color YellowColor { get { return System.Drawing.Color.FromArgb(255, 173, 51); } }
        public System.Drawing.Color EquipmentColor { get { return System.Drawing.Color.FromArgb(80, 255, 165, 00); } }

        /// <summary>
        /// Alpha 100 of 255 makes the sphere about 39 percent opaque.
        /// </summary>
        public System.Drawing.Color SphereColor { get { return System.Drawing.Color.FromArgb(100, 255, 00, 00); } } //Transparent Red
        #endregion

        #region Anchor Pattern Creation
        public string SelectedAnchorPatternType { get; set; }
        public List<devDept.Geometry.Point3D> AnchorPatternPointList { get; set; }


        #region Custom BasePlate
        public double CustomCircularBPSize { get; set; }

        public double CircularBPSize { get; set; }
        #endregion

        /// <summary>
        /// The getter returns the stored value only when it is greater than zero; zero, negatives
        /// and NaN all read as 1. For example, setting 0.5 reads back 0.5, while setting -3 reads
        /// back 1 even though -3 stays in the backing field.
        /// </summary>
        public double ScaleFactor
        {
            get
            {
                if (_ScaleFactor > 0)
                {
                    return _ScaleFactor;
                }
                return 1;
            }
            set
            {
                _ScaleFactor = value;
            }
        }
        /// <summary>
        /// Same fallback as ScaleFactor: setting 2 reads back 2, while 0 or any negative value
        /// reads back 1.
        /// </summary>
        public double LinearDimensionFactor
        {
            get
            {
                if (_LinearDimensionFactor > 0)
                {
                    return _LinearDimensionFactor;
                }
                return 1;
            }
            set
            {
                _LinearDimensionFactor = value;
            }
        }
        #endregion

        #endregion

        #region Functions

        /// <summary>
        /// Selects work by the exact, case-sensitive key in Component. A key with no matching case
        /// does nothing: no alert, no message and no change to the error list. Any exception is
        /// logged and not rethrown, so the steps after the failing one in that case are skipped.
        /// For example, an error key may already be added while its alert is never triggered.
        /// </summary>
        void Validate(string Component)
        {
            try
            {
                // Only the "PLATE-2-BM" and "Centroid-2-Equipment" cases can set this to false;
                // every value-copy case reports true.
                bool IsValid = true;
                switch (Component)
                {
                    case "PLATE-2-BM":
                        //Validation for the Base Mount and Base Plate Dim
                        //Plate and BM comparison
                        if (!NoBasePlate)
                        {
                            // When an edge is flagged as infinite, its comparison is skipped and
                            // its key is removed, so an error raised before the edge became
                            // infinite does not stay in the list.
                            if (!IsEdgeCxPlusInfinity)
                            {
                                // Example: with BMXmax = 10 and BPXmax = 12, 10 < 12 adds
                                // "EdgeCxPlus-BasePlate". With BMXmax = 15, BPXmax = 12, the pad
                                // checked and LBMXmax = 11, the second test (11 < 12) raises the
                                // same key.
                                if (BMXmax < BPXmax || (IsHouseKeepingPadChecked && LBMXmax < BPXmax))
                                {
                                    // The Contains test keeps each key in the list at most once.
                                    // If the list is null, nothing is added, but IsValid still
                                    // becomes false.
                                    if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("EdgeCxPlus-BasePlate"))
                                        Globals.Default.ErrorList3D.Add("EdgeCxPlus-BasePlate");
                                    IsValid = false;
                                }
                                else
                                {
                                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCxPlus-BasePlate"))
                                        Globals.Default.ErrorList3D.Remove("EdgeCxPlus-BasePlate");
                                }
                            }
                            else
                            {
                                if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCxPlus-BasePlate"))
                                    Globals.Default.ErrorList3D.Remove("EdgeCxPlus-BasePlate");
                            }
                            if (!IsEdgeCxMinusInfinity)
                            {
                                // Same pattern with minimum values: the key is added when BMXmin <
                                // BPXmin, or when the pad is checked and LBMXmin < BPXmin.
                                if (BMXmin < BPXmin || (IsHouseKeepingPadChecked && LBMXmin < BPXmin))
                                {
                                    if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("EdgeCxMinus-BasePlate"))
                                        Globals.Default.ErrorList3D.Add("EdgeCxMinus-BasePlate");
                                    IsValid = false;
                                }
                                else
                                {
                                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCxMinus-BasePlate"))
                                        Globals.Default.ErrorList3D.Remove("EdgeCxMinus-BasePlate");
                                }
                            }
                            else
                            {
                                if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCxMinus-BasePlate"))
                                    Globals.Default.ErrorList3D.Remove("EdgeCxMinus-BasePlate");
                            }
                            // The Y edges repeat the X logic with their own keys,
                            // "EdgeCyPlus-BasePlate" and "EdgeCyMinus-BasePlate", and their own
                            // infinity flags.
                            if (!IsEdgeCyPlusInfinity)
                            {
                                if (BMYmax < BPYmax || (IsHouseKeepingPadChecked && LBMYmax < BPYmax))
                                {
                                    if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("EdgeCyPlus-BasePlate"))
                                        Globals.Default.ErrorList3D.Add("EdgeCyPlus-BasePlate");
                                    IsValid = false;
                                }
                                else
                                {
                                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCyPlus-BasePlate"))
                                        Globals.Default.ErrorList3D.Remove("EdgeCyPlus-BasePlate");
                                }
                            }
                            else
                            {
                                if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCyPlus-BasePlate"))
                                    Globals.Default.ErrorList3D.Remove("EdgeCyPlus-BasePlate");
                            }
                            if (!IsEdgeCyMinusInfinity)
                            {
                                if (BMYmin < BPYmin || (IsHouseKeepingPadChecked && LBMYmin < BPYmin))
                                {
                                    if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("EdgeCyMinus-BasePlate"))
                                        Globals.Default.ErrorList3D.Add("EdgeCyMinus-BasePlate");
                                    IsValid = false;
                                }
                                else
                                {
                                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCyMinus-BasePlate"))
                                        Globals.Default.ErrorList3D.Remove("EdgeCyMinus-BasePlate");
                                }
                            }
                            else
                            {
                                if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("EdgeCyMinus-BasePlate"))
                                    Globals.Default.ErrorList3D.Remove("EdgeCyMinus-BasePlate");
                            }
                        }
                        // Set even when NoBasePlate skips the checks, in which case it is true.
                        Globals.Default.IsPlateExtendsConcrete = IsValid;
                        // TriggerValidationAlert runs before
                        // Globals.Default.ValidationPropertiesUI is posted under the
                        // "BME_ValidationForUiComplete" token.
                        TriggerValidationAlert(Component, IsValid);
                        Messenger.Default.Send(Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                        break;
                    case "Centroid-2-Equipment":
                        //Validation for the Equipment Centroid location within the extents of the Rectangular or Cylinder
                        if (MeshCGSphere != null)
                        {
                            // All three coordinates come from the vertex with the largest X.
                            // OrderByDescending is a stable sort, so the three sorts pick the same
                            // vertex even when X values tie. For vertices (5,0,0) and (3,2,1), the
                            // point tested is (5,0,0). If the mesh has no vertices, FirstOrDefault
                            // yields null, the .X access throws, and the catch block logs the
                            // error.
                            var tempXPoint = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.X).FirstOrDefault().X;
                            var tempYPoint = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.X).FirstOrDefault().Y;
                            var tempZPoint = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.X).FirstOrDefault().Z;

                            // A rectangle is tested against the rectangular mesh; any other shape
                            // is tested against the cylinder mesh. When MeshCGSphere or the chosen
                            // mesh is null, IsCGxInsideEquipment keeps its earlier value.
                            if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                            {
                                IsCGxInsideEquipment = MeshRectangularEquipment.IsPointInside(new Point3D(tempXPoint, tempYPoint, tempZPoint));
                            }
                            else
                            {
                                if (MeshCylinderEquipment != null)
                                {
                                    IsCGxInsideEquipment = MeshCylinderEquipment.IsPointInside(new Point3D(tempXPoint, tempYPoint, tempZPoint));
                                }
                            }
                        }
                        // Adds or removes "CentroidEccentricityHorizontal" to match the flag, so
                        // the list reflects the latest check.
                        if (!IsCGxInsideEquipment)
                        {
                            IsValid = false;
                            if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("CentroidEccentricityHorizontal"))
                                Globals.Default.ErrorList3D.Add("CentroidEccentricityHorizontal");
                        }
                        else
                        {
                            if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("CentroidEccentricityHorizontal"))
                                Globals.Default.ErrorList3D.Remove("CentroidEccentricityHorizontal");
                        }


                        // This method does not assign IsCGyInsideEquipment, so whatever value it
                        // already holds decides whether "CentroidEccentricityVertical" is added or
                        // removed.
                        if (!IsCGyInsideEquipment)
                        {
                            IsValid = false;
                            if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("CentroidEccentricityVertical"))
                                Globals.Default.ErrorList3D.Add("CentroidEccentricityVertical");
                        }
                        else
                        {
                            if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("CentroidEccentricityVertical"))
                                Globals.Default.ErrorList3D.Remove("CentroidEccentricityVertical");
                        }
                        // The alert goes out before the UI message, following the same order as
                        // the plate check.
                        TriggerValidationAlert(Component, IsValid);
                        Messenger.Default.Send(Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                        break;
                    // The cases from here on copy one value from the singleton business object
                    // into the matching cached field and report valid. They do not touch
                    // ErrorList3D.
                    case "SHORTTERM":
                        _shortTerm = BaseMountedLogic.Instance._baseMountedBusinessObject.ShortTerm;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    case "LONGTERM":
                        _longTerm = BaseMountedLogic.Instance._baseMountedBusinessObject.LongTerm;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                    // Strength and material type are copied together, so the two cached fields
                    // stay in step.
                    case "STRENGTH":
                        _strength = BaseMountedLogic.Instance._baseMountedBusinessObject.BaseMaterialStrength;
                        selectedType = BaseMountedLogic.Instance._baseMountedBusinessObject.SelectedBaseMaterialType;
                        TriggerValidationAlert(Component, IsValid);
                        break;

                    // The building, roof-height, elevation, cover and load-term cases trigger the
                    // alert only; they post no UI message.
                    case "BUILDINGLENGTH":
                        _buildingLength = BaseMountedLogic.Instance._baseMountedBusinessObject.BuildingLength;
                        TriggerValidationAlert(Component, IsValid);
                        break;

                    case "BUILDINGWIDTH":
                        _buildingWidth = BaseMountedLogic.Instance._baseMountedBusinessObject.BuildingWidth;
                        TriggerValidationAlert(Component, IsValid);
                        break;

                    case "MEANROOFHEIGHT":
                        _meanRoofHeight = BaseMountedLogic.Instance._baseMountedBusinessObject.MeanRoofHeight;
                        TriggerValidationAlert(Component, IsValid);
                        break;

                    case "EQUIPMENTELEVATION":
                        _equipmentElevation = BaseMountedLogic.Instance._baseMountedBusinessObject.EquipmentElevation;
                        TriggerValidationAlert(Component, IsValid);
                        break;

                    // The four equipment-dimension cases also post the
                    // "BME_ValidationForUiComplete" message after the alert, as the geometric
                    // checks do.
                    case "EQUIPMENTHEIGHT":
                        _equipmentHeight = BaseMountedLogic.Instance._baseMountedBusinessObject.EquipmentHeight;
                        TriggerValidationAlert(Component, IsValid);
                        Messenger.Default.Send(Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                        break;

                    case "EQUIPMENTLENGTH":
                        _equipmentLength = BaseMountedLogic.Instance._baseMountedBusinessObject.EquipmentLength;
                        TriggerValidationAlert(Component, IsValid);
                        Messenger.Default.Send(Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                        break;

                    case "EQUIPMENTWIDTH":
                        _equipmentWidth = BaseMountedLogic.Instance._baseMountedBusinessObject.EquipmentWidth;
                        TriggerValidationAlert(Component, IsValid);
                        Messenger.Default.Send(Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                        break;

                    case "EQUIPMENTDIAMETER":
                        _equipmentDiameter = BaseMountedLogic.Instance._baseMountedBusinessObject.EquipmentDiameter;
                        TriggerValidationAlert(Component, IsValid);
                        Messenger.Default.Send(Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                        break;

                    case "COVERBASE":
                        _coverBase = BaseMountedLogic.Instance._baseMountedBusinessObject.CoverBase;
                        TriggerValidationAlert(Component, IsValid);
                        break;

                    case "COVEREDGE":
                        _coverEdge = BaseMountedLogic.Instance._baseMountedBusinessObject.CoverEdge;
                        TriggerValidationAlert(Component, IsValid);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Logs the failure asynchronously and lets Validate return normally, so callers
                // never see the exception.
                applicationLogger.ErrorAsync("BME - Error in function Validate(): ", ex);
            }
        }
        #endregion
    }
}

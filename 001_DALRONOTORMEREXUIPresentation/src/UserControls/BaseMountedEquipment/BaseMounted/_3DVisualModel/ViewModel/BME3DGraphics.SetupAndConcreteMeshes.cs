/*
 * Builds and validates the 3D view of a base-mounted equipment setup: it holds scaled drawing
 * defaults and edge settings, extrudes the concrete slab and pad into meshes, and routes
 * per-component validation results to the UI. The constructor scales the dimension, font and edge
 * defaults by ScaleFactor once and subscribes TriggerValidationForUI to the "BME_ValidationForUi"
 * message. DrawSlabConcreteMaterial and DrawPadConcreteMaterial follow the same path: recalculate
 * coordinates, gather outline lines, close them into a region and extrude it into a mesh kept in a
 * field, which is also the return value. TriggerValidationAlert maps a component key to one
 * validation call, blocks on its Task and sends the resulting message through
 * Utilities.SendWarningsAndErrorMessages. Most methods log exceptions instead of throwing them,
 * and some also clear Is3DRendered.
 */
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.UI;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using static DALRONO.TORMEREX.Shared.Globals;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        #region Temporary Member Variable
        /// <summary>
        /// Raw short-term and long-term values that the SHORTTERM and LONGTERM cases of
        /// TriggerValidationAlert pass to the temperature and limit validations; both start empty.
        /// </summary>
        private string _shortTerm = string.Empty;
        private string _longTerm = string.Empty;
        #endregion

        #region Properties
        public bool IsViewportLoadingFirstTime { get; set; } = true;

        #endregion

        #region Public Member Variables
        public List<Point3D> BaseMaterialPoints = new List<Point3D>();
        public List<Point3D> LowerBaseMaterialPoints = new List<Point3D>();
        /// <summary>
        /// Default lower slab size of 90 by 80; unlike the edge and dimension values, the
        /// constructor does not scale these by ScaleFactor.
        /// </summary>
        public double LowerSlabWidth { get; set; } = 90d;
        public double LowerSlabDepth { get; set; } = 80d;
        /// <summary>
        /// Unscaled base values that the constructor multiplies by ScaleFactor, e.g. ScaleFactor 2
        /// gives a font size of 3.0 and a correction factor of 0.274; the parameterless constructor
        /// leaves them at these values.
        /// </summary>
        public double DimensionFontSize = 1.5, DimensionCorrectionFactor = 0.137;
        public float LineThickness = 1.6f;
        #endregion

        #region Private Member Variables
        private List<AnchorPoint> TempAnchorPatternPointList = new List<AnchorPoint>();
        private List<AnchorPoint> CustomAnchorPatternPointList = new List<AnchorPoint>();
        private List<Point3D> BPPointsList = new List<Point3D>();
        private List<Point3D> CustomBPPoints = new List<Point3D>();

        private Plane BasePlane = Plane.YX;
        private Plane RotateBasePlane = Plane.XY;
        /// <summary>
        /// Multiplied by ScaleFactor in the constructor, so ScaleFactor 2 turns 3 into 6.
        /// </summary>
        public double EdgeLevy = 3d;
        /// <summary>
        /// Edge Distance equals to Infinity
        /// </summary>
        public bool IsEdgeCxPlusInfinity = true, IsEdgeCxMinusInfinity = true,
         IsEdgeCyPlusInfinity = true, IsEdgeCyMinusInfinity = true;
        /// <summary>
        /// Edge distances start at 4 and are scaled like the other defaults, e.g. 8 for ScaleFactor
        /// 2, while the infinity flags above all start true.
        /// </summary>
        public double EdgeCxMinusValue = 4d, EdgeCyMinusValue = 4d, EdgeCxPlusValue = 4d, EdgeCyPlusValue = 4d;
        private Point3D virtualPointXPlus = new Point3D(0d, 0d, 0d);
        private Point3D virtualPointXMinus = new Point3D(0d, 0d, 0d);
        private Point3D virtualPointYPlus = new Point3D(0d, 0d, 0d);
        private Point3D virtualPointYMinus = new Point3D(0d, 0d, 0d);
        private float DimensionlineThickness = 1.65f;
        private float arrowHeadSize = 0.8f;
        private Point3D CentroidEccentricity = new Point3D(0d, 0d, 0d);
        private Point3D CentroidCenter = new Point3D(0d, 0d, 0d);
        /// <summary>
        /// Both start true, and the Centroid-2-Equipment case overwrites them only when an
        /// equipment mesh exists; otherwise they keep their previous values and are not sent.
        /// </summary>
        private bool IsCGxInsideEquipment = true;
        private bool IsCGyInsideEquipment = true;
        #endregion

        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();  // Keep client side validation errors.
        #region Constructor
        //To remove the error in Designer
        public BME3DGraphics()
        {
        }

        /// <summary>
        /// Each instance starts from the field initializers, so the scaling below applies exactly
        /// once per construction; with ScaleFactor 1 every default stays as declared.
        /// </summary>
        public BME3DGraphics(devDept.Eyeshot.Control.Design CurrentViewPort, double ScaleFactor)
        {
            this.CurrentViewPort = CurrentViewPort;
            this.ScaleFactor = ScaleFactor;
            // Each product reads the field's current initializer value, so the multiplications
            // must run only here; repeating them would compound the scale.
            this.DimensionCorrectionFactor = ScaleFactor * DimensionCorrectionFactor;
            this.DimensionFontSize = ScaleFactor * DimensionFontSize;
            this.EdgeCxMinusValue *= ScaleFactor;
            this.EdgeCyMinusValue *= ScaleFactor;
            this.EdgeCxPlusValue *= ScaleFactor;
            this.EdgeCyPlusValue *= ScaleFactor;
            this.EdgeLevy *= ScaleFactor;
            // The handler for this message name is unregistered before TriggerValidationForUI is
            // registered with the completion name.
            Messenger.Default.Unregister("BME_ValidationForUi", "BME_ValidationForUiComplete");
            Messenger.Default.Register<PresentationProperties>("BME_ValidationForUi", TriggerValidationForUI, "BME_ValidationForUiComplete");
        }
        #endregion

        #region Public Methods

        public void LayoutZoomFit(int margin)
        {
            // ZoomFit frames the current entities, and Invalidate then makes the viewport repaint
            // with that framing.
            try
            {
                CurrentViewPort.ZoomFit(20);
                CurrentViewPort.Invalidate();
            }
            catch (Exception ex)
            {
                // A failed zoom marks the 3D view as not rendered and is logged rather than
                // rethrown to the caller.
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME- Error in  in LayoutZoomFit ", ex);
            }
        }

        /// <summary>
        /// Perfomrms the main  3D related calculations
        /// Calculates the co ordinates only for Base Metarial
        /// </summary>
        public Mesh DrawSlabConcreteMaterial()
        {
            try
            {
                // The base material coordinates are recalculated on every call, before the outline
                // lines are gathered.
                CalculateBaseMaterialCoOrdinates();
                var outerEdgeLine = new List<Line>();
                var curvesList = new List<ICurve>();

                outerEdgeLine.AddRange(GetRoughEdgeCoordinates());

                // A composite outline needs at least two lines; with zero or one, no new mesh is
                // built and the previous MeshHouseKeepingPad, which may be null, is returned
                // unchanged.
                if (outerEdgeLine.Count > 1)
                {
                    curvesList.Add(new CompositeCurve(outerEdgeLine));
                    // The closed outline becomes a planar region on XY, which is extruded by
                    // BaseMaterialThickness with a 0.005 tolerance; Selectable is set false so the
                    // slab cannot be picked in the viewport.
                    Region reg = new Region(curvesList, Plane.XY);
                    MeshHouseKeepingPad = reg.ExtrudeAsMesh(BaseMaterialThickness, 0.005, Mesh.natureType.SmoothPlasticWithWireframe);
                    MeshHouseKeepingPad.Selectable = false;
                }
            }
            catch (Exception ex)
            {
                // On failure the view is marked as not rendered, and the method falls through to
                // return whatever mesh the field already holds.
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME- Error in  in function DrawSlabConcreteMaterial", ex);
            }
            return MeshHouseKeepingPad;
        }


        public Mesh DrawPadConcreteMaterial()
        {

            try
            {
                //Calculate  the  Pad Material Co Ordinates
                CalculateLowerSlabCoOrdinates();

                // Mirrors DrawSlabConcreteMaterial but uses the lower slab coordinates,
                // PadThickness and the MeshLowerConcreteBaseMaterial field.
                var lineList = new List<Line>();

                var curvesList = new List<ICurve>();

                lineList.AddRange(GetRoughEdgeCoordinatesForPad());

                // With fewer than two outline lines, the earlier pad mesh or null is returned
                // without being rebuilt.
                if (lineList.Count > 1)
                {
                    curvesList.Add(new CompositeCurve(lineList));
                    Region reg = new Region(curvesList, Plane.XY);
                    MeshLowerConcreteBaseMaterial = reg.ExtrudeAsMesh(PadThickness, 0.005, Mesh.natureType.SmoothPlasticWithWireframe);
                    MeshLowerConcreteBaseMaterial.Selectable = false;
                }
                return MeshLowerConcreteBaseMaterial;
            }
            catch (Exception ex)
            {
                // Unlike the slab method, a failure here is only logged and leaves Is3DRendered
                // untouched.
                applicationLogger.ErrorAsync("BME- Error in function DrawPadConcreteMaterial", ex);
            }
            return MeshLowerConcreteBaseMaterial;
        }
        #endregion

        #region UI Events And Validations

        /// <summary>
        /// To Handle 3D Vaidations
        /// </summary>
        /// <param name="Component"></param>
        /// <param name="Flag"></param>
        private void TriggerValidationAlert(string Component, bool Flag)
        {
            try
            {
                
                // Keys that match no case do nothing. Each case creates its validation Task and
                // reads Result straight away, which blocks until it finishes; a faulted task
                // throws here and is caught by the handler below.
                switch (Component)
                {
                    case "PLATE-2-BM":
                        Task<RandomErrorMessage> validatePlateToMaterialIsExtendsConcrete =
                        RectangularSlabValidations.ValidatePlateToMaterial3DComponents(Flag);
                        // This case copies only Key and Value into the message and stores Flag in
                        // the global IsPlateExtendsConcrete before sending.
                        RandomErrorMessage validatePlateToMaterial3DComponents = new RandomErrorMessage(validatePlateToMaterialIsExtendsConcrete.Result.Key, validatePlateToMaterialIsExtendsConcrete.Result.Value);

                        DALRONO.TORMEREX.Shared.Globals.Default.IsPlateExtendsConcrete = Flag;


                        Utilities.SendWarningsAndErrorMessages(validatePlateToMaterial3DComponents);

                        break;
                    case "SHORTTERM":
                        // The temperature range check always runs, while the limit check below is
                        // skipped when the selected anchor's AnchorGroupId is 2.
                        Task<RandomErrorMessage> shrtTrmTemperatureRange = RectangularSlabValidations.ValidateTemperature(_shortTerm, "ShortTermTemperatureErrorMessage");
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(shrtTrmTemperatureRange.Result.Key, shrtTrmTemperatureRange.Result.Errorparamters, shrtTrmTemperatureRange.Result.Value));
                        if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId != 2)
                        {
                            Task<RandomErrorMessage> validateShortTermRange = CommonValidations.ValidateShortTerm(_shortTerm, null, "ShortTermLimitErrorMessage");
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateShortTermRange.Result.Key, validateShortTermRange.Result.Errorparamters, validateShortTermRange.Result.Value));
                        }

                        break;
                    case "LONGTERM":
                        // Same two-step pattern as SHORTTERM, applied to the long-term value with
                        // the long-term message keys.
                        Task<RandomErrorMessage> longTrmTemperatureRange = RectangularSlabValidations.ValidateTemperature(_longTerm, "LongTermTemperatureErrorMessage");
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(longTrmTemperatureRange.Result.Key, longTrmTemperatureRange.Result.Errorparamters, longTrmTemperatureRange.Result.Value));
                        if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId != 2)
                        {
                            Task<RandomErrorMessage> validateLongTermRange = CommonValidations.ValidateLongTerm(_longTerm, null, "LongTermLimitErrorMessage");
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateLongTermRange.Result.Key, validateLongTermRange.Result.Errorparamters, validateLongTermRange.Result.Value));
                        }

                        break;
                    case "STRENGTH":
                        Task<RandomErrorMessage> validateStrength = CommonValidations.ValidateStrength(_strength, selectedType);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateStrength.Result.Key, validateStrength.Result.Errorparamters, validateStrength.Result.Value));

                        break;
                    case "BUILDINGLENGTH":
                        Task<RandomErrorMessage> validateBuildingLength = BaseMountedValidations.ValidateBuildingLengthValue(_buildingLength);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateBuildingLength.Result.Key, validateBuildingLength.Result.Value));
                        break;
                    case "BUILDINGWIDTH":
                        Task<RandomErrorMessage> validateBuildingWidth = BaseMountedValidations.ValidateBuildingWidthValue(_buildingWidth);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateBuildingWidth.Result.Key, validateBuildingWidth.Result.Value));
                        break;
                    case "MEANROOFHEIGHT":
                        Task<RandomErrorMessage> validateMeanRoofValue = BaseMountedValidations.ValidateMeanRoofValue(_meanRoofHeight);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateMeanRoofValue.Result.Key, validateMeanRoofValue.Result.Value));

                        break;
                    case "EQUIPMENTELEVATION":
                        Task<RandomErrorMessage> validateEquipmentElevationValue = BaseMountedValidations.ValidateEquipmentElevationValue(_equipmentElevation);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateEquipmentElevationValue.Result.Key, validateEquipmentElevationValue.Result.Value));

                        break;
                    case "BASEPLATESTRENGTH":
                        // The second argument is true only when the selected plate shape's Value
                        // is 1.
                        Task<RandomErrorMessage> validateBasePlateStrength = RectangularSlabValidations.ValidateBasePlateStrength(_baseplatestrength, DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedPlateShape.Value == 1);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateBasePlateStrength.Result.Key, validateBasePlateStrength.Result.Value));
                        break;
                    case "EQUIPMENTHEIGHT":
                        Task<RandomErrorMessage> validateEquipmentHeightValue = BaseMountedValidations.ValidateEquipmentHeightValue(_equipmentHeight);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateEquipmentHeightValue.Result.Key, validateEquipmentHeightValue.Result.Value));

                        break;
                    case "EQUIPMENTLENGTH":
                        // Length, width and diameter each pass true as the second argument to
                        // their validators.
                        Task<RandomErrorMessage> validateEquipmentLengthValue = BaseMountedValidations.ValidateEquipmentLengthValue(_equipmentLength, true);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateEquipmentLengthValue.Result.Key, validateEquipmentLengthValue.Result.Value));
                        break;
                    case "EQUIPMENTWIDTH":
                        Task<RandomErrorMessage> validateEquipmentWidthValue = BaseMountedValidations.ValidateEquipmentWidthValue(_equipmentWidth, true);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateEquipmentWidthValue.Result.Key, validateEquipmentWidthValue.Result.Value));

                        break;
                    case "EQUIPMENTDIAMETER":
                        Task<RandomErrorMessage> validateEquipmentDiameterValue = BaseMountedValidations.ValidateEquipmentDiameterValue(_equipmentDiameter, true);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateEquipmentDiameterValue.Result.Key, validateEquipmentDiameterValue.Result.Value));

                        break;
                    case "COVERBASE":
                        Task<RandomErrorMessage> validateCoverBase = RectangularSlabValidations.ValidateCoverBase(_coverBase);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateCoverBase.Result.Key, validateCoverBase.Result.Value));
                        break;
                    case "COVEREDGE":
                        Task<RandomErrorMessage> validateCoverEdge = RectangularSlabValidations.ValidateCoverEdge(_coverEdge);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateCoverEdge.Result.Key, validateCoverEdge.Result.Value));
                        break;

                    case "Centroid-2-Equipment":
                        if (MeshCGSphere != null)
                        {
                            // The vertex with the largest X and the vertex with the largest Y give
                            // the sphere's outermost points in those directions, e.g. a sphere of
                            // radius 1 centred at (10, 5, 0) yields about (11, 5, 0) and (10, 6,
                            // 0). Each point is then tested against the equipment mesh.
                            var CGxValue = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.X).ToList().FirstOrDefault().X;
                            var CGxYValue = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.X).ToList().FirstOrDefault().Y;
                            var CGxZValue = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.X).ToList().FirstOrDefault().Z;

                            var CGyXValue = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.Y).ToList().FirstOrDefault().X;
                            var CGyYValue = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.Y).ToList().FirstOrDefault().Y;
                            var CGyZValue = MeshCGSphere.Vertices.ToList().OrderByDescending(t => t.Y).ToList().FirstOrDefault().Z;
                            // The rectangular mesh is used only for the Rectangle shape when it
                            // exists; every other case, including a Rectangle whose mesh is null,
                            // falls through to the cylinder mesh if that one exists.
                            if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                            {
                                IsCGxInsideEquipment = MeshRectangularEquipment.IsPointInside(
                                new Point3D(CGxValue, CGxYValue, CGxZValue));
                                IsCGyInsideEquipment = MeshRectangularEquipment.IsPointInside(
                                  new Point3D(CGyXValue, CGyYValue, CGyZValue));

                            }
                            else if (MeshCylinderEquipment != null)
                            {
                                IsCGxInsideEquipment = MeshCylinderEquipment.IsPointInside(
                                  new Point3D(CGxValue, CGxYValue, CGxZValue));
                                IsCGyInsideEquipment = MeshCylinderEquipment.IsPointInside(
                               new Point3D(CGyXValue, CGyYValue, CGyZValue));
                            }
                            // The centroid message is sent only when at least one equipment mesh
                            // exists, so it reflects the inside flags just computed or kept from
                            // an earlier call.
                            if (MeshRectangularEquipment != null || MeshCylinderEquipment != null)
                            {
                                Task<RandomErrorMessage> validateCentroidCGxDiameterValue = BaseMountedValidations.ValidateCentroidCGxDiameterValue(
                                  IsCGxInsideEquipment, IsCGyInsideEquipment, true);
                                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateCentroidCGxDiameterValue.Result.Key, validateCentroidCGxDiameterValue.Result.Value));
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures from any case, including blocking on a faulted validation task, are
                // logged and not rethrown.
                applicationLogger.ErrorAsync("BME - Error in function TriggerValidationAlert(): ", ex);
            }


        }

        #endregion
   
        /// <summary>
        /// Removes every entity and the active viewport's labels; this method has no catch, so any
        /// exception reaches the caller.
        /// </summary>
        public void ClearViewport()
        {
            CurrentViewPort.Entities.Clear();
            CurrentViewPort.ActiveViewport.Labels.Clear();
        }
    }
}

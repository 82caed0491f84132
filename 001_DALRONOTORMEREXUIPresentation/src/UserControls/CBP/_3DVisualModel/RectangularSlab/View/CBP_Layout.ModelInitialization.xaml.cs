/*
 * Prepares the Eyeshot 3D layout for the rectangular-slab CBP designer and keeps it in step with
 * later edits. For two design presets, Initilize3DModel runs each stored anchor and base-plate
 * point through uc.Conversion3D. It writes the results back to the working lists and to
 * Globals.Default.PlateAndAnchorData, then calls Initialize3DObjectForFirstUse and
 * DrawAxisEntities. The first-use method sets drawing sizes and limits scaled by
 * Globals.Default.ToCurrentDesignUnit, builds a CBPLayoutViewModel from Instance._valuesTo3D and
 * hands it to On_CBP_LayoutViewModel. The subsequent-use method repeats that scaling, packs the
 * one changed property into a CBP_LayoutOutput or draws a load arrow, and reapplies every
 * overlay's show/hide state.
 */
using DevExpress.Xpo.DB;
using DevExpress.XtraRichEdit.API.Native;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Collections;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Nurbs;
using devDept.Geometry;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using UnitsNet.Units;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using Hnom = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom;
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Initialize 3D Model -Eyeshot
        /// <summary>
        /// Initializes the three d model.
        /// </summary>
        private void Initilize3DModel(Boolean UnitSwitch)
        {
            // Both catch blocks log through applicationLogger and do not rethrow, so the caller
            // carries on with whatever list state was reached before the failure.
            try
            {
                // For any other preset the whole method does nothing: no point conversion, no
                // first-use initialization and no axis drawing.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBPAshcrafigltDesign || Globals.Default.SelectedDesignPreset == DesignPresets.CBPAnchorStrengthDesign)
                {

                    // anchorCoordinates serves as a scratch buffer, so it is cleared first;
                    // otherwise points from an earlier call would be appended again.
                    anchorCoordinates.Clear();

                    //Fill the Ancor Coordinate List in To desired format of Anchor class
                    foreach (var currentPoint in TempAnchorPointsList)
                    {
                        // Null entries are skipped, so the rebuilt list can be shorter than the
                        // original.
                        if (currentPoint != null)
                        {
                            // Each coordinate is passed to uc.Conversion3D as a string with the
                            // Length quantity type, and the returned value is parsed back to
                            // double. Z is fixed at 0.
                            double xCoordianteDoubleValue = Convert.ToDouble(uc.Conversion3D(currentPoint.X.ToString(), QuantityType.Length));
                            double yCoordianteDoubleValue = Convert.ToDouble(uc.Conversion3D(currentPoint.Y.ToString(), QuantityType.Length));

                            anchorCoordinates.Add(new DALRONO.TORMEREX.Shared.AnchorPoint(xCoordianteDoubleValue, yCoordianteDoubleValue, 0, false, false));
                        }
                    }

                    // The source list is read in full before it is cleared and refilled, so this
                    // order matters. Afterwards the list holds converted values, and a later call
                    // passes those values through Conversion3D again.
                    TempAnchorPointsList.Clear();
                    TempAnchorPointsList.AddRange(anchorCoordinates);

                    //// Store the Converted Inch Anchor points into Database
                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                    // After this line the global anchor list holds the same sequence as
                    // TempAnchorPointsList.
                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(TempAnchorPointsList);

                    // Declared as Point3D but filled with AnchorPoint instances, which the Add
                    // call accepts.
                    List<Point3D> customBpPointsList = new List<Point3D>();
                    //Fill the Base Plate Coordinate List in To desired format of Base Plate class
                    if (CustomBPPoints != null && CustomBPPoints.Count > 0)
                    {
                        // A non-empty custom outline replaces BPPointsList before conversion, so
                        // custom points take precedence. With CustomBPPoints null or empty, the
                        // existing BPPointsList is converted as it stands.
                        BPPointsList.Clear();
                        BPPointsList.AddRange(CustomBPPoints);
                    }

                    foreach (var currentPoint in BPPointsList)
                    {
                        if (currentPoint != null)
                        {
                            // Same string round-trip through uc.Conversion3D as for the anchors,
                            // with Z set to 0.
                            double xCoordianteDoubleValue = Convert.ToDouble(uc.Conversion3D(currentPoint.X.ToString(), QuantityType.Length));
                            double yCoordianteDoubleValue = Convert.ToDouble(uc.Conversion3D(currentPoint.Y.ToString(), QuantityType.Length));
                            customBpPointsList.Add(new DALRONO.TORMEREX.Shared.AnchorPoint(xCoordianteDoubleValue, yCoordianteDoubleValue, 0, false, false));
                        }
                    }

                    // The converted plate points replace the unconverted ones in place, just as
                    // the anchor list was replaced.
                    BPPointsList.Clear();
                    BPPointsList.AddRange(customBpPointsList);

                    // Store the Converted Inch Base Plate points into Database
                    Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                    Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.AddRange(BPPointsList);


                    // Runs only after the working lists and the global plate and anchor data hold
                    // converted points. The axis entities are drawn last.
                    Initialize3DObjectForFirstUse();
                    DrawAxisEntities();
                }
            }
            catch (EyeshotException ex)
            {
                // The EyeshotException catch must come before the general Exception catch, because
                // C# rejects a catch that the one above it already covers. Keeping them in this
                // order also lets the message prefix mark errors raised by the 3D library.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function Initilize3DModel(): ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function Initilize3DModel(): ", ex, null);
            }
        }

        /// <summary>
        /// Initializes the three d object for first use.
        /// </summary>
        private void Initialize3DObjectForFirstUse()
        {
            try
            {
                // Unit 1 uses base sizes at scale 1. Unit 2 multiplies every base size by 25.4,
                // the number of millimetres in an inch. For example, EdgeUpperLimit becomes 12 ×
                // 25.4 = 304.8. For any other unit value neither branch runs, and the fields keep
                // their previous values.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    ScaleFactor = 1;
                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;

                    // The upper limit's base factor differs by unit: 36 here gives 36, but unit 2
                    // uses 25 × 25.4 = 635 rather than 36 × 25.4 = 914.4.
                    BMThicknessUpperLimit = ScaleFactor * 36;
                    BMThicknessLowerLimit = ScaleFactor * 2;

                    DimensionCorrectionFactor = ScaleFactor * 0.137;
                    DimensionCorrectionFactor2 = ScaleFactor * 2;

                    DimensionFontSize = ScaleFactor * 0.5;
                    EdgeLevy = ScaleFactor * 4.0;

                    DefaultEdgeWithZero = ScaleFactor * 1;

                    BPSize = ScaleFactor * 8;
                    CustomBPSize = ScaleFactor * 8;
                    CircularBPSize = ScaleFactor * 8;
                    CustomCircularBPSize = ScaleFactor * 8;

                    EdgeUpperLimit = ScaleFactor * 12;
                    EdgeLowerLimit = ScaleFactor * 3;

                    AnchorDiameter = ScaleFactor * 0.25;
                    ProfileThickness = ScaleFactor * 0.375;

                    AnchorEmbedmentDepth = ScaleFactor * 1;
                    BasePlateTop = ScaleFactor * 0.25;
                    AnchorSpacing = ScaleFactor * 5;

                    DefaultDimTextGap = ScaleFactor * 1;
                }
                else if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    // Every value in this branch is its unit-1 counterpart multiplied by 25.4,
                    // except the BMThicknessUpperLimit factor and the BPSize override below.
                    ScaleFactor = 25.4;

                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;

                    BMThicknessUpperLimit = ScaleFactor * 25;
                    BMThicknessLowerLimit = ScaleFactor * 2;

                    DimensionCorrectionFactor = ScaleFactor * 0.137;
                    DimensionCorrectionFactor2 = ScaleFactor * 2;

                    DimensionFontSize = ScaleFactor * 0.5;
                    EdgeLevy = ScaleFactor * 4.0;

                    DefaultEdgeWithZero = ScaleFactor * 1;

                    BPSize = ScaleFactor * 8;
                    // With the CECBP or ACI318 design method, BPSize becomes a flat 200 instead of
                    // 8 × 25.4 = 203.2. The custom and circular sizes below still use 203.2.
                    if (Globals.Default.SelectedDesignMethod.Value == DALRONO.TORMEREX.Shared.Enums.DesignMethod.CECBP.GetEnumValue() || Globals.Default.SelectedDesignMethod.Value == DALRONO.TORMEREX.Shared.Enums.DesignMethod.ACI318.GetEnumValue())
                    {
                        BPSize = 200;
                    }

                    CustomBPSize = ScaleFactor * 8;
                    CircularBPSize = ScaleFactor * 8;
                    CustomCircularBPSize = ScaleFactor * 8;

                    EdgeUpperLimit = ScaleFactor * 12;
                    EdgeLowerLimit = ScaleFactor * 3;

                    AnchorDiameter = ScaleFactor * 0.25;
                    ProfileThickness = ScaleFactor * 0.375;

                    AnchorEmbedmentDepth = ScaleFactor * 1;
                    BasePlateTop = ScaleFactor * 0.25;
                    AnchorSpacing = ScaleFactor * 5;

                    DefaultDimTextGap = ScaleFactor * 1;
                }
                // The view model is filled from Instance._valuesTo3D. Plate shape and pattern type
                // are rebuilt as new objects carrying only Name and EngName, while the other
                // values are assigned directly.
                var p = new CBPLayoutViewModel()
                {
                    EdgeCxMinus = Instance._valuesTo3D.EdgeCxMinus,
                    EdgeCxPlus = Instance._valuesTo3D.EdgeCxPlus,
                    EdgeCyPlus = Instance._valuesTo3D.EdgeCyPlus,
                    EdgeCyMinus = Instance._valuesTo3D.EdgeCyMinus,

                    Component_BasePlate = Constants.Const_Component_BasePlate,
                    SelectedPlateShape = new PlateShape
                    {
                        Name = Instance._valuesTo3D.SelectedPlateShape.Name,
                        EngName = Instance._valuesTo3D.SelectedPlateShape.EngName
                    },
                    SelectedPatternType = new PatternType 
                    { 
                        Name = Instance._valuesTo3D.SelectedPatternType.Name, 
                        EngName = Instance._valuesTo3D.SelectedPatternType.EngName 
                    },

                    StandoffDistance = Instance._valuesTo3D.StandoffDistance,
                    BaseMaterialThickness = Instance._valuesTo3D.BaseMaterialThickness,
                    BasePlateThickness = Instance._valuesTo3D.BasePlateThickness,

                    SelectedHnom = Instance._valuesTo3D.SelectedHnom,
                    ForceXAxis = Instance._valuesTo3D.ForceXAxis,
                    ForceYAxis = Instance._valuesTo3D.ForceYAxis,
                    ForceZAxis = Instance._valuesTo3D.ForceZAxis,
                    MomentXAxis = Instance._valuesTo3D.MomentXAxis,
                    MomentYAxis = Instance._valuesTo3D.MomentYAxis,
                    MomentZAxis = Instance._valuesTo3D.MomentZAxis,

                    Component_Profile = Constants.Const_Component_Profile,
                    SelectedProfileType = Instance._valuesTo3D.SelectedProfileType,
                    SelectedProfileMember = Instance._valuesTo3D.SelectedProfileMember,
                    ProfileRotation = Instance._valuesTo3D.Rotation,
                    ProfileEccentrictyX = Instance._valuesTo3D.LocationX,
                    ProfileEccentrictyY = Instance._valuesTo3D.LocationY
                };

                // The handler receives p before cBPLayoutViewModel is set, so while the handler
                // runs, the field still holds the previous view model, or null on the first call.
                On_CBP_LayoutViewModel(p);
                cBPLayoutViewModel = p;

                // All six overlay toggle buttons start checked. In WPF, changing IsChecked from
                // false to true raises the button's Checked event, so any handler attached to it
                // runs here.
                btn_HideBMDimentions.IsChecked = true;
                btn_HideBPDimentions.IsChecked = true;
                btn_LoadsDimentions.IsChecked = true;
                btn_AnchorSpacing.IsChecked = true;
                btn_AnchorNumbering.IsChecked = true;
                btn_ProfileDimentions.IsChecked = true;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function Initialize3DObjectForFirstUse(): ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function Initialize3DObjectForFirstUse(): ", ex, null);
            }

        }

        /// <summary>
        /// Initializes the three d object for sub sequent use.
        /// </summary>
        /// <param name="Prop">The property.</param>
        private void Initialize3DObjectForSubSequentUse(CBPProperties Prop)
        {
            // Errors are logged and swallowed, as in the other two methods, so a failure skips the
            // output event and the overlay refresh.
            try
            {
                // Uses the same unit scaling as the first-use method, but BPSize, CustomBPSize,
                // CircularBPSize and CustomCircularBPSize are not set here. They keep whatever the
                // first-use method assigned.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    ScaleFactor = 1;
                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;

                    BMThicknessUpperLimit = ScaleFactor * 36;
                    BMThicknessLowerLimit = ScaleFactor * 2;

                    DimensionCorrectionFactor = ScaleFactor * 0.137;
                    DimensionCorrectionFactor2 = ScaleFactor * 2;

                    DimensionFontSize = ScaleFactor * 0.5;
                    EdgeLevy = ScaleFactor * 4.0;

                    DefaultEdgeWithZero = ScaleFactor * 1;

                    EdgeUpperLimit = ScaleFactor * 12;
                    EdgeLowerLimit = ScaleFactor * 3;

                    AnchorDiameter = ScaleFactor * 0.25;
                    ProfileThickness = ScaleFactor * 0.375;

                    AnchorEmbedmentDepth = ScaleFactor * 1;
                    BasePlateTop = ScaleFactor * 0.25;
                    AnchorSpacing = ScaleFactor * 5;

                    DefaultDimTextGap = ScaleFactor * 1;

                    // The four pattern entries alternate between positive and negative values of
                    // equal size. Unit 1 uses 0.6 directly.
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(0.6f, 0);
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(-0.6f, 1);
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(0.6f, 2);
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(-0.6f, 3);
                }
                else if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    ScaleFactor = 25.4;

                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;

                    // As in the first-use method, this factor is 25 rather than the 36 used for
                    // unit 1.
                    BMThicknessUpperLimit = ScaleFactor * 25;
                    BMThicknessLowerLimit = ScaleFactor * 2;


                    DimensionCorrectionFactor = ScaleFactor * 0.137;
                    DimensionCorrectionFactor2 = ScaleFactor * 2;

                    DimensionFontSize = ScaleFactor * 0.5;
                    EdgeLevy = ScaleFactor * 4.0;

                    DefaultEdgeWithZero = ScaleFactor * 1;

                    EdgeUpperLimit = ScaleFactor * 12;
                    EdgeLowerLimit = ScaleFactor * 3;

                    AnchorDiameter = ScaleFactor * 0.25;
                    ProfileThickness = ScaleFactor * 0.375;

                    AnchorEmbedmentDepth = ScaleFactor * 1;
                    BasePlateTop = ScaleFactor * 0.25;
                    AnchorSpacing = ScaleFactor * 5;

                    DefaultDimTextGap = ScaleFactor * 1;

                    // The dotted pattern is scaled like the geometry: 0.6 × 25.4 = 15.24, cast to
                    // float because the pattern stores float values.
                    float dotted = (float)(0.6 * ScaleFactor);
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(dotted, 0);
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(-dotted, 1);
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(dotted, 2);
                    ViewportLayout_CBP.LineTypes["DottedLine"].Pattern.SetValue(-dotted, 3);
                }

                // The output starts empty, and each case fills only the fields it needs. For a
                // property not listed in the switch, an empty output is still sent to
                // On_CBP_LayoutOutValues.
                CBP_LayoutOutput obj = new CBP_LayoutOutput();
                switch (Prop)
                {
                    case CBPProperties.BaseMaterialThickness:

                        obj.CBP_LayoutOutputName = Constants.Const_BaseMaterialThickness;
                        obj.CBP_LayoutOutputValue = Instance._valuesTo3D.BaseMaterialThickness;

                        break;

                    case CBPProperties.BasePlateThickness:
                        obj.CBP_LayoutOutputName = Constants.Const_BasePlateThickness;
                        obj.CBP_LayoutOutputValue = Instance._valuesTo3D.BasePlateThickness;
                        break;

                    // The plate-size case sends the plate shape together with thickness, standoff
                    // and the full profile placement.
                    case CBPProperties.BasePlateSize:
                        obj.CBP_LayoutComponent = Constants.Const_Component_BasePlate;
                        obj.CBP_LayoutOutputName = Instance._valuesTo3D.SelectedPlateShape.Name;
                        obj.CBP_LayoutOutputEngName = Instance._valuesTo3D.SelectedPlateShape.EngName;

                        obj.CBP_BasePlateThickness = Instance._valuesTo3D.BasePlateThickness;
                        obj.CBP_StandOffDistance = Instance._valuesTo3D.StandoffDistance;
                        // Profile type and member come from the RectangularSlab business object
                        // singleton, not from _valuesTo3D, whereas rotation and location do come
                        // from _valuesTo3D.
                        obj.CBP_LayoutProfileType = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                        obj.CBP_LayoutProfileMember = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                        obj.CBP_LayoutProfileEccentrictyX = Instance._valuesTo3D.LocationX;
                        obj.CBP_LayoutProfileEccentrictyY = Instance._valuesTo3D.LocationY;
                        obj.CBP_LayoutProfileRotation = Instance._valuesTo3D.Rotation;
                        break;

                    // A pattern change is reported under the anchor-count name and carries the
                    // selected pattern type.
                    case CBPProperties.PatternType:

                        obj.CBP_LayoutOutputName = Constants.Const_AnchorCount;
                        obj.CBP_LayoutPatternType = Instance._valuesTo3D.SelectedPatternType;

                        break;
                    // Rotation is sent both as the generic output value and as the profile
                    // rotation, along with the profile type and member.
                    case CBPProperties.Rotation:

                        obj.CBP_LayoutOutputName = Constants.Const_ProfileRotation;
                        obj.CBP_LayoutOutputValue = Instance._valuesTo3D.Rotation;
                        obj.CBP_LayoutProfileRotation = Instance._valuesTo3D.Rotation;
                        obj.CBP_LayoutProfileType = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                        obj.CBP_LayoutProfileMember = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                        break;
                    case CBPProperties.LocationX:

                        obj.CBP_LayoutOutputName = Constants.Const_ProfileEccentrictyX;
                        obj.CBP_LayoutOutputValue = Instance._valuesTo3D.LocationX;
                        obj.CBP_LayoutProfileEccentrictyX = Instance._valuesTo3D.LocationX;
                        obj.CBP_LayoutProfileType = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                        obj.CBP_LayoutProfileMember = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;

                        break;

                    case CBPProperties.LocationY:

                        obj.CBP_LayoutOutputName = Constants.Const_ProfileEccentrictyY;
                        obj.CBP_LayoutOutputValue = Instance._valuesTo3D.LocationY;
                        obj.CBP_LayoutProfileEccentrictyY = Instance._valuesTo3D.LocationY;
                        obj.CBP_LayoutProfileType = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                        obj.CBP_LayoutProfileMember = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                        break;

                    // A change to either profile type or member sends the whole profile
                    // description, including rotation and both eccentricities.
                    case CBPProperties.SelectedProfileType:
                    case CBPProperties.SelectedProfileMember:


                        obj.CBP_LayoutComponent = Constants.Const_Component_Profile;
                        obj.CBP_LayoutProfileType = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                        obj.CBP_LayoutProfileMember = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                        obj.CBP_LayoutProfileRotation = Instance._valuesTo3D.Rotation;
                        obj.CBP_LayoutProfileEccentrictyX = Instance._valuesTo3D.LocationX;
                        obj.CBP_LayoutProfileEccentrictyY = Instance._valuesTo3D.LocationY;
                        break;

                    // The Hnom case reports under Const_Rotation90_Y and passes the current
                    // pattern type, not an Hnom value.
                    case CBPProperties.Hnom:

                        obj.CBP_LayoutOutputName = Constants.Const_Rotation90_Y;
                        obj.CBP_LayoutPatternType = Instance._valuesTo3D.SelectedPatternType;

                        break;

                    // Each embedment variant is handled the same way as the plain edge property on
                    // the same side.
                    case CBPProperties.EdgeCxMinus:
                    case CBPProperties.EdgeCxMinusEmbedment:

                        obj.CBP_LayoutOutputName = Constants.Const_CXMinus;
                        obj.CBP_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.EdgeCxMinus);

                        break;

                    case CBPProperties.EdgeCxPlus:
                    case CBPProperties.EdgeCxPlusEmbedment:

                        obj.CBP_LayoutOutputName = Constants.Const_CXPlus;
                        obj.CBP_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.EdgeCxPlus);

                        break;

                    case CBPProperties.EdgeCyMinus:
                    case CBPProperties.EdgeCyMinusEmbedment:

                        obj.CBP_LayoutOutputName = Constants.Const_CYMinus;
                        obj.CBP_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.EdgeCyMinus);

                        break;

                    case CBPProperties.EdgeCyPlus:
                    case CBPProperties.EdgeCyPlusEmbedment:

                        obj.CBP_LayoutOutputName = Constants.Const_CYPlus;
                        obj.CBP_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.EdgeCyPlus);

                        break;

                    case CBPProperties.StandoffDistance:

                        obj.CBP_LayoutOutputName = Constants.Const_StandoffDistance;
                        obj.CBP_LayoutOutputValue = Instance._valuesTo3D.StandoffDistance;

                        break;

                    // Only the selected Hnom from _valuesTo3D is passed on, with no name or value
                    // set.
                    case CBPProperties.SelectedHnom:

                        obj.CBP_LayoutSelectedHnom = new Hnom();
                        obj.CBP_LayoutSelectedHnom = Instance._valuesTo3D.SelectedHnom;
                        break;

                    case CBPProperties.ForceXAxis:

                        // The load cases store the new value in a field and draw the arrow
                        // directly. The output object passed on afterwards holds no fields set by
                        // these cases.
                        ForceXAxisValue = Instance._valuesTo3D.ForceXAxis;
                        DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                        break;
                    case CBPProperties.ForceYAxis:

                        ForceYAxisValue = Instance._valuesTo3D.ForceYAxis;
                        DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                        break;
                    case CBPProperties.ForceZAxis:

                        ForceZAxisValue = Instance._valuesTo3D.ForceZAxis;
                        DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                        break;

                    case CBPProperties.MomentXAxis:

                        MomentXAxisValue = Instance._valuesTo3D.MomentXAxis;
                        // Moments use DrawTwistedArrow and forces use DrawStraightArrow, each
                        // along the matching unit axis.
                        DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                        break;
                    case CBPProperties.MomentYAxis:

                        MomentYAxisValue = Instance._valuesTo3D.MomentYAxis;
                        DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                        break;
                    case CBPProperties.MomentZAxis:

                        MomentZAxisValue = Instance._valuesTo3D.MomentZAxis;
                        DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);
                        break;
                }
                // This event is raised for every property, including the load cases that set
                // nothing on obj.
                On_CBP_LayoutOutValues(obj);

                // Every overlay's visibility is reapplied after each change, so newly drawn
                // entities follow the current toggle states.
                ShowOrHideBasePlateDimensions();
                ShowOrHideBaseMaterialDimensions();
                ShowOrHideAnchorSpacingDimensions();
                ShowOrHideLoads();
                ShowOrHideAnchorNumbering();
                ShowOrHideProfileDimensions();
            }
            catch (EyeshotException ex)
            {
                // Same logging split as the other methods: Eyeshot errors carry their own prefix,
                // and everything else is logged under the general message.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function Initialize3DObjectForSubSequentUse(): ", ex, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function Initialize3DObjectForSubSequentUse(): ", ex, null);
            }
        }
        #endregion
    }
}

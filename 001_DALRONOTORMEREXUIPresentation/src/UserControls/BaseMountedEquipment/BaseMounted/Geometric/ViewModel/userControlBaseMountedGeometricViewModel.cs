/*
 * Backs the base-mounted geometry inputs. Most bound setters store the value in a field and copy
 * it into the 3D control's value holder userControl3DBME.Instance._bMEValuesTo3D. When the
 * selected preset is BaseMountedEquipment, they also copy it into
 * BaseMounted.Instance._baseMountedBusinessObject. Edits made in the 3D view arrive as Messenger
 * messages and are applied on the UI dispatcher through those same setters. They may then be
 * echoed back through OnSourceUpdate, which notifies the 3D control and reruns
 * CalculateBaseMounted. Handlers clear the business object's CanCalculate flag around grouped
 * writes. Validator results are stored per property in _PropertyErrors for INotifyDataErrorInfo
 * and also sent to the shared warning and error list.
 */
using BusinessObjects;
using BusinessObjects.BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Geometric.ViewModel
{
    using BaseMounted = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    /// <summary>
    /// Raises its own PropertyChanged and ErrorsChanged events for binding, while the base class
    /// supplies Logger and CreateCommand. The constructor, the handlers and InitializeCommands use
    /// those base members.
    /// </summary>
    public class userControlBaseMountedGeometricViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Starts with an empty handler, so RaisePropertyChanged can invoke the event without a
        /// null check even before any view has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        /// <summary>
        /// Also starts with an empty handler because the setters and
        /// getAnchorEquipmentErrorsChanged invoke it directly after each validation, with no null
        /// check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        /// <summary>
        /// Holds the latest validator messages per property name, keyed by the same strings passed
        /// to ErrorsChanged. A null list means nothing is stored for that key. An empty list is
        /// treated differently by ErrorsPresent, which ignores it, and PropertyErrorsPresent, which
        /// counts it.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        #region Class Data Members

        /// <summary>
        /// Alternates between 0 and 1 in OnRotation90Loaded. The value sent to the 3D control is
        /// the one held before the flip, so the first press sends 0.
        /// </summary>
        private int rotationValue;
        /// <summary>
        /// True only while OnLanguageReload reloads the lists. During that time the list setters
        /// reselect by Value, and most selection setters skip their 3D and business-object side
        /// effects.
        /// </summary>
        private bool isLangChange;
        private ObservableCollection<PatternType> _patternTypes;
        private PatternType _selectedPatternType;
        private ObservableCollection<StandoffType> _standoffTypes;
        private StandoffType _selectedStandoffType;
        private ObservableCollection<PlateShape> _plateShapes;
        private PlateShape _selectedPlateShape;
        private ObservableCollection<BaseMaterialForm> _types;
        private BaseMaterialForm _selectedType;
        private double _baseMaterialThickness;
        private bool _isEdgeCxMinus;
        private string _edgeCxMinus;
        private bool _isEdgeCxPlus;
        private string _edgeCxPlus;
        private bool _isEdgeCyMinus;
        private string _edgeCyMinus;
        private bool _isEdgeCyPlus;
        private string _edgeCyPlus;
        private bool _isBasePlateThicknessEnable;
        private bool _isGroutStrengthVisible;
        private bool _isStandoffTypeEnable;
        private bool _isDegofRestraintEnable;
        private bool _isProfileMemberEnable;
        private bool _isProfileTypeEnabled;
        /// <summary>
        /// Starts at 4500 and is returned by GroutStrength until the view writes a value. The
        /// setter copies later values to the business object only.
        /// </summary>
        private int _groutStrength = 4500;
        private bool _isRotationEnable;
        private bool _isLocationXEnable;
        private bool _isLocationYEnable;
        /// <summary>
        /// Read back by OnLanguageReload and passed to Strength again so the strength validation
        /// runs in the new language.
        /// </summary>
        private int _strength;
        private bool _isStrengthEnable;
        private double _basePlateThickness;
        private double _equipmentWeight;
        private ObservableCollection<EquipmentShape> _equipmentShapes;
        private EquipmentShape _selectedEquipmentShape;
        private double _equipmentHeight;
        private double _equipmentLength;
        private bool _isEquipmentLengthEnabled;
        private double _equipmentWidth;
        private bool _isEquipmentDiameterEnabled;
        private double _equipmentDiameter;
        private double _cGx;
        private double _cGy;
        private double _cGz;
        /// <summary>
        /// Anchor count shown in the view. It is written from the pattern, from the placed anchor
        /// points or from the 3D view, depending on the path.
        /// </summary>
        private int _count;
        private bool _isCGxInsideEquipment;
        private bool _isCGyInsideEquipment;
        private bool _isEdgeCxMinusChk;
        private bool _isEdgeCxPlusChk;
        private bool _isEdgeCyMinusChk;
        private bool _isEdgeCyPlusChk;
        private bool _isEdgeCxMinusTxt;
        private bool _isEdgeCxPlusTxt;
        private bool _isEdgeCyMinusTxt;
        private bool _isEdgeCyPlusTxt;
        /// <summary>
        /// These four slab copies keep the edge values entered while the housekeeping pad is
        /// unchecked. The EdgeC setters write them in slab mode, and the IsEdgeC flag setters read
        /// them back when an edge is switched on.
        /// </summary>
        private string _slabEdgeCxMinus;
        private string _slabEdgeCxPlus;
        private string _slabEdgeCyMinus;
        private string _slabEdgeCyPlus;
        /// <summary>
        /// The pad copies play the same part while the housekeeping pad is checked, so each mode
        /// keeps its own edge values across toggles of IsHouseKeepingPadChecked.
        /// </summary>
        private string _padEdgeCxPlus;
        private string _padEdgeCxMinus;
        private string _padEdgeCyMinus;
        private string _padEdgeCyPlus;
        private bool _isHouseKeepingPadChecked;
        private bool _isPadThicknessEnabled;
        private double _padThickness;
        /// <summary>
        /// Open flags for the input-limit popups. The input-change handlers set one of them, and
        /// TimerTick clears all of them together.
        /// </summary>
        private bool _CGxOpen;
        private bool _CGyOpen;
        private bool _CGzOpen;
        /// <summary>
        /// Text shown in whichever limit popup is open. Every input-change handler overwrites it,
        /// so only the most recent message is kept.
        /// </summary>
        private string _centroidInputValidationMsg;
        private double _CGxInput;
        private double _CGyInput;
        private double _CGzInput;
        private bool _equipmentLengthOpen;
        private bool _equipmentWidthOpen;
        private bool _equipmentHeightOpen;
        private bool _equipmentDiameterOpen;
        /// <summary>
        /// Calculation copies of the slab edges. The EdgeC setters set them to the string form of
        /// positive infinity in pad mode and forward them to the business object as its SlabEdgeC
        /// values.
        /// </summary>
        private string _slabEdgeCxMinus_Calc;
        private string _slabEdgeCxPlus_Calc;
        private string _slabEdgeCyMinus_Calc;
        private string _slabEdgeCyPlus_Calc;

        #endregion Class Data Members

        /// <summary>
        /// Builds the commands first, then subscribes to the Messenger, then loads the selection
        /// lists. All steps share one try block, so an exception is logged and every later
        /// registration and LoadValues is skipped. Each Register is preceded by an Unregister with
        /// the same message name and, where given, the same token.
        /// </summary>
        public userControlBaseMountedGeometricViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                Logger.DebugAsync("Initializing BaseMountedEquipment view model", new Dictionary<string, object>
                {
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                });
                // Commands are created before any subscription, so OnSourceUpdated and
                // Rotation90Command exist before a message can reach the handlers.
                InitializeCommands();

                Messenger.Default.Unregister("SelectedHefHminCminSmin", "SelectedHefHminCminSmin");
                // Stores the latest HefHminCminSmin, whose Cmin is the fallback edge value used by
                // the IsEdgeC flag setters.
                Messenger.Default.Register<HefHminCminSmin>("SelectedHefHminCminSmin", OnSelectedHefHminCminSmin, "SelectedHefHminCminSmin");

                Messenger.Default.Unregister("OnBMEGeometric3DValuesReceived");
                // Registered without a token, unlike the other subscriptions. This message carries
                // single property edits made in the 3D view.
                Messenger.Default.Register<BMEValues3DToGeometricControl>("OnBMEGeometric3DValuesReceived", OnBMEGeometric3DValuesReceived);

                Messenger.Default.Unregister("BaseMaterialThickness", "BaseMaterialThicknessComplete");
                // Delivers a thickness as text, which OnBaseMaterialThickness parses and routes to
                // either PadThickness or BaseMaterialThickness.
                Messenger.Default.Register<string>("BaseMaterialThickness", OnBaseMaterialThickness, "BaseMaterialThicknessComplete");

                Messenger.Default.Unregister("ChangeLanguageBMEGeometryRegister", "OnLanguageChange");
                // A language change triggers OnLanguageReload, which reloads the lists and re-runs
                // the numeric setters.
                Messenger.Default.Register<bool>("ChangeLanguageBMEGeometryRegister", OnLanguageReload, "OnLanguageChange");
                
                Messenger.Default.Unregister("ChangeHouseKeepingPadBMEGeometryRegister", "OnHouseKeepingPadChange");
                // Lets another part of the program set the housekeeping pad checkbox, which
                // rewires all four edges and both thicknesses.
                Messenger.Default.Register<bool>("ChangeHouseKeepingPadBMEGeometryRegister", OnHouseKeepingPadChange, "OnHouseKeepingPadChange");

                Messenger.Default.Unregister("ChangeCGxInput", "OnCGxInputChange");
                // The CGx, CGy and CGz subscriptions carry the limit of a rejected entry. The CGy
                // and CGz messages are named ChangeCGyYInput and ChangeCGzYInput, which senders
                // must match exactly.
                Messenger.Default.Register<double>("ChangeCGxInput", OnCGxInputChange, "OnCGxInputChange");

                Messenger.Default.Unregister("ChangeCGyYInput", "OnCGyInputChange");
                Messenger.Default.Register<double>("ChangeCGyYInput", OnCGyInputChange, "OnCGyInputChange");

                Messenger.Default.Unregister("ChangeCGzYInput", "OnCGzInputChange");
                Messenger.Default.Register<double>("ChangeCGzYInput", OnCGzInputChange, "OnCGzInputChange");

                Messenger.Default.Unregister("ChangeAnchorToRegister", "OnAnchorToChange");
                // An anchor-to change makes OnAnchorToChange re-run both thickness setters, whose
                // validators and broadcasts depend on SelectedAnchorTo.
                Messenger.Default.Register<int>("ChangeAnchorToRegister", OnAnchorToChange, "OnAnchorToChange");
                
                Messenger.Default.Unregister("ChangeEquipmentLengthInputChange", "OnEquipmentLengthInputChange");
                // Rejected equipment dimension entries open their own popups through these four
                // handlers. The height message is spelled ChangeEquipmentHeigthInputChange, and
                // senders must use that spelling.
                Messenger.Default.Register<double>("ChangeEquipmentLengthInputChange", OnEquipmentLengthInputChange, "OnEquipmentLengthInputChange");

                Messenger.Default.Unregister("ChangeEquipmentWidthInputChange", "OnEquipmentWidthInputChange");
                Messenger.Default.Register<double>("ChangeEquipmentWidthInputChange", OnEquipmentWidthInputChange, "OnEquipmentWidthInputChange");

                Messenger.Default.Unregister("ChangeEquipmentHeigthInputChange", "OnEquipmentHeightInputChange");
                Messenger.Default.Register<double>("ChangeEquipmentHeigthInputChange", OnEquipmentHeightInputChange, "OnEquipmentHeightInputChange");

                Messenger.Default.Unregister("ChangeEquipmentDiameterInputChange", "OnEquipmentDiameterInputChange");
                Messenger.Default.Register<double>("ChangeEquipmentDiameterInputChange", OnEquipmentDiameterInputChange, "OnEquipmentDiameterInputChange");

                // Runs last, while isLangChange is still false, so the list setters only replace
                // the collections and do not reselect items.
                LoadValues();
            }
            catch (System.Exception ex)
            {
                logger.ErrorAsync("Exception occured in userControlBaseMountedGeometricViewModel Constructor : ", ex);
            }
        }
        
        /// <summary>
        /// Applies one property edit reported by the 3D view, identified by PropertyName, and only
        /// for the BaseMountedEquipment preset. Dispatcher.Invoke runs the switch synchronously on
        /// the UI thread, so the sender waits until the setters, callbacks and any calculation
        /// finish. IsCallBackRequired decides whether the change is echoed through OnSourceUpdate.
        /// Names not listed in the switch are ignored.
        /// </summary>
        private void OnBMEGeometric3DValuesReceived(BMEValues3DToGeometricControl obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    // Invoking on the application dispatcher lets this handler run from any thread
                    // while the bound setters still raise PropertyChanged on the UI thread.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                            switch (obj.PropertyName)
                            {
                                case "BaseMaterialThickness":
                                    // The setter validates and stores the value. OnSourceUpdate
                                    // with the _Overall3D value then notifies the 3D control and
                                    // recalculates only when SelectedAnchor.AnchorGroupId is not
                                    // 1.
                                    BaseMaterialThickness = obj.PropertyValue;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.BaseMaterialThickness_Overall3D);
                                    break;
                                case "CylinderEquipmentHeight":
                                    // Height needs no plate update. With a callback,
                                    // OnSourceUpdate only recalculates for this property.
                                    EquipmentHeight = obj.PropertyValue;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.CylinderEquipmentHeight_Overall3D);
                                    break;
                                case "CylinderEquipmentRadius":
                                    // The received value is stored as EquipmentDiameter and the
                                    // plate radius is set to half of it. For example, 20 gives
                                    // EquipmentDiameter 20 and SelectedPlateShape.Radius 10.
                                    // OnSourceUpdate repeats that halving before recalculating.
                                    EquipmentDiameter = obj.PropertyValue;
                                    SelectedPlateShape.Radius = EquipmentDiameter / 2;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.CylinderEquipmentRadius_Overall3D);
                                    break;
                                case "RectangularEquipmentWidth":
                                    EquipmentWidth = obj.PropertyValue;
                                    // Width and length are mirrored onto the selected plate shape
                                    // so the plate follows the equipment footprint.
                                    // SelectedPlateShape must be non-null here, or the exception
                                    // is logged and the rest of the case is skipped.
                                    SelectedPlateShape.Width = EquipmentWidth;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.RectangularEquipmentWidth_Overall3D);
                                    break;
                                case "RectangularEquipmentHeight":
                                    EquipmentHeight = obj.PropertyValue;
                                    // Passes the cylinder height value to OnSourceUpdate. That
                                    // case and the rectangular height case both only recalculate,
                                    // so the result is the same.
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.CylinderEquipmentHeight_Overall3D);
                                    break;
                                case "RectangularEquipmentLength":
                                    EquipmentLength = obj.PropertyValue;
                                    SelectedPlateShape.Length = EquipmentLength;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.RectangularEquipmentLength_Overall3D);
                                    break;
                                case "BasePlateLength":
                                    // Plate dimensions are written straight onto
                                    // SelectedPlateShape without going through a view-model
                                    // property, so no PropertyChanged is raised for them.
                                    SelectedPlateShape.Length = obj.PropertyValue;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.BasePlateLength_Overall3D);
                                    break;
                                case "BasePlateWidth":
                                    // Like the length case, this writes onto the plate shape
                                    // object only. The callback recalculates from the business
                                    // object's plate shape.
                                    SelectedPlateShape.Width = obj.PropertyValue;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.BasePlateWidth_Overall3D);
                                    break;
                                case "BasePlateRadius":
                                    // The radius also goes to the 3D holder's
                                    // SelectedCustomRadius, in addition to the selected plate
                                    // shape.
                                    SelectedPlateShape.Radius = obj.PropertyValue;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomRadius = obj.PropertyValue;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.BasePlateRadius_Overall3D);
                                    break;
                                case "BPNumberOfSides":
                                    // Convert.ToInt32 rounds half to even, so 6.5 gives 6 and 7.5
                                    // gives 8. The side count goes to both the 3D holder and the
                                    // business object, and OnSourceUpdate runs whether or not a
                                    // callback was requested.
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedBPNumberOfSides = Convert.ToInt32(obj.PropertyValue);
                                    BaseMounted.Instance._baseMountedBusinessObject.SelectedBPNumberOfSides = Convert.ToInt32(obj.PropertyValue);
                                    OnSourceUpdate(BMEProperties.BPNumberOfSides_Overall3D);
                                    break;
                                case "BasePlateThickness":
                                    // Sets the base plate thickness through its setter, which
                                    // forwards it without validation.
                                    BasePlateThickness = obj.PropertyValue;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.BasePlateThickness_Overall3D);
                                    break;
                                case "SelectedPlateShape":
                                    // Before switching the plate shape, the current equipment
                                    // shape and its dimensions are copied into the 3D holder's
                                    // custom equipment shape. The int casts truncate, so
                                    // EquipmentWidth 12.7 becomes 12, and EquipmentDiameter 25
                                    // gives radius (int)25.0 / 2 = 12 by integer division.
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomEquipmentShape = SelectedEquipmentShape;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomEquipmentShape.Width = (int)EquipmentWidth;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomEquipmentShape.Height = (int)EquipmentHeight;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomEquipmentShape.Length = (int)EquipmentLength;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomEquipmentShape.Radius = (int)EquipmentDiameter / 2;
                                    // The current pattern type is also copied into the 3D holder
                                    // as its custom pattern, next to the custom equipment shape.
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomPatternType = SelectedPatternType;
                                    // Looks the new plate shape up by its English name. If no
                                    // entry matches, SelectedPlateShape becomes null and its
                                    // setter skips the custom-shape branch.
                                    SelectedPlateShape = PlateShapes.FirstOrDefault(t => 
                                    t.EngName == obj.StringPropertyValue.ToString());
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.SelectedPlateShape_Overall3D);
                                    break;
                                case "EdgeCXMinus":
                                    // CanCalculate is held false while the edge flag and value are
                                    // written. It is restored before the single calculation that
                                    // ends the case, whichever branch runs.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    // Positive infinity means the edge is absent. The flag is
                                    // turned off and the text set to Const_Infinity_Symbol, which
                                    // the flag setter also writes.
                                    if (obj.PropertyValue == Double.PositiveInfinity)
                                    {
                                        IsEdgeCxMinus = false;
                                        EdgeCxMinus = Constants.Const_Infinity_Symbol;
                                    }
                                    else
                                    {
                                        // The flag is set before the value because switching the
                                        // flag on restores a stored pad, slab or Cmin value, and
                                        // writing the received number afterwards makes it win.
                                        // Convert.ToString uses the current culture, so 1.5 may
                                        // become 1,5.
                                        IsEdgeCxMinus = true;
                                        EdgeCxMinus = Convert.ToString(obj.PropertyValue);
                                    }
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    // With a callback the calculation happens inside
                                    // OnSourceUpdate, otherwise CalculateBaseMounted is called
                                    // directly, so each path calculates once.
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.EdgeCxMinus_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "EdgeCXPlus":
                                    // Same sequence as EdgeCXMinus, applied to the positive x edge
                                    // and its flag.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    if (obj.PropertyValue == Double.PositiveInfinity)
                                    {
                                        IsEdgeCxPlus = false;
                                        EdgeCxPlus = Constants.Const_Infinity_Symbol;
                                    }
                                    else
                                    {
                                        IsEdgeCxPlus = true;
                                        EdgeCxPlus = Convert.ToString(obj.PropertyValue);
                                    }
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.EdgeCxPlus_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "EdgeCYMinus":
                                    // Same sequence as EdgeCXMinus, applied to the negative y
                                    // edge.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    if (obj.PropertyValue == Double.PositiveInfinity)
                                    {
                                        IsEdgeCyMinus = false;
                                        EdgeCyMinus = Constants.Const_Infinity_Symbol;
                                    }
                                    else
                                    {
                                        IsEdgeCyMinus = true;
                                        EdgeCyMinus = Convert.ToString(obj.PropertyValue);
                                    }
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.EdgeCyMinus_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "EdgeCYPlus":
                                    // Same sequence as EdgeCXMinus, applied to the positive y
                                    // edge.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    if (obj.PropertyValue == Double.PositiveInfinity)
                                    {
                                        IsEdgeCyPlus = false;
                                        EdgeCyPlus = Constants.Const_Infinity_Symbol;
                                    }
                                    else
                                    {
                                        IsEdgeCyPlus = true;
                                        EdgeCyPlus = Convert.ToString(obj.PropertyValue);
                                    }
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.EdgeCyPlus_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "Custom_Anchor":
                                    // Switches the pattern to the entry named Custom. Outside a
                                    // reload, the SelectedPatternType setter then sets Count from
                                    // listAnchorPoints when that list is available, and the
                                    // resulting Count is stored as the custom pattern's
                                    // AnchorCount in the 3D holder.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    SelectedPatternType = PatternTypes.FirstOrDefault(t => t.EngName == Constants.Const_Custom);
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    // The same pattern object is set as both the selected and the
                                    // custom pattern in the 3D holder, so the AnchorCount
                                    // assignment below is visible through both.
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedPatternType = SelectedPatternType;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomPatternType = this.SelectedPatternType;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomPatternType.AnchorCount = Count;
                                    
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.Custom_Anchor_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "Custom_Plate":
                                    // Switches the plate shape to the entry named Custom, which
                                    // disables strength, thickness and degree-of-restraint inputs
                                    // in the plate shape setter.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    SelectedPlateShape = PlateShapes.FirstOrDefault(t => t.EngName == Constants.Const_Custom);
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    userControl3DBME.Instance._bMEValuesTo3D.SelectedPlateShape = SelectedPlateShape;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.SelectedPlateShape_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                // Only stores the anchor count. The Count setter forwards it to
                                // the business object without a calculation or 3D callback.
                                case "Anchor_Count":
                                    Count = Convert.ToInt32(obj.PropertyValue);
                                    break;
                                case "CentroidEccentricityHorizontal":
                                    // Both the inside flag and CGx are written with CanCalculate
                                    // cleared. On the callback path OnSourceUpdate only reads CGx
                                    // back and notifies the 3D control, so no calculation runs for
                                    // this case.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    IsCGxInsideEquipment = obj.IsCentroidInside;
                                    CGx = obj.PropertyValue;
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.EquipmentCGxD_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "CentroidEccentricityVertical":
                                    // Same handling for the vertical centroid, using
                                    // IsCGyInsideEquipment and CGy.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    IsCGyInsideEquipment = obj.IsCentroidInside;
                                    CGy = obj.PropertyValue;
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.EquipmentCGyD_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "CentroidEccentricityZAxisVerticalDim":
                                    // CGz has no inside flag, and its setter runs
                                    // ValidateEquipmentCGz on the new value.
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                                    CGz = obj.PropertyValue;
                                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.EquipmentCGzD_Overall3D);
                                    else BaseMounted.Instance.CalculateBaseMounted();
                                    break;
                                case "PadThickness":
                                    // Pad thickness updates the 3D control only when a callback is
                                    // requested. No calculation is started from this case.
                                    PadThickness = obj.PropertyValue;
                                    if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.PadThickness_Overall3D);
                                    break;
                            }
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnBMEGeometric3DValuesReceived : ", ex);
            }
        }
        /// <summary>
        /// Keeps the last HefHminCminSmin for this preset. Until one arrives it is null and the
        /// edge flag setters fall back to "0".
        /// </summary>
        private void OnSelectedHefHminCminSmin(HefHminCminSmin obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                SelectedHefHminCminSmin = obj;
            }
        }

        private HefHminCminSmin SelectedHefHminCminSmin { get; set; }

        #region public

        /// <summary>
        /// Handles a language change for this preset. isLangChange is raised so LoadValues' list
        /// setters reselect the previous items by Value from the newly localized lists without side
        /// effects. Afterwards the numeric values are written back through their setters to re-run
        /// validation, so messages appear in the new language. isLangChange is cleared only at the
        /// end of the successful path.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    Logger.DebugAsync("Processing language reload for BME Geometric", new Dictionary<string, object>
                    {
                        ["IsLanguageChange"] = isLang,
                        ["CurrentLanguage"] = System.Threading.Thread.CurrentThread.CurrentUICulture.Name
                    });
                    
                    this.isLangChange = isLang;
                
                    if (this.isLangChange)
                    {
                        // Must run while isLangChange is true, because that is what makes each
                        // list setter reselect instead of leaving the selection untouched.
                        LoadValues();

                        // The SelectedPlateShape setter clears CanCalculate and, during a reload,
                        // skips the line that restores it. That is why it is set back to true here
                        // before the values are reapplied.
                        BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;
                        // Each assignment passes the field's own value to its setter, so nothing
                        // changes. The 3D holder, business object and validation messages are
                        // still refreshed.
                        Strength = _strength;
                        BaseMaterialThickness = _baseMaterialThickness;
                        // Pad thickness is reapplied only when the pad is checked, since its
                        // setter clears the pad errors otherwise.
                        if (IsHouseKeepingPadChecked)
                        {
                            PadThickness = _padThickness;
                        }
                        // Equipment dimensions and CGz are revalidated the same way. CGx and CGy
                        // have no validation in their setters, so they are not reapplied.
                        EquipmentHeight = _equipmentHeight;
                        EquipmentLength = _equipmentLength;
                        EquipmentWidth = _equipmentWidth;
                        EquipmentDiameter = _equipmentDiameter;
                        CGz = _cGz;

                        Logger.DebugAsync("Language reload completed for BME Geometric", null);
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnLanguageReload", ex, new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                    ["CurrentCulture"] = System.Threading.Thread.CurrentThread.CurrentCulture.Name
                });
            }
        }
        /// <summary>
        /// Applies the pad checkbox value sent through the Messenger. The IsHouseKeepingPadChecked
        /// setter then reassigns every edge and both thicknesses.
        /// </summary>
        public void OnHouseKeepingPadChange(bool isChecked)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                IsHouseKeepingPadChecked = isChecked;
            }
        }
        /// <summary>
        /// Shows the allowed CGx range for a rejected entry. For example, obj 50 formats the
        /// message with -50 and 50. The handler then opens the popup and starts a timer that closes
        /// it after three seconds.
        /// </summary>
        private void OnCGxInputChange(double obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    CentroidInputValidationMsg = String.Format(LocalizedText.ProfileLocationInputLimitErrorMessage, -obj, obj);
                    CGxOpen = true;
                    StartCloseTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnCGxInputChange : ", ex);
            }
        }

        /// <summary>
        /// Same symmetric range message as the CGx handler, shown in the CGy popup.
        /// </summary>
        private void OnCGyInputChange(double obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    CentroidInputValidationMsg = String.Format(LocalizedText.ProfileLocationInputLimitErrorMessage, -obj, obj);
                    CGyOpen = true;
                    StartCloseTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnCGyInputChange : ", ex);
            }
        }

        /// <summary>
        /// The CGz message takes a single limit instead of a symmetric range.
        /// </summary>
        private void OnCGzInputChange(double obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    CentroidInputValidationMsg = String.Format(LocalizedText.CGzInputLimitErrorMessage, obj);
                    CGyOpen = true;
                    StartCloseTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnCGzInputChange : ", ex);
            }
        }

        /// <summary>
        /// The four equipment dimension handlers reuse the single-limit text from CGz, and each
        /// opens only its own popup flag.
        /// </summary>
        private void OnEquipmentLengthInputChange(double obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    CentroidInputValidationMsg = String.Format(LocalizedText.CGzInputLimitErrorMessage, obj);
                    EquipmentLengthOpen = true;
                    StartCloseTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnEquipmentLengthInputChange : ", ex);
            }
        }
        private void OnEquipmentWidthInputChange(double obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    CentroidInputValidationMsg = String.Format(LocalizedText.CGzInputLimitErrorMessage, obj);
                    EquipmentWidthOpen = true;
                    StartCloseTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnEquipmentWidthInputChange : ", ex);
            }
        }
        private void OnEquipmentDiameterInputChange(double obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    CentroidInputValidationMsg = String.Format(LocalizedText.CGzInputLimitErrorMessage, obj);
                    EquipmentDiameterOpen = true;
                    StartCloseTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnEquipmentDiameterInputChange : ", ex);
            }
        }
        private void OnEquipmentHeightInputChange(double obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    CentroidInputValidationMsg = String.Format(LocalizedText.CGzInputLimitErrorMessage, obj);
                    EquipmentHeightOpen = true;
                    StartCloseTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnEquipmentHeightInputChange : ", ex);
            }
        }
        /// <summary>
        /// Creates a new timer for every call. Each timer fires once after three seconds because
        /// TimerTick stops it and unhooks itself. Its tick closes every popup, so with a CGx entry
        /// at 0 s and a CGy entry at 2 s both popups close at 3 s.
        /// </summary>
        private void StartCloseTimer()
        {
            try
            {
                DispatcherTimer dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Interval = TimeSpan.FromSeconds(3);
                dispatcherTimer.Tick += TimerTick;
                dispatcherTimer.Start();
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in StartCloseTimer : ", ex);
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            try
            {
                // sender is the timer that fired. Stopping it and removing the handler prevents
                // any further ticks from that timer.
                DispatcherTimer dt = (DispatcherTimer)sender;
                dt.Stop();
                dt.Tick -= TimerTick;
                // All popup flags are cleared regardless of which handler started this timer.
                CGxOpen = false;
                CGyOpen = false;
                CGzOpen = false;
                EquipmentHeightOpen = false;
                EquipmentDiameterOpen = false;
                EquipmentWidthOpen = false;
                EquipmentLengthOpen = false;
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in TimerTick : ", ex);
            }
        }
        /// <summary>
        /// Re-runs both thickness setters with their current values. Their validators take
        /// SelectedAnchorTo.Value, and the slab-thickness broadcast depends on it, so both need
        /// refreshing after an anchor-to change.
        /// </summary>
        public void OnAnchorToChange(int obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMaterialThickness = _baseMaterialThickness;
                    PadThickness = _padThickness;
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnAnchorToChange : ", ex);
            }
        }
        #endregion

        #region private
        /// <summary>
        /// Replaces the five selection lists with fresh instances from their factories. During a
        /// language reload each list setter also reselects the entry matching the previous
        /// selection's Value.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for BME Geometric", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLangChange,
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                });
                
                Types = BaseMaterialForm.GetBaseMaterialForms();
                PlateShapes = PlateShape.GetPlateShapesForBME();
                StandoffTypes = StandoffType.GetStandoffTypes();
                PatternTypes = PatternType.GetPatternTypes();
                // Equipment shapes come from an instance of GetEquipmentShape, while the other
                // lists come from static factories.
                GetEquipmentShape equipmentShape = new GetEquipmentShape();
                EquipmentShapes = equipmentShape.GetEquipmentShapes();

                Logger.DebugAsync("Values loaded successfully for BME Geometric", new Dictionary<string, object>
                {
                    ["MaterialsCount"] = Types?.Count.ToString() ?? "0",
                    ["StatesCount"] = PlateShapes?.Count.ToString() ?? "0"
                });
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in LoadValues : ", ex);
            }
        }
        /// <summary>
        /// Reads Result, so the caller waits synchronously for the anchor-to-equipment validation.
        /// The messages are stored under the AnchorEquipment key and ErrorsChanged is raised. The
        /// key and text then go to the shared warning list, and flag is passed through to the
        /// validator unchanged.
        /// </summary>
        public void getAnchorEquipmentErrorsChanged(bool flag = true)
        {
            try
            {
                Task<RandomErrorMessage> verifiedVal = BaseMountedValidations.ValidateAnchorToEquipment3DComponents(flag);
                _PropertyErrors["AnchorEquipment"] = verifiedVal.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("AnchorEquipment"));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key, verifiedVal.Result.Value));
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in getAnchorEquipmentErrorsChanged : ", ex);
            }
        }
        /// <summary>
        /// Sends the BasePlateNotSelectedWarning key with null text first. It sends the key again
        /// with the localized warning when the selected plate shape's Value is 1, so a null
        /// SelectedPlateShape only gets the first message.
        /// </summary>
        private void ShowWarningOnBasePlateNotSelected()
        {
            try
            {
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlateNotSelectedWarning", null));
                if (this.SelectedPlateShape != null && this.SelectedPlateShape.Value == 1)
                {
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlateNotSelectedWarning", LocalizedText.BasePlateNotSelectedWarning));
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in ShowWarningOnBasePlateNotSelected : ", ex);
            }
        }

        #endregion

        #region Commands

        public ICommand LoadedCommand { get; set; }
        public ICommand Rotation90Command { get; set; }
        public ICommand OnSourceUpdated { get; set; }
        /// <summary>
        /// LoadedCommand and Rotation90Command come from the base CreateCommand with a condition
        /// that is always true. OnSourceUpdated passes its command parameter to OnSourceUpdate,
        /// which casts it to BMEProperties. The view must therefore bind a BMEProperties value, or
        /// the cast fails and is only logged.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for BME Geometric", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });
            
            LoadedCommand = CreateCommand(
          () => OnUserControlLoaded(),
          () => true,
          nameof(LoadedCommand));

            Rotation90Command = CreateCommand(
          () => OnRotation90Loaded(),
          () => true,
          nameof(Rotation90Command));

            OnSourceUpdated = new CustomCommand(obj => OnSourceUpdate(obj), obj => CanSourceUpdateExecute(obj));

            Logger.DebugAsync("Commands initialized successfully", null);
        }
        /// <summary>
        /// Returns true, which keeps OnSourceUpdated enabled at all times.
        /// </summary>
        private bool CanSourceUpdateExecute(object obj)
        {
            return true;
        }

        private void OnBaseMaterialThickness(string baseMaterialThickness)
        {
            try
            {
                if (IsHouseKeepingPadChecked)
                {
                    if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorTo.Value == 1)
                    {
                        PadThickness = Convert.ToDouble(baseMaterialThickness);
                    }
                    else { BaseMaterialThickness = Convert.ToDouble(baseMaterialThickness); }
                }
                else { BaseMaterialThickness = Convert.ToDouble(baseMaterialThickness); }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorAsync("Exception occured in OnBaseMaterialThickness : ", ex);
            }
        }
        /// <summary>
        /// Finishes a change. For most properties it tells the 3D control through OnVauesReceived
        /// and then reruns CalculateBaseMounted. obj must be a BMEProperties value; any other type
        /// makes the cast throw, and only the error is logged.
        /// </summary>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                BMEProperties propertyName = (BMEProperties)obj;
                Logger.DebugAsync($"Source updated for property: {propertyName}", new Dictionary<string, object>
                {
                    ["PropertyType"] = propertyName.ToString()
                });

                switch (propertyName)
                {
                    case BMEProperties.BaseMaterialThickness_Overall3D:
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        // A base material thickness coming from the 3D view recalculates only when
                        // the selected anchor's AnchorGroupId is not 1. The plain
                        // BaseMaterialThickness case below recalculates without notifying the 3D
                        // control.
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId != 1)
                        {
                            BaseMounted.Instance.CalculateBaseMounted();
                        }
                        break;
                    case BMEProperties.BaseMaterialThickness:
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.SelectedPlateShape_Overall3D:
                        // Plate shape and side count changes are shown in the 3D view before the
                        // calculation runs.
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.BPNumberOfSides_Overall3D:
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.CylinderEquipmentHeight_Overall3D:
                        // Height changes only recalculate. The 3D holder already received the
                        // height through the EquipmentHeight setter.
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.RectangularEquipmentWidth_Overall3D:
                        // The plate shape is brought in line with the equipment before
                        // calculating, so EquipmentDiameter 30 sets the plate radius to 15.
                        SelectedPlateShape.Width = EquipmentWidth;
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.RectangularEquipmentLength_Overall3D:
                        SelectedPlateShape.Length = EquipmentLength;
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.CylinderEquipmentRadius_Overall3D:
                        SelectedPlateShape.Radius = EquipmentDiameter / 2;
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.RectangularEquipmentHeight_Overall3D:
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.EdgeCxMinus_Overall3D:
                    case BMEProperties.EdgeCxPlus_Overall3D:
                    case BMEProperties.EdgeCyMinus_Overall3D:
                    case BMEProperties.EdgeCyPlus_Overall3D:
                        // All four edges share one path: show the change in 3D, then recalculate.
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.Custom_Anchor_Overall3D:
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        // For any pattern other than Custom, the anchor group centroid is reset to
                        // the origin and both eccentricities to 0. For Custom, the stored custom
                        // centroid and eccentricities become the active ones. The pattern and
                        // Count are then taken from the 3D holder's custom pattern, or else Count
                        // becomes the number of listCustomAnchorPoints.
                        if(this.SelectedPatternType.EngName != "Custom")
                        {
                            if (Globals.Default.PlateAndAnchorData != null)
                            {
                                Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG = devDept.Geometry.Point3D.Origin;
                                Globals.Default.PlateAndAnchorData.holeData.dEccentricInX = 0;
                                Globals.Default.PlateAndAnchorData.holeData.dEccentricInY = 0;
                            }
                        }
                        else
                        {
                            if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData != null)
                            {
                                Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG = Globals.Default.PlateAndAnchorData.holeData.ptCustomAnchorCG;
                                Globals.Default.PlateAndAnchorData.holeData.dEccentricInX = Globals.Default.PlateAndAnchorData.holeData.dCustomEccentricInX;
                                Globals.Default.PlateAndAnchorData.holeData.dEccentricInY = Globals.Default.PlateAndAnchorData.holeData.dCustomEccentricInY;
                            }
                            
                            if (userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomPatternType != null)
                            {
                                this.SelectedPatternType = userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomPatternType;
                                this.Count = userControl3DBME.Instance._bMEValuesTo3D.SelectedCustomPatternType.AnchorCount;
                            }
                            else if(BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType != null)
                            {
                                if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData != null)
                                {
                                    // Writes the count onto the currently selected pattern object
                                    // before mirroring it into Count, so the pattern and the view
                                    // agree.
                                    this.SelectedPatternType.AnchorCount = (int)(Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.Count);
                                    this.Count = this.SelectedPatternType.AnchorCount;
                                }
                            }
                        }
                        // Runs for both branches after the anchor data is settled.
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.RotationCheck_Overall3D:
                        // Rotation only updates the 3D control, with no calculation.
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        break;
                    case BMEProperties.EquipmentCGxD_Overall3D:
                        // The centroid cases read the value back from the 3D holder through the
                        // setter, which also copies it to the business object, and then notify the
                        // 3D control. None of them recalculates here.
                        CGx = userControl3DBME.Instance._bMEValuesTo3D.CGx;
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        break;
                    case BMEProperties.EquipmentCGyD_Overall3D:
                        CGy = userControl3DBME.Instance._bMEValuesTo3D.CGy;
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        break;
                    case BMEProperties.EquipmentCGzD_Overall3D:
                        CGz = userControl3DBME.Instance._bMEValuesTo3D.CGz;
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        break;
                    case BMEProperties.PadThickness_Overall3D:
                        // Pad thickness is only shown in 3D from here, without a calculation.
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        break;
                    default:
                        // Any other BMEProperties value is only forwarded to the 3D control.
                        userControl3DBME.Instance.OnVauesReceived(propertyName);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing OnSourceUpdate", ex, new Dictionary<string, object>
                {
                    ["PropertyObject"] = obj?.ToString() ?? "null"
                });
            }
        }

        /// <summary>
        /// Sends the current rotationValue to the 3D holder, notifies the 3D control and marks
        /// IsRotationChange, then flips the value. Successive presses therefore send 0, 1, 0, 1. A
        /// SelectedPatternType change outside a reload clears IsRotationChange again.
        /// </summary>
        private void OnRotation90Loaded()
        {
            try
            {
                Logger.DebugAsync($"Rotation Value updated for property: {rotationValue}", new Dictionary<string, object>
                {
                    ["PropertyType"] = rotationValue.ToString()
                });

                if (rotationValue == 0)
                {
                    // The holder gets the value before the notification, so the 3D control reads
                    // the current step when OnVauesReceived runs.
                    userControl3DBME.Instance._bMEValuesTo3D.RotationValue = rotationValue;
                    OnSourceUpdate(BMEProperties.RotationCheck_Overall3D);
                    Globals.Default.IsRotationChange = true;
                    rotationValue = rotationValue + 1;
                }
                else if (rotationValue == 1)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.RotationValue = rotationValue;
                    OnSourceUpdate(BMEProperties.RotationCheck_Overall3D);
                    Globals.Default.IsRotationChange = true;
                    rotationValue = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function OnRotation90Loaded : ", ex);
            }
        }

        private bool CanUserControlLoadedExecute(object obj)
        {
            return true;
        }
        /// <summary>
        /// Has no body, so executing LoadedCommand has no effect.
        /// </summary>
        private void OnUserControlLoaded()
        {
        }

        #endregion

        #region Properties

        public int DefaultIndex { get; set; }
        /// <summary>
        /// During a language reload the setter reselects the pattern whose Value equals the
        /// previous selection's, or Circle when nothing was selected. If the new list has no such
        /// entry, the selection becomes null. PropertyChanged is raised after the reselection.
        /// </summary>
        public ObservableCollection<PatternType> PatternTypes
        {
            get
            {
                return _patternTypes;
            }
            set
            {
                if (value != _patternTypes)
                {
                    _patternTypes = value;
                }
                try
                {
                    if (isLangChange)
                    {
                        // The lookup reads SelectedPatternType before it is replaced, so the old
                        // object's Value picks the matching entry from the new list.
                        SelectedPatternType = _patternTypes.FirstOrDefault(a => a.Value == (SelectedPatternType?.Value ?? (int)EnumAnchorPattern.Circle));
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function PatternTypes property : ", ex);
                }

                RaisePropertyChanged("PatternTypes");
            }
        }

        /// <summary>
        /// Raises PropertyChanged first, then copies the pattern to the business object with
        /// CanCalculate held false. Outside a reload it sets Count, updates the 3D holder and
        /// clears IsRotationChange. A null value makes value.AnchorCount throw; that is logged
        /// after the business object has already been updated.
        /// </summary>
        public PatternType SelectedPatternType
        {
            get
            {
                return _selectedPatternType;
            }
            set
            {
                if (value != _selectedPatternType)
                {
                    _selectedPatternType = value;
                }

                RaisePropertyChanged("SelectedPatternType");
                try
                {
                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType = value;
                    }

                    BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;

                    if (!isLangChange)
                    {
                        Count = value.AnchorCount;

                        userControl3DBME.Instance._bMEValuesTo3D.SelectedPatternType = value;
                        Globals.Default.IsRotationChange = false;

                        // For the Custom pattern the count comes from the placed anchor points
                        // when listAnchorPoints exists. For example, five points give Count 5,
                        // replacing the AnchorCount set above.
                        if (value.Value == (int)EnumAnchorPattern.Custom)
                        {
                            if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                            {
                                Count = (int)(Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count);
                            }
                        }
                        else
                        {
                            Count = value.AnchorCount;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function SelectedPatternType property : ", ex);
                }
            }
        }

        /// <summary>
        /// Same reselection rule as PatternTypes, defaulting to PlateWasher when nothing was
        /// selected.
        /// </summary>
        public ObservableCollection<StandoffType> StandoffTypes
        {
            get
            {
                return _standoffTypes;
            }
            set
            {
                if (value != _standoffTypes)
                {
                    _standoffTypes = value;
                }
                try
                {
                    if (isLangChange)
                    {
                        SelectedStandoffType = _standoffTypes.FirstOrDefault(a => a.Value == (SelectedStandoffType?.Value ?? (int)EnumStandoffType.PlateWasher));
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function StandoffTypes property : ", ex);
                }

                RaisePropertyChanged("StandoffTypes");
            }
        }

        /// <summary>
        /// The standoff type goes only to the business object, not to the 3D holder, and is skipped
        /// during a reload.
        /// </summary>
        public StandoffType SelectedStandoffType
        {
            get
            {
                return _selectedStandoffType;
            }
            set
            {
                if (value != _selectedStandoffType)
                {
                    _selectedStandoffType = value;
                }

                RaisePropertyChanged("SelectedStandoffType");

                if (!isLangChange)
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.SelectedStandoffType = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same reselection rule as PatternTypes, defaulting to Rectangular.
        /// </summary>
        public ObservableCollection<PlateShape> PlateShapes
        {
            get
            {
                return _plateShapes;
            }
            set
            {
                if (value != _plateShapes)
                {
                    _plateShapes = value;
                }
                try
                {
                    if (isLangChange)
                    {
                        SelectedPlateShape = _plateShapes.FirstOrDefault(a => a.Value == (SelectedPlateShape?.Value ?? (int)EnumPlateShapes.Rectangular));
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function SelectedPlateShape property : ", ex);
                }

                RaisePropertyChanged("PlateShapes");
            }
        }

        /// <summary>
        /// Clears CanCalculate on entry and restores it only on the non-reload path, after the
        /// business object has the new shape; during a reload OnLanguageReload restores it. Outside
        /// a reload, both branches reset Strength to 36000 for US or 248 for SI units and
        /// BasePlateThickness to 0.01. A custom shape also disables the strength, thickness and
        /// degree-of-restraint inputs.
        /// </summary>
        public PlateShape SelectedPlateShape
        {
            get
            {
                return _selectedPlateShape;
            }
            set
            {
                BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = false;
                if (value != _selectedPlateShape)
                {
                    _selectedPlateShape = value;
                }

                RaisePropertyChanged("SelectedPlateShape");
                try
                {
                    if (!isLangChange)
                    {
                        // The 3D holder gets the shape first, so the Strength and
                        // BasePlateThickness setters below write into a holder that already shows
                        // the new shape.
                        userControl3DBME.Instance._bMEValuesTo3D.SelectedPlateShape = value;

                        if (value != null && value.Value == (int)EnumPlateShapes.Custom)
                        {
                            IsStrengthEnable = false;
                            IsBasePlateThicknessEnable = false;
                            IsDegofRestraintEnable = false;
                            
                            // If CurrentDesignUnit matches neither unit, Strength keeps its
                            // previous value. BasePlateThickness is still reset.
                            if (Globals.Default.CurrentDesignUnit == (int)EnumBaseMountedMatUnit.US)
                            {
                                Strength = 36000;
                            }
                            else if (Globals.Default.CurrentDesignUnit == (int)EnumBaseMountedMatUnit.SI)
                            {
                                Strength = 248;
                            }
                            BasePlateThickness = 0.01;
                        }
                        else
                        {
                            IsStrengthEnable = true;
                            IsBasePlateThicknessEnable = true;

                            if (Globals.Default.CurrentDesignUnit == (int)EnumBaseMountedMatUnit.US)
                            {
                                Strength = 36000;
                            }
                            else if (Globals.Default.CurrentDesignUnit == (int)EnumBaseMountedMatUnit.SI)
                            {
                                Strength = 248;
                            }
                            BasePlateThickness = 0.01;
                        }
                        // Runs after the strength and thickness defaults, so the warning reflects
                        // the newly chosen shape.
                        ShowWarningOnBasePlateNotSelected();

                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedPlateShape = value;
                        }

                        BaseMounted.Instance._baseMountedBusinessObject.CanCalculate = true;

                        // Guarantees a non-zero base plate thickness for any shape whose Value is
                        // not 1, including a null shape.
                        if (value == null || value.Value != 1)
                        {
                            if (_basePlateThickness == 0)
                            {
                                BasePlateThickness = 0.01;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function SelectedPlateShape property : ", ex);
                }
            }
        }

        /// <summary>
        /// Same reselection rule as PatternTypes, defaulting to EmbedPlate.
        /// </summary>
        public ObservableCollection<BaseMaterialForm> Types
        {
            get
            {
                return _types;
            }
            set
            {
                if (value != _types)
                {
                    _types = value;
                }
                try
                {
                    if (isLangChange)
                    {
                        SelectedType = _types.FirstOrDefault(a => a.Value == (SelectedType?.Value ?? (int)EnumMaterialForm.EmbedPlate));
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function Types property : ", ex);
                }

                RaisePropertyChanged("Types");
            }
        }

        /// <summary>
        /// Outside a reload the material form goes to both the 3D holder and the business object.
        /// During a reload only the field and the notification change.
        /// </summary>
        public BaseMaterialForm SelectedType
        {
            get
            {
                return _selectedType;
            }
            set
            {
                if (value != _selectedType)
                {
                    _selectedType = value;
                }

                RaisePropertyChanged("SelectedType");
                try
                {
                    if (!isLangChange)
                    {
                        userControl3DBME.Instance._bMEValuesTo3D.SelectedType = value;

                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedType = value;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function SelectedType property : ", ex);
                }
            }
        }

        /// <summary>
        /// Stores the value, then updates the 3D holder before the try block, so a failure there
        /// skips the business object and validation. The value is validated against the business
        /// object's Hmin. The thickness is broadcast on
        /// BaseMaterialThicknessChangedForRectangularSlab only for this preset and while
        /// CanCalculate is true.
        /// </summary>
        public double BaseMaterialThickness
        {
            get
            {
                return _baseMaterialThickness;
            }
            set
            {
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;
                }

                RaisePropertyChanged("BaseMaterialThickness");

                userControl3DBME.Instance._bMEValuesTo3D.BaseMaterialThickness = value;

                try
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialThickness = value;

                    // With the pad checked, the thickness is broadcast only when
                    // SelectedAnchorTo.Value is 2, because PadThickness broadcasts when it is 1.
                    // The validator receives the real anchor-to value.
                    if (IsHouseKeepingPadChecked)
                    {
                        double hMin = BaseMounted.Instance._baseMountedBusinessObject.Hmin;
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorTo.Value == 2 && Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment && BaseMounted.Instance._baseMountedBusinessObject.CanCalculate)
                        {
                            Messenger.Default.Send(value, "BaseMaterialThicknessChangedForRectangularSlab");
                        }
                            // Reads Result, so the setter waits for the validation before storing
                            // the messages and raising ErrorsChanged.
                            Task<RandomErrorMessage> verifiedVal = CommonValidations.ValidateBaseMaterialThickness(hMin, _baseMaterialThickness, BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorTo.Value);
                            _PropertyErrors["BaseMaterialThickness"] = verifiedVal.Result.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("BaseMaterialThickness"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key, verifiedVal.Result.Value));
                    }
                    else
                    {
                        // Without a pad the base material is the only candidate. It is broadcast
                        // whatever the anchor-to choice and validated as if the anchor-to value
                        // were 2.
                        double hMin = BaseMounted.Instance._baseMountedBusinessObject.Hmin;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment && BaseMounted.Instance._baseMountedBusinessObject.CanCalculate)
                        {
                            Messenger.Default.Send(value, "BaseMaterialThicknessChangedForRectangularSlab");
                        }
                            Task<RandomErrorMessage> verifiedVal = CommonValidations.ValidateBaseMaterialThickness(hMin, _baseMaterialThickness, 2);
                            _PropertyErrors["BaseMaterialThickness"] = verifiedVal.Result.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("BaseMaterialThickness"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key, verifiedVal.Result.Value));
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error occured in BaseMaterialThickness():", ex);
                }
            }
        }

        /// <summary>
        /// Turning an edge off shows Const_Infinity_Symbol and validates it. Turning it on restores
        /// a value: in pad mode the pad copy, or Cmin when that copy is empty. In slab mode it uses
        /// the slab copy, Cmin when the slab copy is Const_Infinity_Symbol, or
        /// Const_Infinity_Symbol when the copy is empty. For example, slab mode with
        /// SlabEdgeCxMinus at Const_Infinity_Symbol and a Cmin of 4 gives EdgeCxMinus "4".
        /// </summary>
        public bool IsEdgeCxMinus
        {
            get
            {
                return _isEdgeCxMinus;
            }
            set
            {
                if (value != _isEdgeCxMinus)
                {
                    _isEdgeCxMinus = value;
                }
                try
                {
                    if (!value)
                    {
                        EdgeCxMinus = Constants.Const_Infinity_Symbol;

                        Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCxMinusEmptyCheck(EdgeCxMinus);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCxMinus"));
                        _PropertyErrors["EdgeCxMinus"] = verifiedVal.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCxMinus", verifiedVal.Result.Value));
                    }
                    else
                    {
                        if (IsHouseKeepingPadChecked)
                        {
                            // Without a HefHminCminSmin received yet, the fallback text is "0".
                            if (PadEdgeCxMinus != null && PadEdgeCxMinus != string.Empty) { EdgeCxMinus = PadEdgeCxMinus; }
                            else if (PadEdgeCxMinus == null || PadEdgeCxMinus == string.Empty) { EdgeCxMinus = SelectedHefHminCminSmin != null?Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                        }
                        else
                        {
                            if(SlabEdgeCxMinus != null && SlabEdgeCxMinus != string.Empty)
                            {
                                if (SlabEdgeCxMinus == Constants.Const_Infinity_Symbol) { EdgeCxMinus = SelectedHefHminCminSmin != null ? Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                                else { EdgeCxMinus = SlabEdgeCxMinus; }
                            }
                            else if(SlabEdgeCxMinus == null || SlabEdgeCxMinus == string.Empty)
                            {
                                EdgeCxMinus = Constants.Const_Infinity_Symbol;
                            }                            
                        }
                    }
                    // The text-box enable flag follows the edge flag. The 3D holder and business
                    // object receive the flag only after the value has been restored.
                    IsEdgeCxMinusTxt = value;
                    RaisePropertyChanged("IsEdgeCxMinus");

                    userControl3DBME.Instance._bMEValuesTo3D.IsEdgeCxMinus = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCxMinus = value;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function IsEdgeCxMinus property : ", ex);
                }
            }
        }
        /// <summary>
        /// Only a changed value is normalized by AppendZero and saved into the copy for the current
        /// mode, keeping pad and slab values apart. In pad mode the _Calc copy becomes the string
        /// form of positive infinity, while slab mode leaves it untouched. The value is then
        /// forwarded and validated even when it did not change.
        /// </summary>
        public string EdgeCxMinus
        {
            get
            {
                return _edgeCxMinus;
            }
            set
            {
                try
                {
                    if (value != _edgeCxMinus)
                    {
                        value = AppendZero(value);
                        if (IsHouseKeepingPadChecked)
                        {
                            PadEdgeCxMinus = value;
                            _edgeCxMinus = PadEdgeCxMinus;
                            SlabEdgeCxMinus_Calc = Convert.ToString(double.PositiveInfinity);
                        }
                        else
                        {
                            SlabEdgeCxMinus = value;
                            _edgeCxMinus = SlabEdgeCxMinus;
                        }
                    }
                    RaisePropertyChanged("EdgeCxMinus");

                    userControl3DBME.Instance._bMEValuesTo3D.EdgeCxMinus = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EdgeCxMinus = value;
                        // The business object gets both the displayed edge and the calculation
                        // copy. In pad mode that copy marks the slab edge as infinite.
                        BaseMounted.Instance._baseMountedBusinessObject.SlabEdgeCxMinus = SlabEdgeCxMinus_Calc;
                    }

                    Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCxMinusEmptyCheck(value);
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCxMinus"));
                    _PropertyErrors["EdgeCxMinus"] = verifiedVal.Result.ErrorMessages;
                    // The edge name is appended to the validator key, so each edge has its own
                    // entry in the shared warning list.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCxMinus", verifiedVal.Result.Value));
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EdgeCxMinus property : ", ex);
                }
            }
        }

        /// <summary>
        /// Same rules as IsEdgeCxMinus, applied to the positive x edge with PadEdgeCxPlus,
        /// SlabEdgeCxPlus and Cmin.
        /// </summary>
        public bool IsEdgeCxPlus
        {
            get
            {
                return _isEdgeCxPlus;
            }
            set
            {
                if (value != _isEdgeCxPlus)
                {
                    _isEdgeCxPlus = value;
                }
                try
                {
                    if (!value)
                    {
                        EdgeCxPlus = Constants.Const_Infinity_Symbol;

                        Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCxPlusEmptyCheck(EdgeCxPlus);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCxPlus"));
                        _PropertyErrors["EdgeCxPlus"] = verifiedVal.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCxPlus", verifiedVal.Result.Value));
                    }
                    else
                    {
                        if (IsHouseKeepingPadChecked)
                        {
                            if (PadEdgeCxPlus != null && PadEdgeCxPlus != string.Empty) { EdgeCxPlus = PadEdgeCxPlus; }
                            else if (PadEdgeCxPlus == null || PadEdgeCxPlus == string.Empty) { EdgeCxPlus = SelectedHefHminCminSmin != null ? Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                        }
                        else
                        {
                            if (SlabEdgeCxPlus != null && SlabEdgeCxPlus != string.Empty)
                            {
                                if(SlabEdgeCxPlus == Constants.Const_Infinity_Symbol) { EdgeCxPlus = SelectedHefHminCminSmin != null ? Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                                else { EdgeCxPlus = SlabEdgeCxPlus; }
                            }
                            else if(SlabEdgeCxPlus == null || SlabEdgeCxPlus == string.Empty)
                            {
                                EdgeCxPlus = Constants.Const_Infinity_Symbol;
                            }
                        }
                    }
                    IsEdgeCxPlusTxt = value;
                    RaisePropertyChanged("IsEdgeCxPlus");

                    userControl3DBME.Instance._bMEValuesTo3D.IsEdgeCxPlus = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCxPlus = value;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function IsEdgeCxPlus property : ", ex);
                }
            }
        }
        /// <summary>
        /// Same as EdgeCxMinus, except the normalizing and copying happen before the try block. An
        /// exception rethrown by AppendZero therefore reaches the caller instead of being logged
        /// here.
        /// </summary>
        public string EdgeCxPlus
        {
            get
            {
                return _edgeCxPlus;
            }
            set
            {
                if (value != _edgeCxPlus)
                {
                    value = AppendZero(value);
                    if (IsHouseKeepingPadChecked)
                    {
                        PadEdgeCxPlus = value;
                        _edgeCxPlus = PadEdgeCxPlus;
                        SlabEdgeCxPlus_Calc = Convert.ToString(double.PositiveInfinity);
                    }
                    else
                    {
                        SlabEdgeCxPlus = value;
                        _edgeCxPlus = SlabEdgeCxPlus;
                    }
                }
                RaisePropertyChanged("EdgeCxPlus");

                userControl3DBME.Instance._bMEValuesTo3D.EdgeCxPlus = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EdgeCxPlus = value;
                        BaseMounted.Instance._baseMountedBusinessObject.SlabEdgeCxPlus = SlabEdgeCxPlus_Calc;
                    }

                    Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCxPlusEmptyCheck(value);
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCxPlus"));
                    _PropertyErrors["EdgeCxPlus"] = verifiedVal.Result.ErrorMessages;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCxPlus", verifiedVal.Result.Value));
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EdgeCxPlus property : ", ex);
                }
            }
        }

        /// <summary>
        /// Same rules as IsEdgeCxMinus, applied to the negative y edge.
        /// </summary>
        public bool IsEdgeCyMinus
        {
            get
            {
                return _isEdgeCyMinus;
            }
            set
            {
                if (value != _isEdgeCyMinus)
                {
                    _isEdgeCyMinus = value;
                }
                try
                {
                    if (!value)
                    {
                        EdgeCyMinus = Constants.Const_Infinity_Symbol;

                        Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCyMinusEmptyCheck(EdgeCyMinus);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCyMinus"));
                        _PropertyErrors["EdgeCyMinus"] = verifiedVal.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCyMinus", verifiedVal.Result.Value));
                    }
                    else
                    {
                        if (IsHouseKeepingPadChecked)
                        {
                            if (PadEdgeCyMinus != null && PadEdgeCyMinus != string.Empty) { EdgeCyMinus = PadEdgeCyMinus; }
                            else if (PadEdgeCyMinus == null || PadEdgeCyMinus == string.Empty) { EdgeCyMinus = SelectedHefHminCminSmin != null ? Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                        }
                        else
                        {
                            if (SlabEdgeCyMinus != null && SlabEdgeCyMinus != string.Empty)
                            {
                                if(SlabEdgeCyMinus == Constants.Const_Infinity_Symbol) { EdgeCyMinus = SelectedHefHminCminSmin != null ? Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                                else { EdgeCyMinus = SlabEdgeCyMinus; }
                            }
                            else if(SlabEdgeCyMinus == null || SlabEdgeCyMinus == string.Empty)
                            {
                                EdgeCyMinus = Constants.Const_Infinity_Symbol;
                            }
                        }
                    }
                    IsEdgeCyMinusTxt = value;
                    RaisePropertyChanged("IsEdgeCyMinus");

                    userControl3DBME.Instance._bMEValuesTo3D.IsEdgeCyMinus = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCyMinus = value;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function IsEdgeCyMinus property : ", ex);
                }
            }
        }

        /// <summary>
        /// Same as EdgeCxMinus, applied to the negative y edge and SlabEdgeCyMinus_Calc.
        /// </summary>
        public string EdgeCyMinus
        {
            get
            {
                return _edgeCyMinus;
            }
            set
            {
                try
                {
                    if (value != _edgeCyMinus)
                    {
                        value = AppendZero(value);
                        if (IsHouseKeepingPadChecked)
                        {
                            PadEdgeCyMinus = value;
                            _edgeCyMinus = PadEdgeCyMinus;
                            SlabEdgeCyMinus_Calc = Convert.ToString(double.PositiveInfinity);
                        }
                        else
                        {
                            SlabEdgeCyMinus = value;
                            _edgeCyMinus = SlabEdgeCyMinus;
                        }
                    }
                    RaisePropertyChanged("EdgeCyMinus");

                    userControl3DBME.Instance._bMEValuesTo3D.EdgeCyMinus = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EdgeCyMinus = value;
                        BaseMounted.Instance._baseMountedBusinessObject.SlabEdgeCyMinus = SlabEdgeCyMinus_Calc;
                    }

                    Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCyMinusEmptyCheck(value);
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCyMinus"));
                    _PropertyErrors["EdgeCyMinus"] = verifiedVal.Result.ErrorMessages;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCyMinus", verifiedVal.Result.Value));
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EdgeCyMinus property : ", ex);
                }
            }
        }

        /// <summary>
        /// Same rules as IsEdgeCxMinus, with the field write also inside the try block.
        /// </summary>
        public bool IsEdgeCyPlus
        {
            get
            {
                return _isEdgeCyPlus;
            }
            set
            {
                try
                {
                    if (value != _isEdgeCyPlus)
                    {
                        _isEdgeCyPlus = value;
                    }
                    if (!value)
                    {
                        EdgeCyPlus = Constants.Const_Infinity_Symbol;

                        Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCyPlusEmptyCheck(EdgeCyPlus);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCyPlus"));
                        _PropertyErrors["EdgeCyPlus"] = verifiedVal.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCyPlus", verifiedVal.Result.Value));
                    }
                    else
                    {
                        if (IsHouseKeepingPadChecked)
                        {
                            if (PadEdgeCyPlus != null && PadEdgeCyPlus != string.Empty) { EdgeCyPlus = PadEdgeCyPlus; }
                            else if (PadEdgeCyPlus == null || PadEdgeCyPlus == string.Empty) { EdgeCyPlus = SelectedHefHminCminSmin != null ? Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                        }
                        else
                        {
                            if (SlabEdgeCyPlus != null && SlabEdgeCyPlus != string.Empty)
                            {
                                if(SlabEdgeCyPlus == Constants.Const_Infinity_Symbol) { EdgeCyPlus = SelectedHefHminCminSmin != null ? Convert.ToString(SelectedHefHminCminSmin.Cmin):"0"; }
                                else { EdgeCyPlus = SlabEdgeCyPlus; }
                            }
                            else if(SlabEdgeCyPlus == null || SlabEdgeCyPlus == string.Empty)
                            {
                                EdgeCyPlus = Constants.Const_Infinity_Symbol;
                            }
                        }

                        // In pad mode the current edge is copied back into PadEdgeCyPlus. This
                        // also covers the case where EdgeCyPlus received its existing value and
                        // skipped its own copy.
                        if (IsHouseKeepingPadChecked && _edgeCyPlus != null)
                        {
                            PadEdgeCyPlus = _edgeCyPlus;
                        }
                    }
                    IsEdgeCyPlusTxt = value;
                    RaisePropertyChanged("IsEdgeCyPlus");

                    userControl3DBME.Instance._bMEValuesTo3D.IsEdgeCyPlus = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCyPlus = value;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function IsEdgeCyPlus property : ", ex);
                }
            }
        }

        /// <summary>
        /// Same as EdgeCxMinus, applied to the positive y edge and SlabEdgeCyPlus_Calc.
        /// </summary>
        public string EdgeCyPlus
        {
            get
            {
                return _edgeCyPlus;
            }
            set
            {
                try
                {
                    if (value != _edgeCyPlus)
                    {
                        value = AppendZero(value);
                        if (IsHouseKeepingPadChecked)
                        {
                            PadEdgeCyPlus = value;
                            _edgeCyPlus = PadEdgeCyPlus;
                            SlabEdgeCyPlus_Calc = Convert.ToString(double.PositiveInfinity);
                        }
                        else
                        {
                            SlabEdgeCyPlus = value;
                            _edgeCyPlus = SlabEdgeCyPlus;
                        }
                    }
                    RaisePropertyChanged("EdgeCyPlus");

                    userControl3DBME.Instance._bMEValuesTo3D.EdgeCyPlus = value;

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EdgeCyPlus = value;
                        BaseMounted.Instance._baseMountedBusinessObject.SlabEdgeCyPlus = SlabEdgeCyPlus_Calc;
                    }

                    Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateEdgeCyPlusEmptyCheck(value);
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCyPlus"));
                    _PropertyErrors["EdgeCyPlus"] = verifiedVal.Result.ErrorMessages;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EdgeCyPlus", verifiedVal.Result.Value));
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EdgeCyPlus property : ", ex);
                }
            }
        }
        /// <summary>
        /// Prefixes a zero to text that starts with a dot, so ".5" becomes "0.5". "1.5", "-.5" and
        /// null come back unchanged. Any exception is logged and rethrown.
        /// </summary>
        private string AppendZero(string value)
        {
            string val = value;
            int index = 0;
            try
            {
                if (value != null)
                {
                    if (value.Contains(".") && value.IndexOf(".") == index)
                    {
                        val = "0" + value;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("BME : Error in function AppendZero(): ", ex);
                throw;
            }
            return val;
        }
        /// <summary>
        /// Bound enable flag. SelectedPlateShape turns it off for the custom shape and on for the
        /// others.
        /// </summary>
        public bool IsBasePlateThicknessEnable
        {
            get
            {
                return _isBasePlateThicknessEnable;
            }
            set
            {
                if (value != _isBasePlateThicknessEnable)
                {
                    _isBasePlateThicknessEnable = value;
                }

                RaisePropertyChanged("IsBasePlateThicknessEnable");
            }
        }

        /// <summary>
        /// Assigned without an equality check. The notification uses the property's own spelling,
        /// IsGroutStrenghtVisible, which differs from the field name.
        /// </summary>
        public bool IsGroutStrenghtVisible
        {
            get
            {
                return _isGroutStrengthVisible;
            }
            set
            {
                _isGroutStrengthVisible = value;

                RaisePropertyChanged("IsGroutStrenghtVisible");
            }
        }

        public bool IsStandoffTypeEnable
        {
            get
            {
                return _isStandoffTypeEnable;
            }
            set
            {
                if (value != _isStandoffTypeEnable)
                {
                    _isStandoffTypeEnable = value;
                }

                RaisePropertyChanged("IsStandoffTypeEnable");
            }
        }

        /// <summary>
        /// Turned off by SelectedPlateShape when the custom plate shape is chosen.
        /// </summary>
        public bool IsDegofRestraintEnable
        {
            get
            {
                return _isDegofRestraintEnable;
            }
            set
            {
                if (value != _isDegofRestraintEnable)
                {
                    _isDegofRestraintEnable = value;
                }

                RaisePropertyChanged("IsDegofRestraintEnable");
            }
        }

        public bool IsProfileMemberEnable
        {
            get
            {
                return _isProfileMemberEnable;
            }
            set
            {
                if (value != _isProfileMemberEnable)
                {
                    _isProfileMemberEnable = value;
                }
                RaisePropertyChanged("IsProfileMemberEnable");
            }
        }

        /// <summary>
        /// Assigned without an equality check, then notified.
        /// </summary>
        public bool IsProfileTypeEnabled
        {
            get
            {
                return _isProfileTypeEnabled;
            }
            set
            {
                _isProfileTypeEnabled = value;
                RaisePropertyChanged("IsProfileTypeEnabled");
            }
        }

        public bool IsRotationEnable
        {
            get
            {
                return _isRotationEnable;
            }
            set
            {
                if (value != _isRotationEnable)
                {
                    _isRotationEnable = value;
                }
                RaisePropertyChanged("IsRotationEnable");
            }
        }

        public bool IsLocationXEnable
        {
            get
            {
                return _isLocationXEnable;
            }
            set
            {
                if (value != _isLocationXEnable)
                {
                    _isLocationXEnable = value;
                }
                RaisePropertyChanged("IsLocationXEnable");
            }
        }

        public bool IsLocationYEnable
        {
            get
            {
                return _isLocationYEnable;
            }
            set
            {
                if (value != _isLocationYEnable)
                {
                    _isLocationYEnable = value;
                }
                RaisePropertyChanged("IsLocationYEnable");
            }
        }

        /// <summary>
        /// Updates the 3D holder before the try block and the business object inside it, then
        /// validates the value as a base plate strength. The key in the shared list gets "Strength"
        /// appended.
        /// </summary>
        public int Strength
        {
            get
            {
                return _strength;
            }
            set
            {
                if (value != _strength)
                {
                    _strength = value;
                }

                RaisePropertyChanged("Strength");
                userControl3DBME.Instance._bMEValuesTo3D.BasePlateStrength = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.Strength = value;
                    }

                    // The int is widened to double for the validator, and the second argument is
                    // passed as false.
                    Task<RandomErrorMessage> verifiedVal = RectangularSlabValidations.ValidateBasePlateStrength((double)value, false);
                    _PropertyErrors["Strength"] = verifiedVal.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("Strength"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "Strength", verifiedVal.Result.Value));
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function Strength property : ", ex);
                }
            }
        }

        public bool IsStrengthEnable
        {
            get
            {
                return _isStrengthEnable;
            }
            set
            {
                if (value != _isStrengthEnable)
                {
                    _isStrengthEnable = value;
                }

                RaisePropertyChanged("IsStrengthEnable");
            }
        }

        /// <summary>
        /// Has no validation. PropertyChanged is raised last, after the 3D holder and business
        /// object have the value.
        /// </summary>
        public double BasePlateThickness
        {
            get
            {
                return _basePlateThickness;
            }
            set
            {
                if (value != _basePlateThickness)
                {
                    _basePlateThickness = value;
                }

                userControl3DBME.Instance._bMEValuesTo3D.BasePlateThickness = value;

                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BasePlateThickness = value;
                }

                RaisePropertyChanged("BasePlateThickness");
            }
        }

        /// <summary>
        /// Assigned unconditionally and sent to the business object only; the 3D holder does not
        /// receive it.
        /// </summary>
        public int GroutStrength
        {
            get
            {
                return _groutStrength;
            }
            set
            {
                _groutStrength = value;

                RaisePropertyChanged("GroutStrength");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.GroutStrength = value;
                }
            }
        }

        /// <summary>
        /// Forwarded to the 3D holder and business object without validation.
        /// </summary>
        public double EquipmentWeight
        {
            get
            {
                return _equipmentWeight;
            }
            set
            {
                if (value != _equipmentWeight)
                {
                    _equipmentWeight = value;
                }

                RaisePropertyChanged("EquipmentWeight");

                userControl3DBME.Instance._bMEValuesTo3D.EquipmentWeight = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.EquipmentWeight = value;
                }
            }
        }

        /// <summary>
        /// Same reselection rule as PatternTypes, defaulting to Rectangular.
        /// </summary>
        public ObservableCollection<EquipmentShape> EquipmentShapes
        {
            get
            {
                return _equipmentShapes;
            }
            set
            {
                if (value != _equipmentShapes)
                {
                    _equipmentShapes = value;
                }
                try
                {
                    if (isLangChange)
                    {
                        SelectedEquipmentShape = _equipmentShapes.FirstOrDefault(a => a.Value == (SelectedEquipmentShape?.Value ?? (int)EnumEquipmentShapes.Rectangular));
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EquipmentShapes property : ", ex);
                }

                RaisePropertyChanged("EquipmentShapes");
            }
        }

        /// <summary>
        /// Only a real change raises PropertyChanged and, outside a reload, maps the equipment
        /// shape to a plate shape by English name. Cylindrical becomes Circular and Rectangular
        /// stays Rectangular, with radius, length and width copied across. The rest runs on every
        /// assignment: enable flags, equipment dimensions, business object, centroid flags and
        /// validation.
        /// </summary>
        public EquipmentShape SelectedEquipmentShape
        {
            get
            {
                return _selectedEquipmentShape;
            }
            set
            {
                try
                {
                    if (value != _selectedEquipmentShape)
                    {
                        _selectedEquipmentShape = value;
                        RaisePropertyChanged("SelectedEquipmentShape");
                        if (!isLangChange)
                        {
                            // A null value throws here and is logged. An English name other than
                            // the two listed leaves the plate shape alone.
                            if (_selectedEquipmentShape.EngName.Equals("Cylindrical"))
                            {
                                // If the list lacks the matching plate shape, the lookup gives
                                // null and the dimension writes throw, which is logged.
                                SelectedPlateShape = PlateShapes.FirstOrDefault(x => x.Value == (int)EnumPlateShapes.Circular);
                                SelectedPlateShape.Radius = (double)_selectedEquipmentShape.Radius;
                                SelectedPlateShape.Length = (double)_selectedEquipmentShape.Length;
                                SelectedPlateShape.Width = (double)_selectedEquipmentShape.Width;
                            }
                            else if (_selectedEquipmentShape.EngName.Equals("Rectangular"))
                            {
                                SelectedPlateShape = PlateShapes.FirstOrDefault(x => x.Value == (int)EnumPlateShapes.Rectangular);
                                SelectedPlateShape.Length = (double)_selectedEquipmentShape.Length;
                                SelectedPlateShape.Width = (double)_selectedEquipmentShape.Width;
                                SelectedPlateShape.Radius = (double)_selectedEquipmentShape.Radius;
                            }
                        }
                    }

                    if (!isLangChange)
                    {
                        userControl3DBME.Instance._bMEValuesTo3D.SelectedEquipmentShape = _selectedEquipmentShape;

                        // Value 2 switches to diameter input. The flags are set before the
                        // dimensions so the length, width and diameter setters pass the new flags
                        // to their validators.
                        if (SelectedEquipmentShape.Value == 2)
                        {
                            IsEquipmentLengthEnabled = false;
                            IsEquipmentDiameterEnabled = true;
                        }
                        else
                        {
                            IsEquipmentLengthEnabled = true;
                            IsEquipmentDiameterEnabled = false;
                        }

                        EquipmentHeight = _selectedEquipmentShape.Height;
                        EquipmentLength = _selectedEquipmentShape.Length;
                        EquipmentWidth = _selectedEquipmentShape.Width;
                        // The shape stores a radius, so the diameter is twice it; radius 15 gives
                        // EquipmentDiameter 30.
                        EquipmentDiameter = _selectedEquipmentShape.Radius * 2;
                        if(Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape = _selectedEquipmentShape;
                            // The business object receives the plate shape chosen above together
                            // with the equipment shape.
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedPlateShape = _selectedPlateShape;
                        }
                    }

                    // On a new or saved design load, a zero centroid coordinate counts as inside
                    // and a non-zero one keeps its current flag.
                    if (Globals.Default.IsNewOrSavedDesignLoad)
                    {
                        if (_cGx == 0)
                        {
                            IsCGxInsideEquipment = true;
                        }
                        if (_cGy == 0)
                        {
                            IsCGyInsideEquipment = true;
                        }
                    }
                    else
                    {
                        // Otherwise a coordinate counts as inside when it is zero, or when
                        // ErrorList3D exists and lacks the matching entry. With ErrorList3D null
                        // and _cGx 5, the flag becomes false.
                        if (_cGx == 0 || (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("CentroidEccentricityHorizontal")))
                        {
                            IsCGxInsideEquipment = true;
                        }
                        else
                        {
                            IsCGxInsideEquipment = false;
                        }
                        if (_cGy == 0 || (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("CentroidEccentricityVertical")))
                        {
                            IsCGyInsideEquipment = true;
                        }
                        else
                        {
                            IsCGyInsideEquipment = false;
                        }
                    }

                    // Validates the two inside flags together and sends the result to the shared
                    // warning list, without storing it in _PropertyErrors.
                    Task<RandomErrorMessage> verifiedVal = BaseMountedValidations.ValidateCentroidCGxDiameterValue(IsCGxInsideEquipment, IsCGyInsideEquipment, true);
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key, verifiedVal.Result.Value));
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function SelectedEquipmentShape property : ", ex);
                }

            }
        }

        /// <summary>
        /// Updates the 3D holder, validates and copies the height to the business object. A zero
        /// height clears the stored beam profile points when either the length or the diameter
        /// input is enabled.
        /// </summary>
        public double EquipmentHeight
        {
            get
            {
                return _equipmentHeight;
            }
            set
            {
                if (value != _equipmentHeight)
                {
                    _equipmentHeight = value;
                }

                RaisePropertyChanged("EquipmentHeight");

                userControl3DBME.Instance._bMEValuesTo3D.EquipmentHeight = value;
                try
                {
                    Task<RandomErrorMessage> verifiedVal = BaseMountedValidations.ValidateEquipmentHeightValue(value);
                    _PropertyErrors["EquipmentHeight"] = verifiedVal.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EquipmentHeight"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EquipmentHeight", verifiedVal.Result.Value));

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EquipmentHeight = value;
                        if (EquipmentHeight == 0)
                        {
                            if (IsEquipmentLengthEnabled || IsEquipmentDiameterEnabled)
                            {
                                if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.plateData != null)
                                {
                                    // Clearing beamProfilePoints assumes plateData.beamProfileData
                                    // is set. Only plateData itself is checked first.
                                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EquipmentHeight property : ", ex);
                }
            }
        }

        /// <summary>
        /// Validated with IsEquipmentLengthEnabled. A zero length clears the beam profile points
        /// only while the length input is enabled.
        /// </summary>
        public double EquipmentLength
        {
            get
            {
                return _equipmentLength;
            }
            set
            {
                if (value != _equipmentLength)
                {
                    _equipmentLength = value;
                }
                RaisePropertyChanged("EquipmentLength");
                userControl3DBME.Instance._bMEValuesTo3D.EquipmentLength = value;
                try
                {
                    Task<RandomErrorMessage> verifiedVal = BaseMountedValidations.ValidateEquipmentLengthValue(value, IsEquipmentLengthEnabled);
                    _PropertyErrors["EquipmentLength"] = verifiedVal.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EquipmentLength"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EquipmentLength", verifiedVal.Result.Value));

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength = value;
                        if (EquipmentLength == 0)
                        {
                            if (IsEquipmentLengthEnabled)
                            {
                                if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.plateData != null)
                                {
                                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EquipmentLength property : ", ex);
                }
            }
        }

        public bool IsEquipmentLengthEnabled
        {
            get
            {
                return _isEquipmentLengthEnabled;
            }
            set
            {
                if (value != _isEquipmentLengthEnabled)
                {
                    _isEquipmentLengthEnabled = value;
                }
                RaisePropertyChanged("IsEquipmentLengthEnabled");
            }
        }

        /// <summary>
        /// Width also uses IsEquipmentLengthEnabled, both for validation and for clearing the beam
        /// profile points at zero.
        /// </summary>
        public double EquipmentWidth
        {
            get
            {
                return _equipmentWidth;
            }
            set
            {
                if (value != _equipmentWidth)
                {
                    _equipmentWidth = value;
                }
                RaisePropertyChanged("EquipmentWidth");
                userControl3DBME.Instance._bMEValuesTo3D.EquipmentWidth = value;
                try
                {
                    Task<RandomErrorMessage> verifiedVal = BaseMountedValidations.ValidateEquipmentWidthValue(value, IsEquipmentLengthEnabled);
                    _PropertyErrors["EquipmentWidth"] = verifiedVal.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EquipmentWidth"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EquipmentWidth", verifiedVal.Result.Value));

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth = value;
                        if (EquipmentWidth == 0)
                        {
                            if (IsEquipmentLengthEnabled)
                            {
                                if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.plateData != null)
                                {
                                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EquipmentWidth property : ", ex);
                }
            }
        }

        public bool IsEquipmentDiameterEnabled
        {
            get
            {
                return _isEquipmentDiameterEnabled;
            }
            set
            {
                if (value != _isEquipmentDiameterEnabled)
                {
                    _isEquipmentDiameterEnabled = value;
                }
                RaisePropertyChanged("IsEquipmentDiameterEnabled");
            }
        }

        /// <summary>
        /// Uses IsEquipmentDiameterEnabled for validation and for clearing the beam profile points
        /// at zero.
        /// </summary>
        public double EquipmentDiameter
        {
            get
            {
                return _equipmentDiameter;
            }
            set
            {
                if (value != _equipmentDiameter)
                {
                    _equipmentDiameter = value;
                }

                RaisePropertyChanged("EquipmentDiameter");
                userControl3DBME.Instance._bMEValuesTo3D.EquipmentDiameter = value;
                try
                {
                    Task<RandomErrorMessage> verifiedVal = BaseMountedValidations.ValidateEquipmentDiameterValue(value, IsEquipmentDiameterEnabled);
                    _PropertyErrors["EquipmentDiameter"] = verifiedVal.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("EquipmentDiameter"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "EquipmentDiameter", verifiedVal.Result.Value));

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter = value;
                        if (EquipmentDiameter == 0)
                        {
                            if (IsEquipmentDiameterEnabled)
                            {
                                if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.plateData != null)
                                {
                                    Globals.Default.PlateAndAnchorData.plateData.beamProfileData.beamProfilePoints = null;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function EquipmentDiameter property : ", ex);
                }
            }
        }

        /// <summary>
        /// CGx and CGy go to the 3D holder and business object without validation here. Their
        /// inside flags are checked through ValidateCentroidCGxDiameterValue in
        /// SelectedEquipmentShape.
        /// </summary>
        public double CGx
        {
            get
            {
                return _cGx;
            }
            set
            {
                if (value != _cGx)
                {
                    _cGx = value;
                }

                RaisePropertyChanged("CGx");

                userControl3DBME.Instance._bMEValuesTo3D.CGx = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.CGx = value;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function CGx property : ", ex);
                }
            }
        }

        public double CGy
        {
            get
            {
                return _cGy;
            }
            set
            {
                if (value != _cGy)
                {
                    _cGy = value;
                }

                RaisePropertyChanged("CGy");

                userControl3DBME.Instance._bMEValuesTo3D.CGy = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.CGy = value;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function CGy property : ", ex);
                }
            }
        }

        /// <summary>
        /// Unlike CGx and CGy, CGz is validated in its setter and the key gets "CGz" appended.
        /// </summary>
        public double CGz
        {
            get
            {
                return _cGz;
            }
            set
            {
                if (value != _cGz)
                {
                    _cGz = value;
                }
                RaisePropertyChanged("CGz");

                userControl3DBME.Instance._bMEValuesTo3D.CGz = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.CGz = value;
                    }

                    Task<RandomErrorMessage> verifiedVal = BaseMountedValidations.ValidateEquipmentCGz(value);
                    _PropertyErrors["CGz"] = verifiedVal.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("CGz"));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key + "CGz", verifiedVal.Result.Value));
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function CGz property : ", ex);
                }
            }
        }

        /// <summary>
        /// Goes to the business object but not to the 3D holder. The 3D custom pattern count is set
        /// separately in the Custom_Anchor case.
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                if (value != _count)
                {
                    _count = value;
                }

                RaisePropertyChanged("Count");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.Count = value;
                }
            }
        }

        /// <summary>
        /// Mirrors the inside flag to the business object for this preset; the 3D holder is not
        /// updated from here.
        /// </summary>
        public bool IsCGxInsideEquipment
        {
            get
            {
                return _isCGxInsideEquipment;
            }
            set
            {
                if (value != _isCGxInsideEquipment)
                {
                    _isCGxInsideEquipment = value;
                }

                RaisePropertyChanged("IsCGxInsideEquipment");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsCGxInsideEquipment = value;
                }
            }
        }

        public bool IsCGyInsideEquipment
        {
            get
            {
                return _isCGyInsideEquipment;
            }
            set
            {
                if (value != _isCGyInsideEquipment)
                {
                    _isCGyInsideEquipment = value;
                }

                RaisePropertyChanged("IsCGyInsideEquipment");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsCGyInsideEquipment = value;
                }
            }
        }

        /// <summary>
        /// Besides storing the check flag, it sets the matching Txt flag to the same value,
        /// overwriting any Txt value set earlier. IsHouseKeepingPadChecked sets the Txt flags after
        /// these for that reason.
        /// </summary>
        public bool IsEdgeCxMinusChk
        {
            get
            {
                return _isEdgeCxMinusChk;
            }
            set
            {
                if (value != _isEdgeCxMinusChk)
                {
                    _isEdgeCxMinusChk = value;
                }
                IsEdgeCxMinusTxt = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCxMinusChk = value;
                }
                RaisePropertyChanged("IsEdgeCxMinusChk");
            }
        }

        public bool IsEdgeCxPlusChk
        {
            get
            {
                return _isEdgeCxPlusChk;
            }
            set
            {
                if (value != _isEdgeCxPlusChk)
                {
                    _isEdgeCxPlusChk = value;
                }
                IsEdgeCxPlusTxt = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCxPlusChk = value;
                }
                RaisePropertyChanged("IsEdgeCxPlusChk");
            }
        }

        public bool IsEdgeCyMinusChk
        {
            get
            {
                return _isEdgeCyMinusChk;
            }
            set
            {
                if (value != _isEdgeCyMinusChk)
                {
                    _isEdgeCyMinusChk = value;
                }
                IsEdgeCyMinusTxt = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCyMinusChk = value;
                }
                RaisePropertyChanged("IsEdgeCyMinusChk");
            }
        }

        public bool IsEdgeCyPlusChk
        {
            get
            {
                return _isEdgeCyPlusChk;
            }
            set
            {
                if (value != _isEdgeCyPlusChk)
                {
                    _isEdgeCyPlusChk = value;
                }
                IsEdgeCyPlusTxt = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCyPlusChk = value;
                }
                RaisePropertyChanged("IsEdgeCyPlusChk");
            }
        }

        /// <summary>
        /// Txt flags are also set by the IsEdgeC flag setters and by IsHouseKeepingPadChecked. Each
        /// write is copied to the business object.
        /// </summary>
        public bool IsEdgeCxMinusTxt
        {
            get
            {
                return _isEdgeCxMinusTxt;
            }
            set
            {
                if (value != _isEdgeCxMinusTxt)
                {
                    _isEdgeCxMinusTxt = value;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCxMinusTxt = value;
                }
                RaisePropertyChanged("IsEdgeCxMinusTxt");
            }
        }

        public bool IsEdgeCxPlusTxt
        {
            get
            {
                return _isEdgeCxPlusTxt;
            }
            set
            {
                if (value != _isEdgeCxPlusTxt)
                {
                    _isEdgeCxPlusTxt = value;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCxPlusTxt = value;
                }
                RaisePropertyChanged("IsEdgeCxPlusTxt");
            }
        }

        public bool IsEdgeCyMinusTxt
        {
            get
            {
                return _isEdgeCyMinusTxt;
            }
            set
            {
                if (value != _isEdgeCyMinusTxt)
                {
                    _isEdgeCyMinusTxt = value;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCyMinusTxt = value;
                }
                RaisePropertyChanged("IsEdgeCyMinusTxt");
            }
        }

        public bool IsEdgeCyPlusTxt
        {
            get
            {
                return _isEdgeCyPlusTxt;
            }
            set
            {
                if (value != _isEdgeCyPlusTxt)
                {
                    _isEdgeCyPlusTxt = value;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsEdgeCyPlusTxt = value;
                }
                RaisePropertyChanged("IsEdgeCyPlusTxt");
            }
        }

        /// <summary>
        /// Plain storage, written by EdgeCxMinus in slab mode and read by IsEdgeCxMinus and
        /// IsHouseKeepingPadChecked.
        /// </summary>
        public string SlabEdgeCxMinus
        {
            get
            {
                return _slabEdgeCxMinus;
            }
            set
            {
                if (value != _slabEdgeCxMinus)
                {
                    _slabEdgeCxMinus = value;
                }
                RaisePropertyChanged("SlabEdgeCxMinus");
            }
        }
        /// <summary>
        /// Slab copy of the positive x edge, read when IsEdgeCxPlus is switched on or the pad is
        /// unchecked.
        /// </summary>
        public string SlabEdgeCxPlus
        {
            get
            {
                return _slabEdgeCxPlus;
            }
            set
            {
                if (value != _slabEdgeCxPlus)
                {
                    _slabEdgeCxPlus = value;
                }
                RaisePropertyChanged("SlabEdgeCxPlus");
            }
        }
        /// <summary>
        /// Slab copy of the negative y edge, kept the same way as SlabEdgeCxMinus.
        /// </summary>
        public string SlabEdgeCyMinus
        {
            get
            {
                return _slabEdgeCyMinus;
            }
            set
            {
                if (value != _slabEdgeCyMinus)
                {
                    _slabEdgeCyMinus = value;
                }
                RaisePropertyChanged("SlabEdgeCyMinus");
            }
        }
        /// <summary>
        /// Slab copy of the positive y edge, kept the same way as SlabEdgeCxMinus.
        /// </summary>
        public string SlabEdgeCyPlus
        {
            get
            {
                return _slabEdgeCyPlus;
            }
            set
            {
                if (value != _slabEdgeCyPlus)
                {
                    _slabEdgeCyPlus = value;
                }
                RaisePropertyChanged("SlabEdgeCyPlus");
            }
        }
        /// <summary>
        /// Pad copy written by EdgeCxPlus in pad mode and read back by IsEdgeCxPlus when the edge
        /// is switched on.
        /// </summary>
        public string PadEdgeCxPlus
        {
            get
            {
                return _padEdgeCxPlus;
            }
            set
            {
                if (value != _padEdgeCxPlus)
                {
                    _padEdgeCxPlus = value;
                }
                RaisePropertyChanged("PadEdgeCxPlus");
            }
        }
        /// <summary>
        /// Pad copy of the negative x edge, used only while the pad is checked.
        /// </summary>
        public string PadEdgeCxMinus
        {
            get
            {
                return _padEdgeCxMinus;
            }
            set
            {
                if (value != _padEdgeCxMinus)
                {
                    _padEdgeCxMinus = value;
                }
                RaisePropertyChanged("PadEdgeCxMinus");
            }
        }
        public string PadEdgeCyMinus
        {
            get
            {
                return _padEdgeCyMinus;
            }
            set
            {
                if (value != _padEdgeCyMinus)
                {
                    _padEdgeCyMinus = value;
                }
                RaisePropertyChanged("PadEdgeCyMinus");
            }
        }
        /// <summary>
        /// Pad copy of the positive y edge, also refreshed by IsEdgeCyPlus after it restores the
        /// edge.
        /// </summary>
        public string PadEdgeCyPlus
        {
            get
            {
                return _padEdgeCyPlus;
            }
            set
            {
                if (value != _padEdgeCyPlus)
                {
                    _padEdgeCyPlus = value;
                }
                RaisePropertyChanged("PadEdgeCyPlus");
            }
        }

        /// <summary>
        /// The field is written first, so the edge setters called below store into the pad or slab
        /// copies according to the new mode.
        /// </summary>
        public bool IsHouseKeepingPadChecked
        {
            get
            {
                return _isHouseKeepingPadChecked;
            }
            set
            {
                if (value != _isHouseKeepingPadChecked)
                {
                    _isHouseKeepingPadChecked = value;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsHouseKeepingPadChecked = value;
                }
                RaisePropertyChanged("IsHouseKeepingPadChecked");

                userControl3DBME.Instance._bMEValuesTo3D.IsHouseKeepingPadChecked = value;
                try
                {
                    // Checking the pad sets pad thickness to 10 and validates it, turns the check
                    // flags off and the Txt flags on, then switches each edge on. The Txt flags
                    // must follow the check flags, which overwrite them. Each edge is restored
                    // from its pad copy or Cmin, and BaseMaterialThickness is re-run so its
                    // pad-mode validation and broadcast apply.
                    if (value)
                    {
                        IsPadThicknessEnabled = true;
                        PadThickness = 10;
                        IsEdgeCxMinusChk = false;
                        IsEdgeCxPlusChk = false;
                        IsEdgeCyMinusChk = false;
                        IsEdgeCyPlusChk = false;
                        IsEdgeCxMinusTxt = true;
                        IsEdgeCxPlusTxt = true;
                        IsEdgeCyMinusTxt = true;
                        IsEdgeCyPlusTxt = true;
                        IsEdgeCxMinus = true;
                        IsEdgeCxPlus = true;
                        IsEdgeCyMinus = true;
                        IsEdgeCyPlus = true;
                        BaseMaterialThickness = _baseMaterialThickness;
                    }
                    else
                    {
                        // Unchecking leaves an edge on unless its slab copy is
                        // Const_Infinity_Symbol, then turns the check flags on. The Txt flags are
                        // reset to match the edge flags afterwards, because the check setters just
                        // forced them true.
                        IsEdgeCxMinus = (SlabEdgeCxMinus == Constants.Const_Infinity_Symbol) ? false : true;
                        IsEdgeCxPlus = (SlabEdgeCxPlus == Constants.Const_Infinity_Symbol) ? false : true;
                        IsEdgeCyMinus = (SlabEdgeCyMinus == Constants.Const_Infinity_Symbol) ? false : true;
                        IsEdgeCyPlus = (SlabEdgeCyPlus == Constants.Const_Infinity_Symbol) ? false : true;

                        IsPadThicknessEnabled = false;                        
                        IsEdgeCxMinusChk = true;
                        IsEdgeCxPlusChk = true;
                        IsEdgeCyMinusChk = true;
                        IsEdgeCyPlusChk = true;

                        IsEdgeCxMinusTxt = (IsEdgeCxMinus) ?  true : false;
                        IsEdgeCxPlusTxt = (IsEdgeCxPlus) ? true : false;
                        IsEdgeCyMinusTxt = (IsEdgeCyMinus) ?  true : false;
                        IsEdgeCyPlusTxt = (IsEdgeCyPlus) ?  true : false;
                        

                        // Pad thickness is zeroed, which takes the no-pad path in its setter, and
                        // base material thickness is revalidated in slab mode.
                        PadThickness = 0;
                        BaseMaterialThickness = _baseMaterialThickness;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function IsHouseKeepingPadChecked property : ", ex);
                }
            }
        }

        public bool IsPadThicknessEnabled
        {
            get
            {
                return _isPadThicknessEnabled;
            }
            set
            {
                if (value != _isPadThicknessEnabled)
                {
                    _isPadThicknessEnabled = value;
                }
                RaisePropertyChanged("IsPadThicknessEnabled");
            }
        }

        /// <summary>
        /// With the pad checked, the thickness is validated against Hmin and the anchor-to value.
        /// It is broadcast when SelectedAnchorTo.Value is 1 and CanCalculate is true.
        /// </summary>
        public double PadThickness
        {
            get
            {
                return _padThickness;
            }
            set
            {
                if (value != _padThickness)
                {
                    _padThickness = value;
                }
                RaisePropertyChanged("PadThickness");

                userControl3DBME.Instance._bMEValuesTo3D.PadThickness = value;
                try
                {
                    double hMin= 0;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject.PadThickness = value;
                    }
                    if (IsHouseKeepingPadChecked)
                    {
                        hMin = BaseMounted.Instance._baseMountedBusinessObject.Hmin;
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorTo.Value == 1 && Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment && BaseMounted.Instance._baseMountedBusinessObject.CanCalculate)
                        {
                            Messenger.Default.Send(value, "BaseMaterialThicknessChangedForRectangularSlab");
                        }
                            Task<RandomErrorMessage> verifiedVal = CommonValidations.ValidatePadThickness(_padThickness, BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorTo.Value, hMin);
                            _PropertyErrors["PadThickness"] = verifiedVal.Result.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("PadThickness"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key, verifiedVal.Result.Value));
                    }
                    else
                    {
                        // Without a pad the validator still runs to obtain its key, but the stored
                        // errors become null, so GetErrors returns null for PadThickness. The
                        // shared list receives that key with empty text.
                        hMin = BaseMounted.Instance._baseMountedBusinessObject.Hmin;
                            Task<RandomErrorMessage> verifiedVal = CommonValidations.ValidatePadThickness(_padThickness, BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorTo.Value, hMin);
                            _PropertyErrors["PadThickness"] = null;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("PadThickness"));
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(verifiedVal.Result.Key, string.Empty));
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.ErrorAsync("Error in function PadThickness property : ", ex);
                }
            }
        }

        /// <summary>
        /// Popup flag set by the input-change handlers and cleared together with the others by
        /// TimerTick.
        /// </summary>
        public bool CGxOpen
        {
            get
            {
                return _CGxOpen;
            }
            set
            {
                if (value != _CGxOpen)
                {
                    _CGxOpen = value;
                }
                RaisePropertyChanged("CGxOpen");
            }
        }

        public bool CGyOpen
        {
            get
            {
                return _CGyOpen;
            }
            set
            {
                if (value != _CGyOpen)
                {
                    _CGyOpen = value;
                }
                RaisePropertyChanged("CGyOpen");
            }
        }

        public bool CGzOpen
        {
            get
            {
                return _CGzOpen;
            }
            set
            {
                if (value != _CGzOpen)
                {
                    _CGzOpen = value;
                }
                RaisePropertyChanged("CGzOpen");
            }
        }

        /// <summary>
        /// Assigned by each input-change handler just before its popup flag is set, so the popup
        /// opens with current text.
        /// </summary>
        public string CentroidInputValidationMsg
        {
            get
            {
                return _centroidInputValidationMsg;
            }
            set
            {
                if (value != _centroidInputValidationMsg)
                {
                    _centroidInputValidationMsg = value;
                }
                RaisePropertyChanged("CentroidInputValidationMsg");
            }
        }

        /// <summary>
        /// Bound value with change notification only.
        /// </summary>
        public double CGxInput
        {
            get
            {
                return _CGxInput;
            }
            set
            {
                if (value != _CGxInput)
                {
                    _CGxInput = value;
                }
                RaisePropertyChanged("CGxInput");
            }
        }

        public double CGyInput
        {
            get
            {
                return _CGyInput;
            }
            set
            {
                if (value != _CGyInput)
                {
                    _CGyInput = value;
                }
                RaisePropertyChanged("CGyInput");
            }
        }

        public double CGzInput
        {
            get
            {
                return _CGzInput;
            }
            set
            {
                if (value != _CGzInput)
                {
                    _CGzInput = value;
                }
                RaisePropertyChanged("CGzInput");
            }
        }

        /// <summary>
        /// Popup flags for the four equipment dimensions, each opened by its own input-change
        /// handler and all closed by TimerTick.
        /// </summary>
        public bool EquipmentLengthOpen
        {
            get
            {
                return _equipmentLengthOpen;
            }
            set
            {
                if (value != _equipmentLengthOpen)
                {
                    _equipmentLengthOpen = value;
                }
                RaisePropertyChanged("EquipmentLengthOpen");
            }
        }
        public bool EquipmentWidthOpen
        {
            get
            {
                return _equipmentWidthOpen;
            }
            set
            {
                if (value != _equipmentWidthOpen)
                {
                    _equipmentWidthOpen = value;
                }
                RaisePropertyChanged("EquipmentWidthOpen");
            }
        }
        public bool EquipmentHeightOpen
        {
            get
            {
                return _equipmentHeightOpen;
            }
            set
            {
                if (value != _equipmentHeightOpen)
                {
                    _equipmentHeightOpen = value;
                }
                RaisePropertyChanged("EquipmentHeightOpen");
            }
        }

        public bool EquipmentDiameterOpen
        {
            get
            {
                return _equipmentDiameterOpen;
            }
            set
            {
                if (value != _equipmentDiameterOpen)
                {
                    _equipmentDiameterOpen = value;
                }
                RaisePropertyChanged("EquipmentDiameterOpen");
            }
        }
        /// <summary>
        /// Calculation copy of the negative x slab edge. EdgeCxMinus sets it in pad mode and
        /// forwards it to the business object.
        /// </summary>
        public string SlabEdgeCxMinus_Calc
        {
            get
            {
                return _slabEdgeCxMinus_Calc;
            }
            set
            {
                if (value != _slabEdgeCxMinus_Calc)
                {
                    _slabEdgeCxMinus_Calc = value;
                }
                RaisePropertyChanged("SlabEdgeCxMinus_Calc");
            }
        }
        /// <summary>
        /// Calculation copy of the positive x slab edge, kept the same way by EdgeCxPlus.
        /// </summary>
        public string SlabEdgeCxPlus_Calc
        {
            get
            {
                return _slabEdgeCxPlus_Calc;
            }
            set
            {
                if (value != _slabEdgeCxPlus_Calc)
                {
                    _slabEdgeCxPlus_Calc = value;
                }
                RaisePropertyChanged("SlabEdgeCxPlus_Calc");
            }
        }
        /// <summary>
        /// Calculation copy of the negative y slab edge, kept the same way by EdgeCyMinus.
        /// </summary>
        public string SlabEdgeCyMinus_Calc
        {
            get
            {
                return _slabEdgeCyMinus_Calc;
            }
            set
            {
                if (value != _slabEdgeCyMinus_Calc)
                {
                    _slabEdgeCyMinus_Calc = value;
                }
                RaisePropertyChanged("SlabEdgeCyMinus_Calc");
            }
        }
        /// <summary>
        /// Calculation copy of the positive y slab edge, kept the same way by EdgeCyPlus.
        /// </summary>
        public string SlabEdgeCyPlus_Calc
        {
            get
            {
                return _slabEdgeCyPlus_Calc;
            }
            set
            {
                if (value != _slabEdgeCyPlus_Calc)
                {
                    _slabEdgeCyPlus_Calc = value;
                }
                RaisePropertyChanged("SlabEdgeCyPlus_Calc");
            }
        }
        #endregion Properties

        /// <summary>
        /// Names are passed as strings and must match the property names exactly, including
        /// spellings such as IsGroutStrenghtVisible, or the binding is not refreshed.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns the stored list for the property, or null when nothing is stored or the entry
        /// was set to null. A null propertyName makes ConcurrentDictionary.ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }
        /// <summary>
        /// Reading HasErrors reports to Globals.OnErrorsAndWarningsChanged whether any stored list
        /// is non-empty, but returns whether any list is non-null. For example, Strength with an
        /// empty list reports false yet returns true.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool errors = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.OnDesign, errors);
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Stops at the first list that is neither null nor empty.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool errors = false;
            foreach (var pair in _PropertyErrors)
            {
                if (pair.Value != null && pair.Value.Count > 0)
                {
                    errors = true;
                    break;
                }
            }
            return errors;
        }

        /// <summary>
        /// Counts any non-null list as an error, including an empty one.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool errors = false;
            foreach (var item in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[item] != null)
                {
                    errors = true;
                    break;
                }
            }
            return errors;
        }
    }
}

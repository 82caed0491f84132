/*
 * Backs the geometric input panel for the rectangular and square slab design presets. The
 * constructor subscribes to Messenger channels, and the handlers update the bound properties when
 * either slab preset is the one selected in Globals.Default. Some values are also copied into the
 * shared CBP_Layout.Instance._valuesTo3D and passed on through OnSourceUpdate. Others go straight
 * to the RectangularSlabCalculation singleton, either to recalculate or to set flags such as
 * CanCalculate and IsFEAStatusValid. Every handler in this file catches any exception and logs it
 * through the injected logger rather than rethrowing.
 */
#region Reference

using BusinessObjects.BusinessObjects;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Constants = DALRONO.TORMEREX.Shared.Constants;
using MessageBox = System.Windows.MessageBox;
using BusinessObjects;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DALRONO.TORMEREX.DataAccess.Helper;
using RectangularSlabCalculation = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

#endregion Reference

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    #region userControlRectangularslabGeometricViewModel

    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase,
        INotifyPropertyChanged, INotifyDataErrorInfo,
        IuserControlRectangularslabGeometricViewModel
    {
        #region Member Variables

        /// <summary>
        /// Plain backing fields. The only one of this first group that the methods here read or
        /// write is isLangChange, which OnLanguageReload holds true while a language reload is
        /// running.
        /// </summary>
        private int rotationValue;
        private bool isLangChange;
        private double locXValue;
        private double locYValue;
        private double thick;
        /// <summary>
        /// Not read or written by the methods in this file.
        /// </summary>
        string JsonOutput;
        /// <summary>
        /// Last selected profile type and member. The constructor sets both to new empty instances
        /// rather than leaving them null.
        /// </summary>
        private DALRONO.TORMEREX.BusinessLogic.Models.ProfileType _previousProfileType;
        private DALRONO.TORMEREX.BusinessLogic.Models.ProfileMember _previousProfileMember;
        /// <summary>
        /// Earlier rotation and location values, kept beside the profile type and member above; no
        /// method in this file reads or writes them.
        /// </summary>
        private double _previousRotationValue;
        private double _previousLocationXValue;
        private double _previousLocationYValue;

        private double _maxstress;
        /// <summary>
        /// Not set by the methods in this file; it is a plain flag that defaults to false.
        /// </summary>
        private bool isInputJsonLimitOverflow;
        private bool _isOptimizedThicknessButtonEnable;
        /// <summary>
        /// Field initialisers run before the constructor body, so if the service locator fails
        /// here, the constructor's try block does not catch it.
        /// </summary>
        private PlateShape? previousplateshape = ServiceLocator.GetRequiredService<PlateShape>();
        private ObservableCollection<BaseMaterialForm> _types;
        private BaseMaterialForm _selectedType;
        private double _baseMaterialThickness;
        private ObservableCollection<PlateMaterial> _plateMaterials;

        /// <summary>
        /// Private auto-property without change notification. It holds the last object received on
        /// the SelectedHefHminCminSmin channel while a slab preset was selected.
        /// </summary>
        private BusinessObjects.BusinessObjects.HefHminCminSmin SelectedHefHminCminSmin
        {
            get;
            set;
        }
        /// <summary>
        /// A WPF Window is created with every view model instance, so the view model has to be
        /// built on an STA thread, which in practice is the UI thread.
        /// </summary>
        private Window LoadingProgressBar = new Window();
        /// <summary>
        /// Current FEA status. OnFEAStatusChanged sets it for any preset, and OnLanguageReload uses
        /// its enum name to look up a localized tooltip.
        /// </summary>
        private FEAStatus _fEAImage;
        private string _fEATooltip;
        private double _inputMin;
        private bool _locXOpen;
        private bool _materialPopUpOpen;
        private double _inputMax;
        private bool _locYOpen;
        /// <summary>
        /// Message shown when a profile position is outside its allowed range. OnProfileInputChange
        /// fills it from the received limits.
        /// </summary>
        private string _locationInputValidationMsg;

        private double _basePlateThickness;
        private bool _isBasePlateThicknessEnable;
        private ObservableCollection<PlateShape> _plateShapes;
        /// <summary>
        /// Nullable because FirstOrDefault lookups on PlateShapes can give no match.
        /// </summary>
        private PlateShape? _selectedPlateShape;
        private double _strength;
        private bool _isStrengthEnable;
        private string _edgeCxMinus;
        /// <summary>
        /// Each edge distance is stored as text so that it can hold either a number or the infinity
        /// symbol. The matching bool decides whether that edge's toggle is enabled.
        /// </summary>
        private bool _isEdgeCxMinus;
        private string _edgeCxPlus;
        private bool _isEdgeCxPlus;
        private int _edgeMaxLength;
        private string _edgeCyMinus;
        private bool _isEdgeCyMinus;
        private string _edgeCyPlus;
        private bool _isEdgeCyPlus;
        private ObservableCollection<StandoffType> _standoffTypes;
        private StandoffType? _selectedStandoffType;
        private double _groutStrength;
        private bool _isGroutStrengthVisible;
        private bool _isStandoffTypeEnable;
        private double _standoffDistance;
        private bool _isStandoffDistanceEnable;
        private int _degofRestraint;
        private bool _isDegofRestraintEnable;
        private ObservableCollection<ProfileType> _profileTypes;
        private ProfileType? _selectedProfileType;
        private ObservableCollection<ProfileMember> _profileMembers;
        private ProfileMember? _selectedProfileMember;
        private bool _isProfileMemberEnable;

        private bool _isProfileTypeEnabled;
        private bool _isPopUpPlateMaterialEnabled;
        private double _rotation;
        private bool _isRotationEnable;
        private double _locationX;
        private bool _isLocationXEnable;
        private double _locationY;
        private bool _isLocationYEnable;
        private ObservableCollection<PatternType> _patternTypes;
        private PatternType _selectedPatternType;
        private PlateMaterial? _selectedPlateMaterial;
        private double _plateMaterialElasticityModulus;
        private double _plateMaterialSafetyFactor;
        /// <summary>
        /// Earlier plate material selection, kept beside the current one; no method in this file
        /// uses it.
        /// </summary>
        private PlateMaterial? _previousSelectedMaterialValue;
        private double _plateMaterialPoissonsRatio;
        private string _plateMaterialName;
        /// <summary>
        /// Number of anchors. It is set from the layout input channel, where the incoming double is
        /// converted to an int.
        /// </summary>
        private int _count;
        /// <summary>
        /// Visibility values stored as strings. The constructor sets them to "Visible" or
        /// "Collapsed" depending on the design method.
        /// </summary>
        private string _isHelpHoverTextVisible;
        private string _isBendingCheckVisible;
        private bool _isBendingCheckEnabled;
        private bool _isBendingCheck;

        private string? _helpMaterialShape;
        private string? _helpMaterialThickness;
        private string? _helpMaterialEdgeToggle;
        private string? _helpMaterialEdgeDistance;

        private string? _helpBasePlateShape;
        private string? _helpBasePlateEditGeometryButton;
        private string? _helpBasePlateStrength;
        private string? _helpBasePlateThickness;
        private string? _helpBasePlateStandOff;
        private string? _helpBasePlateHeight;
        private string? _helpBasePlateRestraint;

        private string? _helpSteelProfileShape;
        private string? _helpSteelProfileMember;
        private string? _helpSteelProfileRotation;
        private string? _helpSteelProfilePosition;

        private string? _helpSteelLayoutPattern;
        private string? _helpSteelLayoutPatternRotate;
        private string? _helpSteelLayoutEditGeometryButton;
        private string? _helpSteelLayoutCount;
        /// <summary>
        /// Not set by the methods in this file.
        /// </summary>
        private bool _isLocationInputValid;
        private Visibility _isFEAModelVisible;
        private Visibility _isTODM;
        private Visibility _isProgressBarVisible;
        private bool _isEnableStandOffType;
        private bool _isEnableAnchorPatteren;
        /// <summary>
        /// Plate shape and plate editor start enabled. The other enable flags have no initialiser
        /// and so start false.
        /// </summary>
        private bool _isEnablePlateShape = true;
        private bool _isEnablePlateEditor = true;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Represents the userControlRectangularslabGeometricViewModel instance.
        /// </summary>
        public userControlRectangularslabGeometricViewModel(IApplicationLogger logger) : base(logger)
        {
            // Everything after the base constructor is inside one try block. If an exception is
            // thrown partway through, the registrations and default values after that point are
            // skipped, and the error is only logged.
            try
            {
                // The log call is fire-and-forget: the returned task is discarded and the
                // constructor does not wait for it.
                _ = Logger.DebugAsync("Initializing Rectangularslab Geometric view model",
                    new Dictionary<string, object> { ["DesignPreset"] = Globals.Default.SelectedDesignPreset });

                // Initialize the commands
                InitializeCommands();

                // Registers the events to Meesenger
                Messenger.Default.Unregister("CBP_Inputvalues");
                // Each channel is unregistered with the same name and token just before it is
                // registered. This channel alone is registered without a token, and its Unregister
                // is also called with the name only.
                Messenger.Default.Register<CBP_LayoutInput>("CBP_Inputvalues", onCBPLayInputValues);
                Messenger.Default.Unregister("SelectedHefHminCminSmin", "SelectedHefHminCminSmin");
                // Selected embedment data is only stored here, in a private property, and nothing
                // is raised to the UI.
                Messenger.Default.Register<BusinessObjects.BusinessObjects.HefHminCminSmin>("SelectedHefHminCminSmin", OnSelectedHefHminCminSmin, "SelectedHefHminCminSmin");
                Messenger.Default.Unregister("StandoffDistance", "StandoffDistanceComplete");
                // Standoff distance and base material thickness come in as strings and are
                // converted to double in their handlers.
                Messenger.Default.Register<string>("StandoffDistance", OnStandoffDistances, "StandoffDistanceComplete");
                Messenger.Default.Unregister("BaseMaterialThickness", "BaseMaterialThicknessComplete");
                Messenger.Default.Register<string>("BaseMaterialThickness", OnBaseMaterialThickness, "BaseMaterialThicknessComplete");
                Messenger.Default.Unregister("ChangeLanguageRegister", "OnLanguageChange");
                // Language changes trigger OnLanguageReload, which reloads the values and raises
                // change notifications for the help texts.
                Messenger.Default.Register<bool>("ChangeLanguageRegister", OnLanguageReload, "OnLanguageChange");
                Messenger.Default.Unregister("ChangeProfileInput", "OnProfileInputChange");
                // Profile position limit messages. The X channel goes to OnProfileInputChange,
                // which expects the minimum and maximum as the first two list items.
                Messenger.Default.Register<List<double>>("ChangeProfileInput", OnProfileInputChange, "OnProfileInputChange");
                Messenger.Default.Unregister("ChangeProfileYInput", "OnProfileInputYChange");
                Messenger.Default.Register<List<double>>("ChangeProfileYInput", OnProfileInputYChange, "OnProfileInputYChange");
                Messenger.Default.Unregister("ChangeAnchorType", "OnAnchorTypeChange");
                Messenger.Default.Register<double>("ChangeAnchorType", OnAnchorTypeChange, "OnAnchorTypeChange");
                Messenger.Default.Unregister("ChangeAnchorsType", "OnAnchorsTypeChange");
                Messenger.Default.Register<double>("ChangeAnchorsType", OnAnchorsTypeChange, "OnAnchorsTypeChange");
                Messenger.Default.Unregister("OptimisedThickessEnableDisable", "OptimizedThickness");
                // Two FEA status channels are used. One only enables or disables the
                // optimized-thickness button; the other records the status and sets the
                // calculation's validity flag.
                Messenger.Default.Register<FEAStatus>("OptimisedThickessEnableDisable", OptimizedThicknessEnableDisable, "OptimizedThickness");
                Messenger.Default.Unregister("FEAStatusReceivedAccordion", "FEAStatus");
                Messenger.Default.Register<FEAStatus>("FEAStatusReceivedAccordion", OnFEAStatusChanged, "FEAStatus");
                Messenger.Default.Unregister("UnitSwitch", "GeometrySwitch");
                // Unit switch notifications go to GeometrySwitch.
                Messenger.Default.Register<bool>("UnitSwitch", GeometrySwitch, "GeometrySwitch");

                # region Init Default Data
                // The previous profile type and member are reset to empty objects each time the
                // view model is constructed.
                _previousProfileType = new DALRONO.TORMEREX.BusinessLogic.Models.ProfileType();
                _previousProfileMember = new DALRONO.TORMEREX.BusinessLogic.Models.ProfileMember();
                // Values are loaded before the visibility strings are set, so the visibility
                // choice below is applied last.
                LoadValues();
                // Design methods 3 and 38 hide both the help hover text and the bending check. Any
                // other design method shows them.
                if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
                {
                    IsHelpHoverTextVisible = "Collapsed";
                    IsBendingCheckVisible = "Collapsed";
                }
                else
                {
                    IsHelpHoverTextVisible = "Visible";
                    IsBendingCheckVisible = "Visible";
                }
                #endregion Init Default Data
            }
            catch (Exception ex)
            {
                _ = Logger.ErrorAsync("Exception occured in userControlRectangularslabGeometricViewModel Constructor :", ex, null);
            }
        }

        #endregion Constructor

        #region Functions

        public void OnLanguageReload(bool isLang)
        {
            
            try
            {
                // The handler reacts only when a slab preset is selected. For other presets the
                // message is ignored, and isLangChange keeps its previous value.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.SquareSlab)            
                {
                    // Log language reload start
                    _ = Logger.DebugAsync("Processing language reload for RectangularGeometric",
                        new Dictionary<string, object> { ["IsLanguageChange"] = isLang });

                    // The flag is true only for the duration of the reload block and is set back
                    // to false at its end. A false message stores false and does nothing else.
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // LoadValues runs again so that its content is rebuilt for the new
                        // language before the change notifications below are raised.
                        LoadValues();

                        // Raises a change notification for each help text property by name, so
                        // that bindings read the texts again in the new language. These names are
                        // strings and must match the property names exactly.
                        RaisePropertyChanged("HelpMaterialShape");
                        RaisePropertyChanged("HelpMaterialThickness");
                        RaisePropertyChanged("HelpMaterialEdgeToggle");
                        RaisePropertyChanged("HelpMaterialEdgeDistance");

                        RaisePropertyChanged("HelpBasePlateShape");
                        RaisePropertyChanged("HelpBasePlateEditGeometryButton");
                        RaisePropertyChanged("HelpBasePlateStrength");
                        RaisePropertyChanged("HelpBasePlateThickness");
                        RaisePropertyChanged("HelpBasePlateStandOff");
                        RaisePropertyChanged("HelpBasePlateHeight");
                        RaisePropertyChanged("HelpReinforcementAnchorShearToggle");

                        RaisePropertyChanged("HelpBasePlateRestraint");

                        RaisePropertyChanged("HelpSteelProfileShape");
                        RaisePropertyChanged("HelpSteelProfileMember");
                        RaisePropertyChanged("HelpSteelProfileRotation");
                        RaisePropertyChanged("HelpSteelProfilePosition");

                        RaisePropertyChanged("HelpSteelLayoutPattern");
                        RaisePropertyChanged("HelpSteelLayoutPatternRotate");
                        RaisePropertyChanged("HelpSteelLayoutEditGeometryButton");
                        RaisePropertyChanged("HelpSteelLayoutCount");

                        // The FEA tooltips are refreshed only when the FEAEnabled app setting
                        // equals "true" exactly. Any other value, or a missing key, skips them.
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                        {
                            RaisePropertyChanged("MaterialEditbuttonTooltip");
                            RaisePropertyChanged("MaterialTooltip");
                            RaisePropertyChanged("YieldStrengthTooltip");
                            RaisePropertyChanged("SafetyFactorTooltip");
                            RaisePropertyChanged("ElasticModulusTooltip");
                            RaisePropertyChanged("PoissonsRatioTooltip");
                            RaisePropertyChanged("OptimizebuttonTooltip");
                            RaisePropertyChanged("PlateStressDistribution");

                            if (FEAImage.ToString() != string.Empty)
                            {
                                // Reflection is used to find the LocalizedTexts property whose
                                // name equals the status enum name. For example, a status of
                                // Partial looks for a property called Partial.
                                PropertyInfo? fEAStatus = typeof(LocalizedTexts).GetProperty(FEAImage.ToString());
                                // If no property has that name, FEATooltip keeps its old text. If
                                // the getter returns null, the ToString call throws, and the outer
                                // catch logs it.
                                if (fEAStatus != null)
                                {
                                    FEATooltip = fEAStatus.GetGetMethod().Invoke(LocalizedTexts.LocalizedText, null).ToString();
                                }
                            }
                        }


                        // Stored values are assigned back through their public properties, so the
                        // setters run again after the language change.
                        if (_baseMaterialThickness != null)
                            BaseMaterialThickness = _baseMaterialThickness;

                        if (_basePlateThickness != null)
                            BasePlateThickness = _basePlateThickness;

                        if (_strength != null)
                            Strength = _strength;                       

                        // Both branches assign the edge text. An empty value stays empty; anything
                        // else, including the infinity symbol, is assigned as it stands.
                        if (_edgeCxMinus != string.Empty)
                            EdgeCxMinus = _edgeCxMinus;
                        else
                            EdgeCxMinus = string.Empty;

                        if (_groutStrength != null)
                            GroutStrength = _groutStrength;

                        if (_standoffDistance != null)
                            StandoffDistance = _standoffDistance;

                        if (_rotation != null)
                            Rotation = _rotation;
                        // Cleared only when the reload finishes; the catch below does not reset
                        // it.
                        isLangChange = false;
                        _ = Logger.DebugAsync("Language reload completed successfully");
                    }
                }
            }
            catch (Exception ex) { _ = Logger.ErrorAsync("Exception occured in OnLanguageReload :", ex, null); }
        }

        public void OptimizedThicknessEnableDisable(FEAStatus obj)
        {
            try
            {
                // Enabled and Partial both enable the optimize button, and every other status
                // disables it. Unlike the other handlers, this one does not check the design
                // preset.
                if (obj == FEAStatus.Enabled || obj == FEAStatus.Partial)
                {
                    IsOptimizedThicknessButtonEnable = true;
                }
                else
                {
                    IsOptimizedThicknessButtonEnable = false;
                }
               
            }
            catch (Exception ex) { _ = Logger.ErrorAsync("Error occured in OptimizedThicknessEnableDisable:", ex, null); }
        }

        private void OnFEAStatusChanged(FEAStatus obj)
        {
            try
            {
                // The status is stored for any preset, so the tooltip lookup in OnLanguageReload
                // always uses the latest status received.
                FEAImage = obj;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.SquareSlab)
                {
                    // As with the button, Enabled and Partial count as a valid FEA status for the
                    // shared slab calculation object, and any other status marks it invalid.
                    if (obj == FEAStatus.Enabled || obj == FEAStatus.Partial)
                    {
                        RectangularSlabCalculation.Instance._rectangularSlabBusinessObject.IsFEAStatusValid = true;
                    }
                    else
                    {
                        RectangularSlabCalculation.Instance._rectangularSlabBusinessObject.IsFEAStatusValid = false;
                    }
                }
            }
            catch (Exception ex) { _ = Logger.ErrorAsync("Error occured in OnFEAStatusChanged:", ex, null); }
        }

        private void OnStandoffDistances(string standoffDistances)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.SquareSlab)
                {
                    StandoffDistance = Convert.ToDouble(standoffDistances);
                }
            }
            catch (Exception ex) { _ = Logger.ErrorAsync("Error occured in OnStandoffDistances:", ex, null); }
        }

        private void OnBaseMaterialThickness(string baseMaterialThickness)
        { 
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.SquareSlab)
                {                
                    // Same conversion rules as the standoff handler: null gives 0, and text that
                    // cannot be parsed is logged while the old thickness is kept.
                    BaseMaterialThickness = Convert.ToDouble(baseMaterialThickness);
                }
            }
            catch (Exception ex) { _ = Logger.ErrorAsync("Error occured in OnBaseMaterialThickness:", ex, null); }
        }

        private void OnSelectedHefHminCminSmin(BusinessObjects.BusinessObjects.HefHminCminSmin obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.SquareSlab)                
                {
                    // The object is stored as received; a null is stored as null.
                    SelectedHefHminCminSmin = obj;
                }
            }
            catch (Exception ex) { _ = Logger.ErrorAsync("Error occured in OnSelectedHefHminCminSmin:", ex, null); }
        }

        private void onCBPLayInputValues(CBP_LayoutInput _objInputValues)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.SquareSlab)                                
                {
                    // Each block below is a separate if that compares the input name with a layout
                    // constant. Blocks flagged with isCallBackRequired also copy some values to
                    // the 3D values and call OnSourceUpdate for that property.
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_BmHeightDim)
                    {
                        BaseMaterialThickness = _objInputValues._cBP_LayoutInputValue;
                        if (_objInputValues.isCallBackRequired)
                        {
                            // The value read back from the property, not the raw input, is written
                            // to the 3D values, so any change the setter makes is what the 3D view
                            // receives.
                            CBP_Layout.Instance._valuesTo3D.BaseMaterialThickness = BaseMaterialThickness;
                            OnSourceUpdate(CBPProperties.BaseMaterialThickness);
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_BpHeightDim)
                    {
                        BasePlateThickness = _objInputValues._cBP_LayoutInputValue;
                        if (_objInputValues.isCallBackRequired)
                        {
                            CBP_Layout.Instance._valuesTo3D.BasePlateThickness = BasePlateThickness;
                            OnSourceUpdate(CBPProperties.BasePlateThickness);
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_EdgeCXMinus)
                    {
                        // An infinite edge distance means that edge is unbounded. Its toggle is
                        // disabled and the text shows the infinity symbol instead of a number.
                        if (_objInputValues._cBP_LayoutInputValue == double.PositiveInfinity)
                        {
                            IsEdgeCxMinus = false;
                            EdgeCxMinus = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCxMinus);
                            }
                        }
                        else
                        {
                            // A finite edge takes its enabled state from the message. The number
                            // is turned into text with Convert.ToString, so 150 becomes "150".
                            // These edge values are not written to the 3D values here.
                            IsEdgeCxMinus = _objInputValues.isEdgeEnable;
                            EdgeCxMinus = Convert.ToString(_objInputValues._cBP_LayoutInputValue);
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCxMinus);
                            }
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_EdgeCXPlus)
                    {
                        if (_objInputValues._cBP_LayoutInputValue == double.PositiveInfinity)
                        {
                            IsEdgeCxPlus = false;
                            EdgeCxPlus = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCxPlus);
                            }
                        }
                        else
                        {
                            IsEdgeCxPlus = _objInputValues.isEdgeEnable;
                            EdgeCxPlus = Convert.ToString(_objInputValues._cBP_LayoutInputValue);
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCxPlus);
                            }
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_EdgeCYMinus)
                    {
                        if (_objInputValues._cBP_LayoutInputValue == double.PositiveInfinity)
                        {
                            IsEdgeCyMinus = false;
                            EdgeCyMinus = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCyMinus);
                            }
                        }
                        else
                        {
                            IsEdgeCyMinus = _objInputValues.isEdgeEnable;
                            EdgeCyMinus = Convert.ToString(_objInputValues._cBP_LayoutInputValue);
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCyMinus);
                            }
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_EdgeCYPlus)
                    {
                        if (_objInputValues._cBP_LayoutInputValue == double.PositiveInfinity)
                        {
                            IsEdgeCyPlus = false;
                            EdgeCyPlus = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCyPlus);
                            }
                        }
                        else
                        {
                            IsEdgeCyPlus = _objInputValues.isEdgeEnable;
                            EdgeCyPlus = Convert.ToString(_objInputValues._cBP_LayoutInputValue);                            
                            if (_objInputValues.isCallBackRequired)
                            {
                                OnSourceUpdate(CBPProperties.EdgeCyPlus);
                            }
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_CustomAnchor)
                    {
                        // Switches the pattern to the entry whose English name is Custom; if no
                        // entry matches, FirstOrDefault gives null. With a callback the change is
                        // passed on through OnSourceUpdate; without one, the slab is recalculated
                        // directly.
                        SelectedPatternType = PatternTypes.FirstOrDefault(t => t.EngName == Constants.Const_Custom);
                        CBP_Layout.Instance._valuesTo3D.SelectedPatternType = SelectedPatternType;

                        if (_objInputValues.isCallBackRequired)
                        {                            
                            OnSourceUpdate(CBPProperties.SelectedPatternType);
                        }
                        else
                        {
                            RectangularSlabCalculation.Instance.CalculateRectangularSlab();
                        }
                    }                    
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_CustomPlate)
                    {
                        // CanCalculate is false while the plate shape is switched to Custom and is
                        // set back to true straight afterwards, so the business object reports it
                        // cannot calculate during that assignment.
                        RectangularSlabCalculation.Instance._rectangularSlabBusinessObject.CanCalculate = false;
                        SelectedPlateShape = PlateShapes.FirstOrDefault(t => t.EngName == Constants.Const_Custom);
                        RectangularSlabCalculation.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                        CBP_Layout.Instance._valuesTo3D.SelectedPlateShape = SelectedPlateShape;
                        // If either the English name or the original shape name is "circle"
                        // (compared in lower case), the input value is taken as a diameter and
                        // halved. For example, 300 gives a radius of 150.
                        if (SelectedPlateShape.EngName.ToLower() == "circle" || SelectedPlateShape.OriginalPlateShape.ToLower() == "circle")
                        {
                            RectangularSlabCalculation.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.Radius = _objInputValues._cBP_LayoutInputValue / 2;
                        }

                        if (_objInputValues.isCallBackRequired)
                        {                            
                            OnSourceUpdate(CBPProperties.SelectedPlateShape);
                        }
                        else
                        {
                            RectangularSlabCalculation.Instance.CalculateRectangularSlab();
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_noneplateShape)
                    {
                        // Selects the shape whose English name equals the no-plate constant, then,
                        // like the custom cases, either passes the change on or recalculates
                        // directly.
                        SelectedPlateShape = PlateShapes.FirstOrDefault(t => t.EngName == Constants.Const_noneplateShape);
                        CBP_Layout.Instance._valuesTo3D.SelectedPlateShape = SelectedPlateShape;
                        if (_objInputValues.isCallBackRequired)
                        {
                            OnSourceUpdate(CBPProperties.SelectedPlateShape);
                        }
                        else
                        {
                            RectangularSlabCalculation.Instance.CalculateRectangularSlab();
                        }
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_Anchor_Count)
                    {
                        // Convert.ToInt32 rounds halves to the nearest even number, so 4.5 becomes
                        // 4 and 5.5 becomes 6. Count is neither passed on through OnSourceUpdate
                        // nor copied to the 3D values.
                        Count = Convert.ToInt32(_objInputValues._cBP_LayoutInputValue);
                    }
                    if (_objInputValues._cBP_LayoutInputName == Constants.Const_StandOffDim)
                    {
                        // The standoff distance is always stored. It is copied to the 3D values
                        // only when a callback is requested.
                        StandoffDistance = Convert.ToDouble(_objInputValues._cBP_LayoutInputValue);
                        if (_objInputValues.isCallBackRequired)
                        {
                            CBP_Layout.Instance._valuesTo3D.StandoffDistance = Convert.ToDouble(_objInputValues._cBP_LayoutInputValue);
                            OnSourceUpdate(CBPProperties.StandoffDistance);
                        }

                    }


                }
            }
            catch (Exception ex)
            {
                _ = Logger.ErrorAsync("Error occured in onCBPLayInputValues() :", ex, null);
            }
        }
       

        private void OnProfileInputChange(List<double> obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.SquareSlab)                                
                {
                    // The first two list items are placed into the localized message as the lower
                    // and upper limits. A list with fewer than two items throws, and the catch
                    // only logs it, so no message is shown.
                    LocationInputValidationMsg = string.Format(LocalizedTexts.LocalizedText.ProfileLocationInputLimitErrorMessage, obj[0], obj[1]);                    
                    // Opens the X location popup with the message and then starts the timer that
                    // is meant to close it.
                    locXOpen = true;
                    StartCloseTimer();
                }
            }
            catch (Exception ex) { _ = Logger.ErrorAsync("Error occured in OnProfileInputChange:", ex, null); }
        }

        #endregion Functions

        #region Properties

        /// <summary>
        /// Validation errors keyed by property name, with each key holding that property's list of
        /// messages. ConcurrentDictionary allows access from more than one thread.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> _PropertyErrors =
            new ConcurrentDictionary<string, List<string>>();

        #region Events

        /// <summary>
        /// Both events start with an empty delegate, so raising them when no handler is attached
        /// does not throw a NullReferenceException.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        #endregion Events


        #endregion
    }
   
      
    #endregion userControlRectangularslabGeometricViewModel
}

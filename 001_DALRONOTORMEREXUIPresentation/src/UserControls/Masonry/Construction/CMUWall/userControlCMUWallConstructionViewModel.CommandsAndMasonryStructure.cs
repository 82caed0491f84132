/*
 * Handles the construction inputs of a CMU wall design and keeps them in step with the 3D layout
 * and the wall calculation. Messenger handlers take in values from the 3D layout, the seismic load
 * combo, fixture thickness and the custom installation pattern. They write those values into bound
 * properties and can send updates back through OnSourceUpdate to CMUWall_Layout.Instance. Setters
 * for the masonry structure, unit form and unit size copy each selection to
 * CMUWall_Layout.Instance._valuesTo3D, MasonryCMUWall.Instance._CMUWallBusinessObject and
 * Globals.Default, then recompute which grouting and structure inputs are enabled.
 * RegisterMessages and InitializeCommands must run before any of this reacts: until then the
 * commands are null and no message reaches a handler.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB.Helpers;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel;
using static DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.GridPattern.View.GridPopupPattern;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Input;
using UnitsNet;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    using MasonryUnitForm = DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm;
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {

        #region MessageRegister
        /// <summary>
        /// Wires each messenger channel to its handler. Most channels are first unregistered by
        /// name and token and then registered again with the same pair, so calling this again does
        /// not add a second copy of the handler under that name.
        /// </summary>
        private void RegisterMessages()
        {
            Logger.DebugAsync("Registering message handlers for CMUWall Construction");

            // Register message handler for when Masonry_Inputvalues is received from 3D
            Messenger.Default.Unregister("Masonry_Inputvalues");
            // The 3D view sends one named value per message, and onMasonryLayInputValues routes it
            // by that name.
            Messenger.Default.Register<DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View.CMUWall_LayoutInput>("Masonry_Inputvalues", onMasonryLayInputValues);

            // Register message handler for selected language changes
            Messenger.Default.Unregister("ChangeLanguageMasonryConstructionRegister", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageMasonryConstructionRegister", OnLanguageReloadMasonry, "OnLanguageChange");

            // Register message handler for hef, hMin, cMin, sMin values calculated by CIP
            Messenger.Default.Unregister("SelectedHefHminCminSmin", "SelectedHefHminCminSmin");
            Messenger.Default.Register<BusinessObjects.BusinessObjects.HefHminCminSmin>("SelectedHefHminCminSmin", OnSelectedHefHminCminSmin, "SelectedHefHminCminSmin");
            //Register Viewmodel mvvm Messages
            Messenger.Default.Unregister("CMUWallConstructionEdgeValidation", "CMUWallEdgeValidationRequested");
            Messenger.Default.Register<CMUWallBusinessObject>("CMUWallConstructionEdgeValidation", OnCMUWallEdgeValidationRequested, "CMUWallEdgeValidationRequested");

            // Register message from fixture thickness
            Messenger.Default.Unregister("FixtureThickness", "FixtureThicknessComplete");
            Messenger.Default.Register<string>("FixtureThickness", OnFixtureThickness, "FixtureThicknessComplete");

            // Here the message name and the token are the same string, so the Unregister call and
            // the Register call target the same pair.
            Messenger.Default.Unregister("LoadsComboSelectionSesimicChanged", "LoadsComboSelectionSesimicChanged");
            Messenger.Default.Register<userControlCMUWallActionsViewModel. ComboSelectionChangedSesimic>("LoadsComboSelectionSesimicChanged", OnComboSelectionSesimicChanged, "LoadsComboSelectionSesimicChanged");

            // This registration is keyed to the instance itself rather than to a name and token,
            // and no Unregister comes before it.
            Messenger.Default.Register<DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.GridPattern.View.GridPopupPattern.InstallationEditCustomSelection>(this, OnInstallationEditCustomSelectionChanged);

            // Register message handler for unit switching (US <-> SI)
            Messenger.Default.Unregister("UnitSwitch", "ConstructionSwitch");
            // Two handlers listen on "UnitSwitch" under different tokens, so one unit-switch
            // message runs both ConstructionSwitch and BasePlateSwitch.
            Messenger.Default.Register<bool>("UnitSwitch", ConstructionSwitch, "ConstructionSwitch");
            Messenger.Default.Unregister("UnitSwitch", "BasePlateSwitch");
            Messenger.Default.Register<bool>("UnitSwitch", BasePlateSwitch, "BasePlateSwitch");

            Logger.DebugAsync("Message handlers registered successfully");
        }

        /// <summary>
        /// Syncs the cracking checkbox with the seismic combo. Only SelectedValue 1 lets the user
        /// change it. Any other value forces cracking on and locks it; for example, SelectedValue 2
        /// gives IsMasonryCracking true and IsMasonryCrackingEnabled false.
        /// </summary>
        private void OnComboSelectionSesimicChanged(DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel.userControlCMUWallActionsViewModel.ComboSelectionChangedSesimic msg)
        {
            // The stored business-object value is loaded first, so it is what the checkbox shows
            // in the editable case.
            IsMasonryCracking = MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryCracking;
            if (msg.SelectedValue == 1)
                IsMasonryCrackingEnabled = true;
            else
            {
                IsMasonryCracking = true;
                IsMasonryCrackingEnabled = false;
            }
        }

        /// <summary>
        /// Accepts fixture thickness as text and applies it only for the CMU wall tension anchor
        /// preset.
        /// </summary>
        private void OnFixtureThickness(string fixtureThickness)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWallTensionAnchor)
                {
                    FixtureThickness = Convert.ToDouble(fixtureThickness);
                }
            }
            catch (Exception x)
            {
                Logger.ErrorAsync("Error occured in OnFixtureThickness:", x);
            }
        }
        #endregion

        #region mvvm commands
        /// <summary>
        /// Both commands stay null until InitializeCommands assigns them, so bindings made earlier
        /// find nothing to run.
        /// </summary>
        public ICommand LoadedCommand { get; set; } = null;
        public ICommand OnSourceUpdated { get; set; } = null;
        public ICommand Rotation90Command { get; set; }
        public ICommand AnchorRotation90Command { get; set; }

        /// <summary>
        /// Builds the bound commands. The can-execute delegates all return true, so every command
        /// is always available.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for CMUWall Construction", new Dictionary<string, object> { { "ViewModelType", GetType().FullName } });

            LoadedCommand = CreateCommand(() => OnUserControlLoaded(), () => { return true; }, "LoadedCommand");

            // Unlike the others, this is a CustomCommand that takes a parameter, because
            // OnSourceUpdate needs the MasonryProperties value the view passes in.
            OnSourceUpdated = new CustomCommand(new Action<object>((obj) =>
            {
                OnSourceUpdate(obj);
            }), new Predicate<object>((obj) =>
            {
                return true;
            }));

            Rotation90Command = CreateCommand(() => OnRotation90Loaded(), () => { return true; }, "Rotation90Command");
            AnchorRotation90Command = CreateCommand(() => OnAnchorRotation90Command(), () => { return true; }, "AnchorRotation90Command");

            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// Reports false while a US/SI unit switch is in progress (IsUnitSwitch).
        /// </summary>
        private bool CanSourceUpdateExecute(object obj)
        {
            return !IsUnitSwitch;
        }

        /// <summary>
        /// Forwards a changed property to the 3D layout. Values from UpdateCMUWall up to, but not
        /// including, FixtureEdgeXM are always forwarded. Every other value, FixtureEdgeXM itself
        /// included, goes through only when Globals.Default.Is3DModelTriggered is set.
        /// </summary>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                // A parameter that is not a MasonryProperties value throws here. The catch logs it
                // with its text, or with "null" when there is no parameter.
                MasonryProperties type = (MasonryProperties)obj;
                Logger.DebugAsync($"Source updated for property: {type}", new Dictionary<string, object> { { "PropertyType", type.ToString() } });
                if (type >= MasonryProperties.UpdateCMUWall &&
                    type < MasonryProperties.FixtureEdgeXM
                    )
                {
                    CMUWall_Layout.Instance.OnVauesReceived(type);
                }
                else if (Globals.Default.Is3DModelTriggered)
                    CMUWall_Layout.Instance.OnVauesReceived(type);
            }
            catch (Exception x)
            {
                Logger.ErrorAsync("Error processing OnSourceUpdate",
                    x,
                    new Dictionary<string, object>
                    {
                        { "PropertyObject", obj?.ToString() ?? "null" }
                    });
            }
        }

        /// <summary>
        /// Takes one named value from the 3D layout and applies it to the matching property. The
        /// checks are separate ifs, not else-ifs, so each message is compared against every name.
        /// Work happens only for the CMU wall tension anchor preset; other presets ignore the
        /// message.
        /// </summary>
        private void onMasonryLayInputValues(CMUWall_LayoutInput _objInputValues)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWallTensionAnchor)
                {

                    // isCallBackRequired decides whether a value set here is also pushed back out
                    // through OnSourceUpdate. Without it the property is only updated locally.
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_BpHeightDim)
                    {
                        FixtureThickness = _objInputValues._CMUWall_LayoutInputValue; ;
                        if (_objInputValues.isCallBackRequired)
                        {
                            // The thickness is written into the 3D values before the update is
                            // sent. UpdateCMUWall lies inside the always-forwarded range of
                            // OnSourceUpdate.
                            CMUWall_Layout.Instance._valuesTo3D.FixtureThickness = FixtureThickness;
                            OnSourceUpdate(MasonryProperties.UpdateCMUWall);
                        }
                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_EdgeCXMinus)
                    {
                        // An infinite edge distance means no edge on that side. The edge input is
                        // disabled and shows the infinity symbol constant instead of a number;
                        // finite values are shown through Convert.ToString in the current culture.
                        if (_objInputValues._CMUWall_LayoutInputValue == Double.PositiveInfinity)
                        {
                            IsFixtureEdgeXM = false;
                            FixtureEdgeXM = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeXM);
                        }
                        else
                        {
                            IsFixtureEdgeXM = _objInputValues.isEdgeEnable;
                            FixtureEdgeXM = Convert.ToString(_objInputValues._CMUWall_LayoutInputValue);
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeXM);
                        }
                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_EdgeCXPlus)
                    {
                        if (_objInputValues._CMUWall_LayoutInputValue == Double.PositiveInfinity)
                        {
                            IsFixtureEdgeXP = false;
                            FixtureEdgeXP = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeXP);
                        }
                        else
                        {
                            IsFixtureEdgeXP = _objInputValues.isEdgeEnable;
                            FixtureEdgeXP = Convert.ToString(_objInputValues._CMUWall_LayoutInputValue);
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeXP);
                        }
                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_EdgeCYMinus)
                    {
                        if (_objInputValues._CMUWall_LayoutInputValue == Double.PositiveInfinity)
                        {
                            IsFixtureEdgeYM = false;
                            FixtureEdgeYM = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeYM);
                            // Of the four edges, only the infinite Y-minus edge also runs
                            // EnforceNoneCyMinusDefault. It runs whether or not a callback was
                            // requested.
                            EnforceNoneCyMinusDefault();
                        }
                        else
                        {
                            IsFixtureEdgeYM = _objInputValues.isEdgeEnable;
                            FixtureEdgeYM = Convert.ToString(_objInputValues._CMUWall_LayoutInputValue);
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeYM);
                        }
                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_EdgeCYPlus)
                    {
                        if (_objInputValues._CMUWall_LayoutInputValue == Double.PositiveInfinity)
                        {
                            IsFixtureEdgeYP = false;
                            FixtureEdgeYP = Constants.Const_Infinity_Symbol;
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeYP);
                        }
                        else
                        {
                            IsFixtureEdgeYP = _objInputValues.isEdgeEnable;
                            FixtureEdgeYP = Convert.ToString(_objInputValues._CMUWall_LayoutInputValue);
                            if (_objInputValues.isCallBackRequired)
                                OnSourceUpdate(MasonryProperties.FixtureEdgeYP);
                        }
                    }
                    // Height and width are set without any callback or recalculation, whatever
                    // isCallBackRequired holds.
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_FixtureHeight)
                    {
                        FixtureHeight = _objInputValues._CMUWall_LayoutInputValue;
                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_FixtureWidth)
                    {
                        FixtureWidth = _objInputValues._CMUWall_LayoutInputValue;
                    }
                    // A custom anchor arrangement from the 3D view switches the layout to the
                    // CUSTOM entry of InstallationLayouts.
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_CustomAnchor)
                    {
                        // OriginalLayoutPattern is read before the selection is replaced and then
                        // copied onto the CUSTOM entry, so the pattern the user started from
                        // carries over to it.
                        string originalpattern = (SelectedLayoutPattern != null) ? SelectedLayoutPattern.OriginalLayoutPattern : null;
                        if (SelectedLayoutPattern != null)
                            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(x => x.Value == (int)InstallationLayout.CUSTOM);
                        SelectedLayoutPattern.OriginalLayoutPattern = originalpattern;
                        // With a callback the change goes through OnSourceUpdate. Without one,
                        // CanCalculate is set to true first and the wall is recalculated directly.
                        // The same split applies to the two plate cases below.
                        if (_objInputValues.isCallBackRequired)
                        {
                            OnSourceUpdate(MasonryProperties.SelectedLayoutPattern);
                        }
                        else
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;
                            MasonryCMUWall.Instance.CalculateCMUWall();
                        }
                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_CustomPlate)
                    {
                        if (_objInputValues.isCallBackRequired)
                        {
                            OnSourceUpdate(MasonryProperties.SelectedFixedtureType);
                        }
                        else
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;
                            MasonryCMUWall.Instance.CalculateCMUWall();
                        }

                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_noneplateShape)
                    {
                        SelectedFixtureType = FixtureTypes.FirstOrDefault(t => t.Value == (int)FixtureType.NONE_PLATE);
                        // The NONE_PLATE selection is mirrored into the 3D values before either
                        // update path runs.
                        CMUWall_Layout.Instance._valuesTo3D.SelectedFixtureType = SelectedFixtureType;
                        if (_objInputValues.isCallBackRequired)
                        {
                            OnSourceUpdate(MasonryProperties.SelectedFixedtureType);
                        }
                        else
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;
                            MasonryCMUWall.Instance.CalculateCMUWall();
                        }
                    }
                    // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
                    // neighbour: 2.5 gives 2 and 3.5 gives 4.
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_Anchor_Count)
                    {
                        Count = Convert.ToInt32(_objInputValues._CMUWall_LayoutInputValue);
                    }

                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_EccentricityX)
                    {
                        EccentricityX = Convert.ToDouble(_objInputValues._CMUWall_LayoutInputValue);
                    }
                    if (_objInputValues._CMUWall_LayoutInputName == Constants.Const_EccentricityY)
                    {
                        EccentricityY = Convert.ToDouble(_objInputValues._CMUWall_LayoutInputValue);
                    }
                }
            }
            catch (Exception x)
            {                
                Logger.ErrorAsync("Error occured in onMasonryLayInputValues() :", x);
            }
        }

        /// <summary>
        /// Sends true on "ChangesTriggeredForCastInPlaceBolts" before recalculating the wall, so
        /// listeners on that channel are told before CalculateCMUWall runs. A failure in either
        /// step is logged, not thrown.
        /// </summary>
        private void TriggerHminCminSminCalculation()
        {
            try
            {
                Logger.DebugAsync("Triggering HminCminSmin calculation");
                Messenger.Default.Send<bool>(true, "ChangesTriggeredForCastInPlaceBolts");
                MasonryCMUWall.Instance.CalculateCMUWall();
                Logger.DebugAsync("HminCminSmin calculation completed");
            }
            catch (Exception x)
            {
                Logger.ErrorAsync("Error triggering HminCminSmin calculation", x);
            }
        }

        /// <summary>
        /// Selects the layout whose Value matches the popup's choice. With no match, FirstOrDefault
        /// leaves SelectedLayoutPattern null.
        /// </summary>
        private void OnInstallationEditCustomSelectionChanged(DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.GridPattern.View.GridPopupPattern.InstallationEditCustomSelection msg)
        {
            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(x => x.Value == msg.SelectedValue);
        }

        /// <summary>
        /// Steps the fixture rotation by 90 degrees on each press and pushes it to the 3D values,
        /// the bound Rotation property and the layout.
        /// </summary>
        private void OnRotation90Loaded()
        {
            try
            {
                Logger.DebugAsync($"Rotation value updated for property: {rotationValue}", new Dictionary<string, object> { { "PropertyType", rotationValue.ToString() } });
                double value = 90;
                rotationValue = rotationValue + value;

                // Only a value above 360 wraps, so 360 itself is kept. Starting at 0, presses give
                // 90, 180, 270, 360, then 450, which wraps back to 90. Once stepped, the value is
                // never 0 again.
                if (rotationValue > 360)
                    rotationValue = 90;

                // The rotation is written into the 3D values before OnSourceUpdate, so the layout
                // reads the new angle when it runs.
                CMUWall_Layout.Instance._valuesTo3D.Rotation = rotationValue;
                Rotation = rotationValue;
                OnSourceUpdate(MasonryProperties.Rotationvalue);
            }
            catch (Exception x)
            {
                Logger.ErrorAsync("Error in function OnRotation90Loaded", x);
            }
        }

        /// <summary>
        /// This handler steps anchorRotationValue, kept apart from the fixture rotation counter,
        /// and logs it. The anchor angle therefore follows its own counter.
        /// </summary>
        private void OnAnchorRotation90Command()
        {
            try
            {
                Logger.DebugAsync($"Rotation value updated for property: {anchorRotationValue}", new Dictionary<string, object> { { "PropertyType", anchorRotationValue.ToString() } });
                int value = 90;
                anchorRotationValue = anchorRotationValue + value;

                // The same wrap rule as the fixture rotation applies here, but on an integer
                // counter: 360 plus 90 is 450, which becomes 90.
                if (anchorRotationValue > 360)
                    anchorRotationValue = 90;

                AnchorRotation = anchorRotationValue;
                OnSourceUpdate(MasonryProperties.AnchorRotationvalue);

            }
            catch (Exception x)
            {
                Logger.ErrorAsync("Error in function OnAnchorRotation90Command", x);
            }
        }

        /// <summary>
        /// Only sets _IsUserControlLoaded and logs; nothing else is loaded here.
        /// </summary>
        private void OnUserControlLoaded()
        {
            Logger.DebugAsync("Loading CMUWall Construction control");
            _IsUserControlLoaded = true;
            Logger.DebugAsync("CMUWall Construction control loaded successfully");
        }

        #endregion

        #region Visibility

        public int DefaultIndex { get; set; }

        /// <summary>
        /// The string-typed visibility properties read from fields named ...Enable, while separate
        /// bool properties hold the enabled and visible states. Each setter in this region raises
        /// PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public string IsTorquedanchorVisible
        {
            get
            {
                return _isTorquedanchorEnable;
            }
            set
            {
                if (value != _isTorquedanchorEnable)
                {
                    _isTorquedanchorEnable = value;
                }
                RaisePropertyChanged("IsTorquedanchorVisible");
            }
        }

        public bool IsBaseConditionEnable
        {
            get
            {
                return _isBaseConditionEnable;
            }
            set
            {
                if (value != _isBaseConditionEnable)
                {
                    _isBaseConditionEnable = value;
                }
                RaisePropertyChanged("IsBaseConditionEnable");
            }
        }

        public string IsBaseconditionVisible
        {
            get
            {
                return _isBaseconditionEnable;
            }
            set
            {
                if (value != _isBaseconditionEnable)
                {
                    _isBaseconditionEnable = value;
                }
                RaisePropertyChanged("IsBaseconditionVisible");
            }
        }

        public bool IsBaseConditionVisible
        {
            get
            {
                return _isBaseConditionVisible;
            }
            set
            {
                if (value != _isBaseConditionVisible)
                {
                    _isBaseConditionVisible = value;
                }
                RaisePropertyChanged("IsBaseConditionVisible");
            }
        }

        public bool IsCoverBaseVisible
        {
            get
            {
                return _isCoverBaseVisible;
            }
            set
            {
                if (value != _isCoverBaseVisible)
                {
                    _isCoverBaseVisible = value;
                }
                RaisePropertyChanged("IsCoverBaseVisible");
            }
        }

        public bool IsCoverEdgeVisible
        {
            get
            {
                return _isCoverEdgeVisible;
            }
            set
            {
                if (value != _isCoverEdgeVisible)
                {
                    _isCoverEdgeVisible = value;
                }
                RaisePropertyChanged("IsCoverEdgeVisible");
            }
        }

        public string IsCoverbaseVisible
        {
            get
            {
                return _isCoverbaseEnable;
            }
            set
            {
                if (value != _isCoverbaseEnable)
                {
                    _isCoverbaseEnable = value;
                }
                RaisePropertyChanged("IsCoverbaseVisible");
            }
        }

        public bool IsCoverBaseEnable
        {
            get
            {
                return _isCoverBaseEnable;
            }
            set
            {
                if (value != _isCoverBaseEnable)
                {
                    _isCoverBaseEnable = value;
                }
                RaisePropertyChanged("IsCoverBaseEnable");
            }
        }

        public string IsCoveredgeVisible
        {
            get
            {
                return _isCoveredgeEnable;
            }
            set
            {
                if (value != _isCoveredgeEnable)
                {
                    _isCoveredgeEnable = value;
                }
                RaisePropertyChanged("IsCoveredgeVisible");
            }
        }

        public bool IsCoverEdgeEnable
        {
            get
            {
                return _isCoverEdgeEnable;
            }
            set
            {
                if (value != _isCoverEdgeEnable)
                {
                    _isCoverEdgeEnable = value;
                }
                RaisePropertyChanged("IsCoverEdgeEnable");
            }
        }

        #endregion

        #region MasonryStructure

        /// <summary>
        /// Unlike MasonryUnitSizes, this setter raises PropertyChanged even when the same
        /// collection is assigned again.
        /// </summary>
        public ObservableCollection<MasonryStructure> MasonryStructures
        {
            get
            {
                return _masonryStructure;
            }

            set
            {
                if (value != _masonryStructure)
                {
                    _masonryStructure = value;
                }
                RaisePropertyChanged("MasonryStructures");

            }

        }

        /// <summary>
        /// The setter does more than store the value. It updates the 3D values, the business object
        /// and Globals, then recomputes the grouting and structure enable flags and the edge
        /// values. It runs all of this on every assignment, even when the value is unchanged.
        /// </summary>
        public MasonryStructure SelectedMasonryStructure
        {
            get
            {
                return _selectedMasonryStructure;
            }

            set
            {
                // The previous-selection field is filled on the first assignment and then replaced
                // by each new non-null value. It ends up holding the latest non-null selection,
                // not the one before it.
                if (_previousSelectedMasonryStructure is null)
                {
                    _previousSelectedMasonryStructure = value;
                }
                if (value != _selectedMasonryStructure)
                {
                    _selectedMasonryStructure = value;
                    StructurevalChanged = true;
                    if (value != null)
                    {
                        _previousSelectedMasonryStructure = value;
                        Globals.Default.DesignMasonryStructures = value.Value;
                    }

                }
                // While isLangChange is set, the selection is not copied to the 3D values, so a
                // language reload does not resend the structure to the layout.
                if (!isLangChange && value != null)
                {
                    CMUWall_Layout.Instance._valuesTo3D.SelectedMasonryStructure = value;
                }
                RaisePropertyChanged("SelectedMasonryStructure");

                try
                {
                    // The business object takes the value only for the tension anchor preset.
                    // SelectedMasonryStructureUS is set under any preset.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWallTensionAnchor)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryStructure = value;
                    }
                    SelectedMasonryStructureUS = SelectedMasonryStructure;
                }
                catch (Exception x)
                {
                    Logger.ErrorAsync("Error occured in SelectedMasonryStructure():", x);
                }
                // Structure input is locked only when the fixture type is NONE and the units are
                // solid. The grouting value set on this line is always replaced by the next check.
                if (SelectedFixtureType != null && SelectedFixtureType.Value == (int)FixtureType.NONE &&
                    SelectedMasonryUnitForm != null && SelectedMasonryUnitForm.Value == (int)MasonryUnitFormEnum.SOLID_MASONRY_UNITS)
                {
                    IsMasonryGroutingEnabled = IsMasonryStructureEnabled = false;
                }
                else
                {
                    IsMasonryGroutingEnabled = IsMasonryStructureEnabled = true;
                }
                // The final grouting enable state comes from this check alone: off for solid units
                // or a bottom-of-wall fixture location. For example, fixture NONE with hollow
                // units at the bottom of the wall keeps structure enabled but disables grouting.
                if ((SelectedMasonryUnitForm != null && SelectedMasonryUnitForm.Value == (int)MasonryUnitFormEnum.SOLID_MASONRY_UNITS) ||
                    (SelectedFixtureLocation != null && SelectedFixtureLocation.Value == (int)FixtureLocationEnum.BOTTOM_OF_WALL))
                {
                    IsMasonryGroutingEnabled = false;
                }
                else
                {
                    IsMasonryGroutingEnabled = true;
                }
                UpdateEdgeValues();
                EnforceNoneCyMinusDefault();
            }
        }

        public ObservableCollection<MasonryUnitForm> MasonryUnitForms
        {
            get
            {
                return _masonryUnitForms;
            }

            set
            {
                if (value != _masonryUnitForms)
                {
                    _masonryUnitForms = value;
                }

                // After a language reload the new list holds new objects, so the old selection is
                // matched again by Value. If no Value matches, null is assigned, and the
                // SelectedMasonryUnitForm setter keeps the old selection while isLangChange is
                // set.
                if (isLangChange && _masonryUnitForms != null && _masonryUnitForms.Count > 0 && SelectedMasonryUnitForm != null)
                {
                    SelectedMasonryUnitForm = _masonryUnitForms.FirstOrDefault(a => a.Value == SelectedMasonryUnitForm.Value);
                }
                RaisePropertyChanged("MasonryUnitForms");

            }

        }

        /// <summary>
        /// Stores the unit form, mirrors it to the 3D values, the business object and the US copy,
        /// then forces grouting for the dependent cases.
        /// </summary>
        public MasonryUnitForm SelectedMasonryUnitForm
        {
            get
            {
                return _selectedMasonryUnitForm;
            }

            set
            {
                // A null arriving during a language change is ignored. The current selection stays
                // and only a change notification is raised.
                if (value == null && isLangChange)
                {
                    RaisePropertyChanged("SelectedMasonryUnitForm");
                    return;
                }
                try
                {
                    if (_selectedMasonryUnitForm != value)
                    {
                        // The previous-selection field takes the new value, or the old one when
                        // the new value is null, so it never loses the last non-null form.
                        _previousSelectedMasonryUnitForm = (value != null) ? value : _selectedMasonryUnitForm;
                        _selectedMasonryUnitForm = value;
                        if (!isLangChange)
                        {
                            CMUWall_Layout.Instance._valuesTo3D.SelectedMasonryUnitForm = value;
                        }
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWallTensionAnchor)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitForm = value;
                        }
                        SelectedMasonryUnitFormUS = value;
                    }
                }
                catch (Exception x)
                {
                    Logger.ErrorAsync("Error occured in SelectedMasonryUnitForm():", x);
                }

                // Unlike the structure setter, this rule also counts a NONE fixture type. Any of
                // NONE fixture, solid units or bottom-of-wall location switches grouting on and
                // locks it. This code runs even when the try block above failed.
                if (SelectedFixtureType?.Value == (int)FixtureType.NONE ||
                    (value?.Value == (int)MasonryUnitFormEnum.SOLID_MASONRY_UNITS) ||
                    SelectedFixtureLocation?.Value == (int)FixtureLocationEnum.BOTTOM_OF_WALL)
                {
                    // IsCallFromContructor is true only while IsMasonryGrouting is assigned and is
                    // cleared right after.
                    IsCallFromContructor = true;
                    IsMasonryGrouting = true;
                    IsCallFromContructor = false;
                    IsMasonryGroutingEnabled = false;
                }
                else
                {
                    IsMasonryGroutingEnabled = true;
                }
                RaisePropertyChanged("SelectedMasonryUnitForm");
                // HelpMasonryGroutingWithDependency is also announced, because its value can
                // change with the unit form.
                RaisePropertyChanged("HelpMasonryGroutingWithDependency");
            }
        }


        public ObservableCollection<MasonryUnitSize> MasonryUnitSizes
        {
            get
            {
                return _masonryUnitSizes;
            }

            set
            {
                // PropertyChanged is raised only when a different collection is assigned.
                if (value != _masonryUnitSizes)
                {
                    _masonryUnitSizes = value;
                    RaisePropertyChanged("MasonryUnitSizes");

                }

                // During a language reload the selected size is matched by Value in the new list.
                // FirstOrDefault runs the match against the old selection before the setter is
                // called, and it yields null when no size matches.
                if (isLangChange && _masonryUnitSizes != null && _masonryUnitSizes.Count > 0)
                {
                    SelectedMasonryUnitSize = _masonryUnitSizes?.Where(a => IsMasonryUnitSizeMatch(a))?.Select(a => a)?.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// A size of the reloaded list matches when it has the Value of the size selected before.
        /// </summary>
        private bool IsMasonryUnitSizeMatch(MasonryUnitSize masonryUnitSize)
        {
            return masonryUnitSize.Value == SelectedMasonryUnitSize?.Value;
        }

        #endregion

    }
}

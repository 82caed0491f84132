/*
 * Backs a popup that edits the wind and seismic load inputs of the base mounted design held by the
 * shared BaseMounted singleton, and shows the forces calculated from them. Numeric input setters
 * store the value, raise PropertyChanged, validate through BaseMountedValidations into a
 * per-property error table, and write into the singleton's BMELoadWizard unless the view model is
 * loading. Because of that write-back, edits take effect as they are made rather than being held
 * until a confirm step. On load, the lookup lists are filled first, and then every control is set
 * from the singleton with write-back turned off. Source-update commands call CalculateBaseMounted
 * and copy the rounded results back. Cancel and Close put back the clone taken in the constructor
 * and recalculate, while Apply only closes the window.
 */
using BusinessObjects;
using BusinessObjects.BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.PopupWindow.LoadWizard
{
    /// <summary>
    /// Implements INotifyDataErrorInfo over _PropertyErrors. Each validated setter replaces the
    /// message list for its key and raises ErrorsChanged. GetErrors returns that list, and
    /// HasErrors scans all the lists.
    /// </summary>
    public class PopUpLoadWizardBMEViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Variables

        /// <summary>
        /// True only while SetControlValues copies the stored wizard into the controls. Setters
        /// check it and skip writing back, so loading never changes the singleton it is reading
        /// from. Validation, cascades and outgoing messages still run while it is true.
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Snapshot cloned from the singleton's wizard when the view model is built; Cancel and
        /// Close put it back as the live wizard. The setters write to the singleton's current
        /// wizard object, not to this snapshot.
        /// </summary>
        BMELoadWizard _bMELoadWizard;

        /// <summary>
        /// Drives the Apply button. EnableDisableApplyButton sets it true when wind loading,
        /// seismic loading or both are active.
        /// </summary>
        private bool _isApplyEnabled;

        private int _defaultIndex;

        private bool _isEnableWindLoadingActive;

        private bool _isConsiderTopographyEnabled;

        private bool _isWindLoadingActivate;

        private bool _isWindLoadingActivateEnabled;

        /// <summary>
        /// Follows IsWindLoadingActivate: it is set true when wind loading turns on and false when
        /// it turns off.
        /// </summary>
        private bool _readOnlyProperty;

        private bool _seismicReadOnlyProperty;

        private ObservableCollection<WindExposure> windExposures;

        private WindExposure _selectedExposureClass;

        private double _wind_Velocity;

        private ObservableCollection<SurfaceType> _surfaceType;

        private SurfaceType _selectedEquipmentSurface;

        private bool _isUserDefinedWindDirectionality;

        private double _kd;

        private bool _isEnabledKd;

        private bool _isConsiderTopography;

        private bool _isUserDefinedTopography;

        private bool _isEnabledTopographyType;

        private bool _isUserDefinedTopographyEnabled;

        private double _kzt;

        private bool _isEnabledKzt;

        private ObservableCollection<TType> _tTypes;

        private TType _selectedTopographyType;

        private double _topography_Lh;

        private bool _isEnabledLh;

        private double _topography_Height;

        private bool _isEnabledTopography_Height;

        private bool _isEnabledTopography_Distance;

        private double _topography_Distance;

        private bool _isGustFactorsUserdefined;

        private bool _isEnabledGustEffect;

        private double _gustEffect;

        private bool _isSeismicLoadingActivate;

        private bool _isSeismicEnabled;

        private bool _isSeismicLoadingActivateEnabled;

        private double _spectral_Acceleration;

        private double _response_Factor;

        private double _importance_Factor;

        private double _amplification_Factor;

        private double _overStrength_Factor;

        /// <summary>
        /// The eight computed results shown in the popup. OnUpdateButtonClick fills them rounded to
        /// 2 decimals and SetControlValues fills them rounded to 3.
        /// </summary>
        private double _wind_Fh;

        private double _wind_Ph;

        private double _wind_Fv;

        private double _wind_Pv;

        private double _seismic_Fh;

        private double _seismic_Acch;

        private double _seismic_Fv;

        private double _seismic_Accv;

        private double _angle_Increment;

        #endregion

        #region Properties

        /// <summary>
        /// Both events start with an empty delegate, so they can be invoked directly, without a
        /// null check, even when nothing is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        /// <summary>
        /// Validation messages keyed by property name. Keys are never removed; each validation
        /// overwrites its key's list. ErrorsPresent therefore judges by list contents and skips
        /// null and empty lists, rather than going by which keys exist.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are wired first, then the snapshot is cloned. Because the clone is taken at
        /// construction, Cancel and Close return to the wizard state as it was when this view model
        /// was created, not when its control was loaded.
        /// </summary>
        public PopUpLoadWizardBMEViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            _bMELoadWizard = ObjectCopier.Clone(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard);

        }

        #endregion

        #region ICommands

        public ICommand LoadedCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }
        public ICommand CancelButtonCommand { get; set; }
        public ICommand UpdateButtonCommand { get; set; }
        public ICommand ApplyButtonCommand { get; set; }
        /// <summary>
        /// Its command parameter is cast to BMELoadWizardProperties in OnSourceUpdate. A null or
        /// differently typed parameter throws there, and the exception is only logged.
        /// </summary>
        public ICommand OnSourceUpdated { get; set; }

        /// <summary>
        /// Commands without a parameter go through the base class's CreateCommand, with their own
        /// name passed in. Drag and source-update use CustomCommand because their handlers receive
        /// the command parameter. Every can-execute delegate here returns true, so no button is
        /// ever disabled through its command; Apply is governed through IsApplyEnabled instead.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                Logger.DebugAsync($"Initializing commands for RectangularSlabInstallation", new Dictionary<string, object>
                {
                    {"ViewModelType", GetType().FullName}
                });
                LoadedCommand = CreateCommand(() => OnUserControlLoaded(), () => true, nameof(LoadedCommand));
                CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, nameof(CloseButtonCommand));
                DragCommand = new CustomCommand(OnDragClick, CanDrag);
                CancelButtonCommand = CreateCommand(() => OnCancelButtonClick(), () => true, nameof(CancelButtonCommand));
                UpdateButtonCommand = CreateCommand(() => OnUpdateButtonClick(), () => true, nameof(UpdateButtonCommand));
                ApplyButtonCommand = CreateCommand(() => OnApplyButtonClick(), () => true, nameof(ApplyButtonCommand));
                OnSourceUpdated = new CustomCommand(obj => OnSourceUpdate(obj), obj => { return true; });

                Logger.DebugAsync($"Commands initialized successfully");

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in InitializeCommands() method from LoadWizard BME", ex, null);
            }
        }

        /// <summary>
        /// Decides whether a change reported from the view needs a full recalculation.
        /// Recalculation is the default. Four enum values turn it off, and two others refresh Apply
        /// before recalculating. Example: AngleIncrement_Changed sets the flag false, so nothing is
        /// recalculated. ImportanceFactor_Changed, or any value not listed, follows the default
        /// path and calls OnUpdateButtonClick.
        /// </summary>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                bool isRecalculateNeeded = true;
                // Unboxing cast. A null or non-enum parameter throws here, and the catch logs the
                // parameter's text, or "null".
                BMELoadWizardProperties BMEloadWizardProperties = (BMELoadWizardProperties)obj;
                Logger.DebugAsync($"Source updated for property: {BMEloadWizardProperties}", new Dictionary<string, object>
                {
                    {"PropertyType", BMEloadWizardProperties.ToString()}
                });
                switch (BMEloadWizardProperties)
                {
                    case BMELoadWizardProperties.EQ_Wind_Loading:
                        // Wind or seismic activation changed, so Apply is switched on or off
                        // before the recalculation below.
                        EnableDisableApplyButton();
                        break;
                    case BMELoadWizardProperties.Active_Seismic:
                        EnableDisableApplyButton();
                        break;
                    case BMELoadWizardProperties.Active_Seismic_Changed:
                        // For these four values the results are left as last computed; nothing on
                        // this path recalculates them.
                        isRecalculateNeeded = false;
                        break;
                    case BMELoadWizardProperties.AngleIncrement_Changed:
                        isRecalculateNeeded = false;
                        break;
                    case BMELoadWizardProperties.AmplificationFactor_Changed:
                        isRecalculateNeeded = false;
                        break;
                    case BMELoadWizardProperties.ResponseFactor_Changed:
                        isRecalculateNeeded = false;
                        break;
                    case BMELoadWizardProperties.ImportanceFactor_Changed:
                        // Listed but with no action of their own: ImportanceFactor_Changed and
                        // OverstrengthFactor_Changed recalculate exactly as the default case does.
                        break;
                    case BMELoadWizardProperties.OverstrengthFactor_Changed:
                        break;
                    default:
                        break;
                }
                if (isRecalculateNeeded)
                {

                    OnUpdateButtonClick();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing OnSourceUpdate", ex, new Dictionary<string, object>
                {
                    { "PropertyObject", obj?.ToString() ?? "null" }
                });
            }
        }

        /// <summary>
        /// Truth table: wind on with seismic off, or the reverse, enables Apply; both off disables
        /// it. It is called from both activation setters, from OnSourceUpdate and at the end of
        /// SetControlValues.
        /// </summary>
        private void EnableDisableApplyButton()
        {
            try
            {
                if (IsWindLoadingActivate || IsSeismicLoadingActivate)
                {
                    IsApplyEnabled = true;
                }
                else
                {
                    IsApplyEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in EnableDisableApplyButton():", ex, null);
            }
        }

        /// <summary>
        /// Apply keeps the edits without doing anything with them. The setters have already written
        /// each change into the singleton's wizard, so closing the window without calling
        /// RestorePreviousValues leaves those changes in place.
        /// </summary>
        private void OnApplyButtonClick()
        {
            try
            {
                Logger.LogEvent("Apply button clicked. Validating and saving user inputs.");
                // The popup is found as the application's active window. With no active window the
                // method returns without closing anything. If more than one window reports active,
                // SingleOrDefault throws, and the catch logs it.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                {
                    return;
                }

                window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while apply popupLoadWizardBMEViewModel", ex);
            }
        }

        /// <summary>
        /// Runs the singleton's CalculateBaseMounted on the inputs the setters have already
        /// written, then copies eight results into the display properties, rounded to 2 decimals.
        /// _isLoading is false on the paths that reach here, so each result setter also writes its
        /// rounded value back into the field it came from. Example: a Seismic_Force_V of 12.34567
        /// is displayed and stored as 12.35. Called from OnSourceUpdate and RestorePreviousValues,
        /// as well as by the Update command.
        /// </summary>
        private void OnUpdateButtonClick()
        {
            try
            {
                Logger.LogEvent("Update button clicked. Performing base mounted recalculations.");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance.CalculateBaseMounted();
                // The results pair up by suffix: the h names (Fh, Acch, Ph) read the _V fields,
                // and the v names (Fv, Accv, Pv) read the _N fields.
                Seismic_Fh = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V, 2);
                Seismic_Acch = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V, 2);
                Seismic_Fv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N, 2);
                Seismic_Accv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N, 2);
                Wind_Fh = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V, 2);
                Wind_Ph = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V, 2);
                Wind_Fv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N, 2);
                Wind_Pv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N, 2);
                // The loads panel shows the new wizard forces too.
                Messenger.Default.Send(true, "SeismincandWindvaluesreload");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error when Calculating Equipment Loading in OnUpdateButtonClick() method", ex);
            }
        }

        /// <summary>
        /// Order matters here: the lookup lists must be filled before SetControlValues matches the
        /// stored exposure, surface and topography type against them. No try is needed, because
        /// each of the two steps catches and logs its own failures.
        /// </summary>
        public void OnUserControlLoaded()
        {
            Logger.DebugAsync($"Loading PopUpLoadWizardBME control");


            LoadValues();
            SetControlValues();

            Logger.DebugAsync($"PopUpLoadWizardBME control loaded successfully");
        }

        /// <summary>
        /// Restores the snapshot and recalculates before looking for the window. The singleton is
        /// therefore back on its earlier inputs even if no active window is found to close.
        /// </summary>
        private void OnCancelButtonClick()
        {
            try
            {
                Logger.LogEvent("Cancel button clicked. User aborted the current operation.");

                RestorePreviousValues();
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                {
                    return;

                }

                window.Close();

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while cancel popupLoadWizardBMEViewModel in OnCancelButtonClick() method", ex);
            }
        }

        /// <summary>
        /// Same steps as Cancel, so the window's close button also discards the edits and
        /// recalculates from the restored inputs.
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("Close button clicked. Closing the current window or dialog.");

                RestorePreviousValues();
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                {
                    return;
                }
                window.Close();

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close popupLoadWizardBME in OnCloseButtonClick() method", ex);
            }



        }

        /// <summary>
        /// Undoes the edits by replacing the singleton's wizard with the constructor's clone. It
        /// has no try of its own, so a failure here or in the recalculation ends up in the catch of
        /// the handler that called it.
        /// </summary>
        private void RestorePreviousValues()
        {
            BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard = _bMELoadWizard;
            // The edits recalculated the design: it is calculated again from the inputs put back.
            OnUpdateButtonClick();
        }

        private bool CanDrag(object obj)
        {
            return true;
        }

        /// <summary>
        /// Moves the active window with the mouse. WPF's DragMove throws InvalidOperationException
        /// unless the left mouse button is down; such a throw is logged rather than passed on.
        /// </summary>
        private void OnDragClick(object obj)
        {
            try
            {
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                {
                    return;
                }
                window.DragMove();

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while drag popupLoadWizardBME in OnDragClick() method", ex);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// No equality check, so every set raises a change notice, even when the value is the same.
        /// </summary>
        public bool IsApplyEnabled
        {
            get { return _isApplyEnabled; }
            set
            {
                _isApplyEnabled = value;
                RaisePropertyChanged(nameof(IsApplyEnabled));
            }
        }

        public int DefaultIndex
        {
            get { return _defaultIndex; }
            set
            {
                _defaultIndex = value;
                RaisePropertyChanged(nameof(DefaultIndex));
            }
        }

        /// <summary>
        /// The equality check only guards the assignment; the notice and the cascade below run on
        /// every set, even for an unchanged value. The cascade sets the wind directionality and
        /// gust user-defined flags to the same value. Those setters in turn write User_Kd and
        /// User_Gust and enable or disable the Kd and gust fields.
        /// </summary>
        public bool IsEnableWindLoadingActive
        {
            get { return _isEnableWindLoadingActive; }
            set
            {
                if (value != _isEnableWindLoadingActive)
                {
                    _isEnableWindLoadingActive = value;
                }
                RaisePropertyChanged(nameof(IsEnableWindLoadingActive));


                if (value)
                {
                    IsUserDefinedWindDirectionality = true;
                    IsGustFactorsUserdefined = true;
                }
                else
                {
                    IsUserDefinedWindDirectionality = false;
                    IsGustFactorsUserdefined = false;
                }

            }
        }

        /// <summary>
        /// A flag for the view and for the branch choice inside IsUserDefinedTopography. Setting it
        /// does not recompute the topography field enables, so it only affects them once
        /// IsUserDefinedTopography is set afterwards.
        /// </summary>
        public bool IsConsiderTopographyEnabled
        {
            get { return _isConsiderTopographyEnabled; }
            set
            {
                if (value != _isConsiderTopographyEnabled)
                {
                    _isConsiderTopographyEnabled = value;
                }

                RaisePropertyChanged(nameof(IsConsiderTopographyEnabled));

            }
        }

        /// <summary>
        /// Main switch for the wind section. The steps run in this order: store, notify, refresh
        /// Apply, write EQ_Wind_Loading, cascade to the wind and topography flags, validate the
        /// wind/seismic pair, and finally set IsUserDefinedTopography false. That last step
        /// recomputes the topography field enables with the new IsConsiderTopographyEnabled.
        /// </summary>
        public bool IsWindLoadingActivate
        {
            get { return _isWindLoadingActivate; }
            set
            {
                if (value != _isWindLoadingActivate)
                {
                    _isWindLoadingActivate = value;

                }
                RaisePropertyChanged(nameof(IsWindLoadingActivate));
                EnableDisableApplyButton();
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading = value;

                // Turning wind on enables the wind section and the topography option, and sets
                // ReadOnlyProperty. IsEnableWindLoadingActive then sets user-defined Kd and gust
                // to true. Turning wind off also clears IsUserDefinedTopographyEnabled, which
                // forces IsUserDefinedTopography false.
                if (_isWindLoadingActivate == true)
                {
                    IsEnableWindLoadingActive = true;
                    IsConsiderTopographyEnabled = true;
                    ReadOnlyProperty = true;
                }
                else
                {
                    IsEnableWindLoadingActive = false;
                    IsUserDefinedTopographyEnabled = false;
                    IsConsiderTopographyEnabled = false;
                    ReadOnlyProperty = false;

                }

                // The pair check gets the new wind value together with the current seismic value.
                // Its messages are stored under both activation keys so either checkbox can show
                // them, but ErrorsChanged is raised here only for IsWindLoadingActivate.
                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateWindAndSeisimic(value, IsSeismicLoadingActivate);

                _PropertyErrors[nameof(IsWindLoadingActivate)] = validResult.Result.ErrorMessages;
                _PropertyErrors[nameof(IsSeismicLoadingActivate)] = validResult.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(IsWindLoadingActivate)));
                // The validation's key and value go to Utilities.SendWarningsAndErrorMessages on
                // every set, including during loading.
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                // Runs after the cascade on every set. With wind on and IsConsiderTopography true,
                // Kzt ends disabled while topography type, Lh, height and distance end enabled.
                // With wind off, every topography field ends disabled. Outside loading this also
                // writes User_Kzt as false.
                IsUserDefinedTopography = false;

            }
        }

        public bool IsWindLoadingActivateEnabled
        {
            get { return _isWindLoadingActivateEnabled; }
            set
            {
                if (value != _isWindLoadingActivateEnabled)
                {
                    _isWindLoadingActivateEnabled = value;
                }
                RaisePropertyChanged(nameof(IsWindLoadingActivateEnabled));
            }
        }

        public bool ReadOnlyProperty
        {
            get { return _readOnlyProperty; }
            set
            {
                if (value != _readOnlyProperty)
                {
                    _readOnlyProperty = value;
                }
                RaisePropertyChanged(nameof(ReadOnlyProperty));
            }
        }

        public bool SeismicReadOnlyProperty
        {
            get { return _seismicReadOnlyProperty; }
            set
            {
                if (value != _seismicReadOnlyProperty)
                {
                    _seismicReadOnlyProperty = value;
                }
                RaisePropertyChanged(nameof(SeismicReadOnlyProperty));
            }
        }

        /// <summary>
        /// Lookup list filled by LoadValues. SetControlValues matches the stored exposure against
        /// it by Value.
        /// </summary>
        public ObservableCollection<WindExposure> WindExposures
        {
            get { return windExposures; }
            set
            {
                windExposures = value;
                RaisePropertyChanged(nameof(WindExposures));

            }
        }

        /// <summary>
        /// Writes the selected list object itself into Wind_Exposure, but loading matches on Value,
        /// so the stored exposure and the list entry only need to share a Value. A null selection
        /// is written through as null when not loading.
        /// </summary>
        public WindExposure SelectedExposureClass
        {
            get { return _selectedExposureClass; }
            set
            {
                if (value != _selectedExposureClass)
                {
                    _selectedExposureClass = value;
                }
                RaisePropertyChanged(nameof(SelectedExposureClass));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Exposure = value;
            }
        }

        /// <summary>
        /// Pattern shared by the validated numeric inputs: store, notify, validate the new value
        /// under the property's own name, raise ErrorsChanged, pass the result on to the warnings
        /// channel, then write to the singleton unless loading. The write happens whatever the
        /// validation returned; validation only reports.
        /// </summary>
        public double Wind_Velocity
        {
            get { return _wind_Velocity; }
            set
            {
                if (value != _wind_Velocity)
                {
                    _wind_Velocity = value;
                }
                RaisePropertyChanged(nameof(Wind_Velocity));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateWindVolecity(value);

                _PropertyErrors[nameof(Wind_Velocity)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Wind_Velocity)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Velocity = value;
            }
        }

        public ObservableCollection<SurfaceType> SurfaceTypes
        {
            get { return _surfaceType; }
            set
            {
                _surfaceType = value;
                RaisePropertyChanged(nameof(SurfaceTypes));
            }
        }

        public SurfaceType SelectedEquipmentSurface
        {
            get { return _selectedEquipmentSurface; }
            set
            {
                if (value != _selectedEquipmentSurface)
                {
                    _selectedEquipmentSurface = value;
                }
                RaisePropertyChanged(nameof(SelectedEquipmentSurface));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Surface = value;
            }
        }

        /// <summary>
        /// The Kd field is enabled exactly when this flag is true. The flag goes to User_Kd, while
        /// the Kd value itself goes to L_Kd.
        /// </summary>
        public bool IsUserDefinedWindDirectionality
        {
            get { return _isUserDefinedWindDirectionality; }
            set
            {
                if (value != _isUserDefinedWindDirectionality)
                {
                    _isUserDefinedWindDirectionality = value;
                }
                RaisePropertyChanged(nameof(IsUserDefinedWindDirectionality));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kd = value;

                if (value == true)
                {
                    IsEnabledKd = true;
                }
                else
                {
                    IsEnabledKd = false;
                }
            }
        }

        /// <summary>
        /// Validated on every set, including the load from the stored L_Kd. A stored Kd that fails
        /// validation therefore shows its message as soon as the popup opens.
        /// </summary>
        public double Kd
        {
            get { return _kd; }
            set
            {
                if (value != _kd)
                {
                    _kd = value;
                }
                RaisePropertyChanged(nameof(Kd));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateKdValue(value);

                _PropertyErrors[nameof(Kd)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Kd)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kd = value;
            }
        }

        public bool IsEnabledKd
        {
            get { return _isEnabledKd; }
            set
            {
                if (value != _isEnabledKd)
                {
                    _isEnabledKd = value;
                }
                RaisePropertyChanged(nameof(IsEnabledKd));
            }
        }

        /// <summary>
        /// Setting this true first goes through IsUserDefinedTopographyEnabled, whose setter
        /// already forces IsUserDefinedTopography true, and then sets it true again.
        /// IsUserDefinedTopography's setter, including its User_Kzt write, therefore runs twice;
        /// false behaves the same way.
        /// </summary>
        public bool IsConsiderTopography
        {
            get { return _isConsiderTopography; }
            set
            {
                if (value != _isConsiderTopography)
                {
                    _isConsiderTopography = value;
                }
                RaisePropertyChanged(nameof(IsConsiderTopography));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Topo = value;

                if (value == true)
                {
                    IsUserDefinedTopographyEnabled = true;
                    IsUserDefinedTopography = true;

                }
                else
                {
                    IsUserDefinedTopographyEnabled = false;
                    IsUserDefinedTopography = false;

                }
            }
        }

        /// <summary>
        /// Chooses which topography inputs are editable. When user-defined, only Kzt is editable.
        /// Otherwise, if topography is considered and its option is enabled, type, Lh, distance and
        /// height are editable but Kzt is not. In every other case none are. Example: false, with
        /// IsConsiderTopography true but IsConsiderTopographyEnabled false, disables all five.
        /// </summary>
        public bool IsUserDefinedTopography
        {
            get { return _isUserDefinedTopography; }
            set
            {
                if (value != _isUserDefinedTopography)
                {
                    _isUserDefinedTopography = value;
                }
                RaisePropertyChanged(nameof(IsUserDefinedTopography));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kzt = value;

                if (value == true)
                {
                    IsEnabledKzt = true;
                    IsEnabledTopographyType = false;
                    IsEnabledLh = false;
                    IsEnabledTopography_Distance = false;
                    IsEnabledTopography_Height = false;
                }
                else if (IsConsiderTopography == true)
                {
                    if (IsConsiderTopographyEnabled == true)
                    {
                        IsEnabledKzt = false;
                        IsEnabledTopographyType = true;
                        IsEnabledLh = true;
                        IsEnabledTopography_Distance = true;
                        IsEnabledTopography_Height = true;
                    }
                    else
                    {
                        IsEnabledKzt = false;
                        IsEnabledTopographyType = false;
                        IsEnabledLh = false;
                        IsEnabledTopography_Distance = false;
                        IsEnabledTopography_Height = false;

                    }

                }
                else
                {

                    IsEnabledKzt = false;
                    IsEnabledTopographyType = false;
                    IsEnabledLh = false;
                    IsEnabledTopography_Distance = false;
                    IsEnabledTopography_Height = false;
                }
            }
        }

        public bool IsEnabledTopographyType
        {
            get { return _isEnabledTopographyType; }
            set
            {
                if (value != _isEnabledTopographyType)
                {
                    _isEnabledTopographyType = value;
                }
                RaisePropertyChanged(nameof(IsEnabledTopographyType));
            }
        }

        /// <summary>
        /// More than an enable flag: every set copies the value into IsUserDefinedTopography.
        /// Disabling the option therefore also clears the user-defined choice and, outside loading,
        /// User_Kzt.
        /// </summary>
        public bool IsUserDefinedTopographyEnabled
        {
            get { return _isUserDefinedTopographyEnabled; }
            set
            {
                if (value != _isUserDefinedTopographyEnabled)
                {
                    _isUserDefinedTopographyEnabled = value;
                }
                RaisePropertyChanged(nameof(IsUserDefinedTopographyEnabled));
                if (IsUserDefinedTopographyEnabled)
                {
                    IsUserDefinedTopography = true;
                }
                else
                {
                    IsUserDefinedTopography = false;
                }
            }
        }

        /// <summary>
        /// Kzt is also the value that the Lh, height and distance setters re-validate.
        /// </summary>
        public double Kzt
        {
            get { return _kzt; }
            set
            {
                if (value != _kzt)
                {
                    _kzt = value;
                }
                RaisePropertyChanged(nameof(Kzt));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateKztValue(value);

                _PropertyErrors[nameof(Kzt)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Kzt)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kzt = value;
            }
        }

        public bool IsEnabledKzt
        {
            get { return _isEnabledKzt; }
            set
            {
                if (value != _isEnabledKzt)
                {
                    _isEnabledKzt = value;
                }
                RaisePropertyChanged(nameof(IsEnabledKzt));
            }
        }

        public ObservableCollection<TType> TTypes
        {
            get { return _tTypes; }
            set
            {
                _tTypes = value;
                RaisePropertyChanged(nameof(TTypes));
            }
        }

        public TType SelectedTopographyType
        {
            get { return _selectedTopographyType; }
            set
            {
                if (value != _selectedTopographyType)
                {
                    _selectedTopographyType = value;
                }
                RaisePropertyChanged(nameof(SelectedTopographyType));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Type = value;
            }
        }

        /// <summary>
        /// Validates the current Kzt rather than the new Lh. The result is filed under the Kzt key
        /// and ErrorsChanged is raised for Kzt, so any message shows on the Kzt field; Lh has no
        /// error entry of its own. The height and distance setters below do the same.
        /// </summary>
        public double Topography_Lh
        {
            get { return _topography_Lh; }
            set
            {
                if (value != _topography_Lh)
                {
                    _topography_Lh = value;

                }
                RaisePropertyChanged(nameof(Topography_Lh));



                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateKztValue(Kzt);

                _PropertyErrors[nameof(Kzt)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Kzt)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Lh = value;
            }
        }

        public bool IsEnabledLh
        {
            get { return _isEnabledLh; }
            set
            {
                if (value != _isEnabledLh)
                {
                    _isEnabledLh = value;
                }
                RaisePropertyChanged(nameof(IsEnabledLh));
            }
        }

        public double Topography_Height
        {
            get { return _topography_Height; }
            set
            {
                if (value != _topography_Height)
                {
                    _topography_Height = value;
                }
                RaisePropertyChanged(nameof(Topography_Height));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateKztValue(Kzt);

                _PropertyErrors[nameof(Kzt)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Kzt)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Height = value;
            }
        }

        public bool IsEnabledTopography_Height
        {
            get { return _isEnabledTopography_Height; }
            set
            {
                if (value != _isEnabledTopography_Height)
                {
                    _isEnabledTopography_Height = value;
                }
                RaisePropertyChanged(nameof(IsEnabledTopography_Height));
            }
        }

        public bool IsEnabledTopography_Distance
        {
            get { return _isEnabledTopography_Distance; }
            set
            {
                if (value != _isEnabledTopography_Distance)
                {
                    _isEnabledTopography_Distance = value;
                }
                RaisePropertyChanged(nameof(IsEnabledTopography_Distance));
            }
        }

        public double Topography_Distance
        {
            get { return _topography_Distance; }
            set
            {
                if (value != _topography_Distance)
                {
                    _topography_Distance = value;
                }
                RaisePropertyChanged(nameof(Topography_Distance));
                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateKztValue(Kzt);

                _PropertyErrors[nameof(Kzt)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Kzt)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Distance = value;
            }
        }

        /// <summary>
        /// Works for the gust factor the way IsUserDefinedWindDirectionality works for Kd: it
        /// writes User_Gust and enables GustEffect only when the flag is true.
        /// </summary>
        public bool IsGustFactorsUserdefined
        {
            get { return _isGustFactorsUserdefined; }
            set
            {
                if (value != _isGustFactorsUserdefined)
                {
                    _isGustFactorsUserdefined = value;
                }
                RaisePropertyChanged(nameof(IsGustFactorsUserdefined));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Gust = value;

                if (value == true)
                {
                    IsEnabledGustEffect = true;
                }
                else
                {
                    IsEnabledGustEffect = false;
                }
            }
        }

        public bool IsEnabledGustEffect
        {
            get { return _isEnabledGustEffect; }
            set
            {
                if (value != _isEnabledGustEffect)
                {
                    _isEnabledGustEffect = value;
                }
                RaisePropertyChanged(nameof(IsEnabledGustEffect));
            }
        }

        /// <summary>
        /// Validates the GustEffect property after the assignment, which equals the value just set.
        /// </summary>
        public double GustEffect
        {
            get { return _gustEffect; }
            set
            {
                if (value != _gustEffect)
                {
                    _gustEffect = value;
                }
                RaisePropertyChanged(nameof(GustEffect));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateGustEffectValue(GustEffect);

                _PropertyErrors[nameof(GustEffect)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(GustEffect)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Gust = value;
            }
        }

        /// <summary>
        /// Follows the same sequence as IsWindLoadingActivate, but its only cascade is
        /// IsSeismicEnabled. The pair check gets the current wind value with the new seismic value
        /// and stores its messages under both keys; ErrorsChanged is raised only for
        /// IsSeismicLoadingActivate.
        /// </summary>
        public bool IsSeismicLoadingActivate
        {
            get { return _isSeismicLoadingActivate; }
            set
            {
                if (value != _isSeismicLoadingActivate)
                {
                    _isSeismicLoadingActivate = value;
                }
                RaisePropertyChanged(nameof(IsSeismicLoadingActivate));
                EnableDisableApplyButton();
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic = value;

                if (_isSeismicLoadingActivate == true)
                {
                    IsSeismicEnabled = true;
                }
                else
                {
                    IsSeismicEnabled = false;
                }

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateWindAndSeisimic(IsWindLoadingActivate, value);

                _PropertyErrors[nameof(IsSeismicLoadingActivate)] = validResult.Result.ErrorMessages;
                _PropertyErrors[nameof(IsWindLoadingActivate)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(IsSeismicLoadingActivate)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));
                // Broadcasts the new value under the BME_LW_SeismicLoading token on every set.
                // This send is not guarded by _isLoading, so it also runs when the popup loads.
                Messenger.Default.Send(value, "BME_LW_SeismicLoading");

            }
        }

        public bool IsSeismicEnabled
        {
            get { return _isSeismicEnabled; }
            set
            {
                if (value != _isSeismicEnabled)
                {
                    _isSeismicEnabled = value;
                }

                RaisePropertyChanged(nameof(IsSeismicEnabled));
            }
        }

        public bool IsSeismicLoadingActivateEnabled
        {
            get { return _isSeismicLoadingActivateEnabled; }
            set
            {
                if (value != _isSeismicLoadingActivateEnabled)
                {
                    _isSeismicLoadingActivateEnabled = value;
                }
                RaisePropertyChanged(nameof(IsSeismicLoadingActivateEnabled));
            }
        }

        /// <summary>
        /// The seismic factors follow the validated-input pattern. Whether a change to one of them
        /// recalculates is decided in OnSourceUpdate, not in these setters.
        /// </summary>
        public double Spectral_Acceleration
        {
            get { return _spectral_Acceleration; }
            set
            {
                if (value != _spectral_Acceleration)
                {
                    _spectral_Acceleration = value;
                }
                RaisePropertyChanged(nameof(Spectral_Acceleration));
                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateSpectralAccelerationValue(value);

                _PropertyErrors[nameof(Spectral_Acceleration)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Spectral_Acceleration)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Spectral_Acc = value;
            }
        }

        public double Response_Factor
        {
            get { return _response_Factor; }
            set
            {
                if (value != _response_Factor)
                {
                    _response_Factor = value;
                }
                RaisePropertyChanged(nameof(Response_Factor));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateResponseFactorValue(value);

                _PropertyErrors[nameof(Response_Factor)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Response_Factor)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Response = value;
            }
        }

        public double Importance_Factor
        {
            get { return _importance_Factor; }
            set
            {
                if (value != _importance_Factor)
                {
                    _importance_Factor = value;
                }
                RaisePropertyChanged(nameof(Importance_Factor));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateImportanceFactorValue(value);

                _PropertyErrors[nameof(Importance_Factor)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Importance_Factor)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Importance = value;
            }
        }

        public double Amplification_Factor
        {
            get { return _amplification_Factor; }
            set
            {
                if (value != _amplification_Factor)
                {
                    _amplification_Factor = value;
                }
                RaisePropertyChanged(nameof(Amplification_Factor));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateAmplicationFactorValue(value);

                _PropertyErrors[nameof(Amplification_Factor)] = validResult.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Amplification_Factor)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Amplification = value;
            }
        }

        public double OverStrength_Factor
        {
            get { return _overStrength_Factor; }
            set
            {
                if (value != _overStrength_Factor)
                {
                    _overStrength_Factor = value;
                }
                RaisePropertyChanged(nameof(OverStrength_Factor));


                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateOverStrengthValue(value);

                _PropertyErrors[nameof(OverStrength_Factor)] = validResult.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(OverStrength_Factor)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Omega = value;

            }
        }

        /// <summary>
        /// Result properties. They are set from the calculation, and any set outside loading writes
        /// back into the field they were read from, replacing the stored result until the next
        /// calculation.
        /// </summary>
        public double Wind_Fh
        {
            get { return _wind_Fh; }
            set
            {
                if (value != _wind_Fh)
                {
                    _wind_Fh = value;
                }
                RaisePropertyChanged(nameof(Wind_Fh));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V = value;
            }
        }

        public double Wind_Ph
        {
            get { return _wind_Ph; }
            set
            {
                if (value != _wind_Ph)
                {
                    _wind_Ph = value;
                }
                RaisePropertyChanged(nameof(Wind_Ph));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V = value;
            }
        }

        public double Wind_Fv
        {
            get { return _wind_Fv; }
            set
            {
                if (value != _wind_Fv)
                {
                    _wind_Fv = value;
                }
                RaisePropertyChanged(nameof(Wind_Fv));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N = value;
            }
        }

        public double Wind_Pv
        {
            get { return _wind_Pv; }
            set
            {
                if (value != _wind_Pv)
                {
                    _wind_Pv = value;
                }
                RaisePropertyChanged(nameof(Wind_Pv));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N = value;
            }
        }

        public double Seismic_Fh
        {
            get { return _seismic_Fh; }
            set
            {
                if (value != _seismic_Fh)
                {
                    _seismic_Fh = value;
                }
                RaisePropertyChanged(nameof(Seismic_Fh));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V = value;
            }
        }

        public double Seismic_Acch
        {
            get { return _seismic_Acch; }
            set
            {
                if (value != _seismic_Acch)
                {
                    _seismic_Acch = value;
                }
                RaisePropertyChanged(nameof(Seismic_Acch));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V = value;
            }
        }

        public double Seismic_Fv
        {
            get { return _seismic_Fv; }
            set
            {
                if (value != _seismic_Fv)
                {
                    _seismic_Fv = value;
                }
                RaisePropertyChanged(nameof(Seismic_Fv));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N = value;
            }
        }

        public double Seismic_Accv
        {
            get { return _seismic_Accv; }
            set
            {
                if (value != _seismic_Accv)
                {
                    _seismic_Accv = value;
                }
                RaisePropertyChanged(nameof(Seismic_Accv));
                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N = value;
            }
        }

        /// <summary>
        /// Validated and written back like the other inputs. Its change notice from the view skips
        /// recalculation in OnSourceUpdate.
        /// </summary>
        public double Angle_Increment
        {
            get { return _angle_Increment; }
            set
            {
                if (value != _angle_Increment)
                {
                    _angle_Increment = value;
                }
                RaisePropertyChanged(nameof(Angle_Increment));

                var validResult = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations
                .ValidateAngleIncrementValue(value);

                _PropertyErrors[nameof(Angle_Increment)] = validResult.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Angle_Increment)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validResult.Result.Key, validResult.Result.Value));

                if (!_isLoading)
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Angle_Increment = value;
            }
        }

        /// <summary>
        /// Fills the three lookup lists in order. If one load throws, the later ones are skipped
        /// and stay unset; SetControlValues' FirstOrDefault on a null list then throws into its own
        /// catch.
        /// </summary>
        private void LoadValues()
        {

            try
            {
                WindExposures = BusinessLogic.GetWindExposure.GetWindExposures();
                TTypes = GetTType.LoadTTypes();
                GetSurfaceTypes baseMounted = new GetSurfaceTypes();
                SurfaceTypes = baseMounted.LoadSurfaceTypes();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in LoadValues(): ", ex);
            }

        }

        /// <summary>
        /// Copies the stored wizard into every control with _isLoading set, so no setter writes
        /// back, while cascades, validation and messages still run. A throw stops the remaining
        /// assignments, and the finally clears the flag either way.
        /// </summary>
        private void SetControlValues()
        {
            try
            {
                _isLoading = true;

                IsWindLoadingActivateEnabled = true;
                IsSeismicLoadingActivateEnabled = true;

                // Set first because its cascade changes the wind directionality, gust and
                // topography flags. The stored User_Kd, User_Gust, Active_Topo and User_Kzt
                // assigned below then overwrite those cascaded values.
                IsWindLoadingActivate = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading;

                // With no stored exposure, the first list entry is selected. A stored exposure is
                // matched by Value, and no match leaves the selection null. The surface and
                // topography type below use the same rule.
                if (BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Exposure == null)
                {
                    SelectedExposureClass = WindExposures.FirstOrDefault();
                }
                else
                {
                    SelectedExposureClass = WindExposures.FirstOrDefault(x => x.Value == BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Exposure.Value);
                }

                Wind_Velocity = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Velocity;

                if (BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Surface == null)
                {
                    SelectedEquipmentSurface = SurfaceTypes.FirstOrDefault();
                }
                else
                {
                    SelectedEquipmentSurface = SurfaceTypes.FirstOrDefault(x => x.Value == BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Surface.Value);
                }

                if (BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Type == null)
                {
                    SelectedTopographyType = TTypes.FirstOrDefault();
                }
                else
                {
                    SelectedTopographyType = TTypes.FirstOrDefault(x => x.Value == BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Type.Value);
                }

                IsUserDefinedWindDirectionality = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kd;
                Kd = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kd;

                // IsConsiderTopography comes before IsUserDefinedTopography, because its setter
                // resets the user-defined flag and the enable branches read it. The stored
                // User_Kzt is then applied last.
                IsConsiderTopography = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Topo;
                IsUserDefinedTopography = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kzt;
                Kzt = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kzt;

                Topography_Lh = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Lh;
                Topography_Height = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Height;
                Topography_Distance = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Distance;

                IsGustFactorsUserdefined = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Gust;

                GustEffect = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Gust;

                IsSeismicLoadingActivate = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic;
                Spectral_Acceleration = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Spectral_Acc;

                Response_Factor = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Response;

                Importance_Factor = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Importance;

                Amplification_Factor = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Amplification;

                OverStrength_Factor = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Omega;

                // Results load rounded to 3 decimals, while OnUpdateButtonClick rounds to 2. A
                // stored 12.34567 shows as 12.346 when the popup opens and as 12.35 after the
                // first recalculation. Loading does not rewrite the stored value.
                Wind_Fh = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V, 3);
                Wind_Ph = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V, 3);
                Wind_Fv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N, 3);
                Wind_Pv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N, 3);

                Seismic_Fh = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V, 3);
                Seismic_Acch = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V, 3);
                Seismic_Fv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N, 3);
                Seismic_Accv = Math.Round(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N, 3);

                Angle_Increment = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Angle_Increment;
                // Recomputes Apply once both loaded activation flags are in place.
                EnableDisableApplyButton();



            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in SetControlValues: ", ex);
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns the live list stored for the property, or null for a name that has never been
        /// validated, such as a selection property.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }

        /// <summary>
        /// One check drives both the global errors-and-warnings notice and the returned value:
        /// any non-empty message list, so an empty list left by a successful validation does not
        /// count as an error.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Reading HasErrors has a side effect: every read notifies Globals for
                // DesignConditionTypes.BME, even when the result has not changed since the last
                // read.
                bool hasErrors = ErrorsPresent();
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.BME, hasErrors);
                return hasErrors;
            }
        }

        /// <summary>
        /// Stops at the first list that is neither null nor empty. Example: Kd mapped to an empty
        /// list and Kzt to a list with one message returns true; a table with only empty lists, or
        /// no entries at all, returns false.
        /// </summary>
        private bool ErrorsPresent()
        {
            Logger.DebugAsync("Checking if any validation errors are present.");
            bool containsError = false;

            foreach (var propertyKey in _PropertyErrors.Values)
            {
                if (propertyKey != null && propertyKey.Count > 0)
                {
                    containsError = true;
                    break;
                }
            }

            return containsError;

        }

        #endregion
    }
}

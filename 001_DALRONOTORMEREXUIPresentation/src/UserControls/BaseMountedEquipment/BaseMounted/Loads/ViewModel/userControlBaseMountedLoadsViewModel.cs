/*
 * Backs the base-mounted equipment loads panel and its wind and seismic load-wizard inputs through
 * WPF data binding. Most setters store the value, raise PropertyChanged, then copy the value into
 * the 3D view's shared values object and into the BaseMounted singleton's business object, the
 * latter only under the anchor-mounted-equipment preset; wind and seismic inputs go into its
 * BMELoadWizard under any preset. Numeric setters also run a validator and record its messages in
 * _PropertyErrors, which GetErrors and HasErrors expose through INotifyDataErrorInfo. Messenger
 * subscriptions made in the constructor feed calculation results, 3D edits, anchor changes and
 * language reloads back into these same setters.
 */
using devDept.Geometry;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.PopupWindow.LoadWizard.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using BaseMountedValidations = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations.BaseMountedValidations;
using Message = DALRONO.TORMEREX.Shared.Utility.Messenger;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Loads.ViewModel
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;
    using DesignMethods = DALRONO.TORMEREX.BusinessLogic.DesignMethods;
    using DesignUnits = DALRONO.TORMEREX.BusinessLogic.DesignUnits;

    /// <summary>
    /// Keeps its own copy of every input in private fields and pushes each change outward from the
    /// setter. Because of this, assigning a property is never a plain store: it can refresh the 3D
    /// view, write business-object state, validate, broadcast messages or cascade into other
    /// properties. Code that sets a property to restore state therefore replays all of those
    /// effects.
    /// </summary>
    public class userControlBaseMountedLoadsViewModel : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// True only while OnLanguageReload runs. While it is set, the selection setters re-pick
        /// items from the freshly localized lists but do not forward them to the 3D view or the
        /// business object. LoadValues also skips re-enabling the sustained-load and short-term
        /// inputs during a reload.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// Set once by the constructor from the current design unit and then only read through the
        /// binding.
        /// </summary>
        private int maxLoadLength;
        private System.Windows.Visibility groundelevation;
        private System.Windows.Visibility _calcinLabel;
        private ObservableCollection<LoadCombination> _loadCombitions;
        private LoadCombination _selectedLoadcombination;
        /// <summary>
        /// While false, the CoverBase and CoverEdge setters broadcast
        /// "ChangesTriggeredForCastInPlaceBolts" after every assignment. Setting it to true
        /// suppresses that broadcast for both setters.
        /// </summary>
        private bool _isNotificationToCalculateHefHminCminAndSminHandled;
        private ObservableCollection<LoadState> _loadStates;
        /// <summary>
        /// Holds the unfiltered list from LoadState.GetLoadStates. LoadValues and
        /// OnSeismicLoadingReceivedfromLW reload it and derive LoadStates from it by removing
        /// either the seismic-on group or the seismic-off group.
        /// </summary>
        private ObservableCollection<LoadState> TempLoadStates = new ObservableCollection<LoadState>();
        private LoadState _selectedLoadState;
        /// <summary>
        /// Snapshot of BMELoadWizard.Active_Seismic taken in the constructor. LoadValues uses it to
        /// decide which load-state group to drop, including when a language reload calls LoadValues
        /// again. Later seismic toggles filter the list through OnSeismicLoadingReceivedfromLW and
        /// leave this field as it was.
        /// </summary>
        private bool IsSeismicEnable = true;
        private ObservableCollection<SeismicConditionN> _seismicConditionsN;
        private SeismicConditionN _selectedSeismicConditionN;
        private bool _isSeismicConditionNVisible;
        private bool _isSeismicConditionNEnable;
        private ObservableCollection<SeismicConditionV> _seismicConditionsV;
        private SeismicConditionV _selectedSeismicConditionV;
        private bool _isSeismicConditionVVisible;
        private bool _isSeismicConditionVEnable;
        private bool _isResultsinASD;
        private double _forceZAxis;
        private double _forceXAxis;
        private double _forceYAxis;
        private double _momentZAxis;
        private double _momentXAxis;
        private double _momentYAxis;
        private string _criticalLoading;
        private double _criticalAngle;
        private double _loadReversalX;
        private double _loadReversalY;
        private double _sustainedLoadN;
        private bool _isSustainedLoadNVisible;
        private bool _isSustainedLoadNEnable;
        private bool _isShorttermLoading;
        private bool _isShorttermLoadingVisible;
        private bool _isShorttermLoadingEnable;
        private double _coverBase;
        private bool _isCoverBaseVisible;
        private bool _isCoverBaseEnable;
        private double _coverEdge;
        private bool _isCoverEdgeEnable;
        private bool _isCoverEdgeVisible;
        /// <summary>
        /// Resolved from the service locator when the instance is created. The DebugAsync and
        /// ErrorAsync calls made on it in this class are not awaited, so logging never delays the
        /// setters or handlers that call it.
        /// </summary>
        private IApplicationLogger Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Starts true, so trilinear interaction is the initial choice until a binding or other
        /// code writes IsTrilinear.
        /// </summary>
        private bool _isTrilinear = true;
        private bool _isApplyEnabled;
        private bool _isEnableWindLoadingActive = false;
        private bool _isConsiderTopographyEnabled = false;
        private bool _isWindLoadingActivate;
        private bool _isWindLoadingActivateEnabled;
        private bool _readOnlyProperty = false;
        private bool _seismicReadOnlyProperty;
        private ObservableCollection<WindExposure> windExposures;
        private WindExposure _selectedExposureClass;
        private double _wind_Velocity;
        private ObservableCollection<SurfaceType> _surfaceType;
        private SurfaceType _selectedEquipmentSurface;
        private bool _isUserDefinedWindDirectionality = false;
        private double _kd;
        private bool _isEnabledKd;
        private bool _isGroundElevated;
        private double _ke;
        private bool _isEnabledKe;
        private bool _isConsiderTopography = false;
        private bool _isUserDefinedTopography = false;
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
        private bool _isGustFactorsUserdefined = false;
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
        private double _wind_Fh;
        private double _wind_Ph;
        private double _wind_Fv;
        private double _wind_Pv;
        private double _seismic_Fh;
        private double _seismic_Acch;
        private double _seismic_Fv;
        private double _seismic_Accv;
        private double _angle_Increment;
        /// <summary>
        /// Like most setters in this class, this one raises PropertyChanged even when the value did
        /// not change, so every assignment refreshes the bound controls. The constructor sets it to
        /// 7 for imperial units and 4 otherwise.
        /// </summary>
        public int MaxLoadLength
        {
            get
            {
                return maxLoadLength;
            }
            set
            {
                if (value != maxLoadLength)
                {
                    maxLoadLength = value;
                }
                RaisePropertyChanged("MaxLoadLength");
            }
        }
       
        /// <summary>
        /// Controls visibility of the ground-elevation inputs. The constructor collapses it and
        /// shows CalcinLabel, then swaps both for ASCE_Imperial. As a result, exactly one of the
        /// two is visible once the constructor finishes.
        /// </summary>
        public System.Windows.Visibility Groundelevation
        {
            get
            {
                return groundelevation;
            }
            set
            {
                if (value != groundelevation)
                {
                    groundelevation = value;
                }
                RaisePropertyChanged("Groundelevation");
            }
        }
        public System.Windows.Visibility CalcinLabel
        {
            get
            {
                return _calcinLabel;
            }
            set
            {
                if (value != _calcinLabel)
                {
                    _calcinLabel = value;
                }
                RaisePropertyChanged("CalcinLabel");
            }
        }
        /// <summary>
        /// Replacing the list also re-picks the selection from the new list, so a reload of the
        /// combinations keeps the user's choice whenever an item with the same Value still exists.
        /// </summary>
        public ObservableCollection<LoadCombination> LoadCombinations
        {
            get { return _loadCombitions; }
            set
            {
                if (value != _loadCombitions)
                {
                    _loadCombitions = value;
                }
                // The lookup matches by Value, not by reference. Example: if the current selection
                // has Value 2 and the new list holds an item with Value 2, that new item is
                // selected. With no prior selection, the LRFD item is chosen. If nothing matches,
                // FirstOrDefault yields null and the selection becomes null.
                SelectedLoadcombination = _loadCombitions?.FirstOrDefault(a => a.Value == (SelectedLoadcombination != null ? SelectedLoadcombination.Value : (int)LoadCombinationTypes.LRFD));
                RaisePropertyChanged("LoadCombinations");
            }
        }
        /// <summary>
        /// Null is accepted here and stored like any other value. Outside a language reload it is
        /// forwarded to the 3D view and, under the anchor-mounted preset, to the business object.
        /// </summary>
        public LoadCombination SelectedLoadcombination
        {
            get { return _selectedLoadcombination; }
            set
            {
                if (value != _selectedLoadcombination)
                {
                    _selectedLoadcombination = value;
                }
                RaisePropertyChanged("SelectedLoadcombination");

                // During a language reload only the localized item object changes, not the user's
                // choice, so the outward copies are left untouched.
                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedLoadcombination = value;
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                    {
                        BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedLoadcombination = value;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike most setters here, this one raises PropertyChanged and writes
        /// IsTrilinearInteraction only when the value actually changes. It never updates the 3D
        /// view.
        /// </summary>
        public bool IsTrilinear
        {
            get { return _isTrilinear; }
            set
            {
                if (value != _isTrilinear)
                {
                    _isTrilinear = value;
                    RaisePropertyChanged("IsTrilinear");
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                    {
                        BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.IsTrilinearInteraction = value;
                    }
                }
            }
        }

        /// <summary>
        /// Built from the localized texts on every read. OnLanguageReload raises a change for this
        /// name so the bound tooltip re-reads it in the new language.
        /// </summary>
        public string TrilinearTooltip
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.InteractionYesMessage + "\n\n" + DataAccess.Helper.LocalizedTexts.LocalizedText.InteractionNoMessage; }
        }

        /// <summary>
        /// Replacing the list re-picks the selection by Value, defaulting to DynamicLoad when
        /// nothing is selected yet.
        /// </summary>
        public ObservableCollection<LoadState> LoadStates
        {
            get { return _loadStates; }
            set
            {
                if (value != _loadStates)
                {
                    _loadStates = value;
                }
                // If no item in the new list matches, FirstOrDefault gives null and the
                // SelectedLoadState setter ignores null. The previous selection object therefore
                // stays selected even though it is not in the new list.
                // OnSeismicLoadingReceivedfromLW relies on this behaviour.
                SelectedLoadState = _loadStates?.FirstOrDefault(a => a.Value == (SelectedLoadState != null ? SelectedLoadState.Value : (int)BaseMountedTypes.DynamicLoad));
                RaisePropertyChanged("LoadStates");
            }
        }
        /// <summary>
        /// There is no equality check here, so every non-null assignment replays all side effects:
        /// the 3D and business-object copies, the seismic-condition enable flags and defaults, the
        /// load-reversal values, and the LoadStateRectangularSlab message.
        /// </summary>
        public LoadState SelectedLoadState
        {
            get { return _selectedLoadState; }
            set
            {
                // A null value is dropped entirely: nothing is stored, raised or sent.
                if (value != null)
                {
                    _selectedLoadState = value;
                    RaisePropertyChanged("SelectedLoadState");
                    if (!isLangChange)
                    {
                        userControl3DBME.Instance._bMEValuesTo3D.SelectedLoadState = SelectedLoadState;
                        if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                        {
                            BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedLoadState = value;
                        }
                        var loadState = Convert.ToInt32(value.Value);
                        // Dynamic load, wind loading, factored wind loading and factored vertical
                        // seismic load form the seismic-on group, the same four states that the
                        // seismic-off filter removes. Only these enable the seismic-condition
                        // pickers, and they also set load reversal to 100 further down.
                        if (loadState == (int)BaseMountedTypes.DynamicLoad || loadState == (int)BaseMountedTypes.WindLoading || loadState == (int)BaseMountedTypes.WindLoadingFactored || loadState == (int)BaseMountedTypes.SeismicLoadVerticalFactored)
                        {
                            IsSeismicConditionNEnable = true;
                            IsSeismicConditionVEnable = true;
                            // Defaults are applied only for a new design. For an existing design
                            // the stored seismic conditions stay as they are. For example, ASD
                            // picks CrackFree for both N and V, LRFD picks the resistance-factor
                            // variants, and ASCE_Imperial picks the TIA variants. Any other design
                            // method leaves the pickers as they were.
                            if ((Shared.Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.Design_Method_ASD)
                                && Shared.Globals.Default.IsNewDesign == true)
                            {
                                SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)ConcreteConditionN.CrackFree);
                                SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == (int)ConcreteConditionV.CrackFree);
                            }
                            else if (Shared.Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.Design_Method_LRFD && Shared.Globals.Default.IsNewDesign == true)
                            {
                                SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)ConcreteConditionN.CrackFreeResistanceFactorChanges);
                                SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == (int)ConcreteConditionV.CrackFreeResistanceFactorChanges);
                            }
                            else if (Shared.Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.ASCE_Imperial
                                && Shared.Globals.Default.IsNewDesign == true)
                            {
                                SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == (int)ConcreteConditionN.CrackFreeResistanceFactorChangesTIA);
                                SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == (int)ConcreteConditionV.CrackFreeResistanceFactorChangesTIA);
                            }
                        }
                        else
                        {
                            IsSeismicConditionNEnable = false;
                            IsSeismicConditionVEnable = false;
                        }

                        // Both tasks run on the thread pool. The setter can therefore return
                        // before LoadReversalX and LoadReversalY are updated and before the
                        // message is sent. Those two setters also validate and update the 3D and
                        // business-object values from that pool thread.
                        Task taskLoadReversal = Task.Factory.StartNew(() =>
                        {
                            if (loadState == (int)BaseMountedTypes.DynamicLoad || loadState == (int)BaseMountedTypes.WindLoading || loadState == (int)BaseMountedTypes.WindLoadingFactored || loadState == (int)BaseMountedTypes.SeismicLoadVerticalFactored)
                            {
                                // Example: choosing WindLoading sets both reversal percentages to
                                // 100, and choosing any state outside the four-state group sets
                                // both to 0.
                                LoadReversalX = 100;
                                LoadReversalY = 100;
                            }
                            else
                            {
                                LoadReversalX = 0;
                                LoadReversalY = 0;
                            }
                        });

                        // Tells other subscribers, under the rectangular-slab message type, which
                        // load state is now selected.
                        Task taskmessage = Task.Factory.StartNew(() =>
                        {
                            Message.Default.Send(new LoadStateRectangularSlab
                            {
                                SelectedLoadState = SelectedLoadState
                            });
                        });
                        try
                        {
                            Task.WhenAll(taskLoadReversal, taskmessage);
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error in SelectedLoadState property from BME. ", ex, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigning a new list only re-picks the selection during a language reload. At other
        /// times the selection is left for the caller, such as SelectedLoadState's defaults, to
        /// set.
        /// </summary>
        public ObservableCollection<SeismicConditionN> SeismicConditionsN
        {
            get { return _seismicConditionsN; }
            set
            {
                if (value != _seismicConditionsN)
                {
                    _seismicConditionsN = value;
                }
                if (isLangChange)
                {
                    if (_seismicConditionsN != null)
                    {
                        // Matches the current selection by Value in the newly localized list,
                        // falling back to CrackFree when nothing was selected. If no item matches,
                        // the selection becomes null.
                        SelectedSeismicConditionN = _seismicConditionsN?.FirstOrDefault(a => a.Value == (SelectedSeismicConditionN != null ? (int)SelectedSeismicConditionN.Value : (int)ConcreteConditionN.CrackFree));
                    }
                }
                RaisePropertyChanged("SeismicConditionNOptions");
            }
        }

        /// <summary>
        /// Stores and raises on every assignment. Outside a language reload it also pushes the
        /// value to the 3D view and, under the anchor-mounted preset, to the business object.
        /// </summary>
        public SeismicConditionN SelectedSeismicConditionN
        {
            get { return _selectedSeismicConditionN; }
            set
            {
                if (value != _selectedSeismicConditionN)
                {
                    _selectedSeismicConditionN = value;
                }
                RaisePropertyChanged("SelectedSeismicConditionN");

                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedSeismicConditionN = value;
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                    {
                        BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedSeismicConditionN = value;
                    }
                }
            }
        }
        public bool IsSeismicConditionNVisible
        {
            get
            {
                return _isSeismicConditionNVisible;
            }
            set
            {
                if (value != _isSeismicConditionNVisible)
                {
                    _isSeismicConditionNVisible = value;
                }
                RaisePropertyChanged("IsSeismicConditionNVisible");
            }
        }
        public bool IsSeismicConditionNEnable
        {
            get
            {
                return _isSeismicConditionNEnable;
            }
            set
            {
                if (value != _isSeismicConditionNEnable)
                {
                    _isSeismicConditionNEnable = value;
                }
                RaisePropertyChanged("IsSeismicConditionNEnable");
            }
        }

        /// <summary>
        /// Mirrors SeismicConditionsN for the V list: it re-picks only during a language reload.
        /// </summary>
        public ObservableCollection<SeismicConditionV> SeismicConditionsV
        {
            get { return _seismicConditionsV; }
            set
            {
                if (value != _seismicConditionsV)
                {
                    _seismicConditionsV = value;
                }
                if (isLangChange)
                {
                    if (_seismicConditionsV != null)
                    {
                        // Falls back to CrackedwithResistanceFactorChanges when nothing is
                        // selected yet. This default differs from the CrackFree fallback used for
                        // the N list.
                        SelectedSeismicConditionV = _seismicConditionsV?.FirstOrDefault(a => a.Value == (SelectedSeismicConditionV != null ? (int)SelectedSeismicConditionV.Value : (int)ConcreteConditionV.CrackedwithResistanceFactorChanges));
                    }
                }
                RaisePropertyChanged("SeismicConditionsV");
            }
        }
        /// <summary>
        /// Same flow as SelectedSeismicConditionN: it always stores and raises, and forwards the
        /// value outward only outside a language reload.
        /// </summary>
        public SeismicConditionV SelectedSeismicConditionV
        {
            get { return _selectedSeismicConditionV; }
            set
            {
                if (value != _selectedSeismicConditionV)
                {
                    _selectedSeismicConditionV = value;
                }
                RaisePropertyChanged("SelectedSeismicConditionV");

                if (!isLangChange)
                {
                    userControl3DBME.Instance._bMEValuesTo3D.SelectedSeismicConditionV = value;
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                    {
                        BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedSeismicConditionV = value;
                    }
                }
            }
        }
        public bool IsSeismicConditionVVisible
        {
            get
            {
                return _isSeismicConditionVVisible;
            }
            set
            {
                if (value != _isSeismicConditionVVisible)
                {
                    _isSeismicConditionVVisible = value;
                }
                RaisePropertyChanged("IsSeismicConditionVVisible");
            }
        }
        public bool IsSeismicConditionVEnable
        {
            get
            {
                return _isSeismicConditionVEnable;
            }
            set
            {
                if (value != _isSeismicConditionVEnable)
                {
                    _isSeismicConditionVEnable = value;
                }
                RaisePropertyChanged("IsSeismicConditionVEnable");
            }
        }
        /// <summary>
        /// Goes only to the business object under the anchor-mounted preset. Unlike the load
        /// values, it is not copied into the 3D view.
        /// </summary>
        public bool IsResultsinASD
        {
            get
            {
                return _isResultsinASD;
            }
            set
            {
                if (value != _isResultsinASD)
                {
                    _isResultsinASD = value;
                }
                RaisePropertyChanged("IsResultsinASD");
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.IsResultsinASD = value;
                }
            }
        }
        /// <summary>
        /// Rounds to two decimals before storing. Example: 12.3467 is stored as 12.35. Because the
        /// 3D copy is written on every assignment, an echo from the 3D view through
        /// OnBMEActions3DValuesReceived writes the same value straight back.
        /// </summary>
        public double ForceZAxis
        {
            get { return _forceZAxis; }
            set
            {
                if (value != _forceZAxis)
                {
                    // Rounding happens only when the incoming value differs from the stored one.
                    // An equal value was already rounded when it was first stored.
                    value = Math.Round(value, 2);
                    _forceZAxis = value;
                }
                RaisePropertyChanged("ForceZAxis");
                userControl3DBME.Instance._bMEValuesTo3D.ForceZAxis = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ForceZAxis = value;
                }
            }
        }
        /// <summary>
        /// Same rounding, 3D push and preset-gated business-object write as ForceZAxis, applied to
        /// the X-axis force.
        /// </summary>
        public double ForceXAxis
        {
            get { return _forceXAxis; }
            set
            {
                if (value != _forceXAxis)
                {
                    value = Math.Round(value, 2);
                    _forceXAxis = value;
                }
                RaisePropertyChanged("ForceXAxis");
                userControl3DBME.Instance._bMEValuesTo3D.ForceXAxis = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ForceXAxis = value;
                }
            }
        }
        /// <summary>
        /// Same pattern as ForceZAxis for the Y-axis force.
        /// </summary>
        public double ForceYAxis
        {
            get { return _forceYAxis; }
            set
            {
                if (value != _forceYAxis)
                {
                    value = Math.Round(value, 2);
                    _forceYAxis = value;
                }
                RaisePropertyChanged("ForceYAxis");
                userControl3DBME.Instance._bMEValuesTo3D.ForceYAxis = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ForceYAxis = value;
                }
            }
        }
        /// <summary>
        /// Same rounding and copy flow as the forces, for the Z-axis moment.
        /// </summary>
        public double MomentZAxis
        {
            get { return _momentZAxis; }
            set
            {
                if (value != _momentZAxis)
                {
                    value = Math.Round(value, 2);
                    _momentZAxis = value;
                }
                RaisePropertyChanged("MomentZAxis");
                userControl3DBME.Instance._bMEValuesTo3D.MomentZAxis = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.MomentZAxis = value;
                }
            }
        }
        /// <summary>
        /// Same pattern as the other moments, for the X axis.
        /// </summary>
        public double MomentXAxis
        {
            get { return _momentXAxis; }
            set
            {
                if (value != _momentXAxis)
                {
                    value = Math.Round(value, 2);
                    _momentXAxis = value;
                }
                RaisePropertyChanged("MomentXAxis");
                userControl3DBME.Instance._bMEValuesTo3D.MomentXAxis = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.MomentXAxis = value;
                }
            }
        }
        /// <summary>
        /// Same pattern as the other moments, for the Y axis.
        /// </summary>
        public double MomentYAxis
        {
            get { return _momentYAxis; }
            set
            {
                if (value != _momentYAxis)
                {
                    value = Math.Round(value, 2);
                    _momentYAxis = value;
                }
                RaisePropertyChanged("MomentYAxis");
                userControl3DBME.Instance._bMEValuesTo3D.MomentYAxis = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.MomentYAxis = value;
                }
            }
        }
        /// <summary>
        /// Filled from the calculation result in OnCalculationResultReceived, after the force and
        /// moment values and the 3D refresh. Its 3D copy is therefore written after that refresh
        /// has been sent.
        /// </summary>
        public string CriticalLoading
        {
            get { return _criticalLoading; }
            set
            {
                if (value != _criticalLoading)
                {
                    _criticalLoading = value;
                }
                RaisePropertyChanged("CriticalLoading");
                userControl3DBME.Instance._bMEValuesTo3D.CriticalLoading = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.CriticalLoading = value;
                }
            }
        }

        /// <summary>
        /// Also set from the calculation result. No rounding is applied, unlike the force and
        /// moment setters.
        /// </summary>
        public double CriticalAngle
        {
            get { return _criticalAngle; }
            set
            {
                if (value != _criticalAngle)
                {
                    _criticalAngle = value;
                }
                RaisePropertyChanged("CriticalAngle");
                userControl3DBME.Instance._bMEValuesTo3D.CriticalAngle = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.CriticalAngle = value;
                }
            }
        }

        /// <summary>
        /// After copying the value outward, it validates through CommonValidations and passes the
        /// result to the shared warnings channel. SelectedLoadState drives this to 100 or 0 from a
        /// background task.
        /// </summary>
        public double LoadReversalX
        {
            get { return _loadReversalX; }
            set
            {
                if (value != _loadReversalX)
                {
                    _loadReversalX = value;
                }
                RaisePropertyChanged("LoadReversalX");
                userControl3DBME.Instance._bMEValuesTo3D.LoadReversalX = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.LoadReversalX = value;
                }
                // Reading Result blocks until the validator's task finishes, so the error list is
                // available before it is stored below.
                Task<RandomErrorMessage> errors = CommonValidations.LoadReversalX(value);
                ErrorsChanged(this, new DataErrorsChangedEventArgs("LoadReversalX"));
                // Overwrites any earlier messages for this key, so only the latest validation
                // result is kept for LoadReversalX.
                _PropertyErrors["LoadReversalX"] = errors.Result.ErrorMessages;
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
            }
        }
        public double LoadReversalY
        {
            get { return _loadReversalY; }
            set
            {
                if (value != _loadReversalY)
                {
                    _loadReversalY = value;
                }
                RaisePropertyChanged("LoadReversalY");
                userControl3DBME.Instance._bMEValuesTo3D.LoadReversalY = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.LoadReversalY = value;
                }
                // Same validation flow as LoadReversalX, with its messages kept under the
                // LoadReversalY key.
                Task<RandomErrorMessage> errors = CommonValidations.LoadReversalY(value);
                ErrorsChanged(this, new DataErrorsChangedEventArgs("LoadReversalY"));
                _PropertyErrors["LoadReversalY"] = errors.Result.ErrorMessages;
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
            }
        }
        /// <summary>
        /// Validated with the rectangular-slab rules. The messages are stored before ErrorsChanged
        /// is raised, so a GetErrors call made in response already sees the new list.
        /// </summary>
        public double SustainedLoadN
        {
            get { return _sustainedLoadN; }
            set
            {
                if (value != _sustainedLoadN)
                {
                    _sustainedLoadN = value;
                }
                RaisePropertyChanged("SustainedLoadN");

                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    // Uses the BaseMounted alias declared at the top of the namespace, which names
                    // the same singleton as the fully qualified calls elsewhere.
                    BaseMounted.Instance._baseMountedBusinessObject.SustainedLoadN = value;
                }
                userControl3DBME.Instance._bMEValuesTo3D.SustainedLoadN = value;
                Task<RandomErrorMessage> errors = RectangularSlabValidations.SustainedLoadN(value);
                _PropertyErrors["SustainedLoadN"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("SustainedLoadN"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));
            }
        }
        /// <summary>
        /// Only stored and raised; nothing in this class changes it after construction.
        /// </summary>
        public bool IsSustainedLoadNVisible
        {
            get
            {
                return _isSustainedLoadNVisible;
            }
            set
            {
                if (value != _isSustainedLoadNVisible)
                {
                    _isSustainedLoadNVisible = value;
                }
                RaisePropertyChanged("IsSustainedLoadNVisible");
            }
        }
        /// <summary>
        /// OnSelectedAnchorForCBPReceived turns this on for cast-in-place anchors and off for any
        /// other anchor or a null anchor. LoadValues turns it on outside a language reload.
        /// </summary>
        public bool IsSustainedLoadNEnable
        {
            get
            {
                return _isSustainedLoadNEnable;
            }
            set
            {
                if (value != _isSustainedLoadNEnable)
                {
                    _isSustainedLoadNEnable = value;
                }
                RaisePropertyChanged("IsSustainedLoadNEnable");
            }
        }
        /// <summary>
        /// Forwarded to the 3D view on every assignment and to the business object under the
        /// anchor-mounted preset. No validation is run.
        /// </summary>
        public bool IsShorttermLoading
        {
            get { return _isShorttermLoading; }
            set
            {
                if (value != _isShorttermLoading)
                {
                    _isShorttermLoading = value;
                }
                RaisePropertyChanged("IsShorttermLoading");
                userControl3DBME.Instance._bMEValuesTo3D.IsShorttermLoading = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.IsShorttermLoading = value;
                }
            }
        }
        public bool IsShorttermLoadingVisible
        {
            get
            {
                return _isShorttermLoadingVisible;
            }
            set
            {
                if (value != _isShorttermLoadingVisible)
                {
                    _isShorttermLoadingVisible = value;
                }
                RaisePropertyChanged("IsShorttermLoadingVisible");
            }
        }
        /// <summary>
        /// Managed together with IsSustainedLoadNEnable: the same anchor and LoadValues paths set
        /// both flags to the same value.
        /// </summary>
        public bool IsShorttermLoadingEnable
        {
            get
            {
                return _isShorttermLoadingEnable;
            }
            set
            {
                if (value != _isShorttermLoadingEnable)
                {
                    _isShorttermLoadingEnable = value;
                }
                RaisePropertyChanged("IsShorttermLoadingEnable");
            }
        }
        /// <summary>
        /// A new value is rounded to two decimals and then raised to at least 0.25. Example: 0.123
        /// becomes 0.12 and then 0.25, while 1.005 stays 1.0 or 1.01 according to how the double
        /// rounds. The 3D copy is updated only inside the changed branch, while the business
        /// object, validation and broadcast run on every assignment.
        /// </summary>
        public double CoverBase
        {
            get { return _coverBase; }
            set
            {
                if (value != _coverBase)
                {
                    value = Math.Round(value, 2);
                    value = ValueforCustom(value);
                    _coverBase = value;
                    userControl3DBME.Instance._bMEValuesTo3D.CoverBase = value;
                }
                RaisePropertyChanged("CoverBase");
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.CoverBase = value;
                }
                Task<RandomErrorMessage> errors = RectangularSlabValidations.ValidateCoverBase(value);
                ErrorsChanged(this, new DataErrorsChangedEventArgs("CoverBase"));
                _PropertyErrors["CoverBase"] = errors.Result.ErrorMessages;
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));

                // Sends true to subscribers of "ChangesTriggeredForCastInPlaceBolts", which lets
                // them react to the cover change.
                if (!_isNotificationToCalculateHefHminCminAndSminHandled)
                    Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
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
        /// <summary>
        /// Uses the same rounding and 0.25 floor as CoverBase. Unlike CoverBase, it writes the 3D
        /// copy on every assignment and not only when the value changed.
        /// </summary>
        public double CoverEdge
        {
            get { return _coverEdge; }
            set
            {
                if (value != _coverEdge)
                {
                    value = Math.Round(value, 2);
                    value = ValueforCustom(value);
                    _coverEdge = value;
                }
                RaisePropertyChanged("CoverEdge");
                userControl3DBME.Instance._bMEValuesTo3D.CoverEdge = value;
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.CoverEdge = value;
                }
                // Uses the rectangular-slab edge-cover validator. The cover-base rules are kept
                // under a separate key.
                Task<RandomErrorMessage> errors = RectangularSlabValidations.ValidateCoverEdge(value);
                ErrorsChanged(this, new DataErrorsChangedEventArgs("CoverEdge"));
                _PropertyErrors["CoverEdge"] = errors.Result.ErrorMessages;
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Errorparamters, errors.Result.Value));

                if (!_isNotificationToCalculateHefHminCminAndSminHandled)
                    Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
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
        /// <summary>
        /// Has no equality check and simply stores the value and raises PropertyChanged each time.
        /// </summary>
        public bool IsApplyEnabled
        {
            get
            {
                return _isApplyEnabled;
            }
            set
            {
                _isApplyEnabled = value;
                RaisePropertyChanged("IsApplyEnabled");
            }
        }
        public int DefaultIndex { get; set; }
        /// <summary>
        /// Initialises in a fixed order: commands, seismic snapshot, lists, visibility defaults,
        /// input length, and then the messenger subscriptions. Any exception is logged and
        /// swallowed, so the instance can come out partly initialised. For example, if LoadValues
        /// failed, the lists stay null.
        /// </summary>
        public userControlBaseMountedLoadsViewModel()
        {
            try
            {
                Logger.DebugAsync("Initializing BaseMountedLoadsViewModel", new Dictionary<string, object>
                {
                    ["DesignPreset"] = Shared.Globals.Default.SelectedDesignPreset,
                    ["DesignMethod"] = Shared.Globals.Default.SelectedDesignMethod.Value
                });

                // The command properties raise no change notification, so they must be assigned
                // before the view binds to them.
                InitializeCommands();
                // Must come before LoadValues, which reads this snapshot to decide which
                // load-state group to drop.
                IsSeismicEnable = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic;
                LoadValues();
                Groundelevation = System.Windows.Visibility.Collapsed;
                CalcinLabel = System.Windows.Visibility.Visible;
                // Ground elevation applies only to the ASCE_Imperial method, where it replaces the
                // calculated label.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == (int)DesignMethods.ASCE_Imperial)
                {
                    Groundelevation = System.Windows.Visibility.Visible;
                    CalcinLabel = System.Windows.Visibility.Collapsed;
                }
                // Example: an imperial design unit sets the limit to 7, and every other unit sets
                // it to 4.
                if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnits.Imperial) { MaxLoadLength = 7; }
                else { MaxLoadLength = 4; }

                // Each registration is preceded by an Unregister with the same token and channel
                // name. Constructing this view model again therefore replaces the earlier handler
                // instead of adding another one. This subscription delivers the anchor family
                // chosen elsewhere, which drives the sustained-load and short-term enable flags.
                Messenger.Default.Unregister("userControlRectangularslabActionsViewModelSelectedAnchor", "SelectedAnchorForCBPInstallationConditions");
                Messenger.Default.Register<AnchorFamily>("userControlRectangularslabActionsViewModelSelectedAnchor", OnSelectedAnchorForCBPReceived, "SelectedAnchorForCBPInstallationConditions");

                Messenger.Default.Unregister("userControlBaseMountedLoadsViewModelOnCalculationCompleted", "CBPCalculationCompleted");
                // Receives the business object after a calculation; OnCalculationResultReceived
                // copies its actions into the load properties.
                Messenger.Default.Register<BusinessLogic.BusinessObjects.BaseMountedBusinessObject>("userControlBaseMountedLoadsViewModelOnCalculationCompleted", OnCalculationResultReceived, "CBPCalculationCompleted");

                Messenger.Default.Unregister("OnBMEActions3DValuesReceived");
                // Receives single-property edits made in the 3D view. This channel is unregistered
                // by token only, with no channel name.
                Messenger.Default.Register<BMEValues3DToActionControl>("OnBMEActions3DValuesReceived", OnBMEActions3DValuesReceived);

                Messenger.Default.Unregister("ChangeLanguageBMELoadsRegister", "OnLanguageChange");
                // Receives the language-change signal that triggers OnLanguageReload.
                Messenger.Default.Register<bool>("ChangeLanguageBMELoadsRegister", OnLanguageReload, "OnLanguageChange");

                Messenger.Default.Unregister("OnSeismincandWindvaluesupdate", "SeismincandWindvaluesreload");
                // Refreshes the displayed wind and seismic results from the business object when
                // signalled. The bool payload is not used by the handler.
                Messenger.Default.Register<bool>("OnSeismincandWindvaluesupdate", Seismic_windload, "SeismincandWindvaluesreload");

                Messenger.Default.Unregister("OnSeismicLoadingReceivedfromLW", "BME_LW_SeismicLoading");
                // Lets the load wizard switch the load-state list between its seismic-on and
                // seismic-off groups.
                Messenger.Default.Register<bool>("OnSeismicLoadingReceivedfromLW", OnSeismicLoadingReceivedfromLW, "BME_LW_SeismicLoading");

                Logger.DebugAsync("BaseMountedLoadsViewModel initialization completed");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Critical error in BaseMountedLoadsViewModel constructor", ex, new Dictionary<string, object>
                {
                    ["DesignPreset"] = Shared.Globals.Default.SelectedDesignPreset,
                    ["DesignMethod"] = Shared.Globals.Default.SelectedDesignMethod?.Value
                });
            }
        }

        /// <summary>
        /// Acts only under the anchor-mounted preset and only when isLang is true. It sets
        /// isLangChange around LoadValues and SetControlValues, so the new localized lists replace
        /// the old ones while selection setters keep the user's choices and skip the outward
        /// writes.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Language reload requested", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["SelectedDesignPreset"] = Shared.Globals.Default.SelectedDesignPreset
                });

                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        LoadValues();
                        // SetControlValues runs through the wind and seismic setters, which write
                        // to BMELoadWizard regardless of isLangChange. A reload therefore rewrites
                        // the wizard state from its own values.
                        SetControlValues();
                        RaisePropertyChanged("TrilinearTooltip");
                        // Reset immediately, so later user edits forward their values outward
                        // again.
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error during language reload in BME Load Wizard", ex, new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["SelectedDesignPreset"] = Shared.Globals.Default.SelectedDesignPreset
                });
            }
        }

        /// <summary>
        /// Rebuilds the load-state list for the current seismic setting and then fixes the
        /// selection. Seismic on keeps the four-state dynamic, wind and factored group and drops
        /// static, seasonal-and-wind and vertical seismic. Seismic off does the reverse. This
        /// handler is also called directly from IsSeismicLoadingActivate.
        /// </summary>
        private void OnSeismicLoadingReceivedfromLW(bool seismicLoad)
        {
            try
            {
                Logger.DebugAsync("Seismic loading update received", new Dictionary<string, object>
                {
                    ["SeismicLoadEnabled"] = seismicLoad,
                    ["CurrentLoadState"] = SelectedLoadState?.Value
                });

                // Reloading the full list each time keeps the filter independent of whatever the
                // previous filter removed.
                TempLoadStates = LoadState.GetLoadStates();
                // An empty list first makes the LoadStates setter pass null to SelectedLoadState,
                // which ignores it. The current selection therefore survives until the checks
                // below.
                LoadStates = new ObservableCollection<LoadState>();
                if (seismicLoad)
                {
                    LoadStates = TempLoadStates.Except(TempLoadStates.Where(x => x.Value == (int)BaseMountedTypes.StaticLoad || x.Value == (int)BaseMountedTypes.SeasoandWind || x.Value == (int)BaseMountedTypes.SeismicLoadVertical)).ToObservableCollection();
                    // If the current state is still allowed, the item with the same Value is
                    // picked from the new list; otherwise the first item is picked. Example: with
                    // StaticLoad selected and seismic switched on, StaticLoad is removed and the
                    // list's first item becomes the selection.
                    if (SelectedLoadState.Value != (int)BaseMountedTypes.StaticLoad && SelectedLoadState.Value != (int)BaseMountedTypes.SeasoandWind && SelectedLoadState.Value != (int)BaseMountedTypes.SeismicLoadVertical)
                    {
                        // The LoadStates setter has already re-picked by Value, and this
                        // assignment repeats it. Because SelectedLoadState has no equality check,
                        // its side effects can therefore run twice.
                        SelectedLoadState = LoadStates.FirstOrDefault(x => x.Value == SelectedLoadState.Value);
                    }
                    else
                    {
                        SelectedLoadState = LoadStates.FirstOrDefault();
                    }
                }
                else
                {
                    // Seismic off removes exactly the four states that SelectedLoadState treats as
                    // enabling the seismic-condition pickers.
                    LoadStates = TempLoadStates.Except(TempLoadStates.Where(x => x.Value == (int)BaseMountedTypes.DynamicLoad || x.Value == (int)BaseMountedTypes.WindLoading || x.Value == (int)BaseMountedTypes.WindLoadingFactored || x.Value == (int)BaseMountedTypes.SeismicLoadVerticalFactored)).ToObservableCollection();
                    if (SelectedLoadState.Value != (int)BaseMountedTypes.DynamicLoad && SelectedLoadState.Value != (int)BaseMountedTypes.WindLoading && SelectedLoadState.Value != (int)BaseMountedTypes.WindLoadingFactored && SelectedLoadState.Value != (int)BaseMountedTypes.SeismicLoadVerticalFactored)
                    {
                        SelectedLoadState = LoadStates.FirstOrDefault(x => x.Value == SelectedLoadState.Value);
                    }
                    else
                    {
                        SelectedLoadState = LoadStates.FirstOrDefault();
                    }
                }

                Logger.DebugAsync("Load states updated after seismic loading change", new Dictionary<string, object>
                {
                    ["NewLoadStatesCount"] = LoadStates.Count,
                    ["SelectedLoadState"] = SelectedLoadState?.Value
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing seismic loading update", ex, new Dictionary<string, object>
                {
                    ["SeismicLoadEnabled"] = seismicLoad
                });
            }
        }

        /// <summary>
        /// Applies an edit made in the 3D view to the matching property, but only under the
        /// anchor-mounted preset. The setter writes the value back into the 3D values object. When
        /// the message asks for a callback, the matching BMEProperties value is then sent through
        /// OnSourceUpdate.
        /// </summary>
        private void OnBMEActions3DValuesReceived(BMEValues3DToActionControl obj)
        {
            try
            {
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    Logger.DebugAsync("3D value update received", new Dictionary<string, object>
                    {
                        ["PropertyName"] = obj.PropertyName,
                        ["PropertyValue"] = obj.PropertyValue,
                        ["IsCallBackRequired"] = obj.IsCallBackRequired
                    });

                    // Only the three forces and three moments are handled. Any other property name
                    // is ignored without logging.
                    switch (obj.PropertyName)
                    {
                        case "ForceXAxis":
                            ForceXAxis = obj.PropertyValue;
                            // OnSourceUpdate has no case for the force and moment values, so they
                            // fall to its default branch, which notifies the 3D control of that
                            // property.
                            if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.OnForceXAxisChanged);
                            break;
                        case "ForceYAxis":
                            ForceYAxis = obj.PropertyValue;
                            if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.OnForceYAxisChanged);
                            break;
                        case "ForceZAxis":
                            ForceZAxis = obj.PropertyValue;
                            if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.OnForceZAxisChanged);
                            break;
                        case "MomentXAxis":
                            MomentXAxis = obj.PropertyValue;
                            if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.OnMomentXAxisChanged);
                            break;
                        case "MomentYAxis":
                            MomentYAxis = obj.PropertyValue;
                            if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.OnMomentYAxisChanged);
                            break;
                        case "MomentZAxis":
                            MomentZAxis = obj.PropertyValue;
                            if (obj.IsCallBackRequired) OnSourceUpdate(BMEProperties.OnMomentZAxisChanged);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing 3D values", ex, new Dictionary<string, object>
                {
                    ["PropertyName"] = obj.PropertyName,
                    ["PropertyValue"] = obj.PropertyValue
                });
            }
        }

        /// <summary>
        /// Copies a finished calculation's forces, moments, critical loading and critical angle
        /// into the bound properties, but only under the anchor-mounted preset. Because each setter
        /// also writes back to the business object, the object's force and moment fields end up
        /// holding the rounded values.
        /// </summary>
        private void OnCalculationResultReceived(BusinessLogic.BusinessObjects.BaseMountedBusinessObject obj)
        {
            if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
            {
                try
                {
                    Logger.DebugAsync("Calculation results received", new Dictionary<string, object>
                    {
                        ["ForceZ"] = Math.Round(obj.design.Actions.ForceZ, 2),
                        ["CriticalLoading"] = obj.design.Actions.CriticalLoading,
                        ["CriticalAngle"] = obj.design.Actions.CriticalAngle
                    });

                    // Rounding here matches what the setter would do anyway. Example: a ForceZ of
                    // 3.14159 arrives in the setter as 3.14 and is stored unchanged.
                    ForceZAxis = Math.Round(obj.design.Actions.ForceZ, 2);
                    ForceXAxis = Math.Round(obj.design.Actions.ForceX, 2);
                    ForceYAxis = Math.Round(obj.design.Actions.ForceY, 2);
                    MomentZAxis = Math.Round(obj.design.Actions.MomentZ, 2);
                    MomentXAxis = Math.Round(obj.design.Actions.MomentX, 2);
                    MomentYAxis = Math.Round(obj.design.Actions.MomentY, 2);
                    // Sent after all six forces and moments are set, so the 3D control refreshes
                    // from complete values. Critical loading and angle are then set after this
                    // refresh and write their own 3D copies.
                    OnSourceUpdate(BMEProperties.OnBMELoadResultChanged);
                    CriticalLoading = obj.design.Actions.CriticalLoading;
                    CriticalAngle = obj.design.Actions.CriticalAngle;
                    Logger.DebugAsync("Calculation results applied successfully");
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error processing calculation results", ex, new Dictionary<string, object>
                    {
                        ["DesignPreset"] = Shared.Globals.Default.SelectedDesignPreset
                    });
                }
            }
        }

        /// <summary>
        /// Enables the sustained-load and short-term inputs only for a non-null anchor family whose
        /// group is cast-in-place. Any other group, or null, disables both. Under other presets the
        /// flags are left untouched.
        /// </summary>
        private void OnSelectedAnchorForCBPReceived(AnchorFamily obj)
        {
            if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
            {
                if (obj != null && obj.AnchorGroupId == (int)BoltTypes.Cast_In_Place)
                {
                    IsSustainedLoadNEnable = true;
                    IsShorttermLoadingEnable = true;
                }
                else
                {
                    IsSustainedLoadNEnable = false;
                    IsShorttermLoadingEnable = false;
                }
            }
        }

        /// <summary>
        /// Reloads every option list for the current design method and language and derives
        /// LoadStates from the full list. Each list assignment runs its setter, so selections are
        /// re-picked as those setters describe. Exceptions are logged and swallowed, which can
        /// leave later lists unloaded.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for BaseMountedLoads", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLangChange,
                    ["IsSeismicEnabled"] = IsSeismicEnable,
                    ["DesignMethod"] = Shared.Globals.Default.SelectedDesignMethod.Value
                });

                WindExposures = BusinessLogic.GetWindExposure.GetWindExposures();
                TTypes = BusinessLogic.GetTType.LoadTTypes();
                BusinessLogic.GetSurfaceTypes getSurfaceTypes = new BusinessLogic.GetSurfaceTypes();
                SurfaceTypes = getSurfaceTypes.LoadSurfaceTypes();
                // The load combinations and both seismic-condition lists depend on the selected
                // design method, so they must be reloaded whenever the method or language changes.
                LoadCombinations = LoadCombination.GetLoadCombinations(Shared.Globals.Default.SelectedDesignMethod.Value);
                TempLoadStates = LoadState.GetLoadStates();
                SeismicConditionsN = SeismicConditionN.GetSeismicConditionsN(Shared.Globals.Default.SelectedDesignMethod.Value);
                SeismicConditionsV = SeismicConditionV.GetSeismicConditionsV(Shared.Globals.Default.SelectedDesignMethod.Value);

                // On first load the sustained-load and short-term inputs start enabled. A language
                // reload leaves their current state alone, since the anchor handler may have
                // turned them off.
                if (isLangChange != true)
                {
                    IsSustainedLoadNEnable = true;
                    IsShorttermLoadingEnable = true;
                    if (IsSeismicEnable)
                    {
                        LoadStates = TempLoadStates.Except(TempLoadStates.Where(x => x.Value == (int)BaseMountedTypes.StaticLoad || x.Value == (int)BaseMountedTypes.SeasoandWind || x.Value == (int)BaseMountedTypes.SeismicLoadVertical)).ToObservableCollection();
                    }
                    else
                    {
                        LoadStates = TempLoadStates.Except(TempLoadStates.Where(x => x.Value == (int)BaseMountedTypes.DynamicLoad || x.Value == (int)BaseMountedTypes.WindLoading || x.Value == (int)BaseMountedTypes.WindLoadingFactored || x.Value == (int)BaseMountedTypes.SeismicLoadVerticalFactored)).ToObservableCollection();
                    }
                }
                // Applies the same group filter during a language reload, using the
                // constructor-time seismic snapshot and not the current IsSeismicLoadingActivate
                // value.
                if (isLangChange)
                {
                    if (IsSeismicEnable)
                    {
                        LoadStates = TempLoadStates.Except(TempLoadStates.Where(x => x.Value == (int)BaseMountedTypes.StaticLoad || x.Value == (int)BaseMountedTypes.SeasoandWind || x.Value == (int)BaseMountedTypes.SeismicLoadVertical)).ToObservableCollection();
                    }
                    else
                    {
                        LoadStates = TempLoadStates.Except(TempLoadStates.Where(x => x.Value == (int)BaseMountedTypes.DynamicLoad || x.Value == (int)BaseMountedTypes.WindLoading || x.Value == (int)BaseMountedTypes.WindLoadingFactored || x.Value == (int)BaseMountedTypes.SeismicLoadVerticalFactored)).ToObservableCollection();
                    }
                }

                Logger.DebugAsync("Values loaded successfully for BaseMountedLoads", new Dictionary<string, object>
                {
                    ["LoadStatesCount"] = LoadStates?.Count,
                    ["SeismicConditionsNCount"] = SeismicConditionsN?.Count,
                    ["WindExposuresCount"] = WindExposures?.Count
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values for BaseMountedLoads", ex);
            }
        }

        /// <summary>
        /// Assigned once in InitializeCommands; none of these raises a change notification.
        /// </summary>
        public ICommand LoadedCommand { get; set; }
        public ICommand KeyUp { get; set; }
        public ICommand OpenButtonCommand { get; set; }
        public ICommand UpdateButtonCommand { get; set; }
        public ICommand OnSourceUpdated { get; set; }
        public ICommand OnSourceUpdatedBMEWind { get; set; }

        #region WindTab

        /// <summary>
        /// Assigned from LoadValues without an equality check. SetControlValues later looks up the
        /// selected exposure in this list by Value.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<WindExposure> WindExposures
        {
            set
            {
                windExposures = value;
                RaisePropertyChanged("WindExposures");
            }
            get
            {
                return windExposures;
            }
        }

        /// <summary>
        /// A null value is stored and raised but is not written to BMELoadWizard, so the wizard
        /// keeps its last non-null exposure.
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

                RaisePropertyChanged("SelectedExposureClass");
                if (value != null)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Exposure = value;
                }
            }
        }

        /// <summary>
        /// Validated with the base-mounted wind-velocity rule and then written to BMELoadWizard
        /// under any preset. The messages go to the warnings channel without error parameters,
        /// which the load-tab setters do pass.
        /// </summary>
        public double Wind_Velocity
        {
            set
            {
                if (value != _wind_Velocity)
                {
                    _wind_Velocity = value;
                }
                RaisePropertyChanged("Wind_Velocity");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateWindVolecity(value);
                _PropertyErrors["Wind_Velocity"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Wind_Velocity"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Velocity = value;
            }
            get
            {
                return _wind_Velocity;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<SurfaceType> SurfaceTypes
        {
            get
            {
                return _surfaceType;
            }
            set
            {
                _surfaceType = value;
                RaisePropertyChanged("SurfaceTypes");
            }
        }

        /// <summary>
        /// Null is neither stored nor forwarded. Only PropertyChanged is raised, so the binding
        /// re-reads and shows the previous surface again.
        /// </summary>
        public SurfaceType SelectedEquipmentSurface
        {
            get { return _selectedEquipmentSurface; }
            set
            {
                if (value != _selectedEquipmentSurface && value != null)
                {
                    _selectedEquipmentSurface = value;
                }
                RaisePropertyChanged("SelectedEquipmentSurface");
                if (value != null)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Surface = value;
                }
            }
        }

        /// <summary>
        /// Writes User_Kd to the wizard and mirrors the flag into IsEnabledKd, so the Kd input is
        /// editable only when directionality is user-defined.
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
                RaisePropertyChanged("IsUserDefinedWindDirectionality");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kd = value;
                if (value)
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
        /// Validated with the Kd rule and then written to L_Kd under any preset. The messages are
        /// kept under the Kd key.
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
                RaisePropertyChanged("Kd");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateKdValue(value);
                _PropertyErrors["Kd"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Kd"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kd = value;
            }
        }
        public bool IsEnabledKd
        {
            get
            {
                return _isEnabledKd;
            }
            set
            {
                if (value != _isEnabledKd)
                {
                    _isEnabledKd = value;
                }
                RaisePropertyChanged("IsEnabledKd");
            }
        }
        /// <summary>
        /// Writes the wizard flag and mirrors it into IsEnabledKe, so the Ke input is editable only
        /// while the ground is marked as elevated.
        /// </summary>
        public bool IsGroundElevated
        {
            get { return _isGroundElevated; }

            set
            {
                if (value != _isGroundElevated)
                {
                    _isGroundElevated = value;
                }
                RaisePropertyChanged("IsGroundElevated");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.IsGroundElevated = value;
                if (value)
                {
                    IsEnabledKe = true;
                }
                else
                {
                    IsEnabledKe = false;

                }
            }
        }
        /// <summary>
        /// Written to the wizard's GroundElevation without any validation, unlike the other numeric
        /// wind inputs.
        /// </summary>
        public double Ke
        {
            get { return _ke; }
            set
            {
                if (value != _ke)
                {
                    _ke = value;
                }
                RaisePropertyChanged("Ke");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.GroundElevation = value;
            }
        }
        public bool IsEnabledKe
        {
            get
            {
                return _isEnabledKe;
            }
            set
            {
                if (value != _isEnabledKe)
                {
                    _isEnabledKe = value;
                }
                RaisePropertyChanged("IsEnabledKe");
            }
        }
        /// <summary>
        /// Turning topography on also sets IsUserDefinedTopographyEnabled, whose setter forces
        /// IsUserDefinedTopography true. A user-entered Kzt is therefore the default when
        /// topography is first considered. Turning it off clears both flags.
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
                RaisePropertyChanged("IsConsiderTopography");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Topo = value;
                if (_isConsiderTopography)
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
        /// Decides which topography inputs are editable. When user-defined, only Kzt is editable.
        /// When not user-defined but topography is considered and enabled, the type, Lh, height and
        /// distance inputs are editable and Kzt is not. In every other case all five are disabled.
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
                RaisePropertyChanged("IsUserDefinedTopography");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kzt = value;

                if (_isUserDefinedTopography)
                {
                    IsEnabledKzt = true;
                    IsEnabledTopographyType = false;
                    IsEnabledLh = false;
                    IsEnabledTopography_Distance = false;
                    IsEnabledTopography_Height = false;
                }
                else
                {
                    // Both IsConsiderTopography and IsConsiderTopographyEnabled must be true
                    // before the calculated-topography inputs open. IsWindLoadingActivate sets the
                    // enabled flag before it clears IsUserDefinedTopography so that this check
                    // sees the flag already set.
                    if (IsConsiderTopography)
                    {
                        if (IsConsiderTopographyEnabled)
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
        }
        public bool IsEnabledTopographyType
        {
            get
            {
                return _isEnabledTopographyType;
            }
            set
            {
                if (value != _isEnabledTopographyType)
                {
                    _isEnabledTopographyType = value;
                }
                RaisePropertyChanged("IsEnabledTopographyType");
            }
        }
        /// <summary>
        /// Keeps IsUserDefinedTopography equal to this flag on every assignment. Enabling the
        /// option therefore also selects it, and disabling it deselects it.
        /// </summary>
        public bool IsUserDefinedTopographyEnabled
        {
            get
            {
                return _isUserDefinedTopographyEnabled;
            }
            set
            {
                if (value != _isUserDefinedTopographyEnabled)
                {
                    _isUserDefinedTopographyEnabled = value;
                }
                RaisePropertyChanged("IsUserDefinedTopographyEnabled");
                if (IsUserDefinedTopographyEnabled == true)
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
        /// Validated with the Kzt rule and then written to L_Kzt. The Kzt key also receives
        /// messages from the Lh, height and distance setters.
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
                RaisePropertyChanged("Kzt");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateKztValue(value);
                _PropertyErrors["Kzt"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Kzt"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kzt = value;
            }
        }
        public bool IsEnabledKzt
        {
            get
            {
                return _isEnabledKzt;
            }
            set
            {
                if (value != _isEnabledKzt)
                {
                    _isEnabledKzt = value;
                }
                RaisePropertyChanged("IsEnabledKzt");
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<TType> TTypes
        {
            get
            {
                return _tTypes;
            }
            set
            {
                _tTypes = value;
                RaisePropertyChanged("TTypes");
            }
        }
        /// <summary>
        /// Null is stored and raised but not written to the wizard's T_Type.
        /// </summary>
        public TType SelectedTopographyType
        {
            get { return _selectedTopographyType; }
            set
            {
                if (value != _selectedTopographyType)
                {
                    _selectedTopographyType = value;
                }
                RaisePropertyChanged("SelectedTopographyType");
                if (value != null)
                {
                    BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Type = value;
                }
            }
        }
        /// <summary>
        /// Re-validates the current Kzt and not Lh itself, storing the result under the Kzt key. A
        /// change to Lh therefore refreshes the Kzt messages.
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
                RaisePropertyChanged("Topography_Lh");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateKztValue(Kzt);
                _PropertyErrors["Kzt"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Kzt"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Lh = value;
            }
        }
        public bool IsEnabledLh
        {
            get
            {
                return _isEnabledLh;
            }
            set
            {
                if (value != _isEnabledLh)
                {
                    _isEnabledLh = value;
                }
                RaisePropertyChanged("IsEnabledLh");
            }
        }
        /// <summary>
        /// Same flow as Topography_Lh: it re-validates Kzt under the Kzt key and then writes
        /// T_Height.
        /// </summary>
        public double Topography_Height
        {
            get { return _topography_Height; }
            set
            {
                if (value != _topography_Height)
                {
                    _topography_Height = value;
                }
                RaisePropertyChanged("Topography_Height");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateKztValue(Kzt);
                _PropertyErrors["Kzt"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Kzt"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Height = value;
            }
        }
        public bool IsEnabledTopography_Height
        {
            get
            {
                return _isEnabledTopography_Height;
            }
            set
            {
                if (value != _isEnabledTopography_Height)
                {
                    _isEnabledTopography_Height = value;
                }
                RaisePropertyChanged("IsEnabledTopography_Height");
            }
        }
        public bool IsEnabledTopography_Distance
        {
            get
            {
                return _isEnabledTopography_Distance;
            }
            set
            {
                if (value != _isEnabledTopography_Distance)
                {
                    _isEnabledTopography_Distance = value;
                }
                RaisePropertyChanged("IsEnabledTopography_Distance");
            }
        }
        /// <summary>
        /// Same flow as Topography_Lh for the distance, written to T_Distance.
        /// </summary>
        public double Topography_Distance
        {
            get { return _topography_Distance; }
            set
            {
                if (value != _topography_Distance)
                {
                    _topography_Distance = value;
                }
                RaisePropertyChanged("Topography_Distance");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateKztValue(Kzt);
                _PropertyErrors["Kzt"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Kzt"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Distance = value;
            }
        }
        /// <summary>
        /// Writes User_Gust to the wizard and mirrors the flag into IsEnabledGustEffect, so the
        /// gust-effect input opens only for a user-defined value.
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
                RaisePropertyChanged("IsGustFactorsUserdefined");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Gust = value;
                if (value)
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
            get
            {
                return _isEnabledGustEffect;
            }
            set
            {
                if (value != _isEnabledGustEffect)
                {
                    _isEnabledGustEffect = value;
                }
                RaisePropertyChanged("IsEnabledGustEffect");
            }
        }
        /// <summary>
        /// Validates through the GustEffect getter after the store, so the validator sees the newly
        /// stored value.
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
                RaisePropertyChanged("GustEffect");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateGustEffectValue(GustEffect);
                _PropertyErrors["GustEffect"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("GustEffect"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Gust = value;
            }
        }

        /// <summary>
        /// Turns the user-defined directionality and gust flags on or off together. Their setters
        /// then open or close the Kd and gust inputs and write User_Kd and User_Gust to the wizard.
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
                RaisePropertyChanged("IsEnableWindLoadingActive");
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
        /// Read by IsUserDefinedTopography to decide whether the calculated-topography inputs may
        /// open; IsWindLoadingActivate sets and clears it.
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
                RaisePropertyChanged("IsConsiderTopographyEnabled");
            }
        }

        /// <summary>
        /// Writes EQ_Wind_Loading and then cascades. Switching on enables the wind options, the
        /// topography choice and ReadOnlyProperty. Switching off closes them and also disables
        /// user-defined topography. In both cases it then clears IsUserDefinedTopography and
        /// re-validates the wind and seismic combination.
        /// </summary>
        public bool IsWindLoadingActivate
        {
            get
            {
                return _isWindLoadingActivate;
            }

            set
            {
                if (value != _isWindLoadingActivate)
                {
                    _isWindLoadingActivate = value;
                }
                RaisePropertyChanged("IsWindLoadingActivate");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading = value;
                if (_isWindLoadingActivate)
                {
                    // Through IsEnableWindLoadingActive, this sets IsUserDefinedWindDirectionality
                    // and IsGustFactorsUserdefined to true. Both write their flags to
                    // BMELoadWizard.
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
                // Clearing the flag runs its setter's enable logic. With wind on and topography
                // considered, this opens the calculated-topography inputs and closes Kzt;
                // otherwise all five stay closed.
                IsUserDefinedTopography = false;
                // Validates the wind flag together with the current seismic flag. The same message
                // list is stored under both activation keys, so either control shows a combined
                // error. Only this key's ErrorsChanged is raised here.
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateWindAndSeisimic(value, IsSeismicLoadingActivate);
                _PropertyErrors["IsWindLoadingActivate"] = errors.Result.ErrorMessages;
                _PropertyErrors["IsSeismicLoadingActivate"] = errors.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs("IsWindLoadingActivate"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
            }
        }

        public bool IsWindLoadingActivateEnabled
        {
            get
            {
                return _isWindLoadingActivateEnabled;
            }
            set
            {
                if (value != _isWindLoadingActivateEnabled)
                {
                    _isWindLoadingActivateEnabled = value;
                }
                RaisePropertyChanged("IsWindLoadingActivateEnabled");
            }
        }
        /// <summary>
        /// True while wind loading is active and false otherwise; only IsWindLoadingActivate sets
        /// it in this class.
        /// </summary>
        public bool ReadOnlyProperty
        {
            get
            {
                return _readOnlyProperty;
            }
            set
            {
                if (value != _readOnlyProperty)
                {
                    _readOnlyProperty = value;
                }
                RaisePropertyChanged("ReadOnlyProperty");
            }
        }
        public bool SeismicReadOnlyProperty
        {
            get
            {
                return _seismicReadOnlyProperty;
            }
            set
            {
                if (value != _seismicReadOnlyProperty)
                {
                    _seismicReadOnlyProperty = value;
                }
                RaisePropertyChanged("SeismicReadOnlyProperty");
            }
        }

        #endregion WindTab

        #region SeismicTab

        /// <summary>
        /// Writes Active_Seismic, mirrors the flag into IsSeismicEnabled and validates the
        /// combination with the current wind flag. It then re-filters the load states, so enabling
        /// seismic swaps the available load-state group and may change the selected state.
        /// </summary>
        public bool IsSeismicLoadingActivate
        {
            get
            {
                return _isSeismicLoadingActivate;
            }

            set
            {
                if (value != _isSeismicLoadingActivate)
                {
                    _isSeismicLoadingActivate = value;
                }
                RaisePropertyChanged("IsSeismicLoadingActivate");
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic = value;
                if (_isSeismicLoadingActivate)
                {
                    IsSeismicEnabled = true;
                }
                else
                {
                    IsSeismicEnabled = false;
                }
                // Stores the combined messages under both activation keys, matching what the wind
                // setter does.
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateWindAndSeisimic(IsWindLoadingActivate, value);
                _PropertyErrors["IsSeismicLoadingActivate"] = errors.Result.ErrorMessages;
                _PropertyErrors["IsWindLoadingActivate"] = errors.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs("IsSeismicLoadingActivate"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                // Called directly rather than through the messenger, so the load-state list
                // follows the toggle synchronously.
                OnSeismicLoadingReceivedfromLW(value);
            }
        }

        public bool IsSeismicEnabled
        {
            get
            {
                return _isSeismicEnabled;
            }
            set
            {
                if (value != _isSeismicEnabled)
                {
                    _isSeismicEnabled = value;
                }
                RaisePropertyChanged("IsSeismicEnabled");
            }
        }
        public bool IsSeismicLoadingActivateEnabled
        {
            get
            {
                return _isSeismicLoadingActivateEnabled;
            }
            set
            {
                if (value != _isSeismicLoadingActivateEnabled)
                {
                    _isSeismicLoadingActivateEnabled = value;
                }
                RaisePropertyChanged("IsSeismicLoadingActivateEnabled");
            }
        }
        /// <summary>
        /// Validated with the spectral-acceleration rule and then written to LS_Spectral_Acc. The
        /// other seismic factors below follow the same validate-then-write flow with their own
        /// rules and fields.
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
                RaisePropertyChanged("Spectral_Acceleration");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateSpectralAccelerationValue(value);
                _PropertyErrors["Spectral_Acceleration"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Spectral_Acceleration"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Spectral_Acc = value;
            }
        }
        /// <summary>
        /// Validated with the response-factor rule and written to LS_Response.
        /// </summary>
        public double Response_Factor
        {
            get { return _response_Factor; }
            set
            {
                if (value != _response_Factor)
                {
                    _response_Factor = value;
                }
                RaisePropertyChanged("Response_Factor");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateResponseFactorValue(value);
                _PropertyErrors["Response_Factor"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Response_Factor"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Response = value;
            }
        }
        /// <summary>
        /// Validated with the importance-factor rule and written to LS_Importance.
        /// </summary>
        public double Importance_Factor
        {
            get { return _importance_Factor; }
            set
            {
                if (value != _importance_Factor)
                {
                    _importance_Factor = value;
                }
                RaisePropertyChanged("Importance_Factor");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateImportanceFactorValue(value);
                _PropertyErrors["Importance_Factor"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Importance_Factor"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Importance = value;
            }
        }
        /// <summary>
        /// Validated with the amplification rule and written to LS_Amplification.
        /// </summary>
        public double Amplification_Factor
        {
            get { return _amplification_Factor; }
            set
            {
                if (value != _amplification_Factor)
                {
                    _amplification_Factor = value;
                }
                RaisePropertyChanged("Amplification_Factor");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateAmplicationFactorValue(value);
                _PropertyErrors["Amplification_Factor"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("Amplification_Factor"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Amplification = value;
            }
        }
        /// <summary>
        /// Validated with the over-strength rule and written to LS_Omega.
        /// </summary>
        public double OverStrength_Factor
        {
            get { return _overStrength_Factor; }
            set
            {
                if (value != _overStrength_Factor)
                {
                    _overStrength_Factor = value;
                }
                RaisePropertyChanged("OverStrength_Factor");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateOverStrengthValue(value);
                _PropertyErrors["OverStrength_Factor"] = errors.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs("OverStrength_Factor"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Omega = value;
            }
        }
        #endregion SeismicTab
        
        #region Load Results

        /// <summary>
        /// Bound to the wizard's Wind_Force_V field. Setting it writes that field, so a value
        /// displayed after rounding also replaces the unrounded value in the wizard.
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
                RaisePropertyChanged("Wind_Fh");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V = value;
            }
        }

        /// <summary>
        /// Bound to Wind_Pressure_V with the same write-back as Wind_Fh.
        /// </summary>
        public double Wind_Ph
        {
            get { return _wind_Ph; }
            set
            {
                if (value != _wind_Ph)
                {
                    _wind_Ph = value;
                }
                RaisePropertyChanged("Wind_Ph");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V = value;
            }
        }

        /// <summary>
        /// Bound to Wind_Force_N with the same write-back.
        /// </summary>
        public double Wind_Fv
        {
            get { return _wind_Fv; }
            set
            {
                if (value != _wind_Fv)
                {
                    _wind_Fv = value;
                }
                RaisePropertyChanged("Wind_Fv");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N = value;
            }
        }

        /// <summary>
        /// Bound to Wind_Pressure_N with the same write-back.
        /// </summary>
        public double Wind_Pv
        {
            get { return _wind_Pv; }
            set
            {
                if (value != _wind_Pv)
                {
                    _wind_Pv = value;
                }
                RaisePropertyChanged("Wind_Pv");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N = value;
            }
        }

        /// <summary>
        /// Bound to Seismic_Force_V; like the wind results, setting it overwrites the wizard field.
        /// </summary>
        public double Seismic_Fh
        {
            get { return _seismic_Fh; }
            set
            {
                if (value != _seismic_Fh)
                {
                    _seismic_Fh = value;
                }
                RaisePropertyChanged("Seismic_Fh");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V = value;
            }
        }

        /// <summary>
        /// Bound to Seismic_Accel_V with the same write-back.
        /// </summary>
        public double Seismic_Acch
        {
            get { return _seismic_Acch; }
            set
            {
                if (value != _seismic_Acch)
                {
                    _seismic_Acch = value;
                }
                RaisePropertyChanged("Seismic_Acch");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V = value;
            }
        }

        /// <summary>
        /// Bound to Seismic_Force_N with the same write-back.
        /// </summary>
        public double Seismic_Fv
        {
            get { return _seismic_Fv; }
            set
            {
                if (value != _seismic_Fv)
                {
                    _seismic_Fv = value;
                }
                RaisePropertyChanged("Seismic_Fv");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N = value;
            }
        }
        /// <summary>
        /// Bound to Seismic_Accel_N with the same write-back.
        /// </summary>
        public double Seismic_Accv
        {
            get { return _seismic_Accv; }
            set
            {
                if (value != _seismic_Accv)
                {
                    _seismic_Accv = value;
                }
                RaisePropertyChanged("Seismic_Accv");
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N = value;
            }
        }
        /// <summary>
        /// Validated with the angle-increment rule and written to the wizard. SetControlValues
        /// loads it through an int cast, so a stored fractional increment reaches this setter
        /// truncated.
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
                RaisePropertyChanged("Angle_Increment");
                Task<RandomErrorMessage> errors = BaseMountedValidations.ValidateAngleIncrementValue(value);
                _PropertyErrors["Angle_Increment"] = errors.Result.ErrorMessages;

                ErrorsChanged(this, new DataErrorsChangedEventArgs("Angle_Increment"));
                Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(errors.Result.Key, errors.Result.Value));
                BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Angle_Increment = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Raises any value below 0.25 to 0.25 and returns other values unchanged. Example: 0.1
        /// returns 0.25, while 0.25 and 3.0 return as given. Both cover setters apply it after
        /// rounding to two decimals.
        /// </summary>
        private double ValueforCustom(double value)
        {
            double returndValue = value;
            try
            {
                if (value < 0.25)
                {
                    returndValue = 0.25;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while converting CoverBase/CoverEdge value for custom selection", ex);
            }
            return returndValue;
        }
        /// <summary>
        /// Each command pairs a handler with a CanExecute that always returns true, so none of
        /// these commands is ever disabled.
        /// </summary>
        private void InitializeCommands()
        {
            LoadedCommand = new CustomCommand(OnUserControlLoaded, CanUserControlLoadedExecute);
            KeyUp = new CustomCommand(OnTextBoxKeyUp, CanOnTextBoxKeyUpExecute);
            OpenButtonCommand = new CustomCommand(OnOpenButtonClick, CanOpen);
            UpdateButtonCommand = new CustomCommand(OnUpdateButtonClick, CanSourceUpdateExecute);
            OnSourceUpdated = new CustomCommand(OnSourceUpdate, CanSourceUpdateExecute);
            OnSourceUpdatedBMEWind = new CustomCommand(OnSourceUpdateBMEWind, CanSourceUpdateExecute);
        }
        bool CanSourceUpdateExecute(object obj)
        {
            return true;
        }
        /// <summary>
        /// Routes a BMEProperties value. Cover base, cover edge and installation-type changes rerun
        /// the base-mounted calculation, while the load-result change and every other value go to
        /// the 3D control. A non-BMEProperties argument fails the cast and is logged.
        /// </summary>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                BMEProperties bmeProperties = (BMEProperties)obj;
                Logger.DebugAsync("Source update requested", new Dictionary<string, object>
                {
                    ["PropertyType"] = bmeProperties
                });

                switch (bmeProperties)
                {
                    case BMEProperties.OnBMELoadResultChanged:
                        userControl3DBME.Instance.OnVauesReceived(BMEProperties.OnBMELoadResultChanged);
                        break;
                    case BMEProperties.OnCoverBaseChanged:
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.OnCoverEdgeChanged:
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    case BMEProperties.OnInstallationTypeChanged:
                        BaseMounted.Instance.CalculateBaseMounted();
                        break;
                    default:
                        userControl3DBME.Instance.OnVauesReceived(bmeProperties);
                        break;
                }

                Logger.DebugAsync("Source update completed", new Dictionary<string, object>
                {
                    ["PropertyType"] = bmeProperties
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnSourceUpdate", ex, new Dictionary<string, object>
                {
                    ["PropertyType"] = obj?.ToString()
                });
            }
        }
        /// <summary>
        /// Recalculates through OnUpdateButtonClick for every wizard property except the three
        /// activation switches: wind loading, topography and seismic. Example: an L_Kd change
        /// recalculates, while toggling EQ_Wind_Loading does not. A null or wrongly typed argument
        /// fails the cast and is logged.
        /// </summary>
        private void OnSourceUpdateBMEWind(object obj)
        {
            try
            {
                bool isCalculated = true;
                BMELoadWizardProperties bMELoadWizard = (BMELoadWizardProperties)obj;
                Logger.DebugAsync("Source update requested", new Dictionary<string, object>
                {
                    ["PropertyType"] = bMELoadWizard
                });
                switch (bMELoadWizard)
                {
                    case BMELoadWizardProperties.EQ_Wind_Loading: isCalculated = false; break;
                    case BMELoadWizardProperties.Active_Topo: isCalculated = false; break;
                    case BMELoadWizardProperties.Active_Seismic: isCalculated = false; break;
                    // These cases keep isCalculated true. A value with no case also keeps it true
                    // and so also recalculates.
                    case BMELoadWizardProperties.None: break;
                    case BMELoadWizardProperties.Wind_Exposure: break;
                    case BMELoadWizardProperties.EQ_Surface: break;
                    case BMELoadWizardProperties.User_Kd: break;
                    case BMELoadWizardProperties.L_Kd: break;
                    case BMELoadWizardProperties.User_Kzt: break;
                    case BMELoadWizardProperties.L_Kzt: break;
                    case BMELoadWizardProperties.T_Type: break;
                    case BMELoadWizardProperties.T_Lh: break;
                    case BMELoadWizardProperties.T_Height: break;
                    case BMELoadWizardProperties.T_Distance: break;
                    case BMELoadWizardProperties.User_Gust: break;
                    case BMELoadWizardProperties.L_Gust: break;
                    case BMELoadWizardProperties.LS_Site_Class: break;
                    case BMELoadWizardProperties.LS_Importance: break;
                    case BMELoadWizardProperties.LS_Response: break;
                    case BMELoadWizardProperties.LS_Spectral_Acc: break;
                    case BMELoadWizardProperties.LS_Omega: break;
                    case BMELoadWizardProperties.LS_Amplification: break;
                    case BMELoadWizardProperties.IsGroundElevated: break;
                    case BMELoadWizardProperties.GroundElevation: break;
                    case BMELoadWizardProperties.Angle_Increment: break;
                    case BMELoadWizardProperties.Wind_Velocity: break;
                }
                if (isCalculated)
                {
                    OnUpdateButtonClick(null);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorAsync("Error occured in CanSourceUpdateExecute():", e);
            }
        }
        /// <summary>
        /// Reruns the base-mounted calculation and copies the eight wind and seismic results into
        /// the display, rounded to two decimals. Because each result setter writes back into
        /// BMELoadWizard, the wizard ends up holding the rounded values. Example: a Wind_Force_V of
        /// 1.23456 is displayed and stored as 1.23.
        /// </summary>
        private void OnUpdateButtonClick(object obj)
        {
            try
            {
                Logger.DebugAsync("Updating equipment loading values", null);
                BaseMounted.Instance.CalculateBaseMounted();
                Seismic_Fh = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V, 2);
                Seismic_Acch = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V, 2);
                Seismic_Fv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N, 2);
                Seismic_Accv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N, 2);
                Wind_Fh = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V, 2);
                Wind_Ph = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V, 2);
                Wind_Fv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N, 2);
                Wind_Pv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N, 2);
                Logger.DebugAsync("Equipment loading values updated successfully", new Dictionary<string, object>
                {
                    ["Seismic_Fh"] = Seismic_Fh,
                    ["Wind_Fh"] = Wind_Fh
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error when calculating equipment loading", ex, null);
            }
        }
        /// <summary>
        /// Refreshes every wizard input from the business object when the control loads under the
        /// anchor-mounted preset. The refresh is skipped when the load was caused by an accordion
        /// panel visibility change.
        /// </summary>
        private void OnUserControlLoaded(object obj)
        {
            try
            {
                Logger.DebugAsync("BaseMountedLoads control loading", new Dictionary<string, object>
                {
                    ["SelectedDesignPreset"] = Shared.Globals.Default.SelectedDesignPreset,
                    ["IsAccordianPanelVisibilityChanged"] = Shared.Globals.Default.IsAccordianPanelVisibilityChanged
                });

                if (!Shared.Globals.Default.IsAccordianPanelVisibilityChanged && Shared.Globals.Default.SelectedDesignPreset == DesignPresets.AnchorMountedEquipment)
                {
                    SetControlValues();

                }
                Logger.DebugAsync("BaseMountedLoads control loaded successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading BaseMountedLoads control", ex, new Dictionary<string, object>
                {
                    ["SelectedDesignPreset"] = Shared.Globals.Default.SelectedDesignPreset
                });
            }
            finally
            {
                // Cleared in all cases, so only the one load that follows a visibility change is
                // skipped.
                Shared.Globals.Default.IsAccordianPanelVisibilityChanged = false;
            }
        }
        private bool CanUserControlLoadedExecute(object obj)
        {
            return true;
        }
        private bool CanOpen(object obj)
        {
            return true;
        }
        /// <summary>
        /// Shows the load wizard as a borderless modal window, centred on screen and owned by the
        /// main window. ShowDialog blocks this handler until the wizard closes.
        /// </summary>
        private void OnOpenButtonClick(object obj)
        {
            try
            {
                Logger.DebugAsync("Opening LoadWizard popup");
                string startupPath = Shared.Utilities.GetApplicationFolder();
                // The wizard content comes from the service locator, and the icon is loaded from
                // the application folder's Images directory.
                Window rwg = new Window
                {
                    Content = ServiceLocator.GetRequiredService<PopUpLoadWizardBME>(),
                    WindowStyle = WindowStyle.None,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new Uri(startupPath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = DataAccess.Helper.LocalizedTexts.LocalizedText.LoadWizard,
                };

                rwg.ShowDialog();
                Logger.DebugAsync("LoadWizard popup displayed");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error opening LoadWizard popup", ex);
            }
        }
        private bool CanOnTextBoxKeyUpExecute(object obj)
        {
            return true;
        }
        private void OnTextBoxKeyUp(object obj)
        {
        }

        #endregion Methods

        /// <summary>
        /// Copies every wizard setting from BMELoadWizard into the bound properties, refreshes the
        /// displayed results and finally loads the angle increment. Each setter runs its normal
        /// cascade and writes its value back into BMELoadWizard. Later lines therefore read wizard
        /// fields that earlier setters may already have rewritten.
        /// </summary>
        private void SetControlValues()
        {
            try
            {
                Logger.DebugAsync("Setting control values for BaseMountedLoads");

                // Both activation switches become editable before their values are loaded.
                IsWindLoadingActivateEnabled = true;
                IsSeismicLoadingActivateEnabled = true;

                // Set first because its cascade updates the directionality, gust and topography
                // flags and the read-only state before their own values are loaded.
                IsWindLoadingActivate = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading;
                // A null stored exposure falls back to the list's first item. Otherwise the item
                // with the same Value is chosen, or null if none matches, and the setter does not
                // forward a null to the wizard. The surface and topography-type lines follow the
                // same rule.
                SelectedExposureClass = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Exposure == null ? WindExposures.FirstOrDefault() : WindExposures.FirstOrDefault(x => x.Value == BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Exposure.Value);
                Wind_Velocity = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Velocity;
                SelectedEquipmentSurface = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Surface == null ? SurfaceTypes.FirstOrDefault() : SurfaceTypes.FirstOrDefault(x => x.Value == BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Surface.Value);
                SelectedTopographyType = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Type == null ? TTypes.FirstOrDefault() : TTypes.FirstOrDefault(x => x.Value == BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Type.Value);
                if (BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.IsGroundElevated == true)
                {
                    IsGroundElevated = true;
                }
                else
                {
                    IsGroundElevated = false;
                }
                IsUserDefinedWindDirectionality = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kd;
                Kd = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kd;
                Ke = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.GroundElevation;
                IsConsiderTopography = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Topo;
                IsUserDefinedTopography = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Kzt;
                Kzt = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Kzt;
                Topography_Lh = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Lh;
                Topography_Height = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Height;
                Topography_Distance = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.T_Distance;
                IsGustFactorsUserdefined = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.User_Gust;
                GustEffect = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.L_Gust;
                // Loading the seismic flag also re-filters the load states through
                // OnSeismicLoadingReceivedfromLW, so the available load states match the stored
                // wizard setting.
                IsSeismicLoadingActivate = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic;
                Spectral_Acceleration = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Spectral_Acc;
                Response_Factor = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Response;
                Importance_Factor = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Importance;
                Amplification_Factor = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Amplification;
                OverStrength_Factor = BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.LS_Omega;
                // Shows the stored results without recalculating, unlike OnUpdateButtonClick.
                Seismic_windload(true);
                // The int cast truncates. Example: a stored 7.9 becomes 7, which is then validated
                // and written back.
                Angle_Increment = (int)BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Angle_Increment;

                Logger.DebugAsync("Control values set successfully for BaseMountedLoads", new Dictionary<string, object>
                {
                    ["IsWindLoadingActivate"] = IsWindLoadingActivate,
                    ["IsSeismicLoadingActivate"] = IsSeismicLoadingActivate,
                    ["AngleIncrement"] = Angle_Increment
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error setting control values for BaseMountedLoads", ex);
            }
        }

        /// <summary>
        /// Copies the eight stored wind and seismic results into the display without recalculating,
        /// rounded to three decimals instead of the two used by OnUpdateButtonClick. Example:
        /// 1.23456 becomes 1.235. The setters write the rounded values back into BMELoadWizard.
        /// </summary>
        private void Seismic_windload(bool b)
        {
            try
            {
                Logger.DebugAsync("Updating seismic and wind load values");

                Wind_Fh = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V, 3);
                Wind_Ph = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V, 3);
                Wind_Fv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N, 3);
                Wind_Pv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N, 3);
                Seismic_Fh = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V, 3);
                Seismic_Acch = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V, 3);
                Seismic_Fv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N, 3);
                Seismic_Accv = Math.Round(BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N, 3);

                Logger.DebugAsync("Seismic and wind load values updated successfully", new Dictionary<string, object>
                {
                    ["Wind_Fh"] = Wind_Fh,
                    ["Seismic_Fh"] = Seismic_Fh
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error updating seismic and wind load values", ex);
            }
        }

        #region Property Change
        /// <summary>
        /// The empty delegate means the event is never null, so RaisePropertyChanged can invoke it
        /// without a check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion

        #region Methods
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each read reports ErrorsPresent, which is true when any list has messages, to the global
        /// resistance error state, and then returns PropertyErrorsPresent, which is true when any
        /// key holds a non-null list. Example: if every stored list is empty, false is reported
        /// globally while true is returned.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool _hasErrors = ErrorsPresent();
                Shared.Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.Resistance, _hasErrors);
                return PropertyErrorsPresent();
            }
        }
        public bool IsDesignConditionVisibilityChanged { get; private set; }
        #endregion
        #region Private Members
        /// <summary>
        /// Maps a property name to its latest validator messages. Several setters share keys: the
        /// Lh, height and distance setters write under Kzt, and both activation setters write the
        /// same list under both activation keys.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        #endregion

        #region Event Handler
        /// <summary>
        /// Initialised with an empty delegate, so setters raise it without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the stored list for a property, or null for a property that has never been
        /// validated.
        /// </summary>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return (_PropertyErrors[propertyName]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Stops at the first non-null list that holds at least one message. Null and empty lists
        /// count as no errors.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool _hasErrors = false;
            foreach (List<string> _errors in _PropertyErrors.Values)
            {
                if (_errors != null)
                {
                    if (_errors.Count > 0)
                    {
                        _hasErrors = true;
                        break;
                    }
                }
            }
            return _hasErrors;
        }

        /// <summary>
        /// Stops at the first key whose list is non-null, so an empty list still counts. This
        /// differs from ErrorsPresent, which also requires messages.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool _hasErrors = false;
            foreach (string key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    _hasErrors = true;
                    break;
                }
            }
            return _hasErrors;
        }
        #endregion
    }
}

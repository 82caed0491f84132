/*
 * Drives the embedment-depth picker for the masonry CMU wall: it receives per-anchor property
 * tables through the messenger, turns them into a sorted list of depths, and chooses one depth.
 * That choice may restore a saved, previous or unit-converted selection. Setting SelectedHnom is
 * the hub; it writes Hef, Hmin, Cmin and Smin, and each of those setters copies its value into the
 * shared MasonryCMUWall business object and the CMUWall_Layout 3D values. It also sends follow-up
 * messages. Behaviour is gated throughout by Globals flags, mainly the Masonry design preset. It
 * splits by anchor group: group 1 uses the mechanical table, group 2 the adhesive table.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor.Hnom.ViewModel
{
    /// <summary>
    /// Exposes the depth list, the selected depth and the derived minimum dimensions to the view.
    /// It raises its own PropertyChanged event alongside the logging base class.
    /// </summary>
    public class userControlHnomViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the bound properties; each numeric value has a string twin rounded to
        /// two decimals for display, plus a unit label.
        /// </summary>
        private double _hnom;
        private ObservableCollection<BusinessLogic.BusinessObjects.Masonry.Hnom> _hnoms;
        private BusinessLogic.BusinessObjects.Masonry.Hnom _selectedHnom;
        private string _hnomUnit;
        private double _hef;
        private string _hefString;
        private string _hefUnit;
        private double _hmin;
        private string _hminString;
        private string _hminUnit;
        /// <summary>
        /// Cmin and Smin are nullable so that a cleared selection can be shown as no value rather
        /// than as zero.
        /// </summary>
        private double? _cmin;
        private string _cminString;
        private string _cminUnit;
        private double? _smin;
        private string _sminString;
        private string _sminUnit;

        /// <summary>
        /// Last adhesive table received by message; the SelectedHnom setter and the torque handler
        /// read it, and it may be null before the first message.
        /// </summary>
        public ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> AdditionalPropertiesOfSelectedAdhesiveAnchor { get; set; }
        /// <summary>
        /// Last mechanical table received by message; rows are matched on EmbedmentNominal and Hmin
        /// to find the minimum dimensions for a chosen depth.
        /// </summary>
        public ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> AdditionalPropertiesOfSelectedMechanicalAnchor { get; set; }

        /// <summary>
        /// Drill bit of the row last used to derive the minimum dimensions, copied from that row in
        /// both anchor paths.
        /// </summary>
        public int DrillBitId { get; set; }

        public double Hnom
        {
            get { return _hnom; }
            set
            {
                // The equality test only skips the store; the notification below is raised on
                // every set, equal or not, and the same holds for the other setters in this class.
                if (value != _hnom)
                {
                    _hnom = value;
                }
                RaisePropertyChanged("Hnom");
            }
        }


        /// <summary>
        /// List of depths offered for selection; the handlers rebuild it and replace it rather than
        /// editing it in place, so bindings see one whole new list.
        /// </summary>
        public ObservableCollection<BusinessLogic.BusinessObjects.Masonry.Hnom> Hnoms
        {
            get { return _hnoms; }
            set
            {
                if (value != _hnoms)
                {
                    _hnoms = value;
                }
                RaisePropertyChanged("Hnoms");
            }
        }

        /// <summary>
        /// Central selection property: every assignment, including null and repeated values,
        /// notifies the view and queues a write to the business object. A non-null value also
        /// recomputes the minimum dimensions and broadcasts results.
        /// </summary>
        public BusinessLogic.BusinessObjects.Masonry.Hnom SelectedHnom
        {
            get { return _selectedHnom; }
            set
            {
                if (value != _selectedHnom)
                {
                    _selectedHnom = value;
                }
                RaisePropertyChanged("SelectedHnom");
                // The business-object write runs on the thread pool and reads SelectedHnom when it
                // runs, not when it is queued, so a later assignment can overtake it. The rest of
                // this setter does not wait for it.
                _ = Task.Run(() =>
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedHnom = SelectedHnom;
                    }
                });

                // A null selection stops here after notifying, so clearing the list does not
                // trigger calculation or messages.
                if (value != null)
                {
                    Globals.Default.IsCalcallSetActive = true;

                    if (MasonryCMUWall.Instance._CMUWallBusinessObject != null)
                    {
                        // The masonry unit width serves as the base material thickness; it is
                        // matched against table Hmin values in the mechanical lookup.
                        double baseMaterialThickness = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitSize.Width;
                        var shortTerm = MasonryCMUWall.Instance._CMUWallBusinessObject.ShortTerm;
                        var longTerm = MasonryCMUWall.Instance._CMUWallBusinessObject.LongTerm;
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null)
                        {
                            // Group 1 takes the mechanical path, which sets Hef, Hmin, Cmin and
                            // Smin from the matching table row.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                            {
                                CalculateCminAndSminForMechanicalAnchorsMasonry(MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitSize.Width);
                            }
                            else if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                            {
                                // For group 2 the chosen depth is the effective depth itself; the
                                // Hef setter also writes Hmin, which is overwritten a few lines
                                // down.
                                Hef = value.Value;
                                if (AdditionalPropertiesOfSelectedAdhesiveAnchor is null)
                                {
                                    // Without an adhesive table the setter leaves early, so the
                                    // term messages, the 3D value and the 3D refresh below are
                                    // skipped for this selection.
                                    return;
                                }
                                // Picks the row whose hole condition matches the wall's borehole
                                // moisture level, falling back to the first row when none matches.
                                var result = AdditionalPropertiesOfSelectedAdhesiveAnchor.FirstOrDefault(x => x.HoleConditionID == MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedBoreholeMoistureLevel.Value);
                                if (result == null)
                                {
                                    result = AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
                                }
                                Cmin = result.EdgeMin;
                                Smin = result.SpacingMin;
                                // Hmin is computed from the row's drill bit, the new Hef and the
                                // insert diameter, replacing the value the Hef setter wrote.
                                Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH_Masonry(result.DrillBitID, Hef, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize.NominalDiameter);
                               
                                DrillBitId = result.DrillBitID;
                                Messenger.Default.Send(result, "SelectedHnom");
                            }
                        }

                        // Sent for both anchor groups whenever the business object exists, so
                        // listeners receive the current short-term, long-term and fixture
                        // thickness values after each selection.
                        Messenger.Default.Send(shortTerm, "ShortTermComplete");
                        Messenger.Default.Send(longTerm, "LongTermComplete");
                        Messenger.Default.Send(CMUWall_Layout.Instance._valuesTo3D.FixtureThickness.ToString(), "FixtureThicknessComplete");
                    }

                    // Stores the selection for the 3D model even when the business object is null.
                    CMUWall_Layout.Instance._valuesTo3D.SelectedHnom = value;


                    // The 3D view is refreshed only when the wall can calculate, its data
                    // population is complete and a 3D update has been triggered.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate && MasonryCMUWall.Instance._CMUWallBusinessObject.IsDataPopulationComplete && Globals.Default.Is3DModelTriggered)
                    {
                        CMUWall_Layout.Instance.OnVauesReceived(DALRONO.TORMEREX.Shared.MasonryProperties.Hnom);
                    }

                }
            }
        }


        /// <summary>
        /// Returns "inch" whenever no unit text has been stored, including after an empty or
        /// whitespace assignment; the other unit properties behave the same way.
        /// </summary>
        public string HnomUnit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_hnomUnit))
                {
                    return _hnomUnit;
                }
                return "inch";
            }
            set
            {
                if (value != _hnomUnit)
                {
                    _hnomUnit = value;
                }
                RaisePropertyChanged("HnomUnit");
            }
        }

        /// <summary>
        /// Effective depth; setting it also overwrites Hmin with the same value and resets HminUnit
        /// to "inch", so callers that need a different Hmin must set Hmin afterwards.
        /// </summary>
        public double Hef
        {
            get { return _hef; }
            set
            {
                if (value != _hef)
                {
                    _hef = value;
                }
                RaisePropertyChanged("Hef");
                // Display text rounded to two decimals, e.g. 3.14159 becomes "3.14" with the
                // current culture's decimal separator.
                HefString = Math.Round(_hef, 2).ToString();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    // Outside the Masonry preset the value stays local to this view model.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.Hef = value;
                }
                Hmin = value;
                HminUnit = "inch";
            }
        }

        public string HefString
        {
            get { return _hefString; }
            set
            {
                if (value != _hefString)
                {
                    _hefString = value;
                }
                RaisePropertyChanged("HefString");
            }
        }

        public string HefUnit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_hefUnit))
                {
                    return _hefUnit;
                }
                return "inch";
            }
            set
            {
                if (value != _hefUnit)
                {
                    _hefUnit = value;
                }
                RaisePropertyChanged("HefUnit");
            }
        }

        /// <summary>
        /// Minimum member thickness; under the Masonry preset it is mirrored to both the 3D values
        /// and the business object on every set.
        /// </summary>
        public double Hmin
        {
            get { return _hmin; }
            set
            {
                if (value != _hmin)
                {
                    _hmin = value;
                }
                RaisePropertyChanged("Hmin");
                HminString = Math.Round(_hmin, 2).ToString();
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    CMUWall_Layout.Instance._valuesTo3D.Hmin = value;
                    MasonryCMUWall.Instance._CMUWallBusinessObject.Hmin = value;
                }
            }
        }

        public string HminString
        {
            get { return _hminString; }
            set
            {
                if (value != _hminString)
                {
                    _hminString = value;
                }
                RaisePropertyChanged("HminString");
            }
        }

        public string HminUnit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_hminUnit))
                {
                    return _hminUnit;
                }
                return "inch";
            }
            set
            {
                if (value != _hminUnit)
                {
                    _hminUnit = value;
                }
                RaisePropertyChanged("HminUnit");
            }
        }

        /// <summary>
        /// Edge distance; a null value leaves CminString showing its previous text. Under Masonry
        /// each set requests edge validation, even when the value is unchanged.
        /// </summary>
        public double? Cmin
        {
            get { return _cmin; }
            set
            {
                if (value != _cmin)
                {
                    _cmin = value;
                }
                RaisePropertyChanged("Cmin");
                if (_cmin.HasValue)
                {
                    CminString = Math.Round(_cmin.Value, 2).ToString();
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    // The value is stored in the business object's A_Cmin, separate from the Cmin
                    // property that the adhesive handler writes directly.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.A_Cmin = value;
                    Messenger.Default.Send(MasonryCMUWall.Instance._CMUWallBusinessObject, "CMUWallEdgeValidationRequested");
                }
            }

        }

        public string CminString
        {
            get { return _cminString; }
            set
            {
                if (value != _cminString)
                {
                    _cminString = value;
                }
                RaisePropertyChanged("CminString");
            }
        }

        public string CminUnit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_cminUnit))
                {
                    return _cminUnit;
                }
                return "inch";
            }
            set
            {
                if (value != _cminUnit)
                {
                    _cminUnit = value;
                }
                RaisePropertyChanged("CminUnit");
            }
        }
        /// <summary>
        /// Spacing, handled exactly like Cmin: null keeps the old string, and each Masonry set
        /// stores A_Smin and requests edge validation.
        /// </summary>
        public double? Smin
        {
            get { return _smin; }
            set
            {
                if (value != _smin)
                {
                    _smin = value;
                }
                RaisePropertyChanged("Smin");
                if (_smin.HasValue)
                {
                    SminString = Math.Round(_smin.Value, 2).ToString();
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.A_Smin = value;
                    Messenger.Default.Send(MasonryCMUWall.Instance._CMUWallBusinessObject, "CMUWallEdgeValidationRequested");
                }
            }

        }

        public string SminString
        {
            get { return _sminString; }
            set
            {
                if (value != _sminString)
                {
                    _sminString = value;
                }
                RaisePropertyChanged("SminString");
            }
        }

        public string SminUnit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_sminUnit))
                {
                    return _sminUnit;
                }
                return "inch";
            }
            set
            {
                if (value != _sminUnit)
                {
                    _sminUnit = value;
                }
                RaisePropertyChanged("SminUnit");
            }
        }

        private bool _embedementSelectionType;
        /// <summary>
        /// Flag bound to the embedment selection mode; it is stored and notified with no equality
        /// check and no side effects.
        /// </summary>
        public bool EmbedementSelectiontype
        {
            get
            {
                return _embedementSelectionType;
            }
            set
            {
                _embedementSelectionType = value;
                RaisePropertyChanged("EmbedementSelectiontype");
            }
        }

        bool _isEmbedementSelectiontypeEnabled;

        public bool IsEmbedementSelectiontypeEnabled
        {
            get
            {
                return _isEmbedementSelectiontypeEnabled;
            }
            set
            {
                _isEmbedementSelectiontypeEnabled = value;
                RaisePropertyChanged("IsEmbedementSelectiontypeEnabled");
            }

        }
        /// <summary>
        /// Handlers are registered before the flags are initialised, so those two sets notify no
        /// subscribers unless some handler attaches during registration.
        /// </summary>
        public userControlHnomViewModel(IApplicationLogger logger) : base(logger)
        {
            RegisterMessengers();
            IsEmbedementSelectiontypeEnabled = false;
            EmbedementSelectiontype = false;
        }

        #region Property

        private bool _isEnableHnoms;

        /// <summary>
        /// Enables the depth picker; the handlers turn it on when a non-empty table arrives and off
        /// when the table is empty.
        /// </summary>
        public bool IsEnableHnoms
        {
            get { return _isEnableHnoms; }
            set
            {
                if (value != _isEnableHnoms)
                {
                    _isEnableHnoms = value;
                }
                RaisePropertyChanged("IsEnableHnoms");
            }
        }

        #endregion
        /// <summary>
        /// Wires the five incoming message channels; each token is cleared before this instance
        /// registers its handler so the channel is bound to this view model's method.
        /// </summary>
        private void RegisterMessengers()
        {
            //It will Receive only Mechanical Anchors Data
            Messenger.Default.Unregister("AnchorSizeAdditionalPropertiesForMechanicalAnchors");
            Messenger.Default.Register<ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>>("AnchorSizeAdditionalPropertiesForMechanicalAnchors", OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceived);

            //It will Receive only Adhesive Anchors Data
            Messenger.Default.Unregister("InsertSizeAdditionalPropertiesForAdhesiveAnchors");
            Messenger.Default.Register<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>("InsertSizeAdditionalPropertiesForAdhesiveAnchors", OnInsertSizeAdditionalPropertiesForAdhesiveAnchorsReceived);

            //it will recive Cmin and Smin data for Mechanical anchors
            Messenger.Default.Unregister("calculatedCminSmin");
            Messenger.Default.Register<BusinessObjects.Messages.CalculatedCminSmin>("calculatedCminSmin", OnCalculatedCminSminReceived);

            //by triggering this message changes for cmin this is applicable for adhesive anchors with torque
            Messenger.Default.Unregister("AdhesiveAnchorsWithTorqueChecked", "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked");
            // Registered with a second token so that only this named registration is removed and
            // replaced.
            Messenger.Default.Register<bool>("AdhesiveAnchorsWithTorqueChecked", OnChangesTriggeredForAdhesiveAnchorsWithTorqueChecked, "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked");

            //To set previous value of Hnom
            Messenger.Default.Unregister("PreviousSelectedHnomForRectangularSlabFlagReceived", "PreviousSelectedHnomForRectangularSlab");
            Messenger.Default.Register<BusinessLogic.BusinessObjects.Masonry.Hnom>("PreviousSelectedHnomForRectangularSlabFlagReceived", OnpreviousSelectedHnom, "PreviousSelectedHnomForRectangularSlab");

        }

        /// <summary>
        /// The bool payload is ignored; any message on this channel resets Cmin for group 2 anchors
        /// under Masonry. This assumes a selected anchor exists.
        /// </summary>
        private void OnChangesTriggeredForAdhesiveAnchorsWithTorqueChecked(bool changed)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId == 2)
            {
                CalculateCminForReducedTorqueAdhesiveAnchors();
            }

        }
        /// <summary>
        /// Overwrites both values from an external calculation; each setter sends its own edge
        /// validation request, so two requests go out per message.
        /// </summary>
        private void OnCalculatedCminSminReceived(BusinessObjects.Messages.CalculatedCminSmin obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
            {
                Cmin = obj.Cmin;
                Smin = obj.Smin;
            }
        }

        /// <summary>
        /// Depth remembered from a previous context; the mechanical and adhesive handlers use it
        /// once to restore a choice and then set it back to null.
        /// </summary>
        public BusinessLogic.BusinessObjects.Masonry.Hnom previousSelectedHnom { get; set; }
        private void OnpreviousSelectedHnom(BusinessLogic.BusinessObjects.Masonry.Hnom obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
            {
                previousSelectedHnom = obj;
            }
        }
        /// <summary>
        /// Handles a new mechanical table: builds the depth list, picks a depth by a priority
        /// chain, and on an empty table clears the picker. The whole flow runs only for group 1
        /// under Masonry.
        /// </summary>
        private void OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceived(ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
            {
                try
                {
                    // The table is stored before the group check, so it is kept even when the
                    // selected anchor is in another group.
                    AdditionalPropertiesOfSelectedMechanicalAnchor = obj;
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null)
                    {
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                        {
                            if (AdditionalPropertiesOfSelectedMechanicalAnchor != null && AdditionalPropertiesOfSelectedMechanicalAnchor.Count > 0)
                            {
                                IsEnableHnoms = true;
                                // One entry per distinct nominal depth, sorted ascending; e.g.
                                // rows at 2, 3.25, 2 give the list 2, 3.25 with names "2" and
                                // "3.25".
                                Hnoms = obj.Select(hnom => new BusinessLogic.BusinessObjects.Masonry.Hnom { Name = hnom.EmbedmentNominal.ToString(), Value = hnom.EmbedmentNominal }).DistinctBy(p => p.Value).OrderBy(p => p.Value).ToObservableCollection();

                                // First priority: a design restored from file without a main unit
                                // switch, or a saved design loaded in unit system 2 with a saved
                                // depth. Either case restores the depth kept on the business
                                // object copy.
                                if ((Globals.Default._isSwitchedHnomFromSavedFile && (!Globals.Default.MainUnitSwitched)) || (Globals.Default.ToCurrentDesignUnit == 2 && (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy?.SelectedHnom != null) && Globals.Default.IsSavedDesignLoad))
                                {
                                    previousSelectedHnom = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedHnom;
                                    if (previousSelectedHnom != null)
                                    {
                                        // The saved depth is matched by value or by an equal name.
                                        SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value || x.Name == previousSelectedHnom.Name);

                                        if (SelectedHnom == null)
                                        {
                                            // A saved depth missing from the table is added, then
                                            // the list is rebuilt in ascending order and the added
                                            // entry is selected, so the saved choice survives.
                                            Hnoms.Add(new BusinessLogic.BusinessObjects.Masonry.Hnom { Name = previousSelectedHnom.Name.ToString(), Value = previousSelectedHnom.Value });
                                            Hnoms = new ObservableCollection<BusinessLogic.BusinessObjects.Masonry.Hnom>(Hnoms.OrderBy(x => x.Value));
                                            SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                        }
                                    }
                                    else
                                    {
                                        SelectedHnom = Hnoms[0];
                                    }
                                }
                                else if (AdditionalPropertiesOfSelectedMechanicalAnchor[0].IsSetActiveFromAnchorTree)
                                {
                                    SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == AdditionalPropertiesOfSelectedMechanicalAnchor[0].ActiveAnchor.Embedement);
                                }
                                else
                                {
                                    if (previousSelectedHnom != null)
                                    {
                                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree == false)
                                        {
                                            // A plain value match is tried only when the anchor
                                            // was not activated from the tree; otherwise the flow
                                            // goes straight to the unit-converted match.
                                            SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                        }
                                        if (SelectedHnom == null)
                                        {
                                            var dynamicUnitsConversions = new DynamicUnitsConversions();
                                            double previousValueTemp = 0;
                                            if (Globals.Default.MainUnitSwitched)
                                            {
                                                // After a main unit switch, a previous value equal
                                                // to the stored top value is taken as already
                                                // converted; otherwise it is converted to the
                                                // current length unit.
                                                previousValueTemp = (MasonryCMUWall.Instance._CMUWallBusinessObject._previousSelectedHnomTop?.Value == previousSelectedHnom.Value) ? previousSelectedHnom.Value : Convert.ToDouble(dynamicUnitsConversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                                // The top record now refers to the same object as
                                                // previousSelectedHnom, so writing its Value also
                                                // changes previousSelectedHnom.Value to the
                                                // converted figure.
                                                MasonryCMUWall.Instance._CMUWallBusinessObject._previousSelectedHnomTop = previousSelectedHnom;
                                                MasonryCMUWall.Instance._CMUWallBusinessObject._previousSelectedHnomTop.Value = previousValueTemp;
                                            }
                                            else
                                            {
                                                previousValueTemp = Convert.ToDouble(dynamicUnitsConversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                            }
                                            SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                            if (SelectedHnom == null)
                                            {

                                                // With the gallery unit switch flag the converted
                                                // depth is matched by value or name and added to the
                                                // list if absent. Without it the first depth is
                                                // used.
                                                if (Globals.Default.UnitSwitchForAnchorGallery)
                                                {
                                                    SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp || x.Name == previousValueTemp.ToString());

                                                    if (SelectedHnom == null)
                                                    {
                                                        Hnoms.Add(new BusinessLogic.BusinessObjects.Masonry.Hnom { Name = previousValueTemp.ToString(), Value = previousValueTemp });
                                                        Hnoms = new ObservableCollection<BusinessLogic.BusinessObjects.Masonry.Hnom>(Hnoms.OrderBy(x => x.Value));
                                                        SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                                    }

                                                    if (SelectedHnom == null)
                                                    {
                                                        SelectedHnom = Hnoms[0];
                                                    }
                                                }
                                                else
                                                {
                                                    SelectedHnom = Hnoms[0];
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        SelectedHnom = Hnoms[0];
                                    }

                                }

                                // The remembered depth is used for this delivery only.
                                previousSelectedHnom = null;
                            }
                            else
                            {
                                // An empty or null table empties the picker and clears both
                                // minimum distances; the null selection does no calculation.
                                Hnoms = null;
                                IsEnableHnoms = false;
                                SelectedHnom = null;
                                Cmin = null;
                                Smin = null;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorAsync("Error in OnAnchorSizeAdditionalPropertiesForMechanicalAnchorsReceived. ", e);
                }
                finally
                {
                    // Runs even after an exception: every row's anchor-tree activation is reset,
                    // so that activation is applied to a single delivery only.
                    if (AdditionalPropertiesOfSelectedMechanicalAnchor != null)
                    {
                        var list = AdditionalPropertiesOfSelectedMechanicalAnchor.ToList();
                        list.ForEach(x =>
                        {
                            x.ActiveAnchor = null;
                            x.IsSetActiveFromAnchorTree = false;
                        });
                    }
                }
            }


        }
        /// <summary>
        /// Handles a new adhesive table for group 2 under Masonry: builds candidate depths from the
        /// first row's Hef range and picks one. It then derives Hmin, Cmin and Smin and broadcasts
        /// them.
        /// </summary>
        private void OnInsertSizeAdditionalPropertiesForAdhesiveAnchorsReceived(ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
            {
                // Stored even when the selected anchor is absent or belongs to another group.
                AdditionalPropertiesOfSelectedAdhesiveAnchor = obj;
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                    {
                        if (AdditionalPropertiesOfSelectedAdhesiveAnchor != null && AdditionalPropertiesOfSelectedAdhesiveAnchor.Count > 0)
                        {
                            IsEnableHnoms = true;
                            var additionalProp = AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
                            // The candidate list comes from the first row's HefMin and HefMax,
                            // with 10 passed as the third argument; later rows do not affect the
                            // list.
                            var hefs = Utilities.GetMasonryRangeOfValues(additionalProp.HefMin, additionalProp.HefMax, 10);

                            Hnoms = hefs.Select(r =>
                            {
                                var hnomItem = new BusinessLogic.BusinessObjects.Masonry.Hnom();
                                var value = r;
                                hnomItem.Name = value.ToString();
                                hnomItem.Value = r;
                                return hnomItem;
                            }).ToObservableCollection();
                            // A pending request for a new depth wins over any restore: the first
                            // candidate is taken and the request flag is consumed.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectNewHnom)
                            {
                                SelectedHnom = Hnoms[0];
                                Hef = Hnoms[0].Value;
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectNewHnom = false;
                            }
                            else if ((Globals.Default._isSwitchedHnomFromSavedFile && !Globals.Default.MainUnitSwitched) || (Globals.Default.ToCurrentDesignUnit == 2 && (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy?.SelectedHnom != null) && Globals.Default.IsSavedDesignLoad))
                            {

                                // Same restore rules as the mechanical handler; a saved depth
                                // missing from the generated range is inserted in sorted position.
                                previousSelectedHnom = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedHnom;
                                if (previousSelectedHnom != null)
                                {
                                    SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value || x.Name == previousSelectedHnom.Name);

                                    if (SelectedHnom == null)
                                    {
                                        Hnoms.Add(new BusinessLogic.BusinessObjects.Masonry.Hnom { Name = previousSelectedHnom.Name.ToString(), Value = previousSelectedHnom.Value });
                                        Hnoms = new ObservableCollection<BusinessLogic.BusinessObjects.Masonry.Hnom>(Hnoms.OrderBy(x => x.Value));
                                        SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                    }
                                }
                                else
                                {
                                    SelectedHnom = Hnoms[0];
                                    Hef = Hnoms[0].Value;
                                }
                            }
                            else
                            {
                                if (previousSelectedHnom != null)
                                {
                                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.IsSetActiveFromAnchorTree == false)
                                    {
                                        SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousSelectedHnom.Value);
                                    }
                                    if (SelectedHnom == null)
                                    {
                                        var dynamicUnitsConversions = new DynamicUnitsConversions();
                                        double previousValueTemp = 0;
                                        if (Globals.Default.MainUnitSwitched)
                                        {
                                            // After a main unit switch, a value that already
                                            // equals the stored top value is kept as is; otherwise
                                            // it is converted. The top record then shares this
                                            // object and receives the converted value.
                                            previousValueTemp = (MasonryCMUWall.Instance._CMUWallBusinessObject._previousSelectedHnomTop?.Value == previousSelectedHnom.Value) ? previousSelectedHnom.Value : Convert.ToDouble(dynamicUnitsConversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                            MasonryCMUWall.Instance._CMUWallBusinessObject._previousSelectedHnomTop = previousSelectedHnom;
                                            MasonryCMUWall.Instance._CMUWallBusinessObject._previousSelectedHnomTop.Value = previousValueTemp;
                                        }
                                        else
                                        {
                                            previousValueTemp = Convert.ToDouble(dynamicUnitsConversions.Conversion3D(previousSelectedHnom.Value.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                        }
                                        SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                        if (SelectedHnom == null)
                                        {

                                            if (Globals.Default.UnitSwitchForAnchorGallery)
                                            {
                                                SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp || x.Name == previousValueTemp.ToString());

                                                if (SelectedHnom == null)
                                                {
                                                    Hnoms.Add(new BusinessLogic.BusinessObjects.Masonry.Hnom { Name = previousValueTemp.ToString(), Value = previousValueTemp });
                                                    Hnoms = new ObservableCollection<BusinessLogic.BusinessObjects.Masonry.Hnom>(Hnoms.OrderBy(x => x.Value));
                                                    SelectedHnom = Hnoms.FirstOrDefault(x => x.Value == previousValueTemp);
                                                }

                                                if (SelectedHnom == null)
                                                {
                                                    SelectedHnom = Hnoms[0];
                                                }
                                            }
                                            else
                                            {
                                                SelectedHnom = Hnoms[0];
                                            }
                                        }
                                        // Hef follows the chosen depth, falling back to the first
                                        // candidate when every match failed.
                                        Hef = SelectedHnom != null ? SelectedHnom.Value : Hnoms[0].Value;
                                    }
                                }
                                else
                                {
                                    SelectedHnom = Hnoms[0];
                                    Hef = Hnoms[0].Value;
                                }

                            }

                            // Cleared so a later table does not reuse the same remembered depth.
                            previousSelectedHnom = null;

                            // Computed after selection, so it uses the final Hef and replaces
                            // whatever the setters wrote for Hmin.
                            Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH_Masonry(additionalProp.DrillBitID, Hef, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize.NominalDiameter);
                            // Taken from the first row regardless of moisture level, replacing any
                            // row-specific values the SelectedHnom setter may have set.
                            Cmin = additionalProp.EdgeMin;
                            Smin = additionalProp.SpacingMin;
                            DrillBitId = additionalProp.DrillBitID;

                            //while autoupdate calc Cmin and Smin used as per Embedment calculate
                            Messenger.Default.Send(new BusinessObjects.BusinessObjects.HefHminCminSmin { Hef = Hef, Cmin = Cmin ?? 0, Hmin = Hmin, Smin = Smin ?? 0, DrillBitId = additionalProp.DrillBitID }, "SelectedHefHminCminSmin");

                            // Writes the plain Cmin, Smin and DrillBitId of the business object,
                            // besides the A_Cmin and A_Smin values the setters store.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.Cmin = Cmin;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.Smin = Smin;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.DrillBitId = DrillBitId;


                        }
                        else
                        {
                            // A null or empty adhesive table clears the picker and both minimum
                            // distances.
                            Hnoms = null;
                            IsEnableHnoms = false;
                            SelectedHnom = null;
                            Cmin = null;
                            Smin = null;
                        }
                    }

                }
            }

        }
        /// <summary>
        /// Picks a depth from the current list by load state: states 2, 4, 6 and 8 prefer the entry
        /// valued exactly 2.5, and every other state, or a missing 2.5, takes the first entry.
        /// </summary>
        private void OnSelectedLoadReceived(LoadStateRectangularSlab obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
            {
                if (obj.SelectedLoadState.Value == 2 || obj.SelectedLoadState.Value == 4 || obj.SelectedLoadState.Value == 6 || obj.SelectedLoadState.Value == 8)
                {
                    SelectedHnom = Hnoms.FirstOrDefault(t => t.Value == 2.5);
                    if (SelectedHnom == null)
                    {
                        SelectedHnom = Hnoms.FirstOrDefault();
                    }
                }
                else
                {
                    SelectedHnom = Hnoms.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Returns 0 while the business object's Hef is 0. Otherwise torqued anchors add six
        /// diameters to the selected depth, e.g. 4 + 6 × 0.5 = 7, and untorqued anchors add the
        /// base cover. The first argument is not read.
        /// </summary>
        private double Calc_Hmins_CIP(BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt addProp, double diameter, bool isTorqued)
        {
            double hmin = 0.00;

            if (MasonryCMUWall.Instance._CMUWallBusinessObject.Hef != 0.00)
            {
                if (isTorqued)
                {
                    hmin = SelectedHnom.Value + (6 * diameter);
                }
                else
                {
                    hmin = SelectedHnom.Value + MasonryCMUWall.Instance._CMUWallBusinessObject.CoverBase;
                }
            }
            return hmin;
        }

        /// <summary>
        /// Selected depth plus the base cover, with no Hef check; it requires a selected depth.
        /// </summary>
        private double Calc_Hmins_CIP()
        {
            double hmin = SelectedHnom.Value + MasonryCMUWall.Instance._CMUWallBusinessObject.CoverBase;
            return hmin;
        }

        /// <summary>
        /// Loads the nominal diameter for a drill bit from the database helper; a failure is logged
        /// and 0 is returned.
        /// </summary>
        private double GetNominalDiameterForDrillBit(int drillBitId)
        {
            double nominalDiameter = 0.00;

            try
            {
                nominalDiameter = DataAccess.Helper.CommonDBHelper.LoadDrillBitNominalDiameterOnDrillBitId(drillBitId);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error While loading - GetNominalDiameterForDrillBit()", ex);
            }
            return nominalDiameter;
        }

        #region PropertyChanged Event
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        /// <summary>
        /// Resets Cmin to the first adhesive row's edge minimum; Smin is left unchanged. Nothing
        /// happens without a table.
        /// </summary>
        private void CalculateCminForReducedTorqueAdhesiveAnchors()
        {
            if (AdditionalPropertiesOfSelectedAdhesiveAnchor != null)
            {
                var result = AdditionalPropertiesOfSelectedAdhesiveAnchor[0];
                Cmin = result.EdgeMin;
            }
        }
        /// <summary>
        /// Finds the mechanical row for the selected depth and the given base thickness, then
        /// copies its effective depth, Hmin, edge and spacing minima and drill bit. Hef is set
        /// before Hmin because the Hef setter overwrites Hmin.
        /// </summary>
        private void CalculateCminAndSminForMechanicalAnchorsMasonry(double baseMaterialThickness)
        {
            try
            {
                if (AdditionalPropertiesOfSelectedMechanicalAnchor == null || SelectedHnom == null)
                {
                    return;
                }

                // Lookup order for rows at the selected depth: an exact Hmin match, then the
                // largest Hmin below the thickness, then the smallest above it. E.g. with rows at
                // Hmin 4, 6 and 8, thickness 7 gives 6 and thickness 3 gives 4.
                var result = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness == t.Hmin);

                if (result == null)
                {

                    result = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness > t.Hmin).OrderByDescending(x=>x.Hmin).FirstOrDefault();
                }
                if (result == null)
                {

                    result = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness < t.Hmin).OrderBy(x => x.Hmin).FirstOrDefault();
                }
                if(result == null)
                {
                    // Any row at that depth, reached only if the thickness comparisons all failed.
                    result  = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value);
                }

                if (result == null)
                {
                    // When a unit switch or saved-file restore may have left the depth with extra
                    // digits, the same chain is repeated on a rounded depth. Unit system 1 rounds
                    // to three decimals, others to two, e.g. 3.1749 becomes 3.175 or 3.17.
                    if (Globals.Default.MainUnitSwitched || Globals.Default._isSwitchedHnomFromSavedFile)
                    {
                        result = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)) && baseMaterialThickness == t.Hmin);
                        if (result == null)
                        {

                           result = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)) && baseMaterialThickness > t.Hmin).OrderByDescending(x => x.Hmin).FirstOrDefault();
                        }
                        if (result == null)
                        {

                            result = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)) && baseMaterialThickness < t.Hmin).OrderBy(x => x.Hmin).FirstOrDefault();
                        }
                        if (result == null)
                        {
                            result = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)));
                        }
                        if (result == null)
                        {
                            // Last resort: the row whose nominal depth is closest to the rounded
                            // value by absolute difference, across all rows.
                            result = AdditionalPropertiesOfSelectedMechanicalAnchor.OrderBy(item => Math.Abs(item.EmbedmentNominal - (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)))).FirstOrDefault();
                        }
                    }

                }

                // With no match outside a unit switch, the current values are left untouched.
                if (result == null)
                {
                    return;
                }
                Hef = result.EmbedmentEffective;
                Hmin = result.Hmin;
                Cmin = result.EdgeMinGR;
                Smin = result.SpacingMinGR;

                DrillBitId = result.DrillBitID;
                // Broadcasts the chosen row on the same token the adhesive path uses in the
                // SelectedHnom setter.
                Messenger.Default.Send(result, "SelectedHnom");
            }
            catch (Exception ex)
            {
                // Errors are logged and the values already set before the failure remain in place.
                Logger.ErrorAsync("CalculateCminAndSminForMechanicalAnchorsMasonry():", ex);
            }

        }
    }
}

/*
 * Backs a WPF filter dialog for an anchor tree. It holds chained drop-down lists (application,
 * anchor group, anchor type, two approvals, approval condition, style) plus diameter and embedment
 * ranges, and on Apply it packs every current choice into an AnchorTreeFilterMessage, sends it
 * through the messenger and closes the active window. The selection setters form a cascade:
 * choosing a group reloads anchor types and picks the first, which reloads both approval lists,
 * whose selections in turn reload the styles using the chosen approval condition. Each of the four
 * numeric setters runs a RectangularSlabValidations check, stores its messages in a per-property
 * error dictionary that serves INotifyDataErrorInfo, and forwards the result to the shared warning
 * and error display. LoadValues seeds the lists at construction and again on Reset.
 */
using BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Style = DALRONO.TORMEREX.BusinessLogic.Models.Style;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorsTree.Filters
{
    /// <summary>
    /// Implements INotifyPropertyChanged itself and INotifyDataErrorInfo so bindings can show the
    /// per-property messages collected by the numeric range setters.
    /// </summary>
    public class AnchorFiltersViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Public Variables

        /// <summary>
        /// The empty delegate means the event always has at least one handler, so
        /// RaisePropertyChanged can invoke it without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Same empty-delegate pattern as PropertyChanged, letting the range setters raise
        /// ErrorsChanged directly.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        #endregion Public Variables

        #region Private Variables

        private ObservableCollection<Usage> _applications;
        private Usage _selectedApplication;

        private ObservableCollection<AnchorGroup> _anchorGroups;
        private AnchorGroup _selectedAnchorGroup;

        private ObservableCollection<AnchorType> _anchorTypes;
        private AnchorType _selectedAnchorType;

        /// <summary>
        /// Two approval lists let the user pick a pair of approvals; both are filled by the same
        /// group and type query.
        /// </summary>
        private ObservableCollection<Approval> _approvals1;
        private ObservableCollection<Approval> _approvals2;
        private Approval _selectedApproval1;
        private Approval _selectedApproval2;

        private ObservableCollection<ApprovalCondition> _approvalConditions;
        private ApprovalCondition _selectedApprovalCondition;

        private ObservableCollection<Style> _anchorStyles;
        private Style _selectedAnchorStyle;
        /// <summary>
        /// Starts as true, and OnResetClick sets it back to true.
        /// </summary>
        private bool _isShowValidOnly = true;

        /// <summary>
        /// The four range bounds start at 0, the same value Reset writes back.
        /// </summary>
        private double _diameterMinValue = default;
        private double _diameterMaxValue = default;
        private double _embedmentMinValue = default;
        private double _embedmentMaxValue = default;

        /// <summary>
        /// Property Errors containing the list of errors in the viewmodel, typically used for validation.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Commands are created before LoadValues, whose setters trigger the full list cascade, so
        /// every list and selection has been filled by the time construction returns.
        /// </summary>
        public AnchorFiltersViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            LoadValues();

        }
        #endregion Constructor

        #region Public Properties/Variables
        public int DefaultIndex { get; set; }
    
        /// <summary>
        /// Like every other setter here, PropertyChanged is raised even when the value is
        /// unchanged.
        /// </summary>
        public bool IsShowValidOnly
        {
            get { return _isShowValidOnly; }
            set
            {
                if (value != _isShowValidOnly) _isShowValidOnly = value;
                RaisePropertyChanged(nameof(IsShowValidOnly));
            }
        }

        public ObservableCollection<Usage> Applications
        {
            get
            {
                return _applications;
            }
            set
            {
                if (value != _applications)
                {
                    _applications = value;

                }
                RaisePropertyChanged(nameof(Applications));
            }
        }


        /// <summary>
        /// Choosing an application triggers no reload; the value is only carried into the filter
        /// message on Apply.
        /// </summary>
        public Usage SelectedApplication
        {
            get
            {
                return this._selectedApplication;
            }
            set
            {
                if (value != _selectedApplication)
                {
                    _selectedApplication = value;

                }

                RaisePropertyChanged(nameof(SelectedApplication));
            }
        }

        /// <summary>
        /// Assigning a non-empty list selects its first group, which through SelectedAnchorGroup
        /// reloads anchor types, approvals and styles.
        /// </summary>
        public ObservableCollection<AnchorGroup> AnchorGroups
        {
            get
            {
                return _anchorGroups;
            }
            set
            {
                if (value != _anchorGroups)
                {
                    _anchorGroups = value;

                }
                RaisePropertyChanged(nameof(AnchorGroups));
                if (AnchorGroups != null && AnchorGroups.Count > 0)
                {

                    SelectedAnchorGroup = AnchorGroups.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Reloads anchor types even when the same group is assigned again, since the setter never
        /// returns early; a null group is queried as id 0. If the query returns a null or empty
        /// list, SelectedAnchorType is not reassigned and keeps its previous value.
        /// </summary>
        public AnchorGroup SelectedAnchorGroup
        {
            get
            {
                return this._selectedAnchorGroup;
            }
            set
            {
                if (value != _selectedAnchorGroup)
                {
                    _selectedAnchorGroup = value;


                }
                RaisePropertyChanged(nameof(SelectedAnchorGroup));

                AnchorTypes = BusinessLogic.Models.AnchorType.GetAnchorTypesOnAnchorGroupId(SelectedAnchorGroup == null ? 0 : SelectedAnchorGroup.Value);
                if (AnchorTypes != null && AnchorTypes.Count > 0)
                {
                    SelectedAnchorType = (AnchorTypes.FirstOrDefault());
                }

            }
        }

        public ObservableCollection<AnchorType> AnchorTypes
        {
            get
            {
                return _anchorTypes;
            }
            set
            {
                if (value != _anchorTypes)
                {
                    _anchorTypes = value;

                }
                RaisePropertyChanged(nameof(AnchorTypes));
            }
        }

        /// <summary>
        /// A non-null type reloads both approval lists with the same group and type ids and selects
        /// the first entry of each, or null when a list is empty. A null type clears both lists but
        /// leaves the selected approvals as they were.
        /// </summary>
        public AnchorType SelectedAnchorType
        {
            get
            {
                return this._selectedAnchorType;
            }
            set
            {
                if (value != _selectedAnchorType)
                {
                    _selectedAnchorType = value;

                }

                RaisePropertyChanged(nameof(SelectedAnchorType));
                if (value != null)
                {
                    // Setting SelectedApproval1 first runs a style lookup while SelectedApproval2
                    // still holds the earlier value; the next assignment to SelectedApproval2
                    // repeats the lookup with the new pair.
                    Approvals1 = Approval.GetApprovalsOnAnchorGroupandAnchorTypeID(SelectedAnchorGroup == null ? 0 : SelectedAnchorGroup.Value, SelectedAnchorType.Value);
                    Approvals2 = Approval.GetApprovalsOnAnchorGroupandAnchorTypeID(SelectedAnchorGroup == null ? 0 : SelectedAnchorGroup.Value, SelectedAnchorType.Value);
                    if (Approvals1 != null && Approvals1.Count > 0)
                    {
                        SelectedApproval1 = (Approvals1.FirstOrDefault());
                    }
                    else
                    {
                        SelectedApproval1 = null;
                    }

                    if (Approvals2 != null && Approvals2.Count > 0)
                    {
                        SelectedApproval2 = (Approvals2.FirstOrDefault());
                    }
                    else
                    {
                        SelectedApproval2 = null;
                    }
                }
                else
                {
                    Approvals1 = null;
                    Approvals2 = null;
                }
            }
        }

        public ObservableCollection<Approval> Approvals1
        {
            get
            {
                return _approvals1;
            }
            set
            {
                if (value != _approvals1)
                {
                    _approvals1 = value;

                }
                RaisePropertyChanged(nameof(Approvals1));
            }
        }

        public ObservableCollection<Approval> Approvals2
        {
            get
            {
                return _approvals2;
            }
            set
            {
                if (value != _approvals2)
                {
                    _approvals2 = value;

                }
                RaisePropertyChanged(nameof(Approvals2));
            }
        }

        /// <summary>
        /// When both this approval and the approval condition are set, styles are reloaded for the
        /// current group, type and approval pair, and the first style is selected; otherwise the
        /// style list is cleared.
        /// </summary>
        public Approval SelectedApproval1
        {
            get
            {
                return this._selectedApproval1;
            }
            set
            {
                if (value != _selectedApproval1)
                {
                    _selectedApproval1 = value;

                }

                RaisePropertyChanged(nameof(SelectedApproval1));

                if (SelectedApproval1 != null && SelectedApprovalCondition != null)
                {
                    // The approval ids are joined with a comma and any trailing comma is removed.
                    // If the values print as 5 and 7, the argument is "5,7"; with no second
                    // approval, "5," becomes "5".
                    AnchorStyles = Style.GetStylesOnAnchorGroupAnchorTypeAndApprovalID(SelectedAnchorGroup == null ? 0 : SelectedAnchorGroup.Value, SelectedAnchorType.Value, (SelectedApproval1.Value.ToString() + "," + (SelectedApproval2?.Value)).TrimEnd(','), SelectedApprovalCondition.Value);
                    if (AnchorStyles != null && AnchorStyles.Count > 0)
                    {
                        SelectedAnchorStyle = (AnchorStyles.FirstOrDefault());
                    }
                }
                else
                {
                    AnchorStyles = null;
                }
            }
        }

        /// <summary>
        /// Mirrors SelectedApproval1: a non-null second approval with a condition reloads styles
        /// from the same joined id string, and a null one clears the style list.
        /// </summary>
        public Approval SelectedApproval2
        {
            get
            {
                return this._selectedApproval2;
            }
            set
            {
                if (value != _selectedApproval2)
                {
                    _selectedApproval2 = value;

                }

                RaisePropertyChanged(nameof(SelectedApproval2));
                if (SelectedApproval2 != null && SelectedApprovalCondition != null)
                {
                    AnchorStyles = Style.GetStylesOnAnchorGroupAnchorTypeAndApprovalID(SelectedAnchorGroup == null ? 0 : SelectedAnchorGroup.Value, SelectedAnchorType.Value, (SelectedApproval1.Value.ToString() + "," + (SelectedApproval2?.Value)).TrimEnd(','), SelectedApprovalCondition.Value);
                    if (AnchorStyles != null && AnchorStyles.Count > 0)
                    {
                        SelectedAnchorStyle = (AnchorStyles.FirstOrDefault());
                    }
                }
                else
                {
                    AnchorStyles = null;
                }

            }
        }

        /// <summary>
        /// Filled by each LoadValues call; the chosen condition is passed into every style lookup.
        /// </summary>
        public ObservableCollection<ApprovalCondition> ApprovalConditions
        {
            get
            {
                return _approvalConditions;
            }
            set
            {
                if (value != _approvalConditions)
                {
                    _approvalConditions = value;

                }
                RaisePropertyChanged(nameof(ApprovalConditions));
            }
        }

        /// <summary>
        /// Reloads styles only when group, type, condition and both approvals are all non-null. If
        /// either approval is missing, the style list is set to null, whereas the approval setters
        /// also run a lookup with a single approval.
        /// </summary>
        public ApprovalCondition SelectedApprovalCondition
        {
            get
            {
                return this._selectedApprovalCondition;
            }
            set
            {
                if (value != _selectedApprovalCondition)
                {
                    _selectedApprovalCondition = value;
                }

                RaisePropertyChanged(nameof(SelectedApprovalCondition));

                if (SelectedApprovalCondition != null && SelectedAnchorGroup != null && SelectedAnchorType != null && SelectedApproval1 != null && SelectedApproval2 != null)
                {
                    AnchorStyles = Style.GetStylesOnAnchorGroupAnchorTypeAndApprovalID(SelectedAnchorGroup.Value, SelectedAnchorType.Value, (SelectedApproval1.Value.ToString() + "," + (SelectedApproval2?.Value)).TrimEnd(','), SelectedApprovalCondition.Value);
                    if (AnchorStyles != null && AnchorStyles.Count > 0)
                    {
                        SelectedAnchorStyle = (AnchorStyles.FirstOrDefault());
                    }
                }
                else
                {
                    AnchorStyles = null;
                }
            }
        }

        public ObservableCollection<Style> AnchorStyles
        {
            get
            {
                return _anchorStyles;
            }
            set
            {
                if (value != _anchorStyles)
                {
                    _anchorStyles = value;

                }
                RaisePropertyChanged(nameof(AnchorStyles));
            }
        }

        /// <summary>
        /// Plain selection; changing the style triggers no further lookups.
        /// </summary>
        public Style SelectedAnchorStyle
        {
            get
            {
                return this._selectedAnchorStyle;
            }
            set
            {
                if (value != _selectedAnchorStyle)
                {
                    _selectedAnchorStyle = value;

                }

                RaisePropertyChanged(nameof(SelectedAnchorStyle));
            }
        }

        /// <summary>
        /// Each of the four range setters follows the same order: store the value, notify, validate
        /// the new value, and replace the error list for this property. It then raises
        /// ErrorsChanged so bound controls query GetErrors again, and passes the result's key,
        /// parameters and value to Utilities.SendWarningsAndErrorMessages.
        /// </summary>
        public double DiameterMinValue
        {
            get
            {
                return this._diameterMinValue;
            }
            set
            {
                if (value != _diameterMinValue)
                {
                    _diameterMinValue = value;

                }

                RaisePropertyChanged(nameof(DiameterMinValue));
                var returnData = RectangularSlabValidations.ValidateDiameterMinValue(value);
                // The indexer overwrites any earlier list, so only the latest validation's
                // messages are kept for this property.
                _PropertyErrors[nameof(DiameterMinValue)] = returnData.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(DiameterMinValue)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(returnData.Result.Key, returnData.Result.Errorparamters, returnData.Result.Value));
            }
        }

        /// <summary>
        /// Validation here runs before PropertyChanged is raised, the reverse of the other three
        /// range setters.
        /// </summary>
        public double DiameterMaxValue
        {
            get
            {
                return this._diameterMaxValue;
            }
            set
            {
                if (value != _diameterMaxValue)
                {
                    _diameterMaxValue = value;

                }
                var returnData = RectangularSlabValidations.ValidateDiameterMaxValue(value);
                RaisePropertyChanged(nameof(DiameterMaxValue));
                _PropertyErrors[nameof(DiameterMaxValue)] = returnData.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(DiameterMaxValue)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(returnData.Result.Key, returnData.Result.Errorparamters, returnData.Result.Value));
            }
        }

        public double EmbedmentMinValue
        {
            get
            {
                return this._embedmentMinValue;
            }
            set
            {
                if (value != _embedmentMinValue)
                {
                    _embedmentMinValue = value;

                }

                RaisePropertyChanged(nameof(EmbedmentMinValue));
                var returnData = RectangularSlabValidations.ValidateEmbedmentMinValue(value); 
                _PropertyErrors[nameof(EmbedmentMinValue)] = returnData.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EmbedmentMinValue)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(returnData.Result.Key, returnData.Result.Errorparamters, returnData.Result.Value));
            }
        }

        public double EmbedmentMaxValue
        {
            get
            {
                return this._embedmentMaxValue;
            }
            set
            {
                if (value != _embedmentMaxValue)
                {
                    _embedmentMaxValue = value;

                }
                
                RaisePropertyChanged(nameof(EmbedmentMaxValue));
                var returnData = RectangularSlabValidations.ValidateEmbedmentMaxValue(value);
                _PropertyErrors[nameof(EmbedmentMaxValue)] = returnData.Result.ErrorMessages;
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EmbedmentMaxValue)));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(returnData.Result.Key, returnData.Result.Errorparamters, returnData.Result.Value));
            }
        }
        #endregion Public Properties/Variables

        #region Private Methods

        /// <summary>
        /// Order matters. The approval condition is chosen first, so that when AnchorGroups later
        /// selects a group, the cascade reaches SelectedApproval1 with a condition already set and
        /// can load styles. On the first load no group is selected yet when
        /// SelectedApprovalCondition is set, so at that point the style list is set to null.
        /// </summary>
        private void LoadValues()
        {
            ApprovalConditions = ApprovalCondition.GetApprovalConditions();
            SelectedApprovalCondition = ApprovalConditions.FirstOrDefault();
            Applications = Usage.GetApplicationTypes();
            SelectedApplication = Applications.FirstOrDefault();
            AnchorGroups = AnchorGroup.GetAnchorGroups();
            // When the list is non-empty, AnchorGroups has already selected its first group, so
            // this assignment repeats the same cascade with the same group.
            SelectedAnchorGroup = AnchorGroups.FirstOrDefault();
            
        }

        #endregion Private Methods

        #region Commands

        /// <summary>
        /// Command to close button of filters
        /// </summary>

        public ICommand CloseButtonCommand { get; set; }

        /// <summary>
        /// Command to apply filters
        /// </summary> 

        public ICommand FiltersApplyCommand { get; set; }

        /// <summary>
        /// Command to reset filters 
        /// </summary>       
        public ICommand ResetCommand { get; set; }
        public ICommand DragCommand { get; set; }

        #endregion Commands
        #region Methods

        /// <summary>
        /// Initializing all button commands
        /// </summary>
        private void InitializeCommands()
        {
            // Logs the view model's full type name as structured data so entries can be told
            // apart.
            Logger.DebugAsync("Initializing commands for AnchorFilters", new Dictionary<string, object> { ["ViewModelType"] = GetType().FullName });

            // CreateCommand receives the action, an always-true can-execute check and the command
            // name.
            CloseButtonCommand = CreateCommand(
                                    () => OnCloseButtonClick(), () => true,
                                    nameof(CloseButtonCommand));
            FiltersApplyCommand = CreateCommand(
                                    () => OnApplyClick(), () => true,
                                    nameof(FiltersApplyCommand));


            ResetCommand = CreateCommand(
                                    () => OnResetClick(), () => true,
                                    nameof(ResetCommand));

            // DragCommand is built directly as a CustomCommand whose handlers take the command
            // parameter, which both of them ignore.
            DragCommand = new CustomCommand(OnDragClick, CanDrag);

            Logger.DebugAsync("Commands initialized successfully", null);
        }



        private bool CanDrag(Object obj)
        {
            return true;
        }

        /// <summary>
        /// Moves the active window with the mouse. SingleOrDefault throws if more than one window
        /// reports IsActive, and WPF's DragMove throws when the left mouse button is not pressed;
        /// both cases end in the logged catch.
        /// </summary>
        private void OnDragClick(Object obj)
        {
            try
            {
                Window Win = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (Win == null) return;
                Win.DragMove();
            }
            catch (Exception ex)
            {
                // The exception is logged and the command returns without rethrowing.
                Logger.ErrorAsync("Error while drag AnchorFilterVM", ex, null);

            }
        }
        /// <summary>
        /// Method to close view
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                // Closes whichever window is currently active rather than holding a reference to
                // its own view; with no active window, nothing happens.
                Window Win = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (Win == null) return;
                Win.Close();

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close AnchorFilterVM", ex, null);

            }
        }

        /// <summary>
        /// Method to Apply Filters
        /// </summary>
        private void OnApplyClick()
        {
            try
            {
                // Copies every selection and range bound into a new message, so receivers get a
                // snapshot that is not tied to later edits in this view model's scalar properties.
                AnchorTreeFilterMessage anchorTreeFilterMessage = new AnchorTreeFilterMessage();
                anchorTreeFilterMessage.IsShowValidOnly = this.IsShowValidOnly;
                anchorTreeFilterMessage.SelectedApplication = this.SelectedApplication;
                anchorTreeFilterMessage.SelectedAnchorGroup = this.SelectedAnchorGroup;
                anchorTreeFilterMessage.SelectedAnchorType = this.SelectedAnchorType;
                anchorTreeFilterMessage.SelectedApproval1 = this.SelectedApproval1;
                anchorTreeFilterMessage.SelectedApproval2 = this.SelectedApproval2;
                anchorTreeFilterMessage.SelectedApprovalCondition = this.SelectedApprovalCondition;
                anchorTreeFilterMessage.SelectedAnchorStyle = this.SelectedAnchorStyle;
                anchorTreeFilterMessage.DiameterMinValue = this.DiameterMinValue;
                anchorTreeFilterMessage.DiameterMaxValue = this.DiameterMaxValue;
                anchorTreeFilterMessage.EmbedmentMinValue = this.EmbedmentMinValue;
                anchorTreeFilterMessage.EmbedmentMaxValue = this.EmbedmentMaxValue;

                // Sent through the default messenger; the dialog closes after the send call
                // returns.
                Messenger.Default.Send<AnchorTreeFilterMessage>(anchorTreeFilterMessage);

                OnCloseButtonClick();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while apply AnchorFilterVM", ex, null);

            }

        }

        /// <summary>
        /// Restores the default flag, refills all lists through LoadValues with first entries
        /// selected, and zeroes the four range bounds. Each zeroed bound reruns its validation and
        /// sends its messages.
        /// </summary>
        private void OnResetClick()
        {
            try
            {
                IsShowValidOnly = true;
                LoadValues();
                DiameterMinValue = 0;
                DiameterMaxValue = 0;
                EmbedmentMinValue = 0;
                EmbedmentMaxValue = 0;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while reset AnchorFiler", ex, null);

            }
        }
        /// <summary>
        /// Raises PropertyChanged for the given property name
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Invokes this class's own PropertyChanged event, which always has the empty default
            // handler.
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Returns the list stored by the last validation of that property, or null for any name
        /// that has never been validated.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }

        /// <summary>
        /// Collects all errors in the viewmodel to determine if an error exists
        /// </summary>
        /// <returns>true if an error is present</returns>
        private bool ErrorsPresent()
        {
            // Looks for any stored list that holds at least one message; null and empty lists
            // count as no error.
            bool errorsPresent = false;
            foreach (List<string> value in _PropertyErrors.Values)
            {
                if (value != null && value.Count > 0)
                {
                    errorsPresent = true;
                    break;
                }
            }

            return errorsPresent;
        }

        /// <summary>
        /// Determines if errors are present in the _PropertyErrors list
        /// </summary>
        /// <returns>true if the _PropertyErrors list contains errors</returns>
        private bool PropertyErrorsPresent()
        {
            // Any non-null list counts here, whatever its length, so a property whose last
            // validation produced an empty list also makes this return true.
            bool errorPresent = false;
            foreach (string key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    errorPresent = true;
                    break;
                }
            }

            return errorPresent;
        }

        /// <summary>
        /// The value comes from PropertyErrorsPresent, so it becomes true once any range property
        /// has been validated with a non-null message list.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                ErrorsPresent();
                return PropertyErrorsPresent();
            }
        }
        #endregion Methods
    }

}

/*
 * Holds the state that the masonry load wizard popup binds to: the load combination being edited,
 * its wizard data, the three lists of combinations, the component-load rows, the overstrength and
 * live/snow factors, the button and grid flags and the selected tab. Every property setter stores
 * its value and then raises a change notification by name. The three factor setters also run a
 * validator, and SetErrors files its messages per property in _PropertyErrors and raises
 * ErrorsChanged. The constructor calls InitializeCommands and then seeds CLOmega from the selected
 * design method, so validation runs once at construction. CreateComponentLoads rebuilds the six
 * component rows and, when wizard data is present, hands that same collection to it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Office.Interop.Excel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.Logging.Interfaces;
using ICommand = System.Windows.Input.ICommand;
using DesignMethod = DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod;
using SevenZip;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    public partial class PopupLoadWizardMasonaryViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Variables

        /// <summary>
        /// The load combination (design code) the wizard was opened for; the view sets it right after
        /// the view model is built.
        /// </summary>
        public LoadCombination _selectedLoadCombination;

        private LoadCombination _loadcombination;
        /// <summary>
        /// Held by reference. CreateComponentLoads stores the very collection the grid edits on
        /// this object, so a change made in the grid is already a change to the stored wizard data,
        /// with no copy step.
        /// </summary>
        private LoadWizardCollection _loadwizardDataCollection;
        private ObservableCollection<LoadWizardComponentLoadsModel> _loadWizardComponentLoads;
        private ObservableCollection<LoadWizardModel> _loadWizardLoadCombinations;
        private ObservableCollection<LoadWizardModel> _userLoadWizardLoadCombinations;
        private ObservableCollection<LoadWizardModel> _customLoadWizardLoadCombinations;
        private double _cLOmega;
        private double _cLf1;
        private double _cLf2;
        /// <summary>
        /// The three button flags start enabled through these initializers, so each button is
        /// usable until some code sets its property to false.
        /// </summary>
        private bool _isComponentLoadsButtonEnable = true;
        private bool _isApplyButtonEnable = true;
        private bool _isCalculateButtonEnable = true;
        // A flag rather than a Visibility, so that the view model loads without the WPF assemblies.
        private bool _isComponentLoadsGridVisible;
        /// <summary>
        /// Starts at 0 because no initializer or constructor line sets it.
        /// </summary>
        private int _tabControlIndex;
        private string _statusMessage;
        // Path of the last written user-defined loads file.
        private string xml;

        /// <summary>
        /// The class lists INotifyPropertyChanged again, so the interface's event maps to this new
        /// event rather than to the hidden base member, and bindings that subscribe through the
        /// interface attach here. The empty delegate means the event always has at least one
        /// handler, so invoking it needs no null check.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// One error list per property name. The indexer assignment in SetErrors adds or replaces
        /// an entry, so a property never holds more than the list from its latest validation.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Field initializers run before this body, so _PropertyErrors already exists when the
        /// CLOmega assignment below reaches SetErrors.
        /// </summary>
        public PopupLoadWizardMasonaryViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            // The overstrength factor starts where LoadValues starts new wizard data: 1.3 for ASD and
            // force-level design, 2.5 otherwise, so the combination texts built first show it.
            CLOmega = Globals.Default.SelectedDesignMethod?.Value == (int)DesignMethod.ASD ||
                Globals.Default.SelectedDesignMethod?.Value == (int)DesignMethod.ForceLevelDesign ? 1.3 : 2.5;
        }

        #endregion Constructor

        #region ICommands

        public ICommand LoadedCommand { get; set; }
        public ICommand DragCommand { get; set; }
        public ICommand UpdateButtonCommand { get; set; }
        public ICommand CancelButtonCommand { get; set; }
        public ICommand ComponentLoadsButtonCommand { get; set; }
        public ICommand ApplyButtonCommand { get; set; }
        public ICommand ApplyCustomcombinationsCommand { get; set; }
        public ICommand ApplyCtxCommand { get; set; }
        public ICommand DeleteCtxMenuCommand { get; set; }
        public ICommand DeleteCustomCommand { get; set; }
        public ICommand ImportButtonClick { get; set; }
        public ICommand AddUserCombinationCommand { get; set; }
        public ICommand AddCustomCombinationCommand { get; set; }
        public ICommand ImportCommand { get; set; }
        public ICommand EnterComponents { get; set; }
        public ICommand CalculateCommand { get; set; }
        public ICommand TabHeaderClickedCommand { get; set; }
        public ICommand CCTabHeaderClickedCommand { get; set; }
        public ICommand LoadComponentEdiCommand { get; set; }

        #endregion ICommands

        #region Properties

        /// <summary>
        /// Unlike the public _selectedLoadCombination field, this property raises a change
        /// notification on every set, even when the same instance is assigned again.
        /// </summary>
        public LoadCombination Loadcombination
        {
            get { return _loadcombination; }
            set { _loadcombination = value; RaisePropertyChanged(nameof(Loadcombination)); }
        }

        /// <summary>
        /// The wizard data of the selected combination: the grids' collections and the factors, as
        /// stored per combination on the business object.
        /// </summary>
        public LoadWizardCollection LoadwizardDataCollection
        {
            get { return _loadwizardDataCollection; }
            set { _loadwizardDataCollection = value; RaisePropertyChanged(nameof(LoadwizardDataCollection)); }
        }

        /// <summary>
        /// Replaced as a whole by CreateComponentLoads. Rows added or removed inside the collection
        /// are reported by ObservableCollection itself, not by this setter.
        /// </summary>
        public ObservableCollection<LoadWizardComponentLoadsModel> LoadWizardComponentLoads
        {
            get { return _loadWizardComponentLoads; }
            set { _loadWizardComponentLoads = value; RaisePropertyChanged(nameof(LoadWizardComponentLoads)); }
        }

        /// <summary>
        /// Each of the three combination lists is swapped as a whole through its setter. The
        /// notification tells bindings to re-read the new instance, and the view then follows that
        /// collection's own change events.
        /// </summary>
        public ObservableCollection<LoadWizardModel> LoadWizardLoadCombinations
        {
            get { return _loadWizardLoadCombinations; }
            set { _loadWizardLoadCombinations = value; RaisePropertyChanged(nameof(LoadWizardLoadCombinations)); }
        }

        public ObservableCollection<LoadWizardModel> UserLoadWizardLoadCombinations
        {
            get { return _userLoadWizardLoadCombinations; }
            set { _userLoadWizardLoadCombinations = value; RaisePropertyChanged(nameof(UserLoadWizardLoadCombinations)); }
        }

        public ObservableCollection<LoadWizardModel> CustomLoadWizardLoadCombinations
        {
            get { return _customLoadWizardLoadCombinations; }
            set { _customLoadWizardLoadCombinations = value; RaisePropertyChanged(nameof(CustomLoadWizardLoadCombinations)); }
        }

        /// <summary>
        /// The overstrength factor of the seismic combinations (1 to 3).
        /// </summary>
        public double CLOmega
        {
            get { return _cLOmega; }
            set
            {
                // The value is stored before it is validated, so a value the validator rejects is
                // kept and shown with its error, not refused.
                _cLOmega = value;
                // The error list is replaced each time, so messages from an earlier value do not
                // pile up on top of those for the new one.
                SetErrors(nameof(CLOmega), RectangularSlabValidations.ValidateLoadWizardOmega(value).Result.ErrorMessages);
                RaisePropertyChanged(nameof(CLOmega));
            }
        }

        /// <summary>
        /// The live load factor f1 (0 to 1).
        /// </summary>
        public double CLf1
        {
            get { return _cLf1; }
            set
            {
                // _cLf1 starts at 0 because the constructor sets only CLOmega, so no error is
                // recorded for CLf1 until this setter first runs. The same holds for CLf2.
                _cLf1 = value;
                SetErrors(nameof(CLf1), RectangularSlabValidations.ValidateLoadWizardCLf1(value).Result.ErrorMessages);
                RaisePropertyChanged(nameof(CLf1));
            }
        }

        /// <summary>
        /// The snow load factor f2 (0 to 1).
        /// </summary>
        public double CLf2
        {
            get { return _cLf2; }
            set
            {
                _cLf2 = value;
                SetErrors(nameof(CLf2), RectangularSlabValidations.ValidateLoadWizardCLf2(value).Result.ErrorMessages);
                RaisePropertyChanged(nameof(CLf2));
            }
        }

        public bool IsComponentLoadsButtonEnable
        {
            get { return _isComponentLoadsButtonEnable; }
            set { _isComponentLoadsButtonEnable = value; RaisePropertyChanged(nameof(IsComponentLoadsButtonEnable)); }
        }

        public bool IsApplyButtonEnable
        {
            get { return _isApplyButtonEnable; }
            set { _isApplyButtonEnable = value; RaisePropertyChanged(nameof(IsApplyButtonEnable)); }
        }

        public bool IsCalculateButtonEnable
        {
            get { return _isCalculateButtonEnable; }
            set { _isCalculateButtonEnable = value; RaisePropertyChanged(nameof(IsCalculateButtonEnable)); }
        }

        public Visibility ComponentLoadsGridVisibility
        {
            // Only the flag is stored. Example: setting Visibility.Hidden stores false and reads
            // back as Collapsed.
            get { return _isComponentLoadsGridVisible ? Visibility.Visible : Visibility.Collapsed; }
            // Any value other than Visible, including Hidden, is treated as not visible.
            set { _isComponentLoadsGridVisible = value == Visibility.Visible; RaisePropertyChanged(nameof(ComponentLoadsGridVisibility)); }
        }

        /// <summary>
        /// No range is checked, so any int is stored and passed on to the binding as it is.
        /// </summary>
        public int TabControlIndex
        {
            get { return _tabControlIndex; }
            set { _tabControlIndex = value; RaisePropertyChanged(nameof(TabControlIndex)); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Starts the component loads over: one empty row per component, in the order Nuz, Vux, Vuy,
        /// Muz, Mux, Muy.
        /// </summary>
        private void CreateComponentLoads()
        {
            // Assigning through the property raises its notification, so a grid bound to
            // LoadWizardComponentLoads switches to the fresh rows. Earlier row objects are
            // dropped, not cleared in place.
            LoadWizardComponentLoads = new ObservableCollection<LoadWizardComponentLoadsModel>
            {
                CreateLoadComponent("Nuz"), CreateLoadComponent("Vux"), CreateLoadComponent("Vuy"),
                CreateLoadComponent("Muz"), CreateLoadComponent("Mux"), CreateLoadComponent("Muy")
            };
            // When no wizard data is loaded yet, the new rows live only on this view model.
            // Assigning LoadwizardDataCollection later only stores it and does not copy these rows
            // across.
            if (LoadwizardDataCollection != null)
            {
                // Both references point at the same collection, so edits in the grid reach the
                // wizard data without a copy.
                LoadwizardDataCollection.LoadWizardComponentLoadsCollection = LoadWizardComponentLoads;
            }
        }

        /// <summary>
        /// Called from the factor setters after each assignment, so the recorded errors always
        /// match the current value.
        /// </summary>
        private void SetErrors(string propertyName, List<string> errors)
        {
            _PropertyErrors[propertyName] = errors;
            // Raised on every call, even when the new list matches the old one. The
            // null-conditional call skips it when nothing has subscribed.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        #endregion Methods
    }
}

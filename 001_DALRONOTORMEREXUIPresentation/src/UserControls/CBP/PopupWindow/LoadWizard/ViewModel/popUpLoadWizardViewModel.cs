using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Utility;
using ICommand = System.Windows.Input.ICommand;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel
{
    using RectangularSlab = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// View model of the rectangular slab load wizard. It keeps the wizard data of the load
    /// combination it was opened for (component loads, user-defined and custom combinations, the
    /// overstrength factor) on the rectangular slab singleton, so reopening the wizard for the same
    /// combination shows the same rows.
    /// </summary>
    public class popUpLoadWizardViewModel : LoggingViewModelBase
    {
        /// <summary>
        /// The load combination (design code) the wizard was opened for; the view sets it right after
        /// the view model is built.
        /// </summary>
        public LoadCombination _selectedLoadCombination;

        private LoadWizardCollection _loadwizardDataCollection;
        private ObservableCollection<LoadWizardComponentLoadsModel> _loadWizardComponentLoads;
        private ObservableCollection<LoadWizardModel> _userLoadWizardLoadCombinations;
        private ObservableCollection<LoadWizardModel> _customLoadWizardLoadCombinations;
        private double _cLOmega = 2.5;

        public popUpLoadWizardViewModel(IApplicationLogger logger) : base(logger)
        {
            CancelButtonCommand = CreateCommand(() => OnCancelButtonClick(), () => true, nameof(CancelButtonCommand));
            UpdateButtonCommand = CreateCommand(() => OnUpdateButtonClick(), () => true, nameof(UpdateButtonCommand));
            ImportCommand = CreateCommand(() => MasonryWizardOverTheseRows().OnImportClick(), () => true, nameof(ImportCommand));
            // The grid's selected row is applied; without one, the first row marked selected of the tab's list (the code
            // tab hands its name then).
            ApplyCtxCommand = new CustomCommand(obj => ApplyLoadValues(obj as LoadWizardModel ?? (obj is "LoadCombination" ? LoadwizardDataCollection.LoadWizardLoadCombinationsCollection : UserLoadWizardLoadCombinations).FirstOrDefault(i => i.IsSelected)), obj => true);
            ApplyCustomcombinationsCommand = new CustomCommand(obj => ApplyLoadValues(obj as LoadWizardModel ?? CustomLoadWizardLoadCombinations.FirstOrDefault(i => i.IsSelected)), obj => true);
            AddUserCombinationCommand = new CustomCommand(obj => OnAddUserCombinationClick(obj), obj => true);
            AddCustomCombinationCommand = new CustomCommand(obj => OnAddCustomCombinationClick(obj), obj => true);
            CalculateCommand = new CustomCommand(obj => OnCalculateClick(obj), obj => true);
        }

        public ICommand CancelButtonCommand { get; set; }
        public ICommand UpdateButtonCommand { get; set; }
        public ICommand ImportCommand { get; set; }
        public ICommand ApplyCtxCommand { get; set; }
        public ICommand ApplyCustomcombinationsCommand { get; set; }
        public ICommand AddUserCombinationCommand { get; set; }
        public ICommand AddCustomCombinationCommand { get; set; }
        public ICommand CalculateCommand { get; set; }

        public LoadWizardCollection LoadwizardDataCollection
        {
            get => _loadwizardDataCollection;
            set => SetProperty(ref _loadwizardDataCollection, value);
        }

        public ObservableCollection<LoadWizardComponentLoadsModel> LoadWizardComponentLoads
        {
            get => _loadWizardComponentLoads;
            set => SetProperty(ref _loadWizardComponentLoads, value);
        }

        public ObservableCollection<LoadWizardModel> UserLoadWizardLoadCombinations
        {
            get => _userLoadWizardLoadCombinations;
            set => SetProperty(ref _userLoadWizardLoadCombinations, value);
        }

        public ObservableCollection<LoadWizardModel> CustomLoadWizardLoadCombinations
        {
            get => _customLoadWizardLoadCombinations;
            set => SetProperty(ref _customLoadWizardLoadCombinations, value);
        }

        /// <summary>
        /// The overstrength factor of the seismic combinations; the actions panel reads it when the
        /// slab's factor is user defined.
        /// </summary>
        public double CLOmega
        {
            get => _cLOmega;
            set
            {
                SetProperty(ref _cLOmega, value);
                if (LoadwizardDataCollection != null)
                {
                    LoadwizardDataCollection.CLOmega = value;
                }
            }
        }

        /// <summary>
        /// Takes the stored wizard data of the combination (from a loaded design first, then from this
        /// session) or starts a new set: one empty row per load component, the code's combinations as
        /// the CMU wall wizard lists them, one user-defined row and one custom row "D,1".
        /// </summary>
        public void OnUserControlLoaded()
        {
            try
            {
                int combination = _selectedLoadCombination?.Value ?? 0;
                var slab = RectangularSlab.Instance;
                LoadwizardDataCollection = slab._rectangularSlabBusinessObject.ListLoadwizardDataCollectionfromBO?
                    .LastOrDefault(item => item.Id == combination)?.LoadwizardDataCollection;
                if (LoadwizardDataCollection == null)
                {
                    slab._loadWizardDataDictionary.TryGetValue(combination, out var stored);
                    LoadwizardDataCollection = stored;
                }

                if (LoadwizardDataCollection == null)
                {
                    LoadwizardDataCollection = new LoadWizardCollection
                    {
                        LoadWizardComponentLoadsCollection = new ObservableCollection<LoadWizardComponentLoadsModel>(
                            new[] { "Nuz", "Vux", "Vuy", "Muz", "Mux", "Muy" }.Select(CreateLoadComponent)),
                        LoadWizardLoadCombinationsCollection = new ObservableCollection<LoadWizardModel>(),
                        UserLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>(),
                        CustomLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>(),
                        CLOmega = CLOmega
                    };
                    slab._loadWizardDataDictionary[combination] = LoadwizardDataCollection;
                }

                LoadWizardComponentLoads = LoadwizardDataCollection.LoadWizardComponentLoadsCollection;
                UserLoadWizardLoadCombinations = LoadwizardDataCollection.UserLoadWizardLoadCombinations;
                CustomLoadWizardLoadCombinations = LoadwizardDataCollection.CustomLoadWizardLoadCombinations;
                CLOmega = LoadwizardDataCollection.CLOmega;
                if (LoadwizardDataCollection.LoadWizardLoadCombinationsCollection.Count == 0)
                {
                    var masonry = MasonryWizardOverTheseRows();
                    masonry.CreateLoadDefinitions();
                    LoadwizardDataCollection.LoadWizardLoadCombinationsCollection = masonry.LoadWizardLoadCombinations;
                }
                if (UserLoadWizardLoadCombinations.Count == 0)
                {
                    OnAddUserCombinationClick(null);
                }
                if (CustomLoadWizardLoadCombinations.Count == 0)
                {
                    OnAddCustomCombinationClick(null);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnUserControlLoaded() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Adds an editable user-defined combination; the first is labelled with the plain text, the
        /// next ones with their index, and the new row is selected in the grid.
        /// </summary>
        public void OnAddUserCombinationClick(object obj)
        {
            try
            {
                int count = UserLoadWizardLoadCombinations.Count;
                var row = new LoadWizardModel
                {
                    IsSelected = true,
                    IsReadonly = false,
                    LoadDefinition = count == 0 ? LocalizedText.UserDefinedLoad : LocalizedText.UserDefinedLoad + " " + count
                };
                UserLoadWizardLoadCombinations.Add(row);
                if (obj != null)
                {
                    SelectRow(obj, row);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnAddUserCombinationClick() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Adds a custom combination "D,1" (at most eleven), seeded with the dead load of each
        /// component.
        /// </summary>
        public void OnAddCustomCombinationClick(object obj)
        {
            try
            {
                if (CustomLoadWizardLoadCombinations.Count > 10)
                {
                    return;
                }
                double Dead(string type) => LoadWizardComponentLoads.First(t => t.Type == type).D;
                var row = new LoadWizardModel
                {
                    IsSelected = true,
                    IsReadonly = false,
                    LoadDefinition = "D,1",
                    Nuz = Dead("Nuz"),
                    Vux = Dead("Vux"),
                    Vuy = Dead("Vuy"),
                    Muz = Dead("Muz"),
                    Mux = Dead("Mux"),
                    Muy = Dead("Muy")
                };
                CustomLoadWizardLoadCombinations.Add(row);
                if (obj != null)
                {
                    SelectRow(obj, row);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnAddCustomCombinationClick() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Works the code's combinations and the custom combinations out again from the component
        /// loads (factor times component load, summed per row) and clears the utilisations shown.
        /// </summary>
        private void OnUpdateButtonClick()
        {
            Globals.Default.IsFromLoadWizard = true;
            var masonry = MasonryWizardOverTheseRows();
            masonry.CalculateLoadCombinations();
            masonry.CalculateCustomCombinations();
        }

        /// <summary>
        /// Calculate, as the CMU wall wizard's: each row of the list the button names that carries a
        /// load is put on the slab and the slab is calculated; the row shows its tension, shear and
        /// interaction utilisations in percent. The slab then gets its own loads back and their result.
        /// </summary>
        private void OnCalculateClick(object obj)
        {
            try
            {
                var rows = obj switch
                {
                    "LoadCombination" => LoadwizardDataCollection.LoadWizardLoadCombinationsCollection,
                    "UDLoadCombination" => UserLoadWizardLoadCombinations,
                    "CustomLoadCombination" => CustomLoadWizardLoadCombinations,
                    _ => new ObservableCollection<LoadWizardModel>()
                };
                var slab = RectangularSlab.Instance._rectangularSlabBusinessObject;
                var own = new LoadWizardModel { Nuz = slab.ForceZAxis, Vux = slab.ForceXAxis, Vuy = slab.ForceYAxis, Muz = slab.MomentZAxis, Mux = slab.MomentXAxis, Muy = slab.MomentYAxis };
                foreach (var lc in rows.Where(lc => lc.Nuz != 0 || lc.Vux != 0 || lc.Vuy != 0 || lc.Muz != 0 || lc.Mux != 0 || lc.Muy != 0))
                {
                    CalculateSlabWith(lc);
                    lc.N = Math.Round(slab.result.Tension.DCR * 100, 2);
                    lc.V = Math.Round(slab.result.Shear.DCR * 100, 2);
                    lc.I = Math.Round(slab.result.Interaction.Interact * 100, 2);
                }
                CalculateSlabWith(own);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnCalculateClick() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Writes the row's six loads into the slab as its actions panel does when a row is applied
        /// (the calculation held off meanwhile) and calculates the slab once.
        /// </summary>
        private static void CalculateSlabWith(LoadWizardModel loads)
        {
            var slab = RectangularSlab.Instance._rectangularSlabBusinessObject;
            slab.CanCalculate = false;
            (slab.ForceZAxis, slab.ForceXAxis, slab.ForceYAxis) = (loads.Nuz, loads.Vux, loads.Vuy);
            (slab.MomentZAxis, slab.MomentXAxis, slab.MomentYAxis) = (loads.Muz, loads.Mux, loads.Muy);
            slab.CanCalculate = true;
            RectangularSlab.Instance.CalculateRectangularSlab();
        }

        /// <summary>
        /// Keeps the wizard data of the combination on the slab (one entry per combination, saved
        /// with the design), hands the chosen row to the slab's actions panel, which writes its six
        /// loads into the slab and calculates, and closes the wizard.
        /// </summary>
        private void ApplyLoadValues(LoadWizardModel selectedLoadValues)
        {
            try
            {
                var slab = RectangularSlab.Instance._rectangularSlabBusinessObject;
                slab.ListLoadwizardDataCollectionfromBO ??= new List<LoadWizardDataCollection>();
                slab.ListLoadwizardDataCollectionfromBO.RemoveAll(x => x.Id == _selectedLoadCombination.Value);
                slab.ListLoadwizardDataCollectionfromBO.Add(new LoadWizardDataCollection { Id = _selectedLoadCombination.Value, LoadwizardDataCollection = LoadwizardDataCollection });
                slab.CLOmega = CLOmega.ToString();
                Messenger.Default.Send(selectedLoadValues);
                OnCancelButtonClick();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in ApplyLoadValues() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Closes the wizard's window.
        /// </summary>
        private void OnCancelButtonClick()
        {
            try
            {
                Globals.Default.IsLoadWizardLoaded = false;
                Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive)?.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnCancelButtonClick() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// The masonry wizard's view model over this wizard's rows and wizard data: its workbook import,
        /// its code combinations and their sums, and its custom combination sums touch only these.
        /// </summary>
        private PopupLoadWizardMasonaryViewModel MasonryWizardOverTheseRows() => new PopupLoadWizardMasonaryViewModel(Logger)
        {
            _selectedLoadCombination = _selectedLoadCombination,
            LoadwizardDataCollection = LoadwizardDataCollection,
            CLOmega = CLOmega,
            LoadWizardComponentLoads = LoadWizardComponentLoads,
            LoadWizardLoadCombinations = LoadwizardDataCollection.LoadWizardLoadCombinationsCollection,
            UserLoadWizardLoadCombinations = UserLoadWizardLoadCombinations,
            CustomLoadWizardLoadCombinations = CustomLoadWizardLoadCombinations
        };

        /// <summary>
        /// Selects the new row in the grid the view handed in and brings it into view.
        /// </summary>
        private static void SelectRow(object obj, LoadWizardModel row)
        {
            DataGrid dataGrid = (DataGrid)obj;
            dataGrid.SelectedItem = row;
            dataGrid.ScrollIntoView(row);
        }

        private static LoadWizardComponentLoadsModel CreateLoadComponent(string type)
        {
            LoadWizardComponentLoadsModel loadComponent = ServiceLocator.GetRequiredService<LoadWizardComponentLoadsModel>();
            loadComponent.Type = type;
            return loadComponent;
        }
    }
}

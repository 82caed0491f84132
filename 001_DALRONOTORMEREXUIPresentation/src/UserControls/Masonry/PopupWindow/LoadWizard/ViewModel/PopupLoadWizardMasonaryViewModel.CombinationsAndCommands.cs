/*
 * Holds the CMU wall load wizard's row handling, kept on the MasonryCMUWall singleton. It applies
 * a chosen combination and stores the wizard data per load combination in the wall's saved list.
 * It adds user and custom combination rows and focuses the first cell of the new grid row. It
 * restores or builds the wizard data for the selected combination, then clears the shown
 * utilisations. It also wires the commands and handles window dragging and the component-loads
 * grid toggle. _selectedLoadCombination must be set before LoadValues or UserDefined run, since
 * both key the stored data by its Value.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Windows;

    using BusinessLogic.Models.CBP.LoadWizard;
        
    using System.Runtime.CompilerServices;
    using DALRONO.TORMEREX.UIPresentation.Base;
    using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Linq;
    using BusinessLogic.Models;
    using TORMEREX.Services;
    using Core;
    using DALRONO.TORMEREX.Logging.Interfaces;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
    using DALRONO.TORMEREX.UIPresentation.Utility;
    using System.Threading.Tasks;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using Shared;
    using Shared.Utility;
    using DesignMethod = DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod;

    using Button = DevExpress.Xpf.Core.SimpleButton;
    using SelectionChangedEventArgs = DevExpress.Xpf.Core.SelectionChangedEventArgs;
    using DevExpress.Xpf.Editors;

    public partial class PopupLoadWizardMasonaryViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region variable declaration
        /// <summary>
        /// Applies a row. The wall's saved list is left with this combination's current wizard
        /// data, CLOmega is stored as text, the row is sent to Messenger receivers, the
        /// component-loads grid is collapsed and the window is closed.
        /// </summary>
        public void UserDefined(LoadWizardModel selectedLoadValues)
        {
            try
            {
                // The saved list is read without a null check, so it must exist before this method
                // runs; a null list throws and only the catch's log follows.
                var existingList = MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO;
                // Only the first entry with this Id is removed. The Add below keeps the list at
                // one entry per combination as long as every earlier apply went through the same
                // remove-then-add.
                if (existingList.Count > 0 && existingList.Any(e => e.Id == _selectedLoadCombination.Value))
                {
                    existingList.Remove(existingList.FirstOrDefault(x => x.Id == _selectedLoadCombination.Value));
                }
                // double.ToString() formats with the current culture, so the stored text follows
                // the user's number format.
                MasonryCMUWall.Instance._CMUWallBusinessObject.CLOmega = CLOmega.ToString();
                MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO.Add(new LoadWizardDataCollection() { Id = _selectedLoadCombination.Value, LoadwizardDataCollection = LoadwizardDataCollection });
                // Task.Factory.StartNew queues the send on the current task scheduler, so
                // receivers may run after this method has moved on to closing the window.
                Task task = Task.Factory.StartNew(() =>
                {
                    Messenger.Default.Send(selectedLoadValues);
                });
                var tasks = new Task[] { task };
                Task.WhenAll(tasks);

                // The grid is collapsed here so that its visibility is no longer Visible after the
                // apply closes the wizard.
                if (ComponentLoadsGridVisibility == Visibility.Visible)
                {
                    ComponentLoadsGridVisibility = Visibility.Collapsed;
                }
                // Log a message indicating that the user-defined load combinations were applied successfully
                Logger.InfoAsync("User-defined load combinations applied successfully", new Dictionary<string, object> { { "SelectedLoadValues", selectedLoadValues?.LoadDefinition } });
                OnCancelButtonClick();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in UserDefined() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Adds an editable, selected user-defined row. The first row gets the plain localized
        /// label and later rows get the label plus the pre-add count; with two rows already
        /// present, the new one reads "&lt;label&gt; 2". When a grid is passed, the new row's first
        /// cell takes focus.
        /// </summary>
        public void OnAddUserCombinationClick(object obj)
        {
            try
            {
                // A null parameter casts to a null grid and skips the focusing step; any other
                // non-grid object throws, and the catch logs it before a row is added.
                DataGrid dataGrid = (DataGrid)obj;
                Logger.InfoAsync("Entered OnAddUserCombinationClick method from LoadWizard to add user-defined load combinations.");

                if (UserLoadWizardLoadCombinations == null)
                {
                    UserLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>();
                }


                // The count is taken before the add, so it is the index of the new row; the label
                // and ContainerFromIndex below both rely on this.
                int count = UserLoadWizardLoadCombinations?.Count ?? 0;
                if (count == 0)
                {
                    UserLoadWizardLoadCombinations.Add(new LoadWizardModel
                    {
                        IsSelected = true,
                        IsReadonly = false,
                        LoadDefinition = LocalizedText.UserDefinedLoad,
                    });
                }
                else
                {
                    UserLoadWizardLoadCombinations.Add(new LoadWizardModel
                    {
                        IsSelected = true,
                        IsReadonly = false,
                        LoadDefinition = LocalizedText.UserDefinedLoad + " " + count.ToString(),
                    });
                }

                if (dataGrid != null)
                {
                    // UpdateLayout makes the grid generate a container for the row just added;
                    // without it ContainerFromIndex can return null for the new index.
                    dataGrid.UpdateLayout();

                    // Get the row container of the last row
                    DataGridRow rowContainer = dataGrid.ItemContainerGenerator.ContainerFromIndex(count) as DataGridRow;

                    // Get the first cell of the specified row
                    DataGridCell firstCell = GetCell(dataGrid, rowContainer, 0);

                    // No cell is found when the row container was not generated, and focusing is
                    // then skipped without an error.
                    if (firstCell != null)
                    {
                        // Focus on the first cell
                        firstCell.Focus();
                    }
                }


                Logger.InfoAsync("User-defined load combination added successfully",
                    new Dictionary<string, object> { { "NewLoadDefinition", UserLoadWizardLoadCombinations?.LastOrDefault()?.LoadDefinition } });
            }
            catch (Exception ex)
            {
                // Log error
                Logger.ErrorAsync("Error in OnAddUserCombinationClick() method from LoadWizard", ex);
            }
        }
        /// <summary>
        /// Adds a custom row "D,1" seeded with the D value of each of the six load components, then
        /// focuses its first cell as the user-row method does.
        /// </summary>
        public void OnAddCustomCombinationClick(object obj)
        {
            try
            {
                // As in the user-row method, null skips focusing and a non-grid parameter throws
                // before anything is added.
                DataGrid dataGrid = (DataGrid)obj;
                // Log entering the method
                Logger.InfoAsync("Entered OnAddCustomCombinationClick method from LoadWizard to add custom-defined load combinations.");

                if (CustomLoadWizardLoadCombinations == null)
                {
                    CustomLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>();
                }

                // The pre-add count serves both as the size limit and as the index of the new row
                // in the grid.
                int count = CustomLoadWizardLoadCombinations?.Count ?? 0;

                // Get the values from the LoadWizardComponentLoads collection
                var nuztype = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Nuz");
                var vuxtype = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vux");
                var vuytype = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vuy");
                var muztype = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muz");
                var muxtype = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Mux");
                var muytype = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muy");

                // A component type absent from the list leaves its lookup null, so reading .D
                // throws. The catch logs it and no row is added; the "Vux" and "Vuy" names must
                // therefore be present, which LoadValues ensures for renamed data.
                double nuz = nuztype.D;
                double vux = vuxtype.D;
                double vuy = vuytype.D;
                double mux = muxtype.D;
                double muy = muytype.D;
                double muz = muztype.D;

                // Check if the count is less than or equal to 10
                if (count <= 10)
                {
                    // Add a new custom-defined load combination with the fetched values
                    CustomLoadWizardLoadCombinations.Add(new LoadWizardModel
                    {
                        IsSelected = true,
                        IsReadonly = false,
                        LoadDefinition = "D,1",
                        Nuz = nuz,
                        Vux = vux,
                        Vuy = vuy,
                        Mux = mux,
                        Muy = muy,
                        Muz = muz
                    });
                }
                // A row is added only while the count is 0 to 10, so the list stops at eleven.
                // With eleven rows the focusing still runs, ContainerFromIndex(11) finds no
                // container, and nothing is focused.
                if (dataGrid != null)
                {
                    // Forces the new row's container to be generated before it is looked up, as in
                    // the user-row method.
                    dataGrid.UpdateLayout();

                    // Get the row container of the last row
                    DataGridRow rowContainer = dataGrid.ItemContainerGenerator.ContainerFromIndex(count) as DataGridRow;

                    // Get the first cell of the specified row
                    DataGridCell firstCell = GetCell(dataGrid, rowContainer, 0);

                    if (firstCell != null)
                    {
                        // Focus on the first cell
                        firstCell.Focus();
                    }
                }
                // Log the added custom-defined load combination
                Logger.InfoAsync("Custom-defined load combination added successfully",
                    new Dictionary<string, object>
                    {
                        { "NewLoadDefinition", CustomLoadWizardLoadCombinations?.LastOrDefault()?.LoadDefinition },
                        { "Nuz", nuz },
                        { "Vux", vux },
                        { "Vuy", vuy },
                        { "Mux", mux },
                        { "Muy", muy },
                        { "Muz", muz }
                    });
            }
            catch (Exception ex)
            {
                // Log any exceptions
                Logger.ErrorAsync("Error in OnAddCustomCombinationClick() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Gets the cell of one column in a generated row. It finds the row's cells presenter in
        /// the visual tree and asks it for the cell container by column index. If that cell is not
        /// generated yet, the grid scrolls the row and column into view and the lookup is retried.
        /// A null row container gives null.
        /// </summary>
        private static DataGridCell GetCell(DataGrid dataGrid, DataGridRow rowContainer, int column)
        {
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;

                // Columns scrolled out of view may have no cell container until ScrollIntoView
                // makes the grid create one; the second lookup can still return null.
                if (cell == null)
                {
                    // Bring the column into view to force it to get generated.
                    dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                    cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                }

                return cell;
            }

            return null;
        }

        /// <summary>
        /// Depth-first search below obj, not including obj itself. Each child is tested before its
        /// own children are searched, so the first match in tree order is returned, or null when
        /// the subtree has none.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject obj) where T : class
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                {
                    return child as T;
                }
                else
                {
                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }
            return null;
        }
        #endregion

        #region Extended methods

        private void LoadValues()
        {
            try
            {
                // Log the start of LoadValues method
                Logger.InfoAsync("Loading wizard values", new Dictionary<string, object>
                {
                    { "SelectedLoadCombinationValue", _selectedLoadCombination?.Value },
                    { "ExistingDataCollectionCount", MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO?.Count ?? 0 }
                });

                // Stored data is looked for only when the saved list exists. A null list goes
                // straight to building new data, and the session dictionary is not consulted.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO != null)
                {
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO.Count > 0)
                    {
                        foreach (var item in MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO)
                        {
                            // The loop does not stop at a match, so with duplicate Ids the last
                            // matching entry wins.
                            if (item.Id == _selectedLoadCombination.Value)
                            {
                                LoadwizardDataCollection = item.LoadwizardDataCollection;
                            }
                        }
                    }
                    else
                    {
                        // The session dictionary is read, and Loadcombination set, only when the
                        // saved list exists but is empty; a non-empty list without a match also
                        // leads to new data.
                        Loadcombination = _selectedLoadCombination;
                        MasonryCMUWall.Instance._loadWizardDataDictionary.TryGetValue(_selectedLoadCombination.Value,
                            out var data);
                        LoadwizardDataCollection = data;
                    }
                }

                if (LoadwizardDataCollection == null)
                {
                    // Log that a new LoadwizardDataCollection is being created
                    Logger.InfoAsync("Creating new LoadwizardDataCollection", new Dictionary<string, object>
                    {
                        { "SelectedLoadCombinationValue", _selectedLoadCombination?.Value },
                        { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value }
                    });

                    // The four Create calls run first, because the lines below copy the view
                    // model's collections they fill into the new data.
                    LoadwizardDataCollection = new LoadWizardCollection();
                    CreateComponentLoads();
                    CreateLoadDefinitions();
                    CreateUserDefinedDefinitions();
                    CreateCustomDefinedDefinitions();
                    // ASD and force level design start with an overstrength factor of 1.3; every
                    // other method starts with 2.5.
                    if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.ASD ||
                        Globals.Default.SelectedDesignMethod.Value == (int)DesignMethod.ForceLevelDesign)
                    {
                        LoadwizardDataCollection.CLOmega = 1.3;
                    }
                    else
                    {
                        LoadwizardDataCollection.CLOmega = 2.5;
                    }

                    // The stored data takes the same collection instances the grids are bound to,
                    // so later edits in the grids change the stored data directly.
                    LoadwizardDataCollection.LoadWizardComponentLoadsCollection = LoadWizardComponentLoads;
                    LoadwizardDataCollection.LoadWizardLoadCombinationsCollection = LoadWizardLoadCombinations;

                    LoadwizardDataCollection.UserLoadWizardLoadCombinations = UserLoadWizardLoadCombinations;

                    LoadwizardDataCollection.CustomLoadWizardLoadCombinations = CustomLoadWizardLoadCombinations;


                    // The new data is kept for the session only when it has component loads and
                    // code combinations. Dictionary.Add throws if the key already exists; the
                    // catch logs that, and ResetNVIValues is then skipped.
                    if (LoadwizardDataCollection.LoadWizardComponentLoadsCollection.Count > 0 &&
                        LoadwizardDataCollection.LoadWizardLoadCombinationsCollection.Count > 0)
                    {

                        MasonryCMUWall.Instance._loadWizardDataDictionary.Add(_selectedLoadCombination.Value,
                            LoadwizardDataCollection);
                    }

                }
                else
                {
                    // Log that existing LoadwizardDataCollection is being used
                    Logger.InfoAsync("Using existing LoadwizardDataCollection", new Dictionary<string, object>
                    {
                        { "ComponentLoadsCount", LoadwizardDataCollection.LoadWizardComponentLoadsCollection?.Count ?? 0 },
                        { "LoadCombinationsCount", LoadwizardDataCollection.LoadWizardLoadCombinationsCollection?.Count ?? 0 }
                    });

                    // Data whose second or third component is typed "Nux" or "Nuy" gets both
                    // renamed to "Vux" and "Vuy", the names the custom-row method looks up. The
                    // component list needs at least three entries here or indexing throws.
                    if (LoadwizardDataCollection.LoadWizardComponentLoadsCollection[1].Type == "Nux" ||
                        LoadwizardDataCollection.LoadWizardComponentLoadsCollection[2].Type == "Nuy")
                    {
                        LoadwizardDataCollection.LoadWizardComponentLoadsCollection[1].Type = "Vux";
                        LoadwizardDataCollection.LoadWizardComponentLoadsCollection[2].Type = "Vuy";
                    }

                    LoadWizardComponentLoads = LoadwizardDataCollection.LoadWizardComponentLoadsCollection;

                    // A first code row labelled as a user-defined load moves to the user list. If
                    // the user list then holds more than one row, its first row is dropped; for
                    // example [A] plus moved B becomes [A, B], then [B]. The new first code row is
                    // then selected, so at least two code rows are needed.
                    if (LoadwizardDataCollection.LoadWizardLoadCombinationsCollection[0].LoadDefinition == "User Defined Loads" || LoadwizardDataCollection.LoadWizardLoadCombinationsCollection[0].LoadDefinition == "User Defined Load")
                    {
                        LoadwizardDataCollection.UserLoadWizardLoadCombinations.Add(LoadwizardDataCollection.LoadWizardLoadCombinationsCollection[0]);
                        if (LoadwizardDataCollection.UserLoadWizardLoadCombinations.Count > 1)
                        {
                            LoadwizardDataCollection.UserLoadWizardLoadCombinations.RemoveAt(0);
                        }
                        LoadwizardDataCollection.LoadWizardLoadCombinationsCollection.RemoveAt(0);
                        LoadwizardDataCollection.LoadWizardLoadCombinationsCollection[0].IsSelected = true;
                    }
                    LoadWizardLoadCombinations = LoadwizardDataCollection.LoadWizardLoadCombinationsCollection;
                    UserLoadWizardLoadCombinations = LoadwizardDataCollection.UserLoadWizardLoadCombinations;

                    CustomLoadWizardLoadCombinations = LoadwizardDataCollection.CustomLoadWizardLoadCombinations;
                    // Stored data without custom rows gets them created again, so the custom grid
                    // opens with rows.
                    if (CustomLoadWizardLoadCombinations.Count == 0)
                    {
                        CreateCustomDefinedDefinitions();
                    }
                    // The factors come from the stored data last. Assigning CLOmega through its
                    // property after the lists lets any setter logic see the restored lists.
                    CLf1 = LoadwizardDataCollection.CLf1;
                    CLf2 = LoadwizardDataCollection.CLf2;
                    CLOmega = LoadwizardDataCollection.CLOmega;
                }

                // Runs on both the new and the restored path, so results from an earlier
                // calculation are never shown when the wizard opens.
                ResetNVIValues();
                // Log successful completion of LoadValues method
                Logger.InfoAsync("LoadValues completed successfully");
            }
            catch (Exception ex)
            {
                // Log LoadValues method
                Logger.ErrorAsync("Error in LoadValues() method from LoadWizard :", ex);
            }
        }

        /// <summary>
        /// Resolves a fresh row from the service locator and sets its label and flags. By default
        /// the row is neither selected nor editable, the state used for code combination rows.
        /// </summary>
        private LoadWizardModel CreateLoadModel(string loadDefinition, bool isSelected = false, bool isReadonly = true)
        {
            var loadModel = ServiceLocator.GetRequiredService<LoadWizardModel>();
            loadModel.LoadDefinition = loadDefinition;
            loadModel.IsSelected = isSelected;
            loadModel.IsReadonly = isReadonly;
            return loadModel;
        }

        private void ResetNVIValues()
        {
            // Log entering the ResetNVIValues method
            Logger.InfoAsync("Entered method ResetNVIValues to reset N, V, and I values.");
            // Reset N, V, I values of LoadWizardLoadCombinations
            foreach (var combination in LoadWizardLoadCombinations)
            {
                combination.N = 0;
                combination.V = 0;
                combination.I = 0;
            }

            // Reset N, V, I values of UserLoadWizardLoadCombinations
            foreach (var userCombination in UserLoadWizardLoadCombinations)
            {
                userCombination.N = 0;
                userCombination.V = 0;
                userCombination.I = 0;
            }

            foreach (var customCombination in CustomLoadWizardLoadCombinations)
            {
                customCombination.N = 0;
                customCombination.V = 0;
                customCombination.I = 0;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Initializes the command using the CustomCommand
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                // Log the start of InitializeCommands method
                Logger.DebugAsync("Initializing commands for popUpLoadWizard", new Dictionary<string, object>
                {
                    { "ViewModelType", GetType().FullName }
                });

                // Handlers without a parameter go through CreateCommand with the command's name.
                // The CustomCommand ones receive the view's command parameter, such as a grid or a
                // tab name.
                LoadedCommand = CreateCommand(() => OnUserControlLoaded(), () => true, nameof(LoadedCommand));
                DragCommand = new CustomCommand(OnDragClick, CanDrag);
                UpdateButtonCommand = new CustomCommand(obj => OnUpdateButtonClick(obj), obj => true);
                CancelButtonCommand = CreateCommand(() => OnCancelButtonClick(), () => true, nameof(CancelButtonCommand));
                ComponentLoadsButtonCommand = CreateCommand(() => OnComponentLoadsClick(), () => true, nameof(ComponentLoadsButtonCommand));
                ApplyButtonCommand = CreateCommand(() => OnApplyButtonClick(), () => true, nameof(ApplyButtonCommand));
                ApplyCustomcombinationsCommand = CreateCommand(() => OnApplyCustomCombinationsButtonClick(), () => true, nameof(ApplyCustomcombinationsCommand));
                ApplyCtxCommand = new CustomCommand(obj => OnApplyCtxMenuClick(obj), obj => true);
                DeleteCtxMenuCommand = new CustomCommand(obj => OnDeleteCtxMenuClick(obj), obj => true);
                DeleteCustomCommand = new CustomCommand(obj => OnDeleteCustomClick(obj), obj => true);
                ImportButtonClick = CreateCommand(() => OnImportButtonClick(), () => true, nameof(ImportButtonClick));
                AddUserCombinationCommand = new CustomCommand(obj => OnAddUserCombinationClick(obj), obj => true);
                AddCustomCombinationCommand = new CustomCommand(obj => OnAddCustomCombinationClick(obj), obj => true);
                ImportCommand = CreateCommand(() => OnImportClick(), () => true, nameof(ImportCommand));
                EnterComponents = CreateCommand(() => OnClickEnterComponents(), () => true, nameof(EnterComponents));
                CalculateCommand = new CustomCommand(obj => OnCalculateClick(obj), obj => true);
                // Clicking either tab header recomputes through the same handler as the update
                // button, with the header's parameter passed on.
                TabHeaderClickedCommand = new CustomCommand(obj => OnUpdateButtonClick(obj), obj => true);
                CCTabHeaderClickedCommand = new CustomCommand(obj => OnUpdateButtonClick(obj), obj => true);
                LoadComponentEdiCommand = CreateCommand(() => OnLoadComponentEditClick(), () => true, nameof(LoadComponentEdiCommand));

                // Log successful initialization of commands
                Logger.DebugAsync("Commands initialized successfully");

            }
            catch (Exception ex)
            {
                // Log InitializeCommands method
                Logger.ErrorAsync("Error in InitializeCommands() method from LoadWizard", ex);
            }
        }
               
        /// <summary>
        /// Only sets the global flag; the update handler sets the same flag before it recalculates.
        /// </summary>
        private void OnLoadComponentEditClick()
        {
            Globals.Default.IsFromLoadWizard = true;
           
        }
        /// <summary>
        /// Toggles the component-loads grid: Visible becomes Collapsed, and any other state, Hidden
        /// included, becomes Visible.
        /// </summary>
        private void OnClickEnterComponents()
        {
            try
            {
                if (ComponentLoadsGridVisibility == Visibility.Visible)
                {
                    ComponentLoadsGridVisibility = Visibility.Collapsed;
                }
                else
                {
                    ComponentLoadsGridVisibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in OnClickEnterComponents() method from LoadWizard", ex);
            }
        }
        /// <summary>
        /// Import is always allowed.
        /// </summary>
        private bool CanImport(object obj)
        {
            return true;
        }
        /// <summary>
        /// Dragging is always allowed; the drag handler itself checks for an active window.
        /// </summary>
        private bool CanDrag(object obj)
        {
            return true;
        }
        /// <summary>
        /// Moves the active window with the mouse. WPF's DragMove throws unless the left button is
        /// pressed, and the catch logs that case.
        /// </summary>
        private void OnDragClick(object obj)
        {
            try
            {
                Window window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window != null)
                {
                    window.DragMove();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while drag popupLoadWizardVM", ex);
            }
        }
        #endregion

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            set { _statusMessage = value; RaisePropertyChanged(nameof(StatusMessage)); }
        }
    }
}

/*
 * Code-behind for a WPF control that edits load inputs and load combinations for one selected
 * combination. The constructor resolves a logger and PopupLoadWizardMasonaryViewModel from
 * ServiceLocator and publishes the combination's Value in
 * Globals.Default.SelectedLoadCombinationValue. The column and template handlers read that global
 * to choose which columns appear and which template opens. Row-details handlers turn a row's
 * LoadDefinition string into one editable factor row. When the details close, they rebuild the
 * string and recompute six resultants from the component grid. Key handlers restrict typing to
 * numbers and ask the view model to append a row when the user tabs past the last cell.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.View
{
    using BusinessLogic.Models;
    using Core;
    using Logging.Interfaces;
    using Shared;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using ViewModel;
    using static DataAccess.Helper.LocalizedTexts;
    using static DALRONO.TORMEREX.Shared.Globals;
    using Style = System.Windows.Style;
    using UIPresentation = global::DALRONO.TORMEREX.UIPresentation;

    /// <summary>
    /// Interaction logic for popUpLoadWizardMasonary.xaml
    /// </summary>
    public partial class popUpLoadWizardMasonary : UserControl
    {
        #region Properties

        /// <summary>
        /// Resolved first in the constructor. Every handler below logs through it, so each one
        /// assumes construction got past the first ServiceLocator call.
        /// </summary>
        private IApplicationLogger applicationLogger;

        #endregion Properties

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="popUpLoadWizardMasonary"/> class.
        /// </summary>
        /// <param name="selectedLoadCombination">The selected load combination.</param>
        public popUpLoadWizardMasonary(LoadCombination selectedLoadCombination)
        {
            // Any failure in construction is logged and rethrown, so a half-built control is never
            // returned to the caller.
            try
            {
                // Initialize ApplicationLogger via ServiceLocator
                this.applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();


                // The view model is assigned before InitializeComponent, so bindings declared in
                // the XAML resolve against it as soon as the tree is built.
                this.DataContext = ServiceLocator.GetRequiredService<PopupLoadWizardMasonaryViewModel>();
                // The column handlers and btnTemplate_Click read this global instead of the
                // constructor argument. A null selectedLoadCombination fails here on .Value, which
                // the catch logs and rethrows.
                Globals.Default.SelectedLoadCombinationValue = selectedLoadCombination.Value;
                // After the XAML is loaded, the combination object itself is handed to the view
                // model through its _selectedLoadCombination field. The log that follows records
                // the combination's value and name.
                this.InitializeComponent();

                ((PopupLoadWizardMasonaryViewModel)this.DataContext)._selectedLoadCombination = selectedLoadCombination;



                // Simple success log
                this.applicationLogger.InfoAsync("Initializing popUpLoadWizard", new Dictionary<string, object>
                {
                    { "SelectedLoadCombinationValue", selectedLoadCombination?.Value },
                    { "LoadCombinationName",selectedLoadCombination?.Name }
                });
            }
            catch (Exception ex)
            {
                // The null-conditional call covers a failure in the very first ServiceLocator
                // call, when no logger exists yet to record the error.
                this.applicationLogger?.ErrorAsync("Failed to initialize popUpLoadWizard", ex);
                throw;
            }
        }

        #endregion Constructor & Destructor

        #region Methods

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand with no parameter, so any
        /// start-up loading runs once the control is in the visual tree rather than in the
        /// constructor.
        /// </summary>
        private void LoadwizardPopUp_Loaded(object sender, RoutedEventArgs e)
        {
            ((PopupLoadWizardMasonaryViewModel)this.DataContext).LoadedCommand.Execute(null);
        }


        /// <summary>
        /// Creates the columns for the load details grid.
        /// </summary>
        private void DataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Log 1: Entering the method to auto-generate columns
            this.applicationLogger.DebugAsync("Entered method DataGrid_AutoGeneratingColumn to auto-generate columns for load inputs.");


            // Runs once per public property of the load-input rows. It decides whether the column
            // is kept, then gives kept text columns an editing style, a header tooltip and a
            // two-way binding. Exceptions are logged rather than rethrown, so a failing column
            // keeps whatever settings were applied before the failure.
            try
            {
                // The Type column is labelled with LocalizedText.ComponentValues, is fixed at 130
                // pixels minimum width and cannot be edited. It acts as the row label.
                if (e.PropertyName == "Type")
                {
                    e.Column.Header = LocalizedText.ComponentValues;
                    e.Column.IsReadOnly = true;
                    e.Column.MinWidth = 130;
                }

                // Units is shown but cannot be edited.
                if (e.PropertyName == "Units")
                {
                    e.Column.IsReadOnly = true;
                }

                // The selected combination value chooses the visible columns. With value 7, only
                // D, LXC, C, C7, S, W, E, Type and Units survive. For example, column L is
                // cancelled here, while it survives under value 6.
                if (Globals.Default.SelectedLoadCombinationValue == 7)
                {
                    if (e.PropertyName == "D"
                    || e.PropertyName == "LXC"
                    || e.PropertyName == "C"
                    || e.PropertyName == "C7"
                    || e.PropertyName == "S"
                    || e.PropertyName == "W"
                    || e.PropertyName == "E"
                    || e.PropertyName == "Type"
                    || e.PropertyName == "Units"
                    )
                    { }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (Globals.Default.SelectedLoadCombinationValue == 6)
                {
                    // With value 6, the kept set is D, L, S, W, E, Type and Units. LXC, C and C7
                    // are therefore cancelled, as are F, T, H, Lr and R.
                    if (e.PropertyName == "D"
                    || e.PropertyName == "L"
                    || e.PropertyName == "S"
                    || e.PropertyName == "W"
                    || e.PropertyName == "E"
                    || e.PropertyName == "Type"
                    || e.PropertyName == "Units"
                    )
                    { }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // For any other value, every column is kept except LXC, C and C7.
                    if (e.PropertyName == "LXC"
                   || e.PropertyName == "C"
                   || e.PropertyName == "C7"
                   )
                    {
                        e.Cancel = true;
                    }
                }

                // A cancelled column still passes through the styling below. The work is simply
                // discarded because the grid drops the column.
                ResourceDictionary resourceDictionary = new ResourceDictionary();
                // A ToCurrentDesignUnit of 1 selects the DataGridTextBox editing style, and any
                // other value selects DataGridTextBoxMetric. Both branches load the same resource
                // URI. A column that does not generate as a DataGridTextColumn makes this cast
                // throw, and the catch only logs it.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);
                    ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBox"] as Style;

                }
                else
                {
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);
                    ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBoxMetric"] as Style;

                }

                // The editing style is chosen before this cast, so a column that is not a text
                // column has already thrown above, before the null from "as" could matter.
                var editableTextColumn = e.Column as DataGridTextColumn;

                // The header style is taken from the dictionary loaded a few lines above. Only the
                // property names listed in the switch get it, with a ToolTip setter added.
                var style = resourceDictionary["DGTooltipHeaderStyle"] as Style;

                // The names listed here each get their own localized tooltip text. For example,
                // column D shows LocalizedText.Dead and column C7 shows
                // LocalizedText.CraneBumperImpact. Type, Units and any name not listed keep their
                // default header style.
                switch(e.PropertyName)
                {
                    case "D":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Dead));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "F":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Fluid));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "T":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Thermal));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "L":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Live));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "H":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Heave));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "Lr":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.RoofLive));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "S":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Snow));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "R":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Rain));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "W":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Wind));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "E":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Earthquake));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "LXC":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.LiveExclusiveCrane));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "C":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Crane));
                        editableTextColumn.HeaderStyle = style;
                        break;
                    case "C7":
                        style.Setters.Add(new Setter(ToolTipProperty, LocalizedText.CraneBumperImpact));
                        editableTextColumn.HeaderStyle = style;
                        break;
                }

                editableTextColumn.Binding = new Binding(e.PropertyName)
                {
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
                    ConverterCulture = CultureInfo.CurrentCulture,
                };

            }
            catch (Exception ex)
            {
                // Log 6: Logging unexpected errors during auto-generation
                this.applicationLogger.ErrorAsync("Error in function DataGrid_AutoGeneratingColumn", ex);
            }
        }

        /// <summary>
        /// Calls when [auto generating column].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridAutoGeneratingColumnEventArgs"/> instance containing the event data.</param>
        private void CombinationsDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            try
            {
                // Log 1: Entering the method to auto-generate columns
                this.applicationLogger.DebugAsync("Entered method CombinationsDataGrid_AutoGeneratingColumn to auto-generate columns for load combinations.");

                // These six properties are never shown. Nux and Nuy are dropped here, while Nuz,
                // Vux, Vuy, Mux, Muy and Muz stay visible.
                if (e.PropertyName == "LoadType"
                    || e.PropertyName == "IsSelected"
                    || e.PropertyName == "IsReadonly"
                    || e.PropertyName == "LoadDefinition"
                    || e.PropertyName == "Nux"
                    || e.PropertyName == "Nuy"
                    )
                {
                    e.Cancel = true;
                }
                else
                {
                    // Loaded once per generated column. Every column that survives the filter is
                    // rebound with a culture-aware binding that sets neither Mode nor
                    // UpdateSourceTrigger, so both keep the binding defaults.
                    ResourceDictionary resourceDictionary = new ResourceDictionary();
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);

                    if (e.PropertyName == "N" || e.PropertyName == "V" || e.PropertyName == "I")
                    {
                        e.Column.IsReadOnly = true;
                        e.Column.MinWidth = 55;
                        ((DataGridTextColumn)e.Column).CellStyle = resourceDictionary["DataGridTextBoxCustom"] as Style;
                    }
                    else
                    {
                        // The same unit switch as the load-input grid: 1 picks DataGridTextBox,
                        // and anything else picks DataGridTextBoxMetric.
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                        {
                            ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBox"] as Style;

                        }
                        else
                        {
                            ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBoxMetric"] as Style;

                        }

                        // Muz, Mux and Muy take the moment header style. Every other surviving
                        // column takes the force header style.
                        if (e.PropertyName == "Muz" || e.PropertyName == "Mux" || e.PropertyName == "Muy")
                        {
                            ((DataGridTextColumn)e.Column).HeaderStyle = resourceDictionary["DGMomentUnitHeaderStyle"] as Style;
                        }
                        else
                        {
                            ((DataGridTextColumn)e.Column).HeaderStyle = resourceDictionary["DGForceUnitHeaderStyle"] as Style;
                        }
                    }

                    (e.Column as DataGridTextColumn).Binding = new Binding(e.PropertyName)
                    {
                        ConverterCulture = CultureInfo.CurrentCulture,
                    };
                }
            }
            catch (Exception ex)
            {
                // Logged only. A bad column does not stop the rest of the grid from generating.
                this.applicationLogger.ErrorAsync("Error in function CombinationsDataGrid_AutoGeneratingColumn", ex);
            }


        }

        /// <summary>
        /// Occurs when [beginning edit].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridBeginningEditEventArgs"/> instance containing the event data.</param>
        private void CombinationsDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Limits editing in the combinations grid to its first row.
            try
            {
                // Log 3: Entering the method to handle beginning edit
                this.applicationLogger.DebugAsync("Entered method CombinationsDataGrid_BeginningEdit to restrict editing of non-load definition combinations.");

                // GetIndex gives the row's position in the grid's items. Any row other than index
                // 0 has its edit cancelled before an editor opens, so only the top row is
                // editable.
                if (e.Row.GetIndex() != 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // Comment: Log the exception if the operation fails
                this.applicationLogger.ErrorAsync("Error in function CombinationsDataGrid_BeginningEdit", ex);
            }

        }

        /// <summary>
        /// Calls when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CombinationsDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Finalize the column header
            LoadCombinationDefinition.Header = LocalizedText.ResultantDefinition;
        }

        /// <summary>
        /// Calls when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UDCombinationsDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Finalize the column header
            UDLoadCombinationDefinition.Header = LocalizedText.ResultantDescription;
        }

        /// <summary>
        /// Calls when [Row Details Visibility Changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridRowDetailsEventArgs"/> instance containing the event data.</param>
        private void CustomCombinationsDataGrid_RowDetailsVisibilityChanged(object sender, DataGridRowDetailsEventArgs e)
        {
            // Both directions are handled here. Showing a row's details parses its LoadDefinition
            // into factor values for an editable one-row grid. Hiding them reads the edited
            // factors back and rebuilds LoadDefinition. They also recompute Nuz, Vux, Vuy, Mux,
            // Muy and Muz from the component rows in DGLoadComponents. Any exception is logged,
            // and the row keeps its earlier values.
            try
            {
                // Log 1: Entered method RowDetailsVisibilityChanged
                this.applicationLogger.DebugAsync("Processing row details visibility change", new Dictionary<string, object>
                {
                    { "IsVisible", e.DetailsElement.IsVisible },
                    { "CurrentItem", ((DataGrid)sender).CurrentItem?.GetType().Name }
                });
                // IsVisible separates the show case from the hide case. Collapsed and Hidden both
                // lead to the else branch.
                if (e.DetailsElement.IsVisible)
                {
                    var dg = sender as DataGrid;

                    //To get the current item i.e. row
                    var currentItem = dg.CurrentItem as LoadWizardModel;
                    // With no LoadWizardModel as the grid's current item, there is nothing to
                    // parse, so the details keep their old content.
                    if (currentItem == null)
                    {
                        // Current item is null, skipping processing
                        return;
                    }

                    // A fresh model is resolved from ServiceLocator for each opening. Its Type
                    // carries the raw definition string, and only the factors found in that string
                    // are assigned.
                    List<LoadWizardComponentLoadsModel> selectedLoadDefinitionsList = new List<LoadWizardComponentLoadsModel>();
                    LoadWizardComponentLoadsModel selectedLoadDefinitions =  ServiceLocator.GetRequiredService<LoadWizardComponentLoadsModel>();
                    selectedLoadDefinitions.Type = currentItem.LoadDefinition;

                    // The row details element is the grid of load factors
                    DataGrid dataGrid = e.DetailsElement as DataGrid;
                    // The string holds name,value pairs separated by '|'. For example,
                    // "D,1.2|L,1.6|" splits into "D,1.2", "L,1.6" and a trailing empty element.
                    // The empty element matches no case below and is skipped.
                    List<string> definition = currentItem.LoadDefinition.Split('|').ToList();
                    foreach (string element in definition)
                    {
                        var strDef = element.Split(',');
                        // Numbers are parsed with the invariant culture, which matches how the
                        // hide branch writes them. A pair with no comma would make strDef[1]
                        // throw, and the catch would log it.
                        switch (strDef[0])
                        {
                            case "D":
                                selectedLoadDefinitions.D = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "F":
                                selectedLoadDefinitions.F = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "T":
                                selectedLoadDefinitions.T = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "L":
                                selectedLoadDefinitions.L = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "H":
                                selectedLoadDefinitions.H = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "Lr":
                                selectedLoadDefinitions.Lr = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "S":
                                selectedLoadDefinitions.S = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "R":
                                selectedLoadDefinitions.R = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "W":
                                selectedLoadDefinitions.W = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "E":
                                selectedLoadDefinitions.E = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "LXC":
                                selectedLoadDefinitions.LXC = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "C":
                                selectedLoadDefinitions.C = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                            case "C7":
                                selectedLoadDefinitions.C7 = Convert.ToDouble(strDef[1], CultureInfo.InvariantCulture);
                                break;
                        }
                    }
                    // The details grid always receives a list with exactly one row, the parsed
                    // factors. The hide branch reads this list back through FirstOrDefault.
                    selectedLoadDefinitionsList.Add(selectedLoadDefinitions);

                    dataGrid.ItemsSource = selectedLoadDefinitionsList;
                }
                else
                {
                    // In the hide branch, DGLoadComponents must hold an ObservableCollection of
                    // component rows. Each resultant comes from the row whose Type names it.
                    ObservableCollection<LoadWizardComponentLoadsModel> selectedLoadDefinitionsList = DGLoadComponents.ItemsSource as ObservableCollection<LoadWizardComponentLoadsModel>;
                    // Each lookup finds the first component row with that Type. A missing row
                    // gives null, and its first use below throws. The catch then logs it, and the
                    // combination keeps its old definition and resultants.
                    var compActionLoadDef = selectedLoadDefinitionsList.FirstOrDefault(t => t.Type == "Nuz");
                    var compXLoadDef = selectedLoadDefinitionsList.FirstOrDefault(t => t.Type == "Vux");
                    var compYLoadDef = selectedLoadDefinitionsList.FirstOrDefault(t => t.Type == "Vuy");
                    var compTorLoadDef = selectedLoadDefinitionsList.FirstOrDefault(t => t.Type == "Muz");
                    var compMxLoadDef = selectedLoadDefinitionsList.FirstOrDefault(t => t.Type == "Mux");
                    var compMyLoadDef = selectedLoadDefinitionsList.FirstOrDefault(t => t.Type == "Muy");

                    // The same one-row list that the show branch assigned to the details grid.
                    // With two-way bindings, it now holds the user's edits.
                    var loadDef = (e.DetailsElement as DataGrid).ItemsSource as List<LoadWizardComponentLoadsModel>;
                    var loadDefs = loadDef.FirstOrDefault();

                    //To get the current item i.e. row
                    var viewModel = e.Row.DataContext as LoadWizardModel;

                    // Each accumulator collects factor × component over every non-zero factor. For
                    // example, D = 1.2 with a Nuz-row D of 100, plus L = 1.6 with a Nuz-row L of
                    // 50, gives nu = 120 + 80 = 200.
                    double nu = 0;

                    double vux = 0;
                    double vuy = 0;
                    double mux = 0;
                    double muy = 0;
                    double muz = 0;


                    // The definition is rebuilt in the fixed order D, F, T, L, H, Lr, S, R, W,
                    // LXC, C, C7, E. Each term ends with '|' except E.
                    StringBuilder loadDefinition = new StringBuilder();

                    // A zero factor is left out of both the string and the sums. For example,
                    // factors D = 1.2 and L = 1.6 with all others zero produce "D,1.2|L,1.6|".
                    if (loadDefs.D != 0)
                    {
                        loadDefinition.Append("D," + loadDefs.D.ToString(CultureInfo.InvariantCulture) + "|"); //Dead -- D 

                        nu = nu + loadDefs.D * compActionLoadDef.D;
                        vux = vux + loadDefs.D * compXLoadDef.D;
                        vuy = vuy + loadDefs.D * compYLoadDef.D;
                        muz = muz + loadDefs.D * compTorLoadDef.D;
                        mux = mux + loadDefs.D * compMxLoadDef.D;
                        muy = muy + loadDefs.D * compMyLoadDef.D;

                    }
                    if (loadDefs.F != 0)
                    {
                        loadDefinition.Append("F," + loadDefs.F.ToString(CultureInfo.InvariantCulture) + "|"); //Fluid -- F 
                        nu = nu + loadDefs.F * compActionLoadDef.F;
                        vux = vux + loadDefs.F * compXLoadDef.F;
                        vuy = vuy + loadDefs.F * compYLoadDef.F;
                        muz = muz + loadDefs.F * compTorLoadDef.F;
                        mux = mux + loadDefs.F * compMxLoadDef.F;
                        muy = muy + loadDefs.F * compMyLoadDef.F;
                    }
                    if (loadDefs.T != 0)
                    {
                        loadDefinition.Append("T," + loadDefs.T.ToString(CultureInfo.InvariantCulture) + "|"); //Thermal -- T 
                        nu = nu + loadDefs.T * compActionLoadDef.T;
                        vux = vux + loadDefs.T * compXLoadDef.T;
                        vuy = vuy + loadDefs.T * compYLoadDef.T;
                        muz = muz + loadDefs.T * compTorLoadDef.T;
                        mux = mux + loadDefs.T * compMxLoadDef.T;
                        muy = muy + loadDefs.T * compMyLoadDef.T;
                    }
                    if (loadDefs.L != 0)
                    {
                        loadDefinition.Append("L," + loadDefs.L.ToString(CultureInfo.InvariantCulture) + "|"); //Live Load -- L 
                        nu = nu + loadDefs.L * compActionLoadDef.L;
                        vux = vux + loadDefs.L * compXLoadDef.L;
                        vuy = vuy + loadDefs.L * compYLoadDef.L;
                        muz = muz + loadDefs.L * compTorLoadDef.L;
                        mux = mux + loadDefs.L * compMxLoadDef.L;
                        muy = muy + loadDefs.L * compMyLoadDef.L;
                    }
                    if (loadDefs.H != 0)
                    {
                        loadDefinition.Append("H," + loadDefs.H.ToString(CultureInfo.InvariantCulture) + "|"); //Heave -- H 
                        nu = nu + loadDefs.H * compActionLoadDef.H;
                        vux = vux + loadDefs.H * compXLoadDef.H;
                        vuy = vuy + loadDefs.H * compYLoadDef.H;
                        muz = muz + loadDefs.H * compTorLoadDef.H;
                        mux = mux + loadDefs.H * compMxLoadDef.H;
                        muy = muy + loadDefs.H * compMyLoadDef.H;
                    }
                    if (loadDefs.Lr != 0)
                    {
                        loadDefinition.Append("Lr," + loadDefs.Lr.ToString(CultureInfo.InvariantCulture) + "|"); //Roof Live Load -- Lr 
                        nu = nu + loadDefs.Lr * compActionLoadDef.Lr;
                        vux = vux + loadDefs.Lr * compXLoadDef.Lr;
                        vuy = vuy + loadDefs.Lr * compYLoadDef.Lr;
                        muz = muz + loadDefs.Lr * compTorLoadDef.Lr;
                        mux = mux + loadDefs.Lr * compMxLoadDef.Lr;
                        muy = muy + loadDefs.Lr * compMyLoadDef.Lr;
                    }
                    if (loadDefs.S != 0)
                    {
                        loadDefinition.Append("S," + loadDefs.S.ToString(CultureInfo.InvariantCulture) + "|"); //Snow -- S  
                        nu = nu + loadDefs.S * compActionLoadDef.S;
                        vux = vux + loadDefs.S * compXLoadDef.S;
                        vuy = vuy + loadDefs.S * compYLoadDef.S;
                        muz = muz + loadDefs.S * compTorLoadDef.S;
                        mux = mux + loadDefs.S * compMxLoadDef.S;
                        muy = muy + loadDefs.S * compMyLoadDef.S;
                    }
                    if (loadDefs.R != 0)
                    {
                        loadDefinition.Append("R," + loadDefs.R.ToString(CultureInfo.InvariantCulture) + "|"); //Rain -- R  
                        nu = nu + loadDefs.R * compActionLoadDef.R;
                        vux = vux + loadDefs.R * compXLoadDef.R;
                        vuy = vuy + loadDefs.R * compYLoadDef.R;
                        muz = muz + loadDefs.R * compTorLoadDef.R;
                        mux = mux + loadDefs.R * compMxLoadDef.R;
                        muy = muy + loadDefs.R * compMyLoadDef.R;
                    }
                    if (loadDefs.W != 0)
                    {
                        loadDefinition.Append("W," + loadDefs.W.ToString(CultureInfo.InvariantCulture) + "|"); //Wind -- W  
                        nu = nu + loadDefs.W * compActionLoadDef.W;
                        vux = vux + loadDefs.W * compXLoadDef.W;
                        vuy = vuy + loadDefs.W * compYLoadDef.W;
                        muz = muz + loadDefs.W * compTorLoadDef.W;
                        mux = mux + loadDefs.W * compMxLoadDef.W;
                        muy = muy + loadDefs.W * compMyLoadDef.W;
                    }
                    // LXC, C and C7 follow the same pattern as the terms above. Their products are
                    // added only when the factor is non-zero.
                    if (loadDefs.LXC != 0)
                    {
                        loadDefinition.Append("LXC," + loadDefs.LXC.ToString(CultureInfo.InvariantCulture) + "|");
                        nu = nu + loadDefs.LXC * compActionLoadDef.LXC;
                        vux = vux + loadDefs.LXC * compXLoadDef.LXC;
                        vuy = vuy + loadDefs.LXC * compYLoadDef.LXC;
                        muz = muz + loadDefs.LXC * compTorLoadDef.LXC;
                        mux = mux + loadDefs.LXC * compMxLoadDef.LXC;
                        muy = muy + loadDefs.LXC * compMyLoadDef.LXC;
                    }
                    if (loadDefs.C != 0)
                    {
                        loadDefinition.Append("C," + loadDefs.C.ToString(CultureInfo.InvariantCulture) + "|");
                        nu = nu + loadDefs.C * compActionLoadDef.C;
                        vux = vux + loadDefs.C * compXLoadDef.C;
                        vuy = vuy + loadDefs.C * compYLoadDef.C;
                        muz = muz + loadDefs.C * compTorLoadDef.C;
                        mux = mux + loadDefs.C * compMxLoadDef.C;
                        muy = muy + loadDefs.C * compMyLoadDef.C;
                    }
                    if (loadDefs.C7 != 0)
                    {
                        loadDefinition.Append("C7," + loadDefs.C7.ToString(CultureInfo.InvariantCulture) + "|");
                        nu = nu + loadDefs.C7 * compActionLoadDef.C7;
                        vux = vux + loadDefs.C7 * compXLoadDef.C7;
                        vuy = vuy + loadDefs.C7 * compYLoadDef.C7;
                        muz = muz + loadDefs.C7 * compTorLoadDef.C7;
                        mux = mux + loadDefs.C7 * compMxLoadDef.C7;
                        muy = muy + loadDefs.C7 * compMyLoadDef.C7;
                    }
                    // E is written last and without a trailing '|'. The string then ends cleanly
                    // when E is set, and it ends with '|' when E is zero.
                    if (loadDefs.E != 0)
                    {
                        loadDefinition.Append("E," + loadDefs.E.ToString(CultureInfo.InvariantCulture)); //Earthquake -- E  
                        nu = nu + loadDefs.E * compActionLoadDef.E;
                        vux = vux + loadDefs.E * compXLoadDef.E;
                        vuy = vuy + loadDefs.E * compYLoadDef.E;
                        muz = muz + loadDefs.E * compTorLoadDef.E;
                        mux = mux + loadDefs.E * compMxLoadDef.E;
                        muy = muy + loadDefs.E * compMyLoadDef.E;
                    }

                    // The results go to the row's DataContext. The show branch used the grid's
                    // CurrentItem instead.
                    viewModel.LoadDefinition = loadDefinition.ToString();

                    // nu goes to Nuz, and so on. Muz takes the sum built from the component row
                    // whose Type is "Muz".
                    viewModel.Nuz = nu;

                    viewModel.Vux = vux;

                    viewModel.Vuy = vuy;

                    viewModel.Mux = mux;
                    viewModel.Muy = muy;
                    viewModel.Muz = muz;

                }

                // Log 10: Row details visibility change completed
                this.applicationLogger.DebugAsync("Row details visibility change completed successfully");
            }
            catch (Exception ex)
            {
                // Log 11: Unexpected error during row details visibility change
                this.applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_RowDetailsVisibilityChanged", ex);
            }
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the dataGridCustomLoadCombinationsDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void CustomCombinationsDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click toggles the selected row's details between Visible and Collapsed.
            // This drives the show and hide branches of the visibility handler.
            try
            {
                DataGrid dg = sender as DataGrid;

                int rowIndex = dg.SelectedIndex;
                // When the selected row has no generated container, ContainerFromIndex gives null
                // and nothing changes.
                DataGridRow dr = (DataGridRow)dg.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                if (dr != null)
                {
                    // Any state other than Visible, including the Hidden state set by
                    // UpdateButton_Click, opens the details on the next double-click.
                    if (dr.DetailsVisibility == Visibility.Visible)
                    {
                        dr.DetailsVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        dr.DetailsVisibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                // Log 2: Logging unexpected error during mouse double-click
                this.applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_MouseDoubleClick", ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the UpdateButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag must hold the DataGridRow. Anything else leaves dr null, and the
            // next line throws into the catch.
            try
            {
                var button = sender as Button;
                var dr = button.Tag as DataGridRow;
                // Hidden makes the details element not visible, so the visibility handler runs its
                // hide branch and recomputes the combination.
                dr.DetailsVisibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Error in function UpdateButton_Click", ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnTemplate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void btnTemplate_Click(object sender, RoutedEventArgs e)
        {
            // Writes the import template that matches the combination value and UI culture into
            // the temp folder, then opens it.
            try
            {
                // Log 1: Starting template file creation
                this.applicationLogger.InfoAsync("Starting template file creation", new Dictionary<string, object>
                {
                    { "SelectedLoadCombinationValue", Globals.Default.SelectedLoadCombinationValue },
                    { "CurrentCulture", Globals.Default.CurrentCulture }
                });

                // The file name combines the combination value (6, 7, or 0 for any other value)
                // with the culture's name. For example, value 6 under Cultures.French gives
                // LoadComponents_6_ImportTemplate_French.xlsx if that culture's ToString returns
                // French.
                string templatePath = string.Empty;
                switch (Globals.Default.SelectedLoadCombinationValue)
                {
                    case 6:
                        templatePath = Path.Combine(Path.GetTempPath(),
                       $"LoadComponents_6_ImportTemplate_{Globals.Default.CurrentCulture.ToString()}.xlsx");

                        // An existing file is reused and never overwritten, so a template left in
                        // the temp folder from an earlier run opens as it is.
                        if (!System.IO.File.Exists(templatePath))
                        {
                            // Only English, French, Spanish and German have embedded templates.
                            // Under any other culture no file is written, the open call fails if
                            // none exists, and the catch logs it.
                            if (Globals.Default.CurrentCulture == Cultures.English)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_6_ImportTemplate_English);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.French)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_6_ImportTemplate_French);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.Spanish)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_6_ImportTemplate_Spanish);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.German)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_6_ImportTemplate_German);
                            }
                        }

                        // The path is passed to Process.Start to open the file.
                        System.Diagnostics.Process.Start(templatePath);
                        break;
                    // Combination 7 has its own set of templates.
                    case 7:
                        templatePath = Path.Combine(Path.GetTempPath(),
                        $"LoadComponents_7_ImportTemplate_{Globals.Default.CurrentCulture.ToString()}.xlsx");

                        if (!System.IO.File.Exists(templatePath))
                        {
                            if (Globals.Default.CurrentCulture == Cultures.English)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_7_ImportTemplate_English);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.French)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_7_ImportTemplate_French);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.Spanish)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_7_ImportTemplate_Spanish);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.German)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_7_ImportTemplate_German);
                            }
                        }

                        System.Diagnostics.Process.Start(templatePath);
                        break;
                    // Every combination value other than 6 and 7 uses the "0" templates.
                    default:
                        templatePath = Path.Combine(Path.GetTempPath(),
                          $"LoadComponents_0_ImportTemplate_{Globals.Default.CurrentCulture.ToString()}.xlsx");

                        if (!System.IO.File.Exists(templatePath))
                        {
                            if (Globals.Default.CurrentCulture == Cultures.English)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_0_ImportTemplate_English);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.French)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_0_ImportTemplate_French);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.Spanish)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_0_ImportTemplate_Spanish);
                            }
                            else if (Globals.Default.CurrentCulture == Cultures.German)
                            {
                                System.IO.File.WriteAllBytes(templatePath, UIPresentation.Properties.Resources.LoadComponents_0_ImportTemplate_German);
                            }
                        }

                        System.Diagnostics.Process.Start(templatePath);
                        break;
                }


                // Log 6: Template file created successfully
                this.applicationLogger.InfoAsync("Template file created and opened successfully", new Dictionary<string, object>
                {
                    { "TemplatePath", templatePath },
                    { "FileExists", System.IO.File.Exists(templatePath) }
                });
            }
            catch (Exception ex)
            {
                // Log 7: Unexpected error while creating template file
                this.applicationLogger.ErrorAsync("Error in function btnTemplate_Click", ex);
            }
        }

        /// <summary>
        /// Calls when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CustomCombinationsDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Finalize the column header
            CustomLoadCombinationDefinition.Header = LocalizedText.ResultantDefinition;
        }

        /// <summary>
        /// Calls when [auto generating column].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridAutoGeneratingColumnEventArgs"/> instance containing the event data.</param>
        private void DGcomponents_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Log 1: Entering the method to auto-generate columns
            this.applicationLogger.DebugAsync("Entered method DGcomponents_AutoGeneratingColumn.");


            // Configures the columns of the components grid. It applies the same combination-based
            // filter as the load-input grid, but Type is always hidden, and it adds no header
            // tooltips.
            try
            {
                // Type is cancelled here, yet it may still be tested below. Nothing below sets
                // Cancel back to false, so it stays hidden.
                if (e.PropertyName == "Type")
                {
                    e.Cancel = true;
                }

                // Unlike the load-input grid, Type and Units are not in the kept lists. So under
                // values 6 and 7, Units is hidden as well.
                if (Globals.Default.SelectedLoadCombinationValue == 7)
                {
                    if (e.PropertyName == "D"
                    || e.PropertyName == "LXC"
                    || e.PropertyName == "C"
                    || e.PropertyName == "C7"
                    || e.PropertyName == "S"
                    || e.PropertyName == "W"
                    || e.PropertyName == "E"
                    )
                    { }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (Globals.Default.SelectedLoadCombinationValue == 6)
                {
                    if (e.PropertyName == "D"
                    || e.PropertyName == "L"
                    || e.PropertyName == "S"
                    || e.PropertyName == "W"
                    || e.PropertyName == "E"
                    )
                    { }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Under other values, only LXC, C and C7 are removed, so Units stays visible
                    // here.
                    if (e.PropertyName == "LXC"
                   || e.PropertyName == "C"
                   || e.PropertyName == "C7"
                   )
                    {
                        e.Cancel = true;
                    }
                }

                // Same unit-based editing style as the other grids. The binding below is two-way
                // and updates on lost focus, so edits reach the component rows used by the
                // recompute.
                ResourceDictionary resourceDictionary = new ResourceDictionary();
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);
                    ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBox"] as Style;

                }
                else
                {
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);
                    ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBoxMetric"] as Style;

                }

                (e.Column as DataGridTextColumn).Binding = new Binding(e.PropertyName)
                {
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
                    ConverterCulture = CultureInfo.CurrentCulture,
                };

            }
            catch (Exception ex)
            {
                // Log 6: Logging unexpected errors during auto-generation
                this.applicationLogger.ErrorAsync("Error in function DGcomponents_AutoGeneratingColumn", ex);

            }
        }

        /// <summary>
        /// Calls when [auto generating column].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridAutoGeneratingColumnEventArgs"/> instance containing the event data.</param>
        private void CustomCombinationsDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Configures the custom combinations grid. It uses the same hiding and styling as the
            // standard combinations grid, but every surviving column ends up read-only, so the
            // values change only through the row-details recompute.
            try
            {
                // The same six bookkeeping properties are hidden as in
                // CombinationsDataGrid_AutoGeneratingColumn.
                if (e.PropertyName == "LoadType" ||
                    e.PropertyName == "IsSelected" ||
                    e.PropertyName == "IsReadonly" ||
                    e.PropertyName == "LoadDefinition" ||
                     e.PropertyName == "Nux" ||
                    e.PropertyName == "Nuy"
                    )
                {
                    e.Cancel = true;
                }
                else
                {
                    ResourceDictionary resourceDictionary = new ResourceDictionary();
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);

                    if (e.PropertyName == "N" || e.PropertyName == "V" || e.PropertyName == "I")
                    {
                        e.Column.IsReadOnly = true;
                        e.Column.MinWidth = 55;
                        ((DataGridTextColumn)e.Column).CellStyle = resourceDictionary["DataGridTextBoxCustom"] as Style;
                    }
                    else
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                        {
                            ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBox"] as Style;

                        }
                        else
                        {
                            ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBoxMetric"] as Style;

                        }

                        if (e.PropertyName == "Muz" || e.PropertyName == "Mux" || e.PropertyName == "Muy")
                        {
                            ((DataGridTextColumn)e.Column).HeaderStyle = resourceDictionary["DGMomentUnitHeaderStyle"] as Style;
                        }
                        else
                        {
                            ((DataGridTextColumn)e.Column).HeaderStyle = resourceDictionary["DGForceUnitHeaderStyle"] as Style;
                        }
                    }

                    // This runs after the style branches, so every surviving column gets the
                    // culture-aware binding.
                    var editableTextColumn = e.Column as DataGridTextColumn;
                    editableTextColumn.Binding = new Binding(e.PropertyName)
                    {
                        ConverterCulture = CultureInfo.CurrentCulture,
                    };

                    // Applied to all surviving columns, so the editing styles chosen above apply
                    // only if something later clears IsReadOnly.
                    editableTextColumn.IsReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_AutoGeneratingColumn", ex);
            }
        }

        /// <summary>
        /// Occurs when [button click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>        
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The CommandParameter must be the target DataGrid. Its selected row's details are
                // opened, never closed.
                var dg = (sender as Button).CommandParameter as DataGrid;

                // A SelectedIndex with no generated container gives null, and then nothing
                // happens.
                int rowIndex = dg.SelectedIndex;
                DataGridRow dr = (DataGridRow)dg.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                if (dr != null)
                {
                    dr.DetailsVisibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Error in function Button_Click", ex);
            }
        }


        /// <summary>
        /// Handles the AutoGeneratedColumns event of the DGcomponents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DGcomponents_AutoGeneratedColumns(object sender, EventArgs e)
        {
            try
            {
                // Moving column 0 to the last display slot shifts the others left by one. With 8
                // columns, column 0 gets DisplayIndex 7 and columns 1 to 7 show at 0 to 6. A grid
                // with no columns throws on Columns[0], and the catch logs it.
                var dg = sender as DataGrid;

                // Check if the DataGrid (dg) is not null to avoid NullReferenceException
                if (dg != null)
                {
                    // Developer comment: Set the DisplayIndex for the first column
                    // 'DisplayIndex' specifies the position of the column in the DataGrid.
                    // Here, the first column (index 0) is being moved to the last position.
                    // 'dg.Columns.Count - 1' gives the index of the last column in the DataGrid.
                    dg.Columns[0].DisplayIndex = dg.Columns.Count - 1;
                }
            }
            catch (Exception ex)
            {
                // Log 1: Logging unexpected errors while modifying columns
                this.applicationLogger.ErrorAsync("Error in DGcomponents_AutoGeneratedColumns", ex);
            }
        }

        /// <summary>
        /// Handles the add new combination button click for custom combinations.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void CustomCombinationsDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab from the first column of the last custom row appends a new custom combination,
            // but only while that row's details are collapsed.
            try
            {
                if (e.Key == Key.Tab)
                {
                    DataGrid dg = (DataGrid)sender;
                    // IndexOf gives -1 when there is no current column, so that case never matches
                    // the column-0 test.
                    int currentCellColumn = dg.Columns.IndexOf(dg.CurrentColumn);

                    int itemCount = CustomCombinationsDataGrid.Items.Count;

                    // The row container is taken from the sender grid at
                    // CustomCombinationsDataGrid's selected index. A null container makes the
                    // DetailsVisibility check throw, and the catch logs it.
                    DataGridRow dr = (DataGridRow)dg.ItemContainerGenerator.ContainerFromIndex(CustomCombinationsDataGrid.SelectedIndex);

                    // All three conditions must hold together: column 0, the last item, and
                    // details collapsed. Open details therefore block the append.
                    if (currentCellColumn.Equals(0) && itemCount - 1 == CustomCombinationsDataGrid.SelectedIndex && dr.DetailsVisibility == Visibility.Collapsed)
                    {
                        // The view model adds the row to the grid it is given.
                        var gvm = DataContext as PopupLoadWizardMasonaryViewModel;
                        gvm.OnAddCustomCombinationClick(CustomCombinationsDataGrid);
                    }
                }
            }
            catch (Exception ex)
            {
                // Log 2: Logging unexpected errors in Preciew Key Down event
                this.applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_PreviewKeyDown", ex);
            }
        }

        /// <summary>
        /// Handles the LoadCompDataGrid KeyEvents.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void DGLoadComponents_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab or Return in the load components grid sets the shared IsFromLoadWizard flag.
            // Nothing in this file sets it back to false.
            try
            {
                if (e.Key == Key.Tab || e.Key == Key.Return)
                {
                    Globals.Default.IsFromLoadWizard = true;
                }
            }
            catch (Exception ex)
            {
                // Log 1: Logging unexpected errors during load component KeyDown
                this.applicationLogger.ErrorAsync("Error in function DGLoadComponents_KeyDown", ex);
            }
        }

        /// <summary>
        /// Handles the LoadCompDataGrid Losts focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DGLoadComponents_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus sets the same global flag as the key handlers.
            Globals.Default.IsFromLoadWizard = true;
        }

        /// <summary>
        /// Handle LoadComponent DataGrid Selected event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DGLoadComponents_Selected(object sender, RoutedEventArgs e)
        {
            // Selection in the load components grid sets the flag too, so any interaction with
            // that grid marks it.
            Globals.Default.IsFromLoadWizard = true;
        }



        /// <summary>
        /// Handles the add new combination button click for non custom combinations.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void DGcomponents_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Navigation and editing keys may append a custom combination. All other keys go
            // through a numeric filter.
            try
            {
                // These six keys never reach the filter below. In this branch they only check
                // whether a new custom row is due.
                if (e.Key == Key.Back ||
                   e.Key == Key.Delete ||
                   e.Key == Key.Left ||
                   e.Key == Key.Right ||
                   e.Key == Key.Tab ||
                   e.Key == Key.Return)
                {
                    {
                        DataGrid enteredGrid = (DataGrid)sender;
                        int currentCellColumn = enteredGrid.Columns.IndexOf(enteredGrid.CurrentColumn);

                        // The column index comes from the grid that raised the event. The row test
                        // uses CustomCombinationsDataGrid's selection and count.
                        int itemCount = CustomCombinationsDataGrid.Items.Count;
                        // At least one cell must be selected and column 10 must be current. With 5
                        // custom rows, only SelectedIndex 4 triggers the append.
                        if (enteredGrid.SelectedCells.Count >= 1 && currentCellColumn.Equals(10) && CustomCombinationsDataGrid.SelectedIndex == itemCount - 1)
                        {
                            var gvm = DataContext as PopupLoadWizardMasonaryViewModel;
                            gvm.OnAddCustomCombinationClick(CustomCombinationsDataGrid);
                        }
                    }
                }
                else
                {
                    // Key names are compared as strings to tell the OEM and numpad keys apart.
                    var keyAsString = e.Key.ToString();

                    // Escape, Up, Down, Home, End and Ctrl shortcuts pass, so an edit can be
                    // cancelled and navigation and the clipboard keep working.
                    bool isCtrlKey = e.Key == Key.Back ||
                                     e.Key == Key.Delete ||
                                     e.Key == Key.Tab ||
                                     e.Key == Key.Left ||
                                     e.Key == Key.Right ||
                                     e.Key == Key.Escape || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Home || e.Key == Key.End ||
                                     (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                    // Top-row digits count only when Shift alone is not held. Shift+2 is therefore
                    // rejected, while numpad digits are always accepted.
                    bool isKeyNumber = (e.Key >= Key.D0 && e.Key <= Key.D9 && Keyboard.Modifiers != ModifierKeys.Shift)
                        || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9);

                    // The numpad Decimal key is always allowed. The main-keyboard key follows the
                    // culture: OemComma when the separator is ",", as in de-DE, and OemPeriod
                    // otherwise, as in en-US.
                    bool isKeyDecimalPoint = keyAsString == "Decimal" || keyAsString == (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," ? "OemComma" : "OemPeriod");
                    // Minus is accepted from both the main keyboard and the numpad.
                    bool isKeyMinus = keyAsString == "OemMinus" || keyAsString == "Subtract";

                    // Setting Handled drops the key before the cell sees it, so only digits, the
                    // culture's decimal separator and a minus sign can be typed.
                    if (!isKeyNumber && !isKeyDecimalPoint && !isKeyMinus && !isCtrlKey)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Log 1: Logging unexpected errors during KeyDown
                this.applicationLogger.ErrorAsync("Error in function DGcomponents_PreviewKeyDown", ex);
            }
        }

        /// <summary>
        /// Called on Preview Key down for normal combinations.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            // The same key handling as DGcomponents_PreviewKeyDown, but for user-defined
            // combinations. Leaving column 6 of the last row appends a row through
            // OnAddUserCombinationClick.
            try
            {
                if (e.Key == Key.Back ||
                   e.Key == Key.Delete ||
                   e.Key == Key.Left ||
                   e.Key == Key.Right ||
                   e.Key == Key.Tab ||
                   e.Key == Key.Return)
                {
                    DataGrid enteredGrid = (DataGrid)sender;
                    int currentCellColumn = enteredGrid.Columns.IndexOf(enteredGrid.CurrentColumn);

                    // The row count comes from UDCombinationsDataGrid, and the row index comes
                    // from the sender grid's first selected cell.
                    int itemCount = UDCombinationsDataGrid.Items.Count;
                    if (enteredGrid.SelectedCells.Count >= 1)
                    {
                        // IndexOf on the first selected cell's item gives the current row. With 3
                        // items, only row 2 can trigger an append.
                        var currentRow = enteredGrid.Items.IndexOf(enteredGrid.SelectedCells[0].Item);

                        // Column 6 is the trigger column here, where the custom grid uses 10.
                        if (currentCellColumn.Equals(6) && currentRow == itemCount - 1)
                        {
                            var gvm = DataContext as PopupLoadWizardMasonaryViewModel;
                            gvm.OnAddUserCombinationClick(UDCombinationsDataGrid);
                        }
                    }
                }
                else
                {
                    // From here on, the filter matches DGcomponents_PreviewKeyDown. Any key that
                    // is not a digit, the culture's decimal key, minus, navigation or a Ctrl chord
                    // is marked handled and dropped.
                    var keyAsString = e.Key.ToString();

                    bool isCtrlKey = e.Key == Key.Back ||
                                     e.Key == Key.Delete ||
                                     e.Key == Key.Tab ||
                                     e.Key == Key.Left ||
                                     e.Key == Key.Right ||
                                     e.Key == Key.Escape || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Home || e.Key == Key.End ||
                                     (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                    // Digits without a lone Shift, plus any numpad digit.
                    bool isKeyNumber = (e.Key >= Key.D0 && e.Key <= Key.D9 && Keyboard.Modifiers != ModifierKeys.Shift)
                        || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9);

                    // The culture-dependent decimal key, as in the custom grid filter.
                    bool isKeyDecimalPoint = keyAsString == "Decimal" || keyAsString == (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," ? "OemComma" : "OemPeriod");
                    bool isKeyMinus = keyAsString == "OemMinus" || keyAsString == "Subtract";

                    if (!isKeyNumber && !isKeyDecimalPoint && !isKeyMinus && !isCtrlKey)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Log 1: Logging unexpected errors during KeyDown
                this.applicationLogger.ErrorAsync("Error in function OnKeyDownHandler", ex);
            }
        }

        /// <summary>
        /// Handle Nu, Vux, Vuy, Muz, Mux, Muy component DataGrid PreviewKeyDown event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void DGLoadComponents_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Navigation keys in the load components grid set the shared IsFromLoadWizard flag.
            // Other keys face the same numeric filter as the combination grids.
            try
            {
                if (e.Key == Key.Back ||
                   e.Key == Key.Delete ||
                   e.Key == Key.Left ||
                   e.Key == Key.Right ||
                   e.Key == Key.Tab ||
                   e.Key == Key.Return)
                {
                    // Back, Delete, Left, Right, Tab and Return only set the flag. They never
                    // trigger a row append here.
                    Globals.Default.IsFromLoadWizard = true;
                }
                else
                {
                    // Same checks as the other two filters. A key such as a letter fails every
                    // test and is handled, so the cell never receives it.
                    var keyAsString = e.Key.ToString();

                    bool isCtrlKey = e.Key == Key.Back ||
                                     e.Key == Key.Delete ||
                                     e.Key == Key.Tab ||
                                     e.Key == Key.Left ||
                                     e.Key == Key.Right ||
                                     e.Key == Key.Escape || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Home || e.Key == Key.End ||
                                     (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                    bool isKeyNumber = (e.Key >= Key.D0 && e.Key <= Key.D9 && Keyboard.Modifiers != ModifierKeys.Shift)
                        || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9);

                    bool isKeyDecimalPoint = keyAsString == "Decimal" || keyAsString == (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," ? "OemComma" : "OemPeriod");
                    bool isKeyMinus = keyAsString == "OemMinus" || keyAsString == "Subtract";

                    // Ctrl chords pass through isCtrlKey, so copy and paste still reach the grid.
                    // The pasted text is then converted by the cell binding rather than filtered
                    // here.
                    if (!isKeyNumber && !isKeyDecimalPoint && !isKeyMinus && !isCtrlKey)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Log 1: Logging unexpected errors during KeyDown
                this.applicationLogger.ErrorAsync("Error in function DGLoadComponents_PreviewKeyDown", ex);
            }
        }

        #endregion Methods
    }
}

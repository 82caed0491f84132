using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Core;
using System.IO;

using System.Globalization;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;


using Style = System.Windows.Style;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.View
{
    public partial class popUpLoadWizard : System.Windows.Controls.UserControl
    {
        private IApplicationLogger _applicationLogger;

        public popUpLoadWizard(LoadCombination selectedLoadCombination)
        {
            try
            {
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
                this.DataContext = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel.popUpLoadWizardViewModel>();
                // The selected combination value must be stored before InitializeComponent. The
                // column handlers read it while the grids build their columns, so it decides which
                // load columns exist.
                Globals.Default.SelectedLoadCombinationValue = selectedLoadCombination.Value;
                InitializeComponent();

                ((DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel.popUpLoadWizardViewModel)this.DataContext)._selectedLoadCombination = selectedLoadCombination;

                _applicationLogger.InfoAsync("Initializing popUpLoadWizard", new Dictionary<string, object> {
                    { "SelectedLoadCombinationValue", selectedLoadCombination?.Value },
                    { "LoadCombinationName", selectedLoadCombination?.Name }
                });
            }
            catch (Exception ex)
            {
                _applicationLogger?.ErrorAsync("Failed to initialize popUpLoadWizard", ex);
                throw;
            }
        }

        private void LoadwizardPopUp_Loaded(object sender, RoutedEventArgs e)
        {
            ((DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel.popUpLoadWizardViewModel)this.DataContext).OnUserControlLoaded();
        }
        private void DataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            _applicationLogger.DebugAsync("Entered method DataGrid_AutoGeneratingColumn to auto-generate columns for load inputs.");
            try
            {
                if (e.PropertyName == "Type")
                {
                    e.Column.Header = LocalizedText.ComponentValues;
                    e.Column.IsReadOnly = true;
                    e.Column.MinWidth = 130;
                }
                if (e.PropertyName == "Units")
                {
                    e.Column.IsReadOnly = true;
                }
                // Value 6 shows only D, L, S, W and E, plus the Type and Units columns. Value 7
                // swaps L for the LXC, C and C7 crane loads. Any other value shows every load
                // except the three crane loads.
                switch (Globals.Default.SelectedLoadCombinationValue)
                {
                    case 6:
                        if (e.PropertyName == "D" || e.PropertyName == "L" || e.PropertyName == "S" || e.PropertyName == "W" || e.PropertyName == "E" || e.PropertyName == "Type" || e.PropertyName == "Units")
                        {

                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    case 7:
                        if (e.PropertyName == "D" || e.PropertyName == "LXC" || e.PropertyName == "C" || e.PropertyName == "C7" || e.PropertyName == "S" || e.PropertyName == "W" || e.PropertyName == "E"||e.PropertyName=="Type" || e.PropertyName == "Units")
                        {
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;

                    default:
                        if (e.PropertyName == "LXC" || e.PropertyName == "C" || e.PropertyName == "C7")
                        {
                            e.Cancel = true;
                        }
                        break;
                }
                ResourceDictionary resourceDictionary = new ResourceDictionary();
               
                if(Globals.Default.ToCurrentDesignUnit == 1)
                {
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);
                    ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBox"] as Style;
                }
                else
                {
                    resourceDictionary.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);
                    ((DataGridTextColumn)e.Column).EditingElementStyle = resourceDictionary["DataGridTextBoxMetric"] as Style;
                }
                DataGridTextColumn textColumn = e.Column as DataGridTextColumn;
                // This is the shared style instance from the dictionary. Each case adds one more
                // ToolTip setter to it, so columns that share it collect several setters. The last
                // setter added wins.
                Style styleResource = resourceDictionary["DGTooltipHeaderStyle"] as Style;
            
                switch (e.PropertyName)
                {
                    case "D":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Dead));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "F":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Fluid));
                        textColumn.HeaderStyle = styleResource;
                        break;

                    case "T":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Thermal));
                        textColumn.HeaderStyle = styleResource;
                        break;

                    case "L":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Live));
                        textColumn.HeaderStyle = styleResource;
                        break;

                    case "H":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Heave));
                        textColumn.HeaderStyle = styleResource;
                        break;

                    case "Lr":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.RoofLive));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "S":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Snow));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "R":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Rain));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "W":

                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Wind));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "E":
                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Earthquake));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "LXC": // Live, exclusive, crane
                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.LiveExclusiveCrane));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "C": // Crane
                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.Crane));
                        textColumn.HeaderStyle = styleResource;
                        break;
                    case "C7": // Crane Bumper
                        styleResource.Setters.Add(new Setter(ToolTipProperty, LocalizedText.CraneBumperImpact));
                        textColumn.HeaderStyle = styleResource;
                        break;
                }
                // Edits are pushed to the model only when the cell loses focus. The current
                // culture is used so that typed decimals parse the same way they are shown.
                textColumn.Binding = new Binding(e.PropertyName)
                {
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
                    ConverterCulture = System.Globalization.CultureInfo.CurrentCulture
                };
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function DataGrid_AutoGeneratingColumn", ex);
            }
        }
        private void CombinationsDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            try
            {
                _applicationLogger.DebugAsync("Entered method CombinationsDataGrid_AutoGeneratingColumn to auto-generate columns for load combinations.");
                // Flags, the definition text and the Nux and Nuy results are hidden. The
                // definition is shown by the fixed template column instead.
                if (e.PropertyName == "LoadType" || e.PropertyName == "IsSelected" ||
                    e.PropertyName == "IsReadonly" || e.PropertyName == "LoadDefinition" || e.PropertyName == "Nux" || e.PropertyName == "Nuy")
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
                    var textColumn = e.Column as DataGridTextColumn;
                    textColumn.Binding = new Binding(e.PropertyName)
                    {
                        ConverterCulture = System.Globalization.CultureInfo.CurrentCulture
                    };

                }

            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function CombinationsDataGrid_AutoGeneratingColumn", ex);
            }
        }
        private void CombinationsDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            try
            {
                _applicationLogger.DebugAsync("Entered method CombinationsDataGrid_BeginningEdit to restrict editing of non-load definition combinations.");
                // Only the first row of the standard combinations grid can be edited.
                if (e.Row.GetIndex() != 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function CombinationsDataGrid_BeginningEdit", ex);
            }
        }
        private void CombinationsDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            LoadCombinationDefinition.Header = LocalizedText.ResultantDefinition;
        }
        private void UDCombinationsDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            UDLoadCombinationDefinition.Header = LocalizedText.ResultantDescription;
        }
        private void CustomCombinationsDataGrid_RowDetailsVisibilityChanged(object sender, DataGridRowDetailsEventArgs e)
        {
            try
            {
                _applicationLogger.DebugAsync("Processing row details visibility change", new Dictionary<string, object> {
                    { "IsVisible", e.DetailsElement.IsVisible },
                    { "CurrentItem", ((DataGrid)sender).CurrentItem?.GetType().Name }
                });

                if (e.DetailsElement.IsVisible)
                {
                    DataGrid dataGrid = sender as DataGrid;
                    // The details are filled from the grid's current item. This relies on the Edit
                    // button or a click having made the expanded row current first.
                    if (!(dataGrid.CurrentItem is LoadWizardModel currentItem)) return;

                    List<LoadWizardComponentLoadsModel> listCombinationlInputs = new List<LoadWizardComponentLoadsModel>();
                    LoadWizardComponentLoadsModel combinationloadInput = ServiceLocator.GetRequiredService<LoadWizardComponentLoadsModel>();
                    combinationloadInput.Type = currentItem.LoadDefinition;
                    DataGrid dg = e.DetailsElement as DataGrid;

                    string[] loadDefinitions = currentItem.LoadDefinition.Split('|');
                    foreach (string ldg in loadDefinitions)
                    {
                        string[] ldgValues = ldg.Split(',');
                        switch (ldgValues[0])
                        {
                            case "D": // Dead 
                                combinationloadInput.D = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "F": // Fluid 
                                combinationloadInput.F = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "T": // Thermal 
                                combinationloadInput.T = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "L": // Live 
                                combinationloadInput.L = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "H": // Heave  
                                combinationloadInput.H = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "Lr": // Roof Live  
                                combinationloadInput.Lr = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "S": // Snow  
                                combinationloadInput.S = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "R": // Rain
                                combinationloadInput.R = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "W": // Wind  
                                combinationloadInput.W = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "E": // Earthquake  
                                combinationloadInput.E = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "LXC": // Live, exclusive, crane
                                combinationloadInput.LXC = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "C": // Crane
                                combinationloadInput.C = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                            case "C7": // Crane Bumper
                                combinationloadInput.C7 = Convert.ToDouble(ldgValues[1], CultureInfo.InvariantCulture);
                                break;
                        }
                    }
                    listCombinationlInputs.Add(combinationloadInput);
                    dg.ItemsSource = listCombinationlInputs;

                }
                else
                {
                    // The component grid must hold rows typed Nuz, Vux, Vuy, Muz, Mux and Muy. A
                    // missing row is null here and throws in the sums below, which leaves the
                    // combination unchanged.
                    ObservableCollection<LoadWizardComponentLoadsModel> dgcLoadComponent = DGLoadComponents.ItemsSource as ObservableCollection<LoadWizardComponentLoadsModel>;
                    LoadWizardComponentLoadsModel lwclmNuz = dgcLoadComponent.FirstOrDefault(t => t.Type == "Nuz");
                    LoadWizardComponentLoadsModel lwclmVux = dgcLoadComponent.FirstOrDefault(t => t.Type == "Vux");
                    LoadWizardComponentLoadsModel lwclmVuy = dgcLoadComponent.FirstOrDefault(t => t.Type == "Vuy");
                    LoadWizardComponentLoadsModel lwclmMuz = dgcLoadComponent.FirstOrDefault(t => t.Type == "Muz");
                    LoadWizardComponentLoadsModel lwclmMux = dgcLoadComponent.FirstOrDefault(t => t.Type == "Mux");
                    LoadWizardComponentLoadsModel lwclmMuy = dgcLoadComponent.FirstOrDefault(t => t.Type == "Muy");

                    // When the details collapse, the factors edited in the detail grid are folded
                    // back into the row. Each result is the sum of factor times component value
                    // over every non-zero factor. For example, D = 1.2 and L = 1.6 with Nuz
                    // components D = 100 and L = 50 give Nuz = 1.2*100 + 1.6*50 = 200.
                    LoadWizardComponentLoadsModel loadWizardComponentLoadsModel = ((e.DetailsElement as DataGrid).ItemsSource as List<LoadWizardComponentLoadsModel>).FirstOrDefault();

                    LoadWizardModel loadWizardModel = e.Row.DataContext as LoadWizardModel;

                    double nuzResult = 0, vuxResult = 0, vuyResult = 0, muxResult = 0, muyResult = 0, muzResult = 0;
                    StringBuilder ldEvaluation = new StringBuilder();

                    // A zero factor is left out of both the rebuilt definition string and the
                    // sums. Clearing every factor therefore leaves an empty definition and all
                    // results at 0.
                    if (loadWizardComponentLoadsModel.D != 0)
                    {
                        ldEvaluation.Append("D," + loadWizardComponentLoadsModel.D.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.D * lwclmNuz.D;
                        vuxResult += loadWizardComponentLoadsModel.D * lwclmVux.D;
                        vuyResult += loadWizardComponentLoadsModel.D * lwclmVuy.D;
                        muzResult += loadWizardComponentLoadsModel.D * lwclmMuz.D;
                        muxResult += loadWizardComponentLoadsModel.D * lwclmMux.D;
                        muyResult += loadWizardComponentLoadsModel.D * lwclmMuy.D;
                    }
                    if (loadWizardComponentLoadsModel.F != 0)
                    {
                        ldEvaluation.Append("F," + loadWizardComponentLoadsModel.F.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.F * lwclmNuz.F;
                        vuxResult += loadWizardComponentLoadsModel.F * lwclmVux.F;
                        vuyResult += loadWizardComponentLoadsModel.F * lwclmVuy.F;
                        muzResult += loadWizardComponentLoadsModel.F * lwclmMuz.F;
                        muxResult += loadWizardComponentLoadsModel.F * lwclmMux.F;
                        muyResult += loadWizardComponentLoadsModel.F * lwclmMuy.F;
                    }
                    if (loadWizardComponentLoadsModel.T != 0)
                    {
                        ldEvaluation.Append("T," + loadWizardComponentLoadsModel.T.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.T * lwclmNuz.T;
                        vuxResult += loadWizardComponentLoadsModel.T * lwclmVux.T;
                        vuyResult += loadWizardComponentLoadsModel.T * lwclmVuy.T;
                        muzResult += loadWizardComponentLoadsModel.T * lwclmMuz.T;
                        muxResult += loadWizardComponentLoadsModel.T * lwclmMux.T;
                        muyResult += loadWizardComponentLoadsModel.T * lwclmMuy.T;
                    }
                    if (loadWizardComponentLoadsModel.L != 0)
                    {
                        ldEvaluation.Append("L," + loadWizardComponentLoadsModel.L.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.L * lwclmNuz.L;
                        vuxResult += loadWizardComponentLoadsModel.L * lwclmVux.L;
                        vuyResult += loadWizardComponentLoadsModel.L * lwclmVuy.L;
                        muzResult += loadWizardComponentLoadsModel.L * lwclmMuz.L;
                        muxResult += loadWizardComponentLoadsModel.L * lwclmMux.L;
                        muyResult += loadWizardComponentLoadsModel.L * lwclmMuy.L;
                    }
                    if (loadWizardComponentLoadsModel.H != 0)
                    {
                        ldEvaluation.Append("H," + loadWizardComponentLoadsModel.H.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.H * lwclmNuz.H;
                        vuxResult += loadWizardComponentLoadsModel.H * lwclmVux.H;
                        vuyResult += loadWizardComponentLoadsModel.H * lwclmVuy.H;
                        muzResult += loadWizardComponentLoadsModel.H * lwclmMuz.H;
                        muxResult += loadWizardComponentLoadsModel.H * lwclmMux.H;
                        muyResult += loadWizardComponentLoadsModel.H * lwclmMuy.H;
                    }
                    if (loadWizardComponentLoadsModel.Lr != 0)
                    {
                        ldEvaluation.Append("Lr," + loadWizardComponentLoadsModel.Lr.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.Lr * lwclmNuz.Lr;
                        vuxResult += loadWizardComponentLoadsModel.Lr * lwclmVux.Lr;
                        vuyResult += loadWizardComponentLoadsModel.Lr * lwclmVuy.Lr;
                        muzResult += loadWizardComponentLoadsModel.Lr * lwclmMuz.Lr;
                        muxResult += loadWizardComponentLoadsModel.Lr * lwclmMux.Lr;
                        muyResult += loadWizardComponentLoadsModel.Lr * lwclmMuy.Lr;
                    }
                    if (loadWizardComponentLoadsModel.S != 0)
                    {
                        ldEvaluation.Append("S," + loadWizardComponentLoadsModel.S.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.S * lwclmNuz.S;
                        vuxResult += loadWizardComponentLoadsModel.S * lwclmVux.S;
                        vuyResult += loadWizardComponentLoadsModel.S * lwclmVuy.S;
                        muzResult += loadWizardComponentLoadsModel.S * lwclmMuz.S;
                        muxResult += loadWizardComponentLoadsModel.S * lwclmMux.S;
                        muyResult += loadWizardComponentLoadsModel.S * lwclmMuy.S;
                    }
                    if (loadWizardComponentLoadsModel.R != 0)
                    {
                        ldEvaluation.Append("R," + loadWizardComponentLoadsModel.R.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.R * lwclmNuz.R;
                        vuxResult += loadWizardComponentLoadsModel.R * lwclmVux.R;
                        vuyResult += loadWizardComponentLoadsModel.R * lwclmVuy.R;
                        muzResult += loadWizardComponentLoadsModel.R * lwclmMuz.R;
                        muxResult += loadWizardComponentLoadsModel.R * lwclmMux.R;
                        muyResult += loadWizardComponentLoadsModel.R * lwclmMuy.R;
                    }
                    if (loadWizardComponentLoadsModel.W != 0)
                    {
                        ldEvaluation.Append("W," + loadWizardComponentLoadsModel.W.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.W * lwclmNuz.W;
                        vuxResult += loadWizardComponentLoadsModel.W * lwclmVux.W;
                        vuyResult += loadWizardComponentLoadsModel.W * lwclmVuy.W;
                        muzResult += loadWizardComponentLoadsModel.W * lwclmMuz.W;
                        muxResult += loadWizardComponentLoadsModel.W * lwclmMux.W;
                        muyResult += loadWizardComponentLoadsModel.W * lwclmMuy.W;
                    }
                    if (loadWizardComponentLoadsModel.LXC != 0)
                    {
                        ldEvaluation.Append("LXC," + loadWizardComponentLoadsModel.LXC.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.LXC * lwclmNuz.LXC;
                        vuxResult += loadWizardComponentLoadsModel.LXC * lwclmVux.LXC;
                        vuyResult += loadWizardComponentLoadsModel.LXC * lwclmVuy.LXC;
                        muzResult += loadWizardComponentLoadsModel.LXC * lwclmMuz.LXC;
                        muxResult += loadWizardComponentLoadsModel.LXC * lwclmMux.LXC;
                        muyResult += loadWizardComponentLoadsModel.LXC * lwclmMuy.LXC;
                    }
                    if (loadWizardComponentLoadsModel.C != 0)
                    {
                        ldEvaluation.Append("C," + loadWizardComponentLoadsModel.C.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.C * lwclmNuz.C;
                        vuxResult += loadWizardComponentLoadsModel.C * lwclmVux.C;
                        vuyResult += loadWizardComponentLoadsModel.C * lwclmVuy.C;
                        muzResult += loadWizardComponentLoadsModel.C * lwclmMuz.C;
                        muxResult += loadWizardComponentLoadsModel.C * lwclmMux.C;
                        muyResult += loadWizardComponentLoadsModel.C * lwclmMuy.C;
                    }
                    if (loadWizardComponentLoadsModel.C7 != 0)
                    {
                        ldEvaluation.Append("C7," + loadWizardComponentLoadsModel.C7.ToString(CultureInfo.InvariantCulture) + "|");
                        nuzResult += loadWizardComponentLoadsModel.C7 * lwclmNuz.C7;
                        vuxResult += loadWizardComponentLoadsModel.C7 * lwclmVux.C7;
                        vuyResult += loadWizardComponentLoadsModel.C7 * lwclmVuy.C7;
                        muzResult += loadWizardComponentLoadsModel.C7 * lwclmMuz.C7;
                        muxResult += loadWizardComponentLoadsModel.C7 * lwclmMux.C7;
                        muyResult += loadWizardComponentLoadsModel.C7 * lwclmMuy.C7;
                    }
                    // LXC, C and C7 are the crane loads of combination 7 and are folded back
                    // above like the other loads.
                    if (loadWizardComponentLoadsModel.E != 0)
                    {
                        // E is written last with no trailing '|'. Every other pair keeps its
                        // trailing '|', so a definition without E ends with a separator. The
                        // parser above copes with this because the empty piece after the last '|'
                        // matches no key.
                        ldEvaluation.Append("E," + loadWizardComponentLoadsModel.E.ToString(CultureInfo.InvariantCulture) + string.Empty);
                        nuzResult += loadWizardComponentLoadsModel.E * lwclmNuz.E;
                        vuxResult += loadWizardComponentLoadsModel.E * lwclmVux.E;
                        vuyResult += loadWizardComponentLoadsModel.E * lwclmVuy.E;
                        muzResult += loadWizardComponentLoadsModel.E * lwclmMuz.E;
                        muxResult += loadWizardComponentLoadsModel.E * lwclmMux.E;
                        muyResult += loadWizardComponentLoadsModel.E * lwclmMuy.E;
                    }
                    // Writing these values back onto the row model replaces the stored definition
                    // and the six results in one step when the details close.
                    loadWizardModel.LoadDefinition = ldEvaluation.ToString();
                    loadWizardModel.Nuz = nuzResult;
                    loadWizardModel.Vux = vuxResult;
                    loadWizardModel.Vuy = vuyResult;
                    loadWizardModel.Mux = muxResult;
                    loadWizardModel.Muy = muyResult;
                    loadWizardModel.Muz = muzResult;
                }
                _applicationLogger.DebugAsync("Row details visibility change completed successfully");
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_RowDetailsVisibilityChanged", ex);
            }
        }
        private void CustomCombinationsDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                
                DataGrid dataGrid = sender as DataGrid;
                int idx = dataGrid.SelectedIndex;
                var dataGridRow = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(idx);

                if (dataGridRow != null)
                {
                    dataGridRow.DetailsVisibility = (dataGridRow.DetailsVisibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_MouseDoubleClick", ex);
            }
        }
        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The Tag holds the owning DataGridRow. Collapsing it raises the
                // visibility-changed handler, which recomputes the row.
                var dataGridRow = (DataGridRow)((Button)sender).Tag;
                dataGridRow.DetailsVisibility = Visibility.Collapsed;
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function UpdateButton_Click", ex);
            }
        }
        private void btnTemplate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.InfoAsync("Starting template file creation", new Dictionary<string, object> {
            { "SelectedLoadCombinationValue", Globals.Default.SelectedLoadCombinationValue },
            { "CurrentCulture", Globals.Default.CurrentCulture }
        });

                string filePath = string.Empty;
                switch (Globals.Default.SelectedLoadCombinationValue)
                {   
                    case 6:
                        // Templates are cached in the temp folder per combination and culture. An
                        // existing file is reused and never rewritten. A culture outside the four
                        // listed writes nothing, so Process.Start then fails on a missing file and
                        // the error is logged.
                        filePath = Path.Combine(Path.GetTempPath(), $"LoadComponents_6_ImportTemplate_{Globals.Default.CurrentCulture.ToString()}.xlsx");
                        if (!File.Exists(filePath))
                        {
                            if (Globals.Default.CurrentCulture == Shared.Cultures.English_CA)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_6_ImportTemplate_English);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.French_CA)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_6_ImportTemplate_French);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.Spanish_ES)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_6_ImportTemplate_Spanish);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.German_DE)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_6_ImportTemplate_German);
                            }
                        }
                        System.Diagnostics.Process.Start(filePath);
                        break;
                    case 7:
                        filePath = Path.Combine(Path.GetTempPath(), $"LoadComponents_7_ImportTemplate_{Globals.Default.CurrentCulture.ToString()}.xlsx");
                        if (!File.Exists(filePath))
                        {
                            if (Globals.Default.CurrentCulture == Shared.Cultures.English_CA)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_7_ImportTemplate_English);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.French_CA)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_7_ImportTemplate_French);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.Spanish_ES)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_7_ImportTemplate_Spanish);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.German_DE)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_7_ImportTemplate_German);
                            }
                        }
                        System.Diagnostics.Process.Start(filePath);
                        break;

                    // Any combination value other than 6 or 7 uses the general template.
                    default:
                        filePath = Path.Combine(Path.GetTempPath(), $"LoadComponents_0_ImportTemplate_{Globals.Default.CurrentCulture.ToString()}.xlsx");
                        if (!File.Exists(filePath))
                        {
                            if (Globals.Default.CurrentCulture == Shared.Cultures.English_CA)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_0_ImportTemplate_English);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.French_CA)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_0_ImportTemplate_French);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.Spanish_ES)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_0_ImportTemplate_Spanish);
                            }
                            else if (Globals.Default.CurrentCulture == Shared.Cultures.German_DE)
                            {
                                File.WriteAllBytes(filePath, Properties.Resources.LoadComponents_0_ImportTemplate_German);
                            }
                        }
                        System.Diagnostics.Process.Start(filePath);
                        break;
                }

                _applicationLogger.InfoAsync("Template file created and opened successfully", new Dictionary<string, object> {
            { "TemplatePath", filePath },
            { "FileExists", File.Exists(filePath) }
        });
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function btnTemplate_Click", ex);
            }
        }
        private void CustomCombinationsDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            CustomLoadCombinationDefinition.Header = LocalizedText.ResultantDefinition;
        }
        private void DGcomponents_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            _applicationLogger.DebugAsync("Entered method DGcomponents_AutoGeneratingColumn.");
            try
            {
                //To stop the column named Type from being generated
                if (e.PropertyName == "Type")
                {
                    e.Cancel = true;
                }
                switch (Globals.Default.SelectedLoadCombinationValue)
                {
                    case 6:
                        if (e.PropertyName == "D" || e.PropertyName == "L" || e.PropertyName == "S" || e.PropertyName == "W" || e.PropertyName == "E")
                        {

                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    case 7:
                        if (e.PropertyName == "D" || e.PropertyName == "LXC" || e.PropertyName == "C" || e.PropertyName == "C7" || e.PropertyName == "S" || e.PropertyName == "W" || e.PropertyName == "E")
                        {
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;

                    default:
                        if (e.PropertyName == "LXC" || e.PropertyName == "C" || e.PropertyName == "C7")
                        {
                            e.Cancel = true;
                        }
                        break;
                }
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

                DataGridTextColumn textColumn = e.Column as DataGridTextColumn;
                textColumn.Binding = new Binding(e.PropertyName)
                {
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
                    ConverterCulture = System.Globalization.CultureInfo.CurrentCulture
                };
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function DGcomponents_AutoGeneratingColumn", ex);
            }
        }
        private void CustomCombinationsDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            try
            {
                if (e.PropertyName == "LoadType" || e.PropertyName == "IsSelected" ||
                    e.PropertyName == "IsReadonly" || e.PropertyName == "LoadDefinition" || e.PropertyName == "Nux" || e.PropertyName == "Nuy")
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
                    var textColumn = e.Column as DataGridTextColumn;
                    textColumn.Binding = new Binding(e.PropertyName) { ConverterCulture = System.Globalization.CultureInfo.CurrentCulture };
                    // Every result column in the custom grid is read-only. Results change only
                    // through the row-details factor editor.
                    textColumn.IsReadOnly = true;
                }
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_AutoGeneratingColumn", ex);
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataGrid dataGrid = ((Button)sender).CommandParameter as DataGrid;
                int idx = dataGrid.SelectedIndex;
                var dataGridRow = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(idx);

                if (dataGridRow != null)
                {
                    dataGridRow.DetailsVisibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function Button_Click", ex);
            }
        }
        private void DGcomponents_AutoGeneratedColumns(object sender, EventArgs e)
        {
            try
            {
                DataGrid dataGrid = sender as DataGrid;
                if (dataGrid != null)
                {
                    // Moves the first generated column to the end of the factor grid.
                    dataGrid.Columns[0].DisplayIndex = (dataGrid.Columns.Count - 1);
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in DGcomponents_AutoGeneratedColumns", ex);
            }

        }
        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left
                    || e.Key == Key.Right || e.Key == Key.Tab || e.Key == Key.Return)
                {
                    DataGrid dataGrid = (DataGrid)sender;
                    int column = dataGrid.Columns.IndexOf(dataGrid.CurrentColumn);
                    int rows = UDCombinationsDataGrid.Items.Count;
                    if (dataGrid.SelectedCells.Count >= 1)
                    {
                        int row = dataGrid.Items.IndexOf(dataGrid.SelectedCells[0].Item);

                        // Navigation keys in column 6 of the last row add a new user-defined
                        // combination. All other keys go through the numeric filter.
                        if (column.Equals(6) && (row == rows - 1))
                        {
                            ((DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel.popUpLoadWizardViewModel)this.DataContext).OnAddUserCombinationClick(UDCombinationsDataGrid);

                        }
                    }
                }
                else
                {
                    HandleNumericInput(e);
                }
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function OnKeyDownHandler", ex);
            }
        }
        private void CustomCombinationsDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Tab)
                {
                    DataGrid dataGrid = (DataGrid)sender;
                    int column = dataGrid.Columns.IndexOf(dataGrid.CurrentColumn);

                    int rows = CustomCombinationsDataGrid.Items.Count;
                    var dataGridRow = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(CustomCombinationsDataGrid.SelectedIndex);

                    // Tab on the first column of the last row adds a custom combination, but only
                    // while that row's details are closed.
                    if (column.Equals(0) && ((rows - 1) == CustomCombinationsDataGrid.SelectedIndex) && (dataGridRow.DetailsVisibility == Visibility.Collapsed))
                    {
                        ((DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel.popUpLoadWizardViewModel)this.DataContext).OnAddCustomCombinationClick(CustomCombinationsDataGrid);
                    }
                }
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function CustomCombinationsDataGrid_PreviewKeyDown", ex);
            }
        }
        private void DGcomponents_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left
                   || e.Key == Key.Right || e.Key == Key.Tab || e.Key == Key.Return)
                {
                    DataGrid dataGrid = (DataGrid)sender;
                    int column = dataGrid.Columns.IndexOf(dataGrid.CurrentColumn);
                    int rows = CustomCombinationsDataGrid.Items.Count;
                    if (dataGrid.SelectedCells.Count >= 1)
                    {
                        // Navigation keys in column 10 of the factor grid add a new custom
                        // combination when the last custom row is selected.
                        if (column.Equals(10) && (CustomCombinationsDataGrid.SelectedIndex == rows - 1))
                        {
                            ((DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel.popUpLoadWizardViewModel)this.DataContext).OnAddCustomCombinationClick(CustomCombinationsDataGrid);

                        }
                    }
                }
                else
                {
                    HandleNumericInput(e);
                }
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function DGcomponents_PreviewKeyDown", ex);
            }
        }
        private void DGLoadComponents_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Tab || e.Key == Key.Return)
                {
                    // Marks that the edit came from this wizard, presumably for handlers elsewhere
                    // in the app.
                    Globals.Default.IsFromLoadWizard = true;
                }
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function DGLoadComponents_KeyDown", ex);
            }
        }
        private void DGLoadComponents_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left
                   || e.Key == Key.Right || e.Key == Key.Tab || e.Key == Key.Return)
                {
                    Globals.Default.IsFromLoadWizard = true;
                }
                else
                {
                    HandleNumericInput(e);
                }
            }

            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in function DGLoadComponents_PreviewKeyDown", ex);
            }
        }
        private void DGLoadComponents_LostFocus(object sender, RoutedEventArgs e)
        {
            Globals.Default.IsFromLoadWizard = true;
        }
        private void DGLoadComponents_Selected(object sender, RoutedEventArgs e)
        {
            Globals.Default.IsFromLoadWizard = true;        
        }
        /// <summary>
        /// Returns true and marks the key handled when the key is rejected. Outside a focused
        /// TextBox every key passes.
        /// </summary>
        private bool HandleNumericInput(KeyEventArgs e)
        {
            // Check if the focused element is a textbox
            // Nu (form of compression) and Vu (form of shear) input cell
            if (Keyboard.FocusedElement is System.Windows.Controls.TextBox textBox)
            {
                // Determine the character corresponding to the key pressed
                char? keyChar = null;
                char decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                // Key.D0 to Key.D9 and Key.NumPad0 to Key.NumPad9 are contiguous ranges, so the
                // offset from 0 gives the digit. Adding 48 turns it into a character code, for
                // example Key.D7 gives 48 + 7, which is '7'.
                if (e.Key >= Key.D0 && e.Key <= Key.D9)
                {
                    keyChar = (char)(48 + (e.Key - Key.D0)); // Convert to numeric char (0-9)
                }
                else if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                {
                    keyChar = (char)(48 + (e.Key - Key.NumPad0)); // Convert to numeric char (0-9)
                }
                else if (e.Key == Key.Decimal || e.Key == (decimalSeparator == ',' ? Key.OemComma : Key.OemPeriod))
                {
                    // The current culture's separator is accepted, as the culture-bound binding reads it.
                    keyChar = decimalSeparator; // Decimal point
                }
                else if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
                {
                    keyChar = '-'; // Minus sign
                }
                // If the key is not a number or relevant symbol, ignore the keypress

                if (!keyChar.HasValue)
                {
                    if (e.Key == Key.Escape || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Home || e.Key == Key.End
                        || (Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    {
                        return false;
                    }
                    e.Handled = true;
                    return true;
                }

                // The text prior to the change
                string textBefore = textBox.Text;

                // Calculate the text that will result after the key is pressed
                string textAfter = textBefore.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, keyChar.Value.ToString());

                // Remove the leading negative sign for length validation if it exists
                string textToValidate = textAfter.TrimStart('-');

                // Count digits before the decimal point
                int digitsBeforeDecimal = textToValidate.TakeWhile(c => c != decimalSeparator).Count(char.IsDigit);

                // Determine max digits before decimal based on the selected design unit
                int maxDigitsBeforeDecimal;
                
                // Unit system 1 allows 7 whole digits and any other allows 4. For example, with
                // limit 4, typing a fifth digit into "1234" is refused.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    maxDigitsBeforeDecimal = 7;
                }
                else
                {
                    maxDigitsBeforeDecimal = 4;
                }
                // Check if the number of digits exceeds max allowed before the decimal point
                if (digitsBeforeDecimal > maxDigitsBeforeDecimal)
                {
                    e.Handled = true;
                    return true;
                }

                // Check if there's a decimal and validate digits after the decimal point
                int decimalIndex = textAfter.IndexOf(decimalSeparator);
                // At most two digits may follow the first separator. A second one is not rejected here.
                if (decimalIndex >= 0 && textAfter.Substring(decimalIndex + 1).Count(char.IsDigit) > 2)
                {
                    e.Handled = true;
                    return true;
                }

                return false;
            }

            return false;

        }

    }
}

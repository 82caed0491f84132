/*
 * Builds the print-report options panel for the current design. On construction it resolves its
 * services, makes sure the local reports folder exists, binds a PrintDesignReportViewModel as data
 * context and defaults to a full summary with every section ticked and locked. For the slab and
 * CMUWall presets it asks CheckIfCompetitorProductExists for a competitor, then sets the
 * competitor-report checkbox, its grid and the info row from that answer and the selected anchor
 * brand. When FEA is switched on in app settings and the slab's FEA status is valid, it subscribes
 * to the heat-map popup message and starts loading the heat map window. Much of the state it reads
 * and writes lives in Globals.Default and the business singletons, not in the control.
 */
using DevExpress.XtraCharts;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UIPresentation.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Color = DevExpress.Drawing.DXColor;
using WinForms = System.Windows.Forms;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintDesignReport : UserControl
    {
        /// <summary>
        /// Resolved from the service locator as a field initializer, so it runs before the
        /// constructor body. The constructor itself reads the RectangularSlab.Instance singleton,
        /// not this field.
        /// </summary>
        RectangularSlab rectangularSlab = ServiceLocator.GetRequiredService<RectangularSlab>();
        readonly IApplicationLogger logger;
        /// <summary>
        /// Captured once when the control is created, so later changes to ReportsLocalPathName do
        /// not reach this instance.
        /// </summary>
        public string ReportPath = Globals.Default.ReportsLocalPathName;
        public RectangularSlabBusinessObject _rectangularSlabBusinessObject;
        object HeatMapContent;
        /// <summary>
        /// Not set by the constructor, which drives the ChkIncludeCompetitorReport checkbox
        /// directly.
        /// </summary>
        public bool IncludeCompetitorReport { get; set; }
        /// <summary>
        /// Filled from the second tuple item of CheckIfCompetitorProductExists. It keeps its
        /// default of 0 when the preset is neither slab nor CMUWall.
        /// </summary>
        public int CompetitorACIMechanicalEmbedmentID { get; set; }
        /// <summary>
        /// First tuple item; it decides which branch sets up the competitor controls.
        /// </summary>
        public bool CompetitorProductExists { get; set; }
        /// <summary>
        /// Third tuple item, stored alongside the mechanical embedment id.
        /// </summary>
        public int ACIChemicalId { get; set; }
        /// <summary>
        /// Static, so every new PrintDesignReport overwrites the one reference shared by all
        /// instances.
        /// </summary>
        static IOpenLibraryRepository _openLibraryRepository;
        /// <summary>
        /// Backing lists for the tension and shear graphs of the selected product and of the
        /// competitor. Each stays null until a caller assigns the matching property.
        /// </summary>
        private List<GraphData> _tensionGraphdataProperties;
        public List<GraphData> TensionGraphdataProperties { get => _tensionGraphdataProperties; set => _tensionGraphdataProperties = value; }
        private List<GraphData> _competitorTensionGraphdataProperties;
        public List<GraphData> CompetitorTensionGraphdataProperties { get => _competitorTensionGraphdataProperties; set => _competitorTensionGraphdataProperties = value; }
        private List<GraphData> _shearGraphdataProperties;
        public List<GraphData> ShearGraphdataProperties { get => _shearGraphdataProperties; set => _shearGraphdataProperties = value; }
        private List<GraphData> _competitorShearGraphdataProperties;
        public List<GraphData> CompetitorShearGraphdataProperties { get => _competitorShearGraphdataProperties; set => _competitorShearGraphdataProperties = value; }
        DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompetitorCalculationResult competitorCalculationResult;
        public PrintDesignReport()
        {
            InitializeComponent();
            // Resolved before the try block, so a failure here escapes the constructor as an
            // exception instead of being logged by the catch below.
            _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
            try
            {
                logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
                // CreateDirectory also builds any missing parent folders, so a nested reports path
                // works on first run.
                if (!Directory.Exists(ReportPath))
                {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    logger.InfoAsync($"Verified {ReportPath} does not exist:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    Directory.CreateDirectory(ReportPath);
                }
                // Copies the active preset into the print setting at the moment the control is
                // created.
                Globals.Default.PrintProjectSelectedDesign = Globals.Default.SelectedDesignPreset;
                var viewModel = ServiceLocator.GetRequiredService<PrintDesignReportViewModel>();
                DataContext = viewModel;
                // Reset to 0 each time a report control is built, so a value left from a previous
                // report does not carry over.
                Globals.Default.Hnom_US_Report = 0;
                // The FEA option shows only when the preset is slab or CMUWall and the FEAEnabled
                // setting is exactly the string true. A missing key reads as null and a value such
                // as True fails the ordinal comparison, so both hide it.
                TextblockFEAAnalysis.Visibility = ChkFEAAnalysis.Visibility = ((Globals.Default.SelectedDesignPreset == DesignPresets.Rectangular_Concrete_Slab || Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall) && ConfigurationManager.AppSettings["FEAEnabled"] == "true") ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                FullSummaryRadio.IsChecked = true;
                ShortSummaryRadio.IsChecked = CustomSummaryRadio.IsChecked = false; // sets the Fullsummaryradio option as default
                // Always true here because the line above just set it, so this block is the
                // full-summary setup.
                if (FullSummaryRadio.IsChecked == true)
                {
                    // Full summary includes all four sections and locks them so the user can't
                    // untick any.
                    ChkProjectdataandSummary.IsChecked = ChkGeometryandLoadinformation.IsChecked = ChkDetailedResults.IsChecked = ChkFEAAnalysis.IsChecked = true;
                    ChkProjectdataandSummary.IsEnabled = ChkGeometryandLoadinformation.IsEnabled = ChkDetailedResults.IsEnabled = false;
                    ChkFEAAnalysis.IsEnabled = false;
                    // This test names the same presets as the FEA checks in this constructor:
                    // the slab and CMUWall.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Rectangular_Concrete_Slab || Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                    {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                        logger.InfoAsync("Verified selected design preset is Rectangular-slab:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                        (bool, int, int) competitorEmbedment = CheckIfCompetitorProductExists();
                        CompetitorACIMechanicalEmbedmentID = competitorEmbedment.Item2;
                        CompetitorProductExists = competitorEmbedment.Item1;
                        ACIChemicalId = competitorEmbedment.Item3;
                        if (CompetitorProductExists)
                        {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                            logger.InfoAsync("Verified Competitor Product Exists:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                            infoRow.Visibility = Visibility.Collapsed;
                            // The brand id comes from the slab singleton's selected anchor for the
                            // slab preset and from the CMU wall singleton otherwise. Only the
                            // value 1 takes the else branch.
                            if ((Globals.Default.SelectedDesignPreset == DesignPresets.Rectangular_Concrete_Slab ?
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId :
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorBrandId) != 1)
                            {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                logger.InfoAsync("Verified selected anchor brand is not BRATERIO:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                // Any brand other than 1, for example 3, gets the competitor
                                // report forced on and locked, with its grid shown.
                                ChkIncludeCompetitorReport.IsChecked = true;
                                ChkIncludeCompetitorReport.IsEnabled = false; // disabling checkbox if not braterio
                                gridCompetitorReport.Visibility = Visibility.Visible;
                            }
                            else
                            {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                logger.InfoAsync("Verified selected anchor brand is BRATERIO:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                // Brand 1 starts with the report unticked but free to tick, while
                                // the grid stays collapsed.
                                ChkIncludeCompetitorReport.IsChecked = false;
                                ChkIncludeCompetitorReport.IsEnabled = true; // enable in case of braterio
                                gridCompetitorReport.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                            logger.InfoAsync("Verified Competitor Product does not Exist:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                            // With no competitor found, brand 3 still shows the grid and the info
                            // row but leaves the checkbox unticked and locked. Every other brand
                            // hides both.
                            if ((Globals.Default.SelectedDesignPreset == DesignPresets.Rectangular_Concrete_Slab ?
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId :
                                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorBrandId) == 3)
                            {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                logger.InfoAsync("Verified selected anchor brand is HILTI:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                gridCompetitorReport.Visibility = Visibility.Visible;
                                ChkIncludeCompetitorReport.IsChecked = false;
                                ChkIncludeCompetitorReport.IsEnabled = false; // disabling checkbox since no competitor products exist
                                infoRow.Visibility = Visibility.Visible;
                            }
                            else
                            {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                logger.InfoAsync("Verified selected anchor brand is not HILTI:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                                gridCompetitorReport.Visibility = Visibility.Collapsed;
                                ChkIncludeCompetitorReport.IsChecked = false;
                                ChkIncludeCompetitorReport.IsEnabled = false; // disabling checkbox since no competitor products exist
                                infoRow.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    else
                    {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                        logger.InfoAsync("Verified selected design preset is not Rectangular-slab or CMUWall:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                        // For other presets the checkbox is unticked, but its IsEnabled is left as
                        // the markup set it.
                        gridCompetitorReport.Visibility = Visibility.Collapsed;
                        ChkIncludeCompetitorReport.IsChecked = false;
                        infoRow.Visibility = Visibility.Collapsed;
                    }
                }
                // Runs whatever summary option was chosen above, with the same exact-string test
                // on FEAEnabled.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Rectangular_Concrete_Slab || Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                    {
                        // The FEA status is read from the slab singleton's business object for
                        // both presets.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
                        {
                            // Removing any earlier subscription for this token first keeps
                            // repeated report controls from stacking handlers for the same
                            // message.
                            Messenger.Default.Unregister("InitialFEAPopupLoad", "InitialFEAPopupLoad");
                            // Registered before LoadHeatMapWindow, so the handler is already
                            // listening if that call sends the InitialFEAPopupLoad message.
                            Messenger.Default.Register<Window>("InitialFEAPopupLoad", OnInitialFEAPopupLoad, "InitialFEAPopupLoad"); //Register to FEA layout calling popup
                            ServiceLocator.GetRequiredService<FEALayoutViewModel>().LoadHeatMapWindow();
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                            logger.InfoAsync("Verified Heat map window is loaded:");
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                        }
                    }
                }
            }
            catch (Exception ex)
            {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                // Any exception in the try block is logged and swallowed, so the control still
                // appears with whatever settings were applied before the failure.
                logger.ErrorAsync("Error while initializing design report", ex);
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
            }
        }
    }
}

/*
 * Shows a design summary bound to a supplied view model and lets the user switch the design's main
 * unit system from a combo box. When the selection moves to a different unit, the handler converts
 * the stored anchor point coordinates and sends a series of token-named messages so that other
 * parts can convert their own values. It then closes the extra document tabs, commits the new unit
 * and reruns the calculation for the selected preset. State is shared through Globals.Default, and
 * the order of its flags matters: MainUnitSwitched and Is3DModelTriggered are set and cleared
 * around the messages.
 */
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for DesignSummary.xaml
    /// </summary>
    public partial class DesignSummary : UserControl
    {
         BackgroundWorker backgroundWorker;
         Window loadingWindow;
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// Instance for Dynamic unit conversion
        /// </summary>
        private readonly DynamicUnitsConversions uc = new DynamicUnitsConversions();
        /// <summary>
        /// Constructor for DesignSummary
        /// </summary>
        /// <param name="viewModel"> of DesignSummary</param>
        public DesignSummary(DesignSummaryViewModel viewModel, IApplicationLogger logger)
        {
            // Builds the XAML tree first, so cmbDesignUnits exists before it may be disabled
            // below.
            InitializeComponent();
            // A new summary starts with no pending unit switch.
            LoadSwitchUnits();
            backgroundWorker = new BackgroundWorker();
            loadingWindow = new Window();
            // For the brick wall preset or design method values 3 or 38, the combo is disabled, so
            // the user cannot pick a unit from it.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BrickWall ||
                Globals.Default.SelectedDesignMethod.Value == 3 ||
                Globals.Default.SelectedDesignMethod.Value == 38)
            {
                this.cmbDesignUnits.IsEnabled = false;
            }
            // Bindings in the XAML resolve against this view model.
            this.DataContext = viewModel;
            applicationLogger = logger;
        }

        #region Units Switch For Design Report
        /// <summary>
        /// Resets the main unit switch flag
        /// </summary>
        public void LoadSwitchUnits()
        {
            Globals.Default.MainUnitSwitched = false;
        }
        #endregion

        public object WpfMessageBox { get; private set; }

        #region Main Unit Switch for both Geometry input and BIM model
        /// <summary>
        /// Geometric main unit switch while change the main unit alone without InputJob Wizard perform.  
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">routedeventargs event</param>

        private void cmbDesignUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While IsLangChanged is set, the handler returns at once, so a selection change
            // during a language change is not treated as a unit switch.
            if (Globals.Default.IsLangChanged)
            {
                return;
            }

            try
            {
                if (cmbDesignUnits != null)
                {
                    var desUnit = cmbDesignUnits.SelectedItem?.ToString();
                    // Snapshots the old target unit before it is overwritten, so the check further
                    // down can compare old with new. For example, if ToCurrentDesignUnit is 1 and
                    // the user picks index 1, Temp becomes 1 and To becomes 2, so the switch runs.
                    Globals.Default.TempCurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;
                    Globals.Default.IsFromLoadWizard = false;

                    // Before the control is initialized, the handler stops here, before the target
                    // unit changes.
                    if (!this.IsInitialized)
                    {
                        return;
                    }

                    if (desUnit != null)
                    {
                        var indx = cmbDesignUnits.SelectedIndex;
                        // Index 0 maps to unit 1 and every other index maps to unit 2.
                        Globals.Default.ToCurrentDesignUnit = indx == 0 ? 1 : 2;
                    }
                }

                // Reselecting the unit already targeted leaves To equal to Temp, so none of the
                // switch work happens.
                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                {
                    Globals.Default.MainUnitSwitched = true;
                    Globals.Default.IsLoadWizardLoaded = true;

                    // Anchor points are converted only for presets other than these five.
                    if (Globals.Default.SelectedDesignPreset != DesignPresets.ShearDowels &&
                        Globals.Default.SelectedDesignPreset != DesignPresets.LapSplice &&
                        Globals.Default.SelectedDesignPreset != DesignPresets.StarterBar &&
                        Globals.Default.SelectedDesignPreset != DesignPresets.SpecialStructuralWall &&
                        Globals.Default.SelectedDesignPreset != DesignPresets.SpecialMomentFrame)
                    {
                        // Builds a new list of converted points: each coordinate goes through
                        // Conversion3D as a length string and is parsed back to double. Null
                        // entries are dropped.
                        List<AnchorPoint> Points = new List<AnchorPoint>();

                        foreach (AnchorPoint point in Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints)
                        {
                            if (point != null)
                            {
                                double px = Convert.ToDouble(uc.Conversion3D(point.X.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                double py = Convert.ToDouble(uc.Conversion3D(point.Y.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                                double pz = Convert.ToDouble(uc.Conversion3D(point.Z.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));

                                Points.Add(new AnchorPoint(px, py, pz, false, false));
                            }
                        }

                        // Clearing and refilling in place keeps the same list object, so any code
                        // holding a reference to listAnchorPoints sees the converted points.
                        Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                        Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(Points);
                    }

                    // The flag stays false while the switch messages below are sent, and becomes
                    // true just before the 3D render message.
                    Globals.Default.Is3DModelTriggered = false;

                    // For CMUWall, the installation and geometry switch messages are not sent;
                    // every other preset gets them.
                    if (Globals.Default.SelectedDesignPreset != DesignPresets.CMUWall)
                    {
                        Messenger.Default.Send(true, "InstallationSwitch");
                        Messenger.Default.Send(true, "GeometrySwitch");
                    }

                    // Each message carries true with a string token, and receivers registered for
                    // that token handle it.
                    Messenger.Default.Send(true, "ConstructionSwitch");
                    Messenger.Default.Send(true, "LoadSwitch");
                    Messenger.Default.Send(true, "ALoadSwitch");
                    Messenger.Default.Send(true, "AnchorSizeLoadBySwitch");
                    Messenger.Default.Send(true, "AnchorSwitch");
                    Messenger.Default.Send(true, "BasePlateSwitch");
                    Messenger.Default.Send(true, "LoadingSwitch");

                    Globals.Default.Is3DModelTriggered = true;

                    // These three messages go out after Is3DModelTriggered is set to true.
                    Messenger.Default.Send(true, "Call3DDataRender");
                    Messenger.Default.Send(true, "PIRResultSection");
                    Messenger.Default.Send(true, "AllUnitConversions");

                    // Tabs are closed before the new unit is committed.
                    CloseTab();

                    // MainUnitSwitched is cleared before the preset recalculation, and the design
                    // now stands in the chosen unit. Anything the calculations read therefore sees
                    // the switch as finished.
                    Globals.Default.MainUnitSwitched = false;
                    // CurrentDesignUnit changes only after every message and the tab closing.
                    // Until then, receivers see the old CurrentDesignUnit, while
                    // ToCurrentDesignUnit already holds the new one.
                    Globals.Default.CurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;

                    // Only the listed presets are recalculated. RectangularSlab and ColumnPedestal
                    // share one calculation, and the soffit calculation is called with two null
                    // arguments.
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.StarterBar:
                            StarterBar.Instance.CalculateStarterBars();
                            break;
                        case DesignPresets.LapSplice:
                            LapSplice.Instance.CalculateLapSplice();
                            break;
                        case DesignPresets.ShearDowels:
                            ShearDowels.Instance.CalculateShearDowels();
                            break;
                        case DesignPresets.SpecialMomentFrame:
                            SpecialMomentFrame.Instance.CalculateSpecialMomentFrame();
                            break;
                        case DesignPresets.SpecialStructuralWall:
                            SpecialStructuralWall.Instance.CalculateSpecialStructuralWall();
                            break;
                        case DesignPresets.RectangularSlab:
                        case DesignPresets.ColumnPedestal:
                            RectangularSlab.Instance.CalculateRectangularSlab();
                            break;
                        case DesignPresets.SoffitAnchorageIntoMetalDeck:
                            SoffitOfDeckMember.Instance.CalculateSODM(null, null);
                            break;
                        case DesignPresets.CMUWall:
                            MasonryCMUWall.Instance.CalculateCMUWall();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown, and ErrorAsync is not awaited. If a
                // failure happens after MainUnitSwitched is set and before it is cleared, the flag
                // stays true.
                applicationLogger.ErrorAsync("Error while unit switch DesignSummary - cmbDesignUnits_SelectionChanged: ", exception);
            }
        }
        #endregion

        private void CloseTab()
        {
            // Takes the first application window as MainWindow and reads its DocumentConatainer as
            // a DevExpress LayoutGroup.
            var mainWindow = Application.Current.Windows[0] as MainWindow;
            var docGroup = mainWindow.DocumentConatainer as LayoutGroup;
            var tabCount = docGroup.Items.Count;
            // With one or no items, nothing is closed. Otherwise the loop runs tabCount minus one
            // times, so with 4 items it runs 3 times.
            if (tabCount > 1)
            {
                for (int i = 1; i < tabCount; i++)
                {
                    // Each pass picks the first item that is not the visual model panel,
                    // ApprovalReport or TechnicalLiterature, so those three are never marked
                    // closed.
                    var item = docGroup.Items.FirstOrDefault(p => p.ActualCaption != LocalizedText.VisualModel && p.Name != "ApprovalReport" && p.Name != "TechnicalLiterature");
                    if (item != null) item.Closed = true;
                }
            }
        }
    }
}

/*
 * Code-behind for a WPF user control that uses the injected view model as its data context and
 * runs its LoadedCommand when the control loads. Its edit-layout button opens an anchor hole
 * layout document tab in the main window's document container, or activates that tab if it is
 * already open. The tab's close command goes to OnCloseButtonClick, which removes the panel and
 * updates the main window's layout panel. Binding source updates from inputs tagged with a
 * BMEProperties value are passed to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Geometric.ViewModel;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Geometric
{
    public partial class userControlBaseMountedGeometricView : UserControl
    {
        /// <summary>
        /// Records button clicks and any exceptions caught in the handlers below; those exceptions
        /// are logged rather than rethrown.
        /// </summary>
        private readonly IApplicationLogger applicationLogger;

        public userControlBaseMountedGeometricView(IApplicationLogger logger,
                                           userControlBaseMountedGeometricViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // WPF raises Loaded each time the control enters the visual tree, so LoadedCommand can
            // run more than once.
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
            this.applicationLogger = logger;
        }

        /// <summary>
        /// Opening new document tab to open anchor hole layout window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEditLayout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.applicationLogger.LogEvent("BME: Anchor edit layout button clicked");
                // The first window in the application's window list is taken as the main window.
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                // An existing panel named "AnchorPlate" means the layout is already open, so its
                // tab is found by caption and activated instead of adding a second panel.
                if (((LayoutGroup)mainWindow!.DocumentConatainer).Items.Where(x => x.Name == "AnchorPlate").ToList().Count > 0)
                {
                    ((LayoutGroup)mainWindow!.DocumentConatainer)
                        .Items.FirstOrDefault(p => p.TabCaption.ToString() == LocalizedText.AnchorHoleLayoutHeading)!.IsActive = true;
                }
                else
                {
                    // The Name "AnchorPlate" lets the check above find this panel on later clicks.
                    // The content is a bordered Frame holding a WndHoleLayout resolved from the
                    // service locator. The close command can always execute and passes the panel
                    // to OnCloseButtonClick.
                    DocumentPanel customDocumentPanel = new()
                    {
                        Caption = LocalizedText.AnchorHoleLayoutHeading,
                        Name = "AnchorPlate",
                        IsActive = true,
                        ShowCloseButton = true,
                        AllowFloat = false,
                        FloatOnDoubleClick = false,

                        Appearance =
                   {
                       Normal = {
                                TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0)},
                        Active = {
                                TabBackgroundColor = System.Windows.Media.Color.FromRgb(254,189,23),
                                 Foreground = System.Windows.Media.Brushes.Black
                                }
                   },
                        Content = new Frame()
                        {
                            BorderBrush = System.Windows.Media.Brushes.Black,//Borde colour
                            BorderThickness = new(2),
                            Content = ServiceLocator.GetRequiredService<WndHoleLayout>()
                        },
                        CloseCommand = new CustomCommand(this.OnCloseButtonClick, _ => true)
                    };
                    ((LayoutGroup)mainWindow!.DocumentConatainer).Add(customDocumentPanel);
                    (Application.Current.MainWindow as MainWindow)!.ToggleLayoutPanel();
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is not awaited, so the handler returns without waiting for the log
                // write.
                this.applicationLogger.ErrorAsync("BME: Error in function buttonEditLayout_Click", ex);
            }
        }

        /// <summary>
        /// Function to close the hole layout tab on click of hide button
        /// </summary>
        /// <param name="obj"></param>
        private void OnCloseButtonClick(object obj)
        {
            try
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                DocumentGroup documentGroup = mainWindow!.DocumentConatainer;
                // The close command supplies the panel. Any other object makes the cast throw, and
                // the catch below logs the exception.
                DocumentPanel customDocumentPanel = (DocumentPanel)obj;
                if (customDocumentPanel != null)
                {
                    documentGroup.Remove(customDocumentPanel);
                }
                // This runs even when no panel was passed and nothing was removed.
                mainWindow.CloseTabToggleLayoutPanel();
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("BME: Error in function OnCloseButtonClick", ex);
            }
        }

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Inputs whose Tag is not a BMEProperties value are ignored. The cast relies on the
            // constructor having set the view model as the DataContext.
            if ((e.TargetObject as FrameworkElement)?.Tag is BMEProperties property)
                ((userControlBaseMountedGeometricViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}

/*
 * Code-behind for the rectangular slab geometry editor, which works through a view model set as
 * its DataContext by the constructor. The editor forwards load, material selection and bound-edit
 * events to that view model's commands. Its two edit buttons each open a closable tab in the main
 * window's document container, holding a frame with either the base plate layout or the anchor
 * hole layout. A tab that is already open is reactivated instead. Text input is filtered to digits
 * and dots, and failures in the handlers are logged through the injected logger.
 */
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using DALRONO.TORMEREX.UIPresentation.UserControls._2DModelling.Base_Plate_Layout.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for userControlRectangularslabGeometric.xaml
    /// </summary>
    public partial class userControlRectangularslabGeometric : UserControl
    {
        #region variables
            /// <summary>
            /// Logger supplied by the constructor; every catch block in this control reports
            /// through it.
            /// </summary>
            IApplicationLogger applicationLogger;
         #endregion

        // the ContructorInjectionsMethod is a constructor where the objects are intialized by injection
        public userControlRectangularslabGeometric(IApplicationLogger logger, userControlRectangularslabGeometricViewModel viewModel)
        {
            InitializeComponent();
            // Marking mouse-down on the material popup as handled stops the click from bubbling to
            // parent elements.
            this.popupPlateMaterial.MouseDown += PopupPlateMaterial_MouseDown;
            this.DataContext = viewModel;
            // The load command runs on every Loaded event, not only on the first one.
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
            this.applicationLogger = logger;
        }
        private void PopupPlateMaterial_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        #region HelperFunction
        /// <summary>
        /// Input filter for numeric text boxes: setting Handled discards the typed text.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // Matches any run of characters other than digits and dots. For example, "7" and
                // "." pass and "a" or "-" is blocked. Dots are not counted, so "1.2.3" can still
                // be entered.
                Regex regex = new Regex("[^0-9.]+");
                e.Handled = regex.IsMatch(e.Text);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function NumberValidationTextBox", ex, null);
            }
        }

        #endregion

        // Another plate material fills the editor with its yield strength, E, Poisson's ratio and
        // safety factor.
        private void comboBoxMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e) => ((userControlRectangularslabGeometricViewModel)DataContext).MaterialDefaultValuesCommand?.Execute(comboBoxMaterial.SelectedIndex);

        /// <summary>
        /// Opens the base plate layout in a document tab named "BasePlate", or brings that tab to
        /// the front if it is already open.
        /// </summary>
        private void buttonBPEditGeometry_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("BasePlate edit geometry button clicked", null, null);
                // The main window is taken as the first entry in the application's window list.
                var mainWindow = Application.Current.Windows[0] as MainWindow;

                LayoutGroup documentGroup = mainWindow.DocumentConatainer;

                // The open tab is detected by its Name, but it is brought to the front by matching
                // its caption against the localized heading.
                if (documentGroup.Items.Where(x => x.Name == "BasePlate").ToList().Count > 0)
                {
                    ((DevExpress.Xpf.Docking.BaseLayoutItem)documentGroup.Items.FirstOrDefault(p => p.TabCaption.ToString() == LocalizedText.BasePlateHeading)).IsActive = true;
                }
                else
                {
                    // Builds a docked, closable tab that cannot float, so the layout editor stays
                    // inside the document container.
                    DocumentPanel documentPanel = new DocumentPanel();
                    documentPanel.Caption = LocalizedText.BasePlateHeading;
                    documentPanel.Name = "BasePlate";
                    documentPanel.IsActive = true;
                    documentPanel.ShowCloseButton = true;
                    documentPanel.AllowFloat = false;
                    documentPanel.FloatOnDoubleClick = false;
                    
                    // tab header color properties
                    documentPanel.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    documentPanel.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    documentPanel.Appearance.Active.Foreground = Brushes.Black;
                

                    //// tab header color properties
                    documentPanel.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    documentPanel.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    documentPanel.Appearance.Active.Foreground = Brushes.Black;
                    // The frame hosts a new PlateLayoutWindow each time the tab is created, so
                    // closing and reopening starts from a fresh instance.
                    Frame frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2);
                    frame.Content = new PlateLayoutWindow();

                    (documentPanel).Content = frame;
                    (documentPanel).CloseCommand = new CustomCommand(OnCloseButtonClick, _ => true);
                    // The panel is added before the layout panel is toggled, so the toggle sees
                    // the new tab.
                    documentGroup.Add(documentPanel);
                    (Application.Current.MainWindow as MainWindow).ToggleLayoutPanel();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function buttonBPEditGeometry_Click", ex, null);
            }
        }
        /// <summary>
        /// Close handler shared by both tabs. The command parameter is treated as the DocumentPanel
        /// to remove. A null parameter skips the removal, but the layout panel is still restored.
        /// </summary>
        private void OnCloseButtonClick(object obj)
        {
            try
            {
                var mainWindow = Application.Current.MainWindow as MainWindow;
                //Removing a Tab
                DevExpress.Xpf.Docking.DocumentGroup group = mainWindow.DocumentConatainer;
                // A parameter of any other type fails this cast, and the failure is logged by the
                // general catch.
                DevExpress.Xpf.Docking.DocumentPanel tabItem = (DevExpress.Xpf.Docking.DocumentPanel)obj;
                if (tabItem != null)
                {
                    group.Remove(tabItem);
                }
                // Reverses the ToggleLayoutPanel call made when the tab was opened.
                mainWindow.CloseTabToggleLayoutPanel();

            }
            catch (devDept.EyeshotException eyeshotException)
            {
                // Eyeshot exceptions are logged with their own message, ahead of the general
                // handler.
                applicationLogger.ErrorAsync("EyeshotException in function OnCloseButtonClick", eyeshotException, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function OnCloseButtonClick", ex, null);
            }
        }

        /// <summary>
        /// Same open-or-activate flow as the base plate button, for the anchor hole layout tab
        /// named "AnchorPlate".
        /// </summary>
        private void buttonEditLayout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor layout edit layout button clicked", null, null);
                var mainWindow = Application.Current.Windows[0] as MainWindow;

                LayoutGroup documentGroup = mainWindow.DocumentConatainer;

                if (documentGroup.Items.Where(x => x.Name == "AnchorPlate").ToList().Count > 0)
                {
                    ((DevExpress.Xpf.Docking.BaseLayoutItem)documentGroup.Items.FirstOrDefault(p => p.TabCaption.ToString() == LocalizedText.AnchorHoleLayoutHeading)).IsActive = true;
                }
                else
                {
                    DocumentPanel documentPanel = new DocumentPanel();
                    documentPanel.Caption = LocalizedText.AnchorHoleLayoutHeading;
                    documentPanel.Name = "AnchorPlate";
                    documentPanel.IsActive = true;
                    documentPanel.ShowCloseButton = true;
                    documentPanel.AllowFloat = false;
                    documentPanel.FloatOnDoubleClick = false;
                    
                    // tab header color properties
                    documentPanel.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    documentPanel.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    documentPanel.Appearance.Active.Foreground = Brushes.Black;
                

                    //// tab header color properties
                    documentPanel.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    documentPanel.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    documentPanel.Appearance.Active.Foreground = Brushes.Black;
                    Frame frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2);
                    // Unlike the base plate tab, the hole layout window is resolved from the
                    // service locator rather than constructed here.
                    frame.Content = ServiceLocator.GetRequiredService<WndHoleLayout>();

                    (documentPanel).Content = frame;
                    (documentPanel).CloseCommand = new CustomCommand(OnCloseButtonClick, _ => true);
                    documentGroup.Add(documentPanel);
                    (Application.Current.MainWindow as MainWindow).ToggleLayoutPanel();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function buttonEditLayout_Click", ex, null);
            }
        }

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Only elements whose Tag holds a CBPProperties value trigger the update. Bindings on
            // untagged elements are ignored.
            if ((e.TargetObject as FrameworkElement)?.Tag is CBPProperties property)
                ((userControlRectangularslabGeometricViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}

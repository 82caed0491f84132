/*
 * Code-behind for the startup screen: it sets shared flags on Globals.Default, reads and writes
 * the StartupProjectViewModel held in DataContext, and steps a six-button carousel (flipView).
 * Projects open by one of three routes. Either file dialog passes the chosen path to
 * viewModel.BrowseProject with DesignPresets.New. A double-click on a recent file re-browses that
 * entry with its own presets. The Open button calls viewModel.OpenProject on the current
 * selection. On load, a design method is picked from the profile country unless preferences were
 * already set. Most handlers catch exceptions and send them to the logger instead of letting them
 * escape.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Configuration;
using System.Globalization;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Windows.Threading;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for StartupProject.xaml
    /// </summary>
    public partial class StartupProject : UserControl
    {
        /// <summary>
        /// Logger that most catch blocks below report to.
        /// </summary>
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// Carousel stepping direction read by ChangeImage; the advance only happens while this
        /// equals "to".
        /// </summary>
        string flip_direction = "to";
        private readonly DispatcherTimer _timer = new DispatcherTimer();
        private DateTime _lastChange;
        public StartupProject(IApplicationLogger logger, StartupProjectViewModel viewModel)
        {
            InitializeComponent();             
            // The flag stays true until the Unloaded handler clears it, and Hnom_US_Report is
            // reset to 0 each time the screen is built. The view model set next as DataContext is
            // what every handler below casts back.
            Globals.Default.StartupScreenLoaded = true;
            Globals.Default.Hnom_US_Report = 0;
            applicationLogger = logger;
            this.DataContext = viewModel;
        }

        private void StackPanelBrowse_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = Path.Combine(Globals.Default.AppSettingsFolderPath, "TORMEREX");
            // This dialog offers only .tormerex files, unlike the Open button, which also accepts .pda.
            openFileDialog.Filter = "TORMEREX files(.tormerex) | *.tormerex";
            if (openFileDialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                // The as-cast and null check make the click do nothing if DataContext is not a
                // StartupProjectViewModel.
                var viewModel = this.DataContext as StartupProjectViewModel;
                if (viewModel != null)
                {
                    viewModel.BrowseProject(new Utility.RecentFileContent() { FilePath = openFileDialog.FileName, Presets = DesignPresets.New, DesignType = "Project" }, true);
                }
            }
        }

        private void DisplayedItemChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        /// <summary>
        /// Advances the carousel one item and wraps around. With 6 items and SelectedIndex 5, (5 +
        /// 1) % 6 = 0, so it returns to the first item. An empty carousel makes the modulo throw
        /// DivideByZeroException, which the catch logs and reports in a message box.
        /// </summary>
        private void ChangeImage(object sender, Object o)
        {
            try
            {
                // Clears every indicator button's highlight before the new item is selected.
                removeFillColor();
                // Count number of elements in carousel
                int maxIndex = flipView.Items.Count;
                int newIndex = 0;
                if (flip_direction == "to")
                {
                    newIndex = (flipView.SelectedIndex + 1) % maxIndex;
                    if (((flipView.SelectedIndex + 1) % maxIndex) == 0)
                    {
                        newIndex = 0;
                        flip_direction = "to";
                    }
                }
                flipView.SelectedIndex = newIndex;

                // Indexes 0 to 4 pick the matching button; any other index falls through to button
                // 5.
                if (newIndex == 0) selectRequiredFlipItemAndButton(0, Button0);
                else if (newIndex == 1) selectRequiredFlipItemAndButton(1, Button1);
                else if (newIndex == 2) selectRequiredFlipItemAndButton(2, Button2);
                else if (newIndex == 3) selectRequiredFlipItemAndButton(3, Button3);
                else if (newIndex == 4) selectRequiredFlipItemAndButton(4, Button4);
                else selectRequiredFlipItemAndButton(5, Button5);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while change image in startup", ex);
                WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ImageChangeError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Puts all six indicator buttons back to a black ellipse with #FEBD17 text. Each
        /// resetToDefault call catches its own errors, so one failing button does not stop the
        /// others.
        /// </summary>
        public void removeFillColor()
        {
            try
            {
                resetToDefault(Button0, "ellipseNews0", "cp0", "tb0");
                resetToDefault(Button1, "ellipseNews1", "cp1", "tb1");
                resetToDefault(Button2, "ellipseNews2", "cp2", "tb2");
                resetToDefault(Button3, "ellipseNews3", "cp3", "tb3");
                resetToDefault(Button4, "ellipseNews4", "cp4", "tb4");
                resetToDefault(Button5, "ellipseNews5", "cp5", "tb5");
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while remove fill color", ex);
            }
        }
        public void resetToDefault(Button b, string ellipseValue, string cpValue, string tbValue)
        {
            try
            {
                var converter = new System.Windows.Media.BrushConverter();
                // The named parts are looked up in b's applied template. If the template is not
                // applied yet or a name is missing, the null result throws on the next use and the
                // catch logs it.
                var ellipse0 = b.Template.FindName(ellipseValue, b) as System.Windows.Shapes.Ellipse;
                ellipse0.Fill = converter.ConvertFrom("#000000") as System.Windows.Media.Brush;
                var content0 = b.Template.FindName(cpValue, b) as System.Windows.Controls.ContentPresenter;
                // The text block is found through the ContentPresenter's name scope, not through
                // the button template.
                var tb0 = content0.FindName(tbValue) as TextBlock;
                tb0.Foreground = converter.ConvertFrom("#FEBD17") as System.Windows.Media.Brush;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while resetToDefault in startup", ex);
            }
        }
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Starts a process for the link's absolute URI. Handled is set only after the
                // start succeeds, so on failure the event stays unhandled and the error is logged.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
                e.Handled = true;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while Hyperlink navigate in startup", ex);
            }
        }

        private void flipView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        private void OpenProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"StartUpProject Browse : OpenProject_Click triggered");
                // Both flags are cleared before the dialog opens, so they stay cleared even when
                // the user cancels.
                Globals.Default.IsNewDesign = false;
                Globals.Default.MainUnitSwitched = false;
                var openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.InitialDirectory = Path.Combine(Globals.Default.AppSettingsFolderPath, "TORMEREX");
                // The first filter, the one picked by default, lists both .tormerex and .pda files. The
                // other two narrow the list to one type.
                openFileDialog.Filter = "All files(.tormerex,.pda)|*.tormerex;*.pda|TORMEREX files (.tormerex)|*.tormerex|PDA files (.pda)|*.pda";
                // GetValueOrDefault turns a null dialog result into false, which is treated the
                // same as Cancel.
                if (openFileDialog.ShowDialog(Window.GetWindow(this)).GetValueOrDefault())
                {
                    var viewModel = this.DataContext as StartupProjectViewModel;
                    if (viewModel != null)
                    {
                        viewModel.BrowseProject(new Utility.RecentFileContent() { FilePath = openFileDialog.FileName, Presets = DesignPresets.New, DesignType = "Project" }, true);
                    }
                    // The chosen path is stored globally even when the DataContext is not a
                    // StartupProjectViewModel.
                    Globals.Default.FilePathName = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while OpenProject click in startup", ex);
            }
        }

        private void StartupProjectUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the constructor, so the flag is true only while this screen is in the
            // visual tree.
            Globals.Default.StartupScreenLoaded = false;
        }
        /// <summary>
        /// Moves the carousel to the given index; the six button handlers and ChangeImage all route
        /// through here.
        /// </summary>
        public void selectRequiredFlipItemAndButton(int index, System.Windows.Controls.Button b)
        {
            try
            {
                flipView.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while selectRequiredFlipItemAndButton", ex);
            }
        }
        /// <summary>
        /// Button0 to Button5 map to carousel indexes 0 to 5.
        /// </summary>
        private void Button_Click0(object sender, RoutedEventArgs e)
        {
            selectRequiredFlipItemAndButton(0, Button0);

        }
        private void Button_Click1(object sender, RoutedEventArgs e)
        {
            selectRequiredFlipItemAndButton(1, Button1);

        }
        private void Button_Click2(object sender, RoutedEventArgs e)
        {
            selectRequiredFlipItemAndButton(2, Button2);

        }
        private void Button_Click3(object sender, RoutedEventArgs e)
        {
            selectRequiredFlipItemAndButton(3, Button3);

        }
        private void Button_Click4(object sender, RoutedEventArgs e)
        {
            selectRequiredFlipItemAndButton(4, Button4);

        }
        private void Button5_Click(object sender, RoutedEventArgs e)
        {
            selectRequiredFlipItemAndButton(5, Button5);

        }

        private void OpenSelectedProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"OpenSelectedProject_Click triggered");
                Globals.Default.IsNewDesign = false;
                Globals.Default.MainUnitSwitched = false;
                // OpenProject runs only while a recent file is selected (SelectedIndex -1 means
                // none) and receives this control itself.
                if (listViewRecentFiles.SelectedIndex > -1)
                {
                    var startup = this.DataContext as StartupProjectViewModel;
                    if (startup != null)
                    {
                        startup.OpenProject(this);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while Open selected project startup", ex);
            }
        }
        private void ListViewRecentFiles_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            applicationLogger.LogEvent($"ListViewRecentFiles_OnMouseDoubleClick triggered");
            Globals.Default.IsNewDesign = false;
            Globals.Default.MainUnitSwitched = false;
            var sel = listViewRecentFiles.SelectedItem as Utility.RecentFileContent;
            if (sel != null)
            {
                var viewModel = this.DataContext as StartupProjectViewModel;
                if (viewModel != null)
                {
                    // A new RecentFileContent is built from the selected entry's path and presets,
                    // with DesignType set to "Project".
                    viewModel.BrowseProject(new Utility.RecentFileContent() { FilePath = sel.FilePath, Presets = sel.Presets, DesignType = "Project" }, true);
                }
            }
        }
        private void listViewRecentFiles_Selected(object sender, RoutedEventArgs e)
        {
            applicationLogger.LogEvent($"listViewRecentFiles_Selected triggered");
            Globals.Default.IsNewDesign = false;
            Globals.Default.MainUnitSwitched = false;
            // Selecting an entry enables the Open button; the LostFocus handler below disables it
            // again.
            OpenSelectedProject.IsEnabled = true;
        }

        private void StartupProjectUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The host window is made non-resizable while this screen is loaded.
            Window.GetWindow(this).ResizeMode = ResizeMode.NoResize;
            try
            {
                var viewModel = (StartupProjectViewModel)this.DataContext;

                // Preferences that are already set are consumed: they are cleared to null and the
                // design method is left unchanged. Only when they are null is a default method
                // chosen.
                if (viewModel.preferences != null)
                {
                    viewModel.preferences = null;
                }
                else
                {
                    // The fallback is used for countries not listed below and when the profile has
                    // no country. For example, Environment "Beta" with country "FRANCE" selects
                    // the method whose Value is 40.
                    int DefaultDesignMethodVal = 0;
                    if (ConfigurationManager.AppSettings["Environment"] == "Beta")
                    {
                        DefaultDesignMethodVal = 40;
                    }
                    else
                    {
                        DefaultDesignMethodVal = 2;
                    }
                    if (Globals.Default.ProfileInformation != null && !string.IsNullOrEmpty(Globals.Default.ProfileInformation.Country))
                    {
                        // The country is upper-cased, so "New Zealand" also matches.
                        // FirstOrDefault yields null when no design method has the wanted value.
                        switch (Globals.Default.ProfileInformation.Country.ToUpper())
                        {
                            case "AUSTRALIA":
                            case "NEW ZEALAND":
                                viewModel.SelectedDesignMethod = viewModel.DesignMethods.FirstOrDefault(t => t.Value == 38);
                                break;

                            case "CANADA":
                                viewModel.SelectedDesignMethod = viewModel.DesignMethods.FirstOrDefault(t => t.Value == 4);
                                break;

                            case "UNITED STATES OF AMERICA":
                                viewModel.SelectedDesignMethod = viewModel.DesignMethods.FirstOrDefault(t => t.Value == 40);
                                break;
                            default:
                                viewModel.SelectedDesignMethod = viewModel.DesignMethods.FirstOrDefault(t => t.Value == DefaultDesignMethodVal);
                                break;
                        }
                    }
                    else
                    {
                        viewModel.SelectedDesignMethod = viewModel.DesignMethods.FirstOrDefault(t => t.Value == DefaultDesignMethodVal);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while StartupProjectUserControl_Loaded", ex);
            }
        }

        private void listViewRecentFiles_LostFocus(object sender, RoutedEventArgs e)
        {
            // The selection is kept when focus moves to the Open button itself, so the click still
            // sees a selected item. Focus moving anywhere else clears the selection and disables
            // the button.
            if (Keyboard.FocusedElement != this.OpenSelectedProject)
            {
                this.listViewRecentFiles.SelectedItem = null;
              this.OpenSelectedProject.IsEnabled = false;
            }
        }
    }

    /// <summary>
    /// Placeholder visibility converter: values[0] is inverted into lostFocus, and the result is
    /// Collapsed when values[1] is true or values[0] is false. For example, (true, false) gives
    /// Visible and (false, false) gives Collapsed. If either value is not a bool, the result is
    /// Visible.
    /// </summary>
    internal class PlaceHolder : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] is bool && values[1] is bool)
            {
                bool lostFocus = !(bool)values[0];
                if ((bool)values[1] || lostFocus)
                {
                    return Visibility.Collapsed;
                }
            }
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; converting back is not supported.
            throw new NotSupportedException();
        }
    }
}

using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for AnchorTree.xaml
    /// </summary>
    public partial class AnchorTree : UserControl
    {
        #region Fields

        private readonly IApplicationLogger applicationLogger;

        #endregion

        /// <summary>
        /// The view model is built in Loaded for the preset shown (the container cannot supply a
        /// preset), so bindings have no DataContext until the control loads.
        /// </summary>
        public AnchorTree(DesignPresets designPreset, IApplicationLogger logger)
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                this.DataContext = new AnchorTreeViewModel(designPreset, logger);
            };
            this.applicationLogger = logger;
        }

        #region Anchor Navigation
        /// <summary>
        /// Toggles the clicked group; a sender that is not a NavBarGroup throws.
        /// </summary>
        private void NavBarGroup_Click(object sender, EventArgs e)
        {
            (sender as DevExpress.Xpf.NavBar.NavBarGroup).IsExpanded = !(sender as DevExpress.Xpf.NavBar.NavBarGroup).IsExpanded;
        }

        private void TreeView_Selected(object sender, RoutedEventArgs e)
        {
        }

		//Calculations--->Calculate All Button Open Calculate All Screen.
		private void buttonCalcAll_Click(object sender, RoutedEventArgs e)
        {
            applicationLogger.DebugAsync("CalculateAll button click");
            try
            {
                applicationLogger.DebugAsync("CalculateAll try block");
                // The icon path is built from the application folder and is read as a file path
                // when that folder is absolute.
                string result = Utilities.GetApplicationFolder();
                Window calculateAllWindow = new Window();
                calculateAllWindow.Content = ServiceLocator.GetRequiredService<AnchorCalculate>();
                calculateAllWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                // Without a window frame, the hosted control must supply its own way to close the
                // dialog.
                calculateAllWindow.WindowStyle = WindowStyle.None;

                calculateAllWindow.SizeToContent = SizeToContent.WidthAndHeight;
                calculateAllWindow.ResizeMode = ResizeMode.NoResize;
                // Owning the dialog by the main window keeps it on top of that window, and
                // ShowDialog blocks until it closes.
                calculateAllWindow.Owner = Application.Current.MainWindow;
                calculateAllWindow.Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(result + @"/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute));
                calculateAllWindow.Title = LocalizedText.CalculateAllHeading;
                applicationLogger.DebugAsync("CalculateAll call ended-showDialog");
                calculateAllWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors while building or showing the dialog are logged and swallowed, so the
                // tree stays usable.
                applicationLogger.ErrorAsync("Error while buttonCalcAll_Click", ex);
            }
        }
		#endregion
    }
}

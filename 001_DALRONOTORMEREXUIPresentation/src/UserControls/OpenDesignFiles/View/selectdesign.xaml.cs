/*
 * Window that lists design files through a SelectDesignViewModel set as its DataContext, and opens
 * one on double-click. GetSelectedFile reads the view model's SelectedFile. The double-click
 * handler ignores that property and uses the grid's own SelectedItem instead. It closes the window
 * and hands the file to the shared StartupProjectViewModel. The file's Type value becomes the file
 * path, and its Presets are carried over.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.OpenDesignFiles.ViewModel;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.OpenDesignFiles.View
{
    public partial class SelectDesign : Window
    {
        private IApplicationLogger _applicationLogger;
        public SelectDesign(IApplicationLogger applicationLogger, SelectDesignViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            _applicationLogger = applicationLogger;
        }

        public DesignFile GetSelectedFile()
        {
            // If DataContext was replaced with another type, the cast throws. If DataContext is
            // null, reading SelectedFile throws.
            return ((SelectDesignViewModel)this.DataContext).SelectedFile;
        }

        private void GridControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            GridControl grid = sender as GridControl;
            DesignFile selectedFile = grid?.SelectedItem as DesignFile;

            Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                // Nothing happens when the click leaves no DesignFile selected, or when the row's
                // Type is the literal text "No Data Found".
                if (selectedFile != null && selectedFile.Type != "No Data Found" )
                {
                    var viewModel = ServiceLocator.GetRequiredService<StartupProjectViewModel>();

                    // The window is closed before BrowseProject runs.
                    Window parentWindow = Window.GetWindow(grid);
                    parentWindow?.Close();

                    viewModel.BrowseProject(new Utility.RecentFileContent
                    {
                        FilePath = selectedFile.Type,
                        Presets = selectedFile.Presets,
                        DesignType = "Project"
                    }, true);
                }
            }));
        }
    }
}

/*
 * Shows the licence agreement: the constructor hands the startup flag and file path to an
 * EULAScreenViewModel taken from the service locator, makes it the DataContext, picks the licence
 * PDF for the current culture, and places a PDF viewer showing that file in PDFViewerPanel.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.EULAScreen.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.EULAScreen.View
{
    /// <summary>
    /// Interaction logic for EULAScreen.xaml
    /// </summary>
    public partial class EULAScreen : UserControl
    {
        private IApplicationLogger? applicationLogger;

        /// <summary>
        /// Only builds the XAML, so no view model is attached and no PDF is loaded.
        /// </summary>
        public EULAScreen()
        {
            InitializeComponent();
        }

        public EULAScreen(bool IsStartupRequired, string StartFilePath)
        {
            InitializeComponent();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            applicationLogger.InfoAsync("Inside EULAScreen " + IsStartupRequired.ToString(), new Dictionary<string, object>
            {
                {"IsStartupRequired", IsStartupRequired},
                {"StartFilePath", StartFilePath}
            });

            EULAScreenViewModel EULAViewModel = ServiceLocator.GetRequiredService<EULAScreenViewModel>();
            // Both values are set on the view model before it becomes the DataContext, so the
            // Agree command later finds them in place.
            EULAViewModel.IsStartupRequired = IsStartupRequired;
            EULAViewModel.StartFilePath = StartFilePath;
            DataContext = EULAViewModel;

            applicationLogger = ServiceLocator.GetService<IApplicationLogger>();
            var startPath = Shared.Utilities.GetApplicationFolder();
            var LicenseDocuemnt = startPath + @"Resources\Documents\LicenseE_" + Shared.Globals.Default.CurrentCulture.ToString() + ".pdf";

            // The culture file counts as present if it is in Resources\Documents or one folder up
            // from there; only when both checks fail does the English file get used.
            if (!File.Exists(LicenseDocuemnt) && !File.Exists(Path.Combine(Directory.GetParent(Path.GetDirectoryName(LicenseDocuemnt))!.FullName, Path.GetFileName(LicenseDocuemnt))))
            {
                LicenseDocuemnt = Path.GetFullPath(startPath + @"\Resources\Documents\LicenseE_English.pdf");
            }
            else
            {
                // For example, if the culture text is "French", this opens
                // Resources\Documents\LicenseE_French.pdf under the application folder.
                LicenseDocuemnt = Path.GetFullPath(startPath + @"\Resources\Documents\LicenseE_" + Shared.Globals.Default.CurrentCulture.ToString() + ".pdf");
            }

            PDFDocumentViewer viewer = new PDFDocumentViewer();
            // Hides the viewer's command bar, so the licence is shown read-only with no toolbar.
            viewer.pdfViewer.CommandBarStyle = DevExpress.Xpf.DocumentViewer.CommandBarStyle.None;
            viewer.pdfViewer.OpenDocument(LicenseDocuemnt);
            PDFViewerPanel.Children.Add(viewer);
        }
    }
}

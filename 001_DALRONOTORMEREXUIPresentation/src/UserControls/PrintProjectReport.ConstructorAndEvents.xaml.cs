/*
 * Code-behind for a print-report dialog. The constructor resolves a logger and a
 * PrintProjectReportViewModel through ServiceLocator, makes the view model the DataContext,
 * localizes three grid headers and starts in full-summary mode. In that mode the four core
 * report-section boxes are ticked and locked. The three radio handlers switch between full, short
 * and custom modes by ticking, enabling or locking the section checkboxes. checkValidation turns
 * Generate on or off from the ticked sections. Generate and the cancel buttons close whichever
 * application window is active. Loading, grid checkbox changes and disposal are handed to the view
 * model.
 */
using FontAwesome.WPF;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using System.Windows;
using System;
using System.Windows.Controls;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReport : UserControl, IDisposable
    {
        #region Variables

        /// <summary>
        /// Guards Dispose(bool) so the view model is disposed and DataContext cleared at most once.
        /// </summary>
        private bool disposedValue = false;
        private readonly IApplicationLogger logger;

        #endregion


        #region Constructors

        public PrintProjectReport()
        {
            InitializeComponent();

            // Get Instances of Application Dependencies
            logger = ServiceLocator.GetRequiredService<IApplicationLogger>();

            // Generate starts enabled; only checkValidation turns it off later.
            btnGenerate.IsEnabled = true;

            DesignName.Header = LocalizedText.PrintDesignName;
            DesignDate.Header = LocalizedText.PrintDesignDate;
            DesignType.Header = LocalizedText.PrintDesignType;

            // Summary Type Default Selection
            FullSummaryRadio.IsChecked = true;
            CustomSummaryRadio.IsChecked = ShortSummaryRadio.IsChecked = false;

            // The view model must be the DataContext before Loaded runs, because
            // printUserControl_Loaded and the grid checkbox handlers cast DataContext to this
            // type.
            var viewModel = ServiceLocator.GetRequiredService<PrintProjectReportViewModel>();
            DataContext = viewModel;

            // Unlike RBFullSummary_Checked, this initial full-mode setup does not depend on
            // ProjectDesignPanel being visible. It also leaves the approval, literature and
            // instruction boxes untouched.
            if (FullSummaryRadio.IsChecked == true)
            {
                ChkProjectDataSummary.IsChecked = true;
                ChkGeometryAndLoadInformation.IsChecked = true;
                ChkDetailedResults.IsChecked = true;
                ChkFEAAnalysis.IsChecked = true;

                ChkProjectDataSummary.IsEnabled = false;
                ChkGeometryAndLoadInformation.IsEnabled = false;
                ChkDetailedResults.IsEnabled = false;
                ChkFEAAnalysis.IsEnabled = false;

            }


        }

        #endregion

        #region Button Events

        /// <summary>
        /// The next and previous handlers only write a log event and change no state in this class.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            logger.LogEvent("Print project summary next button clicked.");
        }

        private void btnDesignNext_Click(object sender, RoutedEventArgs e)
        {
            logger.LogEvent("Print project summary next button clicked");
        }

        private void btnCoverPrev_Click(object sender, RoutedEventArgs e)
        {
            logger.LogEvent("Print project summary previous button clicked");
        }

        /// <summary>
        /// Generate hides the print panel and closes the active window; no report is produced in
        /// this method.
        /// </summary>
        private void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.LogEvent("Print project summary generate button clicked.");

                // Hide PrintProject Panel
                PrintProjectPanelBorder.Visibility = Visibility.Collapsed;

                CloseWindow();
            }
            catch (Exception)
            {
                // The failure is logged without the exception object, and the ErrorAsync call is
                // not awaited.
                logger.ErrorAsync("Error while print project summary generate button clicked.");
            }
        }


        private void btnDesignPrev_Click(object sender, RoutedEventArgs e)
        {
            logger.LogEvent("Print project summary previous button clicked");
        }
        #endregion

        #region Radio Button Events

        /// <summary>
        /// Full mode applies only while ProjectDesignPanel is visible. In that case it clears the
        /// three extra documents, unchecks Custom, and ticks and locks the four core sections. When
        /// the panel is hidden, the radio becomes checked but every checkbox keeps its previous
        /// state.
        /// </summary>
        private void RBFullSummary_Checked(object sender, RoutedEventArgs e)
        {
            if (ProjectDesignPanel.Visibility == Visibility.Visible)
            {
                ChkApprovalReport.IsChecked = false;
                ChkTechnicalLiterature.IsChecked = false;
                ChkInstructionCard.IsChecked = false;

                CustomSummaryRadio.IsChecked = false;

                ChkProjectDataSummary.IsChecked = true;
                ChkGeometryAndLoadInformation.IsChecked = true;
                ChkDetailedResults.IsChecked = true;
                ChkFEAAnalysis.IsChecked = true;

                ChkProjectDataSummary.IsEnabled = false;
                ChkGeometryAndLoadInformation.IsEnabled = false;
                ChkDetailedResults.IsEnabled = false;
                ChkFEAAnalysis.IsEnabled = false;

            }
        }

        private void RBFullSummary_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Short mode keeps only project data and geometry ticked and clears every other section.
        /// It locks all four core boxes so the user cannot change them. It enables Generate
        /// directly rather than through checkValidation.
        /// </summary>
        private void ShortSummaryRadio_Checked(object sender, RoutedEventArgs e)
        {
            FullSummaryRadio.IsChecked = false;
            CustomSummaryRadio.IsChecked = false;

            ChkProjectDataSummary.IsChecked = true;
            ChkGeometryAndLoadInformation.IsChecked = true;
            ChkDetailedResults.IsChecked = false;
            ChkApprovalReport.IsChecked = false;
            ChkTechnicalLiterature.IsChecked = false;
            ChkInstructionCard.IsChecked = false;

            ChkFEAAnalysis.IsChecked = false;

            ChkProjectDataSummary.IsEnabled = false;
            ChkGeometryAndLoadInformation.IsEnabled = false;
            ChkDetailedResults.IsEnabled = false;
            ChkFEAAnalysis.IsEnabled = false;

            btnGenerate.IsEnabled = true;
        }

        /// <summary>
        /// Leaving short mode ticks all four core sections again and unlocks three of them, but FEA
        /// stays ticked and locked. The extra documents cleared by short mode stay cleared.
        /// </summary>
        private void ShortSummaryRadio_Unchecked(object sender, RoutedEventArgs e)
        {
            ChkProjectDataSummary.IsChecked = true;
            ChkGeometryAndLoadInformation.IsChecked = true;
            ChkDetailedResults.IsChecked = true;

            ChkFEAAnalysis.IsChecked = true;

            ChkProjectDataSummary.IsEnabled = true;
            ChkGeometryAndLoadInformation.IsEnabled = true;
            ChkDetailedResults.IsEnabled = true;
            ChkFEAAnalysis.IsEnabled = false;
        }

        /// <summary>
        /// Custom mode ticks and unlocks all four core sections, including FEA, so every one can be
        /// toggled. It does not touch ShortSummaryRadio or the three extra documents.
        /// </summary>
        private void CustomSummaryRadio_Checked(object sender, RoutedEventArgs e)
        {
            FullSummaryRadio.IsChecked = false;

            ChkProjectDataSummary.IsChecked = true;
            ChkGeometryAndLoadInformation.IsChecked = true;
            ChkDetailedResults.IsChecked = true;

            ChkFEAAnalysis.IsChecked = true;

            ChkProjectDataSummary.IsEnabled = true;
            ChkGeometryAndLoadInformation.IsEnabled = true;
            ChkDetailedResults.IsEnabled = true;
            ChkFEAAnalysis.IsEnabled = true;
        }

        /// <summary>
        /// Leaves the same state as ShortSummaryRadio_Unchecked: core sections ticked, three
        /// unlocked, and FEA ticked but locked.
        /// </summary>
        private void CustomSummaryRadio_Unchecked(object sender, RoutedEventArgs e)
        {
            CustomSummaryRadio.IsChecked = false;

            ChkProjectDataSummary.IsChecked = true;
            ChkGeometryAndLoadInformation.IsChecked = true;
            ChkDetailedResults.IsChecked = true;

            ChkFEAAnalysis.IsChecked = true;

            ChkProjectDataSummary.IsEnabled = true;
            ChkGeometryAndLoadInformation.IsEnabled = true;
            ChkDetailedResults.IsEnabled = true;
            ChkFEAAnalysis.IsEnabled = false;

        }

        #endregion

        #region CheckBox Events

        /// <summary>
        /// Ticking the project-data box re-runs checkValidation so Generate reflects the current
        /// selection.
        /// </summary>
        private void ChkProjectdataandSummary_Checked(object sender, RoutedEventArgs e)
        {
            checkValidation();
        }

        private void ChkFEAAnalysis_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void ChkFEAAnalysis_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        #region Private methods.
        /// <summary>
        /// Only the six boxes named here affect Generate; FEA is not considered. Both tests compare
        /// nullable bools, so an indeterminate (null) box is neither false nor true. For example,
        /// if five boxes are false and one is null, neither branch runs and Generate keeps its
        /// previous state. Nothing changes while ProjectDesignPanel is not visible.
        /// </summary>
        private void checkValidation()
        {
            try
            {
                if (ProjectDesignPanel.Visibility == Visibility.Visible)
                {
                    if (ChkProjectDataSummary.IsChecked == false &&
                        ChkGeometryAndLoadInformation.IsChecked == false &&
                        ChkDetailedResults.IsChecked == false &&
                        ChkApprovalReport.IsChecked == false &&
                        ChkTechnicalLiterature.IsChecked == false &&
                        ChkInstructionCard.IsChecked == false)
                    {
                        btnGenerate.IsEnabled = false;
                    }
                    else if (ChkProjectDataSummary.IsChecked == true ||
                        ChkGeometryAndLoadInformation.IsChecked == true ||
                        ChkDetailedResults.IsChecked == true ||
                        ChkApprovalReport.IsChecked == true ||
                        ChkTechnicalLiterature.IsChecked == true ||
                        ChkInstructionCard.IsChecked == true)
                    {
                        btnGenerate.IsEnabled = true;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error while checking validation in PrintProject", ex);
            }

        }

        #endregion
        private void btnCoverCancel_Click(object sender, RoutedEventArgs e)
        {
            logger.LogEvent("Print project summary user cancelled the current action.");
            CloseWindow();
        }
        /// <summary>
        /// Closes the single application window whose IsActive is true, so the host window closes
        /// only if it has focus. If no window is active it returns quietly. If more than one is
        /// active, SingleOrDefault throws, and the catch below logs the error.
        /// </summary>
        public void CloseWindow()
        {

            try
            {
                logger.LogEvent("Print project summary user closed window.");
                var w = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (w == null)
                    return;

                w.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error while close PrintProject", ex);
            }
        }
        #region Button Events

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            logger.LogEvent("Print project summary user cancelled the current action.");
            CloseWindow();
        }

        private void btnDesignCancel_Click(object sender, RoutedEventArgs e)
        {
            logger.LogEvent("Print project summary user cancelled the current action.");
            CloseWindow();
        }

        #endregion

        /// <summary>
        /// WPF can raise Loaded more than once, for example when the control is re-added to the
        /// visual tree, and each time the view model is asked for the project list again. After
        /// Dispose, DataContext is null and this call would throw.
        /// </summary>
        private void printUserControl_Loaded(object sender, RoutedEventArgs e)
        {

            ((PrintProjectReportViewModel)DataContext).GetProjectList();
        }


        #region IDisposable Support
        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // When called with disposing true, this disposes the view model and detaches it by
            // clearing DataContext. The flag is set either way, so later calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    (DataContext as PrintProjectReportViewModel).Dispose();
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// Grid row checkbox changes are forwarded to the view model, which keeps track of the
        /// selected projects. The as-cast yields null once DataContext has been cleared by Dispose.
        /// </summary>
        private void dgProjectSummary_Checkbox_Checked(object sender, RoutedEventArgs e)
        {
            (this.DataContext as PrintProjectReportViewModel).HandleListSelectedItems();

        }
        private void dgProjectSummary_Checkbox_Unchecked(object sender, RoutedEventArgs e)
        {
            (this.DataContext as PrintProjectReportViewModel).HandleListUnSelectedItems();

        }
    }
}

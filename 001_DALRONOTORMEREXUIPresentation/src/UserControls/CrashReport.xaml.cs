/*
 * Code-behind for the crash dialog control. Each constructor builds the XAML, resolves a
 * CrashReportViewModel from the service locator, makes it the DataContext and fills its heading,
 * explanation and prompt texts from LocalizedText. The two constructors differ in which localized
 * texts they use and in whether the always-send checkbox is shown.
 */
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for CrashReport.xaml
    /// </summary>
    public partial class CrashReport : UserControl
    {
        /// <summary>
        /// Default crash dialog. It uses the ZalleVo heading, both explanation lines and the
        /// "always send" checkbox.
        /// </summary>
        public CrashReport()
        {
            InitializeComponent();
            var crashRport = ServiceLocator.GetRequiredService<CrashReportViewModel>();
            DataContext = crashRport;
            crashRport.CrashHeading = LocalizedText.ZalleVo;
            crashRport.CrashLine = LocalizedText.CrashLine;
            crashRport.CrashLine1 = LocalizedText.CrashLine1;
            crashRport.TellMore = LocalizedText.TellMore;
            crashRport.CrashChkVisibility = Visibility.Visible;
        }
        /// <summary>
        /// Variant dialog: uses the generic heading and default texts and collapses the checkbox.
        /// CrashLine is not assigned here, so it keeps whatever the resolved view model already
        /// holds.
        /// </summary>
        public CrashReport(string CrashLine)
        {
            InitializeComponent();
            var crashRport = ServiceLocator.GetRequiredService<CrashReportViewModel>();
            DataContext = crashRport;
            crashRport.CrashHeading = LocalizedText.CrashHeading;
            crashRport.CrashLine1 = LocalizedText.CrashLineDefault;
            crashRport.TellMore = LocalizedText.TellMoreDefault;
            crashRport.CrashChkVisibility = Visibility.Collapsed;
        }
    }
}

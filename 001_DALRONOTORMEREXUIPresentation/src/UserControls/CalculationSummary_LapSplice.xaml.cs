using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for CalculationSummary_LapSplice.xaml
    /// </summary>
    public partial class CalculationSummary_LapSplice : UserControl
    {
        /// <summary>
        /// Read-only lap splice summary; it lists post-installed and cast-in rebar values side by
        /// side, and its data comes from bindings set outside this class.
        /// </summary>
        public CalculationSummary_LapSplice()
        {
            InitializeComponent();
            // The summary reads its values from its view model, which listens for the results.
            DataContext = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.CalculationSummary.PIR.LapSplice.ViewModel.CalculationSummary_LapSpliceViewModel>();
        }
    }
}

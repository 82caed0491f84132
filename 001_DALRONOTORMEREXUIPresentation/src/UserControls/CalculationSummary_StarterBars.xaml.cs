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
    /// Interaction logic for CalculationSummary_StarterBars.xaml
    /// </summary>
    public partial class CalculationSummary_StarterBars : UserControl
    {
        /// <summary>
        /// Starter bar summary; it is the only case with a psi R field next to the other factors.
        /// </summary>
        public CalculationSummary_StarterBars()
        {
            InitializeComponent();
            // The summary reads its values from its view model, which listens for the results.
            DataContext = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.CalculationSummary.PIR.StarterBar.ViewModel.CalculationSummary_StarterBarsViewModel>();
        }
    }
}

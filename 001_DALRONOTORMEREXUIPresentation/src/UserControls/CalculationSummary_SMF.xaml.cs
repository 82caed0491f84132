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
    /// Interaction logic for CalculationSummary_SMF.xaml
    /// </summary>
    public partial class CalculationSummary_SMF : UserControl
    {
        /// <summary>
        /// Special moment frame summary; it shows fewer factor fields than the other cases, with
        /// psi E as the only factor.
        /// </summary>
        public CalculationSummary_SMF()
        {
            InitializeComponent();
            // The summary reads its values from its view model, which listens for the results.
            DataContext = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.ViewModels.CalculationSummary.SMF_CalculationSummaryViewModel>();
        }
    }
}

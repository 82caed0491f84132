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
    /// Interaction logic for CalculationSummary_SSW.xaml
    /// </summary>
    public partial class CalculationSummary_SSW : UserControl
    {
        /// <summary>
        /// Special structural wall summary; it has the same fields as the shear dowel view and no
        /// code-behind logic.
        /// </summary>
        public CalculationSummary_SSW()
        {
            InitializeComponent();
            // The summary reads its values from its view model, which listens for the results.
            DataContext = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.ViewModels.CalculationSummary.SSW_CalculationSummaryViewModel>();
        }
    }
}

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
    /// Interaction logic for CalculationSummary_ShearDowels.xaml
    /// </summary>
    public partial class CalculationSummary_ShearDowels : UserControl
    {
        /// <summary>
        /// Shear dowel summary; it shows only post-installed rebar fields and adds no logic beyond
        /// loading its markup.
        /// </summary>
        public CalculationSummary_ShearDowels()
        {
            InitializeComponent();
            // The summary reads its values from its view model, which listens for the results.
            DataContext = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.ViewModels.CalculationSummary.ShearDowels_CalculationSummaryViewModel>();
        }
    }
}

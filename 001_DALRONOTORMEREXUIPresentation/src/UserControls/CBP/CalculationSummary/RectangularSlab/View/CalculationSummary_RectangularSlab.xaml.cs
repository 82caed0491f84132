using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationSummary.RectangularSlab.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationSummary.RectangularSlab.View
{
    /// <summary>
    /// Calculation summary of the rectangular slab (CBP) designs; its view model fills itself from
    /// each "CBPCalculationCompleted" result.
    /// </summary>
    public partial class CalculationSummary_RectangularSlab : UserControl
    {
        public CalculationSummary_RectangularSlab()
        {
            InitializeComponent();
            DataContext = ServiceLocator.GetRequiredService<CalculationSummary_RectangularSlabViewModel>();
        }
    }
}

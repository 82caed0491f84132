/*
 * Code-behind for the CalculateAll control. It loads its XAML and then sets a
 * CalculateAllViewModel from the service locator as the data context for its bindings.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.ViewModel;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.View
{
    /// <summary>
    /// Interaction logic for CalculateAll.xaml
    /// </summary>
    public partial class CalculateAll : UserControl
    {
        public CalculateAll()
        {
            InitializeComponent();

            DataContext = ServiceLocator.GetRequiredService<CalculateAllViewModel>();
        }
    }
}

/*
 * Code-behind for the Calculate control. It loads its XAML first and then sets a
 * CalculateViewModel from the service locator as the data context that its bindings read.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.ViewModel;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.View
{
    /// <summary>
    /// Interaction logic for Calculate.xaml
    /// </summary>
    public partial class Calculate : UserControl
    {
        public Calculate()
        {
            InitializeComponent();
            DataContext = ServiceLocator.GetRequiredService<CalculateViewModel>();
        }
    }
}

/*
 * Loads the SSW geometric-conditions layout from XAML and binds it to a view model resolved
 * through the shared service locator.
 */
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PIR_SSW_UCGeometricConditions.xaml
    /// </summary>
    public partial class PIR_SSW_UCGeometricConditions : UserControl
    {
        public PIR_SSW_UCGeometricConditions()
        {
            InitializeComponent();
            // The view model comes from the service locator rather than being created here, so how
            // it is registered there decides whether controls share one instance.
            DataContext = ServiceLocator.GetRequiredService<PIR_SSW_UCGeometricConditionsViewModel>();
        }
    }
}

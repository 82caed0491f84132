/*
 * Loads this control's XAML layout and binds it to the lap-splice geometric-conditions view model,
 * which is resolved through the shared service locator.
 */
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PIR_LapSplice_UCGeometricConditions.xaml
    /// </summary>
    public partial class PIR_LapSplice_UCGeometricConditions : UserControl
    {
        public PIR_LapSplice_UCGeometricConditions()
        {
            InitializeComponent();
            // This is set after InitializeComponent, so the bindings declared in XAML already
            // exist and resolve against this view model.
            DataContext = ServiceLocator.GetRequiredService<PIR_LapSplice_UCGeometricConditionsViewModel>();
        }
    }
}

/*
 * Builds the SMF geometric-conditions control from its XAML and makes a view model taken from the
 * service locator its data source.
 */
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PIR_SMF_UCGeometricConditions.xaml
    /// </summary>
    public partial class PIR_SMF_UCGeometricConditions : UserControl
    {
        public PIR_SMF_UCGeometricConditions()
        {
            // This creates the visual tree declared in the matching XAML, and the DataContext
            // assigned next then feeds its bindings.
            InitializeComponent();
            DataContext = ServiceLocator.GetRequiredService<PIR_SMF_UCGeometricConditionsViewModel>();
        }

    }
}

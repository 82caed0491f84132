/*
 * Loads the starter-bars geometric-conditions layout and sets a view model resolved through the
 * shared service locator as its data context.
 */
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PIR_StarterBars_UCGeometricConditions.xaml
    /// </summary>
    public partial class PIR_StarterBars_UCGeometricConditions : UserControl
    {
        public PIR_StarterBars_UCGeometricConditions()
        {
            InitializeComponent();
            // The DataContext is set only after InitializeComponent, once the XAML elements and
            // their bindings exist, so all of them resolve against this instance.
            DataContext = ServiceLocator.GetRequiredService<PIR_StarterBars_UCGeometricConditionsViewModel>();
        }
    }
}

using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.StarterBars;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.StarterBars
{
    // Status: Compliant View-code.
    //      It is involve with control display and interaction only
    //      and does not appear to be performing data processing.

    /// <summary>
    /// Interaction logic for userControlLoadConditionsStarterBars.xaml
    /// </summary>
    public partial class userControlLoadConditionsStarterBars : UserControl
    {
        /// <summary>
        /// The view model comes from the shared locator rather than the constructor, so the
        /// designer and XAML can create this control with no arguments.
        /// </summary>
        public userControlLoadConditionsStarterBars()
        {
            InitializeComponent();
            // Throws when userControlLoadConditionsStarterBarsViewModel is not registered; any
            // binding in the XAML resolves against this DataContext.
            var viewModel = ServiceLocator.GetRequiredService<userControlLoadConditionsStarterBarsViewModel>();
            this.DataContext = viewModel;
        }
    }
}

using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialStructuralWall;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.SpecialStructuralWall
{
    // Status: Compliant View-code.
    //      It is involve with control display and interaction only
    //      and does not appear to be performing data processing.

    /// <summary>
    /// Interaction logic for UserControlLoadConditionsSpecialStructuralWall.xaml
    /// </summary>
    public partial class userControlLoadConditionsSpecialStructuralWall : UserControl
    {
        /// <summary>
        /// Parameterless constructor so XAML can instantiate the control; the view model is pulled
        /// from the locator instead of injected.
        /// </summary>
        public userControlLoadConditionsSpecialStructuralWall()
        {
            InitializeComponent();
            // Fails with an exception if the structural wall load conditions view model is missing
            // from the container.
            var viewModel = ServiceLocator.GetRequiredService<userControlLoadConditionsSpecialStructuralWallViewModel>();
            this.DataContext = viewModel;
        }

    }
}

/*
 * Code-behind whose parameterless constructor pulls its view model from the ServiceLocator instead
 * of receiving it, then binds the XAML to it.
 */
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor;
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlNewAnchorSelector.xaml
    /// </summary>
    public partial class userControlNewAnchorSelector : UserControl
    {
        public userControlNewAnchorSelector()
        {
            InitializeComponent();
            // Whether several controls share one view model depends on how the locator provides
            // it.
            DataContext = ServiceLocator.GetRequiredService<userControlAnchorSelectorViewModel>();
        }
    }
}

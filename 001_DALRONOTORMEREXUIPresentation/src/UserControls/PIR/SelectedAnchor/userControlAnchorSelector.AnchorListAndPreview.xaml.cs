/*
 * Code-behind whose only job is to load its XAML and take its view model from the service locator.
 */
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlAnchorSelector.xaml
    /// </summary>
    public partial class userControlAnchorSelector : UserControl
    {
        /// <summary>
        /// The view model comes from the service locator, not from new, so that registration
        /// decides its lifetime.
        /// </summary>
        public userControlAnchorSelector()
        {
            InitializeComponent();

            ////.........Dependency Injection..............//
             DataContext = ServiceLocator.GetRequiredService<userControlAnchorSelectorViewModel>();
        }
    }
}

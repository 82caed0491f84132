/*
 * Code-behind for the insert selector control that loads its XAML, then resolves its view model
 * from the service locator and sets it as DataContext so bindings resolve against it.
 */
using DALRONO.TORMEREX.Core;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlInsertSelectorCBP.xaml
    /// </summary>
    public partial class userControlInsertSelectorCBP : UserControl
    {
        public userControlInsertSelectorCBP()
        {
            InitializeComponent();

            var viewModel = ServiceLocator.GetRequiredService<userControlInsertSelectorCBPViewModel>();
            this.DataContext = viewModel;
        }
    }
}

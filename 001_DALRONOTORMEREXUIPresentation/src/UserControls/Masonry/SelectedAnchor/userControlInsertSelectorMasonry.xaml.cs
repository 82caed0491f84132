/*
 * Builds the insert-selector control and binds it to a view model resolved from the service
 * locator.
 */
using DALRONO.TORMEREX.Core;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlInsertSelectorMasonry.xaml
    /// </summary>
    public partial class userControlInsertSelectorMasonry : UserControl
    {
        public userControlInsertSelectorMasonry()
        {
            this.InitializeComponent();
            userControlInsertSelectorMasonryViewModel viewModel = ServiceLocator.GetRequiredService<userControlInsertSelectorMasonryViewModel>();
            // Set after InitializeComponent so the bindings of the loaded XAML pick up this view
            // model.
            this.DataContext = viewModel;
        }
    }
}

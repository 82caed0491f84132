/*
 * Shows a popup whose data context is the view model the caller passes in, rather than one fetched
 * from the service locator.
 */
using DALRONO.TORMEREX.Logging.Interfaces;

using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.View
{
    /// <summary>
    /// Interaction logic for Popup.xaml
    /// </summary>
    public partial class Popup : UserControl
    {
        public Popup(PopupWindowViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}

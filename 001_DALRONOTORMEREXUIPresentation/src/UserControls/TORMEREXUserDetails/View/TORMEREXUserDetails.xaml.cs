/*
 * Hosts the user details view and makes a TORMEREXUserDetailsViewModel, taken from the service
 * locator, its DataContext when it is constructed.
 */
using DevExpress.Xpo.DB;
using DALRONO.TORMEREX.Core;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXUserDetails.View
{
    /// <summary>
    /// Interaction logic for TORMEREXUserDetails.xaml
    /// </summary>
    public partial class TORMEREXUserDetails : UserControl
    {
        public TORMEREXUserDetails()
        {
            InitializeComponent();
            // The view model is set right after InitializeComponent, so the XAML bindings resolve
            // against it.
            DataContext = ServiceLocator.GetRequiredService<TORMEREXUserDetailsViewModel>();
        }

        /// <summary>
        /// Manage Popup menu events 
        /// </summary>  
        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}

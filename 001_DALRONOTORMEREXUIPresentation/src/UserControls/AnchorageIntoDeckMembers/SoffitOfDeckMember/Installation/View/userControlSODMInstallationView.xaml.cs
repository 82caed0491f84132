using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Installation.ViewModel;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Installation.View
{
    /// <summary>
    /// Interaction logic for userControlSODMInstallationView.xaml
    /// </summary>
    public partial class userControlSODMInstallationView : UserControl
    {
        /// <summary>
        /// The view model is passed in rather than created here, so the caller decides its lifetime
        /// and any sharing.
        /// </summary>
        public userControlSODMInstallationView( userControlSODMInstallationViewModel viewModel )
        {
            InitializeComponent();
            // Set after InitializeComponent so the named controls exist before bindings resolve
            // against the view model.
            DataContext = viewModel;
            Loaded += (s, e) => viewModel.SODMInstallationLoadedCommand.Execute(null);
        }
    }
}

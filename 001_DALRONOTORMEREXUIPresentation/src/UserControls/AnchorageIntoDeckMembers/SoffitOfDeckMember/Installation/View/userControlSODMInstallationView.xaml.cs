using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Installation.ViewModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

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

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if ((e.TargetObject as FrameworkElement)?.Tag is SODMProperties property)
                ((userControlSODMInstallationViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}

using DALRONO.TORMEREX.Shared;
using System.Windows;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Installation.RectangularSlab
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for userControlRectangularslabInstallation.xaml
    /// </summary>
    public partial class userControlRectangularslabInstallation : UserControl
    {
        public userControlRectangularslabInstallation(userControlRectangularSlabInstallationViewModel viewModel)
        {
            // InitializeComponent must run first, or lblCover is still null when its visibility is
            // set.
            InitializeComponent();
            DataContext = viewModel;
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
            // Only the "Cover" heading label collapses for design methods 3 and 38; the rows
            // beneath it stay visible. The check runs once at construction, so a later change of
            // design method does not update it.
            if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
            {
                lblCover.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblCover.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if ((e.TargetObject as FrameworkElement)?.Tag is CBPProperties property)
                ((userControlRectangularSlabInstallationViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}

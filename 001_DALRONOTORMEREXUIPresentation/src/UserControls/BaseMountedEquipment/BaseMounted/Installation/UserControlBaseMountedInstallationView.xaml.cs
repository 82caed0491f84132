using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Installation.ViewModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Installation
{
    /// <summary>
    /// Interaction logic for UserControlBaseMountedInstallationView.xaml
    /// </summary>
    public partial class userControlBaseMountedInstallationView : UserControl
    {
        /// <summary>
        /// Constructor for the user control
        /// </summary>
        public userControlBaseMountedInstallationView(userControlBaseMountedInstallationViewModel viewModel)
        {
            // Builds the controls declared in the XAML; named fields stay null until this has run.
            InitializeComponent();
            // The supplied view model becomes the data context of this control, and every element
            // of the form inherits it unless one sets its own.
            this.DataContext = viewModel;
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
        }

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if ((e.TargetObject as FrameworkElement)?.Tag is BMEProperties property)
                ((userControlBaseMountedInstallationViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}

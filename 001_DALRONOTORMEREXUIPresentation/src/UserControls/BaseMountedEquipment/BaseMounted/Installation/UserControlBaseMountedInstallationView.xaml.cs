using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Installation.ViewModel;
using System.Windows.Controls;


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
    }
}

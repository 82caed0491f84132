using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Loads.ViewModel;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Windows;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Loads
{
    /// <summary>
    /// Interaction logic for userControlBaseMountedLoadsView.xaml
    /// </summary>
    public partial class userControlBaseMountedLoadsView
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="userControlBaseMountedLoadsView" /> class.
        /// </summary>
        public userControlBaseMountedLoadsView()
        {
            InitializeComponent();
            // The view model is resolved from the service locator, and this throws if it was never
            // registered.
            var viewModel = ServiceLocator.GetRequiredService<userControlBaseMountedLoadsViewModel>();
            DataContext = viewModel;
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Validation for accepting only integer values in textboxes
        /// </summary>
        private void ValidationCheckforNumberTextBox(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any non-digit, so only the characters 0 to 9 are accepted; minus
            // signs and decimal points are rejected.
            var regex = new Regex("[^0-9]+");
            // Marking the event handled drops the typed text before it reaches the text box.
            e.Handled = regex.IsMatch(e.Text);
        }

        #endregion Private Methods

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated (equipment
        /// loads) or OnSourceUpdatedBMEWind (wind and seismic inputs) with that case once its
        /// binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var viewModel = (userControlBaseMountedLoadsViewModel)DataContext;
            object property = (e.TargetObject as FrameworkElement)?.Tag;
            if (property is BMEProperties)
                viewModel.OnSourceUpdated.Execute(property);
            else if (property is BMELoadWizardProperties)
                viewModel.OnSourceUpdatedBMEWind.Execute(property);
        }
    }
}

using System.Windows;
using System.Windows.Data;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.PopupWindow.LoadWizard.View
{
    /// <summary>
    /// Interaction logic for PopUpLoadWizardBME.xaml
    /// </summary>
    public partial class PopUpLoadWizardBME 
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PopUpLoadWizardBME" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public PopUpLoadWizardBME(PopUpLoadWizardBMEViewModel viewModel)
        {
            // InitializeComponent must run first so the named controls exist before bindings
            // resolve against the view model set below.
            InitializeComponent();

            // The caller supplies the view model, so the pop-up shows whatever instance was passed
            // in rather than resolving its own.
            DataContext = viewModel;
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
        }

        #endregion Public Constructors

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if ((e.TargetObject as FrameworkElement)?.Tag is BMELoadWizardProperties property)
                ((PopUpLoadWizardBMEViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}

using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Geometric.ViewModel;
using System.Windows.Controls;
using DALRONO.TORMEREX.Shared;
using System.Windows;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Geometric.View
{
    /// <summary>
    /// Interaction logic for userControlGeometricSODM.xaml
    /// </summary>
    public partial class userControlGeometricSODM : UserControl
    {
        /// <summary>
        /// The view model comes in ready-made from the caller; the logger parameter is not used
        /// here.
        /// </summary>
        public userControlGeometricSODM(IApplicationLogger logger, userControlGeometricSODMViewModel viewModel)
        {
            InitializeComponent();

            // Every binding in the XAML (Types, SelectedBaseMaterialFormType,
            // BaseMaterialThickness) resolves against this view model.
            DataContext = viewModel;
        }

        /// <summary>
        /// An input whose Tag names its case runs the view model's OnSourceUpdated with that case
        /// once its binding has written the edit (NotifyOnSourceUpdated).
        /// </summary>
        private void UserControl_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if ((e.TargetObject as FrameworkElement)?.Tag is SODMProperties property)
                ((userControlGeometricSODMViewModel)DataContext).OnSourceUpdated.Execute(property);
        }
    }
}

using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Geometric.ViewModel;
using System.Windows.Controls;
using DALRONO.TORMEREX.Shared;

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
    }
}

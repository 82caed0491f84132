/*
 * Shows the soffit actions view; the caller supplies its view model through the constructor, and
 * the control does not create one.
 */
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Actions.ViewModel;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Actions.View
{
    public partial class userControlActionsSODM : UserControl
    {
        public userControlActionsSODM(userControlActionsSODMViewModel viewModel)
        {
            InitializeComponent();
            // The supplied view model becomes the binding source for this control and the elements
            // declared in its XAML.
            this.DataContext = viewModel;
        }
    }
}

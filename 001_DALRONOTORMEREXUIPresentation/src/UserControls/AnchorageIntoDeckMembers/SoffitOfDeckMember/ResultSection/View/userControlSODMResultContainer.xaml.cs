/*
 * Code-behind for the SoffitOfDeckMember result panel. It first builds the XAML-defined visual
 * tree, then gets the result view model from the service locator and makes it the data context, so
 * every binding in the XAML resolves against that instance.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.ResultSection.View
{
    using DALRONO.TORMEREX.Core;
    using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.ResultSection.ViewModel;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for userControlSODMResultContainer.xaml
    /// </summary>
    public partial class userControlSODMResultContainer : UserControl
    {
        public userControlSODMResultContainer()
        {
            this.InitializeComponent();
            var viewModel = ServiceLocator
                                .GetRequiredService<userControlSODMResultContainerViewModel>();
            this.DataContext = viewModel;
        }
    }
}

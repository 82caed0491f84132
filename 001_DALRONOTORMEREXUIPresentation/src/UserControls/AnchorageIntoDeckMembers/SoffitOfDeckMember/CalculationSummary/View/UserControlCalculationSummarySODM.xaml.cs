/*
 * Code-behind for the soffit-of-deck-member calculation summary control: after loading its XAML,
 * it resolves the summary view model through ServiceLocator and sets it as DataContext, so every
 * binding in the markup resolves against that instance.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.CalculationSummary.ViewModel;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.CalculationSummary.View
{
    /// <summary>
    /// Interaction logic for UserControlCalculationSummarySODM.xaml
    /// </summary>
    public partial class userControlCalculationSummarySODM : UserControl
    {

        #region Ctor

        public userControlCalculationSummarySODM()
        {
            InitializeComponent();
            var viewModel = ServiceLocator.GetRequiredService<userControlCalculationSummarySODMViewModel>();            
            DataContext = viewModel;
        }

        #endregion Ctor


    }
}

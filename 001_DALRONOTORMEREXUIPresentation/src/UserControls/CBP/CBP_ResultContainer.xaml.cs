/*
 * Builds the result container view and makes a view model from the service locator the data
 * context for its bindings.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.ResultSection.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP
{
    public partial class CBP_ResultContainer : UserControl
    {

        public CBP_ResultContainer()
        {
            InitializeComponent();
            // The view model is set after InitializeComponent, so the XAML elements already exist
            // and inherit this DataContext for their bindings.
            var viewModel = ServiceLocator.GetRequiredService<CBP_ResultContainerViewModel>();
            DataContext = viewModel;
        }

    }
}

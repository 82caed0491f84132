/*
 * Code-behind for a WPF user control that, after loading its XAML, takes a CBPTestingViewModel
 * from the service locator and sets it as the DataContext, so every binding and command in the
 * view resolves against that view model.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.Testing.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.Testing.View
{
    /// <summary>
    /// Interaction logic for CBPTesting.xaml
    /// </summary>
    public partial class CBPTesting : System.Windows.Controls.UserControl
    {
        public CBPTesting()
        {
            InitializeComponent();
            CBPTestingViewModel cbpViewmodel = ServiceLocator.GetRequiredService<CBPTestingViewModel>();
            // The DataContext is set after InitializeComponent, so the XAML elements already exist
            // when their bindings attach to it.
            this.DataContext = cbpViewmodel;
        }
    }
}

/*
 * Code-behind that loads its XAML and binds it to a new view model.
 */
using System.Windows.Controls;
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlInsertSelectorPIR.xaml
    /// </summary>
    public partial class userControlInsertSelectorPIR : UserControl
    {
        public userControlInsertSelectorPIR()
        {
            InitializeComponent();

            // A new view model is created for each control instance, so no state is shared between
            // instances.
            this.DataContext = new userControlInsertSelectorPIRViewModel();
        }
    }
}

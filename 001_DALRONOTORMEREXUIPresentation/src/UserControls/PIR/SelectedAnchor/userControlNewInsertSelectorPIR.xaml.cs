/*
 * Code-behind that binds its XAML to a newly created userControlInsertSelectorPIRViewModel.
 */
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlNewInsertSelectorPIR.xaml
    /// </summary>
  public partial class userControlNewInsertSelectorPIR : UserControl
  {
    public userControlNewInsertSelectorPIR()
    {
      InitializeComponent();
      // Unlike the CIP selectors, this one uses the PIR view model, and each control instance owns
      // its own copy.
      DataContext = new userControlInsertSelectorPIRViewModel();
    }
  }
}

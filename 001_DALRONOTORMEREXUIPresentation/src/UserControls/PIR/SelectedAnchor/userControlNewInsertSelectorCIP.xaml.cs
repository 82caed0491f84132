/*
 * Code-behind that binds its XAML to a newly created userControlInsertSelectorCIPViewModel, the
 * same view model type that userControlInsertSelectorCIP uses.
 */
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlNewInsertSelectorCIP.xaml
    /// </summary>
  public partial class userControlNewInsertSelectorCIP : UserControl
  {
    public userControlNewInsertSelectorCIP()
    {
      InitializeComponent();
      // Each control gets a fresh instance, built with new rather than taken from the
      // ServiceLocator.
      DataContext = new userControlInsertSelectorCIPViewModel();
    }
  }
}

/*
 * Code-behind that creates its own userControlInsertSelectorCIPViewModel and binds the XAML to it.
 */
using DALRONO.TORMEREX.UIPresentation.ViewModels.SelectedAnchor;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlInsertSelectorCIP.xaml
    /// </summary>
  public partial class userControlInsertSelectorCIP : UserControl
  {
    public userControlInsertSelectorCIP()
    {
      InitializeComponent();
      // Constructed directly, so each control gets its own view model instance.
      DataContext = new userControlInsertSelectorCIPViewModel();
    }
  }
}

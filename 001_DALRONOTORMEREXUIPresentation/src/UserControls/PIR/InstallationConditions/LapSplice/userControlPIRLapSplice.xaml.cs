/*
 * Code-behind that takes a view model from its caller and makes it the view's binding source.
 */
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.LapSplice;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.LapSplice
{
  /// <summary>
  /// Interaction logic for userControlPIRLapSplice.xaml
  /// </summary>
  public partial class userControlPIRLapSplice : UserControl
  {
    public userControlPIRLapSplice(userControlPIRLapSpliceViewModel viewModel)
    {
      InitializeComponent();
      // Assigned after InitializeComponent so XAML bindings resolve against it.
      DataContext = viewModel;
    }
  }
}

/*
 * Code-behind that binds the XAML to an injected view model and runs its LoadedCommand whenever
 * the control loads.
 */
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialMomentFrame;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.SpecialMomentFrame
{
  /// <summary>
  /// Interaction logic for userControlPIRSpecialMomentFrame.xaml
  /// </summary>
  public partial class userControlPIRSpecialMomentFrame : UserControl
  {
    public userControlPIRSpecialMomentFrame(userControlPIRSpecialMomentFrameViewModel viewModel)
    {
      InitializeComponent();
      DataContext = viewModel;
      // The command gets a null parameter, and Loaded can fire again each time the control
      // re-enters the visual tree.
      Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
    }
  }
}

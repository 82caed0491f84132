/*
 * Code-behind whose constructor takes a view model and sets it as the binding source.
 */
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.ShearDowels;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.ShearDowels
{
  /// <summary>
  /// Interaction logic for userControlPIRShearDowels.xaml
  /// </summary>
  public partial class userControlPIRShearDowels : UserControl
  {
    /// <summary>
    /// Callers must supply the view model; the control builds none itself.
    /// </summary>
    public userControlPIRShearDowels(userControlPIRShearDowelsViewModel viewModel)
    {
      InitializeComponent();
      DataContext = viewModel;
    }
  }
}

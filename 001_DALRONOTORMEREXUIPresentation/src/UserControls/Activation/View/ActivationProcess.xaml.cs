using System.Windows.Controls;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Activation.View
{
    /// <summary>
    /// The activation screen: sign in or create an account before the program can be used.
    /// </summary>
    public partial class ActivationProcess : UserControl
    {
        public ActivationProcess(ActivationProcessViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel ?? ServiceLocator.GetRequiredService<ActivationProcessViewModel>();
        }
    }
}

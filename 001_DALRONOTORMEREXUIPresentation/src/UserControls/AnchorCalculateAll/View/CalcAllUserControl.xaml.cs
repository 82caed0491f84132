/*
 * Declares a name-and-order pair type and a WPF user control that builds its XAML content, then
 * binds it to a view model obtained from the service locator.
 */
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View
{
    public class ViewList
    {
        public string Name { get; set; }
        public string Order { get; set; }
    }
    /// <summary>
    /// Interaction logic for CalcAllUserControl.xaml
    /// </summary>
    public partial class CalcAllUserControl : UserControl
    {
        public CalcAllUserControl()
        {
            InitializeComponent();

            var vm = Core.ServiceLocator.GetRequiredService<ViewModel.CalcAllUserControlViewModel>();
            DataContext = vm;
        }
    }
}

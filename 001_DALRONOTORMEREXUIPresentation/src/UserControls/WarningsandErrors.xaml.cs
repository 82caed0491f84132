/*
 * Warnings-and-errors view: after loading its XAML, it takes its WarningsandErrorsViewModel data
 * context from ServiceLocator.GetRequiredService, so the view is bound to whatever instance the
 * locator returns.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.WarningsAndErrors.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for WarningsandErrors.xaml
    /// </summary>
    public partial class WarningsandErrors : System.Windows.Controls.UserControl
    {
        public WarningsandErrors()
        {
            InitializeComponent();
            this.DataContext = ServiceLocator.GetRequiredService<WarningsandErrorsViewModel>();
        }
    }
}

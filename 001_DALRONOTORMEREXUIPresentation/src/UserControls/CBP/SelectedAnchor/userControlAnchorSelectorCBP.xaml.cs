/*
 * Anchor selector code-behind: it resolves its view model from the service locator, sets it as the
 * data context, runs the view model's load command once the control loads, and clears a shared
 * unit-switch flag when the anchor changes.
 */
using DevExpress.Xpf.Core;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.TextFormatting;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlAnchorSelectorCBP.xaml
    /// </summary>
    public partial class userControlAnchorSelectorCBP : System.Windows.Controls.UserControl
    {
        public userControlAnchorSelectorCBP()
        {
            InitializeComponent();
            userControlAnchorSelectorViewModelCBP uc_AnchorSelectorViewModel = ServiceLocator.GetRequiredService<userControlAnchorSelectorViewModelCBP>();
            this.DataContext = uc_AnchorSelectorViewModel;
            // WPF can raise Loaded more than once, so the load command may run repeatedly.
            Loaded += (s, e) => uc_AnchorSelectorViewModel.LoadedCommand.Execute(null);
        }

        private void OnAnchorChanged(object sender, RoutedEventArgs e)
        {
            // Any anchor change resets this shared flag, whatever the sender or event data.
            Globals.Default.UnitSwitchForAnchorGallery = false;
        }
    }
}

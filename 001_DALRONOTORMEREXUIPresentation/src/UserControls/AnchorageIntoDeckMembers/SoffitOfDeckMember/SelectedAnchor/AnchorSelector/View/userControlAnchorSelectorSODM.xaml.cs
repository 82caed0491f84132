/*
 * Code-behind for an anchor selector view: the constructor resolves the view model through the
 * service locator, makes it the DataContext, and hooks the control's Loaded event to the view
 * model's load command; an anchor-change handler clears a global unit-switch flag.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.AnchorSelector.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.AnchorSelector.View
{
    /// <summary>
    /// Interaction logic for userControlAnchorSelectorSODM.xaml
    /// </summary>
    public partial class userControlAnchorSelectorSODM : UserControl
    {
        public userControlAnchorSelectorSODM()
        {
            InitializeComponent();
            userControlAnchorSelectorSODMViewModel vm = ServiceLocator.GetRequiredService<userControlAnchorSelectorSODMViewModel>();
            this.DataContext = vm;
            // WPF raises Loaded each time the control enters a visual tree, so this command can
            // run more than once.
            Loaded += (s, e) => vm.LoadedCommand.Execute(null);
        }

        /*
         * COMBOBOX EVENT
         */
        private void OnAnchorChanged(object sender, RoutedEventArgs e)
        {
            // Clears the shared flag so later anchor-gallery code sees no pending unit switch.
            Globals.Default.UnitSwitchForAnchorGallery = false;
        }

        private void comboBoxAnchorMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        private void comboBoxAnchorSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}

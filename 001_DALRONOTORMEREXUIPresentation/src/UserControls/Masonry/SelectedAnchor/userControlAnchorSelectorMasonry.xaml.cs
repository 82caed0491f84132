using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor
{
    /// <summary>
    /// Interaction logic for userControlAnchorSelectorMasonry.xaml
    /// </summary>
    public partial class userControlAnchorSelectorMasonry : UserControl
    {
        /// <summary>
        /// Constructor for the anchor selector
        /// </summary>
        public userControlAnchorSelectorMasonry()
        {
            // Must run before DataContext is set, since it creates the named controls that the
            // XAML bindings resolve against.
            InitializeComponent();

            // Set the view model
            var viewModel = Core.ServiceLocator.GetRequiredService<userControlAnchorSelectorViewModelMasonry>();
            DataContext = viewModel;
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
        }

        /// <summary>
        /// Wired to the anchor list's SelectionChanged, so any change of the picked anchor clears
        /// the global gallery unit-switch flag.
        /// </summary>
        private void OnAnchorChanged(object sender, RoutedEventArgs e)
        {
            // Reset the variable
            Shared.Globals.Default.UnitSwitchForAnchorGallery = false;
        }
    }
}

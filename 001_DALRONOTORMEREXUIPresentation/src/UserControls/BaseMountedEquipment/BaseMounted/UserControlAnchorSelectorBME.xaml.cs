/*
 * Builds the anchor selector control, sets a view model from the service locator as its data
 * context, and runs that view model's load command when the control loads.
 */
using System.Windows.Controls;

using DALRONO.TORMEREX.Core;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted
{
    /// <summary>
    /// Interaction logic for UserControlAnchorSelectorBME.xaml
    /// </summary>
    public partial class userControlAnchorSelectorBME : UserControl
    {
        public userControlAnchorSelectorBME()
        {
            InitializeComponent();
            var viewModel = ServiceLocator.GetRequiredService<userControlAnchorSelectorViewModelBME>();
            this.DataContext = viewModel;
            // Loaded can fire again when the control re-enters the visual tree, so the command may
            // run more than once.
            Loaded += (s, e) => viewModel.LoadedCommand.Execute(null);
        }
    }
}

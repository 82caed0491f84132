/*
 * WPF code-behind for an anchor filters control: it builds the XAML-defined elements, then uses a
 * view model from the service locator as its data context.
 */
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using System.Windows.Interactivity;
using DALRONO.TORMEREX.Logging;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorsTree.Filters.View
{
    /// <summary>
    /// Interaction logic for AnchorFilters.xaml
    /// </summary>
    public partial class AnchorFilters : UserControl
    {
        public AnchorFilters()
        {
            InitializeComponent();
            // Child elements inherit this data context, so the bindings declared in the XAML read
            // from this view model.
            DataContext = ServiceLocator.GetRequiredService<AnchorFiltersViewModel>();
        }
    }
}

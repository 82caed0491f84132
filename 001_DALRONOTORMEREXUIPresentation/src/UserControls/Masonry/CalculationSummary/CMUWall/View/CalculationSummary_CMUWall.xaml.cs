/*
 * Code-behind for a calculation summary control. It builds its XAML content and takes its view
 * model from the service locator, so bindings in the markup resolve against the CMU wall
 * calculation summary view model.
 */
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.CalculationSummary.CMUWall.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.CalculationSummary.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CalculationSummary_CMUWall.xaml
    /// </summary>
    public partial class CalculationSummary_CMUWall : UserControl
    {

        private double _sizeval;
        private void Tab2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        /// <summary>
        /// Plain pass-through over _sizeval with no change notification, so bindings are not told
        /// of updates.
        /// </summary>
        public double sizeval
        {
            get { return _sizeval; }
            set { _sizeval = value; }
        }

        public CalculationSummary_CMUWall()
        {
            InitializeComponent();

            // MVVM
            DataContext = ServiceLocator.GetRequiredService<CalculationSummary_CMUWallViewModel>();
        }
        
    }
}

/*
 * Code-behind for the shear-dowels geometric-conditions control, which loads its XAML and binds it
 * to a view model taken from the service locator.
 */
using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PIR_ShearDowels_UCGeometricConditions.xaml
    /// </summary>
    public partial class PIR_ShearDowels_UCGeometricConditions : UserControl
    {
        public PIR_ShearDowels_UCGeometricConditions()
        {
            InitializeComponent();
            // The layout is built first, then this assignment gives every binding in it the view
            // model as its source.
            DataContext = ServiceLocator.GetRequiredService<PIR_ShearDowels_UCGeometricConditionsViewModel>();
        }
    }
}

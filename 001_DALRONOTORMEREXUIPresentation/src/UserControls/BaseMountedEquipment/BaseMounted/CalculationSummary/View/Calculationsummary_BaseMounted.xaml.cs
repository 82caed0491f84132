/*
 * Code-behind for a base-mounted calculation summary control that loads its XAML layout, then gets
 * its view model from the service locator.
 */
using DALRONO.TORMEREX.Core;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.CalculationSummary.View
{
	/// <summary>
	/// Interaction logic for CalculationSummary_BaseMounted.xaml
	/// </summary>
	public partial class CalculationSummary_BaseMounted : UserControl
	{
		public CalculationSummary_BaseMounted()
		{
			InitializeComponent();
			// Bindings declared in the XAML resolve against this view model once it is set as the
			// DataContext.
			DataContext = ServiceLocator.GetRequiredService<ViewModel.CalculationSummary_BaseMountedViewModel>();
		}
	}
}

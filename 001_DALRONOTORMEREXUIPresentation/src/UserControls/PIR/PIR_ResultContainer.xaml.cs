using System.Windows.Controls;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.ResultSection.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR
{

    /*******************************************************************
    *
    * WARNING!!  VIEW-CONSTRAINT (of this file):  OK
    * =========
    * This User Control is a VIEW per MVVM pattern -- It should only contain
    * GUI code & simple 'event.data' manipulation only.
    * Inspect the *entire file* for uncompliant '.cs' code.
    *
    */
    // Status: Compliant View-code.
    //      It is involved with control display and interaction only
    //      and does not appear to be performing data processing.

    /// <summary>
    /// Interaction logic for PIR_ResultContainer.xaml
    /// </summary>
    public partial class PIR_ResultContainer : UserControl
	{

		/// <summary>
		/// Each instance asks the shared locator for its view model; whether two result containers
		/// share one instance depends on how the view model is registered there.
		/// </summary>
		public PIR_ResultContainer()
		{
			InitializeComponent();
			// Called after InitializeComponent so named elements exist first. GetRequiredService
			// throws if the view model is not registered, so the control cannot be built without
			// that registration.
			var viewModel = ServiceLocator.GetRequiredService<PIR_ResultContainerViewModel>();
			this.DataContext = viewModel;
		}

	}
}

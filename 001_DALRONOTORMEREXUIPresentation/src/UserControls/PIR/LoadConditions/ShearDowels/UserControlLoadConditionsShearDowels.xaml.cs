using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.ShearDowels;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.ShearDowels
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
    //      It is involve with control display and interaction only
    //      and does not appear to be performing data processing.

    /// <summary>
    /// Interaction logic for UserControlLoadConditionsShearDowels.xaml
    /// </summary>
    public partial class userControlLoadConditionsShearDowels : UserControl
    {
        /// <summary>
        /// The XAML names the load condition box cmbMaterial; code or tests that look it up by name
        /// must use that name, not a load condition name.
        /// </summary>
        public userControlLoadConditionsShearDowels()
        {
            InitializeComponent();
            // Set after InitializeComponent; bindings in the XAML resolve against this view model,
            // and resolution throws if it is unregistered.
            var viewModel = ServiceLocator.GetRequiredService<userControlLoadConditionsShearDowelsViewModel>();
            this.DataContext = viewModel;
        }
    }
}

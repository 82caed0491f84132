using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.StarterBars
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


    /*
        Explanation of this WPF User Control pattern:
    
        1 The View-Model is "injected" into the View layer through the constructor.
    
        2  Create the Views ViewModel class outside of the View (see ViewModel/UserControlPIRStarterBarsViewModel.cs).
    
        3  Pretty much, anything declared in the ViewModle class is accesible in the View.
    
    */

    /// <summary>
    /// Interaction logic for PIRStarterBars.xaml
    /// </summary>
    public partial class userControlPIRStarterBars : UserControl
    {

        /// <summary>
        /// Unlike the load condition controls, this one takes its view model through the
        /// constructor, so it has no parameterless constructor and cannot be created directly from
        /// XAML; whoever builds it must supply the view model.
        /// </summary>
        public userControlPIRStarterBars (ViewModels.PIR.InstallationConditions.StarterBars.userControlPIRStarterBarsViewModel viewModel)
        {
            InitializeComponent();
            // The supplied instance becomes the binding source as is; a null argument leaves the
            // control with no data.
            this.DataContext = viewModel;
        }

    }
}

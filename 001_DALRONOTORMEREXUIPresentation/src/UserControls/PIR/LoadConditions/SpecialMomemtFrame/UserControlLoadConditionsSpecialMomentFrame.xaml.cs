using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialMomentFrame;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.SpecialMomemtFrame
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
    /// Interaction logic for UserControlLoadConditionsSpecialMomentFrame.xaml
    /// </summary>
    public partial class userControlLoadConditionsSpecialMomentFrame : UserControl
    {
        /// <summary>
        /// The namespace is spelled SpecialMomemtFrame while the folder says SpecialMomentFrame;
        /// the x:Class in the XAML uses the same spelling, and the two must match for the partial
        /// class to join.
        /// </summary>
        public userControlLoadConditionsSpecialMomentFrame()
        {
            InitializeComponent();
            // Resolved through the locator, so registration of this view model must happen before
            // any window containing this control is loaded, or construction throws.
            var viewModel = ServiceLocator.GetRequiredService<userControlLoadConditionsSpecialMomentFrameViewModel>();
            this.DataContext = viewModel;
        }
    }
}

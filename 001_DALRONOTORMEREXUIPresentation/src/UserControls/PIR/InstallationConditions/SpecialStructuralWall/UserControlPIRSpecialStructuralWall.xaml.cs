using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.SpecialStructuralWall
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
    /// Interaction logic for UserControlPIRSpecialStructuralWall.xaml
    /// </summary>
    public partial class userControlPIRSpecialStructuralWall : UserControl
    {

        /// <summary>
        /// The view model is passed in rather than resolved from the locator, so callers own its
        /// lifetime and must construct this control in code. Note the parameter type spells
        /// Specialstructural with a lowercase s.
        /// </summary>
        public userControlPIRSpecialStructuralWall(ViewModels.PIR.InstallationConditions.SpecialStructuralWall.userControlPIRSpecialstructuralWallViewModel viewModel)
        {
            InitializeComponent();
            // A null view model leaves every binding without a source.
            this.DataContext = viewModel;
        }

    }
}

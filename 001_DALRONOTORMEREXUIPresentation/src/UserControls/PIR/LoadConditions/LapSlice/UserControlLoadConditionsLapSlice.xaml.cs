using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.LapSlice;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.LapSlice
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
    /// Interaction logic for UserControlLoadConditionsLapSlice.xaml
    /// </summary>
    public partial class userControlLoadConditionsLapSlice : UserControl
    {
        /// <summary>
        /// The view model is taken from the shared locator, so this control has a parameterless
        /// constructor usable from XAML.
        /// </summary>
        public userControlLoadConditionsLapSlice()
        {
            InitializeComponent();
            // Throws if the lap splice view model is not registered with the locator.
            var viewModel = ServiceLocator.GetRequiredService<userControlLoadConditionsLapSliceViewModel>();
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Wired from comboBoxDesignClass2 in the XAML; removing this method breaks the XAML
        /// compile unless the SelectionChanged attribute goes too.
        /// </summary>
        private void ComboBoxDesignClass2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
